using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой Снеговик
    /// Реализация класса для вражеского большого снеговика.
    /// </summary>
    public class BossSnowman:EnemyUnit
    {
        /// <summary>
        /// Аттрибут - Количество жизней
        /// </summary>
        public const int LIVES = 3000;

        /// <summary>
        /// Стоимость
        /// </summary>
        public const int MONEY = 50;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public BossSnowman(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bosssSnowman"), 6)
        {
            Lives = LIVES;
            Acceleration = 0.4f;
            timeForFrame = 0.1f;
            BackPrice = MONEY;
            Damage = 100;

            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
