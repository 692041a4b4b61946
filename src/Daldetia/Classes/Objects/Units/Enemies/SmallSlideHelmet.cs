/*
 * Defines a helmeted slide enemy with the plain slide's lives, reward, Acceleration and frame
 * time, one fixed texture, and higher arrow, axe and bomb defenses.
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
    public class SmallSlideHelmet : EnemyUnit
    {
        public const int LIVES = 100;
        public const int MONEY = 5;

        public SmallSlideHelmet(ContentManager content)
            : base(content.Load<Texture2D>(@"Textures\Game\Units\smallSlideHelmet"), 4)
        {
            Damage = 1;
            Lives = LIVES;
            BackPrice = MONEY;
            Acceleration = 0.38f;
            timeForFrame = 0.15f;
            // These values stay under 100, so TDPhisycs.UpdateTower still lets arrow, axe and bomb
            // towers target it.
            ArrowDefensePercent = 80;
            AxeDefensePercent = 70;
            BombDefensePercent = 70;
            MagicDefensePercent = 0;
            FireDefensePercent = 0;
            IceDefensePercent = 0;
        }
    }
}
