/*
 * Plays a one-shot upgrade animation at a world position and then marks itself for removal. Update
 * moves the frame index forward on a fixed time step, and Draw uses that index to pick one 64x64
 * cell from a horizontal strip texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Physics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Explosion
{
    class TowerUpgrade : Shape
    {
        /// <summary>
        /// At 0.05 s per frame across 15 frames, the effect lasts at least 0.75 s.
        /// </summary>
        float totalTime = 0, timeForFrame = 0.050f;
        int frame = 0, frameCount = 15;
        Vector2 frameSize = new Vector2(64, 64);
        Vector2 origin;


        public TowerUpgrade(Vector2 position)
        {
            Sprite = new Sprite(MainGame.world.content.Load<Texture2D>("Textures\\Game\\General\\upgrade"), position);
            // The pivot is at (32, 47) in the cell: centred horizontally and 15 px below the
            // cell's centre.
            origin = frameSize / 2 + new Vector2(0, 15);
        }

        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (totalTime > timeForFrame)
            {
                frame += 1;
                if (frame > frameCount - 1)
                {
                    NeedRemove = true;
                }
                // Resetting to zero drops any time past the threshold instead of carrying it into
                // the next frame.
                totalTime = 0;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Frames sit side by side in one row, so frame 3 starts at x = 192.
            Rectangle sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, this.Sprite.Texture, Position, sourceRectangle, Color.White, 0, origin, new Vector2(4, 4), this.Sprite.Effect);
        }
    }
}
