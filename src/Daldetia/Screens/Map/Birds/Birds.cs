/*
 * Scatters a fixed number of bird sprites at random points inside the map rectangle and keeps them
 * there, slowly spinning. Each frame, Update turns their stored unscaled map positions into screen
 * positions using the map's top-left offset and zoom. Draw then renders them, so Update should run
 * first in a frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Screens.Map.Birds
{
    public class Birds
    {
        int offset = 500;
        int birdsCount = 5;

        System.Random random = new System.Random();
        Rectangle parentRectangle;

        List<Bird> birds;

        float GetAcceleration()
        {
            // Next(2, 5) yields 2, 3 or 4, so this returns 0.4, 0.6 or 0.8.
            return random.Next(2, 5)/5f;
        }

        public Birds(ContentManager content, Rectangle _parentRectangle, Texture2D texture)
        {
            parentRectangle = _parentRectangle;

            birds = new List<Bird>();
            for (var i = 0; i < birdsCount; i++)
            {
                float x = random.Next(0, parentRectangle.Width);
                float y = random.Next(0, parentRectangle.Height);

                birds.Add(new Bird(texture, new Vector2(x, y))
                {
                    mapPosition = new Vector2(x, y),
                    acceleration = GetAcceleration(),
                    Rotation = MainGame.rnd.Next(-10,10)/5,
                });
            }
        }

        public void Update(GameTime gameTime, Vector2 mapOffset, Vector2 scale)
        {
            foreach (var bird in birds)
            {
                bird.Scale = scale;
                bird.Position = mapOffset + bird.mapPosition*scale;

                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Turns one radian every eight seconds. The C# remainder keeps the sign, so once
                // negative the angle stays within (-2π, 0].
                bird.Rotation -= elapsed/8;
                bird.Rotation = bird.Rotation%MathHelper.TwoPi;
            }
        }

        public void Draw(GameTime gameTime)
        {
            foreach (var bird in birds)
            {
                MainGame.spriteBatch.DrawShadow(bird, MainGame.ShadowColor, -10, 100);
            }
            foreach (var bird in birds)
            {
                MainGame.spriteBatch.Draw(bird);
            }
        }
    }
}
