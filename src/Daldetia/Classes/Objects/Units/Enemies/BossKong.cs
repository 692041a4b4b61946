using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большая горилла
    /// Реализация класса для вражеской большой гориллы.
    /// </summary>
    public class BossKong:EnemyUnit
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
        public BossKong(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bossKong"), 6)
        {
            Lives = LIVES;
            Acceleration = 0.4f;
            timeForFrame = 0.1f;
            BackPrice = MONEY;
            Damage = 100;

            ArrowDefensePercent = 20;
            AxeDefensePercent = 10;
            BombDefensePercent = 10;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
