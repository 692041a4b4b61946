/*
 * Draws the in-game status panel: a translucent background with heart, coin and wave icons, each
 * followed by a number. The owner sets Lives, Balance, Wave and TotalWaves; a setter that changes
 * a nonzero value starts a pulse on that number. Update turns the values into strings and
 * positions each string relative to its icon. Draw renders the panel and uses each pulse effect's
 * current scale for its text.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Effects;
using Daldetia.Classes.Objects.Towers;

namespace Daldetia.Classes.Objects
{
    public class Informer
    {        
        public Vector2 position = Vector2.Zero;
        public Vector2 size = Vector2.Zero;

        private int totalWaves;
        private int currentWave;
        private int balance;
        private int lives;

        Sprite background;
        Sprite wave;
        Sprite heart;
        Sprite coins;

        Vector2 balancePosition;
        Vector2 livesPosition;
        Vector2 wavePosition;

        Vector2 balanceOrigin;
        Vector2 livesOrigin;
        Vector2 waveOrigin;

        JumpScaleEffect jumpEffectBalance;
        JumpScaleEffect jumpEffectLives;
        JumpScaleEffect jumpEffectWave;

        string waveStr = "";
        string livesStr = "";
        string balanceStr = "";

        /// <summary>
        /// Common scale for the panel, its icons and the base of each pulse.
        /// </summary>
        Vector2 btnScale = new Vector2(1.5f);
        public Informer(ContentManager content)
        {            
            // The panel is centred horizontally, and its Y is 45 * 1.5 = 67.5.
            position = new Vector2(MainGame.ScreenOrigin.X, 45 * btnScale.Y);

            jumpEffectBalance = new JumpScaleEffect(btnScale, btnScale + new Vector2(0.1f));
            jumpEffectLives = new JumpScaleEffect(btnScale, btnScale + new Vector2(0.1f));
            jumpEffectWave = new JumpScaleEffect(btnScale, btnScale + new Vector2(0.1f));

            background = new Sprite(content.Load<Texture2D>("Textures\\Game\\Menu\\informerBackground"), position);
            // size is read before the 1.5 scale is applied, so it holds the unscaled background
            // size.
            this.size = background.Size;
            background.Scale = btnScale;
            background.Alpfa = 0.6f;

            // Icons are placed from the panel's scaled left edge (Position.X - Origin.X * 1.5) at
            // 70, 190 and 335 units, each times 1.5, that is 105, 285 and 502.5, and share the
            // panel's Y.
            heart = new Sprite(content.Load<Texture2D>("Textures\\Game\\Menu\\heart"), new Vector2(background.Position.X - background.Origin.X * btnScale.X + 70 * btnScale.X, background.Position.Y)){Scale = btnScale  };
            coins = new Sprite(content.Load<Texture2D>("Textures\\Game\\Menu\\coins"), new Vector2(background.Position.X - background.Origin.X * btnScale.X + 190 * btnScale.X, background.Position.Y)) { Scale = btnScale };
            wave = new Sprite(content.Load<Texture2D>("Textures\\Game\\Menu\\wave"), new Vector2(background.Position.X - background.Origin.X * btnScale.X + 335 * btnScale.X, background.Position.Y)) { Scale = btnScale };
        }              

        /// <summary>
        /// The strings start empty and are built only here, so numbers appear only after the first
        /// Update.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (totalWaves > 0)
            {
                // D2 pads to two digits and a wave of 0 shows as a dash: wave 3 of 10 gives "wave
                // 03/10", and wave 0 gives "wave -/10". With no total, only the current wave is
                // shown.
                waveStr = string.Format("wave {0}/{1}", (currentWave == 0) ? "-" : currentWave.ToString("D2"), totalWaves.ToString("D2"));
            }
            else
            {
                waveStr = string.Format("wave {0}", (currentWave == 0) ? "-" : currentWave.ToString("D2"));
            }
            
            // The origin is the full text size, so the text's bottom-right corner is placed at the
            // position. The position is the icon centre plus the scaled text width plus 45 on X,
            // so at scale 1.5 the text's left edge sits 45 units right of the icon centre whatever
            // its length, and its bottom sits 30 units below the icon centre.
            waveOrigin = MainGame.bronicMediumFont.MeasureString(waveStr);
            wavePosition = wave.Position + new Vector2(waveOrigin.X * btnScale.X + 30 * btnScale.X, 30);

            livesStr = lives.ToString("D2");
            livesOrigin = MainGame.bronicMediumFont.MeasureString(livesStr);
            livesPosition = heart.Position + new Vector2(livesOrigin.X * btnScale.X + 30 * btnScale.X, 30);

            balanceStr = balance.ToString("D2");
            balanceOrigin = MainGame.bronicMediumFont.MeasureString(balanceStr);
            balancePosition = coins.Position + new Vector2(balanceOrigin.X * btnScale.X + 30 * btnScale.X, 30);
        }

        public int Balance
        {
            get { return balance; }
            set {
                // The pulse starts only when the value changes and the old value was nonzero, so
                // the first assignment from 0 stays still. Lives and Wave follow the same rule.
                if (balance != value)
                {
                    if (balance!=0)
                    {
                        jumpEffectBalance.Run(1.5f, true);
                    }
                }
                balance = value;                
            }            
        }
        /// <summary>
        /// Changing the total never pulses.
        /// </summary>
        public int TotalWaves
        {
            get { return totalWaves; }
            set
            {
                totalWaves = value;               
            }            
        }
        public int Wave
        {
            get { return currentWave; }
            set
            {
                if (currentWave != value)
                {
                    if (currentWave != 0)
                    {
                        jumpEffectWave.Run(1.5f, true);
                    }
                }
                currentWave = value;
            }            
        }
        public int Lives
        {
            get { return lives; }
            set {
                if (lives != value)
                {
                    if (lives != 0)
                    {
                        jumpEffectLives.Run(1.5f, true);
                    }
                }
                lives = value;
            }            
        }

        public void Draw(GameTime gameTime)
        {
            MainGame.spriteBatch.DrawShadow(background, -10, 20, 0f, 0f);
            MainGame.spriteBatch.Draw(background, 0f, 0f);

            MainGame.spriteBatch.Draw(wave, 0f, 0f);
            MainGame.spriteBatch.Draw(heart, 0f, 0f);
            MainGame.spriteBatch.Draw(coins, 0f, 0f);
            
            // Each pulse's Update runs once per Draw and its result is the text scale, so the
            // pulses advance on draw calls, not in Update.
            MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, waveStr, MainGame.BulgedTextColor, Color.Black, jumpEffectWave.Update(gameTime), 0f, wavePosition, waveOrigin, SpriteBatchExtension.TextStyle.BulgedIn);
            MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, livesStr, MainGame.BulgedTextColor, Color.Black, jumpEffectLives.Update(gameTime), 0f, livesPosition, livesOrigin, SpriteBatchExtension.TextStyle.BulgedIn);
            MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, balanceStr, MainGame.BulgedTextColor, Color.Black, jumpEffectBalance.Update(gameTime), 0f, balancePosition, balanceOrigin, SpriteBatchExtension.TextStyle.BulgedIn);
        }
    }
}
