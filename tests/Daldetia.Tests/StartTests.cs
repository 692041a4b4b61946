/*
 * Checks the boot with the logo kept: the logo stays for 240 frames and gives way to the main menu
 * within 180 more, and Enter skips it at once.
 */
using Daldetia.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Daldetia.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsTheLogoThenTheMainMenuAfterFiveSeconds()
        {
            using (var driver = new GameDriver(skipLogo: false))
            {
                Assert.IsType<LogoScreen>(driver.Screen);
                driver.Frames(240);
                Assert.IsType<LogoScreen>(driver.Screen);
                driver.Until(() => driver.Screen is MainMenuScreen, 180);
            }
        }

        [Fact]
        public void EnterSkipsTheLogoToAMenuThatKeepsItsArtWhenActivatedAgain()
        {
            using (var driver = new GameDriver(skipLogo: false))
            {
                driver.Press(Keys.Enter);
                Assert.IsType<MainMenuScreen>(driver.Screen);
                // Activating the already shown menu again must not dispose its private logo
                // sprite's texture.
                MainGame.screenManager.ActivateScreen(driver.Screen);
                Assert.False(GameDriver.Private<Sprite>(driver.Screen, "logo").Texture.IsDisposed);
            }
        }
    }
}
