/*
 * Checks that DrawZoom draws world things through the map's scale and offset only inside a level.
 * DrawSquare renders a 4×4 white square at (20, 30) into a black 100×100 target and reads back its
 * pixels, once on the menu and once after starting level 1 at Normal difficulty with a set zoom.
 */
using Daldetia.Classes.Enums;
using Daldetia.Popups;
using Daldetia.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Daldetia.Tests
{
    public class ZoomDrawingTests
    {
        /// <summary>
        /// The target is reset to null before GetData, so the read happens after drawing onto it
        /// has finished; pixels are stored row by row, so pixel (x, y) is at index y × 100 + x.
        /// </summary>
        static Color[] DrawSquare(GraphicsDevice device)
        {
            var square = new Texture2D(device, 4, 4);
            square.SetData(new[] { Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White,
                Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White, Color.White });
            var target = new RenderTarget2D(device, 100, 100);
            device.SetRenderTarget(target);
            device.Clear(Color.Black);
            MainGame.spriteBatch.Begin();
            MainGame.spriteBatch.DrawZoom(square, new Vector2(20, 30), null, Color.White, 0, Vector2.Zero, Vector2.One);
            MainGame.spriteBatch.End();
            device.SetRenderTarget(null);
            var pixels = new Color[100 * 100];
            target.GetData(pixels);
            return pixels;
        }

        [Fact]
        public void WorldThingsAreDrawnThroughTheMapZoomInALevelAndAsGivenElsewhere()
        {
            using (var driver = new GameDriver())
            {
                var pixels = DrawSquare(driver.game.GraphicsDevice);
                // Unzoomed, the square covers x 20–23 and y 30–33, so (21, 31) is white and (25,
                // 31) is black.
                Assert.Equal(Color.White, pixels[31 * 100 + 21]);
                Assert.Equal(Color.Black, pixels[31 * 100 + 25]);

                driver.Click(new Vector2(1024, 800));
                driver.Until(() => driver.Screen is MapScreen);
                var briefing = (LevelDescription)MainGame.popupWindowsManager.Get(typeof(LevelDescription));
                briefing.level = MainGame.levelManager.GetByID(1);
                briefing.Play(GameDifficulty.Normal);
                driver.Until(() => driver.Screen is GameScreen);

                // The asserts fit position × scale + offset: 20 × 2 + 10 = 50 and 30 × 2 + 20 =
                // 80, with the square grown to 8 px, so it covers x 50–57 and y 80–87 and (57, 87)
                // is its last white pixel, while (21, 31) is now black.
                MainGame.world.mapScale = new Vector2(2);
                MainGame.world.mapOffset = new Vector2(10, 20);
                pixels = DrawSquare(driver.game.GraphicsDevice);
                Assert.Equal(Color.White, pixels[87 * 100 + 57]);
                Assert.Equal(Color.Black, pixels[31 * 100 + 21]);
            }
        }
    }
}
