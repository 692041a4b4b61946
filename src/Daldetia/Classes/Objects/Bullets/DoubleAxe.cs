/*
 * Double-axe bullet aimed at the enemy's position at launch: it flies at speed 8, plays the axe
 * launch sound and spins at 20 radians per second in its horizontal direction of travel.
 */
using System;

using Daldetia.Classes.Physics;

using Daldetia.Managers.Particles;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Screens;
using Daldetia.Managers.BulletManager;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Bullets
{
    #region DoubleAxe

    public class DoubleAxe : Bullet
    {
        public DoubleAxe(Vector2 startPoint, EnemyUnit enemyUnit)
            : base(startPoint, enemyUnit.Position, enemyUnit, MainGame.world.content.Load<Texture2D>(@"Textures\Game\Bullets\bulletDoubleaxe"), 0.1f)
        {
            this.Speed = 8;

            MainGame.audioManager.PlaySound("axeStart");
        }
        public override void Update(GameTime gameTime)
        {
            float time = (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (direction.X > 0)
            {
                angle += time * 20;
            }
            else
            {
                angle -= time * 20;
            }

            // The float % keeps the sign, so the angle stays within one full turn in either
            // direction.
            angle = angle % MathHelper.TwoPi;

            base.Update(gameTime);
        }
    }

    #endregion DoubleAxe

}
