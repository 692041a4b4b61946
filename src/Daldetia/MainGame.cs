/*
 * Runs the game. The constructor sizes a full-screen back buffer to the display and derives a
 * uniform scale, letterbox offsets and a transform that map the 2048x1536 design space onto it.
 * LoadContent builds the shared services that other classes read through static fields. Update
 * gives input only to the message box while it is visible, and otherwise to the menu and then to
 * either the active popup or the screens. Draw renders the popup offscreen first, then the screen,
 * the overlays in the scaled batch and the pointer in raw pixels.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Managers.Screen;
using Daldetia.Screens;
using Daldetia.Managers.Audio;
using Daldetia.Managers.Input;
using Daldetia.Managers.Levels;
using Daldetia.Storage;
using Daldetia.Classes;
using Daldetia.Managers.PopupWindows;
using Daldetia.Popups;
using Daldetia.Components;
namespace Daldetia
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class MainGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// When true, Draw paints pointerSprite in a second batch that does not use the scaling
        /// matrix.
        /// </summary>
        public static bool showPointer = false;



        static public Vector2 NativeResolution = new Vector2(2048, 1536);
        /// <summary>
        /// Centre of the design space, (1024, 768).
        /// </summary>
        static public Vector2 ScreenOrigin = new Vector2(NativeResolution.X / 2, NativeResolution.Y / 2);

        bool isexit = false;

        /// <summary>
        /// Design-space rectangle covering the whole back buffer, set in the constructor; Popup
        /// sizes its render target from it.
        /// </summary>
        public static Rectangle fullScreenRectangle = Rectangle.Empty;
        /// <summary>
        /// How far the design space starts inside the back buffer on each axis, in design units.
        /// </summary>
        public static Vector2 mouseOffset = Vector2.Zero;
        public static float mouseXOffset = 0;
        public static float mouseYOffset = 0;

		public static Vector2 GridSize = new Vector2(13,14);

        public static Color ShadowColor = Color.Black * 0.3f;
		public static Color TextBorderColor =new Color(44,21,2);
        public static Color ActiveTextColor = new Color(255, 250, 148);
		public static Color BulgedTextColor =new Color(255,237,201);
		public static Color DefaultTextColor = Color.White;
        public static Color FadeBGColor = Color.Black * 0.6f;

        GraphicsDeviceManager graphics;


        public static Random rnd = new Random(DateTime.Now.Millisecond);
        public static Vector2 scale;

        public static MainGame instance;
        public static AudioManager audioManager;
        public static InputManager inputManager;
        public static ScreenManager screenManager;
        public static PopupWindowsManager popupWindowsManager;
        public static LevelsManager levelManager;
        public static GameStatusStorage gameStatusStorage;


        public static SpriteBatch spriteBatch;
        public static ContentManager content;
        public static Matrix matrix;

        public static SpriteFont bronicFont;
        public static SpriteFont bronicMediumFont;
        public static SpriteFont bronicSmallFont;
        public static SpriteFont blackChanceryFont;
        public static SpriteFont blackChancerySmallFont;
        public static MessageBox messageBox;
        public static Menu menu;
        public static World world;

        public static FadeBg fadeBg;

        public const bool isDemo = false;


		public Sprite pointerSprite;
        public Sprite screenChange;



        public MainGame()
        {
            instance = this;

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            // Always true, so the game runs full screen at the display's current mode.
            bool USE_EMULATOR = true;

            graphics.IsFullScreen =  USE_EMULATOR;


            graphics.SupportedOrientations =DisplayOrientation.LandscapeLeft| DisplayOrientation.LandscapeRight;
            
            Content.RootDirectory = "Content";
			content = Content;

            // The scale is taken from the height alone and used for both axes; e.g. a 1920x1080
            // display gives 1080 / 1536 = 0.703125.
            scale =new Vector2(graphics.PreferredBackBufferHeight / NativeResolution.Y);

           
            // Half the spare width in design units: in that example (1920 / 0.703125 - 2048) / 2 =
            // 341.33. The vertical offset is zero up to rounding because the scale came from the
            // height.
            mouseXOffset =  (graphics.PreferredBackBufferWidth / scale.X - NativeResolution.X) / 2;
            mouseYOffset  = (graphics.PreferredBackBufferHeight / scale.Y - NativeResolution.Y) / 2;

            mouseOffset = new Vector2(mouseXOffset, mouseYOffset);
            // In the example this is (-341, 0, 2730, 1536).
            fullScreenRectangle = new Rectangle((int)(-mouseXOffset), (int)(-mouseYOffset), (int)(NativeResolution.X + mouseXOffset * 2), (int)(NativeResolution.Y + mouseYOffset * 2));


            // Moves the design centre to the origin, scales, and then moves it to the back-buffer
            // centre; the zero rotation changes nothing. In the example, design x 0 lands at 960 -
            // 1024 x 0.703125 = 240 pixels, which is the offset 341.33 times the scale.
            matrix = 
                Matrix.CreateTranslation(-new Vector3(ScreenOrigin, 0))*
                Matrix.CreateScale(scale.X, scale.Y, 1)*
                Matrix.CreateRotationZ(0) *
                Matrix.CreateTranslation(new Vector3(graphics.PreferredBackBufferWidth / 2, graphics.PreferredBackBufferHeight / 2, 0));

			// Loaded here, before LoadContent, because LoadContent reads the saved volumes and
			// level statuses.
			gameStatusStorage = new GameStatusStorage ();
			gameStatusStorage.Load ();

        }
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }


		protected override void LoadContent()
        {


            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
			Debug.Initialize(spriteBatch,Content);
			fadeBg = new FadeBg ();
			// A design-sized texture created on the device rather than loaded from content.
			screenChange = new Sprite (new Texture2D (spriteBatch.GraphicsDevice, (int)NativeResolution.X, (int)NativeResolution.Y));
            bronicFont = Content.Load<SpriteFont>("Fonts\\Bronic");
			bronicMediumFont =Content.Load<SpriteFont>( "Fonts\\BronicMedium");
			bronicSmallFont =Content.Load<SpriteFont>("Fonts\\BronicSmall");
			// Both chancery fonts load the Bronic assets, so they look the same as
			// bronicMediumFont and bronicSmallFont.
			blackChanceryFont = Content.Load<SpriteFont>("Fonts\\BronicMedium");
			blackChancerySmallFont = Content.Load<SpriteFont>("Fonts\\BronicSmall");
			pointerSprite = new Sprite (content.Load<Texture2D> ("Textures\\General\\pointer"),Vector2.Zero,null,null,null);
			pointerSprite.Origin = new Vector2 (0, 0);
			// Needs content and spriteBatch to be set above, since its constructor loads textures
			// and creates a render target from the batch's device.
			messageBox = new MessageBox ();
			menu = new Menu ();

			

            #region InputManager
            inputManager = new InputManager(scale);
            #endregion

            #region Sound
            audioManager = new AudioManager(Content);

            // These names are the keys that later playback uses; Slider plays "button" on every
            // level change.
            audioManager.AddMusic("menuTheme");
            audioManager.AddMusic("mapTheme");
            audioManager.AddMusic("gameTheme");
			audioManager.AddMusic("desertTheme1"); 
			audioManager.AddMusic("desertTheme2");
			audioManager.AddMusic("fireTheme");
			audioManager.AddMusic("greenTheme");
			audioManager.AddMusic("jungleTheme");
            audioManager.AddMusic("defeat");
            audioManager.AddMusic("victory");


            audioManager.AddSound("button");
			audioManager.AddSound("startwave");


			audioManager.AddSound("arrowStart");
			audioManager.AddSound("bombStart");
			audioManager.AddSound("bombExplosion");
			audioManager.AddSound("magicStart");
			audioManager.AddSound("axeStart");
			audioManager.AddSound("portal");



			audioManager.AddSound("towerdamage");
			audioManager.AddSound ("icebeam");
			audioManager.AddSound ("upgrade");
			audioManager.AddSound ("dead");


            
			audioManager.SetMusicVolume(gameStatusStorage.gameStatus.MusicVolume);
			audioManager.SetSoundVolume(gameStatusStorage.gameStatus.SoundVolume);
            #endregion

            #region PopupManager
            // Popups are built here because their constructors read fullScreenRectangle,
            // bronicFont and the sprite batch's device, all of which are set up earlier.
            popupWindowsManager = new PopupWindowsManager();
            popupWindowsManager.Add(new Settings());
            popupWindowsManager.Add(new Help());
            popupWindowsManager.Add(new Bonuses());
            popupWindowsManager.Add(new Heroes());
            popupWindowsManager.Add(new Talents());
            popupWindowsManager.Add(new About());
            popupWindowsManager.Add(new LevelDescription());
            #endregion

            #region LevelManager
            //begin loading levels
            levelManager = new LevelsManager(Content, null);
            // With no saved statuses, the levels keep the stars LevelsManager gave them. Otherwise
            // each level searches the saved list for its ID, copies the four star counts from the
            // first match, and resets them to 0 when there is no match.
            if (gameStatusStorage.gameStatus.LevelStatuses != null)
            {
                foreach (Level level in levelManager.levels.Levels)
                {
                    Storage.LevelStatus savedStatus = null;
                    foreach (Storage.LevelStatus levelStatus in gameStatusStorage.gameStatus.LevelStatuses)
                    {
                        if (levelStatus.ID == level.ID)
                        {
                            savedStatus = levelStatus;
                            break;
                        }
                    }
                    if (savedStatus != null)
                    {
                        level.EasyStars = savedStatus.EasyStars;
                        level.NormalStars = savedStatus.NormalStars;
                        level.HardStars = savedStatus.HardStars;
                        level.SurvivalStars = savedStatus.SurvivalStars;
                    }
                    else
                    {
                        level.EasyStars = 0;
                        level.NormalStars = 0;
                        level.HardStars = 0;
                        level.SurvivalStars = 0;
                    }

                }
            }
    
            #endregion


            #region ScreenManager
            screenManager = new ScreenManager();
            screenManager.AddScreen(new LogoScreen());
            screenManager.AddScreen(new MainMenuScreen());
            screenManager.AddScreen(new MapScreen());
            screenManager.AddScreen(new GameScreen());
			screenManager.AddScreen (new FinalScreen ());
            screenManager.Initialize();
            #endregion
        }
		
		

		protected override void UnloadContent()
        {
            Content.Unload();
        }
        public void GameExit()
        {

            // isexit blocks a nested call while saving and exiting. It is cleared once Exit
            // returns, so a later call saves again.
            if (!isexit)
            {
                isexit = true;
                gameStatusStorage.Save();
                messageBox.Hide();
               
                Exit();
                isexit = false;
            }
           
        }




        
        protected override void Update(GameTime gameTime)
        {
            // Input is polled first so that every handler below sees this frame's state.
            inputManager.Update(gameTime);

			// A visible message box is modal: the menu, popups and screens get no update while it
			// shows.
			if (!messageBox.visible) 
			{
				menu.Update (gameTime);
				
				// A visible active popup freezes the screens; only one of the two is updated each
				// frame.
				if (popupWindowsManager.activePopup == null || !popupWindowsManager.activePopup.visible)
				{
					screenManager.Update (gameTime);
				}
				else
				{
					popupWindowsManager.Update (gameTime);
				}
			}
			else
			{
				messageBox.Update (gameTime);
			}

			pointerSprite.Position = inputManager.GetPoint();

			Debug.Instance.Update(gameTime);
            base.Update(gameTime);


        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
    
            // Done before anything reaches the back buffer, because Popup.Draw switches to its own
            // render target and back; the code below treats null as no popup.
            RenderTarget2D popup =popupWindowsManager.Draw(gameTime);
     
            GraphicsDevice.Clear(Color.Black);
            screenManager.Draw(gameTime);
           
            // Begins with the design-to-screen matrix, so the overlays are drawn in design
            // coordinates.
            spriteBatch.Begin(matrix);

          
            // The popup image is drawn over its fade colour and placed with the active popup's own
            // Position, Origin and Scale, which Popup.Show and its jump effect set. It is skipped
            // while the message box shows.
            if (popup!=null &&!messageBox.visible)
            {
				fadeBg.Draw(gameTime,popupWindowsManager.activePopup.fadeBgColor);
				spriteBatch.Draw(popup, popupWindowsManager.activePopup.Position, null, Color.White, 0, popupWindowsManager.activePopup.Origin, popupWindowsManager.activePopup.Scale, SpriteEffects.None, 0f);
            }
          
            // The menu sits above any popup but below the message box.
            menu.Draw(gameTime);

			if (messageBox.visible) 
			{
				fadeBg.Draw (gameTime,Color.White*0.5f);
				messageBox.Draw (gameTime);
			}

            // Drawn last in the scaled batch, so it appears above every overlay.
            screenManager.DrawSetScreen(gameTime);
            spriteBatch.End();
           
            if (Debug.Instance.visible)
            {
                Debug.Instance.Draw(gameTime);
            }

           
            // A second batch without the matrix, so the pointer is drawn in back-buffer pixels.
            spriteBatch.Begin ();

			if (showPointer)
				spriteBatch.Draw(pointerSprite, 0, 0);

			spriteBatch.End ();


			base.Draw(gameTime);
        }
    }
}
