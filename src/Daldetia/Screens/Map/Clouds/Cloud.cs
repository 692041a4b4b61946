/*
 * A sprite that also carries an unscaled map position and a drift speed factor, used by Clouds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Screens.Map.Clouds
{
    public class Cloud : Sprite
    {
        public Vector2 mapPosition;
        public float acceleration;

        public Cloud(Texture2D _texture, Vector2 position)
            : base(_texture, position)
        {
        }
    }
}
