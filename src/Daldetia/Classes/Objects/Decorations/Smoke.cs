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
            for (int i = 0; i < parts; i++)
            {
                SmokeParticle b = new SmokeParticle();

                b.sprite = new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\particles_bigsmoke"),
                    new Vector2(0, distance / parts * i)) { Alpfa = 0f, Scale = new Vector2(1.5f) };

                particles.Add(b);
            }
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < parts; i++)
            {
                SmokeParticle b = particles[i];

                if (b.sprite.Position.Y < distance / 4)
                    b.sprite.Alpfa = Math.Max(0f, b.sprite.Alpfa - 0.003f);
                else
                    b.sprite.Alpfa = Math.Min(1f, b.sprite.Alpfa + 0.01f);

                b.sprite.Position = new Vector2(b.sprite.Position.X, b.sprite.Position.Y - ((float)gameTime.ElapsedGameTime.TotalSeconds * b.speed));

                if (b.sprite.Position.Y < distance)
                {
                    b.sprite.Position = new Vector2(particles[i].sprite.Position.X, 0);
                    b.sprite.Alpfa = 0f;
                    b.sprite.Scale = scale;

                    b.sprite.Effect = MainGame.rnd.Next(0, 2) == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
                }
            }
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public void Draw(GameTime gameTime)
        {
            for (int i = parts - 1; i >= 0; i--)
            {
                SmokeParticle b = particles[i];
                WorldZoomHelper.DrawZoom(MainGame.spriteBatch, b.sprite, Color.White * b.sprite.Alpfa, position + b.sprite.Position);
            }
        }
    }
}
