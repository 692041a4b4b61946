/*
 * Cinder weather is a pool of particles that fall slowly down and to the left over a band twice
 * the native width, swaying sideways and spinning. A particle is reused in place once it drops
 * below the screen or drifts more than 100 pixels past its left edge. The constructor builds the
 * pool, GetNewPosition randomizes a particle's place and motion, and Update moves and recycles
 * particles each frame. Draw only issues sprite draws, so the shared sprite batch must already be
 * begun.
 */
namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Cinder : Weather
    {
        private List<EffectParticle> cinderParticles;
        /// <summary>
        /// Read only by the constructor, so changing it afterwards does not resize the pool.
        /// </summary>
        public int particles = 150;

        public Vector2 speed = new Vector2(-0.2f, 0.8f);


        Random random = new Random();

        public Cinder()
        {
            this.cinderParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.cinderParticles.Add(GetNewPosition(new EffectParticle(
                    MainGame.content.Load<Texture2D>(@"Textures\General\particles_cinder")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart = false)
        {
            // At start Y spans [-H, H), so particles already cover the screen; a recycled one
            // restarts in [-H, 0), above the top.
            var randomY = isStart == true ? random.Next(-(int)MainGame.NativeResolution.Y, (int)MainGame.NativeResolution.Y) : random.Next(-(int)MainGame.NativeResolution.Y, 0);
            particle.Position = new Vector2(random.Next(0, (int)(MainGame.NativeResolution.X * 2)), randomY);

            particle.acceleration = random.Next(2, 5);

            // Next(2, 5) yields 2 to 4: with 2 the speed is (-0.2, 0.3), and an acceleration of 4
            // then moves the particle (-0.8, 1.2) per frame.
            particle.speed = this.speed + new Vector2(0, -1f / random.Next(2, 5));

            particle.Scale = new Vector2(2f / random.Next(7, 12));

            particle.swayAngleIncrement = 5f / random.Next(1, 10);
            particle.alphaIncrement = 1f / random.Next(5, 50);
            particle.alpha = 1f / random.Next(1, 10);
            // Next(-1, 1) returns -1 or 0, so the spin direction is picked with even odds.
            particle.rotationIncrement = 1f / random.Next(20, 50) * (random.Next(-1, 1) == 0 ? 1 : -1);


            return particle;
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < cinderParticles.Count; i++)
            {
                cinderParticles[i].Position += cinderParticles[i].speed * cinderParticles[i].acceleration;

                cinderParticles[i].swayAngle += cinderParticles[i].swayAngleIncrement;

                // swayAngle is in degrees; its sine adds at most one pixel of sideways drift per
                // frame.
                double angleRad = cinderParticles[i].swayAngle * Math.PI / 180;

                double xOffset = Math.Sin(angleRad);

                Vector2 offsetVelocity = new Vector2((float)xOffset, 0);
                cinderParticles[i].Position += offsetVelocity;

                float rotationAmount = (float)gameTime.ElapsedGameTime.TotalSeconds;

                cinderParticles[i].Rotation += rotationAmount + cinderParticles[i].rotationIncrement;

                cinderParticles[i].Rotation = cinderParticles[i].Rotation % MathHelper.TwoPi;

                if (cinderParticles[i].Position.Y > MainGame.fullScreenRectangle.Height ||
                    cinderParticles[i].Position.X < MainGame.fullScreenRectangle.X - 100)
                {

                    // The returned reference is not needed because the particle object itself is
                    // changed.
                    GetNewPosition(cinderParticles[i], false);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            for (int i = 0; i < cinderParticles.Count; i++)
            {
                MainGame.spriteBatch.Draw(
                    cinderParticles[i].Texture,
                    cinderParticles[i].Position,
                    cinderParticles[i].SourceRectangle,
                    cinderParticles[i].color * cinderParticles[i].alpha,
                    cinderParticles[i].Rotation,
                    Vector2.Zero,
                    cinderParticles[i].Scale.X,
                    SpriteEffects.None,
                    0);
            }
        }
    }
}
