/*
 * A screen-sized Sprite that holds the settings, help and talents buttons, each of which opens its
 * popup through the popup windows manager. The menuType flags choose which button group is updated
 * and drawn. The owner calls Update and Draw each frame. Draw draws the enabled buttons and
 * returns the render target the constructor allocated.
 */
namespace Daldetia
{
    using Daldetia.Popups;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class Menu : Sprite
    {
        public Button btnSettings;
        public Button btnHelp;
        public Button btnTalents;

        /// <summary>
        /// Bit flags, so the user group and the left group can be enabled together or separately.
        /// </summary>
        [System.Flags]
        public enum MenuType
        {
            None = 0, 
            UserMenu = 1, 
            LeftMenu = 2
        }

        private RenderTarget2D renderTarget;

        /// <summary>
        /// Both groups are enabled by default.
        /// </summary>
        public MenuType menuType = MenuType.UserMenu | MenuType.LeftMenu;

        #region Constructor

        /// <summary>
        /// Backed by a blank texture at native resolution, so the sprite has the screen's size.
        /// </summary>
        public Menu() : base(new Texture2D(MainGame.spriteBatch.GraphicsDevice, (int) MainGame.NativeResolution.X, (int)MainGame.NativeResolution.Y), null)
        {
            this.Position = Origin;

            Vector2 buttonScale = new Vector2(1.7f);

            #region Initialize buttons

            // Settings sits 170 px (100 × 1.7) in from the right edge, and help sits 204 px (120 ×
            // 1.7) left of settings. Both start at y 204, but Update moves them.
            btnSettings = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnSettingsDefault"), MainGame.content.Load<Texture2D>(@"Textures\General\btnSettingsFocused"), null,
                                          new Vector2(MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - 100 * buttonScale.X, 120 * buttonScale.Y), null, null, null, null, string.Empty, null, true, true,
                                          buttonScale);

            btnHelp = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnHelpDefault"), MainGame.content.Load<Texture2D>(@"Textures\General\btnHelpFocused"), null,
                                          new Vector2(btnSettings.Position.X - 120 * buttonScale.X, 120 * buttonScale.Y), null, null, null, null, string.Empty, null, true, true,
                                          buttonScale);

            // Talents sits at a fixed 150 px offset from the screen's top-left, with its own
            // smaller scale of 1.2.
            btnTalents = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnTalentsDefault"), MainGame.content.Load<Texture2D>(@"Textures\General\btnTalentsFocused"), null,
                          new Vector2(MainGame.fullScreenRectangle.X + 150, MainGame.fullScreenRectangle.Y + 150), null, null, null, null, string.Empty, null, true, true,
                          new Vector2(1.2f));

            #endregion

            #region Initialize events

            btnSettings.click = this.SettingsClick;
            btnHelp.click = this.HelpClick;
            btnTalents.click = this.TalentsClick;

            #endregion

            // Sized to the full-screen rectangle rather than the native resolution used for the
            // sprite's texture.
            this.renderTarget = new RenderTarget2D(MainGame.spriteBatch.GraphicsDevice, 
                                                   MainGame.fullScreenRectangle.Width,
                                                   MainGame.fullScreenRectangle.Height);
        }

        #endregion

        private void SettingsClick()
        {
            MainGame.popupWindowsManager.Show(typeof(Settings));
        }

        private void HelpClick()
        {
            MainGame.popupWindowsManager.Show(typeof(Help));
        }

        private void BonusesClick()
        {
            MainGame.popupWindowsManager.Show(typeof(Bonuses));
        }

        private void HeroesClick()
        {
            MainGame.popupWindowsManager.Show(typeof(Heroes));
        }

        private void TalentsClick()
        {
            MainGame.popupWindowsManager.Show(typeof(Talents));
        }

        public void Update(GameTime gameTime)
        {
            // Each frame the user buttons are pinned to y 100, overriding the height set in the
            // constructor. They are updated first, at their previous position.
            int topPosition = 100;

            if(this.menuType.HasFlag(MenuType.UserMenu))
            {
                btnSettings.Update(gameTime);
                btnHelp.Update(gameTime);

                btnSettings.Position = new Vector2(btnSettings.Position.X, topPosition);
                btnHelp.Position = new Vector2(btnHelp.Position.X, topPosition);
            }
            
            // Flags are tested independently, so with None neither group responds.
            if(this.menuType.HasFlag(MenuType.LeftMenu))
            {
                btnTalents.Update(gameTime);
            }
        }

        /// <summary>
        /// Рисует меню.
        /// </summary>
        public RenderTarget2D Draw(GameTime gameTime)
        {
            if(this.menuType.HasFlag(MenuType.UserMenu))
            {
                btnSettings.Draw(gameTime);
                btnHelp.Draw(gameTime);
            }
            
            // The talents button draws only when the left-menu flag is set, matching Update.
            if(this.menuType.HasFlag(MenuType.LeftMenu))
            {
                btnTalents.Draw(gameTime);
            }

            return this.renderTarget;
        }
    }
}
