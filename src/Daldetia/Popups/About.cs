/*
 * Shows a credits popup: each frame it updates the popup's buttons, then draws a fixed block of
 * bordered text lines placed relative to the popup origin. Show gives the popup its own content
 * manager, built on the main game's service provider with root "Content". Hide unloads that
 * manager only while the popup is flagged visible, then hands control to the base hide. The
 * content field stays null until Show has run, so Show must come before any Hide that finds the
 * popup visible.
 */
namespace Daldetia.Popups
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;

	/// <summary>
	/// About description
	/// </summary>
	public class About : Popup
	{
		/// <summary>
		/// The content manager
		/// </summary>
		private ContentManager content;

		/// <summary>
		/// Initializes a new instance of the <see cref="Daldetia.Popups.About"/> class.
		/// </summary>
		public About() : base("About", null)
		{ 
		}
			
		/// <summary>
		/// Show about list window.
		/// </summary>
		public override void Show()
		{
			// A new manager is created on every Show, so assets loaded through it are kept apart
			// from the main game's manager and are released together by the Unload in Hide.
			content = new ContentManager(MainGame.content.ServiceProvider, "Content");
			base.Show();
		}

		/// <summary>
		/// Hide about list window.
		/// </summary>
		public override void Hide()
		{
			// Unload runs only while the popup is flagged visible; the base hide below runs
			// whether or not it was.
			if (this.visible)
			{
				content.Unload();
			}

			base.Hide();
		}

		/// <summary>
		/// Updates the about list popup.
		/// </summary>
		/// <param name="gameTime">
		/// Gets a <see cref="Microsoft.Xna.Framework.GameTime"/> snapshot of timing values for all game components.
		/// </param>
		public override void Update(GameTime gameTime)
		{
			// Buttons are updated before the base update, so any base logic runs after every
			// button has handled this frame.
			foreach (var btn in this.buttons)
			{
				btn.Update(gameTime);
			}

			base.Update(gameTime);
		}

		/// <summary>
		/// Draws the about list popup sub layer.
		/// </summary>
		/// <param name="gameTime">
		/// Gets a <see cref="Microsoft.Xna.Framework.GameTime"/> snapshot of timing values for all game components.
		/// </param>
		public override void DrawSubLayer(GameTime gameTime)
		{
			// Anchor for every line. Left-column headings sit at spot.X - 650 (Origin.X - 530),
			// with their entries indented 60 px at spot.X - 590; the right column uses -10 and
			// +50, the same 60 px indent. Inside a section lines are 40 px apart, and a new
			// section starts 60 px below the previous line; for example the first heading at
			// spot.Y - 460 lands at Origin.Y - 360.
			var spot = this.Origin + new Vector2(120, 100);

			// Every call passes the same font, the 60% black colour, the same trailing arguments
			// and the bordered style; headings use Wheat and entries White, so only the text, fill
			// colour and position change from line to line.
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Development",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y - 460),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Dorrolix  Software  Development  sro",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y - 420),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);

			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Producers",	
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y - 360),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);

			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Taylor  Gray  &  Morgan  Gray",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y - 320),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Director",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y - 260),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Alex  Brown",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y - 220),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			// The right column starts at the same height as the third left section (spot.Y - 260),
			// so from here both columns share their rows.
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Programmer",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 10, spot.Y - 260),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Sam  White",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X + 50, spot.Y - 220),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);

			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Music  by",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y - 160),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Jordan  Black",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y - 120),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);

			// A second entry under the same heading, 40 px below the previous one and at the same
			// indent.
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"www.composer.example",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y - 80),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);

			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Copywriters",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 10, spot.Y - 160),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Alex  Brown",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X + 50, spot.Y - 120),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Chris  Green",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X + 50, spot.Y - 80),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			// Back in the left column, 60 px below spot.Y - 80, the lowest line drawn in either
			// column above.
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Designer",
				Color.Black * 0.6f,
				Color.Wheat,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y - 20),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Chris  Green",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 590, spot.Y + 20),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			// The closing lines are flush with the left headings at spot.X - 650 rather than
			// indented, with a 60 px gap above them and 40 px between them.
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Copyright  (c)  2015  Dorrolix  Gaming  Entertaiment  Ltd.",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y + 80),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"By  the  order  of  Dorrolix  Gaming  Entertaiment  Ltd.",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y + 120),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
			
			MainGame.spriteBatch.DrawTextLine(
				MainGame.bronicMediumFont,
				"Exclusive  distribution:  Dorrolix  Software  Distribution",
				Color.Black * 0.6f,
				Color.White,
				Vector2.One,
				0f,
				new Vector2(spot.X - 650, spot.Y + 160),
				Vector2.Zero,
				SpriteBatchExtension.TextStyle.Bordered);
		}
	}
}
