/*
 * Configures the medium savage enemy: its texture is loaded for the base constructor, then 200
 * lives, reward 6, acceleration 0.7 and its defenses are set.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средный дикарь
    /// Реализация класса для вражеского среднего дикаря.
    /// </summary>
    public class MediumSavage:EnemyUnit
    {
        public const int LIVES = 200;
        public const int MONEY = 6;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumSavage(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumSavage"), 4)
        {
            Damage = 2.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            // 0.7 lies between MediumDaemon's 0.5 and MediumSkeleton's 0.8.
            Acceleration = 0.7f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // Fire at 50 is its only defense beyond the arrow 10 that most ground enemies here
            // carry.
            FireDefensePercent = 50;
            IceDefensePercent = 0;
        }
    }
}
