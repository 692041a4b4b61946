/*
 * Shows a red text overlay, toggled with F1, listing the current and previous screen names, a
 * frames-per-second count and whatever other code puts in Text. Initialize must run before
 * Instance is used; Update builds the string, and Draw counts frames and renders it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Daldetia.Managers.Screen;
using System;
public class Debug
{
    public static Debug Instance;
    public bool visible = false;

    SpriteBatch spriteBatch;

    string debugText = string.Empty;
    string currentScreen = "-";
    string previousScreen = "-";

    public string Text { get; set; }

    DateTime framesTime = DateTime.Now;
    /// <summary>
    /// Frames drawn since framesTime; counted only in Draw while visible, so the FPS shown is the
    /// rate of visible draws.
    /// </summary>
    int frames = 0;
    int framesCount = 0;

    public static void Initialize(SpriteBatch _spriteBatch, ContentManager content)
    {
        Instance = new Debug
            {
                spriteBatch = _spriteBatch
            };
    }

    public void Update(GameTime gameTime)
    {
        if (Daldetia.MainGame.inputManager.KeyWasReleased(Keys.F1))
        {
            visible = !visible;

        }

        if(visible)
        {
            var screen = Daldetia.MainGame.screenManager.GetCurrentScreen ();
            if (screen != null) {

                currentScreen = screen.Name;
                // When the screen has no previous screen, the last known name stays.
                if (screen.PrevSceen != null)
                    previousScreen = screen.PrevSceen.Name;

            }
            var elapsed = DateTime.Now - framesTime;


            if(elapsed.Seconds >= 1)
            {
                framesTime = DateTime.Now;
                framesCount = frames;
                frames = 0;
            }

            debugText = string.Format("CurrentScreen: {0}\r\nPrevScreen: {1}\r\nFPS: {2}\r\n{3}", currentScreen, previousScreen, framesCount, Text);

        }

    }
    public void Draw(GameTime gameTime)
    {
        if(visible){



            frames++;

            

            // Draw opens and closes its own batch, so it must be called outside any other
            // Begin/End pair.
            spriteBatch.Begin();
            spriteBatch.DrawString(Daldetia.MainGame.bronicSmallFont, debugText, new Vector2(10, 10), Color.Red);
            spriteBatch.End();

        }

    }
}
