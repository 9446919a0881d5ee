using System;
using Cydenia.ViewModel;
using Windows.UI;

namespace Cydenia.Model;

/// <summary>
/// A tab of the main window, stored as a row of the tabs table.
/// </summary>
public class Tab : ViewModelBase
{
    private TabType _type;
    private string? _address;

    public long Id { get; set; }
    public string Name { get; set; }

    public TabType Type
    {
        get => _type;
        set
        {
            _type = value;
            RaisePropertyChanged("Type");
        }
    }

    public ResourceCategory Category { get; set; }
    public string? Keywords { get; set; }
    public AddressType AddressType { get; set; }

    public string? Address
    {
        get => _address;
        set
        {
            _address = value;
            RaisePropertyChanged("Address");
        }
    }

    public bool Pinned { get; set; }
    public SortBy SortBy { get; set; }
    public SortOrder SortOrder { get; set; }
    public int Position { get; set; }
    public Color Color { get; set; }
    public bool ColorSet { get; set; }
    public string? PreviewPaneJson { get; set; }
    public Pane? PreviewPane { get; set; }
    public DateTimeOffset UsedOn { get; set; }
    public DateTimeOffset AddedOn { get; set; }
    public DateTimeOffset UpdatedOn { get; set; }

    #region Non-Persistent data
    /// <summary>
    /// Set when the tab changed since it was saved.
    /// </summary>
    public bool Modified { get; set; }
    #endregion

    /// <summary>
    /// Restores the sort that a new tab of this type starts with.
    /// </summary>
    public void ResetSortOrder()
    {
        switch (Type)
        {
            case TabType.FilesTab:
            case TabType.FoldersTab:
                SortBy = SortBy.DateAccessed;
                SortOrder = SortOrder.Descending;
                break;
            case TabType.BrowseTab:
                SortBy = SortBy.Name;
                SortOrder = SortOrder.Ascending;
                break;
            case TabType.ClipboardTab:
                SortBy = SortBy.DateAdded;
                SortOrder = SortOrder.Descending;
                break;
        }
    }
}
