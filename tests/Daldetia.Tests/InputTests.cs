/*
 * Unit checks of InputManager through ScriptedInput, without booting the game. Each Frame hands it
 * one mouse and keyboard state and runs one Update, and each check then reads the derived points,
 * click and key edges, wheel zoom and focus flag. MainGame.scale is passed to the base
 * constructor, so Input sets the statics before building the input.
 */
using Daldetia.Managers.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Daldetia.Tests
{
    public class InputTests
    {
        static ScriptedInput Input(Vector2 scale, Vector2 mouseOffset)
        {
            MainGame.scale = scale;
            MainGame.mouseOffset = mouseOffset;
            return new ScriptedInput();
        }

        /// <summary>
        /// wheel is the absolute ScrollWheelValue, not a change. Only the left button can be down.
        /// </summary>
        static void Frame(ScriptedInput input, int x, int y, bool down, int wheel = 0, params Keys[] keys)
        {
            input.mouse = new MouseState(x, y, wheel, down ? ButtonState.Pressed : ButtonState.Released,
                ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            input.keyboard = new KeyboardState(keys);
            input.Update(new GameTime());
        }

        [Fact]
        public void PointsAreRawScreenOrWorldAsTheFactorsSayAtTheCall()
        {
            var input = Input(new Vector2(0.5f), new Vector2(100, 0));
            Frame(input, 300, 200, true);
            Frame(input, 500, 400, true);

            // GetPoint gives the raw position of the last frame. GetPointToScreen and the start
            // point go through the scale and offset factors.
            Assert.Equal(new Vector2(500, 400), input.GetPoint());
            Assert.Equal(new Vector2(900, 800), input.GetPointToScreen());
            Assert.Equal(new Vector2(500, 400), input.MouseButtonStartPoint(MouseButtons.Left));

            // Changing the factors after the frames changes what both methods return, so the
            // factors are applied when a point is read, not when the frame is stored.
            input.scaleFactor = new Vector2(2);
            input.offsetFactor = new Vector2(100, 200);
            Assert.Equal(new Vector2(400, 300), input.GetPointToScreen());
            Assert.Equal(new Vector2(200, 100), input.MouseButtonStartPoint(MouseButtons.Left));
        }

        [Fact]
        public void AClickIsTheReleaseFrameOnlyAndClearDropsIt()
        {
            var input = Input(Vector2.One, Vector2.Zero);
            Frame(input, 10, 10, true);
            Assert.True(input.MouseButtonIsDown(MouseButtons.Left));
            // Holding the button down is not yet a click.
            Assert.False(input.MouseButtonWasClicked(MouseButtons.Left));

            Frame(input, 20, 20, false);
            Assert.True(input.MouseButtonIsUp(MouseButtons.Left));
            // The click is reported on the frame the button comes up. The start point stays where
            // the button went down, not where it came up.
            Assert.True(input.MouseButtonWasClicked(MouseButtons.Left));
            Assert.Equal(new Vector2(10, 10), input.MouseButtonStartPoint(MouseButtons.Left));
            // Clear drops the pending click but keeps the start point.
            input.Clear();
            Assert.False(input.MouseButtonWasClicked(MouseButtons.Left));
            Assert.Equal(new Vector2(10, 10), input.MouseButtonStartPoint(MouseButtons.Left));

            Frame(input, 20, 20, true);
            Frame(input, 20, 20, false);
            Frame(input, 20, 20, false);
            // After a new press and release, a second up frame no longer counts as a click.
            Assert.False(input.MouseButtonWasClicked(MouseButtons.Left));
        }

        [Fact]
        public void KeysHaveAPressEdgeAndAReleaseEdge()
        {
            var input = Input(Vector2.One, Vector2.Zero);
            Frame(input, 0, 0, false, 0, Keys.W);
            // W is held over two frames. The press edge shows on the first frame only, and the
            // release edge shows on the frame where W is gone.
            Assert.True(input.KeyWasPressed(Keys.W));
            Assert.False(input.KeyWasReleased(Keys.W));

            Frame(input, 0, 0, false, 0, Keys.W);
            Assert.False(input.KeyWasPressed(Keys.W));

            Frame(input, 0, 0, false);
            Assert.True(input.KeyWasReleased(Keys.W));
        }

        [Fact]
        public void TheWheelZoomsByItsChangeInTheFrame()
        {
            var input = Input(Vector2.One, Vector2.Zero);
            Frame(input, 0, 0, false, 0);
            Frame(input, 0, 0, false, 240);
            // The wheel value goes from 0 to 240, two notches of 120 as GameDriver counts them,
            // and gives a zoom of 0.2. An unchanged value on the next frame gives no zoom.
            Assert.Equal(new Vector2(0.2f), input.GetZoom());

            Frame(input, 0, 0, false, 240);
            Assert.Equal(Vector2.Zero, input.GetZoom());
        }

        [Fact]
        public void EachFrameLetsASpriteTakeTheFocusAgain()
        {
            // Update resets SpriteExtension.catchFocus to false, so a sprite can take the focus
            // again in the next frame.
            SpriteExtension.catchFocus = true;
            Frame(Input(Vector2.One, Vector2.Zero), 0, 0, false);
            Assert.False(SpriteExtension.catchFocus);
        }
    }
}
