using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml.Media;

namespace Cydenia.Interop;

/// <summary>
/// Values for SHFILEOPSTRUCT.fFlags.
/// </summary>
[Flags]
public enum FileOperationFlags : ushort
{
    FOF_RENAMEONCOLLISION = 0x8,
    FOF_ALLOWUNDO = 0x40,
    FOF_NOCONFIRMMKDIR = 0x200,
}

/// <summary>
/// Values for SHFILEOPSTRUCT.wFunc; one operation per call.
/// </summary>
public enum FileFuncFlags : uint
{
    FO_MOVE = 1,
    FO_COPY = 2,
    FO_DELETE = 3,
    FO_RENAME = 4,
}

public enum ShowWindowFlags : int
{
    SW_SHOW = 5,
    /// <summary>
    /// The highest valid show command.
    /// </summary>
    SW_MAX = 11,
}

/// <summary>
/// Values for SHELLEXECUTEINFO.fMask.
/// </summary>
[Flags]
public enum InfoMasks : uint
{
    SEE_MASK_INVOKEIDLIST = 0xC,
}

/// <summary>
/// pFrom and pTo are lists of paths, each ending in a null, with one more null after the last.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct SHFILEOPSTRUCT
{
    public IntPtr hwnd;
    public uint wFunc;
    public string pFrom;
    public string? pTo;
    public short fFlags;
    public bool fAnyOperationsAborted;
    public IntPtr hNameMappings;
    public string? lpszProgressTitle;
}

/// <summary>
/// Set cbSize to Marshal.SizeOf(typeof(SHELLEXECUTEINFO)) before passing the struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct SHELLEXECUTEINFO
{
    public int cbSize;
    public uint fMask;
    public IntPtr hwnd;
    public string? lpVerb;
    public string? lpFile;
    public string? lpParameters;
    public string? lpDirectory;
    public int nShow;
    public IntPtr hInstApp;
    public IntPtr lpIDList;
    public string? lpClass;
    public IntPtr hkeyClass;
    public uint dwHotKey;
    public IntPtr hIcon;
    public IntPtr hProcess;
}

/// <summary>
/// Paths, command lines, file operations and icons through the Windows shell.
/// </summary>
public static class Shell
{
    private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
    private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
    private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

    public static readonly IDictionary<KnownFolder, Guid> KnownFolders = new Dictionary<KnownFolder, Guid>
    {
        [KnownFolder.Downloads] = new Guid("374DE290-123F-4565-9164-39C4925E467B"),
    };

    /// <summary>
    /// True for a path on a drive of this machine; false for UNC paths, network drives, URLs
    /// and anything without a drive root.
    /// </summary>
    public static bool IsPathLocal(string? path)
    {
        if (string.IsNullOrEmpty(path) || path.StartsWith(@"\\"))
            return false;
        try
        {
            string? root = Path.GetPathRoot(path);
            return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType != DriveType.Network;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Wraps the path in double quotes, unless it is already quoted.
    /// </summary>
    public static string PathAddQuotes(string path)
    {
        return path.StartsWith('"') ? path : $"\"{path}\"";
    }

    /// <summary>
    /// The path without its last part: the containing folder of a file, or the parent of a folder.
    /// A root is returned unchanged.
    /// </summary>
    public static string PathRemoveFileName(string path)
    {
        return Path.GetDirectoryName(path) ?? path;
    }

    public static string PathAddDirectorySeparator(string path)
    {
        return Path.EndsInDirectorySeparator(path) ? path : path + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Splits a command line into the program (quotes removed) and its arguments ("" when there
    /// are none). The program ends at its closing quote, or at the first space when unquoted.
    /// </summary>
    public static void PathSplit(string? cmdLine, out string? command, out string? arguments)
    {
        string line = (cmdLine ?? "").Trim();
        int end = line.StartsWith('"') ? line.IndexOf('"', 1) : line.IndexOf(' ');
        if (end < 0)
        {
            command = line.Trim('"');
            arguments = "";
            return;
        }
        command = line.StartsWith('"') ? line.Substring(1, end - 1) : line.Substring(0, end);
        arguments = line.Substring(end + 1).Trim();
    }

    /// <summary>
    /// The error code of the last failed shell call made through this class.
    /// </summary>
    public static uint GetLastError()
    {
        return (uint)Marshal.GetLastPInvokeError();
    }

    /// <summary>
    /// The known folder's path, or "" when it can't be found.
    /// </summary>
    public static string SHGetKnownFolderPath(Guid rfid, uint dwFlags, IntPtr hToken)
    {
        return SHGetKnownFolderPath(rfid, dwFlags, hToken, out string path) == 0 ? path : "";
    }

    public static ImageSource? GetFolderIcon(string path) => GetIcon(path, FILE_ATTRIBUTE_DIRECTORY);

    public static ImageSource? GetFileIcon(string path) => GetIcon(path, FILE_ATTRIBUTE_NORMAL);

    /// <summary>
    /// The shell's large icon for the path; when the path doesn't exist, the icon of its kind
    /// (folder, or file of that extension).
    /// </summary>
    private static ImageSource? GetIcon(string path, uint attributes)
    {
        var info = new SHFILEINFO();
        uint flags = (uint)SHGFI.SHGFI_ICON | (File.Exists(path) || Directory.Exists(path) ? 0 : SHGFI_USEFILEATTRIBUTES);
        if (SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf<SHFILEINFO>(), flags) == IntPtr.Zero || info.hIcon == IntPtr.Zero)
            return null;
        try
        {
            if (!GetIconInfo(info.hIcon, out ICONINFO iconInfo))
                return null;
            var bitmap = Gdi.GetCaptureWriteableBitmap(iconInfo.hbmColor);
            Gdi.DeleteObject(iconInfo.hbmColor);
            Gdi.DeleteObject(iconInfo.hbmMask);
            return bitmap;
        }
        finally
        {
            DestroyIcon(info.hIcon);
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct ICONINFO
    {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }

    // https://learn.microsoft.com/en-us/windows/win32/api/fileapi/nf-fileapi-getlogicaldrivestringsw
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern uint GetLogicalDriveStrings(uint nBufferLength, [Out] char[] lpBuffer);

    // https://learn.microsoft.com/en-us/windows/win32/api/shobjidl_core/nf-shobjidl_core-shcreateitemfromparsingname
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern HResult SHCreateItemFromParsingName([MarshalAs(UnmanagedType.LPWStr)] string pszPath, IntPtr pbc, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out IShellItem ppv);

    // https://learn.microsoft.com/en-us/windows/win32/api/shellapi/nf-shellapi-shfileoperationw
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

    // https://learn.microsoft.com/en-us/windows/win32/api/shellapi/nf-shellapi-shellexecuteexw
    [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

    // https://learn.microsoft.com/en-us/windows/win32/api/shlobj_core/nf-shlobj_core-shgetknownfolderpath
    [DllImport("shell32.dll")]
    private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, [MarshalAs(UnmanagedType.LPWStr)] out string pszPath);

    // https://learn.microsoft.com/en-us/windows/win32/api/shellapi/nf-shellapi-shgetfileinfow
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-geticoninfo
    [DllImport("user32.dll")]
    private static extern bool GetIconInfo(IntPtr hIcon, out ICONINFO piconinfo);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-destroyicon
    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);
}
