/*
 * Settings popup with sound and music sliders, mute buttons, and an About button. Over the
 * GameScreen it also offers Restart and Quit to Map. Show checks the current screen to decide the
 * close button's title and position and whether those two buttons are visible. Restart and Quit
 * each ask for confirmation through the shared message box, by pointing its OK handler at the
 * matching action before showing it. Every Hide saves the game status storage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Screens;
namespace Daldetia.Popups
{
    public class Settings : Popup
    {
        Slider soundVolume;
        Slider musicVolume;
        Button btnBackToMap, btnRestart, btnAbout;
        Button btnMusic, btnSound;
        /// <summary>
        /// Close button position as set by the base constructor, kept so Show can restore it after
        /// moving it for the in-game layout.
        /// </summary>
        Vector2 closeButtonPosition;
        public Settings()
            : base("Settings", null)
        {
            soundVolume = new Slider(new Vector2(Origin.X, Origin.Y - 380), this, MainGame.audioManager.GetSoundVolume());
            musicVolume = new Slider(new Vector2(Origin.X, Origin.Y - 230), this, MainGame.audioManager.GetMusicVolume());

            // The sliders report new values through these callbacks, which forward them to the
            // audio manager.
            soundVolume.setValue = SetSoundVolume;
            musicVolume.setValue = SetMusicVolume;
closeButtonPosition=btnClose.Position;
            buttons.Add(btnSound = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\soundico"),
                null, null,
                new Vector2(Origin.X - 480,soundVolume.Position.Y),
                null, null, null, null,
                "",
                this));
            btnSound.click = SoundOff;

            buttons.Add(btnMusic = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\musicico"),
                null, null,
                new Vector2(Origin.X - 480, musicVolume.Position.Y),
                null, null, null, null,
                "",
                this));
            btnMusic.click = MusicOff;

            

            buttons.Add(btnAbout = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnBigDefault"),
                MainGame.content.Load<Texture2D>(@"Textures\General\btnBigFocused"),
                null,
                new Vector2(Origin.X, Origin.Y + 320),
                null, null, null, null,
                "About",
                this, true, true));
            btnAbout.click = AboutClick;

            buttons.Add(btnRestart = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnBigDefault"),
                MainGame.content.Load<Texture2D>(@"Textures\General\btnBigFocused"),
                null,
                new Vector2(Origin.X, Origin.Y + 140),
                null, null, null, null,
                "Restart",
                this, true, true));
            btnRestart.click = RestartClick;

            

            buttons.Add(btnBackToMap = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnBigDefault"),
                MainGame.content.Load<Texture2D>(@"Textures\General\btnBigFocused"),
                null,
                new Vector2(Origin.X, Origin.Y + 500),
                null, null, null, null,
                "Quit to Map",
                this, true, true));
            btnBackToMap.click = ExitClick;
        }

        public override void Show()
        {
            // In game, the close button becomes Continue and moves near the centre; elsewhere it
            // returns to its saved spot, and Restart and Quit are hidden.
            if (MainGame.screenManager.GetCurrentScreen() is GameScreen)
            {
                btnClose.Title = "Continue";
                btnClose.Position = new Vector2(Origin.X, Origin.Y-40);
                btnRestart.isVisible = true;
                btnBackToMap.isVisible = true;
            }
            else
            {
                btnClose.Title = "Close";
                btnClose.Position = closeButtonPosition;
                btnRestart.isVisible = false;
                btnBackToMap.isVisible = false;
            }
            base.Show();
        }

        public override void Hide()
        {
            // Runs on every close, so volume changes made here are persisted.
            MainGame.gameStatusStorage.Save();
            base.Hide();
        }

        private void AboutClick()
        {
            MainGame.popupWindowsManager.Show(typeof(About));
        }

        private void RestartLevel()
        {
            
            // Acts only while a game world exists; with none, confirming does nothing.
            if (MainGame.world != null)
            {
                Hide();
                MainGame.messageBox.Hide();
                GameScreen gScreen = MainGame.screenManager.GetScreenByName(typeof(GameScreen).Name) as GameScreen;
                MainGame.audioManager.StopMusic();
                // Activates the GameScreen again with whatever level it last received; music is
                // stopped beforehand.
                MainGame.screenManager.ActivateScreen(gScreen);
            }
        }

        private void RestartClick()
        {
            // The message box is shared, so its OK handler is overwritten each time; the last
            // dialog shown decides what OK does.
            MainGame.messageBox.btnOk.click = RestartLevel;
            MainGame.messageBox.Show("Restart", "Do you really want to restart\nthis level?", "...Yep...", "NO-O-O!");
        }

        private void ExitLevel()
        {
            if (MainGame.world != null)
            {
                Hide();
                MainGame.messageBox.Hide();
                MainGame.screenManager.ActivateScreenByName(typeof(MapScreen).Name);
            }
        }

        private void ExitClick()
        {
            MainGame.messageBox.btnOk.click=ExitLevel;
            MainGame.messageBox.Show("Quit", "Do you really want to quit\nto map?", "...Yep...", "NO-O-O!");
        }

        private void SetSoundVolume(float volume)
        {
            MainGame.audioManager.SetSoundVolume(volume);
        }

        private void SetMusicVolume(float volume)
        {
            MainGame.audioManager.SetMusicVolume(volume);
        }

        /// <summary>
        /// Mutes by setting the volume to zero and also moving the slider to its off state, so the
        /// two stay in agreement.
        /// </summary>
        private void SoundOff()
        {
            SetSoundVolume(0);
            soundVolume.Off();
        }

        private void MusicOff()
        {
            SetMusicVolume(0);
            musicVolume.Off();
        }

        public override void Update(GameTime gameTime)
        {
            // The sliders are not in the buttons list, so they must be updated and drawn here by
            // hand.
            soundVolume.Update(gameTime);
            musicVolume.Update(gameTime);
            base.Update(gameTime);
        }

        public override void DrawSubLayer(GameTime gameTime)
        {
            soundVolume.Draw(gameTime);
            musicVolume.Draw(gameTime);
        }
    }
}
