/*
 * Configures the medium owl enemy: it loads its texture, then sets 240 lives, reward 7,
 * acceleration 1.0 and defenses that resist ice fully but put fire at -500.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средний филин
    /// Реализация класса для вражеского среднего филина.
    /// </summary>
    public class MediumFilin:EnemyUnit
    {
        public const int LIVES = 240;
        public const int MONEY = 7;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumFilin(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\mediumFilin"), 4)
        {
            Damage = 2.0f;
            BackPrice = MONEY;
            Lives = LIVES;
            Acceleration = 1.0f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // -500 is the lowest defense value in these classes; MediumSnorra and SmallFilin share
            // it, and EnemyUnit decides its effect on damage.
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
