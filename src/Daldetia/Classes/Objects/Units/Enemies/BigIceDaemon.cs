using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой ледяной демон
    /// Реализация класса для вражеского большого демона лёд.
    /// </summary>
    public class BigIceDaemon:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 800;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 30;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public BigIceDaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bigIceDaemon"), 4)
        {
            Damage = 5.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.3f;
            timeForFrame = 0.2f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
