/*
 * Base for a building that levels up, holds up to four MainUnits and attacks through them. Build
 * resets Level to 0 and calls LevelUp, which charges Price from the world balance, raises Level
 * and takes damage and attack sleep from the subclass formulas. LevelUp then copies those stats to
 * units of unitType. AddUnit creates units from unitType and places them by unitMatrix, and Attack
 * lets each unit try a shot. Update runs the Tick hook on a wall-clock interval and updates the
 * units, and Draw picks the sheet frame by level and focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Daldetia.Classes.Physics;
using Daldetia.Classes.Enums;

using Daldetia.Managers.Levels;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Daldetia.Classes.Objects.Explosion;
using Daldetia.Enums;

namespace Daldetia.Classes.Objects.Base
{
    public abstract class Tower : Building
    {
        #region Variables

        public int MaxLevel = 3;

        public int Level = 0;

        public string Name 
        { 
            get; 
            set; 
        }

        public float AttackSleep
        {
            get;
            set;
        }

        public Color color = Color.White;

        /// <summary>
        /// MinValue makes the first Update call Tick at once.
        /// </summary>
        private DateTime lastUnitAdd = DateTime.MinValue;

        public int Price
        {
            get;
            set;
        }

        public bool RandomAtack;

        public List<int> randomunits = new List<int>();

        public DamageTypes damageType;

        public float Damage
        {
            get;
            set;
        }

        /// <summary>
        /// Milliseconds of wall-clock time between Tick calls.
        /// </summary>
        internal int interval = 3000;

        public Shape enemyUnit;

        /// <summary>
        /// Type created by AddUnit and GetUnit; it must be a MainUnit type with a parameterless
        /// constructor.
        /// </summary>
        internal System.Type unitType;

        internal List<MainUnit> units = new List<MainUnit>();
        internal int startNUnit;
        private Vector2 scale = Vector2.One;

        internal Vector2 frameSize,
            frameOrigin;

        /// <summary>
        /// Offsets subtracted from a unit's position, so the four slots sit above the tower: one
        /// centered, two at ±35 and one higher still.
        /// </summary>
        internal Vector2[] unitMatrix = new Vector2[] { 
            new Vector2(0, 30), 
            new Vector2(35, 40),
            new Vector2(-35, 40),
            new Vector2(0, 55)
        };

        /// <summary>
        /// Grid cell level widens the range. The cell is looked up from Position until the tower is
        /// built and has a cell, then kept. A radius of 230 on a level-2 cell adds 230 * 2 / 4 =
        /// 115.
        /// </summary>
        public override float AttackRadiusIncrement
        {
            get
            {
                float increment = 0;
                if (!isBuilded || gridCell == null)
                {
                    Grid grid = MainGame.world.grid;
                    gridCell = grid.GetGridCell(grid.GetCellIdByPosition(this.Position));
                }

                if (gridCell != null)
                {
                    increment = this.atackRadius * gridCell.Level / 4;
                }

                return increment;
            }
        }

        internal Texture2D towerTexture;
        internal float radius = 60;
        private int offsetX;
        private int offsetY;

        private GridCell gridCell; 

        #endregion Variables

        /// <summary>
        /// Integer math: Price 25 at Level 1 sells for 12, and Price 100 at Level 3 for 150.
        /// </summary>
        public int SellPrice
        {
            get { return Price * Level / 2; }
        }

        public Tower(Vector2 position, Texture2D _towerTexture)
        {
            this.towerTexture = _towerTexture;

            this.frameSize = new Vector2(198, 151);
            this.frameOrigin = frameSize / 2 + new Vector2(0, 16);

            this.AttackSleep = 100;

            Sprite = new Sprite(_towerTexture, null, null, frameSize, null);

            this.AtackRadius = 230;
        }

        public override void Build()
        {
            // Level 0 followed by LevelUp means level 1 costs Price too; with too little balance
            // the tower stays at level 0.
            Level = 0;
            base.Build();

            color = Color.White;
            LevelUp();
        }

        public abstract float GetLevelUpDamage(int level);
        public abstract float GetLevelUpSpeed(int level);

        public virtual bool LevelUp()
        {
            bool lvlUp = false;
            // Fails without change when the balance is short or Level is at MaxLevel; only a
            // success plays the upgrade effect and sound.
            if (this.Price <= MainGame.world.Balance && this.Level < MaxLevel)
            {
                MainGame.world.Balance -= this.Price;
                this.Level++;
                this.Damage = GetLevelUpDamage(Level);
                this.AttackSleep = GetLevelUpSpeed(Level);

                // Each level is a row of 151-pixel frames in the sheet.
                this.offsetY = (Level - 1) * (int)this.frameSize.Y;

                foreach (MainUnit item in units)
                {
                    // Only units of exactly unitType get the new stats.
                    if (item.GetType() == unitType)
                    {
                        item.AttackSleep = this.AttackSleep;
                        item.Damage = this.Damage;
                        item.Level = this.Level;
                    }
                }

                lvlUp = true;

            MainGame.world.allObjects.Add(new TowerUpgrade(Position + new Vector2(0, 1)));

            MainGame.audioManager.PlaySound("upgrade");
            }

            return lvlUp;
        }

        public void Sell()
        {
            this.NeedRemove = true;

            MainGame.world.Balance += SellPrice;
        }

        public virtual void Attack(EnemyUnit enemyUnit, GameTime gameTime)
        {
            // Each unit gets a one-in-three chance to attack per call.
            for (int i = 0; i < units.Count; i++)
            {
                if (MainGame.rnd.Next(3) == 2)
                    units[i].Attack(enemyUnit, gameTime);
            }
        }

        public void AddUnit(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Requests beyond the four slots are ignored.
                if (units.Count < unitMatrix.Length)
                {
                    MainUnit unit = Activator.CreateInstance(unitType) as MainUnit;
                    unit.AttackSleep = this.AttackSleep;
                    unit.Damage = this.Damage;
                    unit.Level = this.Level;
                    unit.Position = unit.Position - unitMatrix[units.Count] + this.Position;
                    unit.damageType = damageType;

                    lock (units)
                    {
                        units.Add(unit);
                    }

                }
            }
        }
        /// <summary>
        /// Same stats as AddUnit, but the unit is neither positioned nor added to the tower.
        /// </summary>
        public MainUnit GetUnit()
        {
            MainUnit unit = Activator.CreateInstance(unitType) as MainUnit;
            unit.AttackSleep = this.AttackSleep;
            unit.Damage = this.Damage;
            unit.Level = this.Level;
            unit.damageType = damageType;

            return unit;
        }

        public override void Update(GameTime gameTime)
        {
            // Uses real time, so game speed does not change the Tick rate.
            if ((DateTime.Now - lastUnitAdd).TotalMilliseconds > interval)
            {
                lastUnitAdd = DateTime.Now;

                Tick();
            }

            if (this.isFocused || isActive)
            {
                // The second column of the sheet shows the focused or active look.
                this.offsetX = (int)frameSize.X;
            }
            else
            {
                this.offsetX = 0;
            }

            for (int i = units.Count - 1; i >= 0; i--)
            {
                units[i].Update(gameTime);
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Rectangle rectangle = new Rectangle(offsetX, offsetY, (int)frameSize.X, (int)frameSize.Y);

            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, this.towerTexture, Position, rectangle, color, 0, this.frameOrigin, scale, SpriteEffects.None, 0);

            for (int i = units.Count - 1; i >= 0; i--)
            {
                units[i].Draw(gameTime);
            }
        }

        /// <summary>
        /// Shows a range from the rounded damage to two more, e.g. 7.6 gives "8 - 10"; zero or less
        /// gives "0".
        /// </summary>
        public static string GetDamageStr(float damage)
        {
            string damageStr = "0";

            if (damage > 0)
            {
                damageStr = string.Format("{0} - {1}", Math.Round(damage), Math.Round(damage) + 2);
            }

            return damageStr;
        }

        /// <summary>
        /// Below 500 ms is fast, below 1000 medium, otherwise slow.
        /// </summary>
        public static string GetSpeedStr(float attackSleep)
        {
            string speedStr = "slow";
            if (attackSleep < 500) speedStr = "fast";
            else if (attackSleep < 1000) speedStr = "medium";

            return speedStr;
        }

        public virtual void Tick() { }
    }
}
