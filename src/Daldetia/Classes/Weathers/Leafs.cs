/*
 * Animates 50 leaves that fall leftward while swaying and spinning. The constructor picks one of
 * two leaf textures per particle and seeds positions through GetNewPosition with isStart set.
 * Update moves, sways and rotates each leaf, and sends those past the bottom or left edge back to
 * GetNewPosition, which reuses the object above the top. Draw renders each leaf with its color,
 * alpha and rotation.
 */
namespace Daldetia.Classes.Weathers
{
    using Daldetia.Classes.Effects;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;

    public class Leafs : Weather
    {
        private List<EffectParticle> leafParticles;
        public int particles = 50;

        public Vector2 speed = new Vector2(-0.6f, 0.6f);


        Random random = new Random();

        public Leafs()
        {
            this.leafParticles = new List<EffectParticle>();
            for (int i = 0; i < particles; i++)
            {
                this.leafParticles.Add(GetNewPosition(
                    new EffectParticle(MainGame.content.Load<Texture2D>(MainGame.rnd.Next(0,2) == 1 ? @"Textures\General\particles_leaf" : @"Textures\General\particles_leaf2")), true));
            }
        }

        public EffectParticle GetNewPosition(EffectParticle particle, bool isStart = false)
        {
            var randomY = isStart == true ? random.Next(-(int)MainGame.NativeResolution.Y, (int)MainGame.NativeResolution.Y) : random.Next(-(int)MainGame.NativeResolution.Y, 0);
            // X spans up to twice the native width because leaves travel left, so many start
            // beyond the right edge and drift into view.
            particle.Position = new Vector2(random.Next(0, (int)(MainGame.NativeResolution.X * 2)), randomY);

            particle.acceleration = random.Next(2, 5);

            particle.speed = this.speed + new Vector2(0, -1f / random.Next(2, 5));

            particle.Scale = new Vector2(1/(float)random.Next(8, 14));

            particle.swayAngleIncrement = 5f / random.Next(1, 10);
            particle.alphaIncrement = 1f / random.Next(5, 50);
            particle.alpha = 1f / random.Next(1, 2);
            // Next(-1,1) returns -1 or 0, giving a spin of about 0.02 to 0.05 radians per update
            // in either direction with equal odds.
            particle.rotationIncrement = 1f / random.Next(20, 50) * (random.Next(-1,1) == 0 ? 1 : -1);


            return particle;
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < leafParticles.Count; i++)
            {
                leafParticles[i].Position += leafParticles[i].speed * leafParticles[i].acceleration;

                leafParticles[i].swayAngle += leafParticles[i].swayAngleIncrement;

                double angleRad = leafParticles[i].swayAngle * Math.PI / 180;

                double xOffset = Math.Sin(angleRad);

                Vector2 offsetVelocity = new Vector2((float)xOffset, 0);
                leafParticles[i].Position += offsetVelocity;

                float rotationAmount = (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Elapsed seconds add a forward spin shared by all leaves, e.g. about 0.017 at 60
                // updates per second, on top of each leaf's own increment.
                leafParticles[i].Rotation += rotationAmount + leafParticles[i].rotationIncrement;

                // C#'s % keeps the dividend's sign, so rotation stays within (-2π, 2π) instead of
                // being wrapped to a positive angle.
                leafParticles[i].Rotation = leafParticles[i].Rotation % MathHelper.TwoPi;

                if (leafParticles[i].Position.Y > MainGame.fullScreenRectangle.Height ||
                    leafParticles[i].Position.X < MainGame.fullScreenRectangle.X - 100)
                {

                    GetNewPosition(leafParticles[i], false);
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            for (int i = 0; i < leafParticles.Count; i++)
            {
                MainGame.spriteBatch.Draw(
                    leafParticles[i].Texture,
                    leafParticles[i].Position,
                    leafParticles[i].SourceRectangle,
                    leafParticles[i].color * leafParticles[i].alpha,
                    leafParticles[i].Rotation,
                    Vector2.Zero,
                    leafParticles[i].Scale.X,
                    SpriteEffects.None,
                    0);
            }
        }
    }
}
