namespace Cydenia.Interop
{
    /// <summary>
    /// Return the format type of the thumbnail. The format type can be <see cref="WTS_ALPHATYPE"/>.WTSAT_UNKNOWN, <see cref="WTS_ALPHATYPE"/>.WTSAT_RGB, or <see cref="WTS_ALPHATYPE"/>.WTSAT_ARGB.
    /// </summary>
    public enum WTS_ALPHATYPE
    {
        /// <summary>
        /// Values match the native WTS_ALPHATYPE numbering, so they must not be renumbered.
        /// </summary>
        WTSAT_UNKNOWN = 0,
        WTSAT_RGB = 1,
        WTSAT_ARGB = 2,
    }
}
