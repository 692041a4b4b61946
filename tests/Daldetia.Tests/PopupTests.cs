/*
 * Drives the whole game through GameDriver with clicks and key presses to check its popup windows:
 * the settings sliders, mute and About buttons, the in-level pause, quit and restart prompts, the
 * help book's bookmarks and page turning, talent spending with its cap and its effect on towers,
 * and the F1 debug overlay. Each test opens its own driver, fetches popups from the shared popup
 * manager by type, and reads results from MainGame's static state such as the audio manager, the
 * stored game status and the current world.
 */
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Popups;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Daldetia.Tests
{
    public class PopupTests
    {
        /// <summary>
        /// Returns the popup instance registered under type T in the game's popup manager, so a
        /// test holds the same object the game shows and can read its visible flag and its buttons.
        /// </summary>
        static Popup Get<T>()
        {
            return MainGame.popupWindowsManager.Get(typeof(T));
        }

        [Fact]
        public void MenuGearOpensSettingsWhoseSlidersSetTheVolumesAndCloseSavesThemForTheNextStart()
        {
            // The folder outlives the first driver so a second driver can start from what the
            // first one saved when Close was clicked.
            string saveFolder;
            using (var driver = new GameDriver())
            {
                driver.Frames(1); // the overlay moves its buttons to y = 100 in its first frame
                saveFolder = driver.saveFolder;
                var settings = Get<Settings>();
                driver.ClickUntil(MainGame.menu.btnSettings, () => settings.visible);
                Assert.Equal("Close", settings.btnClose.Title);
                // Outside a level, buttons 4 and 5 (restart and quit in the level tests below)
                // stay hidden.
                Assert.False(settings.buttons[4].isVisible || settings.buttons[5].isVisible);

                // Each slider has 7 steps over its 800 px, the loudest on the right: a step left of the centre is 2/6.
                driver.Click(new Vector2(MainGame.ScreenOrigin.X - 133, settings.buttons[1].Rectangle.Center.Y), 2);
                // 800 px over 6 gaps is about 133 px per step and the centre is 3/6, so this click
                // 133 px right of centre on the music slider (buttons[2]) lands on 4/6, while
                // buttons[1] is the sound slider.
                driver.Click(new Vector2(MainGame.ScreenOrigin.X + 133, settings.buttons[2].Rectangle.Center.Y), 2);
                // Both the live audio volume and the stored status must change; the third argument
                // compares to 3 decimal places.
                Assert.Equal(2 / 6f, MainGame.audioManager.GetSoundVolume(), 3);
                Assert.Equal(2 / 6f, MainGame.gameStatusStorage.gameStatus.SoundVolume, 3);
                Assert.Equal(4 / 6f, MainGame.audioManager.GetMusicVolume(), 3);
                Assert.Equal(4 / 6f, MainGame.gameStatusStorage.gameStatus.MusicVolume, 3);
                driver.ClickUntil(settings.btnClose, () => !settings.visible);
            }
            // A new driver on the same folder reads the saved status at start, so the volumes must
            // come back without opening Settings.
            using (var driver = new GameDriver(saveFolder))
            {
                Assert.Equal(2 / 6f, MainGame.audioManager.GetSoundVolume(), 3);
                Assert.Equal(4 / 6f, MainGame.audioManager.GetMusicVolume(), 3);
            }
        }

        [Fact]
        public void SettingsMuteButtonsSilenceSoundAndMusicAndAboutReplacesSettings()
        {
            using (var driver = new GameDriver())
            {
                driver.Frames(1); // the overlay moves its buttons to y = 100 in its first frame
                var settings = Get<Settings>();
                driver.ClickUntil(MainGame.menu.btnSettings, () => settings.visible);
                driver.ClickUntil(settings.buttons[1], () => MainGame.audioManager.GetSoundVolume() == 0);
                Assert.Equal(0, MainGame.gameStatusStorage.gameStatus.SoundVolume);
                // Muting sound must leave music at its full value of 1, so the two buttons act on
                // separate channels.
                Assert.Equal(1, MainGame.audioManager.GetMusicVolume());
                driver.ClickUntil(settings.buttons[2], () => MainGame.audioManager.GetMusicVolume() == 0);
                Assert.Equal(0, MainGame.gameStatusStorage.gameStatus.MusicVolume);

                driver.ClickUntil(settings.buttons[3], () => Get<About>().visible);
                // Opening About hides Settings, so the two are never shown together here.
                Assert.False(settings.visible);
            }
        }

        [Fact]
        public void SettingsInALevelPausesItContinueResumesAndQuitAsksThenGoesToTheMap()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1, 4);
                var settings = Get<Settings>();
                driver.ClickUntil(MainGame.menu.btnSettings, () => settings.visible);
                // Inside a level the same popup is titled Continue and shows restart and quit.
                Assert.Equal("Continue", settings.btnClose.Title);
                Assert.True(settings.buttons[4].isVisible && settings.buttons[5].isVisible);

                // W changes the map zoom only while the level runs: with Settings open the scale
                // must stay the same, after Continue its X must grow.
                Vector2 mapScale = MainGame.world.mapScale;
                driver.Press(Keys.W);
                Assert.Equal(mapScale, MainGame.world.mapScale);
                driver.ClickUntil(settings.btnClose, () => !settings.visible);
                driver.Press(Keys.W);
                Assert.True(MainGame.world.mapScale.X > mapScale.X);

                driver.ClickUntil(MainGame.menu.btnSettings, () => settings.visible);
                driver.ClickUntil(settings.buttons[5], () => MainGame.messageBox.visible);
                // Quit only asks first: the screen is still the level until OK is clicked in the
                // message box.
                Assert.IsType<GameScreen>(driver.Screen);
                driver.ClickUntil(MainGame.messageBox.btnOk, () => driver.Screen is MapScreen);
            }
        }

        [Fact]
        public void RestartAsksThenRebuildsTheLevelWithFullLivesAndStartingCoins()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1, 4);
                var world = MainGame.world;
                // Lives and coins are changed first so the rebuilt world can be told apart by its
                // fresh values.
                world.Lives = 7;
                world.Balance = 0;
                var settings = Get<Settings>();
                driver.ClickUntil(MainGame.menu.btnSettings, () => settings.visible);
                driver.ClickUntil(settings.buttons[4], () => MainGame.messageBox.visible);
                // While the question is open the old world object is still in place.
                Assert.Same(world, MainGame.world);

                driver.ClickUntil(MainGame.messageBox.btnOk, () => MainGame.world != world);
                // The new world uses the same level object at Normal difficulty, with 30 lives and
                // the level's own starting Balance, and both popups are gone.
                Assert.Same(world.level, MainGame.world.level);
                Assert.Equal(GameDifficulty.Normal, GameScreen.gameDifficulty);
                Assert.Equal(30, MainGame.world.Lives);
                Assert.Equal(world.level.Balance, MainGame.world.Balance);
                Assert.False(settings.visible || MainGame.messageBox.visible);
            }
        }

        [Fact]
        public void HelpBookmarksJumpToTheirSectionPagesTurnBothWaysRoundAndCloseShutsTheBook()
        {
            using (var driver = new GameDriver())
            {
                driver.Frames(1); // the overlay moves its buttons to y = 100 in its first frame
                var help = Get<Help>();
                driver.ClickUntil(MainGame.menu.btnHelp, () => help.visible);
                // Buttons 1 to 4 are the bookmarks in page order, and button 5 shuts the book.
                Button daemons = help.buttons[1], humans = help.buttons[2], chapters = help.buttons[3], helpMark = help.buttons[4];
                Assert.True(daemons.isActive);

                // The pages are drawn 320 px either side of the popup's centre (1024, 843).
                driver.Click(new Vector2(704, 843), 1);
                Assert.True(helpMark.isActive);
                driver.Click(new Vector2(1344, 843), 1);
                Assert.True(daemons.isActive);

                driver.ClickUntil(chapters, () => chapters.isActive);
                // Turning back from chapters lands in humans, the section before it.
                driver.Click(new Vector2(704, 843), 1);
                Assert.True(humans.isActive);
                // Each bookmark then jumps straight to its own section whatever page is open.
                driver.ClickUntil(helpMark, () => helpMark.isActive);
                driver.ClickUntil(humans, () => humans.isActive);
                driver.ClickUntil(daemons, () => daemons.isActive);

                driver.ClickUntil(help.buttons[5], () => !help.visible);
            }
        }

        [Fact]
        public void TalentsPlusSpendsThreeStarsForOnePercentAndResetRefunds()
        {
            using (var driver = new GameDriver())
            {
                // status is the live stored object, so talent changes show in it without
                // reloading.
                var status = MainGame.gameStatusStorage.gameStatus;
                // Three easy stars on level 1 are the only stars, enough for exactly one percent.
                MainGame.levelManager.GetByID(1).EasyStars = 3;
                driver.OpenMap();
                var talents = Get<Talents>();
                driver.ClickUntil(MainGame.menu.btnTalents, () => talents.visible);

                driver.ClickUntil(talents.buttons[2], () => status.DamagePercent_WarriorTower == 1);
                // With the stars spent on warrior damage, two clicks on the archer button must
                // change nothing.
                driver.Click(talents.buttons[3], 2);
                Assert.Equal(0, status.DamagePercent_ArcherTower);
                // Button 1 brings warrior damage back to 0 and returns its stars, which then buy
                // the archer percent.
                driver.ClickUntil(talents.buttons[1], () => status.DamagePercent_WarriorTower == 0);
                driver.ClickUntil(talents.buttons[3], () => status.DamagePercent_ArcherTower == 1);
            }
        }

        [Fact]
        public void TalentsStopAtThirtyPercentAndTheNextTowerBuiltDoesTheBonusDamageAtTheBonusSpeed()
        {
            using (var driver = new GameDriver())
            {
                var status = MainGame.gameStatusStorage.gameStatus;
                var first = MainGame.levelManager.GetByID(1);
                var last = MainGame.levelManager.GetByID(30);
                first.EasyStars = 3;
                // Level 30's three difficulties give 90 stars and level 1 gives 3, for 93 in all.
                last.EasyStars = last.NormalStars = last.HardStars = 30;
                status.DamagePercent_ArcherTower = 30; // 93 stars pay for 31%: only the cap can refuse
                // The speed talents of warrior, archer and wizard towers are preset to 30 so their
                // effect can be checked after the build.
                status.SpeedPercent_WarriorTower = status.SpeedPercent_ArcherTower = status.SpeedPercent_WizardTower = 30;
                driver.OpenMap();
                var talents = Get<Talents>();
                driver.ClickUntil(MainGame.menu.btnTalents, () => talents.visible);
                driver.Click(talents.buttons[3], 2);
                // Two clicks at the cap must leave archer damage at 30.
                Assert.Equal(30, status.DamagePercent_ArcherTower);
                driver.ClickUntil(talents.btnClose, () => !talents.visible);

                driver.StartLevel(1, 3);
                var tower = (ArcherTower)driver.BuildTower(1, first.Grid[0].Id); // the Archer button, second of the bottom bar
                // 30% damage gives DAMAGE × 1.3, and 30% speed shortens the pause between attacks
                // to ATACK_SLEEP × 0.7; warrior and wizard towers made afterwards must apply the
                // same 0.7 factor to their level-one speed.
                Assert.Equal(ArcherTower.DAMAGE * 1.3f, tower.Damage, 3);
                Assert.Equal(ArcherTower.ATACK_SLEEP * 0.7f, tower.AttackSleep, 3);
                Assert.Equal(WarriorTower.ATACK_SLEEP * 0.7f, new WarriorTower(tower.Position).GetLevelUpSpeed(1), 3);
                Assert.Equal(WizardTower.ATACK_SLEEP * 0.7f, new WizardTower(tower.Position).GetLevelUpSpeed(1), 3);
            }
        }

        [Fact]
        public void F1TogglesTheDebugOverlay()
        {
            using (var driver = new GameDriver())
            {
                driver.Press(Keys.F1);
                // The overlay is read through its static Instance; a second press two frames later
                // must hide it again.
                Assert.True(Debug.Instance.visible);
                driver.Frames(2);
                driver.Press(Keys.F1);
                Assert.False(Debug.Instance.visible);
            }
        }
    }
}
