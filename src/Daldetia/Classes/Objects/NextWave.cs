/*
 * Shows a wave banner. Show sets the title, places one background strip just off the left edge and
 * the other just off the right edge, and makes the banner visible. Each Update then slides the
 * strips toward and past each other, drifts the title left and fades everything in. The banner
 * hides once the slide offset passes the right strip's starting x.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Objects
{
    public class NextWave
    {
        /// <summary>
        /// Setting the title re-measures its half size so the text stays centred on titlePosition;
        /// a null or empty title leaves the origin at zero.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                titleOrigin = new Vector2();
                if (!string.IsNullOrEmpty(Title))
                {
                    titleOrigin = MainGame.bronicFont.MeasureString(Title) / 2;
                }
            }
        }
        private const double SHOW_TIME = 15000;

        private Vector2 generalScale = new Vector2(4, 1);

        private Sprite bg1;
        private Sprite bg2;
        private Vector2 titlePosition = Vector2.Zero;
        private Vector2 titleOrigin = Vector2.Zero;

        private string title = "";

        private double showTime;
        private float offset;
        private float alpha;
        private float slideSpeed = 5;
        private float leftX;
        private float rightX;
        private bool isVisible;

        public NextWave()
        {
            Title = "WAVE 01";

            bg1 = new Sprite(MainGame.content.Load<Texture2D>(@"Textures\Game\General\nextwavebg1"), null) { Scale = generalScale };
            bg2 = new Sprite(MainGame.content.Load<Texture2D>(@"Textures\Game\General\nextwavebg2"), null) { Scale = generalScale };
        }

        public void Show(string title)
        {
            Title = title;

            showTime = SHOW_TIME;
            offset = 0;
            alpha = 0;

            leftX = MainGame.fullScreenRectangle.X - bg1.Size.X;
            rightX = MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width + bg1.Size.X;

            bg1.Position = new Vector2(leftX, MainGame.ScreenOrigin.Y);
            bg2.Position = new Vector2(rightX, MainGame.ScreenOrigin.Y);

            titlePosition = MainGame.ScreenOrigin;

            isVisible = true;
        }
        public void Update(GameTime gameTime)
        {
            if (isVisible)
            {
                showTime -= gameTime.ElapsedGameTime.TotalMilliseconds;

                // The strips slow to 8 while offset is between width - 400 and width + 200 and
                // move at 50 elsewhere; at a width of 1280 the slow stretch runs from offset 880
                // to 1480.
                if (offset > MainGame.fullScreenRectangle.Width - 400 && offset < MainGame.fullScreenRectangle.Width + 200)
                {
                    slideSpeed = 8;
                }
                else
                {
                    slideSpeed = 50;
                }

                // Speed is in units per 10 ms, so 50 moves 5 units per millisecond and 8 moves
                // 0.8.
                offset += slideSpeed * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 10;

                bg1.Position = new Vector2(leftX + offset, bg1.Position.Y);
                bg2.Position = new Vector2(rightX - offset, bg2.Position.Y);

                // Moves one unit per update, independent of frame time.
                titlePosition -= new Vector2(1, 0);

                // rightX is an absolute x position, so the banner stays up until offset passes the
                // right edge plus one strip width.
                isVisible = (offset < rightX);

                if (alpha < 1)
                {
                    // Reaches full opacity in about 400 ms and can pass 1 by one step.
                    alpha += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 400);
                }
                bg1.Alpfa = alpha;
                bg2.Alpfa = alpha;
            }
        }
        public void Draw(GameTime gameTime)
        {
            if (isVisible)
            {
                MainGame.spriteBatch.Draw(bg1);
                MainGame.spriteBatch.Draw(bg2);
                MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, Title, MainGame.TextBorderColor * alpha, MainGame.DefaultTextColor * alpha, Vector2.One, 0f, titlePosition, titleOrigin, SpriteBatchExtension.TextStyle.Bordered);
            }
        }
    }
}
