using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой дикарь
    /// Реализация класса для вражеского большого дикаря.
    /// </summary>
    public class BigSavage:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 600;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 25;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public BigSavage(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bigSavage"), 4)
        {
            Damage = 5.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.7f;
            timeForFrame = 0.2f;

            ArrowDefensePercent = 15;
            AxeDefensePercent = 5;
            BombDefensePercent = 5;
            MagicDefensePercent = 0;
            FireDefensePercent = 50;
            IceDefensePercent = 0;
        }
    }
}
