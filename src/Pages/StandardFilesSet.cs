namespace Cydenia.Pages
{
    /// <summary>
    /// Not bit flags; values are sequential, unlike StandardFoldersSet.
    /// </summary>
    public enum StandardFilesSet
    {
        None = 0,
        Hidden,
        System
    }
}
