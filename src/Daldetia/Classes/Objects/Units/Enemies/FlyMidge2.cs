/*
 * A second flying midge with its own texture. Apart from the texture name, its only stat that
 * differs from FlyMidge is 250 lives instead of 200, which equals FlyCrown's health.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Летучая мошка
    /// Реализация класса для вражеской летучей мошки.
    /// </summary>
    public class FlyMidge2:EnemyUnit
    {
        public const int LIVES = 250;
        public const int MONEY = 6;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public FlyMidge2(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\flyMidge2"), 4)
        {
            // Lives comes from LIVES, so only the constant needs to change to retune health.
            Lives = LIVES;
            Acceleration = 1.0f;
            BackPrice = MONEY;
            Damage = 2.0f;
            // This replaces the inherited frame time in the same way as in FlyMidge.
            timeForFrame = 0.08f;

            ArrowDefensePercent = -30;
            AxeDefensePercent = 10;
            BombDefensePercent = 100;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 0;
        }
    }
}
