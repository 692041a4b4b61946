/*
 * Base for placed buildings. For tower instances with a sprite, each frame compares the mouse's
 * screen point with the sprite to set focus. A left click over the building makes it active and a
 * click elsewhere clears that. Holding the left button over it sets the pressed state and clears
 * active. MakeActive clears the active flag on buildings in the world list before setting its own,
 * and drawing goes through the world zoom helper.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Managers.Input;

namespace Daldetia.Classes.Objects.Base
{
	public class Building : Classes.Physics.Shape
	{
		public int pathPointID = 0;

		internal float priceStep = 1.5f;

		public bool isActive;
		public bool isBuilded;
		public bool isFocused = false;
		public bool isPressed = false;

		public bool BuildIsPossible = true;

		public Building()
		{
		}

		public void MakeActive()
		{
			for (int b = 0; b < MainGame.world.buildingsList.Count - 1; b++)
			{
				MainGame.world.buildingsList[b].isActive = false;
			}
			isActive = true;
		}

		public virtual void Build()
		{
			isBuilded = true;
		}

		public override void Update(GameTime gameTime)
		{
			if (Sprite != null && this is Tower)
			{
				// Focus needs the mouse within the sprite's origin X minus 5 of the position and
				// Sprite.Focused() to be true; with origin X 32, the mouse must be closer than 27.
				isFocused = Vector2.Distance(Position, MainGame.inputManager.GetPointToScreen()) < Sprite.Origin.X - 5 && Sprite.Focused();
				bool pressed = MainGame.inputManager.MouseButtonIsDown(MouseButtons.Left);
				if (MainGame.inputManager.MouseButtonWasClicked(MouseButtons.Left))
				{
					if (isFocused)
						MakeActive();
					else
						isActive = false;
				}
				if (pressed)
				{
					if (isFocused)
					{
						isPressed = true;
						isActive = false;
					}
				}
				else
				{
					isPressed = false;
				}
			}
			base.Update(gameTime);
		}
		public override void Draw(GameTime gameTime)
		{
			WorldZoomHelper.DrawZoom(MainGame.spriteBatch, Sprite);
			base.Draw(gameTime);
		}
	}
}
