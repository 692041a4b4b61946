/*
 * Animates 50 dust motes that drift left across the screen, sway sideways and fade in and out. The
 * constructor seeds each mote through GetNewPosition with isStart set, which scatters them over
 * the screen. Update moves every mote and passes any that leave the screen back to GetNewPosition,
 * which re-randomizes that same object at the right edge. Draw renders the motes tinted yellow by
 * their alpha.
 */
namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Dust : Weather
    {
        private List<EffectParticle> dustParticles;
        /// <summary>
        /// Field initializers run before the constructor body, so this count is read there once;
        /// changing it later does not resize the list.
        /// </summary>
        public int particles = 50;

        public Vector2 speed = new Vector2(-1, 0.6f);
        

         Random random = new Random();

        public Dust()
        {
            this.dustParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.dustParticles.Add(GetNewPosition(new EffectParticle(MainGame.content.Load<Texture2D>(@"Textures\General\particles_dust")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart= false)
        {
            var randomY = random.Next(MainGame.fullScreenRectangle.Y, MainGame.fullScreenRectangle.Height);
            var randomX = isStart ? random.Next(MainGame.fullScreenRectangle.X, MainGame.fullScreenRectangle.Width) : MainGame.fullScreenRectangle.Width;
            particle.Position = new Vector2(randomX, randomY);

            particle.acceleration = random.Next(1, 2);
            
            // Next's upper bound is exclusive, so Next(2,3) is 2 and Next(1,2) is 1: every mote
            // moves by (-1, 0.6) + (0, -0.5) = (-1, 0.1) times an acceleration of 1.
            particle.speed = this.speed + new Vector2(0, -1f / random.Next(2,3));

            particle.swayAngleIncrement = 3f / random.Next(1, 10);
            particle.alphaIncrement = -0.1f / random.Next(10, 50);            

            particle.Scale = new Vector2(0.5f / random.Next(2, 5));
            particle.alpha = 1f / random.Next(1, 10);

            
            return particle;
        }

        public override void Update(GameTime gameTime)
        {            

            for (int i = 0; i < dustParticles.Count; i++)
            {
                dustParticles[i].Position += dustParticles[i].speed * dustParticles[i].acceleration;


                dustParticles[i].swayAngle += dustParticles[i].swayAngleIncrement;   

                // swayAngle is in degrees; its sine is added to X each update, so the mote weaves
                // around its drift line.
                double angleRad = dustParticles[i].swayAngle * Math.PI / 180;  

                double xOffset = Math.Sin(angleRad);

                Vector2 offsetVelocity = new Vector2((float)xOffset, 0);
                dustParticles[i].Position += offsetVelocity;


                dustParticles[i].alpha += dustParticles[i].alphaIncrement;

                // Flipping the sign rather than clamping lets alpha overshoot 0 or 1 by one step
                // before it turns back.
                if (dustParticles[i].alpha >= 1 || dustParticles[i].alpha <= 0)
                {
                    dustParticles[i].alphaIncrement *= -1;
                }

                if (dustParticles[i].Position.Y > MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height || 
                    dustParticles[i].Position.X < MainGame.fullScreenRectangle.X - 100)
                {                    

                    // Edits the particle in place, so the returned reference is not needed.
                    GetNewPosition(dustParticles[i], false);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            for (int i = 0; i < dustParticles.Count; i++)
            {
                MainGame.spriteBatch.Draw(
                    dustParticles[i].Texture,
                    dustParticles[i].Position,
                    dustParticles[i].SourceRectangle,
                    Color.Yellow * dustParticles[i].alpha,
                    0,
                    Vector2.Zero,
                    dustParticles[i].Scale.X,
                    SpriteEffects.None,
                    0);
            }
        }
    }
}
