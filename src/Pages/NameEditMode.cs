/*
 * Three name-editing states: none, renaming, or naming a new folder.
 */
namespace Cydenia.Pages
{
    public enum NameEditMode
    {
        None,
        Rename,
        NewFolder
    }
}
