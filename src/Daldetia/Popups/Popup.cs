/*
 * Base for full-screen popups. Each one draws its window, title, subclass layer and buttons into
 * its own render target the size of fullScreenRectangle. MainGame then composites that image using
 * the popup's Position, Origin, Scale and fadeBgColor. Show places the popup and starts a
 * jump-scale effect, Update feeds that effect into Scale and closes on Escape, and a built-in
 * Close button hides it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Daldetia.Managers.Input;
using Daldetia.Components;
using Daldetia.Classes.Effects;

namespace Daldetia
{
    
    public class Popup: Sprite
    {
        public bool visible;

		public Sprite window;
		public List <Button> buttons;
        public Button btnClose;


        string title;
        internal RenderTarget2D renderTarget;
        Vector2 titleOrigin;
        Vector2 titlePosition;
        JumpScaleEffect jumpEffect;


        /// <summary>
        /// MainGame draws the fade in this colour behind the popup image.
        /// </summary>
        public Color fadeBgColor = Color.White * 0.5f;
		internal  bool showBackground=true;



        public Popup(string _title,Texture2D _bgtexture=null) : base(_bgtexture == null?MainGame.content.Load<Texture2D>("Textures\\Popup\\background"):_bgtexture)
        {
            buttons = new List<Button>();
            window = new Sprite(Texture);
            
            title = _title;
           
            // Origin is the render target's centre; e.g. a 2730x1536 target gives (1365, 768),
            // with the title 570 above that point and the Close button 500 below it.
            Origin = new Vector2(MainGame.fullScreenRectangle.Width, MainGame.fullScreenRectangle.Height) / 2;

            window.Position = Origin;

            if(!String.IsNullOrEmpty(title))
            {
                Vector2 size = MainGame.bronicFont.MeasureString(title);
                titleOrigin.X = size.X / 2;
                titleOrigin.Y = size.Y / 2;
                titlePosition = new Vector2(Origin.X, Origin.Y - 570);
            }
         
            buttons.Add(   
                btnClose = new Button(
                    MainGame.content.Load<Texture2D>("Textures\\General\\btnBigDefault"),
                    MainGame.content.Load<Texture2D>("Textures\\General\\btnBigFocused"),
                    _position:new Vector2(Origin.X, Origin.Y + 500),
                    _title: "Close",
                    _parent: this
                    ));
            // Added with += so that Hide, which subclasses may override, runs along with any other
            // handlers on the button.
            btnClose.click += Hide;
            

            // Grows from the current Scale to 1.05 while the effect runs, and Update copies its
            // value into Scale.
            jumpEffect = new JumpScaleEffect(Scale, new Vector2(1.05f));

            renderTarget = new RenderTarget2D(
                MainGame.spriteBatch.GraphicsDevice, 
                MainGame.fullScreenRectangle.Width,
                MainGame.fullScreenRectangle.Height);
        }

       
        void CloseClick()
        {
            Hide();
          
        }

		public virtual void Hide()
        {
            visible = false;
        }
        
        public virtual void Show()
        {
            // Sits 75 below the design centre, so with Origin at the target centre the popup
            // appears slightly lowered.
            Position = new Vector2(MainGame.ScreenOrigin.X,MainGame.ScreenOrigin.Y+75);
            visible = true;
            jumpEffect.Run(0.8f,true);
        }

		public virtual void Update(GameTime gameTime)
        {
            if (visible)
            {
                if (MainGame.inputManager.KeyWasPressed(Keys.Escape))
                {
                    MainGame.inputManager.Clear();
                    Hide();
                }

                Scale = jumpEffect.Update(gameTime);
                foreach (Button button in buttons)
                {
                    button.Update(gameTime);
                }
            }
        }
        public virtual void DrawSubLayer(GameTime gameTime)
        {
        }
		public virtual RenderTarget2D Draw(GameTime gameTime)
        {
            if (visible)
            {
                MainGame.spriteBatch.GraphicsDevice.SetRenderTarget(renderTarget);
                MainGame.spriteBatch.GraphicsDevice.BlendState = BlendState.Opaque;
                MainGame.spriteBatch.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                
                // Cleared to transparent so that only the drawn parts cover the fade when
                // composited.
                MainGame.spriteBatch.GraphicsDevice.Clear(Color.Transparent);
                MainGame.spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);

                // With showBackground false, only DrawSubLayer and the buttons appear.
                if(showBackground)
                {
				  MainGame.spriteBatch.Draw(window,0,0);
                  if (!String.IsNullOrEmpty(title))
                  {
                      MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, title, MainGame.BulgedTextColor, MainGame.TextBorderColor, new Vector2(1), 0f, titlePosition, titleOrigin, SpriteBatchExtension.TextStyle.BulgedIn);
                  }
				}
                // Hook for subclasses, drawn above the window and below the buttons.
                DrawSubLayer(gameTime);

                foreach (Button button in buttons)
                {
                    button.Draw(gameTime);
                }

                MainGame.spriteBatch.End();

                

                // Restores the back buffer before returning, so MainGame's later drawing goes to
                // the screen.
                MainGame.spriteBatch.GraphicsDevice.SetRenderTarget(null);
                return renderTarget;
            }
            return null;
        }

    }
}
