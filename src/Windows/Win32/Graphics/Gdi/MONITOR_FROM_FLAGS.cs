/*
 * Win32 fallbacks when no monitor matches: return null, the primary monitor, or the nearest.
 */
namespace Windows.Win32.Graphics.Gdi
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal enum MONITOR_FROM_FLAGS : uint
    {
        MONITOR_DEFAULTTONEAREST = 2u,
        MONITOR_DEFAULTTONULL = 0u,
        MONITOR_DEFAULTTOPRIMARY = 1u,
    }
}
