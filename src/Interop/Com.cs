/*
 * Declares the COM entry point CoCreateInstance and the IUnknown interface ID that is passed to it
 * as riid.
 */
using System;
using System.Runtime.InteropServices;

namespace Cydenia.Interop;

public class Com
{
    /// <summary>
    /// Static and mutable because CoCreateInstance takes the interface ID by ref.
    /// </summary>
    public static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

    // https://learn.microsoft.com/en-us/windows/win32/api/combaseapi/nf-combaseapi-cocreateinstance
    [DllImport("ole32.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern HResult CoCreateInstance(
         ref Guid rclsid,
         IntPtr pUnkOuter,
         ClassContext dwClsContext,
         ref Guid riid,
         out IntPtr ppv);
}
