/*
 * Base screen whose Name is the runtime subclass name. Initialize gives each screen its own
 * ContentManager rooted at "Content" and resets GameScreen.gameSpeed to 1. Remove disposes that
 * manager, so Initialize must run before Remove.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;


namespace Daldetia.Managers.Screen
{
	public class Screen
	{
		public Screen PrevSceen;
		public ContentManager content;

		public string Name { get; private set; }

		public Screen()
		{
			Name = GetType().Name;
		}

		public virtual void Initialize()
		{
			content = new ContentManager(MainGame.content.ServiceProvider, "Content");
			Daldetia.Screens.GameScreen.gameSpeed = 1;
		}

		public virtual void Remove()
		{
			content.Dispose();
		}

		public virtual void Update(GameTime gameTime)
		{
		}

		public virtual void Draw(GameTime gameTime)
		{
		}

		public virtual Boolean ShowSetScreen { get { return false; } }
	}
}
