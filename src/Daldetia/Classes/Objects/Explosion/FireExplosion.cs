/*
 * Plays a one-shot fire explosion at a point. It loads its own texture and sets Position directly
 * instead of building a sprite. Update moves through 16 horizontal 64 by 64 frames at just over
 * 0.05 s each, about 0.8 s in all, and flags the object for removal after the last one. Draw
 * centres the current frame on Position at the public scale, 2 by default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Physics;

namespace Daldetia.Classes.Objects.Explosion
{
    public class FireExplosion : Shape
    {
        float totalTime = 0, timeForFrame = 0.050f;
        int frame = 0, frameCount = 16;
        Vector2 frameSize = new Vector2(64, 64), origin = Vector2.Zero;
        Vector2 offset = new Vector2(30, 0);
        Texture2D texture;
        public Vector2 scale = new Vector2(2, 2);

        public FireExplosion(Vector2 position)
        {
            texture = MainGame.world.content.Load<Texture2D>("Textures\\Game\\General\\explosion3");
            // The origin is (32, 32), the centre of one frame, so the explosion grows evenly
            // around the point it was given.
            origin = frameSize / 2;
            Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (totalTime > timeForFrame)
            {
                frame += 1;
                // After the frame passes 15, NeedRemove is set and the object waits for its owner
                // to remove it.
                if (frame > frameCount - 1)
                {
                    NeedRemove = true;
                }
                totalTime = 0;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            Rectangle sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, texture, Position, sourceRectangle, Color.White, 0, origin, scale, SpriteEffects.None);
        }
    }
}
