/*
 * Plays a short one-shot animation at a position, drawn at 70% opacity, and then flags itself for
 * removal. Update steps through ten 64-pixel frames, one each time more than 0.04 s has built up.
 * Draw cuts the current frame from a horizontal strip and draws it at three times its size around
 * the frame centre.
 */
using Daldetia.Classes.Physics;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Daldetia.Classes.Objects.Explosion
{
    public class UnitDead : Shape
    {
        private float totalTime;
        private int frame;
        private Vector2 frameSize = new Vector2(64, 64);
        private int frameCount = 10;

        private Vector2 origin;
        internal float timeForFrame = 0.04f;

        public UnitDead(Vector2 position)
        {
            Sprite = new Sprite(MainGame.world.content.Load<Texture2D>(@"Textures\Game\General\dead"), position);
            origin = frameSize / 2;
        }

        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (totalTime > timeForFrame)
            {
                frame++;
                if (frame > frameCount - 1)
                {
                    // Ten frames at 0.04 s take about 0.4 s; the flag is set once frame reaches
                    // 10, and removal is left to the shape's owner.
                    NeedRemove = true;
                }
                // Leftover time is discarded, so frames can last slightly longer than
                // timeForFrame.
                totalTime = 0;
            }
        }
        public override void Draw(GameTime gameTime)
        {
            // Frame 3 starts at x = 192 in the strip.
            Rectangle sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, Sprite.Texture, Position, sourceRectangle, Color.White * 0.7f, 0f, origin, new Vector2(3), Sprite.Effect);
        }
    }
}
