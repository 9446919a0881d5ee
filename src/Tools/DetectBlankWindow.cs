using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;

namespace Cydenia.Tools;

/// <summary>
/// Calls a window blank when any of three checks says so, cheapest check first.
/// </summary>
internal class DetectBlankWindow
{
    // Structural: no content, or something with zero children
    private static bool IsLikelyBlankByStructure(Microsoft.UI.Xaml.Window window)
    {
        if (window?.Content == null) return true;

        // Zero-size or no children
        if (window.Content is FrameworkElement fe)
        {
            if (fe.ActualWidth <= 0 || fe.ActualHeight <= 0) return true;
            if (VisualTreeHelper.GetChildrenCount(fe) == 0) return true; // heuristic — not always conclusive
        }

        return false;
    }

    // UI thread responsiveness test
    private static async Task<bool> IsUiResponsiveAsync(Microsoft.UI.Xaml.Window window, int timeoutMs = 1500)
    {
        // returns true if responsive, false if unresponsive
        var dq = window.DispatcherQueue;
        // RunContinuationsAsynchronously keeps the awaiting code from running inline inside the
        // dispatcher callback.
        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        // If TryEnqueue fails, something's wrong
        if (!dq.TryEnqueue(() => { tcs.TrySetResult(true); }))
        {
            return false;
        }

        // Unresponsive means the queued callback did not run within timeoutMs.
        var completed = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs));
        return completed == tcs.Task;
    }

    // Visual sampling
    // Define "blank" as: uniform single color (tolerance for noise)
    private static bool IsBufferMostlyUniform(byte[] pixels, double uniformRatioThreshold = 0.98)
    {
        // Null, or shorter than one 4-byte pixel, counts as uniform.
        if (pixels == null || pixels.Length < 4) return true;

        // Trailing bytes beyond a whole pixel are compared but not counted in pixelCount.
        int pixelCount = pixels.Length / 4;

        // Use the first pixel as the color reference
        byte b0 = pixels[0], g0 = pixels[1], r0 = pixels[2]; // assume premultiplied BGRA; a doesn't change uniformity

        int sameCount = 0;
        // Compares the first three bytes of each pixel with the first pixel, which counts itself.
        // Example: 980 of 1000 matching gives 0.98, which meets the default threshold.
        for (int i = 0; i < pixels.Length; i += 4)
        {
            if (pixels[i] == b0 && pixels[i + 1] == g0 && pixels[i + 2] == r0)
                sameCount++;
        }

        double ratio = (double)sameCount / pixelCount;
        return ratio >= uniformRatioThreshold;
    }

    private static async Task<bool> IsWindowVisuallyBlankAsync(Microsoft.UI.Xaml.Window window, double uniformRatioThreshold = 0.98)
    {
        // Capture current window content
        try
        {
            var content = window?.Content;
            if (content == null) return true;

            // Avoid capturing headless/empty trees
            if (content is FrameworkElement fe && (fe.ActualWidth <= 0 || fe.ActualHeight <= 0))
                return true;

            var rtb = new RenderTargetBitmap();
            await rtb.RenderAsync(content); // WinUI 3 captures your app’s XAML tree

            var pix = await rtb.GetPixelsAsync();   // <-- has .Length (= bytes in BGRA)
            if (pix == null || pix.Length == 0) return true;

            // Copy IBuffer -> byte[] using the extension
            using var stream = pix.AsStream();
            var bytes = new byte[(int)pix.Length];
            await stream.ReadAsync(bytes, 0, bytes.Length);

            return IsBufferMostlyUniform(bytes, uniformRatioThreshold);
        }
        catch
        {
            // If capture fails for any reason, treat as blank
            return true;
        }
    }

    // Combined detector
    public static async Task<bool> IsWindowBlankAsync(Microsoft.UI.Xaml.Window window)
    {
        // Step 1 — fast structural check
        if (IsLikelyBlankByStructure(window)) return true;

        // Step 2 — UI thread responsiveness
        if (!await IsUiResponsiveAsync(window, 1500)) return true;

        // Step 3 — visual sampling
        if (await IsWindowVisuallyBlankAsync(window, uniformRatioThreshold: 0.98)) return true;

        return false;
    }
}
