namespace Cydenia.Pages
{
    /// <summary>
    /// Read and written as bit flags, as StandardFoldersSet is: Hidden is 1 and System is 2.
    /// </summary>
    public enum StandardFilesSet
    {
        None = 0,
        Hidden,
        System
    }
}
