/*
 * Drives a level of the real game through GameDriver to check how hits land. Enemies are placed
 * off the path with EnemyAt or walking it with Enemy, bullets are fired straight into
 * MainGame.world.bullets, and frames run until each bullet has set needRemove. Health is then
 * compared with Lives, the enemy's full health, so each expected loss can be read straight off the
 * assertions.
 */
using System.Linq;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Explosion;
using Daldetia.Enums;
using Microsoft.Xna.Framework;
using Xunit;

namespace Daldetia.Tests
{
    public class CombatRulesTests
    {
        [Fact]
        public void AHitIsCutOrRaisedByTheTargetsDefencePercentForTheBulletsDamageType()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                EnemyUnit rat = GameDriver.EnemyAt(EnemyUnitTypes.SmallRat, new Vector2(300, 1150));
                // The neighbour stands 30 units from the rat but no arrow aims at it, so its
                // unchanged health shows that a hit lands on its target only.
                EnemyUnit neighbour = GameDriver.EnemyAt(EnemyUnitTypes.SmallRat, new Vector2(330, 1150));
                EnemyUnit boss = GameDriver.EnemyAt(EnemyUnitTypes.BossSkeleton, new Vector2(700, 1150));
                EnemyUnit immune = GameDriver.EnemyAt(EnemyUnitTypes.FlyCrown, new Vector2(1100, 1150));
                EnemyUnit weak = GameDriver.EnemyAt(EnemyUnitTypes.FlyCrown, new Vector2(1500, 1150));
                // All four arrows carry damage 10 and start 200 units above their targets, so only
                // the damage type differs between them.
                var arrows = new[]
                {
                    new Arrow(new Vector2(300, 950), rat) { damage = 10, damageType = DamageTypes.Axe },
                    new Arrow(new Vector2(700, 950), boss) { damage = 10, damageType = DamageTypes.Arrow },
                    new Arrow(new Vector2(1100, 950), immune) { damage = 10, damageType = DamageTypes.Bomb },
                    new Arrow(new Vector2(1500, 950), weak) { damage = 10, damageType = DamageTypes.Arrow },
                };
                foreach (var arrow in arrows)
                    MainGame.world.bullets.Fire(arrow);

                // Until fails the test if the arrows are not all done within 120 frames.
                driver.Until(() => arrows.All(arrow => arrow.needRemove), 120);
                Assert.Equal(rat.Lives - 10, rat.Health, 3);
                Assert.Equal(neighbour.Lives, neighbour.Health);
                // A loss of 5 from damage 10 means the boss's Arrow defence halves the hit. The
                // last argument compares to 3 decimals.
                Assert.Equal(boss.Lives - 5, boss.Health, 3);
                // FlyCrown takes nothing from Bomb damage.
                Assert.Equal(immune.Lives, immune.Health);
                // The second FlyCrown loses 13 to an Arrow hit, which is 10 raised by 30%.
                Assert.Equal(weak.Lives - 13, weak.Health, 3);
            }
        }

        [Fact]
        public void ABombFliesToItsTargetThenExplodesAndHurtsEveryEnemyWithinItsRadiusOnly()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                EnemyUnit target = GameDriver.EnemyAt(EnemyUnitTypes.SmallSkeleton, new Vector2(500, 1200));
                EnemyUnit near = GameDriver.EnemyAt(EnemyUnitTypes.SmallSkeleton, new Vector2(550, 1200));
                // Measured from where the bomb ends, 20 units above the target, near is about 54
                // units away and far about 92. The blast radius must therefore fall between those
                // two distances.
                EnemyUnit far = GameDriver.EnemyAt(EnemyUnitTypes.SmallSkeleton, new Vector2(590, 1200));
                var bomb = new Bomb(new Vector2(500, 900), target) { damage = 8, damageType = DamageTypes.Bomb };
                MainGame.world.bullets.Fire(bomb);

                // After five frames the bomb is still flying and has hurt no one, so the damage
                // comes from the explosion and not from launch.
                driver.Frames(5);
                Assert.False(bomb.needRemove);
                Assert.NotEqual(new Vector2(500, 900), bomb.position);
                Assert.Equal(target.Lives, target.Health);

                driver.Until(() => bomb.needRemove, 120);
                // The bomb ends 20 units above the target's position, and a BombExplosion object
                // has joined the world.
                Assert.Equal(target.Position + new Vector2(0, -20), bomb.position);
                Assert.Contains(MainGame.world.allObjects, o => o is BombExplosion);
                Assert.Equal(target.Lives - 8, target.Health);
                Assert.Equal(near.Lives - 8, near.Health);
                Assert.Equal(far.Lives, far.Health);
            }
        }

        [Fact]
        public void ATowerPassesOverAnEnemyImmuneToItsDamageTypeAndTargetsAnother()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                driver.BuildTower(2, 101);
                // Both enemies start from path point 6, with the FlyCrown 150 further along. This
                // relies on FlyCrown being immune to the damage type of the tower built from
                // button 2.
                EnemyUnit immune = GameDriver.Enemy(EnemyUnitTypes.FlyCrown, 6, 150);
                EnemyUnit other = GameDriver.Enemy(EnemyUnitTypes.SmallRat, 6);

                // Once the rat is hurt, the tower has been shooting, and the FlyCrown's full
                // health shows that none of those shots went to it.
                driver.Until(() => other.Health < other.Lives, 200);
                Assert.Equal(immune.Lives, immune.Health);
            }
        }
    }
}
