namespace Cydenia.Interop
{
    /// <summary>
    /// Optional. When extracting a thumbnail, you can specify a <see cref="WTS_FLAGS"/> to use.
    /// </summary>
    [System.Flags]
    public enum WTS_FLAGS : uint
    {
        /// <summary>
        /// WTS_EXTRACT is zero, so it means no flag set; other bits combine with it by OR.
        /// </summary>
        WTS_EXTRACT = 0x00000000,
        WTS_INCACHEONLY = 0x00000001,
        WTS_FASTEXTRACT = 0x00000002,
        WTS_SLOWRECLAIM = 0x00000004,
        WTS_FORCEEXTRACTION = 0x00000008,
        WTS_EXTRACTDONOTCACHE = 0x00000020,
        WTS_SCALETOREQUESTEDSIZE = 0x00000040,
        WTS_SKIPFASTEXTRACT = 0x00000080,
        WTS_EXTRACTINPROC = 0x00000100,
    }
}
