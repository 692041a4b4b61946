namespace Daldetia.Enums
{
    /// <summary>
    /// The value is the Y offset of the action's row in the unit's sprite sheet.
    /// </summary>
    public enum UnitAction
    {
        Stoped = 0,
        RandomStep = 70,
        RandomStep2 = 140,
        Fight = 210
    }
}
