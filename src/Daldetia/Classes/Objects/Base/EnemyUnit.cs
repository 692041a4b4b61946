/*
 * Models one enemy that walks the level path, takes damage from bullets and dies with a reward. Go
 * places the unit on the path and adds it to the world hidden and static. Update then fades it in,
 * moves it toward pathPointID, steps the sprite-sheet animation and runs any lingering damage set
 * by MakeDamage. Every change to Health goes through its setter, which shows the health bar. The
 * first time health reaches zero, the setter also flags removal, spawns the death effect and pays
 * BackPrice into the world balance. Draw renders the frame, the ice or fire effect and the fading
 * bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Daldetia.Classes.VisualEffects;
using Daldetia.Classes.Objects.Explosion;

using Daldetia.Managers.Levels;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Daldetia.Enums;

using Daldetia.Managers.BulletManager;
using Daldetia.Screens;

namespace Daldetia.Classes.Objects.Base
{
    /// <summary>
    /// Враг
    /// </summary>
    public class EnemyUnit : Unit
    {
        /// <summary>
        /// Bar fill colors: Draw resets to the standard one each frame and swaps in the freeze or
        /// fire color while that effect is active.
        /// </summary>
        private static Color standartHealthColor = new Color(182, 255, 0);
        private static Color freezedHealthColor = new Color(0, 255, 255);
        private static Color fireHealthColor = new Color(255, 0, 0);

        //Start point for life line
        private Vector2 startHealth = Vector2.Zero;

        //End point for life line
        private Vector2 endHealth = Vector2.Zero;

        /// <summary>
        /// End of the filled part of the bar, recomputed in Update from Health; offsetHealth insets
        /// the two inner lines by (2, 2) from the dark backing.
        /// </summary>
        private Vector2 liveHealth = Vector2.Zero;
        private Vector2 offsetHealth = new Vector2(2f);
        /// <summary>
        /// Bar width in pixels; alpha is the bar's opacity, where exactly 1 means it was just shown
        /// and Update has not yet stamped the start time.
        /// </summary>
        private float liveLength = 40;
        private float alpha = 1;

        //Размер кадра анимации
        public Vector2 frameSize = Vector2.Zero;

        //Время для смены кадра анимации
        internal float timeForFrame = 0.12f;

        //Центр кадра
        internal Vector2 origin = Vector2.Zero;

        /// <summary>
        /// Number of equal frames laid side by side in the texture row.
        /// </summary>
        private int frameCount = 4;

        /// <summary>
        /// Maximum health; setting Lives also refills Health, which does not show the bar because
        /// health is then not below lives.
        /// </summary>
        private float lives = 0;
        public float Lives
        {
            get { return lives; }
            set
            {
                lives = value;
                Health = lives;
            }
        }

        private float health;
        public float Health
        {
            get
            {
                return health;
            }
            set
            {
                health = value;
                // Only below maximum does anything happen, so refilling through Lives is silent.
                // The NeedRemove guard pays the death reward once even if later damage drives
                // health further negative.
                if (health < lives)
                {
                    ShowHealth();

                    if (NeedRemove == false && health <= 0)
                    {
                        NeedRemove = true;

                        UnitDead deathEffect = new UnitDead(GetBulletPoss);
                        MainGame.world.allObjects.Add(deathEffect);

                        MainGame.audioManager.PlaySound("dead");

                        MainGame.world.Balance += BackPrice;
                        MainGame.world.scores.Add(new Score(BackPrice, Color.White, this.Position));
                    }
                }
            }
        }

        /// <summary>
        /// Строка со здоровьем
        /// </summary>
        private bool activateHealthLine;

        /// <summary>
        /// Показать строку со здоровьем
        /// </summary>
        public void ShowHealth()
        {
            activateHealthLine = true;
            alpha = 1;
        }

        /// <summary>
        /// Reward added to the world balance and shown as a floating score when the unit dies.
        /// </summary>
        public int BackPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Source rectangle of the current frame, advanced by Update and used by Draw.
        /// </summary>
        private Rectangle rectangle = Rectangle.Empty;

        /// <summary>
        /// Slow factor: movement per update is divided by it and frame time multiplied by it. Ice
        /// sets 2, which halves speed, and Update resets it to 1 when the lingering effect ends.
        /// </summary>
        public float freeze = 1;
        private Color healthColor = standartHealthColor;
        private double healthShownTime;

        /// <summary>
        /// A bullet with no period just subtracts damage. Otherwise the bullet's period settings
        /// replace any running ones, the first hit lands at once, and the Ice or Fire flag starts
        /// the matching effect. With both flags set, Fire is checked last, so it wins and freeze
        /// ends at 1.
        /// </summary>
        public void MakeDamage(Bullet bullet)
        {
            if (bullet.atackPeriodTime <= 0)
            {
                Health -= GetDamage(bullet);
                return;
            }
            atackPeriodTime = bullet.atackPeriodTime;
            atackPeriodSleep = bullet.atackPeriodSleep;
            atackDamagePeriod = GetDamage(bullet);

            this.Health -= GetDamage(bullet);
            if (bullet.damageType.HasFlag(DamageTypes.Ice))
            {
                freeze = 2;
                unitEffect = new Daldetia.Classes.VisualEffects.Ice();
            }
            if (bullet.damageType.HasFlag(DamageTypes.Fire))
            {
                freeze = 1;
                unitEffect = new Daldetia.Classes.VisualEffects.Fire();
            }
        }

        /// <summary>
        /// Lingering damage state in milliseconds: atackPeriodTime counts the whole effect down,
        /// and damageTime counts down to the next tick, which deals atackDamagePeriod and resets
        /// damageTime to atackPeriodSleep.
        /// </summary>
        public double atackPeriodTime;
        private double atackPeriodSleep;
        private float atackDamagePeriod;
        private double damageTime;

        /// <summary>
        /// Ice or Fire visual kept around the unit while the lingering effect lasts; null
        /// otherwise.
        /// </summary>
        private Daldetia.Classes.VisualEffects.Base unitEffect;
        private float GetDamage(Bullet bullet)
        {
            float damage = bullet.damage;
            int protect = 0;
            // Matches damageType exactly, so a value matching no case keeps protect at 0 and deals
            // full damage.
            switch (bullet.damageType)
            {
                case DamageTypes.Arrow: protect = ArrowDefensePercent; break;
                case DamageTypes.Axe: protect = AxeDefensePercent; break;
                case DamageTypes.Bomb: protect = BombDefensePercent; break;
                case DamageTypes.Magic: protect = MagicDefensePercent; break;
                case DamageTypes.Fire: protect = FireDefensePercent; break;
                case DamageTypes.Ice: protect = IceDefensePercent; break;
            }

            // Percent armor: 100 or more blocks everything, positive values cut damage but leave
            // at least 1, and negative values add damage. For damage 200 and protect 25 the result
            // is 200 - 2 * 25 = 150; for protect -50 it is 200 + 2 * 50 = 300.
            if (protect >= 100)
            {
                damage = 0;
            }
            else if (protect == 0)
            {
                damage = bullet.damage;
            }
            else if(protect > 0)
            {
                damage = Math.Max(1, bullet.damage - (bullet.damage / 100) * protect);
            }
            else if (protect < 0)
            {
                damage = bullet.damage + (bullet.damage / 100) * Math.Abs(protect);
            }

            return damage;
        }

        /// <summary>
        /// Animation clock in seconds and the current frame index.
        /// </summary>
        private float totalTime;
        private int frame;
        /// <summary>
        /// Cache of the path length from pathPointID to the end, recomputed only when pathPointID
        /// changes.
        /// </summary>
        private int pointCashe;
        private float distanceCashe;

        /// <summary>
        /// Armor percents per damage type, read by GetDamage.
        /// </summary>
        public int FireDefensePercent;
        public int IceDefensePercent;
        public int AxeDefensePercent;
        public int ArrowDefensePercent;
        public int BombDefensePercent;
        public int MagicDefensePercent;

        /// <summary>
        /// Point where the death effect appears: origin.Y is the frame height, so this sits three
        /// quarters of the height above the feet, e.g. 48 pixels up for a 64-pixel frame.
        /// </summary>
        public Vector2 GetBulletPoss
        {
            get
            {
                return new Vector2(Position.X, Position.Y - (origin.Y - origin.Y / 4));
            }
        }

        /// <summary>
        /// Id of the path point the unit is walking toward.
        /// </summary>
        public int pathPointID
        {
            get;
            set;
        }

        /// <summary>
        /// Оживление юнита
        /// </summary>
        /// <param name="startPointId">ID стартовой точки в пути</param>
        public void Go(int startPointId = 1, float offset = 0)
        {
            Dictionary<int, PathPoint> path = MainGame.world.pathManager.Path;
            if (path.Count > 0)
            {
                pathPointID = path[startPointId].GetNextID();

                Speed = Vector2.Normalize(path[pathPointID].Position - Position);
                Position += PositionOffset;
                Position += Speed * offset;

                this.isStatic = true;
                this.Sprite.Alpfa = 0;
                this.Sprite.Scale = new Vector2(1.5f);

                MainGame.world.AddEntry(this);
            }
        }

        /// <summary>
        /// Remaining route length: the cached length from the target point along each point's first
        /// next id, up to a point with no next ids or the main tower, plus the straight distance
        /// from the unit to its target point.
        /// </summary>
        public float GetDistanceToFinish()
        {

            float distance = 0;

            if (pathPointID != pointCashe)
            {
                PathPoint point = MainGame.world.pathManager.Path[pathPointID];

                while (point.NextPointIds != null
                    && point.NextPointIds.Length > 0
                    && point.Tower != Classes.Enums.TowerTypes.main)
                {
                    if (MainGame.world.pathManager.Path.ContainsKey(point.NextPointIds[0]))
                    {
                        PathPoint nextPoint = MainGame.world.pathManager.Path[point.NextPointIds[0]];

                        distance += Vector2.Distance(point.Position, nextPoint.Position);

                        point = nextPoint;
                    }
                    else
                    {
                        // A next id missing from the path is cleared on the shared path point, so
                        // the walk stops there now and on later calls.
                        point.NextPointIds = new int[0];
                    }
                }

                pointCashe = pathPointID;
                distanceCashe = distance;
            }

            return distanceCashe + Vector2.Distance(MainGame.world.pathManager.Path[pathPointID].Position, this.Position);

        }

        /// <summary>
        /// The texture is one row of _frameCount equal frames, and origin is a frame's bottom
        /// center, so Position is the unit's feet. A 256x64 texture with 4 frames gives 64x64
        /// frames and origin (32, 64). The unit starts with 8 lives and a reward of 1.
        /// </summary>
        public EnemyUnit(Texture2D unitTexture, int _frameCount = 4)
        {
            frameCount = _frameCount;
            Lives = 8;
            Damage = 1;

            Sprite = new Sprite(unitTexture);

            frameSize = new Vector2(this.Sprite.Size.X / frameCount, this.Sprite.Size.Y);
            origin = new Vector2(frameSize.X / 2f, frameSize.Y);

            BackPrice = 1;

            rectangle = new Rectangle(0, 0, (int)frameSize.X, (int)frameSize.Y);
        }

        public override void Update(GameTime gameTime)
        {
            // Health bar: stamped with the show time once, it stays opaque for 2000 ms of total
            // game time, which is not scaled by game speed. After that it loses 0.1 alpha per
            // update and hides after about ten updates.
            if (activateHealthLine)
            {
                if (alpha == 1)
                {
                    healthShownTime = gameTime.TotalGameTime.TotalMilliseconds;
                    alpha = 0.999f;
                }

                // Bar points are relative to the unit and sit above its scaled head. The fill is
                // proportional to Lives, e.g. Lives 8 and Health 5 give (40 / 8) * 5 = 25 pixels.
                startHealth = new Vector2(-liveLength / 2, -origin.Y * Sprite.Scale.Y);
                endHealth = startHealth + new Vector2(liveLength, 0);
                liveHealth = startHealth + new Vector2((int)((liveLength / Lives) * this.Health), 0);

                if (gameTime.TotalGameTime.TotalMilliseconds - healthShownTime > 2000)
                {
                    alpha -= 0.1f;
                }
                if (alpha <= 0)
                {
                    activateHealthLine = false;
                }
            }

            // Runs the lingering damage, scaled by game speed. Ticks go through Health, so they
            // can kill the unit.
            if (atackPeriodTime > 0)
            {
                this.atackPeriodTime -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;
                if (damageTime < 0)
                {
                    Health -= atackDamagePeriod;
                    damageTime = atackPeriodSleep;
                }
                damageTime -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;

                if (unitEffect != null)
                {
                    if (unitEffect is Daldetia.Classes.VisualEffects.Ice)
                    {
                        // The ice box is two origins wide and tall and ends at the feet; the fire
                        // box is 40 pixels narrower, centered, and starts 15 pixels above the
                        // frame top.
                        unitEffect.Rectangle = new Rectangle((int)(Position.X - origin.X), (int)(Position.Y - origin.Y * 2), (int)(origin.X * 2), (int)(origin.Y * 2));
                    }
                    else if (unitEffect is Daldetia.Classes.VisualEffects.Fire)
                    {
                        unitEffect.Rectangle = new Rectangle((int)(Position.X - origin.X + 20), (int)(Position.Y - origin.Y - 15), (int)frameSize.X - 40, (int)frameSize.Y + 20);
                    }
                    unitEffect.Update(gameTime);
                }
            }
            else
            {
                // Effect over: normal speed and no visual.
                freeze = 1;
                unitEffect = null;
            }
            

            // Fade-in after Go. At exactly 0 alpha, which happens only on the first update, the
            // portal effect and sound start. At 0.025 per update the fade takes about 40 updates,
            // after which the unit moves and animates.
            if (Sprite.Alpfa < 1)
            {
                if (Sprite.Alpfa == 0)
                {
                    MainGame.world.allObjects.Add(new UnitCreation(Position + new Vector2(0, 1)));
                    MainGame.audioManager.PlaySound("portal");
                }
                Sprite.Alpfa += 0.025f;
            }
            else
            {
                isStatic = false;
                totalTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            }


            // Ice doubles the time per frame. The subtracted step shrinks with game speed, so at
            // speed 2 only 0.06 s is removed per frame and frames come faster.
            if (totalTime > timeForFrame * freeze && !isStatic)
            {
                frame++;

                frame = frame % (frameCount - 1);

                rectangle.Y = Sprite.SourceRectangle.HasValue ? Sprite.SourceRectangle.Value.Y : 0;

                rectangle.X = (int)frameSize.X * frame + (Sprite.SourceRectangle.HasValue ? Sprite.SourceRectangle.Value.X : 0);

                totalTime -= timeForFrame / (MainGame.world == null ? 1 : GameScreen.gameSpeed);

            }

            if (!isStatic)
            {
                // Speed is a unit vector, so the step per update is Acceleration (or 1 when zero)
                // times game speed, divided by freeze; it is per update, not per elapsed time.
                Vector2 velocity = Speed * (
                        Acceleration != 0 ? Acceleration : 1
                    ) * (MainGame.world == null ? 1 : GameScreen.gameSpeed);

                Position += velocity / (freeze == 0 ? 1 : freeze);
            }

            // Face left when walking left.
            Sprite.Effect = Speed.X < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Reset each frame so the color falls back to standard once the effect is cleared.
            healthColor = EnemyUnit.standartHealthColor;
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, Sprite.Texture, Position, rectangle, Color.White * Sprite.Alpfa, 0, origin, Sprite.Scale, Sprite.Effect, 0);

                if (unitEffect != null)
                {
                    if (unitEffect is Daldetia.Classes.VisualEffects.Ice)
                    {
                        healthColor = EnemyUnit.freezedHealthColor;
                    }
                    else if (unitEffect is Daldetia.Classes.VisualEffects.Fire)
                    {
                        healthColor = EnemyUnit.fireHealthColor;
                    }
                    unitEffect.Draw(gameTime);
                }
            base.Draw(gameTime);
            if (activateHealthLine)
            {
                // The bar is drawn in screen space: the world position is mapped through map scale
                // and offset, then the relative bar points are added.
                Vector2 offset = Position * MainGame.world.mapScale + MainGame.world.mapOffset;
                Vector2 innerOffset = offset + offsetHealth;

                MainGame.spriteBatch.DrawLine(startHealth + offset, endHealth + offset, Color.Black * 0.3f * alpha, 8); // Линия здоровья у юнита
                MainGame.spriteBatch.DrawLine(startHealth + innerOffset, endHealth + innerOffset, Color.White * 0.2f * alpha, 4); // Фон линии здоровья
                MainGame.spriteBatch.DrawLine(startHealth + innerOffset, liveHealth + innerOffset, healthColor * alpha, 4); // Оставшееся здоровье
            }
        }

    }
}
