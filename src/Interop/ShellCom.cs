using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cydenia.Interop;

/// <summary>
/// SIIGBF flags for IShellItemImageFactory.GetImage.
/// </summary>
[Flags]
public enum ThumbnailOptions : int
{
    ResizeToFit = 0x0,
    /// <summary>
    /// Lets the image grow beyond its stored size up to the requested one.
    /// </summary>
    ScaleUp = 0x100,
}

/// <summary>
/// Method order must match the native vtable, including methods nobody calls.
/// </summary>
[ComImport]
[Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IShellItem
{
    [PreserveSig]
    HResult BindToHandler(IntPtr pbc, [MarshalAs(UnmanagedType.LPStruct)] Guid bhid, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out IntPtr ppv);
    [PreserveSig]
    HResult GetParent(out IShellItem ppsi);
    [PreserveSig]
    HResult GetDisplayName(uint sigdnName, out IntPtr ppszName);
    [PreserveSig]
    HResult GetAttributes(uint sfgaoMask, out uint psfgaoAttribs);
    [PreserveSig]
    HResult Compare(IShellItem psi, uint hint, out int piOrder);
}

[ComImport]
[Guid("bcc18b79-ba16-442f-80c4-8a59c30c463b")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IShellItemImageFactory
{
    /// <summary>
    /// On success phbm is an HBITMAP that the caller must delete.
    /// </summary>
    [PreserveSig]
    HResult GetImage([In, MarshalAs(UnmanagedType.Struct)] SIZE size, [In] ThumbnailOptions flags, out IntPtr phbm);
}

/// <summary>
/// IShellLinkW. The coclass ShellLink also implements IPersistFile, which saves the link.
/// </summary>
[ComImport]
[Guid("000214F9-0000-0000-C000-000000000046")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IShellLink
{
    void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, uint fFlags);
    void GetIDList(out IntPtr ppidl);
    void SetIDList(IntPtr pidl);
    void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
    void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
    void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
    void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
    void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
    void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
    void GetHotkey(out short pwHotkey);
    void SetHotkey(short wHotkey);
    void GetShowCmd(out int piShowCmd);
    void SetShowCmd(int iShowCmd);
    void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cch, out int piIcon);
    void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
    void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, uint dwReserved);
    void Resolve(IntPtr hwnd, uint fFlags);
    void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
}

[ComImport]
[Guid("00021401-0000-0000-C000-000000000046")]
public class ShellLink
{
}
