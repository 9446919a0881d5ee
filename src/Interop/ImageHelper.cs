/*
 * Converts clipboard image blobs between packed DIB and BMP file form, and uses Windows imaging to
 * decode them into either a 32-bit top-down BGRA DIB or a small PNG thumbnail. Both async methods
 * first give DIB-format input a 14-byte BMP file header so the decoder sees a complete BMP file;
 * other formats go to the decoder unchanged. The converters report missing, too short or
 * undecodable input by returning null. No state is shared between calls.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

namespace Cydenia.Interop
{
    /// <summary>
    /// 图片转换助手，用于把剪贴板里的 DIB 数据或其它图片格式转换成可用的 BMP/真彩 DIB 字节或 PNG 缩略图。
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>缩略图长边最大像素</summary>
        public const uint THUMBNAIL_MAX_DIMENSION = 64;
        /// <summary>BITMAPFILEHEADER 固定 14 字节</summary>
        private const int BITMAPFILEHEADER_SIZE = 14;

        /// <summary>判断格式 ID（8=CF_DIB, 17=CF_DIBV5）</summary>
        public static bool IsDibFormat(int format) =>
            format == Clipboard.CF_DIB || format == Clipboard.CF_DIBV5;

        /// <summary>
        /// 将 DIB 转为完整 BMP 字节，并计算 bfOffBits
        /// </summary>
        public static byte[] ConvertDibToBmp(byte[] dib)
        {
            // 40 bytes is the size of a BITMAPINFOHEADER, the smallest header that holds the
            // fields read at offsets 14, 16 and 32 below.
            if (dib == null || dib.Length < 40) return null;
            try
            {
                // These are biSize, biBitCount, biCompression and biClrUsed at their
                // BITMAPINFOHEADER offsets.
                int bitmapInfoHeaderSize = BitConverter.ToInt32(dib, 0);
                short bitCount = BitConverter.ToInt16(dib, 14);
                int compression = BitConverter.ToInt32(dib, 16);
                uint clrUsed = BitConverter.ToUInt32(dib, 32);

                int colorPaletteSize = 0;
                if (bitCount <= 8)
                {
                    // A palette exists only at 8 bits or fewer; for example, 8-bit with biClrUsed
                    // 0 gives 256 entries × 4 = 1024 bytes, and 1-bit gives 2 × 4 = 8.
                    uint numColors = clrUsed != 0 ? clrUsed : (uint)(1 << bitCount);
                    colorPaletteSize = (int)numColors * 4;
                }

                // Compression 3 is BI_BITFIELDS: after a plain 40-byte header three DWORD colour
                // masks follow it, while larger V4/V5 headers hold the masks inside, so nothing is
                // added for them.
                int bitfieldsSize = (compression == 3 && bitmapInfoHeaderSize == 40) ? 12 : 0;
                // Example: a 32-bit BI_BITFIELDS DIB with a 40-byte header gives 14 + 40 + 12 =
                // 66, and a 24-bit DIB with a 124-byte V5 header gives 14 + 124 = 138.
                int offBits = BITMAPFILEHEADER_SIZE + bitmapInfoHeaderSize + bitfieldsSize + colorPaletteSize;
                int totalFileSize = BITMAPFILEHEADER_SIZE + dib.Length;

                byte[] bmp = new byte[totalFileSize];
                // The "BM" signature is written, then bfSize at offset 2 and bfOffBits at offset
                // 10; the reserved bytes 6–9 stay zero from the new array.
                bmp[0] = 0x42;
                bmp[1] = 0x4D;
                BitConverter.GetBytes(totalFileSize).CopyTo(bmp, 2);
                BitConverter.GetBytes(offBits).CopyTo(bmp, 10);
                dib.CopyTo(bmp, BITMAPFILEHEADER_SIZE);
                return bmp;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// 将完整 BMP 字节转换为 DIB（去掉 BITMAPFILEHEADER）
        /// </summary>
        public static byte[] ConvertBmpToDib(byte[] bmp)
        {
            // Only the BM signature is checked; bfOffBits is ignored, and everything after the
            // 14-byte header is returned as the DIB.
            if (bmp == null || bmp.Length <= BITMAPFILEHEADER_SIZE) return null;
            if (bmp[0] != 0x42 || bmp[1] != 0x4D) return null;

            byte[] dib = new byte[bmp.Length - BITMAPFILEHEADER_SIZE];
            Array.Copy(bmp, BITMAPFILEHEADER_SIZE, dib, 0, dib.Length);
            return dib;
        }

        /// <summary>
        /// 从 DIB 或可解析图片（如 PNG）的 blob 得到带 BITMAPINFOHEADER 的 DIB 字节（真彩 32 位，用于外部程序粘贴）。
        /// </summary>
        public static async Task<byte[]> CreateTopDownBgra32DibAsync(byte[] blobData, int format)
        {
            if (blobData == null || blobData.Length == 0) return null;
            // If ConvertDibToBmp rejects the DIB, the whole call returns null.
            byte[] dataToDecode = IsDibFormat(format) ? ConvertDibToBmp(blobData) : blobData;
            if (dataToDecode == null) return null;
            try
            {
                using (var stream = new InMemoryRandomAccessStream())
                {
                    await stream.WriteAsync(dataToDecode.AsBuffer());
                    // The stream is rewound after writing so the decoder reads from the first
                    // byte.
                    stream.Seek(0);
                    var decoder = await BitmapDecoder.CreateAsync(stream);
                    // Bgra8 gives 4 bytes per pixel in B, G, R, A order, the same layout a 32-bit
                    // DIB uses, so the pixels can be copied over unchanged.
                    var softwareBitmap = await decoder.GetSoftwareBitmapAsync(
                        BitmapPixelFormat.Bgra8,
                        BitmapAlphaMode.Straight);
                    int width = softwareBitmap.PixelWidth;
                    int height = softwareBitmap.PixelHeight;
                    if (width <= 0 || height <= 0) return null;

                    // Rows of 4-byte pixels are always DWORD-aligned, so no row padding is needed;
                    // for example, 100×50 gives 20,000 bytes.
                    int pixelBytes = width * 4 * height;
                    byte[] pixelData = new byte[pixelBytes];
                    softwareBitmap.CopyToBuffer(pixelData.AsBuffer());

                    const int biHeaderSize = 40;
                    byte[] dib = new byte[biHeaderSize + pixelBytes];
                    // The header fields are biSize, biWidth, biHeight, biPlanes = 1, biBitCount =
                    // 32, biCompression = 0 (BI_RGB) and biSizeImage; bytes 24–39 stay zero.
                    BitConverter.GetBytes(biHeaderSize).CopyTo(dib, 0);
                    BitConverter.GetBytes(width).CopyTo(dib, 4);
                    BitConverter.GetBytes(-height).CopyTo(dib, 8);   // 负高度 = top-down（Windows 剪贴板实际约定）
                    BitConverter.GetBytes((ushort)1).CopyTo(dib, 12);
                    BitConverter.GetBytes((ushort)32).CopyTo(dib, 14);
                    BitConverter.GetBytes(0).CopyTo(dib, 16);
                    BitConverter.GetBytes(pixelBytes).CopyTo(dib, 20);
                    Array.Copy(pixelData, 0, dib, biHeaderSize, pixelBytes);
                    return dib;
                }
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// 根据 blob（DIB 或已含头的图片）生成固定最大边长的 PNG 缩略图字节。
        /// </summary>
        public static async Task<byte[]> CreateThumbnailPngAsync(byte[] blobData, int format, uint maxDimension)
        {
            if (blobData == null || blobData.Length == 0) return null;
            byte[] dataToDecode = IsDibFormat(format) ? ConvertDibToBmp(blobData) : blobData;
            if (dataToDecode == null) return null;
            try
            {
                using (var stream = new InMemoryRandomAccessStream())
                {
                    await stream.WriteAsync(dataToDecode.AsBuffer());
                    stream.Seek(0);
                    var decoder = await BitmapDecoder.CreateAsync(stream);
                    uint origW = decoder.PixelWidth;
                    uint origH = decoder.PixelHeight;
                    if (origW == 0 || origH == 0) return null;

                    // Example: 200×100 with a maximum of 64 gives a scale of min(1, 0.32, 0.64) =
                    // 0.32, so the thumbnail is 64×32; a 40×30 image keeps a scale of 1 and is
                    // never enlarged.
                    double scale = Math.Min(1, Math.Min((double)maxDimension / origW, (double)maxDimension / origH));
                    // Math.Max keeps each side at least 1 pixel even when rounding, or a
                    // maxDimension of 0, gives 0.
                    uint newW = Math.Max(1, (uint)Math.Round(origW * scale));
                    uint newH = Math.Max(1, (uint)Math.Round(origH * scale));

                    var transform = new BitmapTransform
                    {
                        ScaledWidth = newW,
                        ScaledHeight = newH,
                        InterpolationMode = BitmapInterpolationMode.Fant
                    };
                    // The transform scales the image during decoding, and EXIF orientation tags
                    // are not applied to the result.
                    var softwareBitmap = await decoder.GetSoftwareBitmapAsync(
                        BitmapPixelFormat.Bgra8,
                        BitmapAlphaMode.Premultiplied,
                        transform,
                        ExifOrientationMode.IgnoreExifOrientation,
                        ColorManagementMode.DoNotColorManage);

                    using (var outStream = new InMemoryRandomAccessStream())
                    {
                        var encoder = await BitmapEncoder.CreateAsync(BitmapEncoder.PngEncoderId, outStream);
                        encoder.SetSoftwareBitmap(softwareBitmap);
                        await encoder.FlushAsync();
                        outStream.Seek(0);
                        // After FlushAsync the encoded PNG fills outStream, so its size is the
                        // exact byte count to read back from position 0.
                        uint len = (uint)outStream.Size;
                        var bytes = new byte[len];
                        using (var dataReader = new DataReader(outStream.GetInputStreamAt(0)))
                        {
                            await dataReader.LoadAsync(len);
                            dataReader.ReadBytes(bytes);
                        }
                        return bytes;
                    }
                }
            }
            catch (Exception) { return null; }
        }
    }
}
