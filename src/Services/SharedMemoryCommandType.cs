/*
 * Command codes start at 1: AppInitialized is 1, ItemSelected is 2.
 */
namespace Cydenia.Services
{
    public enum SharedMemoryCommandType
    {
        AppInitialized = 1,
        ItemSelected,
    };
}
