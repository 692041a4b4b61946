/*
 * Throws a stick projectile at an enemy unit that spins as it flies. Update turns the sprite
 * before handing over to the base bullet logic, and the direction of spin follows the horizontal
 * direction of travel.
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
using Daldetia.Classes.Objects.Bullets;

namespace Daldetia.Classes.Objects.Bullets
{
    public class Stick : Managers.BulletManager.Bullet
    {
        public Stick(Vector2 startPoint, EnemyUnit enemyUnit)
            : base(startPoint, enemyUnit.Position, enemyUnit, MainGame.world.content.Load<Texture2D>("Textures\\Game\\Bullets\\bulletStick"), 0.1f)
        {
            Speed = 8f;
            MainGame.audioManager.PlaySound("axeStart");
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float timeDelta = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // A bolt heading right spins one way and one heading left spins the other, at 20 rad/s
            // either way; at 60 fps that is about 0.33 rad per update.
            if (direction.X > 0f)
            {
                angle += (timeDelta * 20f);
            }
            else
            {
                angle -= (timeDelta * 20f);
            }
            // C#'s % keeps the sign, so the angle stays between −2π and 2π whichever way it turns.
            angle %= MathHelper.TwoPi;
            base.Update(gameTime);
        }
    }
}
