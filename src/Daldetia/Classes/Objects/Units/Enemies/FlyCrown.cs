/*
 * Defines the flying crown enemy: its texture is loaded by the content manager passed in and
 * handed to the EnemyUnit base constructor, then the body assigns health, reward, speed, damage
 * and six defense percentages over the inherited defaults.
 */
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    /// <summary>
    /// Летучая корона
    /// Реализация класса для вражеской летучей короны.
    /// </summary>
    public class FlyCrown:EnemyUnit
    {
        /// <summary>
        /// Lives is filled from this constant, so changing it changes every new FlyCrown; as a
        /// const, its value is also compiled into any caller that reads FlyCrown.LIVES.
        /// </summary>
        public const int LIVES = 250;
        public const int MONEY = 7;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="content">Ссылка на менеджер контента.</param>
        public FlyCrown(Microsoft.Xna.Framework.Content.ContentManager content)
            : base(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Units\flyCrown"), 4)
        {
            Lives = LIVES;
            Acceleration = 1.0f;
            BackPrice = MONEY;
            Damage = 2.0f;

            // Arrow is the only negative percentage here, while bomb and fire sit at 100; how
            // these numbers turn into damage is decided in EnemyUnit.
            ArrowDefensePercent = -30;
            AxeDefensePercent = 10;
            BombDefensePercent = 100;
            MagicDefensePercent = 0;
            FireDefensePercent = 100;
            IceDefensePercent = 0;
        }
    }
}
