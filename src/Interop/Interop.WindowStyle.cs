namespace Cydenia.Interop
{
    /// <summary>
    /// Window style constants used for changing how window is drawn or behaves
    /// </summary>
    public enum WindowStyle : uint
    {
        /// <summary>
        /// Native style bits; WS_EX_TOOLWINDOW belongs to the extended style set, not the normal
        /// one.
        /// </summary>
        WS_CAPTION = 0x00C00000,
        WS_SYSMENU = 0x00080000,
        WS_MINIMIZEBOX = 0x00020000,
        WS_MAXIMIZEBOX = 0x00010000,
        WS_THICKFRAME = 0x00040000,
        WS_EX_TOOLWINDOW = 0x00000080
    };
}
