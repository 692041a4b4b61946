using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Огненная летучая девочка
    /// Реализация класса для вражеской огненой летучей девочки.
    /// </summary>
    public class FlyFireSkull:EnemyUnit
    {
        public const int LIVES = 200;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public FlyFireSkull(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\flyFireskull"), 4)
        {
            Lives = LIVES;
            Acceleration = 1.0f;
            BackPrice = MONEY;
            Damage = 1.0f;

            ArrowDefensePercent = -30;
            AxeDefensePercent = 10;
            BombDefensePercent = 100;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 100;
        }
    }
}
