/*
 * Spawns bursts of particles that share one texture, color, lifetime, fade rate and size, steps
 * them each frame and drops the dead ones. ParticlesManager drives Update and Draw and, once
 * needRemove is set, discards the controller after its last particle is gone.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Managers.Particles
{
	public class ParticleController
	{
		public List<Particle> particles;
		/// <summary>
		/// Set by the owner to ask for removal; particles already spawned still play out first.
		/// </summary>
		public bool needRemove;

		Random random;		
		Color color = Color.White;
		Texture2D texture;

		float alphaVel;
		int ttl = 20;
		float size = 1;

		int particleCount = 1;

		public ParticleController(Texture2D _texture, int _ttl = 10, float _alphaVel = 0f, float _size = 1f, int _particleCount = 1, Color? _color = null)
		{
			color = _color.HasValue ? _color.Value : Color.White;
			
			texture = _texture;
			ttl = _ttl;
			alphaVel = _alphaVel;			
			size = _size;
			particleCount = _particleCount;
			
			particles = new List<Particle>();
			random = new Random();
			LoadContent();
		}

		public void LoadContent()
		{
		}

		public void EngineRocket(Vector2 position)
		{
			for (int i = 0; i < particleCount; i++)
			{
				// Each particle gets a random direction over the full circle and a fixed speed of
				// 0.6 per update, with no spin or growth.
				Vector2 velocity = AngleToV2((float)(random.NextDouble() * 2 * Math.PI), 0.6f);
			
				float angle = 0f;
				float angularVelocity = 0f;

				float sizeVel = 0f;

				GenerateNewParticle(texture, position, velocity, angle, angularVelocity, this.size, ttl, sizeVel, alphaVel);
			}
		}	

		private Particle GenerateNewParticle(Texture2D texture, Vector2 position,
											Vector2 velocity, float angle, float angularVelocity,
											float size, int ttl, float sizeVel, float alphaVel)
		{
			Particle particle = new Particle(texture, position, velocity, angle,
											angularVelocity, size, ttl, sizeVel, alphaVel, color);
			particles.Add(particle);

			return particle;
		}

		public void Update(GameTime gameTime)
		{
			for (int i = 0; i < particles.Count; i++)
			{
				particles[i].Update();
				if (particles[i].Size <= 0 ||particles[i].TTL <= 0)

				{
					particles.RemoveAt(i);
					// Steps back after RemoveAt so the element that slid into slot i is not
					// skipped.
					i--;
				}
			}
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			for (int index = 0; index < particles.Count; index++)
			{
				particles[index].Draw(spriteBatch);
			}
		}

		public Vector2 AngleToV2(float angle, float length)
		{
			Vector2 v = Vector2.Zero;

			v.X = ((float)Math.Cos(angle) * length);
			// Y is negated because screen Y grows downward, so an angle of π/2 with length 0.6
			// gives about (0, -0.6), pointing up.
			v.Y = -((float)Math.Sin(angle) * length);
			return v;
		}
	}
}
