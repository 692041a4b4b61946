using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой скелет
    /// Реализация класса для вражеского большого скелета.
    /// </summary>
    public class BigSkeleton:EnemyUnit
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
        public BigSkeleton(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bigSkeleton"), 4)
        {
            Damage = 5.0f;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.5f;
            timeForFrame = 0.2f;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 80;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
