/*
 * Sets up the flying ghost enemy in the same way as the other enemies: the texture is loaded and
 * passed to EnemyUnit, then health, reward, speed, damage and defenses are assigned.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Летучее привидение
    /// Реализация класса для вражеского летучего привидения.
    /// </summary>
    public class FlyGhost:EnemyUnit
    {
        public const int LIVES = 200;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public FlyGhost(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\flyGhost"), 4)
        {
            Lives = LIVES;
            // Acceleration 0.5 is half the 1.0 used by FlyCrown and FlyMidge.
            Acceleration = 0.5f;
            BackPrice = MONEY;
            Damage = 1.0f;

            // Unlike FlyCrown, FlyMidge and FlyVoron, every defense is zero or above, with ice
            // also raised to 100.
            ArrowDefensePercent = 30;
            AxeDefensePercent = 60;
            BombDefensePercent = 100;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 100;
        }
    }
}
