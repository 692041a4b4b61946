/*
 * Configures the flying raven enemy, the flier with the least health here at 100 lives. After the
 * base constructor receives the loaded texture, the body assigns speed, reward, damage and defense
 * percentages.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Летучий ворон
    /// Реализация класса для вражеского летучего ворона.
    /// </summary>
    public class FlyVoron:EnemyUnit
    {
        public const int LIVES = 100;
        public const int MONEY = 5;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public FlyVoron(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\flyVoron"), 4)
        {
            Lives = LIVES;
            Acceleration = 0.5f;
            BackPrice = MONEY;
            Damage = 1.0f;

            ArrowDefensePercent = -30;
            // Axe defense 40 lies between FlyCrown's 10 and FlyGhost's 60; the other five
            // percentages match FlyCrown.
            AxeDefensePercent = 40;
            BombDefensePercent = 100;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 0;
        }
    }
}
