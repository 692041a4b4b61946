/*
 * Tower kinds; none is the zero default, then main and enemy.
 */
namespace Daldetia.Classes.Enums
{
    public enum TowerTypes
    {
        none,
        main,
        enemy
    }
}
