/*
 * Builds the small owl enemy from its texture and fixed stats: it has damage 1.0, reward 5,
 * acceleration 1.0 and the same fire and ice defenses as the other owl.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Маленький филин
    /// </summary>
    public class SmallFilin : EnemyUnit
    {
        /// <summary>
        /// Кол-во жизней
        /// </summary>
        public const int LIVES = 10;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="content">Менеджер контента</param>
        public SmallFilin(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\smallFilin"), 4)
        {
            // These assignments run after the base constructor, so they replace whatever EnemyUnit
            // set for these properties.
            Damage = 1.0f;
            BackPrice = MONEY;
            Lives = 5;
            Acceleration = 1.0f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // Fire at -500 and ice at 100 match MediumFilin exactly.
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
