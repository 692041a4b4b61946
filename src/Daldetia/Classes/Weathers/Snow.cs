/*
 * Animates 150 snowflakes that fall slowly with a slight leftward drift and a sideways sway.
 * GetNewPosition seeds and recycles flakes, using fullScreenRectangle for placement with a
 * 100-pixel margin on both sides. Update moves and sways each flake and respawns it above the top
 * once it passes NativeResolution.Y. Draw hands each flake to the sprite batch.
 */
namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Snow : Weather
    {
        private List<EffectParticle> snowParticles;
        public int particles = 150;

        public Vector2 speed = new Vector2(-0.2f, 1);
        

         Random random = new Random();

        public Snow()
        {
            this.snowParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.snowParticles.Add(GetNewPosition(new EffectParticle(MainGame.content.Load<Texture2D>(@"Textures\General\particles_snow")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart= false)
        {
            var randomY = isStart == true ? random.Next(-MainGame.fullScreenRectangle.Height, MainGame.fullScreenRectangle.Height) : random.Next(-MainGame.fullScreenRectangle.Height, 0);
            particle.Position = new Vector2(random.Next(MainGame.fullScreenRectangle.X - 100, MainGame.fullScreenRectangle.Width + MainGame.fullScreenRectangle.X + 100), randomY);

            particle.acceleration = random.Next(2, 5);
            
            // Next(2,3) is always 2, so base speed becomes (-0.2, 0.5), scaled by an acceleration
            // of 2 to 4.
            particle.speed = this.speed + new Vector2(0, -1f / random.Next(2,3));

            // Scale is 5, 2.5, about 1.67 or 1.25.
            particle.Scale = new Vector2(5f / random.Next(1, 5));
            particle.swayAngleIncrement = 3f / random.Next(1, 10);            

            return particle;
        }

        public override void Update(GameTime gameTime)
        {            
            
            for (int i = 0; i < snowParticles.Count; i++)
            {
                snowParticles[i].Position += snowParticles[i].speed * snowParticles[i].acceleration;


                snowParticles[i].swayAngle += snowParticles[i].swayAngleIncrement;

                // swayAngle is in degrees; adding its sine to X each update makes the flake weave
                // left and right around its drift.
                double angleRad = snowParticles[i].swayAngle * Math.PI / 180;

                double xOffset = Math.Sin(angleRad);

                Vector2 offsetVelocity = new Vector2((float)xOffset, 0);
                snowParticles[i].Position += offsetVelocity;


                // Only the bottom edge triggers a respawn; flakes leaving sideways keep falling
                // until they pass it.
                if (snowParticles[i].Position.Y > MainGame.NativeResolution.Y)
                {                    

                    GetNewPosition(snowParticles[i], false);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            for (int i = 0; i < snowParticles.Count; i++)
            {
                MainGame.spriteBatch.Draw(snowParticles[i], 0f, 0f);
            }
        }
    }
}
