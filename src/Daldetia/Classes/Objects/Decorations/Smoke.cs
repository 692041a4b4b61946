/*
 * Draws a rising plume from three smoke sprites kept at positions relative to the plume's own
 * position. Each Update moves every sprite up at its speed and fades it in near the bottom, then
 * out once it passes the upper band. Any sprite that passes the top is returned to the base with
 * fresh alpha, scale and a random flip, so the plume runs forever.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Objects.Decorations
{
    public class SmokeParticle
    {
        public Sprite sprite;

        public float speed = 15f;

        public SmokeParticle() { }
    }

    public class Smoke
    {
        public Vector2 position = Vector2.Zero;
        int parts = 3;
        public Vector2 scale = Vector2.One;
        List<SmokeParticle> particles = new List<SmokeParticle>();
        int distance = -50;

        public Smoke(Vector2 _position)
        {
            position = _position;
            // Integer division gives −50 / 3 = −16, so the sprites start at y = 0, −16 and −32.
            // All begin fully transparent at scale 1.5.
            for (int i = 0; i < parts; i++)
            {
                SmokeParticle particle = new SmokeParticle();

                particle.sprite = new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\particles_bigsmoke"),
                    new Vector2(0, distance / parts * i)) { Alpfa = 0f, Scale = new Vector2(1.5f) };

                particles.Add(particle);
            }
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < parts; i++)
            {
                SmokeParticle particle = particles[i];

                // −50 / 4 is −12 in integer maths. Above y = −12 a sprite loses 0.003 alpha per
                // update, and below it gains 0.01. These steps are per update, not per second.
                if (particle.sprite.Position.Y < distance / 4)
                    particle.sprite.Alpfa = Math.Max(0f, particle.sprite.Alpfa - 0.003f);
                else
                    particle.sprite.Alpfa = Math.Min(1f, particle.sprite.Alpfa + 0.01f);

                // Moving at 15 px/s, a sprite crosses the 50-pixel span in about 3.3 s.
                particle.sprite.Position = new Vector2(particle.sprite.Position.X, particle.sprite.Position.Y - ((float)gameTime.ElapsedGameTime.TotalSeconds * particle.speed));

                // Past y = −50 the sprite goes back to the base, invisible, and picks up the
                // plume's current scale in place of the first 1.5.
                if (particle.sprite.Position.Y < distance)
                {
                    particle.sprite.Position = new Vector2(particle.sprite.Position.X, 0);
                    particle.sprite.Alpfa = 0f;
                    particle.sprite.Scale = scale;

                    // Next(0, 2) gives 0 or 1, so either facing is equally likely.
                    particle.sprite.Effect = MainGame.rnd.Next(0, 2) == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
                }
            }
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public void Draw(GameTime gameTime)
        {
            // Drawing in reverse order puts the first particle on top of the others.
            for (int i = parts - 1; i >= 0; i--)
            {
                SmokeParticle particle = particles[i];
                WorldZoomHelper.DrawZoom(MainGame.spriteBatch, particle.sprite, Color.White * particle.sprite.Alpfa, position + particle.sprite.Position);
            }
        }
    }
}
