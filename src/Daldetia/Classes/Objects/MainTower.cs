/*
 * Places a BigTower on a path point, copying the point's ID and position when constructed.
 */
using Daldetia.Classes.Objects.Base;
using Daldetia.Managers.Levels;
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects
{
    public class MainTower : BigTower
    {
        /// <summary>
        /// A null point throws, since its members are read at once.
        /// </summary>
        public MainTower(PathPoint point)
        {
            pathPointID = point.ID;
            Position = point.Position;
        }
    }
}
