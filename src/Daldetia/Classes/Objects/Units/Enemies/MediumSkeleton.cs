/*
 * Sets up the medium skeleton enemy by loading its texture and assigning 260 lives, reward 10,
 * acceleration 0.8 and damage 2.0, with a magic defense of 20 alongside arrow 10.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средний скелет
    /// Реализация класса для вражеского среднего скелета.
    /// </summary>
    public class MediumSkeleton:EnemyUnit
    {
        public const int LIVES = 260;
        public const int MONEY = 10;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumSkeleton(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumSkeleton"), 4)
        {
            Lives = LIVES;
            Acceleration = 0.8f;
            BackPrice = MONEY;
            Damage = 2.0f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            // Magic defense is at 20, while its fire and ice defenses stay at 0.
            MagicDefensePercent = 20;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
