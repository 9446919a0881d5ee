/*
 * Mirrors the Win32 MONITORINFO layout: whole monitor bounds, work area and flags.
 */
using Windows.Win32.Foundation;

namespace Windows.Win32.Graphics.Gdi
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal struct MONITORINFO
    {
        /// <summary>
        /// Win32 requires this to hold the struct's byte size before GetMonitorInfo.
        /// </summary>
        internal uint cbSize;
        internal RECT rcMonitor;
        internal RECT rcWork;
        internal uint dwFlags;
    }
}
