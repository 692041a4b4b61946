/*
 * Holds named screens, tracks the active one and switches between them, either at once or through
 * a transition in which two halves of a loading window close over the view, the swap happens, and
 * the halves open again. Update moves the halves and performs the deferred swap, while Draw
 * signals that the halves have closed, so both must run each frame for a transition to finish.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Managers.Screen
{
	public class ScreenManager
	{
		public Sprite leftScreenSprite, rightScreenSprite;
		public float setscreenPos = MainGame.fullScreenRectangle.Width / 2;
		public Boolean showSetScreen;

		private List<Screen> screens = new List<Screen>();
		private Screen activeScreen;
		private int increment = 20;
		/// <summary>
		/// 1 while the halves close (offset shrinking), -1 while they open.
		/// </summary>
		private int direction = 1;
		private Boolean showSetScreenEnable = true;
		/// <summary>
		/// Offsets of each half from the screen center in unscaled sprite units: centerSetScreen is
		/// the fully closed position and hideSetScreen the fully open one.
		/// </summary>
		private float centerSetScreen, hideSetScreen;
		private Screen nextScreen;
		private int offset;
		/// <summary>
		/// Milliseconds the closed halves hold after the swap before opening.
		/// </summary>
		private double sleep;
		private Boolean changeScreen;

		public ScreenManager()
		{
			leftScreenSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\General\\loading_win_left"));
			rightScreenSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\General\\loading_win_right"));
			// Both halves use the left sprite's scale and dimensions, so they move symmetrically
			// about ScreenOrigin.X.
			leftScreenSprite.Scale = new Vector2(MainGame.ScreenOrigin.Y / leftScreenSprite.Origin.Y);
			rightScreenSprite.Scale = new Vector2(MainGame.ScreenOrigin.Y / leftScreenSprite.Origin.Y);
			centerSetScreen = leftScreenSprite.Origin.X;
			hideSetScreen = centerSetScreen + leftScreenSprite.Size.X;
			leftScreenSprite.Position = new Vector2(MainGame.ScreenOrigin.X - hideSetScreen * leftScreenSprite.Scale.X, MainGame.ScreenOrigin.Y);
			rightScreenSprite.Position = new Vector2(MainGame.ScreenOrigin.X + hideSetScreen * leftScreenSprite.Scale.X, MainGame.ScreenOrigin.Y);
		}

		public void AddScreen(Screen screen)
		{
			foreach (Screen scr in screens)
			{
				// A screen whose Name is already registered is ignored, keeping the first one.
				if (scr.Name == screen.Name)
				{
					return;
				}
			}

			screens.Add(screen);
		}

		public Screen GetCurrentScreen()
		{
			return activeScreen;
		}

		public int GetScreensCount()
		{
			return screens.Count;
		}

		public Screen GetScreenByIndex(int index)
		{
			return screens[index];
		}

		public Screen GetScreenByName(string name)
		{
			foreach (Screen scr in screens)
			{
				if (scr.Name == name)
				{
					return scr;
				}
			}

			return null;
		}

		public void ActivateScreen(Screen screen)
		{
			ActiveScreenInitialize(screen);
		}

		public void ActivateScreenByIndex(int index)
		{
			ActiveScreenInitialize(GetScreenByIndex(index));
		}

		public void ActivateScreenByName(string name)
		{
			ActiveScreenInitialize(GetScreenByName(name));
		}

		public void ActivatePreviousScreen()
		{
			// Requires an active screen; a null PrevSceen does nothing.
			ActiveScreenInitialize(activeScreen.PrevSceen);
		}

		public void Initialize()
		{
			if (activeScreen == null && screens.Count > 0)
			{
				ActiveScreenInitialize(screens[0]);
			}
		}

		private void ActiveScreenRemove()
		{
			if (activeScreen != null)
			{
				activeScreen.Remove();
			}
		}

		private void ActiveScreenInitialize(Screen screen)
		{
			if (screen != null)
			{				
				// With a screen already active and a target asking for the transition, the swap is
				// deferred: the halves start fully open and begin closing.
				if (showSetScreenEnable && activeScreen != null && screen.ShowSetScreen)
				{
					nextScreen = screen;
					showSetScreen = true;
					offset = (int)hideSetScreen;
					direction = 1;
					changeScreen = false;
					sleep = 0;
					return;
				}

				// PrevSceen is set only on the first activation, so later activations keep the
				// screen it was first entered from.
				if (screen.PrevSceen == null)
				{
					screen.PrevSceen = activeScreen;
				}
				ActiveScreenRemove();
				screen.Initialize();
				activeScreen = screen;
			}
		}

		public void Update(GameTime gameTime)
		{
			var delta = (float)gameTime.ElapsedGameTime.TotalSeconds;

			if (showSetScreenEnable && showSetScreen && sleep <= 0)
			{
				// Opening has reached the fully open position, so the transition ends.
				if (offset >= hideSetScreen && direction < 0)
				{
					showSetScreen = false;
				}
				else if (direction > 0 && changeScreen)
				{
					direction = -1;
					ActiveScreenRemove();
					if (nextScreen.PrevSceen == null)
					{
						nextScreen.PrevSceen = activeScreen;
					}
					nextScreen.Initialize();
					nextScreen.Update(gameTime);
					activeScreen = nextScreen;
					changeScreen = false;
					// Holds the halves closed for one second while the new screen starts.
					sleep = 1000;
				}
				else
				{
					// Truncated to whole units: at 60 frames per second delta is about 0.0167,
					// giving 20 × 1.67 ≈ 33 units per frame toward the center while closing.
					var offsetStep = (int)(increment * direction * (delta * 100f));
					var newOffset = offset - offsetStep;
					// Clamping makes the halves stop exactly at the closed and open positions
					// instead of overshooting.
					Boolean isLeftLess = newOffset < centerSetScreen;
					Boolean isRightGreater = newOffset > hideSetScreen;
					if (isLeftLess)
					{
						offset = (int)centerSetScreen;
					}
					else if (isRightGreater)
					{
						offset = (int)hideSetScreen;
					}
					else
					{
						offset = newOffset;
					}
					leftScreenSprite.Position = new Vector2(MainGame.ScreenOrigin.X - offset * leftScreenSprite.Scale.X, leftScreenSprite.Position.Y);
					rightScreenSprite.Position = new Vector2(MainGame.ScreenOrigin.X + offset * leftScreenSprite.Scale.X, rightScreenSprite.Position.Y);
				}
			}

			if (sleep > 0)
			{
				sleep -= gameTime.ElapsedGameTime.TotalMilliseconds;
			}

			if (activeScreen != null)
			{
				activeScreen.Update(gameTime);
			}
		}

		public void Draw(GameTime gameTime)
		{
			if (activeScreen != null)
			{
				activeScreen.Draw(gameTime);
			}

			// Raised here rather than in Update, so the swap happens on the Update after a Draw in
			// which the halves were fully closed.
			if (showSetScreen && offset == centerSetScreen && direction > 0)
			{
				changeScreen = true;
			}
		}

		public void DrawSetScreen(GameTime gameTime)
		{				
			if (showSetScreen)
			{
				MainGame.spriteBatch.Draw(leftScreenSprite, 0, 0);
				MainGame.spriteBatch.Draw(rightScreenSprite, 0, 0);
			}
		}
	}
}
