/*
 * Defines the archer tower: its build cost, attack range, attack interval and damage. It also
 * tracks the highest upgrade level currently unlocked for every archer tower. Building spawns four
 * units and each Tick adds one more. Leveling up recomputes damage and attack interval from the
 * level and the stored upgrade percentages.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Units.Main;

namespace Daldetia.Classes.Objects.Towers
{
    public class ArcherTower : Tower
    {

        public const int PRICE = 150;
        public const int ATACK_RADIUS = 250;
        public const int MAX_LEVEL = 3;
        public const float ATACK_SLEEP = 400f;
        public const float DAMAGE =  4f;

        static int availableLevel = 0;
        /// <summary>
        /// The value only ever rises and is clamped to 0..MAX_LEVEL: from 1, setting 0 keeps 1 and
        /// setting 5 gives 3. Each tower copies it into MaxLevel when constructed, so later raises
        /// do not reach towers that already exist.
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

        public ArcherTower(Vector2 position) : base(position, MainGame.world.content.Load<Texture2D>("Textures\\Game\\Towers\\towerArcher")) {

            unitType = typeof(Archer);
            AtackRadius = ATACK_RADIUS;
            Price = PRICE;
            AttackSleep = ATACK_SLEEP;
            Damage = DAMAGE;
            MaxLevel = AvailableLevel;
            Name = unitType.Name;
            damageType = Daldetia.Enums.DamageTypes.Arrow;

        }

        public override bool LevelUp() {
            var status = false;
            // The assignment binds after &&, so status is true only when the base level-up
            // succeeded and Level is at least 1.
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
        /// Example: level 2 with a 10 percent bonus gives 8 + 0.8 = 8.8.
        /// </summary>
        public override float GetLevelUpDamage (int level) {
            var damage = DAMAGE * level;
            return damage + damage * MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower / 100;
        }

        /// <summary>
        /// The level does not enter the result; with a 25 percent bonus the interval is 400 - 100 =
        /// 300.
        /// </summary>
        public override float GetLevelUpSpeed (int level) {
            return ATACK_SLEEP - ATACK_SLEEP * MainGame.gameStatusStorage.gameStatus.SpeedPercent_ArcherTower / 100;
        }
    }
}
