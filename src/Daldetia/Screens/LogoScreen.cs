/*
 * Shows the logo with a zoom effect built from scales 1 and 2. It switches to the main menu after
 * five seconds, or as soon as the player clicks or releases Escape or Enter.
 */
using Daldetia.Classes.Effects;
using Daldetia.Components;
using System.Timers;
using Daldetia.Managers.Input;
using Daldetia.Managers.Screen;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace Daldetia.Screens
{
	public class LogoScreen : Screen
	{
		private Sprite logoSprite;
		private Timer timer;
		private ZoomEffect zoomEffect;
		private bool elapsed;

		public override void Initialize()
		{
			base.Initialize();

			MainGame.audioManager.PlayMusic("menuTheme");
			MainGame.menu.menuType = Menu.MenuType.None;
			logoSprite = new Sprite(content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\logo"), MainGame.ScreenOrigin);
			base.Initialize();
			zoomEffect = new ZoomEffect(new Vector2(1f), new Vector2(2f));

			timer = new Timer();
			timer.Interval = 5000;
			timer.Elapsed += timer_Elapsed;
			timer.Start();
			zoomEffect.Run(0.1f, true);
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler only stops
		/// the timer and sets a flag; the screen switch itself happens in Update.
		/// </summary>
		void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			timer.Stop();
			elapsed = true;
		}
		//пропуск загрузки
		public override void Update(GameTime gameTime)
		{
			if (MainGame.inputManager.MouseButtonWasClicked(MouseButtons.Left)|| MainGame.inputManager.KeyWasReleased(Keys.Escape)|| MainGame.inputManager.KeyWasReleased(Keys.Enter))
			{
				// This reuses the timer handler to skip the wait, passing nulls because its
				// arguments are unused.
				timer_Elapsed(null,null);
			}
			if (elapsed)
			{
				MainGame.screenManager.ActivateScreenByName(typeof(MainMenuScreen).Name);
			}
			logoSprite.Scale = zoomEffect.Update(gameTime);
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			MainGame.spriteBatch.Begin(matrix: MainGame.matrix);
			MainGame.spriteBatch.Draw(logoSprite);
			MainGame.spriteBatch.End();
			base.Draw(gameTime);
		}
	}
}
