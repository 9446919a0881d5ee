namespace Cydenia.Interop
{
    /// <summary>
    /// Optional. Gets a <see cref="WTS_CACHEFLAGS"/> that can be used to control extraction or retrieval from the cache.
    /// </summary>
    [System.Flags]
    public enum WTS_CACHEFLAGS : uint
    {
        /// <summary>
        /// Flag bits are returned by the shell and combined with bitwise tests, not equality.
        /// </summary>
        WTS_DEFAULT = 0,
        WTS_LOWQUALITY = 0x00000001,
        WTS_CACHED = 0x00000002,
    }
}
