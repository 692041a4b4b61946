/*
 * Draws a clickable menu button with state textures for normal, focused and disabled, plus an
 * optional icon and a centred, bordered title, and calls a callback when it is clicked. Each
 * frame, Update works out hover and click state from the shared input manager, picks the matching
 * textures, and sets Scale from a JumpScaleEffect that pulses when the pointer first enters. Draw
 * then renders the shadow, the body, the icon and the title, in that order. A click is only
 * registered while a click callback is assigned, and the callback runs only after the pulse effect
 * reports it has finished.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Daldetia.Managers.Input;
using Daldetia.Classes.Effects;

namespace Daldetia
{
    public class Button: Sprite
    {
        /// <summary>
        /// Parameterless callback run on a completed click; while it is null, Update never reads
        /// the mouse button, so the button only changes highlight.
        /// </summary>
        public CLick click;
        
        /// <summary>
        /// Half the measured title size, set by the Title setter, so the text is centred on
        /// Position + titleOffset.
        /// </summary>
        public Vector2 titleOrigin;
        public Vector2 iconPosition;
        public Vector2 titlePosition;
        public Vector2 titleOffset;

        /// <summary>
        /// Field initializers run before the constructor body, so the font is already set when the
        /// constructor assigns Title and the setter measures it.
        /// </summary>
        public SpriteFont font = MainGame.bronicFont;

        public Color textBorderColor = MainGame.TextBorderColor;
        public Color activeTextColor = MainGame.ActiveTextColor;
        public Color defaultTextColor = MainGame.DefaultTextColor;

        Texture2D btnTextureDefault;
        Texture2D btnTextureFocused;
        Texture2D btnTextureDisabled;

        Texture2D iconTextureDefault;
        Texture2D iconTextureFocused;
        Texture2D iconTextureDisabled;
        Texture2D iconTexture;

        JumpScaleEffect jumpEffect;

        /// <summary>
        /// Whether the entry pulse has already run for the current hover, so it starts once per
        /// entry rather than every frame.
        /// </summary>
        bool enter;
        /// <summary>
        /// Set when a left click lands on the focused button and kept until the pulse finishes;
        /// while it is set, the button stays in the focused branch of Update even if the pointer
        /// leaves.
        /// </summary>
        bool clicked;

        public bool isFocused;
        /// <summary>
        /// Forces the focused textures without hovering, for example to mark a selected button; the
        /// title still uses the default colour because Draw checks only isFocused.
        /// </summary>
        public bool isActive;

        public bool Enabled = true;

        bool shadowEnable = true;
        string title = "";
        public string Title
        {
            get { return title; }
            set
            {
                title = value;

                // The origin is recomputed only here, so assigning a different font later leaves
                // the old measurement in place until Title is set again.
                titleOrigin = Vector2.Zero;
                if (!string.IsNullOrEmpty(Title))
                {
                    Vector2 titleSize = font.MeasureString(Title);
                    titleOrigin = titleSize / 2;
                    titlePosition = this.Position;
                }
            }
        }

        /// <summary>
        /// Creates the pulse effect from the current Scale, growing by 0.1 on each axis; Update
        /// then sets Scale from this effect every visible frame, so a later direct change to Scale
        /// is lost unless Initialize is called again.
        /// </summary>
        public void Initialize()
        {
            jumpEffect = new JumpScaleEffect(Scale, Scale + new Vector2(0.1f));
        }
        
        public bool isVisible = true;

        /// <summary>
        /// Missing focused or disabled textures fall back to the default texture, and a missing
        /// position becomes Vector2.Zero.
        /// </summary>
        public Button(Texture2D _btnTextureDefault,
                            Texture2D _btnTextureFocused = null,
                                Texture2D _btnTextureDisabled = null,
                                    Vector2? _position = null,                              
                                        Texture2D _iconTextureDefault = null,
                                            Texture2D _iconTextureFocused = null,
                                                Texture2D _iconTextureDisabled = null,
                                                    Vector2? _iconPosition = null,
                                                     string _title = "", 
                                                     Sprite _parent = null, 
                                                      bool _enabled = true,
                                                      bool _shadowEnable = true,
                                                      Vector2? _scale = null) :
            base(_btnTextureDefault, _position, _parent)
        {
            shadowEnable = _shadowEnable;
            titleOffset = Vector2.Zero;
            Position = _position.HasValue ? _position.Value : Vector2.Zero;
            btnTextureDefault = _btnTextureDefault;
            btnTextureFocused = (_btnTextureFocused == null) ? _btnTextureDefault : _btnTextureFocused;
            btnTextureDisabled = (_btnTextureDisabled == null) ? _btnTextureDefault : _btnTextureDisabled;
            
            // Icon textures fall back to the default icon in the same way.
            SetIcon(_iconTextureDefault, _iconTextureFocused, _iconTextureDisabled, _iconPosition);

            Enabled = _enabled;
            Title = _title;

            // Scale must be applied before Initialize at the end of the constructor, because the
            // pulse effect keeps the scale it sees at that point as its base.
            if (_scale.HasValue)
            {
                Scale = _scale.Value;
            }

            this.Texture = btnTextureDefault;
            this.Initialize();
        }

        /// <summary>
        /// Resets every icon field, so calling this with no arguments clears the icon; when the
        /// default icon is null and no other icon is given, all three are null and Draw skips the
        /// icon.
        /// </summary>
        public void SetIcon(Texture2D _iconTextureDefault = null,
                                            Texture2D _iconTextureFocused = null,
                                                Texture2D _iconTextureDisabled = null,
                                                    Vector2? _iconPosition = null)
        {
            iconPosition = _iconPosition.HasValue ? _iconPosition.Value : Vector2.Zero;
            iconTextureDefault = _iconTextureDefault;
            iconTextureFocused = (_iconTextureFocused == null) ? _iconTextureDefault : _iconTextureFocused;
            iconTextureDisabled = (_iconTextureDisabled == null) ? _iconTextureDefault : _iconTextureDisabled;

            iconTexture = iconTextureDefault;
        }

        /// <summary>
        /// Invisible buttons skip all of this, including the scale update. Disabled buttons show
        /// their disabled textures and never react to input.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            if (this.isVisible)
            {
                if (this.Enabled)
                {
                    if (this.Focused() || clicked)
                    {                        
                        isFocused = true;
                        // The pulse starts only on the frame the pointer first enters; enter is
                        // cleared in the else branch once the pointer leaves and no click is
                        // pending.
                        if (!enter)
                        {                        
                            jumpEffect.Run(1.5f, true);
                            enter = true;
                        }
                        if (click != null)
                        {
                            // The click sound plays immediately, and the input manager's Clear is
                            // then called, while the callback itself waits for the pulse below.
                            if (MainGame.inputManager.MouseButtonWasClicked(MouseButtons.Left))
                            {
                                clicked = true;
                                MainGame.audioManager.PlaySound("button");
                                MainGame.inputManager.Clear();
                            }

                            if (clicked)
                            {
                                if (jumpEffect.Finished())
                                {
                                    Vector2 pressStartPoint = MainGame.inputManager.MouseButtonStartPoint(MouseButtons.Left);
                                    // The callback fires only if the left press started inside the
                                    // button's Rectangle, so a drag that began elsewhere and ends
                                    // over the button does nothing. clicked is reset whether or
                                    // not the callback fires.
                                    if (Rectangle.Contains(pressStartPoint))
                                    {
                                        click();
                                    }
                                    clicked = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        enter = false;
                        isFocused = false;
                    }

                    // isActive keeps the focused look even when the pointer is elsewhere.
                    if (isFocused || isActive)
                    {
                        this.Texture = btnTextureFocused;
                        iconTexture = iconTextureFocused;
                    }
                    else
                    {
                        this.Texture = btnTextureDefault;
                        iconTexture = iconTextureDefault;
                    }
                }
                else
                {
                    this.Texture = btnTextureDisabled;
                    iconTexture = iconTextureDisabled;
                }

                // Runs for enabled and disabled buttons alike, so the body, icon and title all
                // scale with the pulse.
                Scale = jumpEffect.Update(gameTime);
            }
        }

        public virtual void Draw(GameTime gameTime)
        {
            if (isVisible)
            {
                // The shadow is drawn first so the button body covers it.
                if (shadowEnable)
                {
                    MainGame.spriteBatch.DrawShadow(this, -10, 20, 0f, 0f);
                }

                MainGame.spriteBatch.Draw(this, 0f, 0f);

                if (iconTexture != null)
                {
                    // The icon is drawn at Position with this origin, so at scale 1 its top-left
                    // lands on iconPosition, and scaling pivots around the button's Position. For
                    // example, Position (100,50) and iconPosition (80,40) give origin (20,10); at
                    // Scale 1.1 the top-left moves to (78,39).
                    Vector2 iconOrigin = Position - iconPosition;

                    MainGame.spriteBatch.Draw(
                        iconTexture, 
                        Position, 
                        null,
                        Color.White * Alpfa, 
                        0, 
                        iconOrigin, 
                        Scale, 
                        SpriteEffects.None, 
                        0);
                }
                // The title takes the focused colour only while isFocused is true, and it scales
                // with the button's pulse.
                if (!string.IsNullOrEmpty(Title))
                {
                    MainGame.spriteBatch.DrawTextLine(
                        font,
                        Title,                        
                        textBorderColor,
                        isFocused ? activeTextColor : defaultTextColor,
                        this.Scale, 0,
                        Position + titleOffset,                         
                        titleOrigin,
                        SpriteBatchExtension.TextStyle.Bordered);
                }
            }
        }

        /// <summary>
        /// Signature of the click callback held in the click field.
        /// </summary>
        public delegate void CLick();
        
    }
}
