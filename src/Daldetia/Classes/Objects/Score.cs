/*
 * A floating score label in world space that rises and then fades. The first Update stores the
 * game time. Each Update re-centres the text, moves the label up 50 units per second, and after
 * 400 ms lowers alpha by one per second, setting needToRemove at zero. Draw maps the position
 * through the world's map scale and offset, puts a coin icon before positive values and prefixes
 * them with "+".
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Daldetia.Classes.Objects
{
    public class Score
    {
        public int score;
        public bool needToRemove;

        Color color;

        Vector2 position = Vector2.Zero;
        float alpha = 1;
        Vector2 origin = Vector2.Zero;
        Vector2 speed = new Vector2(0, 50);
        Texture2D coinsTexture;
        double showTime = 0;

        public Score(int _score, Color _color, Vector2 _position)
        {
            score = _score;
            color = _color;
            // Starts 20 units above the given point.
            position = _position - new Vector2(0, 20);
            coinsTexture = MainGame.world.content.Load<Texture2D>(@"Textures\Game\General\coins");
        }

        public void Update(GameTime gameTime)
        {
            // Zero means not started yet, so the first Update stores the current game time.
            if (showTime == 0)
            {
                showTime = gameTime.TotalGameTime.TotalMilliseconds;
            }

            origin = MainGame.bronicMediumFont.MeasureString(score.ToString()) / 2;

            position -= speed * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (gameTime.TotalGameTime.TotalMilliseconds - showTime > 400)
            {
                alpha -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (alpha <= 0)
                {
                    needToRemove = true;
                    alpha = 0;
                }
            }
        }
        public void Draw(GameTime gameTime)
        {
            if (score > 0)
            {
                // The coin's right edge sits 8 units left of the text's left edge, and the coin is
                // roughly centred on the text line, shifted 3 units down.
                MainGame.spriteBatch.Draw(coinsTexture, (position - new Vector2(origin.X + coinsTexture.Width + 8, coinsTexture.Height / 2 - 3)) * MainGame.world.mapScale + MainGame.world.mapOffset, null, Color.White * alpha);
            }

            MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, (score > 0 ? "+" + score : score.ToString()), Color.Black * alpha, color * alpha, Vector2.One, 0f, position * MainGame.world.mapScale + MainGame.world.mapOffset, origin, SpriteBatchExtension.TextStyle.Bordered);

        }
    }
}
