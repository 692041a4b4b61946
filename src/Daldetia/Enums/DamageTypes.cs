/*
 * A flag set of damage kinds; All combines the six single bits.
 */
using System;

namespace Daldetia.Enums
{
    [Flags]
    public enum DamageTypes
    {
        Arrow = 1,
        Axe = 2,
        Bomb = 4,
        Magic = 8,
        Fire = 16,
        Ice = 32,
        All = Arrow | Axe | Bomb | Magic | Fire | Ice
    }
}
