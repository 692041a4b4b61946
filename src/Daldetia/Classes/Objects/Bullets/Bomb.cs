/*
 * Slow bomb bullet aimed 20 pixels above the target's position and marked for mass damage with
 * radius 70. It trails smoke from its own particle controller and spawns a blast effect with a
 * sound when it explodes.
 */
using Daldetia.Classes.Physics;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Explosion;

using Daldetia.Managers.Particles;
using Daldetia.Managers.BulletManager;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Screens;

namespace Daldetia.Classes.Objects.Bullets
{
    public class Bomb : Bullet
    {
        private ParticleController particleController;

        public Bomb(Vector2 startPoint, EnemyUnit enemyUnit) 
            : base(startPoint, enemyUnit.Position + new Vector2(0, -20), enemyUnit, MainGame.world.content.Load<Texture2D>(@"Textures\Game\Bullets\bulletBomb"), 10f)
        {
            isMassDamage = true;
            this.radius = 70;
            this.Speed = 4;

            MainGame.world.particleManager.Add(particleController = new ParticleController(MainGame.world.content.Load<Texture2D>(@"Textures\General\particles_smoke"), 20, 0, 0.7f, 1));

            MainGame.audioManager.PlaySound("bombStart");
        }

        public override void Explossion(Vector2 position)
        {
            MainGame.audioManager.PlaySound("bombExplosion");
            // The blast is placed at the bomb's own position field.
            BombExplosion explosion = new BombExplosion(this.position);
            MainGame.world.allObjects.Add(explosion);
        }

        public override void Update(GameTime gameTime)
        {
            particleController.EngineRocket(this.position);
            base.Update(gameTime);
            // Copied after base.Update, so the smoke trail is removed together with the bomb.
            particleController.needRemove = this.needRemove;
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

    }
}
