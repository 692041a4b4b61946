/*
 * A node of an enemy path graph that links to successor point IDs. GetNextID picks one of them
 * through MainGame.rnd, or returns the point's own ID when it has no successors.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Daldetia.Classes.Enums;

namespace Daldetia.Managers.Levels
{
	public class PathPoint
	{	
		TowerTypes tower;

		public int ID { get; set; }
		public int[] NextPointIds { get; set; }
		public Vector2 Position { get; set; }
		public TowerTypes Tower { get { return tower; } set { tower = value; } }
		public List<Wave> Waves { get; set; }

		public int GetNextID()
		{
			int retValue = ID;
			if (NextPointIds != null && NextPointIds.Length > 0)
			{
				retValue = NextPointIds[MainGame.rnd.Next(0, NextPointIds.Length)];
			}
			return retValue;
		}


	}
}
