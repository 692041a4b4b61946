namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Cinder : Weather
    {
        private List<EffectParticle> dustParticles;
        public int particles = 150;

        public Vector2 speed = new Vector2(-0.2f, 0.8f);


        Random random = new Random();

        public Cinder()
        {
            this.dustParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.dustParticles.Add(GetNewPosition(new EffectParticle(
                    MainGame.content.Load<Texture2D>(@"Textures\General\particles_cinder")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart = false)
        {
            var randomY = isStart == true ? random.Next(-(int)MainGame.NativeResolution.Y, (int)MainGame.NativeResolution.Y) : random.Next(-(int)MainGame.NativeResolution.Y, 0);
            particle.Position = new Vector2(random.Next((int)0, (int)(MainGame.NativeResolution.X * 2)), randomY);

            var acc = random.Next(2, 5);
            particle.acceleration = acc;

            particle.speed = this.speed + new Vector2(0, (float)-1 / random.Next(2, 5));

            particle.Scale = new Vector2((float)2 / random.Next(7, 12));

            particle.a0Increment = (float)5 / random.Next(1, 10);
            particle.alphaIncrement = (float)1 / random.Next(5, 50);
            particle.alpha = 1f / random.Next(1, 10);
            particle.rotationIncrement = (float)1 / random.Next(20, 50) * (random.Next(-1, 1) == 0 ? 1 : -1);


            return particle;
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < dustParticles.Count; i++)
            {
                dustParticles[i].Position += dustParticles[i].speed * dustParticles[i].acceleration;

                dustParticles[i].a0 += dustParticles[i].a0Increment;

                double angleRad = dustParticles[i].a0 * Math.PI / 180;

                double yOffset = 1 * Math.Sin(angleRad);

                Vector2 offsetVelocity = new Vector2((float)yOffset, 0);
                dustParticles[i].Position += offsetVelocity;

                float rotationAmount = (float)gameTime.ElapsedGameTime.TotalSeconds;

                dustParticles[i].Rotation += rotationAmount + dustParticles[i].rotationIncrement;

                float circle = MathHelper.TwoPi;
                dustParticles[i].Rotation = dustParticles[i].Rotation % circle;

                if (dustParticles[i].Position.Y > MainGame.fullScreenRectangle.Height ||
                    dustParticles[i].Position.X < MainGame.fullScreenRectangle.X - 100)
                {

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
                    dustParticles[i].color * dustParticles[i].alpha,
                    dustParticles[i].Rotation,
                    Vector2.Zero,
                    dustParticles[i].Scale.X,
                    SpriteEffects.None,
                    0);
            }
        }
    }
}
