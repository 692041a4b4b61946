/*
 * Shows a value as a horizontal bar cut from one texture: its top half is the empty bar and its
 * bottom half the filled one, and Draw paints the filled slice over the empty one at the same
 * position once Update has trimmed that slice to the value.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Daldetia.Components
{
    public class ProgressBar
    {
        public Vector2 position;
		private float _value;
        public float Value 
        {
            get 
            {
                return _value;
            }
            set 
            {
                // Clamps into [min, max]; min is never assigned, so it stays 0 and the range is 0
                // to max.
                _value = Math.Max(min, Math.Min(max, value));
            }
        }

        public float max = 100f;
        private float min;


		Texture2D texture;
		Rectangle emptyRectangle;
		Rectangle fullRecangle;
        
        
        public ProgressBar(ContentManager content,Texture2D _texture)
        {
            Value = max;
            texture = _texture;
            emptyRectangle = new Rectangle(0, 0, texture.Width, texture.Height / 2);
            fullRecangle = new Rectangle(0, texture.Height / 2, texture.Width, texture.Height / 2);
        }

        public virtual void Update(GameTime gameTime)
        {
            // The filled width is proportional to Value / max; e.g. a texture 200 wide with max
            // 100 and Value 50 gives 100 pixels.
            fullRecangle.Width =(int)(texture.Width/max* Value);
        }

		public virtual void Draw(GameTime gameTime,SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(texture, position, emptyRectangle, Color.White);
            spriteBatch.Draw(texture, position, fullRecangle, Color.White);
        }

    }
}
