/*
 * Arrow bullet aimed at the enemy's position at launch: it flies at speed 14 with fixedAngle off
 * and plays its launch sound.
 */
using Daldetia.Classes.Physics;

using Daldetia.Managers.Particles;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Screens;
using Daldetia.Managers.BulletManager;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Bullets
{
    public class Arrow : Bullet
    {
        public Arrow(Vector2 startPoint, EnemyUnit enemyUnit) 
            : base(startPoint, enemyUnit.Position, enemyUnit, MainGame.world.content.Load<Texture2D>(@"Textures\Game\Bullets\bulletArrow"), 4)
        {
            this.Speed = 14;
            fixedAngle = false;

            MainGame.audioManager.PlaySound("arrowStart");
        }

        /// <summary>
        /// Empty, so an arrow creates no blast or area effect on impact.
        /// </summary>
        public override void Explossion(Vector2 position)
        {

        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
