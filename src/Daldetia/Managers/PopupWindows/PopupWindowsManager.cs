/*
 * Registers one popup per type and makes one of them active at a time. Show hides every other
 * registered popup before activating the requested one, and Update and Draw forward only to that
 * active popup.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Managers.PopupWindows
{                                           
    public class PopupWindowsManager
    {
		private Dictionary<Type, Popup> popups;
		public Popup activePopup;

        public PopupWindowsManager()
        {
            popups = new Dictionary<Type, Popup>();
        }

		public void Add<T>(T popup) where T : Popup
		{
			// The key is the compile-time type T, not the popup's runtime type, and a second popup
			// for the same key is ignored.
			if (!popups.ContainsKey(typeof(T)))
			{
				popups.Add(typeof(T), popup);
			}
		}

		public Popup Get(Type type)
		{
			if (popups.ContainsKey(type))
			{
				return popups[type];
			}
			return null;
		}

		public Popup Show(Type type)
		{
			// An unregistered type changes nothing and returns the previously active popup, which
			// may be null.
			if (popups.ContainsKey(type))
			{
				foreach(var p in popups)
				{
					if (p.Key != type)
					{
						p.Value.Hide();
						continue;
					}

					activePopup = p.Value;
					if (!p.Value.visible)
					{						
						p.Value.Show();
					}
				}
			}
			return activePopup;
		}

		public void Update(GameTime gameTime)
		{
			if (activePopup != null && activePopup.visible)
			{
				activePopup.Update(gameTime);
			}
		}

		public RenderTarget2D Draw(GameTime gameTime)
		{
			if (activePopup != null)
			{
				return activePopup.Draw(gameTime);	
			}
			return null;
		}
    }
}
