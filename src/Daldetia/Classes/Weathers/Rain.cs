/*
 * Animates 150 raindrops that fall steeply down and to the left. GetNewPosition places each drop,
 * spreading the initial ones over the screen height and later ones above the top, and points the
 * drop along its velocity. Update only moves drops and recycles those below the native height.
 */
namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Rain : Weather
    {
        private List<EffectParticle> rainParticles;
        public int particles = 150;

        public Vector2 speed = new Vector2(-2, 4f);
        

         Random random = new Random();

        public Rain()
        {
            this.rainParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.rainParticles.Add(GetNewPosition(new EffectParticle(MainGame.content.Load<Texture2D>(@"Textures\General\particles_rain")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart = false)
        {
            var randomY = isStart == true ? random.Next(-(int)MainGame.NativeResolution.Y, (int)MainGame.NativeResolution.Y) : random.Next(-(int)MainGame.NativeResolution.Y, 0);
            particle.Position = new Vector2(random.Next(0, (int)(MainGame.NativeResolution.X + MainGame.NativeResolution.X/ 2)), randomY);

            particle.acceleration = random.Next(4, 7);

            // Next(2,5) gives 2 to 4, so x speed is -1.25, -1.5 or -1.625 against a y of 4, before
            // an acceleration of 4 to 6.
            particle.speed = this.speed + new Vector2(1.5f / random.Next(2, 5), 0);

            particle.Scale = new Vector2(2f / random.Next(1, 5));

            Vector2 normalized = Vector2.Normalize(particle.speed);
            // Atan2 of the direction gives the drop's angle; for (-1.5, 4) that is about 1.93
            // radians. It is set only here because speed never changes in Update.
            particle.Rotation = (float)Math.Atan2(normalized.Y, normalized.X);

            return particle;
        }

        public override void Update(GameTime gameTime)
        {            


            for (int i = 0; i < rainParticles.Count; i++)
            {
                rainParticles[i].Position += rainParticles[i].speed * rainParticles[i].acceleration;
                               

                if (rainParticles[i].Position.Y > MainGame.NativeResolution.Y)
                {
                    GetNewPosition(rainParticles[i], false);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            for (int i = 0; i < rainParticles.Count; i++)
            {
                MainGame.spriteBatch.Draw(rainParticles[i], 0f, 0f);
            }
        }
    }
}
