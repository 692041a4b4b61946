/*
 * Builds the medium slime enemy, the slowest type here, with 300 lives and a reward of 5, through
 * the same texture load and stat assignment as the other enemies.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средня слизь
    /// Реализация класса для вражеской средней слизи.
    /// </summary>
    public class MediumSlide:EnemyUnit
    {
        public const int LIVES = 300;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumSlide(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumSlide"), 4)
        {
            Lives = LIVES;
            // 0.35 is the smallest acceleration in these classes.
            Acceleration = 0.35f;
            BackPrice = MONEY;
            Damage = 2.0f;

            // Arrow, axe and bomb defenses are raised, to 50, 40 and 40, while magic, fire and ice
            // stay at 0.
            ArrowDefensePercent = 50;
            AxeDefensePercent = 40;
            BombDefensePercent = 40;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
