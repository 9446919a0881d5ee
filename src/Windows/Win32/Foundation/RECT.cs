namespace Windows.Win32.Foundation
{
    /// <summary>
    /// Field order mirrors the native layout: left, top, right, bottom.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.242+6450f6b19a.RR")]
    internal partial struct RECT
    {
        internal int left;
        internal int top;
        internal int right;
        internal int bottom;
    }
}
