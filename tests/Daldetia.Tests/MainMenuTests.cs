/*
 * Clicks the main menu's buttons at their screen points on a freshly booted game. Each check then
 * looks at the screen, popup or message box the button brings up.
 */
using System.IO;
using Daldetia.Popups;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Xunit;

namespace Daldetia.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void PlayOpensTheMap()
        {
            using (var driver = new GameDriver())
            {
                // Play sits at the centre, at y 800, and the map screen must follow within Until's
                // frame limit.
                driver.Click(new Vector2(1024, 800));
                driver.Until(() => driver.Screen is MapScreen);
            }
        }

        [Fact]
        public void ExitAsksAndItsOkSavesAndEndsTheGame()
        {
            using (var driver = new GameDriver())
            {
                bool exiting = false;
                // Exiting is hooked before the click so the check can see that OK ends the game.
                driver.game.Exiting += (sender, args) => exiting = true;

                driver.Click(new Vector2(1024, 1340));
                Assert.True(MainGame.messageBox.visible);
                // Nothing is saved when the box appears; the save file is written only once OK is
                // pressed.
                Assert.False(File.Exists(driver.SaveFile));

                driver.Click(MainGame.messageBox.btnOk);
                Assert.True(File.Exists(driver.SaveFile));
                Assert.False(MainGame.messageBox.visible);
                Assert.True(exiting);
            }
        }

        [Fact]
        public void ExitCancelKeepsTheMenu()
        {
            using (var driver = new GameDriver())
            {
                driver.Click(new Vector2(1024, 1340));
                driver.Click(MainGame.messageBox.btnCancel);
                Assert.False(MainGame.messageBox.visible);
                Assert.IsType<MainMenuScreen>(driver.Screen);
            }
        }

        [Fact]
        public void BonusesAndHeroesOpenTheirPopupsAndCloseShutsThem()
        {
            using (var driver = new GameDriver())
            {
                // The Bonuses button sits at y 980 and Heroes at y 1160. Each one sets activePopup
                // and makes it visible.
                driver.Click(new Vector2(1024, 980));
                Assert.IsType<Bonuses>(MainGame.popupWindowsManager.activePopup);
                Assert.True(MainGame.popupWindowsManager.activePopup.visible);
                // Close hides the popup but leaves it as activePopup.
                driver.Click(MainGame.popupWindowsManager.activePopup.btnClose);
                Assert.False(MainGame.popupWindowsManager.activePopup.visible);

                driver.Click(new Vector2(1024, 1160));
                Assert.IsType<Heroes>(MainGame.popupWindowsManager.activePopup);
                Assert.True(MainGame.popupWindowsManager.activePopup.visible);
            }
        }
    }
}
