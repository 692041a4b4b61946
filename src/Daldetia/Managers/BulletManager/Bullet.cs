/*
 * Each frame Update moves a hidden ground point in a straight line toward the target point by
 * Speed times GameScreen.gameSpeed. The drawn position is then lifted above that point by a
 * parabola. When the step would reach the target, Hit snaps the bullet to the target point, flags
 * it for removal, calls the virtual Explossion hook and applies damage. Speed, damage, radius and
 * isMassDamage are public fields set after construction; with Speed left at zero the ground point
 * never moves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Base;
using Daldetia.Enums;
using Daldetia.Screens;

namespace Daldetia.Managers.BulletManager
{
	/// <summary>
	/// A shot that flies from startPoint to its target point (following the target) along an arc,
	/// and on arrival explodes and damages its target, or every enemy within radius.
	/// </summary>
	public class Bullet
	{
		public Texture2D texture;
		public Vector2 startPoint;
		public Vector2 position;
		public Vector2 direction;
		public Vector2 origin;
		public float angle;
		public bool fixedAngle = true;
		public float Speed;
		public bool needRemove;

		public bool isMassDamage;
		public float radius;
		public float damage;
		public DamageTypes damageType;
		public double atackPeriodTime;
		public double atackPeriodSleep;

		EnemyUnit target;
		Vector2 targetOffset;
		Vector2 targetPoint;
		Vector2 groundPoint;
		float flown;
		float arc;

		public Bullet(Vector2 startPoint, Vector2 targetPoint, EnemyUnit target, Texture2D texture, float arc)
			: this(startPoint, targetPoint, texture, arc)
		{
			this.target = target;
			// The aim point is kept relative to the unit, so a moving target is struck at the same
			// spot on it.
			targetOffset = targetPoint - target.Position;
		}

		public Bullet(Vector2 startPoint, Vector2 endPoint, Texture2D texture, float arc)
		{
			this.startPoint = startPoint;
			this.targetPoint = endPoint;
			this.texture = texture;
			this.arc = arc;
			position = groundPoint = startPoint;
			origin = new Vector2(texture.Width, texture.Height) / 2;
			direction = Vector2.Normalize(endPoint - startPoint);
		}

		public virtual void Explossion(Vector2 position)
		{
		}

		public virtual void Update(GameTime gameTime)
		{
			// Once the target is removed, the last aim point stays and the bullet lands there.
			if (target != null && !target.NeedRemove)
				targetPoint = target.Position + targetOffset;

			float step = Speed * GameScreen.gameSpeed;
			float remaining = Vector2.Distance(groundPoint, targetPoint);
			if (remaining <= step)
			{
				Hit();
				return;
			}

			groundPoint += (targetPoint - groundPoint) / remaining * step;
			flown += step;

			// length is the full ground distance flown so far plus what remains after this step,
			// so progress runs from 0 to 1.
			float length = flown + remaining - step;
			float progress = flown / length;
			Vector2 previous = position;
			// The height arc*length*0.2*p*(1-p) peaks at p = 0.5: with length 500 and arc 1 the
			// peak is 25 px, subtracted because screen Y grows downward.
			position = groundPoint - new Vector2(0, arc * length * 0.2f * progress * (1 - progress));

			// Only a bullet with fixedAngle false turns to follow the tangent of its path.
			if (!fixedAngle)
				angle = (float)Math.Atan2(position.Y - previous.Y, position.X - previous.X);
		}

		void Hit()
		{
			position = targetPoint;
			needRemove = true;
			Explossion(position);

			if (isMassDamage)
			{
				// The loop runs over a copy of unitsList, so changes to the list during damage do
				// not disturb it.
				foreach (EnemyUnit unit in MainGame.world.unitsList.ToArray())
				{
					if (!unit.NeedRemove && Vector2.Distance(unit.Position, position) <= radius)
						unit.MakeDamage(this);
				}
			}
			else if (target != null && !target.NeedRemove)
			{
				target.MakeDamage(this);
			}
		}

		public virtual void Draw(GameTime gameTime)
		{
			// Drawn in world space, through the map zoom.
			WorldZoomHelper.DrawZoom(MainGame.spriteBatch, texture, position, null, Color.White, angle, origin, Vector2.One);
		}
	}
}
