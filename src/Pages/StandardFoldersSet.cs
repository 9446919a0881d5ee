/*
 * Each member holds its own bit, so sets combine with OR, e.g. Hidden|System is 3.
 */
namespace Cydenia.Pages
{
    public enum StandardFoldersSet
    {
        None = 0,
        Hidden = 1 << 0,
        System = 1 << 1,
        Protected = 1 << 2,
        Dot = 1 << 3
    }
}
