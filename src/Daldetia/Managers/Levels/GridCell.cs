/*
 * A grid cell record with settable integer Id and Level.
 */
namespace Daldetia.Managers.Levels
{
	public class GridCell
	{
		public int Id { get; set; }
		public int Level { get; set; }
	}
}
