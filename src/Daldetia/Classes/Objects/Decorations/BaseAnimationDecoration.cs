/*
 * Holds the shared state for looping sprite-sheet decorations: frame size, frame count, time per
 * frame, origin and scale. Subclasses fill these in their constructors. Update moves through the
 * frames side by side and wraps to 0. Draw cuts out the current frame and draws it straight with
 * the sprite batch, using scaleFactor multiplied by scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Objects.Decorations
{
    public class BaseAnimationDecoration
    {
        public Vector2 position = Vector2.Zero;
        internal Vector2 offset = Vector2.Zero, scaleFactor = Vector2.One, frameSize;
        /// <summary>
        /// The owner must set this. Left at its default of (0, 0), the product with scaleFactor
        /// draws the frame at zero size.
        /// </summary>
        public Vector2 scale;
        internal Texture2D texture;

        internal float timeForFrame;
        internal int frameCount;

        internal float totalTime = 0f;
        internal int frame = 0;
        internal Vector2 origin;

        public BaseAnimationDecoration(Vector2 _offset)
        {
            offset = _offset;
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The timer resets to zero instead of carrying the overshoot, so each frame lasts at
            // least timeForFrame.
            if (totalTime > timeForFrame)
            {
                frame += 1;

                if (frame >= frameCount) frame = 0;

                totalTime = 0;
            }
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public virtual void Draw(GameTime gameTime)
        {
            // Frame n is read at x = frameSize.X × n; for 40-pixel frames, frame 2 starts at x =
            // 80.
            var sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);
            MainGame.spriteBatch.Draw(texture, position, sourceRectangle, Color.White, 0, origin, scaleFactor * scale, SpriteEffects.None, 0);
        }
    }
}
