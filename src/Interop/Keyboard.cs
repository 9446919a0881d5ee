using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Windows.System;

namespace Cydenia.Interop;

/// <summary>
/// Key state, typed characters and hotkey values. A hotkey is one int: the virtual key in the low
/// byte and the modifier bits (Shift 1, Ctrl 2, Alt 4, Win 8) in the next byte.
/// </summary>
public static class Keyboard
{
    private const int MOD_SHIFT = 0x1;
    private const int MOD_CTRL = 0x2;
    private const int MOD_ALT = 0x4;
    private const int MOD_WIN = 0x8;

    public static int HotkeyMerge(int modifiers, int virtualKey)
    {
        return ((modifiers & 0xFF) << 8) | (virtualKey & 0xFF);
    }

    /// <summary>
    /// The hotkey as shown to the user, e.g. "Ctrl+Shift+1"; "" for none.
    /// </summary>
    public static string HotkeyToString(int hotkey)
    {
        int modifiers = (hotkey >> 8) & 0xFF;
        int virtualKey = hotkey & 0xFF;
        var parts = new List<string>();
        if ((modifiers & MOD_CTRL) != 0)
            parts.Add("Ctrl");
        if ((modifiers & MOD_ALT) != 0)
            parts.Add("Alt");
        if ((modifiers & MOD_SHIFT) != 0)
            parts.Add("Shift");
        if ((modifiers & MOD_WIN) != 0)
            parts.Add("Win");
        if (virtualKey != 0)
            parts.Add(KeyName(virtualKey));
        return string.Join("+", parts);
    }

    private static string KeyName(int virtualKey)
    {
        // Digits and letters have their character as key code; the OEM punctuation keys are named
        // by their character on a US layout.
        if ((virtualKey >= '0' && virtualKey <= '9') || (virtualKey >= 'A' && virtualKey <= 'Z'))
            return ((char)virtualKey).ToString();
        return virtualKey switch
        {
            0xBA => ";",
            0xBB => "=",
            0xBC => ",",
            0xBD => "-",
            0xBE => ".",
            0xBF => "/",
            0xC0 => "`",
            0xDB => "[",
            0xDC => "\\",
            0xDD => "]",
            0xDE => "'",
            _ => ((VirtualKey)virtualKey).ToString(),
        };
    }

    public static bool IsKeyDown(VirtualKey key)
    {
        // The high bit of the state is set while the key is down.
        return (GetKeyState((int)key) & 0x8000) != 0;
    }

    /// <summary>
    /// The characters the key types with the current keyboard state and layout; "" for keys that
    /// type nothing.
    /// </summary>
    public static string ToUnicode(VirtualKey key)
    {
        var state = new byte[256];
        if (!GetKeyboardState(state))
            return "";
        var chars = new StringBuilder(8);
        uint scanCode = MapVirtualKey((uint)key, 0 /* MAPVK_VK_TO_VSC */);
        // Flag 4 leaves the keyboard state alone, so a pending dead key is not used up here.
        int count = ToUnicode((uint)key, scanCode, state, chars, chars.Capacity, 4);
        return count > 0 ? chars.ToString(0, count) : "";
    }

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getkeystate
    [DllImport("user32.dll")]
    private static extern short GetKeyState(int nVirtKey);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getkeyboardstate
    [DllImport("user32.dll")]
    private static extern bool GetKeyboardState(byte[] lpKeyState);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-mapvirtualkeyw
    [DllImport("user32.dll", EntryPoint = "MapVirtualKeyW")]
    private static extern uint MapVirtualKey(uint uCode, uint uMapType);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-tounicode
    [DllImport("user32.dll")]
    private static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);
}
