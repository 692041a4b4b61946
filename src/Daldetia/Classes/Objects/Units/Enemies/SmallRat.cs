/*
 * Defines the basic rat enemy by loading one fixed texture and setting fixed stats; only arrows
 * get a defense value, every other damage type is left at zero.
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
    public class SmallRat: EnemyUnit
    {
        public const int LIVES = 50;
        public const int MONEY = 5;

        public SmallRat(ContentManager content)
            : base(content.Load<Texture2D>(@"Textures\Game\Units\smallRat"), 4)
        {
            // Damage is what TDPhisycs.MainDamage subtracts from world.Lives when this rat reaches
            // the end of its path.
            Damage = 1;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.7f;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
