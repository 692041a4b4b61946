/*
 * Shows a modal two-button box centred on the design space. Show fills in the title, message and
 * button captions and makes the box visible. Update closes it on Escape or on a click outside its
 * bounds, and passes input to both buttons. Draw paints it straight into whatever batch is already
 * open.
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
    public class MessageBox : Sprite
    {
        public Button btnOk,btnCancel;

        public Sprite window;
        public bool visible;

        string title;
        string message;
        List<Button> buttons;

        Vector2 titleOrigin;
        Vector2 titlePosition;
        JumpScaleEffect jumpEffect;
        RenderTarget2D renderTarget;
        
        

        public MessageBox() : base(MainGame.content.Load<Texture2D>("Textures\\MessageBox\\background")) 
        {
            // Placed at ScreenOrigin, which puts the buttons at (774, 1018) and (1274, 1018).
            Position = MainGame.ScreenOrigin;

            window = new Sprite(Texture);
            window.Position = Position;

            buttons = new List<Button>();
            buttons.Add(
                btnOk = new Button(
                        MainGame.content.Load<Texture2D>("Textures\\General\\btnBigDefault"),
                        MainGame.content.Load<Texture2D>("Textures\\General\\btnBigFocused"),
                        _position: new Vector2(Position.X - 250, Position.Y + 250)
                    ));
            buttons.Add(
                   btnCancel = new Button(
                            MainGame.content.Load<Texture2D>("Textures\\General\\btnBigDefault"),
                            MainGame.content.Load<Texture2D>("Textures\\General\\btnBigFocused"),
                            _position:new Vector2(Position.X + 250, Position.Y + 250)
                       ));
            // Cancel hides the box; btnOk gets no click handler here.
            btnCancel.click = CloseClick;


            jumpEffect = new JumpScaleEffect(window.Scale, window.Scale + new Vector2(0.05f));

            renderTarget = new RenderTarget2D(MainGame.spriteBatch.GraphicsDevice, window.Texture.Width, window.Texture.Height);
		}    
		

        void CloseClick()
        {
            Hide();

        }
        
        public void Hide()
        {
            visible = false;
        }
        public void Show(string _title, string _message, string btnOkText="...Yep...",string btnCancelText="NO-O-O!")
        {

            // The default captions apply when the caller passes only a title and a message.
            btnOk.Title = btnOkText;
            btnCancel.Title =btnCancelText;

            title = _title;
            message = _message;
            Vector2 titleSize = MainGame.bronicFont.MeasureString(_title);
            titleOrigin.X = titleSize.X / 2;
            titleOrigin.Y = titleSize.Y / 2;
            // The title centre sits 65 units below Position.Y - Origin.Y, and the titleOrigin set
            // above centres the text on that point.
            titlePosition = new Vector2(Position.X, Position.Y - Origin.Y + 65);
            visible = true;
            jumpEffect.Run(0.8f,true);
        }

        public void Update(GameTime gameTime)
        {
            if (visible)
            {
			  
			   bool inRectangle = Rectangle.Contains(MainGame.inputManager.GetPointToScreen());
			   bool clicked = MainGame.inputManager.MouseButtonWasClicked(MouseButtons.Left);
			   bool back = MainGame.inputManager.KeyWasPressed(Keys.Escape);
                
			   // Hiding here does not stop the button loop below, which still runs this frame.
			   if ((!inRectangle && clicked) || back )
			   {
				   Hide();
			   }

                foreach (Button button in buttons)
                {
                    button.Update(gameTime);
                }
                
            }
        }

        public RenderTarget2D Draw(GameTime gameTime)
        {
            if (visible)
            {
                // Drawn into the caller's batch: MainGame calls this inside its scaled batch and
                // ignores the returned render target.
                MainGame.spriteBatch.Draw(window,0,0);

                MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, title, MainGame.BulgedTextColor, MainGame.TextBorderColor, new Vector2(1), 0f, titlePosition, titleOrigin, SpriteBatchExtension.TextStyle.BulgedIn);
                // The message wraps, centred, in a box set 50 units in from each side, starting
                // 350 below the top-left corner and 500 tall.
                MainGame.spriteBatch.DrawText(MainGame.bronicFont, message, MainGame.BulgedTextColor, MainGame.TextBorderColor, new Vector2(1), new Rectangle((int)TopLeftCorner.X + 50, (int)TopLeftCorner.Y + 350, (int)Size.X - 100, 500), SpriteBatchExtension.TextAlign.Center, SpriteBatchExtension.TextStyle.BulgedIn);
                foreach (Button button in buttons)
                {
                    button.Draw(gameTime);
                }
                
                return renderTarget;
            }
            return null;
        }
    }
}
