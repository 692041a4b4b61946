/*
 * Runs one level. Initialize builds the shared World from Level and starts its music, then Update
 * advances and Draw renders that World each frame. Once Remove sets isRemoved, both return at
 * once. The gamepad Back button opens a quit prompt whose OK returns to the map screen.
 */
using System.Collections.Generic;
using Daldetia.Classes;
using Daldetia.Managers.Input;
using Daldetia.Managers.Levels;
using Daldetia.Managers.Screen;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Daldetia.Classes.Enums;

namespace Daldetia.Screens
{
	public class GameScreen : Screen
	{
		private Level level;
		private bool isRemoved;
		public static GameDifficulty gameDifficulty = GameDifficulty.Normal;
		public static int gameSpeed = 1;
		public override bool ShowSetScreen { get { return true; } }

		public Level Level
		{
			// When no level was assigned, this falls back to level 1.
			get
			{
				if (level == null)
					level = MainGame.levelManager.GetByID(1);
				return level;
			}
			set
			{
				// Assigning a level records its current Stars as PreviousStars at that moment.
				level = value;
				level.PreviousStars = level.Stars;
			}
		}

		public override void Initialize()
		{
			base.Initialize();
			MainGame.menu.menuType = Menu.MenuType.UserMenu;
			MainGame.world = new World(Level, content);
			MainGame.audioManager.PlayMusic(string.IsNullOrEmpty(Level.Music) ? "gameTheme" : Level.Music);
			isRemoved = false;
		}

		public override void Remove()
		{
			isRemoved = true;
			base.Remove();
		}

		private void ExitLevel()
		{
			MainGame.messageBox.Hide();
			MainGame.screenManager.ActivateScreenByName(typeof(MapScreen).Name);
		}

		private void ExitClick()
		{
			// The message box is shared, so its OK handler must point here before Show.
			MainGame.messageBox.btnOk.click = ExitLevel;
			MainGame.messageBox.Show("Quit", "Do you really want to quit\nto map?", "...Yep...", "NO-O-O!");
		}

		public override void Update(GameTime gameTime)
		{
			if (isRemoved) return;
			// This is checked every frame, so holding Back calls ExitClick again on each frame.
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
			{
				ExitClick();
			}

			MainGame.world.Update(gameTime);
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			if (isRemoved) return;
			MainGame.spriteBatch.Begin(matrix: MainGame.matrix);
			MainGame.world.Draw(gameTime);
			MainGame.spriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
