/*
 * Spell kinds; the battle tests compare world.spell.spellType with Fire and Ice.
 */
namespace Daldetia.Classes.Objects.Spells
{
    public enum SpellTypes
    {
        Fire,
        Ice,
        Arrow
    }
}
