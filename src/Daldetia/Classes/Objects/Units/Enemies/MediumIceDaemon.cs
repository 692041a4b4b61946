/*
 * Defines an enemy unit that loads its texture through the given content manager, passes 4 to the
 * base constructor, and then sets its lives, acceleration, reward, damage and defense percentages.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средный демон - ледянной
    /// Реализация класса для вражеского среднего демона - ледянного.
    /// </summary>
    public class MediumIcedaemon:EnemyUnit
    {
        /// <summary>
        /// Public constants that the constructor copies into Lives and BackPrice.
        /// </summary>
        public const int LIVES = 300;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumIcedaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumIcedaemon"), 4)
        {
            Lives = LIVES;
            Acceleration = 0.35f;
            BackPrice = MONEY;
            Damage = 2.0f;

            ArrowDefensePercent = 40;
            AxeDefensePercent = 30;
            BombDefensePercent = 40;
            MagicDefensePercent = 0;
            // Fire defense is set to -500 and ice defense to 100, the same pair used by
            // BigIceDaemon and BossSnowman.
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
