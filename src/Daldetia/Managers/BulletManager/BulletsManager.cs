using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Daldetia.Managers.BulletManager
{
	/// <summary>
	/// Bullets are updated in order, and those flagged needRemove are dropped after the loop, so a
	/// bullet that hits is never drawn that frame.
	/// </summary>
	public class BulletsManager
	{
		List<Bullet> bullets = new List<Bullet>();

		public void Fire(Bullet bullet)
		{
			bullets.Add(bullet);
		}

		public void Update(GameTime gameTime)
		{
			for (int i = 0; i < bullets.Count; i++)
				bullets[i].Update(gameTime);

			bullets.RemoveAll(bullet => bullet.needRemove);
		}

		public void Draw(GameTime gameTime)
		{
			foreach (Bullet bullet in bullets)
				bullet.Draw(gameTime);
		}
	}
}
