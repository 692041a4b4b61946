/*
 * Fires a projectile at a fixed end point. It draws a looping ice-magic animation along the flight
 * line with a bomb sprite on top and leaves a light-blue smoke trail. The constructor registers
 * the trail with the world's particle manager, sets the base-class fields for area ice damage with
 * an amount of zero, and fixes the flight angle. Each Update steps the animation, moves the
 * drawing rectangle, bomb and trail emitter to the current position, and passes the removal flag
 * on to the trail after the base update. When it explodes, it spawns a magic explosion scaled to
 * 4.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Enums;
using Daldetia.Managers;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Explosion;
using Daldetia.Managers.Particles;

namespace Daldetia.Classes.Objects.Bullets
{
    class IceSpell : Managers.BulletManager.Bullet
    {
        ParticleController particleController;
        Rectangle rect;
        Rectangle sourceRectangle = Rectangle.Empty;
        /// <summary>
        /// The 16 horizontal frames of 64 by 48 each change after just over 0.02 s.
        /// </summary>
        float totalTime = 0, timeForFrame = 0.020f;
        int frame = 0, frameCount = 16;
        float myangle = 0;
        Vector2 frameSize = new Vector2(64, 48), _origin = Vector2.Zero;
        Sprite bomb;

        public IceSpell(Vector2 startPoint, Vector2 endPoint)
            : base(startPoint, endPoint, MainGame.world.content.Load<Texture2D>("Textures\\General\\icemagic"), 0.1f)
        {
            bomb = new Sprite(MainGame.world.content.Load<Texture2D>("Textures\\Game\\Bullets\\bulletBomb"), null, null, null, null);

            Speed = 8f;
            fixedAngle = false;

            // The trail is registered once here; Update then feeds it positions and tells it when
            // to stop.
            MainGame.world.particleManager.Add(
                particleController = new ParticleController(MainGame.world.content.Load<Texture2D>("Textures\\General\\particles_smoke"),
                30, 0.02f, 1f, 1, Color.LightBlue));

            MainGame.audioManager.PlaySound("magicStart");

            atackPeriodSleep = 250;
            atackPeriodTime = 5000;

            // The damage amount is 0 with the Ice type and radius 120, so this spell's hits carry
            // no damage value of their own.
            isMassDamage = true;
            damage = 0f;
            damageType = Daldetia.Enums.DamageTypes.Ice;
            radius = 120f;

            // The direction is fixed at construction. Equal start and end points would give NaN
            // from Normalize.
            Vector2 directionToTarget = Vector2.Normalize(endPoint - startPoint);
            // Subtracting about π/2 lines the 200-pixel vertical side of the drawn rectangle up
            // with the flight direction.
            myangle = (float)Math.Atan2(directionToTarget.Y, directionToTarget.X) - 1.5708f;
        }

        /// <summary>
        /// Взрыв.
        /// </summary>
        public override void Explossion(Vector2 position)
        {
            MagicExplosion explosion = new MagicExplosion(position) { scale = new Vector2(4f) };
            MainGame.world.allObjects.Add(explosion);
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (totalTime > timeForFrame)
            {
                frame += 1;
                // After frame 15 the animation returns to 0 and keeps looping until the bullet is
                // removed.
                if (frame > frameCount - 1) frame = 0;
                totalTime = 0;
            }

            // The origin is (30, 40), half of 60 by 80, in source-texture coordinates.
            _origin = new Vector2(60, 80) / 2f;
            sourceRectangle = new Rectangle((int)frameSize.X * frame, 0, (int)frameSize.X, (int)frameSize.Y);
            rect = new Rectangle((int)position.X, (int)position.Y, 60, 200);
            bomb.Position = position;

            particleController.EngineRocket(position);

            base.Update(gameTime);

            // Reading needRemove after base.Update lets the trail end in the same frame the bullet
            // does.
            particleController.needRemove = needRemove;
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The magic animation is drawn first, then the bomb sprite on top of it.
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, this.texture, rect, sourceRectangle, Color.White, myangle, _origin, SpriteEffects.None, 0);
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, bomb);
        }
    }
}
