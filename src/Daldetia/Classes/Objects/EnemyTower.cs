/*
 * A big tower standing on a path point that sends enemy units out. GoUnit places a unit on the
 * tower, scatters it by -25 to 24 on each axis through PositionOffset, and starts it along the
 * path from the tower's own point ID.
 */
using Daldetia.Classes.Objects.Base;
using Daldetia.Managers.Levels;
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects
{
    public class EnemyTower : BigTower
    {
        public EnemyTower(PathPoint point)
        {
            pathPointID = point.ID;
            Position = point.Position;
        }
        public void GoUnit(EnemyUnit unit)
        {
            unit.Position = Position;
            unit.PositionOffset = new Vector2(MainGame.rnd.Next(-25, 25), MainGame.rnd.Next(-25, 25));
            unit.Go(pathPointID);
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
