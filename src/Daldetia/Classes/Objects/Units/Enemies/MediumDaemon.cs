/*
 * Creates a daemon enemy whose sprite is chosen at random from three texture names each time one
 * is built, then assigns fixed stats in the same way as the other enemies.
 */
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Средний демон
    /// Реализация класса для вражеского среднего демона.
    /// </summary>
    public class MediumDaemon:EnemyUnit
    {
        public const int LIVES = 150;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public MediumDaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(string.Format(@"Textures\Game\Units\{0}", textures[MainGame.rnd.Next(0, textures.Length)])), 4)
        {
            // The texture is chosen in the base call above. textures is a static field, so it is
            // set before the first instance constructor runs. Next(0, textures.Length) asks for an
            // index between 0 and 3; for System.Random the upper bound is exclusive, giving 0, 1
            // or 2.
            Damage = 2.0f;
            BackPrice = MONEY;
            Lives = LIVES;
            Acceleration = 0.5f;

            // Arrow is the only non-zero defense, at 10 percent.
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }

        /// <summary>
        /// Текстурки
        /// </summary>
        private static string[] textures = { "mediumDaemon", "mediumDaemon2", "mediumDaemon3" };
    }
}
