using System.Runtime.InteropServices;

namespace Cydenia.Interop
{
    /// <summary>
    /// Receives back a <see cref="WTS_THUMBNAILID"/>, which is a number representing a unique thumbnail resource.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [System.Serializable]
    public struct WTS_THUMBNAILID
    {
        /// <summary>
        /// The native key is exactly 16 bytes inline; SizeConst and Size=16 must stay in step.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] rgbKey;
    }
}
