/*
 * Game difficulty choices, from Easy up to Survival as the fourth.
 */
namespace Daldetia.Classes.Enums
{
    public enum GameDifficulty
    {
        Easy,
        Normal,
        Hard,
        Survival
    }
}
