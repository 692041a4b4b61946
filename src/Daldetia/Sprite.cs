/*
 * Describes a drawable texture region with position, origin, scale and a parent chain, and
 * computes a cached input rectangle from them. Initialize sets the defaults, takes Size from the
 * given size, the source rectangle or the whole texture, and centres Origin. Rectangle then shifts
 * by each ancestor's position minus origin and adds InputOffset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Daldetia
{
    public class Sprite
    {
        public Sprite Parent { get; set; }
        public Texture2D Texture { get; set; }
        public Vector2 Origin { get; set; }
        public float Rotation { get; set; }
        public Vector2 Scale { get; set; }
        public Vector2 Size { get; set; }
        public SpriteEffects Effect { get; set; }
        public float Alpfa { get; set; }

        public Vector2 TopLeftCorner
        {
            get
            {
                // Ignores Scale, so this is the unscaled corner.
                return this.Position - this.Origin;
            }
        }

        /// <summary>
        /// These hold Position and Origin as they were when c_rect was last built, and Rectangle
        /// rebuilds only if either one differs.
        /// </summary>
        private Vector2 c_origin;
        private Vector2 c_position;

        public Vector2 Position { get; set; }
        public Vector2 InputOffset { get; set; }
        public Rectangle? SourceRectangle { get; set; }


        private Rectangle c_rect;
        /// <summary>
        /// The input area of the sprite.
        /// The Rectangle is transfered to Texutrezero, so it is not the Texture area.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                if (this.c_position != this.Position || this.c_origin != this.Origin)
                {
                    // Example: Position (100,50), Origin (16,16), Scale (2,2) and Size (32,32)
                    // give X 100-32=68, Y 50-32=18, width 64 and height 64. A parent at (200,100)
                    // with origin (50,50) then adds 150 and 50, giving (218,68).
                    this.c_rect = new Rectangle(
                        (int)(this.Position.X - this.Origin.X*this.Scale.X),
                        (int)(this.Position.Y - this.Origin.Y*this.Scale.Y),
                        (int)(this.Size.X * this.Scale.X),
                        (int)(this.Size.Y * this.Scale.Y));
                    var s = this.Parent;
                    while (s != null)
                    {
                        // Each ancestor adds its unscaled position minus its origin, with each
                        // part truncated to int separately.
                        this.c_rect.X += (int)s.Position.X - (int)s.Origin.X;
                        this.c_rect.Y += (int)s.Position.Y - (int)s.Origin.Y;

                        s = s.Parent;
                    }

                    this.c_rect.X += (int)this.InputOffset.X;
                    this.c_rect.Y += (int)this.InputOffset.Y;

                    this.c_origin = this.Origin;
                    this.c_position = this.Position;


                }

                return this.c_rect;

            }
        }

        public void ClearCache()
        {
            // Zeroing the cached values makes the next Rectangle read rebuild, unless Position and
            // Origin are both zero themselves.
            this.c_origin = Vector2.Zero;
            this.c_position = Vector2.Zero;
        }

        public Sprite(Texture2D texture, Vector2? position = null, Sprite parent = null, Vector2? size = null, Rectangle? sourceRectangle = null)
        {
            this.Initialize(texture, position ?? Vector2.Zero, parent, size, sourceRectangle);
        }

        public virtual void Initialize(Texture2D texture, Vector2? position = null, Sprite parent = null, Vector2? size = null, Rectangle? sourceRectangle = null)
        {
            this.Parent = parent;
            this.Texture = texture;
            this.Position = position ?? Vector2.Zero;
            this.Rotation = 0f;
            this.Scale = new Vector2(1, 1);
            this.Size = size ?? new Vector2(texture.Width, texture.Height);
            this.Effect = SpriteEffects.None;
            this.Alpfa = 1f;

            this.SourceRectangle = sourceRectangle;
            // An explicit size wins; otherwise the source rectangle's size replaces the texture
            // size.
            if (size == null && this.SourceRectangle != null)
            {
                this.Size = new Vector2(this.SourceRectangle.Value.Width, this.SourceRectangle.Value.Height);
            }

            // Origin is set last so that it centres the final Size.
            this.Origin = this.Size / 2f;
        }
    }

}
