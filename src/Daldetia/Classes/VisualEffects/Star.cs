using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Classes.VisualEffects
{
    /// <summary>
    /// Draws two copies of the star texture at one spot that spin in opposite directions. Setting
    /// Position or Scale forwards the value to both sprites, and Update turns them by elapsed time.
    /// The constructor places and scales the sprites directly without setting the base fields.
    /// </summary>
    public class Star : Base
    {
        private Sprite starleft;
        private Sprite starright;

        public override Vector2 Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
                // Both sprites share the same point, so they overlap and only their rotation
                // differs.
                starleft.Position = Position;
                starright.Position = Position;
            }
        }

        public override Vector2 Scale
        {
            get
            {
                return base.Scale;
            }
            set
            {
                base.Scale = value;
                starleft.Scale = Scale;
                starright.Scale = Scale;
            }
        }

        public Star(Vector2 _position, Vector2 _scale)
        {
            starleft = new Sprite(MainGame.content.Load<Texture2D>(@"Textures\General\star"), _position) { Scale = _scale };
            starright = new Sprite(MainGame.content.Load<Texture2D>(@"Textures\General\star"), _position) { Scale = _scale };
        }

        public void Update(GameTime gameTime)
        {
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // A quarter radian per second each way, so one full turn takes 8π, about 25.1 seconds.
            starright.Rotation += time/4;
            starleft.Rotation -= time/4 ;

            float circle = MathHelper.TwoPi;

            // C# % keeps the dividend's sign, so starright stays in [0, 2π) and starleft in (-2π,
            // 0].
            starright.Rotation %= circle;
            starleft.Rotation %= circle;
        }

        public void Draw(GameTime gameTime)
        {
            // Drawn first, so starleft appears above it.
            MainGame.spriteBatch.Draw(starright);
            MainGame.spriteBatch.Draw(starleft);
        }
    }
}
