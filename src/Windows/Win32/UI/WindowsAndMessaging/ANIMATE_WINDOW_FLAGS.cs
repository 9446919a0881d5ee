/*
 * Flag bits for Win32 AnimateWindow, combined with OR: an effect, directions, and whether to show
 * or hide.
 */
using System;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [Flags]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal enum ANIMATE_WINDOW_FLAGS : uint
    {
        AW_ACTIVATE = 131072u,
        AW_BLEND = 524288u,
        AW_CENTER = 16u,
        AW_HIDE = 65536u,
        /// <summary>
        /// Direction bits apply to slide and roll effects and are ignored with AW_CENTER or
        /// AW_BLEND.
        /// </summary>
        AW_HOR_POSITIVE = 1u,
        AW_HOR_NEGATIVE = 2u,
        AW_SLIDE = 262144u,
        AW_VER_POSITIVE = 4u,
        AW_VER_NEGATIVE = 8u,
    }
}
