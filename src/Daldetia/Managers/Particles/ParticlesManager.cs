/*
 * Keeps the particle controllers, updates them each frame and removes those flagged for removal
 * whose particles have all expired. Draw renders every controller through MainGame.spriteBatch and
 * hands back a render target sized to the native resolution.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Managers.Particles
{
	public class ParticlesManager
	{
		#region Fileds
		RenderTarget2D renderTarget;
		List<ParticleController> particleControllers;
		#endregion

		#region Constructors

		public ParticlesManager()
		{					
			renderTarget = new RenderTarget2D(MainGame.spriteBatch.GraphicsDevice, (int)MainGame.NativeResolution.X, (int)MainGame.NativeResolution.Y);
			particleControllers = new List<ParticleController>();
		}

		#endregion

		#region Methods

		public void Add(ParticleController particleController)
		{
			particleControllers.Add(particleController);
		}

		public void Update(GameTime gameTime)
		{
			// Walks backwards so RemoveAt does not shift controllers not yet visited.
			for (int i = particleControllers.Count - 1; i  >= 0; i--)
			{
				if (particleControllers[i].needRemove && particleControllers[i].particles.Count == 0)
				{
					particleControllers.RemoveAt(i);
				}
				else
				{
					particleControllers[i].Update(gameTime);
				}				
			}		
		}

		/// <summary>
		/// MainGame.spriteBatch must already be begun by the caller; particles go to whatever
		/// target it is drawing into.
		/// </summary>
		public RenderTarget2D Draw(GameTime gameTime)
		{
			for (int i = particleControllers.Count - 1; i >= 0; i--)
			{				
				particleControllers[i].Draw(MainGame.spriteBatch);
			}
			return renderTarget;
		}

		#endregion
	}
}
