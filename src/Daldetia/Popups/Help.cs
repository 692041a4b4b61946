namespace Daldetia.Popups
{
	using System;
	using System.Collections.Generic;

	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;

	/// <summary>
	/// Help.
	/// </summary>
	public class Help : Popup
	{		
		/// <summary>
		/// The scale.
		/// </summary>
		private static Vector2 pageScale = new Vector2(2f, 2f);

		/// <summary>
		/// The y offset.
		/// </summary>
		private int yOffset = 15;

		/// <summary>
		/// The size of the page.
		/// </summary>
		private Vector2 pageSize = Vector2.Zero;

		/// <summary>
		/// The origin of the page.
		/// </summary>
		private Vector2 pageOrigin = Vector2.Zero;

		/// <summary>
		/// The daemon pages count.
		/// </summary>
		private const int daemonPages = 66;

		/// <summary>
		/// The humans pages count.
		/// </summary>
		private const int humansPages = 30;

		/// <summary>
		/// The chapters pages count.
		/// </summary>
		private const int vehiPages = 14;

		/// <summary>
		/// The help pages count.
		/// </summary>
		private const int helpPages = 6;

		/// <summary>
		/// The back button.
		/// </summary>
		private Button btnBack;

		/// <summary>
		/// The next button.
		/// </summary>
		private Button btnNext;

		/// <summary>
		/// The close book button.
		/// </summary>
		private Button btnBookClose;

		/// <summary>
		/// The daemons section button.
		/// </summary>
		private Button btnDaemons;

		/// <summary>
		/// The humans section button.
		/// </summary>
		private Button btnHumans;

		/// <summary>
		/// The chapters section button.
		/// </summary>
		private Button btnChapters;

		/// <summary>
		/// The help section button.
		/// </summary>
		private Button btnHelp;

		/// <summary>
		/// The content.
		/// </summary>
		private ContentManager content;

		/// <summary>
		/// The pages.
		/// </summary>
		private List<Page> pages;

		/// <summary>
		/// The index of the current page.
		/// </summary>
		private int currentPage;

		/// <summary>
		/// The left page position.
		/// </summary>
		private Vector2 leftPagePosition;

		/// <summary>
		/// The right page position.
		/// </summary>
		private Vector2 rightPagePosition;

		/// <summary>
		/// The texture of the Left page.
		/// </summary>
		private Texture2D pageLeftTexture;

		/// <summary>
		/// The texture of the Right page.
		/// </summary>
		private Texture2D pageRightTexture;

		/// <summary>
		/// The left page rectangle.
		/// </summary>
		private Rectangle leftPageRectangle;

		/// <summary>
		/// The right page rectangle.
		/// </summary>
		private Rectangle rightPageRectangle;

		/// <summary>
		/// The first page of the Daemons section.
		/// </summary>
		private int pageDaemon = 0;

		/// <summary>
		/// The first page of the Humans section.
		/// </summary>
		private int pageHuman = 33;

		/// <summary>
		/// The first page of the Chapters section.
		/// </summary>
		private int pageVehi = 48;

		/// <summary>
		/// The first page of the Help section.
		/// </summary>
		private int pageHelp = 55;

		/// <summary>
		/// Initializes a new instance of the <see cref="Daldetia.Popups.Help"/> class.
		/// </summary>
		public Help() : base(" ", MainGame.content.Load<Texture2D>("Textures\\Help\\book"))
		{
			this.showBackground = true;
			this.content = new ContentManager(MainGame.content.ServiceProvider, "Content");
			this.pages = new List<Page>();
			
			for (int i = 1; i < daemonPages; i += 2)
			{
				this.pages.Add(
					new Page()
						{ 
							Group = PageGroup.Daemons, 
							IsOpened = true, 
							PageLeft = "Textures\\Help\\Daemons\\" + i, 
							PageRight = "Textures\\Help\\Daemons\\" + (i + 1)
						});
			}

			for (int i = 1; i < humansPages; i += 2)
			{
				this.pages.Add(
					new Page()
						{ 
							Group = PageGroup.Humans, 
							IsOpened = true, 
							PageLeft = "Textures\\Help\\Humans\\" + i, 
							PageRight = "Textures\\Help\\Humans\\" + (i + 1)
						});
			}

			for (int i = 1; i < vehiPages; i += 2)
			{
				this.pages.Add(
					new Page()
						{ 
							Group = PageGroup.Vehi, 
							IsOpened = true, 
							PageLeft = "Textures\\Help\\Vehi\\" + i, 
							PageRight = "Textures\\Help\\Vehi\\" + (i + 1)
						});
			}

			for (int i = 1; i < helpPages; i += 2)
			{
				this.pages.Add(
					new Page()
						{ 
							Group = PageGroup.Help, 
							IsOpened = true, 
							PageLeft = "Textures\\Help\\Help\\" + i, 
							PageRight = "Textures\\Help\\Help\\" + (i + 1)
						});
			}

			Vector2 scale = new Vector2(1.5f);
			
			this.buttons.Add(
				this.btnDaemons = new Button(
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnDaemonsDefault"),
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnDaemonsFocused"),
					null,
					new Vector2(this.Origin.X + 450 * scale.X, this.Origin.Y - 200 * scale.Y),
					null,
					null,
					null,
					null,
					"",
					this,
					true,
					false,
					scale)
					{
						click = this.DaemonClick
					});
			this.btnDaemons.Origin = new Vector2(0, this.btnDaemons.Origin.Y);

			this.buttons.Add(
				this.btnHumans = new Button(
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnHumansDefault"),
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnHumansFocused"),
					null,
					new Vector2(this.Origin.X + 450 * scale.X, this.Origin.Y - 100 * scale.Y),
					null,
					null,
					null,
					null,
					"",
					this,
					true,
					false,
					scale)
					{
						click = this.HumanClick
					});
			this.btnHumans.Origin = new Vector2(0, this.btnHumans.Origin.Y);

			this.buttons.Add(
				this.btnChapters = new Button(
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnChaptersDefault"),
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnChaptersFocused"),
					null,
					new Vector2(this.Origin.X + 450 * scale.X, this.Origin.Y),
					null,
					null,
					null,
					null,
					"",
					this,
					true,
					false,
					scale)
					{
						click = this.VehiClick
					});
			this.btnChapters.Origin = new Vector2(0, this.btnChapters.Origin.Y);

			this.buttons.Add(
				this.btnHelp = new Button(
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnHelpDefault"),
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnHelpFocused"),
					null,
					new Vector2(this.Origin.X + 450 * scale.X, this.Origin.Y + 100 * scale.Y),
					null,
					null,
					null,
					null,
					"",
					this,
					true,
					false,
					scale)
					{
						click = this.HelpClick
					});
			this.btnHelp.Origin = new Vector2(0, this.btnHelp.Origin.Y);

			this.buttons.Add(
				this.btnBookClose = new Button(
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnCloseDefault"),
					MainGame.content.Load<Texture2D>("Textures\\Help\\btnCloseFocused"),
					null,
					new Vector2(this.Origin.X + 150 * scale.X, this.Origin.Y + this.Size.Y / 2 - 50 * scale.Y),
					null,
					null,
					null,
					null,
					"",
					this,
					true,
					false,
					scale)
					{
						click = this.Hide
					});
			this.btnBookClose.Origin = new Vector2(this.btnBookClose.Origin.X, 0);

			this.btnClose.isVisible = false;
			
			pageSize = new Vector2(320, 452);
			this.pageOrigin = this.pageSize / 2;
			this.leftPagePosition = new Vector2(Origin.X - pageSize.X, Origin.Y - this.yOffset);
			this.rightPagePosition = new Vector2(Origin.X + pageSize.X, Origin.Y - this.yOffset);
			this.leftPageRectangle = new Rectangle(
				(int)(this.leftPagePosition.X - pageSize.X), 
				(int)(this.leftPagePosition.Y - pageSize.Y), 
				(int)(pageSize.X * pageScale.X), 
				(int)(pageSize.Y * pageScale.Y));
			this.rightPageRectangle = new Rectangle(
				(int)(this.rightPagePosition.X - pageSize.X), 
				(int)(this.rightPagePosition.Y - pageSize.Y), 
				(int)(pageSize.X * pageScale.X), 
				(int)(pageSize.Y * pageScale.Y));
		}

		/// <summary>
		/// Daemons button click handler.
		/// </summary>
		private void DaemonClick()
		{
			this.Next(this.pageDaemon);
		}

		/// <summary>
		/// Humans button click handler.
		/// </summary>
		private void HumanClick()
		{
			this.Next(this.pageHuman);
		}

		/// <summary>
		/// Chapters button click handler.
		/// </summary>
		private void VehiClick()
		{
			this.Next(this.pageVehi);
		}

		/// <summary>
		/// Help button click handler.
		/// </summary>
		private void HelpClick()
		{
			this.Next(this.pageHelp);
		}

		/// <summary>
		/// Show Help popup.
		/// </summary>
		public override void Show()
		{
			this.content.Unload();
			this.Next(this.currentPage);
			base.Show();
		}

		/// <summary>
		/// Hide Help popup.
		/// </summary>
		public override void Hide()
		{
			this.content.Unload();
			base.Hide();
		}

		/// <summary>
		/// Next this page.
		/// </summary>
		private void Next()
		{
			this.Next(-1);
		}

		/// <summary>
		/// Next the specified page.
		/// </summary>
		/// <param name="_page">Page.</param>
		private void Next(int _page)
		{
			this.content.Unload();
			this.currentPage = _page >= 0 ? _page : (this.currentPage + 1) % this.pages.Count;
			this.pageLeftTexture = this.content.Load<Texture2D>(this.pages[this.currentPage].PageLeft);
			this.pageRightTexture = this.content.Load<Texture2D>(this.pages[this.currentPage].PageRight);
		}

		/// <summary>
		/// Back to the previous page.
		/// </summary>
		private void Back()
		{
			this.content.Unload();
			this.currentPage -= 1;
			if (this.currentPage < 0)
			{
				this.currentPage = this.pages.Count + this.currentPage;
			}
			
			this.pageLeftTexture = this.content.Load<Texture2D>(this.pages[this.currentPage].PageLeft);
			this.pageRightTexture = this.content.Load<Texture2D>(this.pages[this.currentPage].PageRight);
		}

		/// <summary>
		/// Makes the button active.
		/// </summary>
		/// <param name="btn">The button to make activate.</param>
		private void MakeActive(Button btn)
		{
			foreach (var button in this.buttons)
			{
				if (btn != button)
				{
					button.isActive = false;
				}
				else
				{
					button.isActive = true;
				}
			}
		}

		/// <summary>
		/// Update the specified gameTime.
		/// </summary>
		/// <param name="gameTime">Game time.</param>
		public override void Update(GameTime gameTime)
		{
			if (MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left))
			{
				if (this.rightPageRectangle.Contains(MainGame.inputManager.GetPointToScreen() + MainGame.mouseOffset))
				{
					this.Next();
				}
				else if (this.leftPageRectangle.Contains(MainGame.inputManager.GetPointToScreen() + MainGame.mouseOffset))
				{
					this.Back();
				}
			}

			if (this.currentPage < this.pageHuman)
			{
				this.MakeActive(this.btnDaemons);
			}
			else if (this.currentPage < this.pageVehi)
			{
				this.MakeActive(this.btnHumans);
			}
			else if (this.currentPage < this.pageHelp)
			{
				this.MakeActive(this.btnChapters);
			}
			else 
			{
				this.MakeActive(this.btnHelp);
			}

			base.Update(gameTime);
		}

		/// <summary>
		/// Draws the sub layer.
		/// </summary>
		/// <param name="gameTime">
		/// Gets a <see cref="Microsoft.Xna.Framework.GameTime"/> snapshot of timing values for all game components.
		/// </param>
		public override void DrawSubLayer(GameTime gameTime)
		{
			MainGame.spriteBatch.Draw(
				this.pageLeftTexture,
				this.leftPagePosition, 
				null, 
				Color.White, 
				0f, 
				this.pageOrigin, 
				pageScale, 
				SpriteEffects.None, 
				0f);

			MainGame.spriteBatch.Draw(
				this.pageRightTexture,
				this.rightPagePosition, 
				null, 
				Color.White, 
				0f, 
				this.pageOrigin, 
				pageScale, 
				SpriteEffects.None, 
				0f);

			base.DrawSubLayer(gameTime);
		}
	
		/// <summary>
		/// Book Page description.
		/// </summary>
		public class Page
		{
			/// <summary>
			/// Gets or sets the left page path.
			/// </summary>
			/// <value>Left page path.</value>
			public string PageLeft { get; set; }

			/// <summary>
			/// Gets or sets the right page path.
			/// </summary>
			/// <value>Right page path.</value>
			public string PageRight { get; set; }

			/// <summary>
			/// Gets or sets the page group.
			/// </summary>
			/// <value>Page group.</value>
			public PageGroup Group { get; set; }

			/// <summary>
			/// Gets or sets a value indicating whether this page is opened .
			/// </summary>
			/// <value><c>true</c> if is opened; otherwise, <c>false</c>.</value>
			public bool IsOpened { get; set; }
		}

		/// <summary>
		/// Page group.
		/// </summary>
		public enum PageGroup
		{ 
			/// <summary>
			/// The Daemons.
			/// </summary>
			Daemons,

			/// <summary>
			/// The Humans.
			/// </summary>
			Humans,

			/// <summary>
			/// The Chapters.
			/// </summary>
			Vehi,

			/// <summary>
			/// The help.
			/// </summary>
			Help
		}
	}
}
