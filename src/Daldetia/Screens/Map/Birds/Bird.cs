/*
 * A map sprite carrying a map position and an acceleration value, with its origin shifted 700
 * units in Y.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Screens.Map.Birds
{
	public class Bird : Sprite
	{
		public Vector2 mapPosition;

		public float acceleration;

		public Bird(Texture2D _texture,Vector2 position)
			: base(_texture, position)
		{
			this.Origin = new Vector2(this.Origin.X, this.Origin.Y - 700);
		}
	}
}
