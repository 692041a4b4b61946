/*
 * A unit that stands on a tower and shoots enemies. Tower calls Attack, which, once the cooldown
 * in lastAttack has run out, faces the enemy, restarts the fight animation and calls the Shot hook
 * that subclasses override. The cooldown only counts down while Attack keeps being called. Update
 * advances the animation and idles between random steps, and Draw cuts the frame from a sheet
 * whose column block is chosen by Level and whose row offset is the numeric value of action.
 */
using Daldetia.Classes.Physics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Enums;
using Daldetia.Managers.BulletManager;
using Daldetia.Screens;

namespace Daldetia.Classes.Objects.Base
{
    /// <summary>
    /// Юнит, с его помощью атакуются враги
    /// </summary>
    public class MainUnit : Unit
    {
        #region Variables

        /// <summary>
        /// Each level owns a 400-pixel-wide block of the sheet, so level 3 gives offsetX 800.
        /// Levels above MaxLevel keep the last offset.
        /// </summary>
        private int level = 1;
        public int Level
        {
            get
            {
                return this.level;
            }
            set
            {
                level = value;
                if(level <= MaxLevel)
                    offsetX = levelSize.X * (level - 1);
            }
        }

        public Tower targetTower;

        public UnitAction action = UnitAction.Stoped;

        public int MaxLevel = 3;

        /// <summary>
        /// Cooldown between shots in milliseconds; lastAttack holds what is left of it.
        /// </summary>
        public float AttackSleep = 300;
        internal double lastAttack;

        //Время для смены кадра анимации
        internal float timeForFrame = 0.12f;

        private float totalTime;

        //Центр кадра
        internal Vector2 origin = Vector2.Zero;

        private int frame = 0;

        /// <summary>
        /// One level block is 400x280, split into 4 columns and 4 rows of 100x70 frames.
        /// </summary>
        private Vector2 levelSize = new Vector2(400, 280),
            frameSize = Vector2.Zero;

        private int frameCount = 4, rowsCount = 4;
        private float speedUp = 1;

        private float offsetX;

        #endregion Variables

        #region Initialization

        public MainUnit(Texture2D unitTexture)
        {
            AtackRadius = 50;
            Damage = 1;

            Sprite = new Sprite(unitTexture);

            frameSize = new Vector2(levelSize.X / frameCount, levelSize.Y / rowsCount);
            // Centered, then lowered by a third of its half height: (50, 35) becomes about (50,
            // 46.7).
            origin = frameSize / 2;
            origin += new Vector2(0, origin.Y / 3);
        }

        #endregion Initialization

        #region Methods

        public void Attack(EnemyUnit enemyUnit, GameTime gameTime)
        {
            if (lastAttack <= 0)
            {
                action = UnitAction.Fight;
                Sprite.Effect = this.Position.X > enemyUnit.Position.X ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
                frame = 0;
                lastAttack = AttackSleep;
                Shot(enemyUnit);
            }
            // Scaled by game speed and speedUp, so faster play shortens the wait.
            lastAttack -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed * speedUp;
        }

        public override void Update(GameTime gameTime)
        {
            totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds * GameScreen.gameSpeed;
            if (totalTime > timeForFrame)
            {
                frame++;

                frame = frame % (frameCount - 1);

                totalTime -= timeForFrame;

                // When an idle loop wraps, the unit picks a step animation, a different one for
                // static units.
                if (frame == 0 && action == UnitAction.Stoped)
                {
                    action = isStatic ? UnitAction.RandomStep2 : UnitAction.RandomStep;
                }
            }

            // About once per hundred updates, face a random side.
            if (MainGame.rnd.Next(0, 100) == 50)
            {
                Sprite.Effect = MainGame.rnd.Next(0, 2) == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // The enum value of action is used directly as the row's Y pixel offset.
            Rectangle rectangle = new Rectangle((int)frameSize.X * frame + (int)offsetX + (Sprite.SourceRectangle.HasValue ? Sprite.SourceRectangle.Value.X : 0),
                (int)action + (Sprite.SourceRectangle.HasValue ? Sprite.SourceRectangle.Value.Y : 0), (int)frameSize.X, (int)frameSize.Y);

            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, Sprite.Texture, Position, rectangle, Color.White, 0, origin, Sprite.Scale, Sprite.Effect, 0);
            base.Draw(gameTime);
        }

        public virtual void Shot(EnemyUnit enemyUnit){ }
        #endregion Methods
    }
}
