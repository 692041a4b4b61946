/*
 * Draws an ice beam from a fixed start point to a targeted enemy unit. It uses the same scheme as
 * the fire beam: a vertical-strip animation stretched to the distance and turned toward the unit.
 * The beam is updated and drawn only while the unit is non-null and not flagged for removal. Its
 * explosion override does nothing, so the beam leaves no effect object behind. It differs from the
 * fire beam in speed, timing, a 20-pixel-tall beam, and aiming straight at the bullet point with
 * no offset.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Enums;
using Daldetia.Managers;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Bullets
{
    public class Ice : Managers.BulletManager.Bullet
    {
        Vector2 _startPoint;
        EnemyUnit _enemyUnit;
        Rectangle rect;
        float totalTime = 0, timeForFrame = 0.020f;
        /// <summary>
        /// There are 11 frames of 256 by 64, stacked vertically and advanced every 0.02 s or so.
        /// </summary>
        int frame = 0, frameCount = 11;
        float myangle = 0;
        Vector2 frameSize = new Vector2(256, 64);

        public Ice(Vector2 startPoint, EnemyUnit enemyUnit)
            : base(startPoint, enemyUnit.Position, enemyUnit, MainGame.world.content.Load<Texture2D>("Textures\\Game\\Bullets\\bulletIceBeam"), 0.01f)
        {
            _enemyUnit = enemyUnit;
            _startPoint = startPoint;

            Speed = 10f;
            fixedAngle = false;
            frame = 0;

            atackPeriodTime = 3000;

            // The origin (0, 32) puts the pivot at the start of the beam, so the rotation swings
            // it around the caster.
            origin = new Vector2(0, frameSize.Y / 2);

            MainGame.audioManager.PlaySound("icebeam");
        }

        /// <summary>
        /// Взрыв.
        /// </summary>
        public override void Explossion(Vector2 position)
        {
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (_enemyUnit != null && !_enemyUnit.NeedRemove)
            {
                totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (totalTime > timeForFrame)
                {
                    frame += 1;
                    if (frame > frameCount - 1)
                    {
                        // Math.Min(11, 6) gives 6, so frames 6 to 10 loop after the first pass
                        // through 0 to 10.
                        frame = Math.Min(frameCount, 6);
                    }
                    totalTime = 0;
                }

                Vector2 directionToTarget = Vector2.Normalize(_enemyUnit.GetBulletPoss - _startPoint);
                myangle = (float)Math.Atan2(directionToTarget.Y, directionToTarget.X);

                // The width is the live distance to the unit, so the beam lengthens or shortens as
                // the unit moves; 150 px gives a 150 by 20 rectangle.
                rect = new Rectangle(
                    (int)_startPoint.X,
                    (int)startPoint.Y,
                    (int)Vector2.Distance(_startPoint, _enemyUnit.GetBulletPoss),
                    20
                );
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (_enemyUnit != null && !_enemyUnit.NeedRemove)
            {
                // The frame picks a row at y = 64 × frame, for example y = 640 for the last frame,
                // 10.
                Rectangle sourceRectangle = new Rectangle(0, (int)frameSize.Y * frame, (int)frameSize.X, (int)frameSize.Y);
                WorldZoomHelper.DrawZoom(MainGame.spriteBatch, texture, rect, sourceRectangle, Color.White, myangle, origin, SpriteEffects.None, 0);
            }
        }
    }
}
