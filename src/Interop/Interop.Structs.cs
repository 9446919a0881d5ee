using System;
using System.Runtime.InteropServices;

namespace Cydenia.Interop;

/// <summary>
/// COM result code; negative values are failures.
/// </summary>
public enum HResult : int
{
    S_OK = 0,
}

/// <summary>
/// Field order and types must stay as in the native structs, because sequential layout maps
/// fields by position, not by name.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct SIZE
{
    public int Width;
    public int Height;
}

[StructLayout(LayoutKind.Sequential)]
public struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

[StructLayout(LayoutKind.Sequential)]
public struct POINT
{
    public int X;
    public int Y;
}

[StructLayout(LayoutKind.Sequential)]
public struct MSG
{
    public IntPtr hwnd;
    public uint message;
    public IntPtr wParam;
    public IntPtr lParam;
    public uint time;
    public POINT pt;
}

/// <summary>
/// The three input kinds share one block of memory; INPUT.type tells which one is meant.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct InputUnion
{
    [FieldOffset(0)] public MOUSEINPUT mi;
    [FieldOffset(0)] public KEYBDINPUT ki;
    [FieldOffset(0)] public HARDWAREINPUT hi;
}

/// <summary>
/// The WM_COPYDATA payload. cbData counts the bytes of lpData, its terminating null included.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct COPYDATASTRUCT
{
    public IntPtr dwData;
    public int cbData;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string lpData;
}
