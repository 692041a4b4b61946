/*
 * Holds the position, scale, destination rectangle and tint that visual effects share, with Update
 * and Draw as empty virtual hooks. Each property only stores its value; a subclass override
 * decides whether setting one does more, as Star does for its sprites.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Classes.VisualEffects
{
    public class Base
    {
        Vector2 position = Vector2.Zero;
        public virtual Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        Vector2 scale = Vector2.One;
        public virtual Vector2 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// Fire, Ice and IceMagic draw into this rectangle, not at Position.
        /// </summary>
        Rectangle rectangle = Rectangle.Empty;
        public virtual Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        Color color = Color.White;
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Empty, so effects without per-frame work need no override.
        /// </summary>
        public virtual void Update(GameTime gameTime) { }

        public virtual void Draw(GameTime gameTime) { }
    }
}
