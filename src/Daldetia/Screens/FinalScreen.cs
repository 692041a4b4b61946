/*
 * Shows the closing screen of the game. Initialize loads the background, logo and title textures,
 * measures the two text lines and builds the buttons. Update then pulses the title scale, and Draw
 * renders everything in one sprite batch pass. Clicking Continue hands control to the main menu
 * screen by its type name, and Remove unloads this screen's content manager.
 */
using Microsoft.Xna.Framework;
using Daldetia.Classes.Effects;
using Daldetia.Managers.Input;
using Daldetia.Managers.Screen;

namespace Daldetia.Screens
{
	public class FinalScreen : Screen
	{
		private Sprite logo;
		private Sprite background;
		private Sprite title;

		private JumpScaleEffect jumpEffectTitle;
		private string titleTHEEND = "THE END";
		private string titleTHANKYOU = "Thank you for playing!";
		private Vector2 titleTHEENDOrigin;
		private Vector2 titleTHANKYOUOrigin;

		private Button btnContinue;
		private Button btnBack;

		private Vector2 btnScale = new Vector2(1.5f);

		public override void Initialize()
		{
			base.Initialize();

			MainGame.menu.menuType = Menu.MenuType.None;
			MainGame.audioManager.PlayMusic("menuTheme", true);

			//texture
			logo = new Sprite(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\logo"), new Vector2(MainGame.fullScreenRectangle.X + 110, 110))
			{

				Scale = new Vector2(.50f)
			};

			title = new Sprite(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\demon"), new Vector2(MainGame.ScreenOrigin.X, 600)) 
			{
				Scale = new Vector2(2.2f)
			};

			// The title pulses between its starting scale of 2.2 and 2.22, which is that scale
			// plus 0.02 on each axis.
			jumpEffectTitle = new JumpScaleEffect(title.Scale, title.Scale + new Vector2(.02f));
			// Half the measured string size is used as the draw origin, so each line is centred on
			// the position given in Draw.
			titleTHEENDOrigin = MainGame.bronicFont.MeasureString(titleTHEEND) / 2;
			titleTHANKYOUOrigin = MainGame.bronicFont.MeasureString(titleTHANKYOU) / 2;
			background = new Sprite(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\MainMenu\\background"), MainGame.ScreenOrigin);

			//buttons
			btnBack = new Button(
			MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\btnArrowDefault"),
			MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\btnArrowFocused"),
			null,
			new Vector2(MainGame.fullScreenRectangle.X + 180, 1370),
			null,
			null,
			null,
			null,
			"Back",
			null,
			true,
			true,
			btnScale){ click = ContinueClick };

			// Button textures come from MainGame.content, while the sprites above load through the
			// screen's own content field.
			btnContinue = new Button(
			MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\btnBigDefault"),
			MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\btnBigFocused"),
			null,
			new Vector2(MainGame.ScreenOrigin.X, 1390),
			null,
			null,
			null,
			null,
			"Continue",
			null,
			true,
			true,
			btnScale
			){ click = ContinueClick };
		}

		private void ContinueClick()
		{
			// The screen name comes from typeof, so it stays in step if MainMenuScreen is renamed.
			MainGame.screenManager.ActivateScreenByName(typeof(MainMenuScreen).Name);
		}

		public override void Remove()
		{
			// Unloads what was loaded through this screen's content before the base removal runs.
			content.Unload();
			base.Remove();
		}

		public override void Update(GameTime gameTime)
		{
			btnContinue.Update(gameTime);
			// Scale is read from the effect every frame, and once the effect reports finished, Run
			// restarts it, so the pulse repeats while the screen is active.
			title.Scale = jumpEffectTitle.Update(gameTime);
			if (jumpEffectTitle.Finished())
			{
				jumpEffectTitle.Run(.02f, true);
			}
			base.Update(gameTime);
		}
		public override void Draw(GameTime gameTime)
		{
			MainGame.spriteBatch.Begin(matrix: MainGame.matrix);
			MainGame.spriteBatch.Draw(background.Texture, MainGame.fullScreenRectangle, Microsoft.Xna.Framework.Color.White);
			
			// The shadow is drawn first, offset by -10 and 20, so the title drawn next covers it.
			MainGame.spriteBatch.DrawShadow(title, MainGame.ShadowColor, -10, 20);
			MainGame.spriteBatch.Draw(title);

			// "THE END" sits 200 units below the screen origin at scale 2. The thank-you line sits
			// 100 units further down at scale 1, and both are bordered.
			MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, titleTHEEND, Color.Black, Color.White, new Vector2(2), 0, MainGame.ScreenOrigin + new Vector2(0, 200), titleTHEENDOrigin, SpriteBatchExtension.TextStyle.Bordered);

			MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, titleTHANKYOU, Color.Black, MainGame.ActiveTextColor, Vector2.One, 0, MainGame.ScreenOrigin + new Vector2(0, 300), titleTHANKYOUOrigin, SpriteBatchExtension.TextStyle.Bordered);

			btnContinue.Draw(gameTime);
			
			// The logo is drawn last, so it appears above everything else in the batch.
			MainGame.spriteBatch.Draw(logo);
			MainGame.spriteBatch.End();

			base.Draw(gameTime);
		}
	}
}
