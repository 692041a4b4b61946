/*
 * Steers enemies along the level path and picks targets for towers. UpdateUnit moves one enemy
 * from path point to path point; when no further point exists it calls MainDamage, which takes the
 * enemy's damage off world.Lives and flags the enemy for removal. UpdateTower scans
 * world.unitsList for one tower and keeps a still-valid earlier target, or else picks the in-range
 * unit nearest the finish or a random in-range unit, then calls tower.Attack. The static fields
 * are scratch space for UpdateTower and are reset at the start of every call.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects;
using Daldetia.Enums;

namespace Daldetia.Classes.Physics
{
    public class TDPhisycs
    {
        #region Constructors

        public TDPhisycs()
        {

        }

        #endregion

        #region Static members

        /// <summary>
        /// Best finish distance found so far in the current UpdateTower scan; it starts at
        /// float.MaxValue so the first eligible unit always replaces it.
        /// </summary>
        static float distanceToFinish = float.MaxValue;

        /// <summary>
        /// Target chosen by the current UpdateTower call; it is shared by all towers and is reset
        /// per call. Inside UpdateUnit the parameter of the same name hides this field.
        /// </summary>
        static EnemyUnit enemyUnit = null;

        #endregion

        #region Static methods

        #region Update unit method

        /// <summary>
        /// Update unit.
        /// </summary>
        /// <param name="enemyUnit">Unit.</param>
        public static void UpdateUnit(GameTime gameTime, World world, EnemyUnit enemyUnit)
        {
            // Units with pathPointID of 0 or less are skipped, and so are units flagged
            // NeedRemove, so MainDamage charges a unit only once.
            if (enemyUnit.pathPointID > 0 && !enemyUnit.NeedRemove)
            {
                 //Get the current point.
                 var path = world.pathManager.Path;

                 if (path.Count > 0)
                 {
                     Managers.Levels.PathPoint currentPoint = path[enemyUnit.pathPointID];

                     //Get distance to this point...	
                     float distanceToPoint = Vector2.Distance(currentPoint.Position, enemyUnit.Position - enemyUnit.PositionOffset);
                     // A point counts as reached within 5 units of Position minus PositionOffset.
                     // A unit at (100,100) with offset (2,-3) is tested at (98,103), so a point at
                     // (100,106) is about 3.6 away and counts as reached.
                     if (distanceToPoint < 5.0f)
                     {
                         //We are at the next point, so get the next point.
                         int nextID = currentPoint.GetNextID();
                         // The unit advances only if the next ID exists and differs from the
                         // current one; a missing ID, or a point that leads back to itself, marks
                         // the path end.
                         if (path.ContainsKey(nextID) && nextID != enemyUnit.pathPointID)
                         {
                             // Speed becomes a unit-length direction toward the next point plus
                             // the same offset, so the unit keeps its offset for the whole path.
                             Managers.Levels.PathPoint nextPoint = path[nextID];

                             //Update current point.
                             enemyUnit.pathPointID = nextPoint.ID;

                             //Now update the speed to aim for the next point.
                             enemyUnit.Speed = Vector2.Normalize(nextPoint.Position + enemyUnit.PositionOffset - enemyUnit.Position);
                         }
                         else
                         {
                             // Reaching the last point ends the unit's run: MainDamage stops it,
                             // charges its damage to the player and flags it.
                             MainDamage(enemyUnit, world);
                         }
                     }
                 } 
            }
        }

        #endregion

        #region Update unit towers

        /// <summary>
        /// Update unit towers.
        /// </summary>
        /// <param name="gameTime">Game time.</param>
        /// <param name="world">Game world.</param>
        public static void UpdateTower(GameTime gameTime, World world, Tower tower)
        {
            // Reset the shared scratch fields so the previous tower's choice cannot carry into
            // this one.
            distanceToFinish = float.MaxValue;
            enemyUnit = null;
            
            if (tower != null)
            {
                // randomunits is rebuilt on every call and holds indexes into world.unitsList, not
                // units.
                tower.randomunits.Clear();
                for (int i = 0; i < world.unitsList.Count; i++)
                {
                    EnemyUnit currentUnit = world.unitsList[i];

                    if(currentUnit != null)
                    {
                        float distance = Vector2.Distance(tower.Position, currentUnit.Position);

                        // The comparison is strict, so a unit exactly AtackRadius away is out of
                        // range.
                        if (tower.AtackRadius > distance)
                        {
                            // Once any unit is in range, the tower's earlier target is reused if
                            // it is still alive and within range. The scan then stops without
                            // checking that target's defenses or finish distance.
                            if (tower.enemyUnit != null && tower.enemyUnit is EnemyUnit)
                            {
                                if (tower.enemyUnit.NeedRemove)
                                    tower.enemyUnit = null;

                                if (tower.enemyUnit != null && Vector2.Distance(tower.Position, tower.enemyUnit.Position) < tower.AtackRadius)
                                {
                                    enemyUnit = tower.enemyUnit as EnemyUnit;
                                    break;
                                }
                            }
                                
                            float unitDistanceToFinish = currentUnit.GetDistanceToFinish();

                            // A unit is eligible when at least one of the tower's damage flags
                            // meets a defense below 100. An Ice-only tower skips a unit with
                            // IceDefensePercent 100, while a Fire|Ice tower still picks it if its
                            // FireDefensePercent is under 100.
                            if ((tower.damageType.HasFlag(DamageTypes.Arrow) && currentUnit.ArrowDefensePercent  < 100) ||
                                (tower.damageType.HasFlag(DamageTypes.Axe) && currentUnit.AxeDefensePercent < 100) ||
                                (tower.damageType.HasFlag(DamageTypes.Bomb) && currentUnit.BombDefensePercent < 100) ||
                                (tower.damageType.HasFlag(DamageTypes.Magic) && currentUnit.MagicDefensePercent < 100) ||
                                (tower.damageType.HasFlag(DamageTypes.Fire) && currentUnit.FireDefensePercent < 100) ||
                                (tower.damageType.HasFlag(DamageTypes.Ice) && currentUnit.IceDefensePercent < 100))
                            {
                                // Random towers only collect candidate indexes here; the pick
                                // happens after the loop.
                                if (tower.RandomAtack)
                                {
                                    tower.randomunits.Add(i);
                                }
                                else
                                {
                                    // Strict < keeps the earlier unit in list order when two are
                                    // equally close to the finish.
                                    if (unitDistanceToFinish < distanceToFinish)
                                    {
                                        enemyUnit = currentUnit;
                                        distanceToFinish = unitDistanceToFinish;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }

            // The random pick runs only when no earlier target was kept, and the count check skips
            // an index that no longer fits world.unitsList.
            if (enemyUnit == null && tower != null && tower.RandomAtack && tower.randomunits.Count > 0)
            {
                int index = tower.randomunits[MainGame.rnd.Next(0, tower.randomunits.Count)];

                if (world.unitsList.Count > index)
                {
                    enemyUnit = world.unitsList[index];
                }                
            }

            // enemyUnit can only be set when tower is non-null, so a null tower never reaches
            // Attack.
            if (enemyUnit != null)
                tower.Attack(enemyUnit, gameTime);
        }

        #endregion

        #region Main damage

        /// <summary>
        /// Take lives from the player's base.
        /// </summary>
        /// <param name="unit">Unit.</param>
        static void MainDamage(Unit unit, World world)
        {
            // Zero speed and NeedRemove make UpdateUnit ignore this unit from now on.
            unit.Speed = Vector2.Zero;
            unit.NeedRemove = true;
            // The popup shows the loss as a negative red number at the unit. The int cast drops
            // any fraction of Damage.
            world.scores.Add(new Objects.Score((int)-unit.Damage, Color.Red, unit.Position));
            // No floor is applied, so world.Lives can go below zero.
            world.Lives = world.Lives - (int)unit.Damage;
            MainGame.audioManager.PlaySound("towerdamage");
        }

        #endregion

        #endregion
    }
}
