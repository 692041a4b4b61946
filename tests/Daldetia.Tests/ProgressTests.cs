/*
 * Checks that progress survives quitting and starting again: level stars, a bought talent and the
 * tower unlock levels are written to a save folder by one GameDriver and read back by a second
 * one. Tower unlock levels live in static members, which the test reads and clears through
 * reflection so the second game cannot simply inherit them from the first.
 */
using System;
using System.Reflection;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Popups;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Xunit;

namespace Daldetia.Tests
{
    public class ProgressTests
    {
        /// <summary>
        /// BomberTower is found by its full name in the towers' assembly instead of with typeof;
        /// the order of this array is the order of the values TowerLevels returns.
        /// </summary>
        static readonly Type[] towers =
        {
            typeof(WarriorTower), typeof(ArcherTower), typeof(ArcherTower).Assembly.GetType("Daldetia.Classes.Objects.Towers.BomberTower"),
            typeof(WizardTower), typeof(IceTower), typeof(FireTower)
        };

        static int[] TowerLevels()
        {
            // Reads the static AvailableLevel property of each tower type, in array order, cast to
            // int.
            return Array.ConvertAll(towers, t => (int)t.GetProperty("AvailableLevel").GetValue(null));
        }

        /// <summary>
        /// A new process starts with no tower unlocked; in this one the static levels outlive a game.
        /// </summary>
        static void ForgetTowerLevels()
        {
            // Writes 0 to the private static availableLevel field of each type; it runs before
            // each driver so the second game's values can only come from the save.
            foreach (var tower in towers)
                tower.GetField("availableLevel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }

        [Fact]
        public void StarsTalentsAndUnlockedTowersAreThereAgainAfterQuittingAndStartingAgain()
        {
            ForgetTowerLevels();
            string saveFolder;
            int[] unlocked;
            using (var driver = new GameDriver())
            {
                saveFolder = driver.saveFolder;
                driver.StartLevel(1, 3);
                // The levels are recorded once the level has started, the state the save must
                // restore.
                unlocked = TowerLevels();
                // Marking the waves finished ends the level, and the click at (1024, 1000) is
                // followed by a wait until the map screen shows.
                MainGame.world.waveManager.IsWavesFinish = true;
                driver.Frames(2);
                driver.Click(new Vector2(1024, 1000), 0);
                driver.Until(() => driver.Screen is MapScreen);

                var talents = MainGame.popupWindowsManager.Get(typeof(Talents));
                driver.ClickUntil(MainGame.menu.btnTalents, () => talents.visible);
                driver.ClickUntil(talents.buttons[3], () => MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower == 1);
                driver.ClickUntil(talents.btnClose, () => !talents.visible);
            }

            ForgetTowerLevels();
            using (var driver = new GameDriver(saveFolder))
            {
                Assert.Equal(3, MainGame.levelManager.GetByID(1).EasyStars);
                Assert.Equal(1, MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower);
                // The NotEqual check stops this equality from passing on two arrays that were both
                // never set.
                Assert.Equal(unlocked, TowerLevels());
                Assert.NotEqual(new int[towers.Length], unlocked);
                driver.OpenMap();
                // The reloaded map must show two level markers.
                Assert.Equal(2, driver.Markers.Count);
            }
        }
    }
}
