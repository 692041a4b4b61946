/*
 * Defines a skeleton enemy with 64 lives, a reward of 6, an Acceleration of 1 and a partial magic
 * defense alongside the usual arrow defense.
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
    public class SmallSkeleton: EnemyUnit
    {
        public const int LIVES = 64;
        public const int MONEY = 6;

        public SmallSkeleton(ContentManager content)
            : base(content.Load<Texture2D>(@"Textures\Game\Units\smallSkeleton"), 4)
        {
            Lives = LIVES;
            Acceleration = 1;
            BackPrice = MONEY;
            Damage = 1;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            // 20 is below the 100 cutoff used by TDPhisycs.UpdateTower, so magic towers keep
            // targeting skeletons.
            MagicDefensePercent = 20;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
