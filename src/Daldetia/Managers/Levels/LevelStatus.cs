/*
 * Level progress state; Disabled is the zero default value.
 */
namespace Daldetia.Managers.Levels
{
	public enum LevelStatus
	{
		Disabled,
		Current,
		Finished
	}
}
