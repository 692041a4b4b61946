/*
 * Draws one static ice texture, stretched over the inherited Rectangle. It has no animation, and
 * the texture loads at construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Classes.VisualEffects
{
    public class Ice : Base
    {
        private Texture2D texture = MainGame.content.Load<Texture2D>(@"Textures\General\ice");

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
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // A null source draws the whole texture; it always uses Color.White, so the Color
            // property has no effect here.
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, texture, Rectangle, null, Color.White);
            base.Draw(gameTime);
        }
    }
}
