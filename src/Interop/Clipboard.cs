/*
 * Declares the Win32 clipboard and global-memory functions used through P/Invoke, along with the
 * predefined clipboard format IDs and an ID for the registered "HTML Format". By the usual Win32
 * sequence, a caller opens the clipboard with OpenClipboard before reading or writing and closes
 * it with CloseClipboard afterwards. To put data on the clipboard, the caller allocates a block
 * with GlobalAlloc, locks it with GlobalLock to copy bytes in, unlocks it, and then passes the
 * handle to SetClipboardData. To read, the caller locks the handle returned by GetClipboardData
 * and sizes it with GlobalSize.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cydenia.Interop;

public static class Clipboard
{
    /// <summary>
    /// GlobalAlloc flag that allocates movable memory, which is the kind of memory handle that
    /// SetClipboardData accepts.
    /// </summary>
    public const uint GMEM_MOVEABLE = 0x0002;

    /// <summary>
    /// Predefined clipboard format IDs, each passed as the uFormat or format argument to the
    /// functions below.
    /// </summary>
    public const uint CF_TEXT = 1;
    public const uint CF_BITMAP = 2;
    public const uint CF_METAFILEPICT = 3;
    public const uint CF_SYLK = 4;
    public const uint CF_DIF = 5;
    public const uint CF_TIFF = 6;
    public const uint CF_OEMTEXT = 7;
    public const uint CF_DIB = 8;
    public const uint CF_PALETTE = 9;
    public const uint CF_PENDATA = 10;
    public const uint CF_RIFF = 11;
    public const uint CF_WAVE = 12;
    /// <summary>
    /// UTF-16 text that ends with a null character.
    /// </summary>
    public const uint CF_UNICODETEXT = 13;
    public const uint CF_ENHMETAFILE = 14;
    public const uint CF_HDROP = 15;
    public const uint CF_LOCALE = 16;
    public const uint CF_DIBV5 = 17;

    /// <summary>
    /// Cached ID of the registered HTML format, where 0 means it has not been registered yet.
    /// </summary>
    static uint _cfHtml = 0;
    /// <summary>
    /// Custom formats have no fixed ID, so this property looks it up by name the first time it is
    /// read.
    /// </summary>
    public static uint CF_HTML
    {
        get
        {
            // RegisterClipboardFormat returns 0 when it fails, so a failed lookup leaves the cache
            // at 0 and is tried again on the next read.
            if (_cfHtml == 0)
            {
                // Registering the same name again returns the same ID within a session, so calling
                // this more than once does no harm.
                return _cfHtml = RegisterClipboardFormat("HTML Format");
            }
            else
            {
                return _cfHtml;
            }
        }
    }


    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-registerclipboardformata
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern uint RegisterClipboardFormat(string lpszFormat);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-addclipboardformatlistener
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool AddClipboardFormatListener(IntPtr hwnd);
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-removeclipboardformatlistener
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-openclipboard
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool OpenClipboard(IntPtr hWndNewOwner);
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-closeclipboard
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool CloseClipboard();

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-emptyclipboard
    [DllImport("user32.dll")]
    public static extern bool EmptyClipboard();

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-enumclipboardformats
    [DllImport("user32.dll")]
    public static extern uint EnumClipboardFormats(uint format);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-isclipboardformatavailable
    [DllImport("user32.dll")]
    public static extern bool IsClipboardFormatAvailable(uint format);
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getclipboardsequencenumber
    [DllImport("user32.dll")]
    public static extern uint GetClipboardSequenceNumber();

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getclipboarddata
    [DllImport("user32.dll")]
    public static extern IntPtr GetClipboardData(uint uFormat);
    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setclipboarddata
    [DllImport("user32.dll")]
    public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getclipboardformatnamew
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern int GetClipboardFormatName(uint format, StringBuilder lpszFormatName, int cchMaxCount);

    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-globalalloc
    [DllImport("kernel32.dll")]
    public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);
    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-globallock
    [DllImport("kernel32.dll")]
    public static extern IntPtr GlobalLock(IntPtr hMem);
    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-globalunlock
    [DllImport("kernel32.dll")]
    public static extern bool GlobalUnlock(IntPtr hMem);

    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-globalsize
    [DllImport("kernel32.dll")]
    public static extern UIntPtr GlobalSize(IntPtr hMem);
    // https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-globalfree
    [DllImport("kernel32.dll")]
    public static extern IntPtr GlobalFree(IntPtr hMem);
}
