/*
 * These end-to-end xUnit tests drive a full game session through GameDriver. Each one starts a
 * level, feeds clicks, drags, key presses and frames, and then checks state in MainGame.world,
 * often reading private fields by name through GameDriver.Private. Level 1 and level 30 data fix
 * the expected numbers (path length, tower cells, lives, balance, waves, prices), so changes to
 * level files, prices, field names or screen layout break these tests. Each driver is disposed by
 * its using block. Some tests set static state such as GameScreen.gameSpeed and MainGame.rnd
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Decorations;
using Daldetia.Classes.Objects.General;
using Daldetia.Classes.Objects.Spells;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Classes.Physics;
using Daldetia.Classes.Weathers;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Daldetia.Tests
{
    public class BattleTests
    {
        /// <summary>
        /// Points in the 2048x1536 screen space where the selected tower's upgrade and sell buttons
        /// are clicked; moving those buttons breaks every test that uses them.
        /// </summary>
        static readonly Vector2 UpButton = new Vector2(811, 1431), SellButton = new Vector2(1237, 1431);

        static Vector2 SpellButton(int index)
        {
            // Spell buttons sit 75 px inside the right edge, 123.5 above or below y 768, the
            // middle of the 1536 height. Index 0 is the upper one, Fire; any other index gives the
            // lower one, Ice.
            return new Vector2(MainGame.fullScreenRectangle.Right - 75, 768 + (index == 0 ? -123.5f : 123.5f));
        }

        /// <summary>
        /// The order matters: the tower bar must list the towers in this order, and BuildTower's
        /// index selects TowerNames[index].
        /// </summary>
        static readonly string[] TowerNames = { "WarriorTower", "ArcherTower", "BomberTower", "WizardTower", "IceTower", "FireTower" };

        static bool Upgrading()
        {
            // An upgrade in progress is detected by the type name TowerUpgrade, so renaming that
            // class breaks these checks.
            return MainGame.world.allObjects.Any(o => o.GetType().Name == "TowerUpgrade");
        }

        [Fact]
        public void ALevelLoadsItsMapPathGridHudWeatherDecorationsAndBars()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var world = MainGame.world;

                Assert.Equal(@"Textures\Game\Levels\level1", world.mapLevel.Texture.Name);
                Assert.Equal(7, world.pathManager.Path.Count);
                Assert.Contains(world.buildingsList, b => b is MainTower && b.Position == new Vector2(1900, 760));
                Assert.Contains(world.buildingsList, b => b is EnemyTower && b.Position == new Vector2(80, 390));
                Assert.Equal(new[] { 1 }, world.waveManager.enemyPoints.Select(p => p.ID));
                // On level 1's grid CheckCell gives true for cell 27 and false for 26.
                Assert.True(world.grid.CheckCell(27));
                Assert.False(world.grid.CheckCell(26));
                Assert.Contains(world.buildingsList, b => b is Decoration && b.Position == new Vector2(330, 700));
                Assert.IsType<Leafs>(world.weather);

                var hud = GameDriver.Private<Informer>(world, "informer");
                Assert.Equal(new[] { 30, 500, 5 }, new[] { world.Lives, world.Balance, world.TotalWaves });
                // The HUD informer must mirror the world's lives, balance and wave total.
                Assert.Equal(new[] { 30, 500, 5 }, new[] { hud.Lives, hud.Balance, hud.TotalWaves });

                var bar = GameDriver.Private<List<Button>>(GameDriver.Private<LevelMenu>(world, "gameMenu"), "buttons");
                var towerButtons = bar.OfType<TowerButton>().ToList();
                // These are the lowest allowed AvailableLevel values, read from each tower type's
                // static property by reflection. A button is enabled exactly when the value is
                // above zero.
                var fromLevel = new[] { 3, 3, 2, 0, 1, 0 };
                Assert.Equal(TowerNames, towerButtons.Select(b => b.towerType.Name));
                for (int i = 0; i < 6; i++)
                {
                    int available = (int)towerButtons[i].towerType.GetProperty("AvailableLevel").GetValue(null);
                    Assert.True(available >= fromLevel[i]);
                    Assert.Equal(available > 0, towerButtons[i].Enabled);
                }
                // Both spell buttons are enabled from level 1.
                Assert.Equal(2, bar.OfType<SpellButton>().Count(b => b.Enabled));
            }
        }

        [Fact]
        public void EachTowerIsBuiltOnAFreeCellForItsPriceWithItsSoldiersAndAClickOffTheGridCancels()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(30);
                var world = MainGame.world;
                world.Balance = 2000;
                // Prices and free level-30 cells follow tower index. All six cost 940, so the 2000
                // starting coins end at 1060.
                var prices = new[] { 80, 150, 200, 230, 120, 160 };
                var cells = new[] { 50, 64, 89, 155, 49, 140 };

                for (int i = 0; i < 6; i++)
                {
                    int balance = world.Balance;
                    Tower tower = driver.BuildTower(i, cells[i]);

                    Assert.Equal(TowerNames[i], tower.GetType().Name);
                    Assert.Equal(1, tower.Level);
                    Assert.Equal(balance - prices[i], world.Balance);
                    // The first four towers come with four soldiers each; Ice and Fire towers have
                    // none.
                    Assert.Equal(i < 4 ? 4 : 0, GameDriver.Private<List<MainUnit>>(tower, "units").Count);
                    Assert.Null(world.towerForBuilding.tower);
                }

                int balanceLeft = world.Balance;
                // Cell 33 is off the grid, so nothing is built or charged and the pending tower is
                // cleared.
                Assert.Null(driver.BuildTower(0, 33));
                Assert.Null(world.towerForBuilding.tower);
                // Cell 50 already holds the first tower: a WarriorTower comes back, but the count
                // stays at six and no coins are spent.
                Assert.IsType<WarriorTower>(driver.BuildTower(0, 50));
                Assert.Null(world.towerForBuilding.tower);
                Assert.Equal(6, world.buildingsList.OfType<Tower>().Count());
                Assert.Equal(balanceLeft, world.Balance);
            }
        }

        [Fact]
        public void ASelectedTowerShowsItsRangeUpgradesWithItsSoldiersRefusesWithoutCoinsAndSellsForHalf()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var world = MainGame.world;
                Tower archer = driver.BuildTower(1, 101);
                var soldiers = GameDriver.Private<List<MainUnit>>(archer, "units");

                driver.Click(GameDriver.OnScreen(archer.Position), 15);
                Assert.Same(archer, world.towerMenu.tower);
                // Selecting a tower sets it both on the tower menu and on the range display.
                Assert.Same(archer, world.atackRound.tower);
                // Any TowerUpgrade object left from building is waited out before the upgrade is
                // pressed.
                driver.Until(() => !Upgrading());

                driver.Click(UpButton, 0);
                driver.Until(() => archer.Level == 2);
                Assert.True(Upgrading());
                // The balance goes 500, then 350 after the 150-coin archer, then 200, so this
                // upgrade costs 150.
                Assert.Equal(200, world.Balance);
                Assert.Equal(8f, archer.Damage);
                // The upgraded damage of 8 is passed on to every soldier.
                Assert.All(soldiers, soldier => Assert.Equal(8f, soldier.Damage));

                // A click on empty ground clears the selection.
                driver.Click(GameDriver.OnScreen(new Vector2(1024, 1250)), 15);
                Assert.Null(world.towerMenu.tower);
                driver.BuildTower(2, 116);
                // The 200-coin bomber empties the balance.
                Assert.Equal(0, world.Balance);
                driver.Click(GameDriver.OnScreen(archer.Position), 15);
                driver.Until(() => !Upgrading());
                driver.Click(UpButton, 0);
                // With no coins the upgrade is refused: no TowerUpgrade appears in any of 30
                // frames.
                for (int i = 0; i < 30; i++)
                {
                    driver.Frames(1);
                    Assert.False(Upgrading());
                }
                Assert.Equal(2, archer.Level);
                Assert.Equal(0, world.Balance);

                driver.Click(SellButton, 15);
                Assert.DoesNotContain(archer, world.buildingsList);
                // Selling returns 150, half of the 300 spent on building and upgrading.
                Assert.Equal(150, world.Balance);
            }
        }

        [Fact]
        public void DraggingFromATowerToAnEnemyAimsTheTowerAtIt()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                Tower archer = driver.BuildTower(1, 101);
                EnemyUnit front = GameDriver.Enemy(EnemyUnitTypes.SmallRat, 6, 120);
                EnemyUnit rear = GameDriver.Enemy(EnemyUnitTypes.BigSkeleton, 6);

                driver.Drag(GameDriver.OnScreen(archer.Position), GameDriver.OnScreen(rear.Position));
                Assert.Same(rear, archer.enemyUnit);

                // Health is sampled after 30 frames and compared 60 frames later: only the rear
                // unit, the drag target, may have lost health.
                driver.Frames(30);
                float frontHealth = front.Health, rearHealth = rear.Health;
                driver.Frames(60);
                Assert.Equal(frontHealth, front.Health);
                Assert.True(rear.Health < rearHealth);
            }
        }

        [Fact]
        public void FireAndIceSpellsCostFiftyCoinsAndBurnOrFreezeTheEnemiesInTheirCircle()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var world = MainGame.world;
                // Speed 4 quadruples per-frame steps such as a bullet's Speed*gameSpeed.
                GameScreen.gameSpeed = 4;
                EnemyUnit burnt = GameDriver.EnemyAt(EnemyUnitTypes.SmallSkeleton, new Vector2(1000, 1250));
                EnemyUnit frozen = GameDriver.EnemyAt(EnemyUnitTypes.SmallSkeleton, new Vector2(1600, 1250));

                driver.Click(SpellButton(0), 15);
                Assert.Equal(SpellTypes.Fire, world.spell.spellType);
                driver.Click(GameDriver.OnScreen(burnt.Position), 2);
                Assert.Null(world.spell);
                // Each spell costs 50: 500 goes to 450, and the ice spell then takes it to 400.
                Assert.Equal(450, world.Balance);
                driver.Click(SpellButton(1), 15);
                Assert.Equal(SpellTypes.Ice, world.spell.spellType);
                driver.Click(GameDriver.OnScreen(frozen.Position), 2);
                Assert.Equal(400, world.Balance);

                driver.Until(() => burnt.Health < burnt.Lives && burnt.atackPeriodTime > 0, 120);
                driver.Until(() => frozen.freeze == 2, 120);
                // Ice sets freeze to 2 without damage, while fire both hurts and sets
                // atackPeriodTime.
                Assert.Equal(frozen.Lives, frozen.Health);
            }
        }

        [Fact]
        public void WavesStartByTheirTimerOrByNWithTheirBannerAndRoutes()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var waves = MainGame.world.waveManager;
                var routes = GameDriver.Private<List<WavePath>>(GameDriver.Private<WavePathManager>(waves, "wavePathManager"), "wavePaths");
                driver.Until(() => waves.CurrentWave == 1);

                // The routes shown before N is pressed are kept, so that only the routes added by
                // later waves are checked.
                var shown = routes.ToList();
                driver.Press(Keys.N);
                Assert.Equal(2, waves.CurrentWave);
                // Wave numbers are zero-padded to two digits, and the last wave reads FINAL WAVE
                // instead.
                Assert.Equal("WAVE 02", MainGame.world.nextWave.Title);
                Assert.Contains(routes.Except(shown), route => route.pathPointID == 2);
                driver.Until(() => routes.Except(shown).Count() >= 2, 300);

                for (int wave = 3; wave <= 5; wave++)
                {
                    driver.Press(Keys.N);
                    Assert.Equal(wave, waves.CurrentWave);
                }
                Assert.Equal("FINAL WAVE", MainGame.world.nextWave.Title);
                Assert.Equal(5, GameDriver.Private<Informer>(MainGame.world, "informer").Wave);
            }
        }

        [Fact]
        public void AnEnemyWalksThroughAForkNearingTheBaseAndCostsItsDamageInLives()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(30);
                GameScreen.gameSpeed = 4;
                var path = MainGame.world.pathManager.Path;
                // The third argument equals the length of segment 5 to 6.
                EnemyUnit unit = GameDriver.Enemy(EnemyUnitTypes.SmallSkeleton, 5, Vector2.Distance(path[5].Position, path[6].Position));

                driver.Until(() => unit.pathPointID != 6, 30);
                // Point 6 branches to 7 or 9; the unit must then approach the base, reach point 8,
                // and cost one life, leaving 29.
                Assert.Contains(unit.pathPointID, new[] { 7, 9 });
                float distanceToBase = unit.GetDistanceToFinish();
                driver.Until(() => unit.GetDistanceToFinish() < distanceToBase, 60);
                driver.Until(() => unit.pathPointID == 8, 200);
                driver.Until(() => unit.NeedRemove, 200);
                Assert.True(Vector2.Distance(path[8].Position, unit.Position) < 5);
                Assert.Equal(29, MainGame.world.Lives);
            }
        }

        [Fact]
        public void AnEnemyKilledByATowerPaysItsCoins()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                driver.BuildTower(1, 101);
                int balance = MainGame.world.Balance;
                EnemyUnit rat = GameDriver.Enemy(EnemyUnitTypes.SmallRat, 6);

                driver.Until(() => rat.NeedRemove, 300);
                Assert.True(rat.Health <= 0);
                // The kill pays exactly BackPrice, and the unit leaves unitsList one frame after
                // NeedRemove.
                Assert.Equal(balance + rat.BackPrice, MainGame.world.Balance);
                driver.Frames(1);
                Assert.DoesNotContain(rat, MainGame.world.unitsList);
            }
        }

        [Fact]
        public void AtAForkAnEnemyTakesTheBranchThatWasChecked()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var world = MainGame.world;
                var path = world.pathManager.Path;
                for (int seed = 0; seed < 8; seed++)
                {
                    EnemyUnit unit = GameDriver.Enemy(EnemyUnitTypes.SmallSkeleton, 2, Vector2.Distance(path[2].Position, path[3].Position));
                    // The branch is predicted with a Random of the same seed, and MainGame.rnd is
                    // then reseeded to match. The test relies on UpdateUnit's first draw from
                    // MainGame.rnd being Next(0, 2), an index into NextPointIds.
                    int checkedBranch = path[3].NextPointIds[new Random(seed).Next(0, 2)];
                    MainGame.rnd = new Random(seed);

                    TDPhisycs.UpdateUnit(new GameTime(), world, unit);
                    Assert.Equal(checkedBranch, unit.pathPointID);
                    // Speed must be the unit vector from the unit toward the chosen branch point.
                    Assert.Equal(Vector2.Normalize(path[checkedBranch].Position - unit.Position), unit.Speed);
                }
            }
        }

        [Fact]
        public void TheSpeedButtonCyclesAndWAndSZoomWithinLimitsAndADragPansTheMap()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                var world = MainGame.world;
                foreach (int speed in new[] { 2, 4, 1 })
                {
                    // The speed button at (X+170, 102) cycles 1, 2, 4, then back to 1.
                    driver.Click(new Vector2(MainGame.fullScreenRectangle.X + 170, 102), 15);
                    Assert.Equal(speed, GameScreen.gameSpeed);
                }

                for (int i = 0; i < 22; i++)
                    driver.Press(Keys.W);
                // After 22 presses of W the scale must sit exactly at 1.5, and after 12 presses of
                // S exactly at 1, so the zoom steps must clamp or land on these values.
                Assert.Equal(new Vector2(1.5f), world.mapScale);

                Vector2 offset = world.mapOffset;
                driver.Drag(new Vector2(1024, 700), new Vector2(1124, 760));
                // A drag of (100,60) must move mapOffset by the same amount, within 3 units.
                Assert.True(Vector2.Distance(offset + new Vector2(100, 60), world.mapOffset) < 3);

                for (int i = 0; i < 12; i++)
                    driver.Press(Keys.S);
                Assert.Equal(Vector2.One, world.mapScale);
            }
        }

        [Fact]
        public void QTogglesTheGridWithItsCellIds()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                driver.Press(Keys.Q);
                // Q flips the grid's private showDebugGrid flag each time it is pressed.
                Assert.True(GameDriver.Private<bool>(MainGame.world.grid, "showDebugGrid"));
                driver.Press(Keys.Q);
                Assert.False(GameDriver.Private<bool>(MainGame.world.grid, "showDebugGrid"));
            }
        }
    }
}
