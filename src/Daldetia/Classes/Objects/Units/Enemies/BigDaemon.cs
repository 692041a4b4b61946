using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой демон
    /// Реализация класса для вражеского большого демона.
    /// </summary>
    public class BigDaemon:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 600;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 30;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ssылка на менеджер контента.</param>
        public BigDaemon(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bigDaemon"), 4)
        {
            Damage = 5.0f;
            BackPrice = MONEY;
            Lives = LIVES;
            Acceleration = 0.6f;

            ArrowDefensePercent = 20;
            AxeDefensePercent = 10;
            BombDefensePercent = 10;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
