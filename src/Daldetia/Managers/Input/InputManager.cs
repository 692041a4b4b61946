/*
 * The mouse and keyboard states of this frame and the previous one are kept so that presses,
 * releases and clicks show as edges. Update must run once per frame before any query. Clear copies
 * the current state into the previous one, so no edge is reported until the input changes again.
 * The left button's press point is stored on its first down frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Daldetia.Managers.Input
{
	public enum MouseButtons
	{
		Left
	}

	/// <summary>
	/// Mouse (the finger), wheel (the pinch) and keyboard of one frame.
	/// Points are back-buffer pixels (GetPoint), the 2048x1536 screen space, or world space while
	/// scaleFactor and offsetFactor are set.
	/// </summary>
	public class InputManager
	{
		public Vector2 scaleFactor = Vector2.One;
		public Vector2 offsetFactor = Vector2.Zero;

		Vector2 scale;
		MouseState mouse, previousMouse;
		KeyboardState keyboard, previousKeyboard;
		Vector2 startPoint;
		int wheelDelta;

		public InputManager(Vector2 scale)
		{
			this.scale = scale;
		}

		public virtual void Update(GameTime gameTime)
		{
			Update(Mouse.GetState(), Keyboard.GetState());
		}

		protected void Update(MouseState mouseState, KeyboardState keyboardState)
		{
			// This flag is reset once per frame, before anything can set it again.
			SpriteExtension.catchFocus = false;

			previousMouse = mouse;
			previousKeyboard = keyboard;
			mouse = mouseState;
			keyboard = keyboardState;

			// On the first frame previousMouse is a default state, so the delta equals the
			// absolute wheel value.
			wheelDelta = mouse.ScrollWheelValue - previousMouse.ScrollWheelValue;
			if (MouseButtonIsDown(MouseButtons.Left) && previousMouse.LeftButton == ButtonState.Released)
			{
				startPoint = GetPoint();
			}
		}

		public void Clear()
		{
			previousMouse = mouse;
			previousKeyboard = keyboard;
		}

		public bool KeyWasPressed(Keys key)
		{
			return keyboard.IsKeyDown(key) && previousKeyboard.IsKeyUp(key);
		}

		public bool KeyWasReleased(Keys key)
		{
			return keyboard.IsKeyUp(key) && previousKeyboard.IsKeyDown(key);
		}

		public bool MouseButtonIsDown(MouseButtons button)
		{
			// Only the left button is read; MouseButtons has no other value.
			return mouse.LeftButton == ButtonState.Pressed;
		}

		public bool MouseButtonIsUp(MouseButtons button)
		{
			return !MouseButtonIsDown(button);
		}

		public bool MouseButtonWasClicked(MouseButtons button)
		{
			// A click is a release this frame after a press in the previous frame.
			return MouseButtonIsUp(button) && previousMouse.LeftButton == ButtonState.Pressed;
		}

		public Vector2 MouseButtonStartPoint(MouseButtons button)
		{
			return ToScreen(startPoint);
		}

		public Vector2 GetPoint()
		{
			return new Vector2(mouse.X, mouse.Y);
		}

		public Vector2 GetPointToScreen()
		{
			return ToScreen(GetPoint());
		}

		/// <summary>
		/// The change of scale that the wheel asks for in this frame.
		/// </summary>
		public Vector2 GetZoom()
		{
			// A wheel change of 120 gives (0.1, 0.1).
			return new Vector2(wheelDelta / 1200f);
		}

		Vector2 ToScreen(Vector2 point)
		{
			// Worked example: point (400,300) with scale 2, zero mouseOffset, offsetFactor (100,0)
			// and scaleFactor 1.5 becomes (200,150), then (100,150), then about (66.7,100).
			return (point / scale - MainGame.mouseOffset - offsetFactor) / scaleFactor;
		}
	}
}
