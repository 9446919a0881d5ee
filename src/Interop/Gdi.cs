using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml.Media.Imaging;

namespace Cydenia.Interop;

/// <summary>
/// GDI bitmaps: building one from DIB bytes, copying one into a WriteableBitmap, freeing one.
/// </summary>
public static class Gdi
{
    private const uint CBM_INIT = 0x4;
    private const uint DIB_RGB_COLORS = 0;

    /// <summary>
    /// Builds a device-dependent bitmap from a DIB made of a 40-byte BITMAPINFOHEADER followed by
    /// its pixels (as ImageHelper.CreateTopDownBgra32DibAsync writes it). The caller owns the
    /// returned HBITMAP; IntPtr.Zero on failure.
    /// </summary>
    public static unsafe nint HBitmapFromTopDownBgra32Dib(byte[] dib)
    {
        const int headerSize = 40;
        if (dib == null || dib.Length <= headerSize)
            return nint.Zero;
        nint hdc = GetDC(nint.Zero);
        try
        {
            fixed (byte* p = dib)
            {
                return CreateDIBitmap(hdc, (nint)p, CBM_INIT, (nint)(p + headerSize), (nint)p, DIB_RGB_COLORS);
            }
        }
        finally
        {
            ReleaseDC(nint.Zero, hdc);
        }
    }

    /// <summary>
    /// Copies the bitmap's pixels, as 32-bit BGRA rows from the top, into a new WriteableBitmap.
    /// A bitmap without any alpha (24-bit or older 32-bit GDI content) is made opaque. Must run on
    /// the UI thread; the HBITMAP stays owned by the caller.
    /// </summary>
    public static WriteableBitmap? GetCaptureWriteableBitmap(nint hbitmap)
    {
        if (hbitmap == nint.Zero || GetObject(hbitmap, Marshal.SizeOf<BITMAP>(), out BITMAP bm) == 0 || bm.bmWidth <= 0 || bm.bmHeight <= 0)
            return null;

        var header = new BITMAPINFOHEADER { biSize = 40, biWidth = bm.bmWidth, biHeight = -bm.bmHeight, biPlanes = 1, biBitCount = 32 };
        var pixels = new byte[bm.bmWidth * bm.bmHeight * 4];
        nint hdc = GetDC(nint.Zero);
        int lines = GetDIBits(hdc, hbitmap, 0, (uint)bm.bmHeight, pixels, ref header, DIB_RGB_COLORS);
        ReleaseDC(nint.Zero, hdc);
        if (lines == 0)
            return null;

        bool hasAlpha = false;
        for (int i = 3; i < pixels.Length && !hasAlpha; i += 4)
            hasAlpha = pixels[i] != 0;
        if (!hasAlpha)
        {
            for (int i = 3; i < pixels.Length; i += 4)
                pixels[i] = 255;
        }

        var bitmap = new WriteableBitmap(bm.bmWidth, bm.bmHeight);
        using (Stream stream = bitmap.PixelBuffer.AsStream())
        {
            stream.Write(pixels, 0, pixels.Length);
        }
        bitmap.Invalidate();
        return bitmap;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct BITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct BITMAPINFOHEADER
    {
        public int biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    // https://learn.microsoft.com/en-us/windows/win32/api/wingdi/nf-wingdi-deleteobject
    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(nint hObject);

    // https://learn.microsoft.com/en-us/windows/win32/api/wingdi/nf-wingdi-createdibitmap
    [DllImport("gdi32.dll")]
    private static extern nint CreateDIBitmap(nint hdc, nint pbmih, uint flInit, nint pjBits, nint pbmi, uint iUsage);

    // https://learn.microsoft.com/en-us/windows/win32/api/wingdi/nf-wingdi-getdibits
    [DllImport("gdi32.dll")]
    private static extern int GetDIBits(nint hdc, nint hbm, uint start, uint cLines, [Out] byte[] lpvBits, ref BITMAPINFOHEADER lpbmi, uint usage);

    // https://learn.microsoft.com/en-us/windows/win32/api/wingdi/nf-wingdi-getobjectw
    [DllImport("gdi32.dll", EntryPoint = "GetObjectW")]
    private static extern int GetObject(nint h, int c, out BITMAP pv);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getdc
    [DllImport("user32.dll")]
    private static extern nint GetDC(nint hWnd);

    // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-releasedc
    [DllImport("user32.dll")]
    private static extern int ReleaseDC(nint hWnd, nint hDC);
}
