/*
 * Raises the value from its start until X passes max.X, then lowers it until X drops below min.X
 * and stops. The next Update after stopping resets it to min.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Daldetia.Classes.Effects
{
    public class JumpScaleEffect : BaseEffect
    {
        public JumpScaleEffect(Vector2 _min, Vector2 _max)
            : base(_min, _max)
        {

        }
        public override Vector2 Update(GameTime gameTime)
        {
            if (run)
            {
                if (direction)
                {
                    // Both components grow by elapsed seconds times speed. At 60 frames per second
                    // and speed 0.8, that is about 0.013 per frame.
                    effectResult += new Vector2((float)gameTime.ElapsedGameTime.TotalSeconds * speed);
                    direction = effectResult.X <= max.X;
                }
                else
                {
                    effectResult -= new Vector2((float)gameTime.ElapsedGameTime.TotalSeconds * speed);
                    run = effectResult.X >= min.X;
                }
            }
            else
            {
                direction = true;
                effectResult = min;
            }

            return base.Update(gameTime);

        }


    }
}
