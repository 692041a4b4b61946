/*
 * Empty base for weather kinds, whose Update and Draw do nothing unless overridden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Weathers
{
    public class Weather
    {
        public virtual void Update(GameTime gameTime) { }
        public virtual void Draw(GameTime gameTime) { }
    }
}
