/*
 * Building whose attack radius starts at zero and whose empty Update and Draw replace Building's
 * mouse handling and sprite drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Objects.Base
{
	public class BigTower : Building
	{
		public BigTower()
		{
			AtackRadius = 0f;
		}
		public override void Update(GameTime gameTime)
		{
		}
		public override void Draw(GameTime gameTime)
		{
		}
	}
}
