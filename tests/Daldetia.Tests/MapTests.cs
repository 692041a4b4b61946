/*
 * Checks the map screen through GameDriver: its markers and star counter as levels gain stars, the
 * wheel zoom and drag pan, and the briefing popup a marker opens along with its buttons. Private
 * state of MapScreen and Button is read by reflection. One check draws a button into a render
 * target to see where its star icon lands.
 */
using System.Reflection;
using Daldetia.Classes.Enums;
using Daldetia.Popups;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Daldetia.Tests
{
    public class MapTests
    {
        /// <summary>
        /// starsString is the counter text the map draws. It is private, so it is read by
        /// reflection.
        /// </summary>
        static string StarsCounter(MapScreen map)
        {
            return (string)typeof(MapScreen).GetField("starsString", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
        }

        [Fact]
        public void MarkersFollowTheLevelStatusAndBackGoesToTheMainMenu()
        {
            using (var driver = new GameDriver())
            {
                // The counter's maximum is nine stars per level.
                int total = 9 * MainGame.levelManager.levels.Levels.Count;
                driver.OpenMap();
                // With no stars, only the first level has a marker, drawn with the current-level
                // texture.
                Assert.Single(driver.Markers);
                Assert.Contains("levelCurrent", driver.Markers[0].Texture.Name);
                Assert.Equal("0 / " + total, StarsCounter((MapScreen)driver.Screen));

                var first = MainGame.levelManager.GetByID(1);
                first.EasyStars = 1;
                first.HardStars = 2;
                // The back button near the left edge of the full-screen rectangle returns to the
                // main menu, so reopening the map shows the new stars.
                driver.Click(new Vector2(MainGame.fullScreenRectangle.X + 180, 1370), 0);
                driver.Until(() => driver.Screen is MainMenuScreen, 60);

                driver.OpenMap();
                Assert.Equal(2, driver.Markers.Count);
                Assert.Contains("levelFinished2", driver.Markers[0].Texture.Name);
                Assert.Contains("levelCurrent", driver.Markers[1].Texture.Name);
                // The counter sums stars over difficulties: 1 Easy plus 2 Hard gives 3.
                Assert.Equal("3 / " + total, StarsCounter((MapScreen)driver.Screen));
            }
        }

        [Fact]
        public void WheelZoomsWithinTwoStepsOfTheFullMapAndDragPans()
        {
            using (var driver = new GameDriver())
            {
                driver.OpenMap();
                var marker = driver.Markers[0];
                // Marker scale follows the map zoom. One notch adds 0.1, fifty notches stop at 3,
                // and a hundred notches back stop at 1, the full map.
                Assert.Equal(1f, marker.Scale.X, 3);
                driver.Wheel(1);
                Assert.Equal(1.1f, marker.Scale.X, 3);
                driver.Wheel(50);
                Assert.Equal(3f, marker.Scale.X, 3);
                driver.Wheel(-100);
                Assert.Equal(1f, marker.Scale.X, 3);

                driver.Wheel(10);
                Vector2 before = marker.Position;
                // The drag starts on the half of the screen away from the marker.
                var from = new Vector2(before.X < 1024 ? 1500 : 500, 800);
                driver.Drag(from, from + new Vector2(-200, -150));
                // Dragging by (-200, -150) must move the marker by about that much, within 3 units
                // across and 15 down.
                Assert.InRange(marker.Position.X - before.X, -203, -197);
                Assert.InRange(marker.Position.Y - before.Y, -165, -135);
            }
        }

        [Fact]
        public void MarkerOpensItsLevelsBriefingWhoseStarsGrowWithTheirButtonAndHardStartsThatLevelOnHard()
        {
            using (var driver = new GameDriver())
            {
                MainGame.levelManager.GetByID(1).EasyStars = 1;
                driver.OpenMap();
                var briefing = (LevelDescription)MainGame.popupWindowsManager.Get(typeof(LevelDescription));
                // With level 1 starred, the second marker is level 30. ClickUntil stops as soon as
                // the briefing shows.
                driver.ClickUntil(driver.Markers[1], () => briefing.visible);
                Assert.Equal(30, briefing.level.ID);

                driver.Frames(1);
                Button easy = briefing.buttons[3];
                // One pixel of the easy button's star icon, at (1, 1), gives a colour to look for
                // in the drawn button.
                Texture2D stars = GameDriver.Private<Texture2D>(easy, "iconTexture");
                Color[] star = new Color[1], pixels = new Color[2048 * 1536];
                stars.GetData(0, new Rectangle(1, 1, 1, 1), star, 0, 1);
                var device = MainGame.spriteBatch.GraphicsDevice;
                var target = new RenderTarget2D(device, 2048, 1536);
                device.SetRenderTarget(target);
                device.Clear(Color.Transparent);
                // The button is drawn alone at scale 2 into a cleared 2048 by 1536 target, the
                // screen size GameDriver works in.
                easy.Scale = new Vector2(2);
                MainGame.spriteBatch.Begin();
                easy.Draw(new GameTime());
                MainGame.spriteBatch.End();
                device.SetRenderTarget(null);
                target.GetData(pixels);
                // IndexOf finds the first matching pixel in row order. Its x is the remainder and
                // its y the quotient of a division by 2048.
                int topLeft = System.Array.IndexOf(pixels, star[0]);
                Vector2 scaledAroundButton = easy.Position + (easy.iconPosition - easy.Position) * 2;
                // That pixel must lie within 1.5 pixels of the icon position scaled by 2 about the
                // button's position, which shows that the stars grow with their button.
                Assert.True(Vector2.Distance(scaledAroundButton, new Vector2(topLeft % 2048, topLeft / 2048)) < 1.5f);

                // Button 5 is Hard. It hides the briefing and starts its level at that difficulty.
                driver.ClickUntil(briefing.buttons[5], () => driver.Screen is GameScreen);
                Assert.False(briefing.visible);
                Assert.Same(briefing.level, MainGame.world.level);
                Assert.Equal(GameDifficulty.Hard, GameScreen.gameDifficulty);
            }
        }

        [Fact]
        public void BriefingArrowsStayOnALockedLevelAndMoveOnceUnlockedCancelCloses()
        {
            using (var driver = new GameDriver())
            {
                var first = MainGame.levelManager.GetByID(1);
                driver.OpenMap();
                var briefing = (LevelDescription)MainGame.popupWindowsManager.Get(typeof(LevelDescription));
                driver.ClickUntil(driver.Markers[0], () => briefing.visible);
                Assert.Same(first, briefing.level);
                // Button 2 is the arrow toward level 30 here. With level 30 still locked, it
                // leaves the briefing on level 1.
                driver.Click(briefing.buttons[2], 2);
                Assert.Same(first, briefing.level);
                driver.ClickUntil(briefing.btnClose, () => !briefing.visible);

                first.EasyStars = 1;
                driver.ClickUntil(driver.Markers[0], () => briefing.visible);
                // Once level 1 has a star, button 2 moves to level 30 and button 1 moves back to
                // level 1, all without leaving the map.
                driver.ClickUntil(briefing.buttons[2], () => briefing.level.ID == 30);
                driver.ClickUntil(briefing.buttons[1], () => briefing.level == first);
                Assert.IsType<MapScreen>(driver.Screen);
            }
        }
    }
}
