/*
 * Watches the Windows clipboard for one window, turns each settled change into a stored clip, and
 * writes stored clips or plain text back to the clipboard. StartMonitoring registers a clipboard
 * format listener and swaps in WndProc. Each WM_CLIPBOARDUPDATE restarts a one-second timer, so
 * only the last update of a burst reaches CaptureClipboardAsync, together with the foreground
 * title seen at that update. Capture skips a change when monitoring is off, the sequence number is
 * unchanged, this class's own marker or an app opt-out format is present, the title matches an
 * excluded app, or the text looks like a password. Otherwise it reads the wanted formats, picks
 * one representative sub-resource and saves the clip through the clips repository. _lastSeqNumber
 * and the remembered picked blob are shared by capture and the write paths, so the class's own
 * writes and re-copies of the last clip are not stored again.
 */
using Cydenia.Data;
using Cydenia.Interop;
using Cydenia.Model;
using Cydenia.Pages;
using Cydenia.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WinRT.Interop;

namespace Cydenia.Services;

public class ClipsService
{
    private readonly DataService _dataService;
    private nint _hwnd;
    /// <summary>
    /// The previous window procedure. Every message, clipboard updates included, is forwarded to
    /// it, and StopMonitoring puts it back.
    /// </summary>
    private nint _prevWndProc;
    /// <summary>
    /// Held in a field so the delegate handed to native code as the window procedure stays
    /// reachable and is not garbage-collected while it is installed.
    /// </summary>
    private Hwnd.WndProcDelegate _wndProcDelegate;
    private Microsoft.UI.Xaml.Window _window;
    /// <summary>
    /// A picked blob larger than 1 MiB (1,048,576 bytes) is not remembered for duplicate detection;
    /// see RememberLastClip.
    /// </summary>
    private const int MAX_DEDUP_BLOB_BYTES = 1024 * 1024;

    /// <summary>
    /// Content written by this class carries this format, with a clip id as payload (0 for plain
    /// text writes), and capture ignores any clipboard state that has it.
    /// </summary>
    private uint _cfClip;
    /// <summary>
    /// RegisterClipboardFormat returns the same id for the same name system-wide, so these ids can
    /// be compared with formats other apps place on the clipboard. A value of 0 means registration
    /// failed, and the checks skip a zero id.
    /// </summary>
    private uint _cfCanIncludeInHistory;
    private uint _cfExcludeFromMonitorProcessing;

    /// <summary>
    /// The sequence number of the last clipboard state that was handled (saved, filtered out, or
    /// written by this class). Capture returns early while the current number still equals it.
    /// </summary>
    private uint _lastSeqNumber;
    private const string CLIPBOARD_FORMAT_CAN_INCLUDE_IN_HISTORY = "CanIncludeInClipboardHistory";
    private const string CLIPBOARD_FORMAT_EXCLUDE_FROM_MONITOR = "ExcludeClipboardContentFromMonitorProcessing";

    /// <summary>
    /// The quiet period in milliseconds: an update is processed only after 1000 ms pass with no
    /// further update.
    /// </summary>
    private const int DEBOUNCE_INTERVAL_MS = 1000;
    private Timer? _debounceTimer;
    /// <summary>
    /// The foreground title at the most recent update. It is written by WndProc and read by the
    /// timer callback, both under _debounceLock.
    /// </summary>
    private string? _pendingSourceTitle;
    private readonly object _debounceLock = new();
    private readonly object _deferredLock = new();
    private int _lastClipPickFormat;        // format of the picked sub-resource of the last saved clip (0 = none)
    private byte[]? _lastClipPickBlob;      // blob content of that sub, for cheap re-copy dedup
    /// <summary>
    /// The token source of the background fetch in flight, if any. StartDeferredFetch stores it,
    /// and CancelDeferredFetch cancels it when a newer clipboard state arrives.
    /// </summary>
    private CancellationTokenSource? _deferredCts;

    /// <summary>
    /// When false, updates still restart the debounce timer, but CaptureClipboardAsync returns
    /// before touching the clipboard or _lastSeqNumber.
    /// </summary>
    public bool IsMonitoring { get; private set; } = true;

    public event EventHandler? MonitoringChanged;

    public ClipsService(DataService dataService)
    {
        _dataService = dataService;
        // All three ids are resolved once, so the per-update checks only compare numbers.
        _cfClip = Clipboard.RegisterClipboardFormat(AppConstants.CLIPBOARD_FORMAT_CLIP);
        _cfCanIncludeInHistory = Clipboard.RegisterClipboardFormat(CLIPBOARD_FORMAT_CAN_INCLUDE_IN_HISTORY);
        _cfExcludeFromMonitorProcessing = Clipboard.RegisterClipboardFormat(CLIPBOARD_FORMAT_EXCLUDE_FROM_MONITOR);
    }

    public void SetMonitoring(bool enabled)
    {
        // MonitoringChanged is raised only on a real change; setting the current value does
        // nothing.
        if (IsMonitoring == enabled)
            return;
        IsMonitoring = enabled;
        MonitoringChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Must run before capturing or writing, because it sets _hwnd, which TryOpenClipboard passes
    /// to OpenClipboard, and _window, which StopMonitoring needs to restore the procedure.
    /// </summary>
    public void StartMonitoring(Microsoft.UI.Xaml.Window window)
    {
        _window = window;
        _hwnd = WindowNative.GetWindowHandle(window);
        // Asks Windows to send WM_CLIPBOARDUPDATE to this window after each clipboard change.
        Clipboard.AddClipboardFormatListener(_hwnd);
        // Assigned before SetWndProc so the field already roots the delegate when native code
        // first calls it.
        _wndProcDelegate = WndProc;
        _prevWndProc = Hwnd.SetWndProc(window, _wndProcDelegate);
    }

    public void StopMonitoring()
    {
        // Each step checks state that StartMonitoring sets, so before StartMonitoring this only
        // clears a timer if one exists.
        if (_hwnd != nint.Zero)
            Clipboard.RemoveClipboardFormatListener(_hwnd);

        if (_window != null && _prevWndProc != nint.Zero)
            Hwnd.ResetWndProc(_window, _prevWndProc, _wndProcDelegate);

        lock (_debounceLock)
        {
            // Disposing the timer drops a pending capture. A callback that is already running is
            // not stopped by it.
            _debounceTimer?.Dispose();
            _debounceTimer = null;
        }
    }

    private nint WndProc(nint hwnd, uint message, nint wParam, nint lParam)
    {
        if (message == (uint)WindowMessage.WM_CLIPBOARDUPDATE)
        {
            lock (_debounceLock)
            {
                // The title is read at every update, so the debounced capture records the window
                // that was in front at the last update of a burst.
                _pendingSourceTitle = Hwnd.GetForegroundWindowTitle();
                // The first update creates a one-shot timer (period Infinite), and later updates
                // push its due time back. For example, updates at 0, 400 and 900 ms give a single
                // capture at about 1900 ms.
                if (_debounceTimer == null)
                {
                    _debounceTimer = new Timer(OnDebounceElapsed, null, DEBOUNCE_INTERVAL_MS, Timeout.Infinite);
                }
                else
                {
                    _debounceTimer.Change(DEBOUNCE_INTERVAL_MS, Timeout.Infinite);
                }
            }
        }
        // The only return, so every message reaches the original procedure and the window keeps
        // its normal behaviour.
        return Hwnd.CallWindowProc(_prevWndProc, hwnd, message, wParam, lParam);
    }

    /// <summary>
    /// Runs on a thread-pool thread. The capture task is started without being awaited, so its
    /// failures are not observed here.
    /// </summary>
    private void OnDebounceElapsed(object? state)
    {
        string? sourceTitle;
        lock (_debounceLock)
        {
            sourceTitle = _pendingSourceTitle;
        }
        _ = CaptureClipboardAsync(sourceTitle);
    }

    private async Task CaptureClipboardAsync(string? sourceTitle)
    {
        if (!IsMonitoring)
            return;

        // Windows increments this number on each clipboard change, which makes it a cheap way to
        // tell whether this state was already handled.
        var seqNumber = Clipboard.GetClipboardSequenceNumber();
        if (seqNumber == _lastSeqNumber)
            return;

        // The new clipboard state supersedes any shell fetch still in flight.
        CancelDeferredFetch();

        // A state carrying the own marker was written by LoadClipToClipboard or
        // SetTextToClipboard, and it is skipped without recording its sequence number.
        if (Clipboard.IsClipboardFormatAvailable(_cfClip))
            return;

        // Unlike the marker case, an opt-out records the sequence number so the same state is not
        // examined again.
        if (_cfExcludeFromMonitorProcessing != 0 &&
            Clipboard.IsClipboardFormatAvailable(_cfExcludeFromMonitorProcessing))
        {
            _lastSeqNumber = seqNumber;
            return;
        }

        // May be null when settings are not loaded. Each later use handles null: the exclusion
        // check, the password check and the MaxClips fallback.
        var clipSettings = _dataService.SettingsService?.SettingsClipboardViewModel;

        if (IsExcludedApp(sourceTitle, clipSettings))
        {
            _lastSeqNumber = seqNumber;
            return;
        }

        // If another process keeps the clipboard open through all retries, the change is dropped
        // and _lastSeqNumber is left unchanged.
        if (!TryOpenClipboard())
            return;

        // Declared outside the try so the collected sub-resources survive the finally that closes
        // the clipboard.
        var subResources = new List<SubResource>();
        try
        {
            // Apps can veto clipboard-history capture via a format whose DWORD payload is 0.
            if (IsExcludedFromClipboardHistory())
            {
                _lastSeqNumber = seqNumber;
                return;
            }

            // Enumeration starts from 0. Each call returns the next format and 0 ends the list,
            // and only ids and names are recorded at this step.
            var found = new List<SubResource>();
            var format = 0u;
            while ((format = Clipboard.EnumClipboardFormats(format)) != 0)
            {
                found.Add(new SubResource
                {
                    Format = (int)format,
                    FormatName = GetFormatName(format),
                    BlobData = null,
                    BlobSize = 0,
                    Pick = false
                });
            }

            // Only the selected formats are kept. Where preserves the clipboard's enumeration
            // order, so sub-resources stay in the order the source app offered them.
            var eager = SelectEagerSubResources(found);
            subResources = found.Where(eager.Contains).ToList();
            foreach (var sub in subResources)
            {
                // A failed read is tolerated unless the clip consists of that single empty format,
                // in which case the method returns and nothing is saved.
                if (!ReadSubResourceData(sub) && sub.BlobSize == 0 && subResources.Count == 1)
                    return;
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            // Closing in finally releases the clipboard on early returns and after exceptions.
            // Exceptions while reading are swallowed, and whatever was read so far is used.
            Clipboard.CloseClipboard();
        }

        // For example, a clipboard holding only proprietary formats selects nothing eagerly and
        // stops here, leaving the sequence number unrecorded.
        if (!subResources.Any())
            return;

        // The type is inferred first because the pick rules, the name, the excerpt and the address
        // all depend on it.
        var resourceType = InferResourceType(subResources);
        PickSubResource(subResources, resourceType);

        // Filtered on purpose: don't record it in the clipboard history.
        if (resourceType == ResourceType.TextClipboardResourceType &&
            clipSettings != null &&
            clipSettings.IgnorePasswords &&
            PasswordHeuristics.LooksLikePassword(DecodeTextSubResource(subResources)))
        {
            _lastSeqNumber = seqNumber;
            return;
        }

        // Re-copying the same content changes the seq number but not the content:
        // don't insert a duplicate row.
        if (IsDuplicateOfLastClip(subResources))
        {
            _lastSeqNumber = seqNumber;
            return;
        }

        // Runs before the resource is built, so the extra CF_BITMAP sub-resource is saved with the
        // clip.
        if (resourceType == ResourceType.ImageClipboardResourceType)
            await AddBitmapSiblingAsync(subResources);

        var name = BuildClipName(subResources, resourceType);
        // Image clips get a thumbnail from ImageHelper, called with a size argument of 64, as
        // excerpt. All other clips go through BuildExcerptBytes.
        var excerpt = resourceType == ResourceType.ImageClipboardResourceType
            ? await CreateImageThumbnailAsync(subResources)
            : BuildExcerptBytes(subResources, resourceType);
        var resource = new Resource
        {
            Type = resourceType,
            Category = ResourceCategory.Clipboard,
            SubResources = subResources,
            Name = name,
            Address = BuildClipAddress(subResources, resourceType, sourceTitle),
            Excerpt = excerpt,
            Folder = false
        };

        // A missing or non-positive MaxClips falls back to the default, because a null setting
        // makes the comparison false; for example, MaxClips 0 uses the default.
        var maxClips = clipSettings?.MaxClips > 0 ? clipSettings.MaxClips : AppConstants.CLIPBOARD_MAXCLIPS_DEFAULT;

        // The order is save, trim to maxClips, then record the sequence number and picked blob. An
        // exception while saving leaves both unchanged.
        _dataService.ClipsRepository.AddUpdateClip(resource);
        _dataService.ClipsRepository.CleanUpClips(maxClips, false);
        _lastSeqNumber = seqNumber;
        RememberLastClip(subResources);

        Globals.App.MainWindow?.OnClipCaptured();
    }

    // The CanIncludeInClipboardHistory payload is a little-endian DWORD: 0 = exclude from history, non-zero = include.
    private bool IsExcludedFromClipboardHistory()
    {
        // Any doubt counts as not excluded: an unregistered or absent format, an unreadable
        // handle, or a block shorter than four bytes.
        if (_cfCanIncludeInHistory == 0)
            return false;
        if (!Clipboard.IsClipboardFormatAvailable(_cfCanIncludeInHistory))
            return false;

        var handle = Clipboard.GetClipboardData(_cfCanIncludeInHistory);
        if (handle == nint.Zero)
            return false;

        var ptr = Clipboard.GlobalLock(handle);
        if (ptr == nint.Zero)
            return false;

        try
        {
            // The block must hold at least four bytes before ReadInt32 reads the DWORD at its
            // start.
            if (Clipboard.GlobalSize(handle).ToUInt64() < sizeof(uint))
                return false;
            return Marshal.ReadInt32(ptr) == 0;
        }
        finally
        {
            // Unlocked in finally so the early size return also releases the lock.
            Clipboard.GlobalUnlock(handle);
        }
    }

    private bool TryOpenClipboard()
    {
        // Another process may hold the clipboard open. Ten attempts 20 ms apart wait about 200 ms
        // at most, blocking the calling thread during the sleeps.
        for (var attempt = 0; attempt < 10; attempt++)
        {
            if (Clipboard.OpenClipboard(_hwnd))
                return true;
            Thread.Sleep(20);
        }
        return false;
    }

    /// <summary>
    /// Chooses the formats to read at capture time: every text, HTML and file-drop format, plus at
    /// most one image format, preferring PNG, then CF_DIBV5, CF_DIB, CF_BITMAP and CF_ENHMETAFILE.
    /// </summary>
    private static HashSet<SubResource> SelectEagerSubResources(List<SubResource> subResources)
    {
        var eager = new HashSet<SubResource>();

        foreach (var sub in subResources)
        {
            if (sub.Format == Clipboard.CF_UNICODETEXT ||
                sub.Format == Clipboard.CF_TEXT ||
                sub.Format == Clipboard.CF_OEMTEXT ||
                sub.Format == (int)Clipboard.CF_HTML ||
                sub.Format == Clipboard.CF_HDROP)
                eager.Add(sub);
        }

        // PNG is matched by registered name, so the first format in enumeration order whose name
        // contains png wins.
        var image = subResources.FirstOrDefault(IsPngFormat) ??
                    subResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIBV5) ??
                    subResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIB) ??
                    subResources.FirstOrDefault(s => s.Format == Clipboard.CF_BITMAP) ??
                    subResources.FirstOrDefault(s => s.Format == Clipboard.CF_ENHMETAFILE);

        if (image != null)
            eager.Add(image);

        return eager;
    }

    /// <summary>
    /// Must be called with the clipboard open. It copies the whole global block into a new array,
    /// and returns false on a zero handle, lock or size, leaving BlobData as it was.
    /// </summary>
    private static bool ReadSubResourceData(SubResource subResource)
    {
        var handle = Clipboard.GetClipboardData((uint)subResource.Format);
        if (handle == nint.Zero)
            return false;

        var ptr = Clipboard.GlobalLock(handle);
        if (ptr == nint.Zero)
            return false;

        try
        {
            var size = Clipboard.GlobalSize(handle);
            // The size comes from GlobalSize, so the copy can include bytes past the owner's data;
            // this is why text dedup strips trailing NULs.
            var sizeInt = (int)size.ToUInt64();
            if (sizeInt <= 0)
                return false;

            var data = new byte[sizeInt];
            Marshal.Copy(ptr, data, 0, sizeInt);
            subResource.BlobData = data;
            subResource.BlobSize = sizeInt;
        }
        finally
        {
            Clipboard.GlobalUnlock(handle);
        }
        return true;
    }

    /// <summary>
    /// Only cancels and forgets the source. FetchDeferredSubResources disposes it.
    /// </summary>
    private void CancelDeferredFetch()
    {
        lock (_deferredLock)
        {
            _deferredCts?.Cancel();
            _deferredCts = null;
        }
    }

    // Background completion of a clip whose formats were left lazy: re-read now, then persist.
    private void StartDeferredFetch(Resource resource, uint seqNumber)
    {
        // Only sub-resources whose BlobData is still null are fetched; a clip with all data
        // present starts nothing.
        var needsFetch = resource.SubResources?.Any(s => s.BlobData == null) == true;
        if (!needsFetch)
            return;

        var cts = new CancellationTokenSource();
        lock (_deferredLock)
        {
            // Stored before the task starts, so a new clipboard state can cancel it through
            // CancelDeferredFetch.
            _deferredCts = cts;
        }

        _ = Task.Run(() => FetchDeferredSubResources(resource, seqNumber, cts));
    }

    private void FetchDeferredSubResources(Resource resource, uint seqNumber, CancellationTokenSource cts)
    {
        try
        {
            var token = cts.Token;
            // The lazy sub-resources are the same objects held by resource, so filling them in
            // here is what the save below writes.
            var lazy = resource.SubResources?.Where(s => s.BlobData == null).ToList() ?? [];
            if (lazy.Count == 0 || token.IsCancellationRequested)
                return;

            // If a newer copy already happened, the reads would no longer describe this clip.
            if (!TryOpenClipboard())
                return;

            try
            {
                if (Clipboard.GetClipboardSequenceNumber() != seqNumber)
                    return;

                foreach (var sub in lazy)
                {
                    if (token.IsCancellationRequested)
                        return;

                    // The same rule as at capture time: giving up happens only when the single
                    // lazy format could not be read at all.
                    if (!ReadSubResourceData(sub) && sub.BlobSize == 0 && lazy.Count == 1)
                        return;
                }
            }
            finally
            {
                Clipboard.CloseClipboard();
            }

            // A cancel that arrives while reading still prevents the save.
            if (token.IsCancellationRequested)
                return;

            _dataService.ClipsRepository.AddUpdateClip(resource);
        }
        catch (Exception)
        {
        }
        finally
        {
            // The shared field is cleared only if it still holds this fetch's source, so a newer
            // fetch's source is not dropped. This source is disposed in all cases.
            lock (_deferredLock)
            {
                if (ReferenceEquals(_deferredCts, cts))
                    _deferredCts = null;
            }
            cts.Dispose();
        }
    }

    /// <summary>
    /// Replaces the clipboard with every stored format that has data, then adds the own marker
    /// carrying the clip id, so the update this write causes is not captured again. Returns false
    /// for a clip without sub-resources, when the clipboard can't be opened, or on an exception.
    /// </summary>
    public bool LoadClipToClipboard(Resource resource, bool plainTextOnly = false)
    {
        // The lists read clips without their data.
        if (resource is { SubResources: null })
            resource.SubResources = _dataService.ClipsRepository.GetSubResources(resource.Id);

        // A null resource also ends here, through the null-conditional access.
        if (resource?.SubResources == null || !resource.SubResources.Any())
            return false;

        if (!TryOpenClipboard())
            return false;

        // plainTextOnly affects only text clips. On them it drops every format but the three
        // plain-text ones, HTML included.
        var plainTextOnlyTextClip = plainTextOnly && resource.Type == ResourceType.TextClipboardResourceType;

        try
        {
            // Emptying the clipboard makes this window its owner, which SetClipboardData requires.
            Clipboard.EmptyClipboard();
            foreach (var subResource in resource.SubResources)
            {
                // Empty or unloaded blobs are skipped rather than written as empty formats.
                if (subResource.BlobData == null || subResource.BlobData.Length == 0)
                    continue;
                if (plainTextOnlyTextClip && !IsPlainTextFormat(subResource.Format))
                    continue;

                if (subResource.Format == Clipboard.CF_BITMAP)
                {
                    // CF_BITMAP is a GDI handle, not HGLOBAL — can't be copied via GlobalAlloc.
                    // Build an independent DDB from our owned DIB bytes.
                    var hbmp = Gdi.HBitmapFromTopDownBgra32Dib(subResource.BlobData);
                    // Format 2 is the standard CF_BITMAP id. On success the system owns the
                    // bitmap; on failure it is deleted here.
                    if (hbmp != nint.Zero && Clipboard.SetClipboardData(2, hbmp) == nint.Zero)
                        Gdi.DeleteObject(hbmp);
                    continue;
                }

                // Each blob is copied into its own movable global block, the kind of memory
                // SetClipboardData takes for these formats.
                var hGlobal = Clipboard.GlobalAlloc(Clipboard.GMEM_MOVEABLE, (uint)subResource.BlobData.Length);
                if (hGlobal == nint.Zero)
                    continue;

                var ptr = Clipboard.GlobalLock(hGlobal);
                if (ptr == nint.Zero)
                {
                    Clipboard.GlobalFree(hGlobal);
                    continue;
                }

                try
                {
                    Marshal.Copy(subResource.BlobData, 0, ptr, subResource.BlobData.Length);
                }
                finally
                {
                    Clipboard.GlobalUnlock(hGlobal);
                }

                // When SetClipboardData fails, hGlobal is freed here and not retried.
                var result = Clipboard.SetClipboardData((uint)subResource.Format, hGlobal);
                if (result == nint.Zero)
                    Clipboard.GlobalFree(hGlobal);

                // Note: clipboard now owns hGlobal on success.
                // Do NOT call GlobalFree after SetClipboardData succeeds.
            }

            // Written after the data formats. Its presence makes CaptureClipboardAsync ignore the
            // resulting update.
            WriteAppClipMarker(resource.Id);
            return true;
        }
        catch (Exception)
        {
            // Formats already set stay on the clipboard; the finally still closes it.
            return false;
        }
        finally
        {
            Clipboard.CloseClipboard();
        }
    }

    // Writes plain text to the system clipboard, marked as an own write so it isn't re-captured.
    public bool SetTextToClipboard(string text)
    {
        // Null is treated as an empty string.
        if (text == null) text = string.Empty;
        if (!TryOpenClipboard())
            return false;
        try
        {
            return WriteTextWhileOpen(text);
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            Clipboard.CloseClipboard();
        }
    }

    // Writes the clipboard from an ALREADY-OPEN clipboard.
    // Clipboard mutations require an open clipboard.
    private bool WriteTextWhileOpen(string text)
    {
        Clipboard.EmptyClipboard();

        // The appended "\0" gives the UTF-16 bytes the terminator CF_UNICODETEXT expects; for
        // example, "ab" becomes 6 bytes.
        var bytes = Encoding.Unicode.GetBytes(text + "\0");
        if (!SetClipboardBytes(Clipboard.CF_UNICODETEXT, bytes))
            return false;

        // These writes carry the marker with id 0 instead of a clip id.
        WriteAppClipMarker(0);
        // Recording the new sequence number also makes capture skip this state at the sequence
        // check.
        _lastSeqNumber = Clipboard.GetClipboardSequenceNumber();
        return true;
    }

    public static string? GetClipText(Resource clip)
    {
        // Returns null when the sub-resources are not loaded. Unlike LoadClipToClipboard, this
        // does not load them from the repository.
        if (clip?.SubResources == null)
            return null;
        return ExtractClipText(clip.SubResources, clip.Type);
    }

    // Materialise a clip's image bytes + a matching file extension. PNG bytes pass through
    // directly; DIB/DIBV5 are converted to a standalone BMP.
    // Returns (Bytes=null, Ext=null) when the clip has no image content.
    public static (byte[]? Bytes, string? Ext) GetClipImageFileBytes(Resource clip)
    {
        if (clip?.SubResources == null)
            return (null, null);

        // PNG comes first because its bytes can be written to a file as they are.
        var png = clip.SubResources.FirstOrDefault(s => IsPngFormat(s) && HasBlob(s));

        var sub = png ?? clip.SubResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIBV5 && HasBlob(s))
                  ?? clip.SubResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIB && HasBlob(s))
                  ?? clip.SubResources.FirstOrDefault(s => s.Format == Clipboard.CF_BITMAP && HasBlob(s));

        if (sub?.BlobData == null)
            return (null, null);

        if (IsPngFormat(sub))
            return (sub.BlobData, ".png");

        // The synthesised CF_BITMAP blob also holds DIB bytes (see AddBitmapSiblingAsync), so it
        // goes through the same conversion.
        var bmp = ImageHelper.ConvertDibToBmp(sub.BlobData!);
        return bmp == null ? (null, null) : (bmp, ".bmp");
    }

    /// <summary>
    /// The same copy-and-hand-over steps as LoadClipToClipboard, for one format. The block is freed
    /// only when ownership did not pass to the clipboard.
    /// </summary>
    private static bool SetClipboardBytes(uint format, byte[] bytes)
    {
        var hGlobal = Clipboard.GlobalAlloc(Clipboard.GMEM_MOVEABLE, (uint)bytes.Length);
        if (hGlobal == nint.Zero)
            return false;

        var ptr = Clipboard.GlobalLock(hGlobal);
        if (ptr == nint.Zero)
        {
            Clipboard.GlobalFree(hGlobal);
            return false;
        }

        try
        {
            Marshal.Copy(bytes, 0, ptr, bytes.Length);
        }
        finally
        {
            Clipboard.GlobalUnlock(hGlobal);
        }

        if (Clipboard.SetClipboardData(format, hGlobal) == nint.Zero)
        {
            Clipboard.GlobalFree(hGlobal);
            return false;
        }
        return true;
    }

    private void WriteAppClipMarker(long clipId)
    {
        // The payload is the clip id as 8 bytes from BitConverter, in machine byte order.
        var bytes = BitConverter.GetBytes(clipId);
        var hGlobal = Clipboard.GlobalAlloc(Clipboard.GMEM_MOVEABLE, (uint)bytes.Length);
        if (hGlobal == nint.Zero)
            return;

        var ptr = Clipboard.GlobalLock(hGlobal);
        if (ptr == nint.Zero)
        {
            Clipboard.GlobalFree(hGlobal);
            return;
        }

        Marshal.Copy(bytes, 0, ptr, bytes.Length);
        Clipboard.GlobalUnlock(hGlobal);

        // Failures are silent and leave the written content without the marker.
        if (Clipboard.SetClipboardData(_cfClip, hGlobal) == nint.Zero)
            Clipboard.GlobalFree(hGlobal);
    }

    private static async Task<byte[]?> CreateImageThumbnailAsync(List<SubResource> subResources)
    {
        // The picked sub-resource is preferred; otherwise any sub-resource with data, which for an
        // image clip lacking a picked format can be CF_BITMAP or CF_ENHMETAFILE.
        var sub = subResources.FirstOrDefault(s => s.Pick && s.BlobData != null)
                  ?? subResources.FirstOrDefault(s => s.BlobData != null);
        if (sub?.BlobData == null)
            return null;
        return await ImageHelper.CreateThumbnailPngAsync(sub.BlobData, sub.Format, 64);
    }

    // When a clip carries PNG but no bitmap format, synthesize CF_BITMAP so drawing
    // apps find a bitmap format in the clip.
    private static async Task AddBitmapSiblingAsync(List<SubResource> subResources)
    {
        var png = subResources.FirstOrDefault(s => IsPngFormat(s) && HasBlob(s));
        if (png == null)
            return;

        // A clip that already carries a bitmap wins
        if (subResources.Any(s => s.Format == Clipboard.CF_BITMAP || s.Format == Clipboard.CF_DIB || s.Format == Clipboard.CF_DIBV5))
            return;

        // Full-resolution decode — a bounded thumbnail sibling would be a
        // downgrade of the image the user actually copied
        var blob = await ImageHelper.CreateTopDownBgra32DibAsync(png.BlobData, png.Format);
        if (blob == null || blob.Length == 0)
            return;

        // Added with Pick false, so it never becomes the picked sub-resource used for naming and
        // dedup.
        subResources.Add(new SubResource
        {
            BlobData = blob,
            BlobSize = blob.Length,
            Format = (int)Clipboard.CF_BITMAP, // our own top-down 32bpp DIB (see Gdi.HBitmapFromTopDownBgra32Dib)
            FormatName = "CF_BITMAP",
            Pick = false
        });
    }

    /// <summary>
    /// Marks at most one sub-resource as picked. Proprietary clips get none, so they are never
    /// remembered for dedup.
    /// </summary>
    private static void PickSubResource(List<SubResource> subResources, ResourceType resourceType)
    {
        switch (resourceType)
        {
            case ResourceType.TextClipboardResourceType:
                PickTextSubResource(subResources);
                break;

            case ResourceType.ImageClipboardResourceType:
                PickImageSubResource(subResources);
                break;

            case ResourceType.FileClipboardResourceType:
                PickFileSubResource(subResources);
                break;
        }
    }

    private static void PickTextSubResource(List<SubResource> subResources)
    {
        // Prefers UTF-16 text, then ANSI, OEM, and HTML last.
        var sub = subResources.FirstOrDefault(s => s.Format == Clipboard.CF_UNICODETEXT) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_TEXT) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_OEMTEXT) ??
                  subResources.FirstOrDefault(s => s.Format == (int)Clipboard.CF_HTML);

        if (sub != null)
            sub.Pick = true;
    }

    private static void PickFileSubResource(List<SubResource> subResources)
    {
        var sub = subResources.FirstOrDefault(s => s.Format == Clipboard.CF_HDROP);
        if (sub != null)
            sub.Pick = true;
    }

    private static void PickImageSubResource(List<SubResource> subResources)
    {
        // Unlike SelectEagerSubResources, CF_BITMAP and CF_ENHMETAFILE are never picked, so an
        // image clip with only those formats has no picked sub-resource.
        var sub = subResources.FirstOrDefault(IsPngFormat) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIBV5) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_DIB);

        if (sub != null)
            sub.Pick = true;
    }

    private static bool IsPlainTextFormat(int format)
    {
        return format == Clipboard.CF_UNICODETEXT ||
               format == Clipboard.CF_TEXT ||
               format == Clipboard.CF_OEMTEXT;
    }

    private static bool IsPngFormat(SubResource subResource)
    {
        // PNG has no predefined format id, so registered names are searched, case-insensitively,
        // for png.
        return subResource.FormatName != null &&
               subResource.FormatName.IndexOf("png", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    // The sub-resource whose content identifies the clip (the one that gets picked).
    private static SubResource? GetComparableSubResource(List<SubResource>? subResources)
    {
        if (subResources == null)
            return null;
        // A picked sub-resource with an empty blob counts as none.
        return subResources.FirstOrDefault(s => s.Pick && HasBlob(s));
    }

    private static bool HasBlob(SubResource s) => s.BlobData != null && s.BlobData.Length > 0;

    // A freshly captured clip is a re-copy of the clip we last saved when the picked
    // sub-resources carry the same bytes — same format AND same content, e.g. pasting
    // the same image twice. Different content in the same format isn't a duplicate.
    private bool IsDuplicateOfLastClip(List<SubResource> subResources)
    {
        // Nothing remembered (first capture, an oversized or unpicked last clip) means no
        // duplicate.
        if (_lastClipPickBlob == null)
            return false;

        var picked = GetComparableSubResource(subResources);
        if (picked == null)
            return false;

        if (picked.Format != _lastClipPickFormat)
            return false;

        // For example, CF_TEXT bytes 68 69 00 and 68 69 00 00 both compare as 68 69 and count as
        // the same text, while a PNG with a different trailing zero byte does not.
        return DedupContent(picked.Format, picked.BlobData).SequenceEqual(DedupContent(_lastClipPickFormat, _lastClipPickBlob));
    }

    // CF_TEXT / CF_UNICODETEXT / CF_OEMTEXT / CF_HTML carry structural NUL padding at the tail:
    // the ANSI formats include the string terminator plus pad-to-2-byte, and CF_HTML blobs
    // carry trailing NUL runs. Two copies of the same text can
    // differ in how much padding their blob has, so the dedup check strips trailing NULs
    // outside the span. Binary formats compare verbatim — stripping real zero bytes there
    // would merge distinct content.
    private static bool IsTextFormat(int format)
    {
        return format == Clipboard.CF_UNICODETEXT ||
               format == Clipboard.CF_TEXT ||
               format == Clipboard.CF_OEMTEXT ||
               format == (int)Clipboard.CF_HTML;
    }

    private static ReadOnlySpan<byte> DedupContent(int format, byte[]? blob)
    {
        if (blob == null)
            return ReadOnlySpan<byte>.Empty;
        if (!IsTextFormat(format))
            return blob;

        var end = blob.Length;
        // A text blob made only of NULs reduces to an empty span, so two such blobs are equal.
        while (end > 0 && blob[end - 1] == 0)
            end--;
        return new ReadOnlySpan<byte>(blob, 0, end);
    }

    private void RememberLastClip(List<SubResource>? subResources)
    {
        var picked = GetComparableSubResource(subResources);

        // An oversized blob (e.g. a multi-MB text copy) isn't worth keeping only so the next
        // update can byte-compare it: drop the reference so the previous clip can be reclaimed
        // and the per-update memcmp stays bounded.
        if (picked == null || (picked.BlobData != null && picked.BlobData.Length > MAX_DEDUP_BLOB_BYTES))
        {
            _lastClipPickFormat = 0;
            _lastClipPickBlob = null;
            return;
        }

        // Keeps a reference to the saved array, not a copy.
        _lastClipPickFormat = picked.Format;
        _lastClipPickBlob = picked.BlobData;
    }

    /// <summary>
    /// Checks in a fixed priority: any file drop makes a file clip, else any text or HTML a text
    /// clip, else any image format an image clip. For example, a clip with both CF_HDROP and
    /// CF_UNICODETEXT is a file clip.
    /// </summary>
    private static ResourceType InferResourceType(List<SubResource> subResources)
    {
        if (subResources.Any(s => s.Format == Clipboard.CF_HDROP))
            return ResourceType.FileClipboardResourceType;

        if (subResources.Any(s => s.Format == Clipboard.CF_UNICODETEXT || s.Format == Clipboard.CF_TEXT || s.Format == Clipboard.CF_OEMTEXT ||
                                  s.Format == (int)Clipboard.CF_HTML))
            return ResourceType.TextClipboardResourceType;

        if (subResources.Any(s => s.Format == Clipboard.CF_DIB || s.Format == Clipboard.CF_BITMAP || s.Format == Clipboard.CF_DIBV5 ||
                                  s.Format == Clipboard.CF_ENHMETAFILE || IsPngFormat(s)))
            return ResourceType.ImageClipboardResourceType;

        return ResourceType.ProprietoryClipboardResourceType;
    }

    private static string? BuildClipName(List<SubResource> subResources, ResourceType resourceType)
    {
        // The clip text may be null, for example for image clips, and is passed to BuildName as it
        // is.
        return Model.ClipFormat.BuildName(ExtractClipText(subResources, resourceType));
    }

    // The excerpt of the text-like content, stored as UTF-8 bytes in Resource.Excerpt.
    // Returns null for image/file clips (or when no text resolves).
    private static byte[]? BuildExcerptBytes(List<SubResource> subResources, ResourceType resourceType)
    {
        var text = Model.ClipFormat.BuildExcerpt(ExtractClipText(subResources, resourceType));
        return string.IsNullOrEmpty(text) ? null : Encoding.UTF8.GetBytes(text);
    }

    // Single source of truth for "the clip's text", shared by the name and the excerpt
    // so both always describe the same content.
    private static string? ExtractClipText(List<SubResource> subResources, ResourceType resourceType)
    {
        return resourceType switch
        {
            ResourceType.TextClipboardResourceType => DecodeTextSubResource(subResources),
            ResourceType.FileClipboardResourceType => BuildFileNameList(subResources),
            _ => null
        };
    }

    private static string? DecodeTextSubResource(List<SubResource> subResources)
    {
        // Prefers the picked plain-text format, then the picked HTML, then any plain text or HTML
        // with data, so the decoded text follows the pick whenever one exists.
        var picked = subResources.FirstOrDefault(s => s.Pick && HasBlob(s) && IsPlainTextFormat(s.Format)) ??
                     subResources.FirstOrDefault(s => s.Pick && HasBlob(s) && s.Format == (int)Clipboard.CF_HTML) ??
                     subResources.FirstOrDefault(s => IsPlainTextFormat(s.Format) && HasBlob(s)) ??
                     subResources.FirstOrDefault(s => s.Format == (int)Clipboard.CF_HTML && HasBlob(s));

        if (picked?.BlobData == null)
            return null;

        try
        {
            // TrimEnd drops the UTF-16 terminator and any trailing padding NULs.
            if (picked.Format == Clipboard.CF_UNICODETEXT)
                return Encoding.Unicode.GetString(picked.BlobData).TrimEnd('\0');

            // CF_HTML is decoded as UTF-8 as a whole, including the header text the format carries
            // ahead of the markup.
            if (picked.Format == (int)Clipboard.CF_HTML)
                return Encoding.UTF8.GetString(picked.BlobData).TrimEnd('\0');

            var data = picked.BlobData;
            // ANSI and OEM text stop at the first NUL; for example, bytes 61 62 00 00 decode two
            // bytes.
            var terminator = Array.IndexOf(data, (byte)0);
            var length = terminator >= 0 ? terminator : data.Length;
            return Encoding.Default.GetString(data, 0, length);
        }
        catch { return null; }
    }

    private static string? BuildClipAddress(List<SubResource> subResources, ResourceType resourceType, string? sourceTitle)
    {
        // File clips use the folder of their first file; every other clip uses the foreground
        // title, and file clips fall back to it too.
        if (resourceType != ResourceType.FileClipboardResourceType)
            return sourceTitle;

        var containingFolder = GetHDropContainingFolder(subResources);
        if (!string.IsNullOrEmpty(containingFolder))
            return containingFolder;

        return sourceTitle;
    }

    private static string? GetHDropContainingFolder(List<SubResource> subResources)
    {
        var sub = subResources.FirstOrDefault(s => s.Pick && s.Format == Clipboard.CF_HDROP) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_HDROP);

        if (sub?.BlobData == null)
            return null;

        var paths = ClipsRepository.ParseHDropPaths(sub.BlobData);
        if (string.IsNullOrEmpty(paths))
            return null;

        // Only the first path is used. Trailing separators are trimmed, so "C:\a\dir\" gives
        // "C:\a" rather than "C:\a\dir".
        var firstPath = paths.Split(["\r\n"], StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
        if (string.IsNullOrEmpty(firstPath))
            return null;

        try
        {
            return Path.GetDirectoryName(firstPath.TrimEnd('\\', '/'));
        }
        catch { return null; }
    }

    private static string? BuildFileNameList(List<SubResource> subResources)
    {
        var sub = subResources.FirstOrDefault(s => s.Pick && s.Format == Clipboard.CF_HDROP) ??
                  subResources.FirstOrDefault(s => s.Format == Clipboard.CF_HDROP);

        if (sub?.BlobData == null)
            return null;

        var paths = ClipsRepository.ParseHDropPaths(sub.BlobData);
        if (string.IsNullOrEmpty(paths))
            return null;

        // For example, "C:\x\a.txt" and "C:\y\dir\" give "a.txt, dir". Paths with no file-name
        // part are left out.
        var names = paths.Split(["\r\n"], StringSplitOptions.RemoveEmptyEntries)
            .Select(p => Path.GetFileName(p.TrimEnd('\\', '/')))
            .Where(n => !string.IsNullOrEmpty(n));

        var result = string.Join(", ", names);
        return string.IsNullOrEmpty(result) ? null : result;
    }

    public static string GetFormatName(uint format)
    {
        // Predefined formats get their standard names; other ids are looked up as registered
        // formats.
        return format switch
        {
            Clipboard.CF_TEXT => "CF_TEXT",
            Clipboard.CF_BITMAP => "CF_BITMAP",
            Clipboard.CF_METAFILEPICT => "CF_METAFILEPICT",
            Clipboard.CF_SYLK => "CF_SYLK",
            Clipboard.CF_DIF => "CF_DIF",
            Clipboard.CF_TIFF => "CF_TIFF",
            Clipboard.CF_OEMTEXT => "CF_OEMTEXT",
            Clipboard.CF_DIB => "CF_DIB",
            Clipboard.CF_PALETTE => "CF_PALETTE",
            Clipboard.CF_PENDATA => "CF_PENDATA",
            Clipboard.CF_RIFF => "CF_RIFF",
            Clipboard.CF_WAVE => "CF_WAVE",
            Clipboard.CF_UNICODETEXT => "CF_UNICODETEXT",
            Clipboard.CF_ENHMETAFILE => "CF_ENHMETAFILE",
            Clipboard.CF_HDROP => "CF_HDROP",
            Clipboard.CF_LOCALE => "CF_LOCALE",
            Clipboard.CF_DIBV5 => "CF_DIBV5",
            _ => GetRegisteredFormatName(format)
        };
    }

    private static string GetRegisteredFormatName(uint format)
    {
        // Ids below 0xC000 are predefined or private formats with no registered name; registered
        // formats start at 0xC000.
        if (format < 0xC000)
            return $"Format_{format}";

        var buffer = new StringBuilder(256);
        // A 256-character buffer; GetClipboardFormatName returns 0 on failure, which falls back to
        // the numeric name.
        var count = Clipboard.GetClipboardFormatName(format, buffer, buffer.Capacity);
        return count > 0 ? buffer.ToString() : $"Format_{format}";
    }

    private static bool IsExcludedApp(string? sourceTitle, SettingsClipboardViewModel? clipSettings)
    {
        if (clipSettings == null || string.IsNullOrWhiteSpace(clipSettings.AppsExcluded))
            return false;

        // Without a title nothing can match, so the clip is kept.
        if (string.IsNullOrEmpty(sourceTitle))
            return false;

        // Splitting on both CR and LF yields empty entries for CRLF line endings, and those are
        // skipped below.
        var lines = clipSettings.AppsExcluded.Split(['\n', '\r']);
        foreach (var line in lines)
        {
            var pattern = line.Trim();
            if (pattern.Length == 0)
                continue;

            // Each line is a case-insensitive substring of the title; for example, a line "editor"
            // excludes a title "My Editor - doc".
            if (sourceTitle.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
        }
        return false;
    }
}
