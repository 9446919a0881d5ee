/*
 * Declares Win32 and COM shapes for platform invoke: flag enums, sequential structs for input,
 * hook data, title bars and accelerators, and COM interfaces for shared bitmaps and thumbnails.
 * Sequential layout makes field order here the native order, and each COM interface's method order
 * must match its native vtable. Several enums contain zero or overlapping values, so testing them
 * with HasFlag can give misleading answers; compare with equality instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using Windows.Foundation;
namespace Cydenia.Interop;
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
[SuppressMessage("Naming", "CA2204:Literals should be spelled correctly")]
[SuppressMessage("Usage", "CA2249:Consider using 'string.Contains' instead of 'string.IndexOf'")]
[Flags]
public enum ClassContext : uint
{
    InprocServer = 0x1,
    InprocHandler = 0x2,
    /// <summary>
    /// 0x1 + 0x2 gives 0x3, the same result as OR because the two bits don't overlap.
    /// </summary>
    Inproc = InprocServer + InprocHandler,
    LocalServer = 0x4
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct CWPRETSTRUCT
{
    /// <summary>
    /// Sequential layout keeps the fields in this order, and reordering them would misread a
    /// structure copied from native memory.
    /// </summary>
    public IntPtr lResult;
    public IntPtr lParam;
    public IntPtr wParam;
    public uint message;
    public IntPtr hwnd;
}
[StructLayout(LayoutKind.Sequential)]
public struct HARDWAREINPUT
{
    public uint uMsg;
    public ushort wParamL;
    public ushort wParamH;
};
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
[Flags]
public enum BalloonIconFlags : int
{
    /// <summary>
    /// Values 0 to 4 each select a single icon and are not separate bits. For example, NIIF_ERROR
    /// (3) equals INFO | WARNING (1 | 2), so compare the icon part with equality. The values 0x10,
    /// 0x20 and 0x80 are real bits that can be OR-ed onto one icon value.
    /// </summary>
    NIIF_NONE = 0,
    NIIF_INFO = 1,
    NIIF_WARNING = 2,
    NIIF_ERROR = 3,
    NIIF_USER = 4,
    NIIF_NOSOUND = 0x10,
    NIIF_LARGE_ICON = 0x20,
    NIIF_RESPECT_QUIET_TIME = 0x80,
}
[SuppressMessage("Interoperability", "CA1400:P/Invoke entry points should exist")]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct KEYBDINPUT
{
    public ushort wVk;
    public ushort wScan;
    public uint dwFlags;
    public uint time;
    public IntPtr dwExtraInfo;
}
[SuppressMessage("Interoperability", "CA1400:P/Invoke entry points should exist")]
public enum KnownFolder { Downloads }
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
[Flags]
public enum MF : uint
{
    /// <summary>
    /// STRING, ENABLED and UNCHECKED are 0, so HasFlag on them is always true.
    /// </summary>
    STRING = 0x0,
    /// <summary>
    /// GRAYED (0x1) and DISABLED (0x2) are distinct bits, so one value can carry both.
    /// </summary>
    SEPARATOR = 0x800,
    ENABLED = 0x0,
    DISABLED = 0x2,
    GRAYED = 0x1,
    CHECKED = 0x8,
    UNCHECKED = 0x0,
    POPUP = 0x10,
}
[SuppressMessage("Interoperability", "CA1400:P/Invoke entry points should exist")]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct MOUSEINPUT
{
    public int dx;
    public int dy;
    public uint mouseData;
    public uint dwFlags;
    public uint time;
    public IntPtr dwExtraInfo;
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
[Flags]
public enum StorageMode : uint
{
    /// <summary>
    /// Read, FailIfThere and Direct are all 0, so they can't be told apart in a value, and HasFlag
    /// on any of them is always true.
    /// </summary>
    Read = 0x00000000,
    Write = 0x00000001,
    ReadWrite = 0x00000002,
    /// <summary>
    /// Share modes overlap: ShareDenyRead (0x30) contains ShareDenyWrite (0x20) and ShareExclusive
    /// (0x10), so HasFlag(ShareDenyWrite) is true for ShareDenyRead.
    /// </summary>
    ShareDenyNone = 0x00000040,
    ShareDenyRead = 0x00000030,
    ShareDenyWrite = 0x00000020,
    ShareExclusive = 0x00000010,
    Priority = 0x00040000,
    Create = 0x00001000,
    Convert = 0x00020000,
    FailIfThere = 0x00000000,
    Direct = 0x00000000,
    Transacted = 0x00010000,
    NoScratch = 0x00100000,
    NoSnapshot = 0x00200000,
    Simple = 0x08000000,
    DirectSingleWriterMultipleReaders = 0x00400000,
    DeleteOnRelease = 0x04000000,
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[Flags]
public enum SHGNO
{
    /// <summary>
    /// The FOR values are high bits that combine with NORMAL or INFOLDER; for example, INFOLDER |
    /// FORPARSING = 0x8001.
    /// </summary>
    NORMAL = 0x0,
    INFOLDER = 0x1,
    FOREDITING = 0x00001000,
    FORADDRESSBAR = 0x00004000,
    FORPARSING = 0x00008000
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
public enum SHGFI
{
    SHGFI_ICON = 0x000000100,
    SHGFI_SYSICONINDEX = 0x000004000,
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct TITLEBARINFO
{
    /// <summary>
    /// Set cbSize to Marshal.SizeOf of this struct before passing it to Win32.
    /// </summary>
    public uint cbSize;
    public RECT rcTitleBar;
    /// <summary>
    /// ByValArray with SizeConst 6 stores the six state entries inline in the struct, 6 × 4 = 24
    /// bytes, rather than as a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public uint[] rgState;
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[SuppressMessage("Design", "CA1069:Enums values should not be duplicated")]
public enum HitTest : uint
{
    HTCLIENT = 1,
    HTCAPTION = 2,
}
[SuppressMessage("Interoperability", "CA1400:P/Invoke entry points should exist")]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct INPUT
{
    public uint type;
    public InputUnion U;
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
public enum ShellFileOperationFlags : uint
{
    FOF_MULTIDESTFILES = 0x1,
    FOF_CONFIRMMOUSE = 0x2,
    FOF_SILENT = 0x4,
    FOF_RENAMEONCOLLISION = 0x8,
    FOF_NOCONFIRMATION = 0x10,
    FOF_WANTMAPPINGHANDLE = 0x20,
    FOF_ALLOWUNDO = 0x40,
    FOF_FILESONLY = 0x80,
    FOF_SIMPLEPROGRESS = 0x100,
    FOF_NOCONFIRMMKDIR = 0x200,
    FOF_NOERRORUI = 0x400,
    FOF_NOCOPYSECURITYATTRIBS = 0x800,
    FOF_NORECURSION = 0x1000,
    FOF_NO_CONNECTED_ELEMENTS = 0x2000,
    FOF_WANTNUKEWARNING = 0x4000,
    /// <summary>
    /// This ORs 0x4, 0x10, 0x400 and 0x200 into 0x614, which turns off the progress, confirmation,
    /// error and make-directory prompts together.
    /// </summary>
    FOF_NO_UI = (FOF_SILENT | FOF_NOCONFIRMATION | FOF_NOERRORUI | FOF_NOCONFIRMMKDIR)
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[Flags]
public enum ShellFileOperations : uint
{
    /// <summary>
    /// Although the enum has [Flags], these are one-of values: FO_DELETE (3) equals FO_MOVE |
    /// FO_COPY, so pass exactly one of them.
    /// </summary>
    FO_MOVE = 0x0001,
    FO_COPY = 0x0002,
    FO_DELETE = 0x0003,
    FO_RENAME = 0x0004,
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[ComImport]
[Guid("091162a4-bc96-411f-aae8-c5122cd03363")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISharedBitmap
{
    /// <summary>
    /// PreserveSig returns the HRESULT as a value instead of raising an exception on failure, so
    /// every result must be checked.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetSharedBitmap(out IntPtr phbm);
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetSize([MarshalAs(UnmanagedType.Struct)] out SIZE pSize);
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetFormat(out WTS_ALPHATYPE pat);
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult InitializeBitmap([In] IntPtr hbm, [In] WTS_ALPHATYPE wtsAT);
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult Detach(out IntPtr phbm);
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[ComImport]
[Guid("e357fccd-a995-4576-b01f-234630154e96")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IThumbnailProvider
{
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetThumbnail(uint cx, out IntPtr phbmp, out WTS_ALPHATYPE pdwAlpha);
}
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[ComImport]
[Guid("F676C15D-596A-4ce2-8234-33996F445DB1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IThumbnailCache
{
    /// <summary>
    /// pOutFlags and pThumbnailID are raw pointers rather than out parameters, so the caller
    /// decides whether to supply storage for them.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetThumbnail([In] IShellItem pShellItem, [In] uint cxyRequestedThumbSize, [In] WTS_FLAGS flags, [MarshalAs(UnmanagedType.Interface)] out ISharedBitmap ppvThumb, IntPtr pOutFlags, IntPtr pThumbnailID);
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    HResult GetThumbnailByID([In, MarshalAs(UnmanagedType.Struct)] WTS_THUMBNAILID thumbnailID, [In] uint cxyRequestedThumbSize, [MarshalAs(UnmanagedType.Interface)] out ISharedBitmap ppvThumb, out WTS_CACHEFLAGS pOutFlags);
}
/// <summary>
/// The enum is uint because DROPEFFECT_SCROLL uses the top bit, 0x80000000. COPY, MOVE and LINK are
/// separate bits; for example, COPY | LINK = 5.
/// </summary>
[SuppressMessage("Interoperability", "CA1401:P/Invokes should not be visible")]
[Flags]
public enum DropEffects : uint
{
    /// <summary>
    /// No drop ability.
    /// </summary>
    DROPEFFECT_NONE = 0,
    /// <summary>
    /// Indicates that the drop location make a copy of the item.
    /// </summary>
    DROPEFFECT_COPY = 1,
    /// <summary>
    /// Indicates that the drop location is able to move the item to the new location.
    /// </summary>
    DROPEFFECT_MOVE = 2,
    /// <summary>
    /// Indicates that the drop location is able to establish a link, typically a shortcut,
    /// to the new item.
    /// </summary>
    DROPEFFECT_LINK = 4,
    /// <summary>
    /// Indicates that drag-and-drop scrolling is either in progress or about to begin at the
    /// target location.
    /// </summary>
    DROPEFFECT_SCROLL = 0x80000000,
}
[SuppressMessage("Interoperability", "CA1400:P/Invoke entry points should exist")]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct AcceleratorEntry
{
    /// <summary>
    /// A byte followed by ushort fields gets one padding byte under sequential layout, so Key sits
    /// at offset 2 and the whole struct is 6 bytes.
    /// </summary>
    public byte IsVirtual;
    public ushort Key;
    public ushort Command;
    /// <summary>
    /// cAccel tells native code how many array entries to read, so it must not exceed the array's
    /// length. SetLastError keeps the failure code available to Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr CreateAcceleratorTable([In][MarshalAs(UnmanagedType.LPArray)] AcceleratorEntry[] paccel, int cAccel);
}
/// <summary>
/// An implementer supplies accelerator entries, is offered keyboard messages through
/// TranslateAccelerator, and exposes two window handles and the previewer's bounds.
/// </summary>
public interface IPreviewHandlerManagedFrame
{
    IEnumerable<AcceleratorEntry> GetAcceleratorTable();
    bool TranslateAccelerator(ref MSG msg);
    IntPtr PreviewHandlerContainerHandle { get; }
    IntPtr ParentWindowHandle { get; }
    Rect PreviewerBounds { get; }
}
