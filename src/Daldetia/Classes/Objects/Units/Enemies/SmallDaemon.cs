/*
 * Defines the small daemon enemy: it loads its texture, then assigns low health (30), the lowest
 * reward (3) and the fastest acceleration among these enemies, together with its own frame time.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Маленький Демон
    /// </summary>
    public class SmallDaemon : EnemyUnit
    {
        /// <summary>
        /// Кол-во жизней
        /// </summary>
        public const int LIVES = 30;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 3;

        /// <summary>
        /// Конструктор для маленького демона
        /// </summary>
        /// <param name="content">Менеджер контента</param>
        public SmallDaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\smallDaemon"), 4)
        {
            Damage = 1.0f;
            BackPrice = MONEY;
            Lives = LIVES;
            // 1.25 is the highest acceleration in these classes.
            Acceleration = 1.25f;
            // This replaces the inherited frame time. It is slightly longer than the 0.08 the
            // midges use.
            timeForFrame = 0.09f;

            // Arrow at 10 is its only non-zero defense, the same as MediumDaemon.
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
