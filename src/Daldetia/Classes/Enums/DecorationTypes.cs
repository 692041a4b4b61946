namespace Daldetia.Classes.Enums
{
    /// <summary>
    /// Names of the textures in Textures\Game\Decorations.
    /// </summary>
    public enum DecorationTypes
    {
        tree
    }
}
