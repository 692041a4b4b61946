/*
 * Defines the bomber tower, built like the archer tower but with a longer attack interval, a
 * larger range and bomb damage. Its unlocked level is tracked separately from other tower types.
 * Building spawns four units and each Tick adds one.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Units.Main;

namespace Daldetia.Classes.Objects.Towers
{
    class BomberTower : Tower
    {
        public const int PRICE = 200;
        public const int ATACK_RADIUS = 300;
        /// <summary>
        /// Equals 1350, in the same units as the other towers' attack intervals.
        /// </summary>
        public const float ATACK_SLEEP = 2.5f * 540f;
        public const float DAMAGE = 8f;
        public const int MAX_LEVEL = 3;

        static int availableLevel = 0;
        /// <summary>
        /// The value never decreases and stays within 0..3. It is shared by every bomber tower but
        /// read only when one is constructed.
        /// </summary>
        public static int AvailableLevel { 
            get {
                return availableLevel;
            } set {
                availableLevel = Math.Max (0, 
                    Math.Min (MAX_LEVEL, Math.Max (value, availableLevel))
                );
            }
        }

        public BomberTower(Vector2 position) : base(position, MainGame.world.content.Load<Texture2D>("Textures\\Game\\Towers\\towerBomber")) {

            unitType = typeof(Bomber);
            AtackRadius = ATACK_RADIUS;
            Price = PRICE;
            AttackSleep = ATACK_SLEEP;
            Damage = DAMAGE;
            MaxLevel = AvailableLevel;
            Name = unitType.Name;
            damageType = Daldetia.Enums.DamageTypes.Bomb;

        }

        public override bool LevelUp() {
            var status = false;
            // Stats change only when the base call succeeds and Level is at least 1; that same
            // combined result is returned.
            if (status = base.LevelUp () && Level >= 1) {
                Damage = GetLevelUpDamage (Level);
                AttackSleep = GetLevelUpSpeed (Level);
            }
            return status;
        }

        public override void Build () {
            base.Build ();
            AddUnit (4);
        }

        public override void Tick () {
            AddUnit(1);
        }

        /// <summary>
        /// Level 3 with no bonus gives 24; with a 50 percent bonus it gives 36.
        /// </summary>
        public override float GetLevelUpDamage (int level) {
            var damage = DAMAGE * level;
            return damage + damage * MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower / 100;
        }

        /// <summary>
        /// With a 10 percent bonus the interval is 1350 - 135 = 1215, whatever the level.
        /// </summary>
        public override float GetLevelUpSpeed (int level) {
            return ATACK_SLEEP - ATACK_SLEEP * MainGame.gameStatusStorage.gameStatus.SpeedPercent_BomberTower / 100;
        }
    }
}
