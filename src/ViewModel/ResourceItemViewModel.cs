/*
 * Wraps one Resource model for binding in lists. Most properties read and write the model directly
 * and raise change notifications. Size, modified date and hidden flag are read lazily from disk on
 * first access. Clipboard items and shortcut or pinned items are handled differently throughout:
 * clipboard items are labelled by type, show a glyph or an image thumbnail decoded from their
 * excerpt bytes, and skip disk reads. The Apply and Refresh methods update the model and then
 * raise every dependent computed property, because properties such as DisplayName, Icon and
 * HasThumbnail raise no notifications of their own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using Cydenia.Extensions;
using Cydenia.Model;
using Cydenia.Interop;

namespace Cydenia.ViewModel;

public class ResourceItemViewModel : ViewModelBase
{
    /// <summary>
    /// Any type missing from this map falls back in ClipboardGlyph to the same glyph as the
    /// proprietary type.
    /// </summary>
    private static readonly Dictionary<ResourceType, string> _clipboardGlyphs = new()
    {
        { ResourceType.TextClipboardResourceType,       "\uE8E4" },
        { ResourceType.ImageClipboardResourceType,      "\uE91B" },
        { ResourceType.FileClipboardResourceType,       "\uF571" },
        { ResourceType.ProprietoryClipboardResourceType,"\uE77F" },
    };

    /// <summary>
    /// Every property here reads or writes this model object. The only state kept in the view model
    /// itself is the cached icon, the lazy-load flags, the selection and the shortcut text.
    /// </summary>
    public Resource Resource;
    public bool Browsing { get; set; }
    private Microsoft.UI.Xaml.Media.ImageSource _iconBitmap;
    /// <summary>
    /// LoadFileDatesAndSize sets all three flags together, so reading any one of Size, ModifiedOn
    /// or Hidden loads the other two. For clipboard items it returns before setting them, so each
    /// read calls it again, but the call does nothing.
    /// </summary>
    private bool _sizeRead = false;
    private bool _modifiedDateRead = false;
    private bool _hiddenRead = false;

    private bool _itemSelected;
    private string _shortcutText;
    private string _note;

    public ResourceItemViewModel(Resource r, bool browsing)
    {
        Resource = r;
        Browsing = browsing;
    }

    public long Id => Resource.Id;


    public string Name
    {
        get => Resource.Name;
        // Equal values raise nothing. DisplayName is raised as well because it is derived from the
        // stored name.
        set
        {
            if (Resource.Name != value)
            {
                Resource.Name = value;
                RaisePropertyChanged(nameof(Name));
                RaisePropertyChanged(nameof(DisplayName));
            }
        }
    }

    /// <summary>
    /// Worked cases: a renamed or text clip shows its name truncated to MAX_DISPLAYNAME_LIMIT. An
    /// image clip that was never renamed shows "Image", whatever its stored name. A shortcut with
    /// an empty name, or a clip with no usable name and no switch case, falls through to the raw
    /// Resource.Name.
    /// </summary>
    public string DisplayName
    {
        get
        {
            // Pinned/shortcut (non-clipboard): stored name is authoritative and may be
            // user-customised.
            if (Category != ResourceCategory.Clipboard && !string.IsNullOrEmpty(Resource.Name))
                return Resource.Name;

            if (Category == ResourceCategory.Clipboard)
            {
                // Text and file clips always count as named. Image and proprietary clips count
                // only once Renamed is set.
                bool userNamed = Resource.Renamed
                              || Resource.Type == ResourceType.TextClipboardResourceType
                              || Resource.Type == ResourceType.FileClipboardResourceType;

                if (userNamed && !string.IsNullOrEmpty(Resource.Name))
                    return Resource.Name.Truncate(AppConstants.MAX_DISPLAYNAME_LIMIT, true);

                // Auto-generated: label by type instead of showing raw excerpt.
                switch (Resource.Type)
                {
                    case ResourceType.ImageClipboardResourceType:      return "Image";
                    case ResourceType.ProprietoryClipboardResourceType: return "Clip";
                }
            }

            return Resource.Name;
        }
    }

    /// <summary>
    /// Tooltip text: the address when the item was renamed, otherwise the display name.
    /// </summary>
    public string PinnedTooltip =>
        Resource.Renamed ? Address : DisplayName;

    public string Address
    {
        get => Resource.Address;
        set
        {
            if (Resource.Address != value)
            {
                Resource.Address = value;
                RaisePropertyChanged(nameof(Address));
            }
        }
    }

    /// <summary>
    /// An empty address falls back to Name. Clipboard items return the address unchanged.
    /// Everything else is passed through Shell.PathRemoveFileName.
    /// </summary>
    public string ContainingFolder
    {
        get
        {
            if (string.IsNullOrEmpty(Address))
                return Name;
            return (Category == ResourceCategory.Clipboard) ? Address : Interop.Shell.PathRemoveFileName(Address);
        }
    }
    public ResourceCategory Category
    {
        get => Resource.Category;
    }

    public bool Hidden
    {
        // The getter may overwrite Resource.Hidden from the file attributes on first read. The
        // setter does not set _hiddenRead, so a value set before the first read can be replaced by
        // the disk value.
        get { if (!_hiddenRead) { LoadFileDatesAndSize(); } return Resource.Hidden; }
        set
        {
            Resource.Hidden = value;
            RaisePropertyChanged(nameof(Hidden));
        }
    }

    public bool ItemSelected
    {
        get => _itemSelected;
        // Raises on every set, even when the value is the same. The two Allow properties are
        // raised too because they depend on selection.
        set
        {
            _itemSelected = value;
            RaisePropertyChanged(nameof(ItemSelected));
            RaisePropertyChanged(nameof(AllowPreview));
            RaisePropertyChanged(nameof(AllowExploreHere));
        }
    }

    /// <summary>
    /// Preview needs a selected non-folder item. Explore-here needs a selected non-clipboard item.
    /// </summary>
    public bool AllowPreview => _itemSelected && !Resource.Folder;
    public bool AllowExploreHere => _itemSelected && Resource.Category != ResourceCategory.Clipboard;

    public string Note
    {
        get => Resource.Note;
        set
        {
            if (Resource.Note != value)
            {
                Resource.Note = value;
                RaisePropertyChanged(nameof(Note));
            }
        }
    }

    public DateTimeOffset AccessedOn
    {
        get => Resource.AccessedOn;
        set
        {
            if (Resource.AccessedOn != value)
            {
                Resource.AccessedOn = value;
                RaisePropertyChanged(nameof(AccessedOn));
            }
        }
    }

    /// <summary>
    /// Skips items marked Deleted and keeps the input order. Empty input gives an empty list.
    /// </summary>
    public static List<ResourceItemViewModel> CreateFromResources(IEnumerable<Resource> resources, bool browsing)
    {
        List<ResourceItemViewModel> results = [];
        foreach (Resource r in resources)
        {
            if (!r.Deleted) results.Add(new ResourceItemViewModel(r, browsing));
        }
        return results;
    }

    /// <summary>
    /// Fills ModifiedOn, Hidden and, for files only, Size on the model from the file system.
    /// Folders never get a Size here.
    /// </summary>
    private void LoadFileDatesAndSize()
    {
        if (Category == ResourceCategory.Clipboard) return;

        if (Resource.Folder)
        {
            // Non-local paths are marked as loaded without touching the disk, so later reads do
            // not query them again.
            if (!Shell.IsPathLocal(Address)) { _sizeRead = true; _modifiedDateRead = true; _hiddenRead = true; return; }
            if (Directory.Exists(Address))
            {
                // Builds a FileInfo over the directory path to read its write time and attributes.
                FileInfo f = new(Address);
                Resource.ModifiedOn = new DateTimeOffset(f.LastWriteTimeUtc);
                Resource.Hidden = (f.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
            }
        }
        else
        {
            if (!Shell.IsPathLocal(Address)) { _sizeRead = true; _modifiedDateRead = true; _hiddenRead = true; return; }
            if (File.Exists(Address))
            {
                FileInfo f = new(Address);
                Resource.ModifiedOn = new DateTimeOffset(f.LastWriteTimeUtc);
                // The file length in bytes is stored as unsigned.
                Resource.Size = (ulong)f.Length;
                Resource.Hidden = (f.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;

            }
        }

        // Also reached when the path does not exist. A missing item keeps its existing model
        // values and is not probed again.
        _sizeRead = true;
        _modifiedDateRead = true;
        _hiddenRead = true;
    }
    public DateTimeOffset ModifiedOn
    {
        get { if (!_modifiedDateRead) { LoadFileDatesAndSize(); } return Resource.ModifiedOn; }
    }

    public string ModifiedOnFormatted
    {
        get
        {
            if (!_modifiedDateRead) { LoadFileDatesAndSize(); }
            // Clipboard items have no disk date, so the added time is shown. Both branches use the
            // "g" format in local time.
            if (Category == ResourceCategory.Clipboard)
                return Resource.AddedOn.LocalDateTime.ToString("g");
            return Resource.ModifiedOn.LocalDateTime.ToString("g");
        }
    }

    public ulong Size
    {
        get { if (!_sizeRead) { LoadFileDatesAndSize(); } return Resource.Size; }
    }

    public string SizeFormatted
    {
        get
        {
            if (!_sizeRead) { LoadFileDatesAndSize(); }
            // Folders show an empty string because no size is ever read for them.
            return Resource.Folder ? "" : Resource.Size.ToByteFormat();
        }
    }

    public ObservableCollection<Tag> Tags => Resource.Tags;

    public bool IsClipboard => Category == ResourceCategory.Clipboard;

    public string ClipboardGlyph =>
        _clipboardGlyphs.TryGetValue(Resource.Type, out string glyph) ? glyph : "\uE77F";

    /// <summary>
    /// Re-raises the name- and address-derived properties so bindings refresh after the model was
    /// changed without going through these setters.
    /// </summary>
    public void RefreshName()
    {
        RaisePropertyChanged(nameof(Name));
        RaisePropertyChanged(nameof(DisplayName));
        RaisePropertyChanged(nameof(Address));
        RaisePropertyChanged(nameof(ContainingFolder));
        RaisePropertyChanged(nameof(PinnedTooltip));
    }

    /// <summary>Updates the model and notifies bindings after a clip edit.</summary>
    public void ApplyClipEdit(string name, byte[] excerpt)
    {
        // No equality check is made. Unlike ApplyImageClipEdit, this leaves the cached icon in
        // place.
        Resource.Name = name;
        Resource.Excerpt = excerpt;
        RaisePropertyChanged(nameof(Name));
        RaisePropertyChanged(nameof(DisplayName));
        RaisePropertyChanged(nameof(ExcerptText));
    }

    /// <summary>
    /// Applies an edited image excerpt so the listing thumbnail reflects the change.
    /// The cached icon is dropped and every image-state binding re-evaluated.
    /// </summary>
    public void ApplyImageClipEdit(byte[] excerpt)
    {
        Resource.Excerpt = excerpt;
        // Clearing the cache makes the next Icon read rebuild the thumbnail from the new excerpt.
        _iconBitmap = null;
        RaisePropertyChanged(nameof(HasThumbnail));
        RaisePropertyChanged(nameof(ShowIconImage));
        RaisePropertyChanged(nameof(ShowClipboardGlyph));
        RaisePropertyChanged(nameof(IconBorderThickness));
        RaisePropertyChanged(nameof(IconCornerRadius));
        RaisePropertyChanged(nameof(Icon));
    }

    // Text-like clip body (first N chars) for the tooltip, or null when
    // there is nothing to show.
    public string ExcerptText
    {
        get
        {
            // Shortcut and pinned items return their name. Only text and file clips decode the
            // excerpt.
            if (!IsClipboard) return Resource.Name;   // shortcut: show original name

            if (Resource.Type != ResourceType.TextClipboardResourceType
                && Resource.Type != ResourceType.FileClipboardResourceType)
                return null;                           // image/binary: nothing text to show

            byte[] excerpt = Resource.Excerpt;
            if (excerpt == null || excerpt.Length == 0) return null;

            try
            {
                // Decodes the stored bytes as UTF-8, then truncates to MAX_EXCERPT_TOOLTIP_LIMIT.
                // Any exception yields null.
                return System.Text.Encoding.UTF8.GetString(excerpt)
                    .Truncate(AppConstants.MAX_EXCERPT_TOOLTIP_LIMIT, true);
            }
            catch { return null; }
        }
    }

    // Image clip with stored image bytes in the excerpt.
    public bool HasThumbnail =>
        IsClipboard
        && Resource.Type == ResourceType.ImageClipboardResourceType
        && Resource.Excerpt != null
        && Resource.Excerpt.Length > 0;

    /// <summary>
    /// These two are exact complements, so every item shows either an image or a glyph: shortcuts
    /// and thumbnail clips get an image, other clips get a glyph.
    /// </summary>
    public bool ShowIconImage => !IsClipboard || HasThumbnail;
    public bool ShowClipboardGlyph => IsClipboard && !HasThumbnail;

    /// <summary>
    /// The 1-unit border and 3-unit corner radius frame thumbnails only.
    /// </summary>
    public Microsoft.UI.Xaml.Thickness IconBorderThickness =>
        HasThumbnail ? new Microsoft.UI.Xaml.Thickness(1) : new Microsoft.UI.Xaml.Thickness(0);

    public Microsoft.UI.Xaml.CornerRadius IconCornerRadius =>
        HasThumbnail ? new Microsoft.UI.Xaml.CornerRadius(3) : new Microsoft.UI.Xaml.CornerRadius(0);

    public Microsoft.UI.Xaml.Media.ImageSource Icon
    {
        get
        {
            // The built icon is cached. Plain clips leave it null, so this check runs again on
            // each read.
            if (_iconBitmap == null)
            {
                if (Category != ResourceCategory.Clipboard)
                {
                    // Shortcut / Pinned: Address holds the file/folder/URL path.
                    _iconBitmap = Resource.Folder
                        ? Shell.GetFolderIcon(Address)
                        : Shell.GetFileIcon(Address);
                }
                else if (HasThumbnail)
                {
                    // The empty bitmap is cached and returned at once. Its pixels arrive later
                    // when the unawaited load completes.
                    var bitmap = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage();
                    _iconBitmap = bitmap;
                    // The load is not awaited, so the getter stays synchronous.
                    _ = LoadThumbnailAsync(bitmap, Resource.Excerpt);
                }
                // Otherwise clip uses glyph via ShowClipboardGlyph; icon left as null
            }
            return _iconBitmap;
        }
    }

    /// <summary>
    /// Copies the excerpt bytes into an in-memory stream and sets it as the bitmap source. On
    /// failure the bitmap stays empty.
    /// </summary>
    private static async System.Threading.Tasks.Task LoadThumbnailAsync(
        Microsoft.UI.Xaml.Media.Imaging.BitmapImage bitmap, byte[] pngBytes)
    {
        try
        {
            using var stream = new Windows.Storage.Streams.InMemoryRandomAccessStream();
            await stream.WriteAsync(pngBytes.AsBuffer());
            // Writing leaves the position at the end of the stream. Rewinding to 0 lets
            // SetSourceAsync read from the first byte.
            stream.Seek(0);
            await bitmap.SetSourceAsync(stream);
        }
        catch { /* corrupt/unsupported thumbnail — leave the image empty */ }
    }

    public string ShortcutText
    {
        get => _shortcutText;
        // Raises on every set, even when the value is the same.
        set
        {
            _shortcutText = value;
            RaisePropertyChanged(nameof(ShortcutText));
        }
    }
}
