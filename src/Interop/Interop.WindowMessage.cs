/*
 * Names Win32 window message numbers as unsigned values, so handlers can compare the incoming
 * message parameter by name.
 */
namespace Cydenia.Interop
{
    /// <summary>
    /// Windows message ID
    /// </summary>
    public enum WindowMessage : uint
    {
        /// <summary>
        /// Numbers from WM_USER up to just below WM_APP are for a window class's own private
        /// messages.
        /// </summary>
        WM_USER = 0x400, // 1024
        WM_CTLCOLORSTATIC = 0x0138, // 312
        WM_SYSCOMMAND = 0x112, // 274
        WM_MOVE = 0x0003, // 3
        WM_SIZE = 0x0005, // 5
        WM_HOTKEY = 0x0312, // 786
        WM_KEYDOWN = 0x100, // 256
        WM_KEYUP = 0x101, // 257
        WM_ACTIVATE = 0x0006,
        WM_NCHITTEST = 0x0084, // 132
        WM_CREATE = 0x0001, // 1
        WM_NCCREATE = 0x0081, // 129
        WM_SHOWWINDOW = 0x18, // 24
        WM_GETMINMAXINFO = 0x24, // 36
        WM_DPICHANGED = 0x2E0, // 736
        WM_CLOSE = 0x10,
        WM_SETICON = 0x0080,
        WM_DISPLAYCHANGE = 0x007E,
        /// <summary>
        /// From WM_APP upward, numbers are free for application-defined messages sent within the
        /// application.
        /// </summary>
        WM_APP = 0x8000,
        WM_LBUTTONUP = 0x202, //514
        WM_RBUTTONUP = 0x205, //517
        WM_NULL = 0x0000,
        WM_CLIPBOARDUPDATE = 0x031D // 797
    };
}
