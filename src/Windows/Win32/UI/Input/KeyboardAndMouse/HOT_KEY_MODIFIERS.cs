/*
 * Modifier bits for Win32 RegisterHotKey, combined with OR; MOD_CONTROL|MOD_SHIFT is 6.
 */
using System;

namespace Windows.Win32.UI.Input.KeyboardAndMouse
{
    [Flags]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal enum HOT_KEY_MODIFIERS : uint
    {
        MOD_ALT = 1u,
        MOD_CONTROL = 2u,
        /// <summary>
        /// Keeps a held key combination from sending repeated hotkey notifications.
        /// </summary>
        MOD_NOREPEAT = 16384u,
        MOD_SHIFT = 4u,
        MOD_WIN = 8u,
    }
}
