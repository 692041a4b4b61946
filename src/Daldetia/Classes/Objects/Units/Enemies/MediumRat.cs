/*
 * Defines the medium rat enemy, which has 300 lives and the largest reward among these enemies,
 * 12. It loads its texture and then assigns its stats over the EnemyUnit defaults.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средня крыса
    /// Реализация класса для вражеской средней крысы.
    /// </summary>
    public class MediumRat:EnemyUnit
    {
        public const int LIVES = 300;
        public const int MONEY = 12;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumRat(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumRat"), 4)
        {
            // Damage 2.0 and acceleration 0.5 match MediumDaemon and MediumFire, so the rat
            // differs from them mainly in health and reward.
            Damage = 2.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.5f;

            MagicDefensePercent = 10;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
