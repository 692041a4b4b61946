/*
 * Loops a 16-frame ice-magic animation from a horizontal strip, timed like Fire. Unlike Fire, Draw
 * calls MainGame.spriteBatch.Draw directly, not WorldZoomHelper.DrawZoom, tinting the Rectangle
 * with Color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Classes.VisualEffects
{
    public class IceMagic : Base
    {
        private Texture2D texture = MainGame.content.Load<Texture2D>(@"Textures\General\icemagic");
        private Rectangle sourceRectangle = Rectangle.Empty;

        private float totalTime;
        private float timeForFrame = 0.02f;
        private int frame;
        private Vector2 frameSize = new Vector2(64, 48);
        private int frameCount = 16;

        public override Vector2 Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }

        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Only one frame step per call, and totalTime resets to zero rather than carrying the
            // excess, so the pace depends on update rate.
            if (totalTime > timeForFrame)
            {
                frame++;

                if (frame > frameCount - 1)
                    frame = 0;

                totalTime = 0;
            }

            // Frame 0 gives (0, 0, 64, 48); frame 10 gives (640, 0, 64, 48).
            sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            MainGame.spriteBatch.Draw(texture, Rectangle, sourceRectangle, Color);
            base.Draw(gameTime);
        }
    }
}
