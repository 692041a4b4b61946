/*
 * Sets up a water decoration with 3 frames of 40 by 40, each shown for 0.6 s and drawn at 1.8
 * times size.
 */
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects.Decorations
{
    public class Water : BaseAnimationDecoration
    {
        public Water(Vector2 _offset)
            : base(_offset)
        {
            frameSize = new Vector2(40, 40);
            timeForFrame = 0.6f;
            frameCount = 3;
            scaleFactor = new Vector2(1.8f, 1.8f);
            // The random start frame is 0 to 2, so neighbouring water tiles do not flicker in
            // unison.
            frame = MainGame.rnd.Next(0, frameCount);
            texture = MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\General\\water");
            origin = frameSize / 2;
        }
    }
}
