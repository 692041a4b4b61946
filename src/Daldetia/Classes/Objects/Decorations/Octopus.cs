/*
 * Sets up an octopus decoration with 4 frames of 96 by 96, each shown for 0.2 s and drawn at
 * double scale.
 */
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects.Decorations
{
    public class Octopus : BaseAnimationDecoration
    {
        public Octopus(Vector2 _offset)
            : base(_offset)
        {
            frameSize = new Vector2(96, 96);
            timeForFrame = 0.2f;
            frameCount = 4;
            scaleFactor = new Vector2(2f, 2f);
            // The random start frame is 0 to 3, so several octopuses do not animate in step.
            frame = MainGame.rnd.Next(0, frameCount);

            texture = MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\octopus");
            origin = frameSize / 2;
        }
    }
}
