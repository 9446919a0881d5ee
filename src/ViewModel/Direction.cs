/*
 * Four compass directions, valued 0 to 3 in declared order.
 */
namespace Cydenia.ViewModel
{
    public enum Direction
    {
        North,
        East,
        West,
        South
    }
}
