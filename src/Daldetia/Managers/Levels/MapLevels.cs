/*
 * Wraps the full list of Level definitions in one object, one entry per level.
 */
using System.Collections.Generic;

namespace Daldetia.Managers.Levels
{
	public class MapLevels
	{
		public List<Level> Levels { get; set; }
	}
}
