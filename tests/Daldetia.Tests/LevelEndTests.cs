/*
 * Plays levels through GameDriver to their end and checks what the end does: stars for the lives
 * left, the save file, unlocking, and which screen the end popup's centre click leads to. A win is
 * forced by marking the waves finished. A defeat is forced by setting a boss walking 20 units
 * short of path point 8.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Daldetia.Classes;
using Daldetia.Classes.Enums;
using Daldetia.Managers.Levels;
using Daldetia.Screens;
using Daldetia.Screens.Map;
using Microsoft.Xna.Framework;
using Xunit;

namespace Daldetia.Tests
{
    public class LevelEndTests
    {
        static void WinAndWaitForTheEnd(GameDriver driver)
        {
            // With the waves marked finished, the world reaches Finished as a win. The two frames
            // after it let the finished state be handled before stars or screens are read.
            MainGame.world.waveManager.IsWavesFinish = true;
            driver.Until(() => MainGame.world.gameStatus == World.GameStatus.Finished);
            driver.Frames(2);
        }

        [Fact]
        public void AWinWithNoLivesLostGivesThreeStarsThatAreSavedAndUnlocksTheNextLevel()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                // Level 30 starts locked in a fresh save folder.
                Assert.Equal(LevelStatus.Disabled, MainGame.levelManager.GetByID(30).Status());

                WinAndWaitForTheEnd(driver);
                // StartLevel defaults to button 4, Normal, so the three stars land in NormalStars.
                Assert.Equal(3, MainGame.levelManager.GetByID(1).NormalStars);
                using (var file = File.OpenRead(driver.SaveFile))
                {
                    // The save file is read back with XmlSerializer to show the stars were written
                    // to disk as well as kept in memory.
                    var saved = (Storage.GameStatus)new XmlSerializer(typeof(Storage.GameStatus)).Deserialize(file);
                    Assert.Contains(saved.LevelStatuses, level => level.ID == 1 && level.NormalStars == 3);
                }

                driver.Click(new Vector2(1024, 768));
                driver.Until(() => driver.Screen is MapScreen);
                // Level 30 is the level this win unlocks, so the map now shows two markers.
                Assert.Equal(LevelStatus.Current, MainGame.levelManager.GetByID(30).Status());
                Assert.Equal(2, GameDriver.Private<List<MapLevel>>(driver.Screen, "levels").Count);
            }
        }

        [Fact]
        public void StarsFollowTheLivesLeftAndOnlyABetterResultIsKept()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(1);
                Level level = MainGame.world.level;
                // Each entry holds a difficulty, the lives set before the win, and the stars that
                // difficulty must hold afterwards.
                var tries = new[]
                {
                    (GameDifficulty.Easy, 29, 2), (GameDifficulty.Normal, 20, 2), (GameDifficulty.Hard, 19, 1),
                    (GameDifficulty.Survival, 1, 1), (GameDifficulty.Easy, 1, 2),
                };
                foreach (var (difficulty, lives, stars) in tries)
                {
                    GameScreen.gameDifficulty = difficulty;
                    // A new World on the same Level object starts each try afresh. The Level's
                    // star fields carry over from try to try.
                    MainGame.world = new World(level, driver.Screen.content);
                    MainGame.world.Lives = lives;
                    WinAndWaitForTheEnd(driver);
                    var kept = new Dictionary<GameDifficulty, int>
                    {
                        { GameDifficulty.Easy, level.EasyStars }, { GameDifficulty.Normal, level.NormalStars },
                        { GameDifficulty.Hard, level.HardStars }, { GameDifficulty.Survival, level.SurvivalStars },
                    };
                    // The last try, Easy with 1 life, still expects 2, because the earlier Easy
                    // result is kept rather than lowered.
                    Assert.Equal(stars, kept[difficulty]);
                }
            }
        }

        [Fact]
        public void LosingAllLivesIsADefeatWithoutStarsThatLeadsBackToTheMap()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(30);
                var path = MainGame.world.pathManager.Path;
                // The boss starts 20 units short of point 8 on the way from point 7. Within 300
                // frames the lives must be down to 0.
                GameDriver.Enemy(EnemyUnitTypes.BossSkeleton, 7, Vector2.Distance(path[7].Position, path[8].Position) - 20);

                driver.Until(() => MainGame.world.gameStatus == World.GameStatus.Finished, 300);
                Assert.Equal(0, MainGame.world.Lives);
                driver.Frames(2);
                // Once the end is handled, a defeat leaves the level without stars.
                Assert.Equal(0, MainGame.world.level.Stars);

                driver.Click(new Vector2(1024, 768));
                driver.Until(() => driver.Screen is MapScreen);
            }
        }

        [Fact]
        public void TheFirstWinOfTheLastLevelShowsTheFinalScreenWhoseContinueGoesToTheMainMenu()
        {
            using (var driver = new GameDriver())
            {
                driver.StartLevel(30);
                WinAndWaitForTheEnd(driver);
                driver.Click(new Vector2(1024, 768));
                // With no stars before, this win of level 30 leads to FinalScreen, whose Continue
                // at (1024, 1390) goes to the main menu.
                driver.Until(() => driver.Screen is FinalScreen);

                driver.Click(new Vector2(1024, 1390));
                driver.Until(() => driver.Screen is MainMenuScreen);
            }
        }

        [Fact]
        public void AnotherWinOfTheLastLevelGoesBackToTheMap()
        {
            using (var driver = new GameDriver())
            {
                // One Easy star before the start makes this win not the first, so the end leads
                // back to the map.
                MainGame.levelManager.GetByID(30).EasyStars = 1;
                driver.StartLevel(30);
                WinAndWaitForTheEnd(driver);
                driver.Click(new Vector2(1024, 768));
                driver.Until(() => driver.Screen is MapScreen);
            }
        }
    }
}
