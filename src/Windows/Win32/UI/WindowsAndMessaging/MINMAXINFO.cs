/*
 * Mirrors the Win32 MINMAXINFO layout that WM_GETMINMAXINFO passes, letting a handler set
 * maximized size, position and tracking limits.
 */
namespace Windows.Win32.UI.WindowsAndMessaging
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal struct MINMAXINFO
    {
        /// <summary>
        /// Windows does not use this field, but it keeps the later fields at their native offsets.
        /// </summary>
        internal global::System.Drawing.Point ptReserved;
        internal global::System.Drawing.Point ptMaxSize;
        internal global::System.Drawing.Point ptMaxPosition;
        internal global::System.Drawing.Point ptMinTrackSize;
        internal global::System.Drawing.Point ptMaxTrackSize;
    }
}
