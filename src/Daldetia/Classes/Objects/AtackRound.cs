/*
 * Draws a fading, pulsing ellipse around whichever tower is assigned, sized from that tower's
 * attack radius. Assigning a different non-null tower resets alpha to zero so the ring fades in
 * again. Update then copies the tower's position and radius every frame, and clearing the tower
 * lets the ring fade out in place before it is hidden. A looping jump-scale effect produces the
 * scale factor that Draw applies to the ring size.
 */
using Daldetia.Classes.Effects;
using Daldetia.Classes.Objects.Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Daldetia.Classes.Objects
{
    public class AtackRound
    {
        private Tower _tower;
        public Tower tower
        {
            get
            {
                return _tower;
            }
            set
            {
                // Setting the same tower again, or setting null, keeps the current alpha so a fade
                // already under way carries on from where it is.
                if (_tower != value && value != null)
                {
                    alpha = 0;
                }
                _tower = value;
            }
        }
        private Vector2 Position = Vector2.Zero;
        private float Radius = 1;

        private bool IsShow;
        private JumpScaleEffect jumpEffect;
        private Vector2 scale = new Vector2(1, 1);
        private float alpha;
        private Texture2D roundTexture;

        public AtackRound(ContentManager content)
        {
            jumpEffect = new JumpScaleEffect(scale, new Vector2(1.1f));
            roundTexture = content.Load<Texture2D>(@"Textures\Game\General\round");
        }

        public void Update(GameTime gameTime)
        {
            if (tower != null)
            {
                IsShow = true;
                Position = tower.Position;
                Radius = tower.AtackRadius;

                if (alpha < 1)
                {
                    // At 10 per second the fade-in takes about 0.1 s, and alpha can pass 1 by up
                    // to one frame's step.
                    alpha += (float)gameTime.ElapsedGameTime.TotalSeconds * 10;
                }
            }
            else
            {
                // Position and radius keep their last values, so the ring fades out where the
                // tower was.
                alpha -= (float)gameTime.ElapsedGameTime.TotalSeconds * 10f;
                if (alpha <= 0)
                {
                    alpha = 0;
                    IsShow = false;
                }
            }

            if (jumpEffect.Finished())
            {
                jumpEffect.Run(0.2f, true);
            }
            scale = jumpEffect.Update(gameTime);
        }
        public void Draw(GameTime gameTime)
        {
            if (IsShow)
            {
                // Example: radius 100 at scale 1.1 gives size 143, so the ring is 286 wide and 214
                // tall (three quarters of the width), centred on Position.
                float size = (Radius + 30) * scale.X;
                Rectangle rectangle = new Rectangle((int)(Position.X - size), (int)(Position.Y - ((size / 4) * 3)), (int)size * 2, (int)((size / 4) * 3 * 2));
                  WorldZoomHelper.DrawZoom(MainGame.spriteBatch, roundTexture, rectangle, null, Color.White * alpha, 0, Vector2.Zero);
            }
        }
    }
}
