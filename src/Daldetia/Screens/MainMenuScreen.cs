/*
 * Initialize sets the user menu type, starts the menu music, loads the logo and background, and
 * builds four buttons stacked vertically. Their handlers open the map screen, the Bonuses or
 * Heroes popups, or an exit confirmation. Update and Draw forward to the four buttons each frame,
 * and Draw wraps its own Begin and End around them before calling base.Draw. Remove unloads the
 * screen's content manager before the base removal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Managers.Screen;
using Daldetia.Popups;

namespace Daldetia.Screens
{
	public class MainMenuScreen : Screen
	{
		private Sprite logo;
		private Sprite background;

		private Button btnPlay;
		private Button btnBonuses;
		private Button btnHeroes;
		private Button btnExit;

		public override void Initialize()
		{
			base.Initialize();

			MainGame.menu.menuType = Menu.MenuType.UserMenu;
			// PlayMusic ignores a song that is already playing, so coming back to the menu does
			// not restart the theme.
			MainGame.audioManager.PlayMusic("menuTheme", true);

			logo = new Sprite(content.Load<Texture2D>("Textures\\General\\logo"), new Vector2(MainGame.ScreenOrigin.X, 380));
			background = new Sprite(content.Load<Texture2D>("Textures\\MainMenu\\background"), MainGame.ScreenOrigin);

			// The buttons are centred on ScreenOrigin.X and placed 180 units apart.
			btnPlay = CreateButton("Play", 800, PlayClick);
			btnBonuses = CreateButton("Bonuses", 980, BonusesClick);
			btnHeroes = CreateButton("Heroes", 1160, HeroesClick);
			btnExit = CreateButton("Exit", 1340, ExitClick);
		}

		private Button CreateButton(string title, float y, Button.CLick click)
		{
			return new Button(
			MainGame.content.Load<Texture2D>("Textures\\General\\btnBigDefault"),
			MainGame.content.Load<Texture2D>("Textures\\General\\btnBigFocused"),
			null,
			new Vector2(MainGame.ScreenOrigin.X, y),
			null,
			null,
			null,
			null,
			title){ click = click };
		}

		private void PlayClick()
		{
			MainGame.screenManager.ActivateScreenByName(typeof(MapScreen).Name);
		}

		private void BonusesClick()
		{
			MainGame.popupWindowsManager.Show(typeof(Bonuses));
		}

		private void HeroesClick()
		{
			MainGame.popupWindowsManager.Show(typeof(Heroes));
		}

		private void ExitClick()
		{
			// The OK handler is set before Show, so the confirm button calls GameExit.
			MainGame.messageBox.btnOk.click = MainGame.instance.GameExit;
			MainGame.messageBox.Show("Exit", "Do you really want to quit\nthe game?", "...Yep...", "NO-O-O!");
		}

		public override void Remove()
		{
			content.Unload();
			base.Remove();
		}

		public override void Update(GameTime gameTime)
		{
			btnPlay.Update(gameTime);
			btnBonuses.Update(gameTime);
			btnHeroes.Update(gameTime);
			btnExit.Update(gameTime);
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			MainGame.spriteBatch.Begin(matrix: MainGame.matrix);
			// The background is stretched over fullScreenRectangle, and the sprite's own position
			// is ignored.
			MainGame.spriteBatch.Draw(background.Texture, MainGame.fullScreenRectangle, Color.White);
			MainGame.spriteBatch.Draw(logo);

			btnPlay.Draw(gameTime);
			btnBonuses.Draw(gameTime);
			btnHeroes.Draw(gameTime);
			btnExit.Draw(gameTime);
			MainGame.spriteBatch.End();

			base.Draw(gameTime);
		}
	}
}
