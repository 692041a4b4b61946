using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой слизень
    /// Реализация класса для вражеского большого слизня.
    /// </summary>
    public class BigSlide:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 1300;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 30;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public BigSlide(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bigSlide"), 4)
        {
            Damage = 5.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.3f;
            timeForFrame = 0.2f;

            ArrowDefensePercent = 60;
            AxeDefensePercent = 50;
            BombDefensePercent = 50;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
