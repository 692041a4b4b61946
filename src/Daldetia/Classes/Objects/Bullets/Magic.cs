/*
 * Fires a homing magic bolt at an enemy unit and uses the base bullet's movement and drawing
 * unchanged. The constructor sets speed 8 with a free-turning angle and plays the launch sound.
 * Update and Draw only delegate to the base class. On explosion it spawns a magic explosion at the
 * bullet's own current position rather than at the argument.
 */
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
    public class Magic : Managers.BulletManager.Bullet
    {
        ParticleController particleController;

        public Magic(Vector2 startPoint, EnemyUnit enemyUnit)
            : base(startPoint, enemyUnit.Position, enemyUnit, MainGame.world.content.Load<Texture2D>("Textures\\Game\\Bullets\\bulletMagic"), 0.1f)
        {
            Speed = 8f;
            fixedAngle = false;
            MainGame.audioManager.PlaySound("magicStart");
        }

        /// <summary>
        /// Взрыв.
        /// </summary>
        public override void Explossion(Vector2 position)
        {
            // This uses this.position, so the effect appears where the bolt is, whatever position
            // the caller passes in.
            MagicExplosion explosion = new MagicExplosion(this.position);
            MainGame.world.allObjects.Add(explosion);
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
