/*
 * Defines an armoured slide enemy whose texture is drawn at random from four variants. It has a
 * low Acceleration, its own frame time, high defenses against arrows, axes and bombs, and none
 * against magic, fire or ice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Units.Enemies
{
    public class SmallSlide : EnemyUnit
    {
        /// <summary>
        /// Next(0, textures.Length) yields 0 to 3, so each of the four textures is equally likely
        /// on every spawn.
        /// </summary>
        static string[] textures = { "smallSlide", "smallSlide2", "smallSlide3", "smallSlide4" };

        public const int LIVES = 100;
        public const int MONEY = 5;

        public SmallSlide(ContentManager content)
            : base(content.Load<Texture2D>(string.Format(@"Textures\Game\Units\{0}", textures[MainGame.rnd.Next(0, textures.Length)])), 4)
        {
            Damage = 1;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.38f;
            timeForFrame = 0.15f;
            ArrowDefensePercent = 55;
            AxeDefensePercent = 45;
            BombDefensePercent = 45;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }

    }
}
