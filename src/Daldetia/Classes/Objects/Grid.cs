/*
 * Divides the screen into a grid of cells numbered from 1, row by row, and answers where a cell
 * lies and whether something may be built on it. Cell size is the native resolution divided by the
 * grid dimensions. GetPositionByXY gives a cell centre, GetPositionByCellId turns an id into a
 * column and row, and GetCellIdByPosition converts the other way. CheckCell treats a cell as free
 * only when no building stands in it and the current level's Grid lists its id. Draw uses
 * CheckCell to highlight free cells, and the Q key toggles a debug overlay that shows every cell
 * with its id.
 */
using Daldetia.Classes.Objects.Base;
using Daldetia.Managers.Levels;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;

namespace Daldetia.Classes.Objects
{
    public class Grid
    {
        public Vector2 gridSize = Vector2.Zero;
        public Vector2 cellSize = Vector2.Zero;
        public Vector2 cellOrigin = Vector2.Zero;
        public bool isShow;

        Texture2D cellTexture;
        bool showDebugGrid = false;

        public Grid(int x = 13, int y = 14)
        {
            gridSize = new Vector2(x, y);
            cellSize = new Vector2(MainGame.NativeResolution.X / gridSize.X, MainGame.NativeResolution.Y / gridSize.Y);
            cellOrigin = cellSize / 2;
            cellTexture = MainGame.content.Load<Texture2D>(@"Textures\Game\General\cell");
        }

        public Vector2 GetPositionByXY(int x, int y)
        {
            return new Vector2(x * cellSize.X, y * cellSize.Y) + cellOrigin;
        }
        /// <summary>
        /// Ids are 1-based: with 13 columns, id 1 is column 0, row 0, and id 14 is column 0, row 1.
        /// </summary>
        public Vector2 GetPositionByCellId(int id)
        {
            int x = (id - 1) % (int)gridSize.X;
            int y = (id - 1) / (int)gridSize.X;

            return GetPositionByXY(x, y);
        }
        public int GetCellIdByPosition(Vector2 position)
        {
            // Positions outside the full-screen rectangle, or within the mouse offsets of its
            // edges, give -1.
            if (position.X < MainGame.mouseXOffset + MainGame.fullScreenRectangle.X ||
                position.X > MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - MainGame.mouseXOffset ||
                position.Y < MainGame.mouseYOffset + MainGame.fullScreenRectangle.Y ||
                position.Y > MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height - MainGame.mouseYOffset)
            {
                return -1;
            }

            // Column and row are rounded up instead of down, which makes the ids 1-based. With
            // 100-wide cells and 13 columns, x 150 and y 250 give column 2 and row 3, so the id is
            // 2 + (3 - 1) * 13 = 28. A position exactly on a boundary counts toward the left or
            // upper cell.
            return (int)(position.X / cellSize.X) + ((position.X % cellSize.X) > 0 ? 1 : 0) + ((int)(position.Y / cellSize.Y) + ((position.Y % cellSize.Y) > 0 ? 1 : 0) - 1) * (int)gridSize.X;
        }
        public GridCell GetGridCell(int id)
        {
            GridCell cell = null;
            if (MainGame.world.level.Grid != null)
            {
                // Gives null when no cell has this id, and throws if more than one cell does.
                cell = MainGame.world.level.Grid.Where(x => x.Id == id).SingleOrDefault();
            }
            return cell;
        }

        public bool CheckCell(Vector2 position)
        {
            return CheckCell(GetCellIdByPosition(position));
        }
        public bool CheckCell(int cellID)
        {
            var result = true;
            // Buildings are mapped to cells through the shared world grid rather than through this
            // instance.
            for (int j = 0; j < MainGame.world.buildingsList.Count; j++)
            {
                if (MainGame.world.grid.GetCellIdByPosition(MainGame.world.buildingsList[j].Position) == cellID)
                {
                    result = false;
                    break;
                }
            }
            if (result)
            {
                result = false;
                // Reached only when no building occupies the cell; the cell must then also appear
                // in the level's list.
                for (int i = 0; i < MainGame.world.level.Grid.Length; i++)
                {
                    if (MainGame.world.level.Grid[i].Id == cellID)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public void Update(GameTime gameTime)
        {
            if (MainGame.inputManager.KeyWasReleased(Keys.Q))
            {
                showDebugGrid = !showDebugGrid;
            }
        }
        public void Draw(GameTime gameTime)
        {
            if (isShow)
            {
                // Ids count up in the same row-major order GetPositionByCellId uses, so each tile
                // is checked under its own id.
                var id = 1;
                for (var y = 0f; y < gridSize.Y; y++)
                {
                    for (var x = 0f; x < gridSize.X; x++)
                    {
                        if (CheckCell(id))
                        {
                            var position = GetPositionByXY((int)x, (int)y);
                            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, cellTexture, position,null, Color.White, 0f, cellOrigin, Vector2.One);
                        }
                        id++;
                    }
                }
            }

            if (showDebugGrid)
            {
                var id = 1;
                for (float y = 0; y < gridSize.Y; y++)
                {
                    for (float x = 0; x < gridSize.X; x++)
                    {
                        var position = GetPositionByXY((int)x, (int)y);
                        WorldZoomHelper.DrawZoom(MainGame.spriteBatch, cellTexture, position, null, Color.White, 0f, cellOrigin, Vector2.One);
                        // The id text is drawn without the zoom helper, at the cell's top-left
                        // corner.
                        MainGame.spriteBatch.DrawString(MainGame.bronicSmallFont, id.ToString(), position - cellOrigin, Color.White);
                        id++;
                    }
                }
            }
        }
    }
}
