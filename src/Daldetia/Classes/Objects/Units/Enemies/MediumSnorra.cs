/*
 * Configures the medium snowdrift enemy, which has the most health here at 400 lives. It loads its
 * texture, then sets reward 10, acceleration 0.6 and defenses that resist ice fully.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средний сугроб
    /// Реализация класса для вражеского среднего сугроба.
    /// </summary>
    public class MediumSnorra:EnemyUnit
    {
        public const int LIVES = 400;
        public const int MONEY = 10;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumSnorra(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumSnorra"), 4)
        {
            Damage = 2.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.6f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // It has the same fire -500 and ice 100 pair as MediumFilin and SmallFilin.
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
