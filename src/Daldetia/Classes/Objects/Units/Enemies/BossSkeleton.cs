using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Большой скелет - мечник
    /// Реализация класса для вражеского большого скелета - мечника.
    /// </summary>
    public class BossSkeleton : EnemyUnit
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
        public BossSkeleton(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\bossSkeleton"), 6)
        {
            Lives = LIVES;
            Acceleration = 0.5f;
            BackPrice = MONEY;
            Damage = 100;

            ArrowDefensePercent = 50;
            AxeDefensePercent = 40;
            BombDefensePercent = 40;
            MagicDefensePercent = 20;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
