/*
 * Defines a savage enemy with an Acceleration of 1, the top value among these small enemies, and a
 * 50 percent fire defense on top of the usual arrow defense.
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
    public class SmallSavage: EnemyUnit
    {
        public const int LIVES = 50;
        public const int MONEY = 2;

        public SmallSavage(ContentManager content)
            : base(content.Load<Texture2D>(@"Textures\Game\Units\smallSavage"), 4)
        {
            Lives = LIVES;
            Acceleration = 1;
            BackPrice = MONEY;
            Damage = 1;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // At 50 the value stays under the 100 cutoff in TDPhisycs.UpdateTower, so fire towers
            // still choose this unit as a target.
            FireDefensePercent = 50;
            IceDefensePercent = 0;
        }
    }
}
