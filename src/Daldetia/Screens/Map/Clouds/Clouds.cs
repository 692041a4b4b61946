/*
 * Keeps a fixed set of cloud sprites drifting across the map and recycles any that drift too far
 * left. Update advances each cloud's unscaled map position by frame time and converts it to screen
 * space with the map offset and zoom. It respawns a cloud past the right side once it drifts out.
 * Draw renders every shadow before any cloud, so no shadow covers a cloud.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Screens.Map.Clouds
{
    public class Clouds
    {
        int offset = 500;
        int cloudsCount = 25;

        System.Random random = new System.Random();
        Rectangle parentRectangle;

        List<Cloud> clouds;

        float GetAcceleration()
        {
            // Returns 0.4, 0.6 or 0.8, since Next(2, 5) yields 2 to 4.
            return random.Next(2, 5)/5f;
        }

        public Clouds(ContentManager content, Rectangle _parentRectangle, Texture2D texture)
        {
            parentRectangle = _parentRectangle;

            clouds = new List<Cloud>();
            for (var i = 0; i < cloudsCount; i++)
            {
                float x = random.Next(0, parentRectangle.Width);
                float y = random.Next(0, parentRectangle.Height);

                clouds.Add(new Cloud(texture, new Vector2(x, y))
                {
                    mapPosition = new Vector2(parentRectangle.X + x, parentRectangle.Y + y),
                    acceleration = GetAcceleration(),
                    Scale = new Vector2(1.5f * GetAcceleration()),
                });
            }
        }
            
        public void Update(GameTime gameTime, Vector2 mapOffset, Vector2 scale)
        {
            foreach (var cloud in clouds)
            {
                // At 16 ms with acceleration 0.4, x changes by 0.16 - 0.2 = -0.04 and y by 0.08 *
                // 0.4 = 0.032. Clouds with higher acceleration therefore head left faster.
                cloud.mapPosition += new Vector2(gameTime.ElapsedGameTime.Milliseconds/100f - 0.5f*cloud.acceleration,
                                          gameTime.ElapsedGameTime.Milliseconds/200f*cloud.acceleration);
                cloud.Position = mapOffset + cloud.mapPosition*scale;
                cloud.Scale = scale;

                // mapOffset.X cancels on both sides, so this fires once mapPosition.X drops below
                // -offset.
                if (mapOffset.X + cloud.mapPosition.X < mapOffset.X - offset)
                {
                    float x = mapOffset.X + parentRectangle.Width + offset;
                    float y = random.Next((int)mapOffset.Y - offset, (int)mapOffset.Y + parentRectangle.Height + offset);
                    cloud.acceleration = GetAcceleration();
                    cloud.mapPosition = new Vector2(x, y);
                }
            }
        }

        public void Draw(GameTime gameTime)
        {
            foreach (var cloud in clouds)
            {
                MainGame.spriteBatch.DrawShadow(cloud, MainGame.ShadowColor, -10, 100);
            }
            foreach (var cloud in clouds)
            {
                MainGame.spriteBatch.Draw(cloud);
            }
        }
    }
}
