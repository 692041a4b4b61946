using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой демон
    /// Реализация класса для вражеского большого демона.
    /// </summary>
    public class BossDaemon:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 4000;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 150;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public BossDaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bossDaemon"), 6)
        {
            Lives = LIVES;
            Acceleration = 0.3f;
            timeForFrame = 0.1f;
            BackPrice = MONEY;
            Damage = 100;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 20;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
