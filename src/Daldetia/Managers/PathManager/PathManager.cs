/*
 * Indexes the level's path points by ID for lookup. A null Path gives an empty map, and a
 * duplicate ID makes Dictionary.Add throw ArgumentException.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Daldetia.Managers.Levels;

namespace Daldetia.Managers.PathManager
{
    public class PathManager
    {
		public Dictionary<int, PathPoint> Path;

		public PathManager(Level level)
        {
			Path = new Dictionary<int, PathPoint>();
			if (level.Path != null)
			{
				foreach (var pathPoint in level.Path)
				{
					Path.Add(pathPoint.ID, pathPoint);
				}
			}
        }	
    }
}
