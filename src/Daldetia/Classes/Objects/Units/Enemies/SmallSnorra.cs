/*
 * Defines a snorra enemy with 100 lives, a reward of 4 and extreme elemental defenses: 100 against
 * ice and a large negative value against fire.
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
    public class SmallSnorra: EnemyUnit
    {
        public const int LIVES = 100;
        public const int MONEY = 4;

        public SmallSnorra(ContentManager content)
            : base(content.Load<Texture2D>(@"Textures\Game\Units\smallSnorra"), 4)
        {
            Lives = LIVES;
            Acceleration = 0.7f;
            BackPrice = MONEY;
            Damage = 1;
            ArrowDefensePercent = 10;
            AxeDefensePercent = 0;
            BombDefensePercent = 0;
            MagicDefensePercent = 0;
            // With IceDefensePercent at 100, a tower whose only flag is Ice never targets this
            // unit in TDPhisycs.UpdateTower, while -500 keeps fire towers eligible.
            FireDefensePercent = -500;
            IceDefensePercent = 100;
        }
    }
}
