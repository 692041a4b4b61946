/*
 * Holds the tower the player is placing: while one is set, it follows the pointer, is tinted red
 * where the grid rejects the cell, and is drawn over the map. A left click on a valid cell snaps
 * the tower to that cell's position, adds it to the world and clears the slot. A click on an
 * invalid cell may cancel placement, depending on drag distance and pointer height. Setting tower
 * starts placement, and the slot is cleared when the tower is placed or placement is cancelled.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Daldetia.Managers.Input;
using Daldetia.Classes.Objects.General;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Managers.Levels;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects
{
    public class TowerForBuilding
    {
        public Tower tower;
        public bool isVisible;

        public TowerForBuilding()
        {
        }

        public void Update(GameTime gameTime)
        {
            if (tower != null)
            {
                Vector2 position = MainGame.inputManager.GetPointToScreen();
                Vector2 point = MainGame.inputManager.GetPoint();
                // When the X and Y of the input manager's GetPoint add up to 0, isVisible is false
                // and Draw skips the tower; placement logic still runs.
                this.isVisible = !((point.X + point.Y) == 0f);
                this.tower.Position = position;
                this.tower.BuildIsPossible = true;
                // The grid is checked every frame, so the tint follows the pointer.
                if (!MainGame.world.grid.CheckCell(this.tower.Position))
                {
                    this.tower.BuildIsPossible = false;
                }
                if (MainGame.inputManager.MouseButtonWasClicked(MouseButtons.Left))
                {
                    if (this.tower.BuildIsPossible)
                    {
                        // Round trip from position to cell id to position snaps the tower onto the
                        // cell. A zero result keeps the raw pointer position.
                        int cellIdByPosition = MainGame.world.grid.GetCellIdByPosition(this.tower.Position);
                        Vector2 positionByCellId = MainGame.world.grid.GetPositionByCellId(cellIdByPosition);
                        if (positionByCellId != Vector2.Zero)
                        {
                            this.tower.Position = positionByCellId;
                        }
                        MainGame.world.AddEntry(this.tower);
                        // Clearing the slot ends placement; the world now owns the tower.
                        this.tower = null;
                        MainGame.audioManager.PlaySound("button");
                    }
                    else
                    {
                        float dragDistance = Vector2.Distance(MainGame.inputManager.MouseButtonStartPoint(MouseButtons.Left), MainGame.inputManager.GetPointToScreen());
                        // On an invalid cell, placement is cancelled only for a press-to-release
                        // distance over 50 or under 5 units. For example, a press at (100,100)
                        // released at (130,100) gives 30, which keeps the tower.
                        if ((dragDistance > 50f) || (dragDistance < 5f))
                        {
                            // Clicks within 180 units of the bottom of the full-screen rectangle
                            // never cancel placement.
                            if (MainGame.inputManager.GetPointToScreen().Y < (MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height) - 180)
                            {
                                this.tower = null;
                            }
                        }
                    }
                }
            }
        }

        public void Draw(GameTime gameTime)
        {
            if ((this.tower != null) && this.isVisible)
            {
                // The tint is applied here, just before drawing, from the BuildIsPossible value
                // set in the last Update.
                this.tower.color = (this.tower.BuildIsPossible ? Color.White : Color.Red);
                this.tower.Draw(gameTime);
            }
        }
    }
}
