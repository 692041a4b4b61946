/*
 * Models one particle that moves, spins, grows and fades by fixed amounts on each Update call, not
 * scaled by elapsed time, and draws itself around the texture's center, tinted by its fading
 * alpha. Its owner removes it once TTL or Size drops to zero or below.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Managers.Particles
{
	public class Particle
	{
		#region Fileds

		private float alpha = 1;
		private Vector2 particleOrigin = Vector2.Zero;

		#endregion

		#region Properties

		public Texture2D Texture { get; set; }
		public Vector2 Position { get; set; }
		public Vector2 Velocity { get; set; }
		public float Angle { get; set; }
		public float AngularVelocity { get; set; }
		public Color Color { get; set; }
		public float Size { get; set; }
		public float SizeVel { get; set; }
		public float AlphaVel { get; set; }
		public Int32 TTL { get; set; }

		#endregion

		public Particle(Texture2D texture, Vector2 position, Vector2 velocity,
						float angle, float angularVelocity, float size, int ttl, float sizeVel, float alphaVel, Color _color)
		{
			Texture = texture;
			Position = position;
			Velocity = velocity;
			Angle = angle;
			Color = _color;
			AngularVelocity = angularVelocity;
			Size = size;
			SizeVel = sizeVel;
			AlphaVel = alphaVel;
			TTL = ttl;
			// Texture must not be null, since its size sets the rotation origin at the texture's
			// center.
			this.particleOrigin = new Vector2(Texture.Width, Texture.Height) / 2;
		}

		public void Update()
		{
			TTL--;
			Position += Velocity;
			Angle += AngularVelocity;
			Size += SizeVel;
			alpha -= AlphaVel;

			// Fading out also ends the life: with AlphaVel 0.25 alpha runs 0.75, 0.5, 0.25, 0, and
			// TTL is forced to 0 on the fourth update whatever it was.
			if (alpha <= 0)
			{
				TTL = 0;
			}
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			WorldZoomHelper.DrawZoom(spriteBatch, Texture, Position, null,
					Color * alpha, Angle, particleOrigin, new Vector2(Size),
							SpriteEffects.None, 0);
		}
	}
}
