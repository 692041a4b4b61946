/*
 * Sets up the medium fire enemy with 240 lives and a reward of 10, the same payout as
 * MediumSkeleton and MediumSnorra, after loading its texture for the base constructor.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средний огонь
    /// Реализация класса для вражеского среднего огня.
    /// </summary>
    public class MediumFire:EnemyUnit
    {
        public const int LIVES = 240;
        public const int MONEY = 10;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumFire(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumFire"), 4)
        {
            Damage = 2.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.5f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            // Bomb at 20 is its only partial defense, while fire and ice are both at 100.
            BombDefensePercent = 20;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 100;
        }
    }
}
