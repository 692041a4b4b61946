using Microsoft.Xna.Framework;
using Daldetia.Classes.Enums;

namespace Daldetia.Managers
{
	/// <summary>
	/// A decoration placed on a level (Levels.xml).
	/// </summary>
	public class Decoration
	{
		public Vector2 Position { get; set; }
		public DecorationTypes Type { get; set; }
	}
}
