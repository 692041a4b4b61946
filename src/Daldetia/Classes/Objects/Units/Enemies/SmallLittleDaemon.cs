/*
 * Builds a small daemon enemy. The base constructor gets one of three textures, picked at random,
 * and the body sets fixed stats. About one spawn in twenty is then switched to a variant with its
 * own texture, lower lives, reward and Acceleration, and a set frame time.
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
    public class SmallLittleDaemon: EnemyUnit
    {
        public const int LIVES = 50;
        public const int MONEY = 2;

        /// <summary>
        /// Next(0, textures.Length) excludes its upper bound, so indexes 0 to 2 are drawn with
        /// equal chance.
        /// </summary>
        static string[] textures = { "smallLittleDaemon", "smallLittleDaemon2", "smallLittleDaemon3" };

        public SmallLittleDaemon(ContentManager content)
            : base(content.Load<Texture2D>(string.Format(@"Textures\Game\Units\{0}", textures[MainGame.rnd.Next(0, textures.Length)])), 4)
        {
            Damage = 1;
            BackPrice = MONEY;
            Lives = LIVES;
            Acceleration = 0.6f;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;

            // Next(0, 20) returns 0 to 19, so matching 5 is a 1 in 20 chance. The branch
            // overwrites the texture and stats assigned above, so it must stay after them.
            if (MainGame.rnd.Next(0, 20) == 5)
            {
                this.Sprite.Texture = 
                    content.Load<Texture2D>(@"Textures\Game\Units\smallLittleDaemon4");

                 Acceleration = 0.4f;
                 Lives = 5;
                 BackPrice = 1;
                 timeForFrame = 0.15f;
            }
        }
    }
}
