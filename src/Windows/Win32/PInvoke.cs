using System.Runtime.InteropServices;

namespace Windows.Win32
{
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal static partial class PInvoke
    {
        /// <summary>
        /// Nonzero (FILE_ATTRIBUTE_DIRECTORY) when the path names an existing folder.
        /// </summary>
        // https://learn.microsoft.com/en-us/windows/win32/api/shlwapi/nf-shlwapi-pathisdirectoryw
        [DllImport("SHLWAPI.dll", ExactSpelling = true, EntryPoint = "PathIsDirectoryW", CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern bool PathIsDirectory(string pszPath);
    }
}
