/*
 * Shows a preview of a file in a WinUI Image control. Files with a listed image extension load
 * directly as a BitmapImage at natural size. Other files are handed to the Windows Shell image
 * factory on a background thread, which returns a GDI bitmap handle; Gdi converts it to a
 * WriteableBitmap and the handle is then deleted. The path of the last successful preview is kept
 * so that RefreshPreview can show it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.WinUI;
using Windows.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using System.Runtime.InteropServices;

namespace Cydenia.Interop
{
    public class ThumbnailProvider : IDisposable
    {
		Image ImageControl;
		/// <summary>
		/// Set only after a preview succeeds, and used again when DoPreview gets a null or empty
		/// path.
		/// </summary>
		private string _filePath;
		private static Guid BHID_ThumbnailHandler =
	new Guid("7b2e650a-8e20-4f4a-b09e-6597afc72fb0");
		private static Guid CLSID_LocalThumbnailCache = new Guid("50EF4544-AC9F-4A8E-B21B-8A26180DB13F");
		private static Guid IID_IThumbnailCache = new Guid("F676C15D-596A-4ce2-8234-33996F445DB1");
		/// <summary>
		/// Compared with the lowercased result of Path.GetExtension, so ".PNG" also matches.
		/// </summary>
		private string[] _imageFileExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tiff", ".ico", ".jfif" };

        public ThumbnailProvider(Image imageControl)
        {
			ImageControl = imageControl;
        }
        // This finalizer will run only if the Dispose method
        // does not get called.
        ~ThumbnailProvider()
        {
            Dispose(false);
        }
		public bool ClearPreview()
		{
            ImageControl.Source = null;
			return true;
		}
		/// <summary>
		/// The empty string makes DoPreview fall back to _filePath.
		/// </summary>
		public async Task<bool> RefreshPreview()
		{
			return await DoPreview("");
		}

        /// <summary>
        /// Returns false for an empty path with no earlier preview, for a failed image load, or for
        /// a zero thumbnail handle; _filePath stays unchanged in those cases.
        /// </summary>
        public async Task<bool> DoPreview(string filePath)
        {
            bool ret = false;
            if (String.IsNullOrEmpty(filePath) == true)
            {
                filePath = _filePath;
            }
            // Nothing to refresh before the first successful preview.
            if (String.IsNullOrEmpty(filePath))
                return ret;
            string fileExtension = Path.GetExtension(filePath);
            fileExtension = fileExtension.ToLower();
            if (_imageFileExtensions.Contains(fileExtension) == true)
            {
                try
                {
                    var bmp = new BitmapImage(new Uri(filePath));
                    // NaN lets the control size itself from the bitmap, while the thumbnail branch
                    // fixes the size in pixels.
                    ImageControl.Width = double.NaN;
                    ImageControl.Height = double.NaN;
                    ImageControl.Source = bmp;
                    ret = true;
                    _filePath = filePath;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // The requested size comes from the enclosing FilePreviewControl when there is
                // one, otherwise from the Image itself.
                var container = (FrameworkElement)ImageControl.FindAscendantOrSelf(typeof(Cydenia.Controls.FilePreviewControl));

                // A 300 by 200 container gives a 200 by 200 request, because GetThumbnailHBitmap
                // uses the smaller side.
                var hbitmap = await GetThumbnailHBitmap(filePath, (int)(container ?? ImageControl).ActualWidth, (int)(container ?? ImageControl).ActualHeight);

                if (hbitmap != IntPtr.Zero)
                {
                    var writeableBitmap = Gdi.GetCaptureWriteableBitmap(hbitmap);
                    // The handle is deleted as soon as it has been converted, whether or not the
                    // conversion returned a bitmap.
                    Gdi.DeleteObject(hbitmap);
                    if (writeableBitmap != null)
                    {
                        ImageControl.Width = writeableBitmap.PixelWidth;
                        ImageControl.Height = writeableBitmap.PixelHeight;
                        ImageControl.Source = writeableBitmap;
                    }
                    ret = true;
                    _filePath = filePath;
                }
            }
            return ret;
        }
        private async Task<IntPtr> GetThumbnailHBitmap(string filePath, int width, int height)
        {
            // The Shell calls run on a thread-pool thread, and DoPreview resumes once the handle
            // is returned.
            return await Task.Run(() =>
            {
                IntPtr hBitmap = IntPtr.Zero;
                IShellItem item = null;
                var IID_IShellItem2 = new Guid("7E9FB0D3-919F-4307-AB2E-9B1860310C93");
                // Any result other than S_OK leaves hBitmap at zero, which DoPreview treats as no
                // preview.
                HResult hr = Shell.SHCreateItemFromParsingName(filePath, IntPtr.Zero, IID_IShellItem2, out item);
                if (hr == HResult.S_OK)
                {
                    int w = 0;
                    int h = 0;
                    SIZE sz = new SIZE();
                    // The request is square, bounded by the smaller side of the available area.
                    var thumbnailSize = width > height ? height : width;
                    if (w > 0 && h > 0)
                    {
                        if (w * 5 < thumbnailSize || h * 5 < thumbnailSize)
                        {
                            thumbnailSize = w * 5 > h * 5 ? h * 5 : w * 5;
                        }
                    }
                    sz.Width = thumbnailSize;
                    sz.Height = thumbnailSize;
                    ((IShellItemImageFactory)item).GetImage(sz, ThumbnailOptions.ScaleUp, out hBitmap);
                    // Releases the runtime wrapper for the shell item; the returned bitmap handle
                    // belongs to the caller, which must delete it.
                    Marshal.ReleaseComObject(item);
                }
                return hBitmap;
            });
        }
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Explicit implementation, so Dispose can only be called through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Call the protected Dispose method with true parameter.
            Dispose(true);
            // Tell the system that the Finalize method doesn't need to be
            // called since Dispose has been called for this object.
            GC.SuppressFinalize(this);
        }
    }
}
