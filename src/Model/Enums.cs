namespace Cydenia.Model
{
    /// <summary>
    /// Any (-1) is a wildcard and lies outside the range Files..LastCategory used for iteration.
    /// </summary>
    public enum ResourceCategory
    {
        Any = -1,

        Files = 0,
        Folders,
        FilesAndFolders,
        Clipboard,

        /// <summary>
        /// LastCategory aliases Clipboard; moving it or adding a category after Clipboard needs
        /// this updated.
        /// </summary>
        LastCategory = Clipboard
    }

    /// <summary>
    /// Values are stored as integers, so append new types rather than inserting.
    /// </summary>
    public enum ResourceType
    {
        NoneType = -1,
        FileType = 0,
        FolderType,
        ProgramType,
        BookmarkType,
        HistoryType,
        ControlPanelAppletType,
        TextClipboardResourceType,
        ImageClipboardResourceType,
        FileClipboardResourceType,
        ProprietoryClipboardResourceType
    };

    /// <summary>
    /// Explicit zero start with implicit increments: inserting a source shifts every later value.
    /// </summary>
    public enum ResourceSource
    {
        NoneSource = -1,
        ShellBagMRUSource = 0,
        ShellNoRoamBagMRUSource,
        OpenSaveMRUSource,
        StreamMRUSource,
        RecentDocumentsSource,
        StartMenuAllUsersSource,
        StartMenuCurrentUserSource,
        IEFavoritesSource,
        IEHistorySource,
        FirefoxFavoritesSource,
        FirefoxHistorySource,
        ShellExecuteHookSource,
        ShellChangeNotifySource,
        RecentOfficeDocumentsSource,
        OperaFavoritesSource,
        OperaHistorySource,
        UserSource,
        ChromeFavoritesSource,
        ChromeHistorySource,
        ClipboardSource,
        IndexSource,
        FolderWatcherSource,
        WindowsAppsSource,
        WindowsDesktopSource,
        VivaldiFavoritesSource,
        VivaldiHistorySource,
        EdgeFavoritesSource,
        EdgeHistorySource,
        ShellExtensionSource
    }

    public enum TabType
    {
        AnyTab = -1,
        FilesTab = 0,
        FoldersTab,
        BrowseTab,
        ClipboardTab,
        SettingsTab
    }

    public enum AddressType
    {
        NoAddress = -1,
        Everything = 0,
        AllFiles,
        AllFolders,
        SingleFolder,
        SingleFolderTree
    }

    public enum PaneType
    {
        AnyPane = -1,
        PreviewPane = 0,
        TagsPane,
        NotePane,
    }

    public enum PaneDirection
    {
        Left = 1,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// Default and Name are distinct, 0 and 1; zero means no explicit choice.
    /// </summary>
    public enum SortBy
    {
        Default,
        Name = 1,
        Address,
        DateModified,
        DateAccessed,
        DateAdded,
        Size,
        Type,
        /// <summary>
        /// A menu choice only: back to the tab's default sort. Never stored.
        /// </summary>
        Toggle
    }

    /// <summary>
    /// Default (0) means no explicit order was chosen, not ascending.
    /// </summary>
    public enum SortOrder
    {
        Default,
        Ascending = 1,
        Descending
    }

    public enum TagType
    {
        AnyTag = -1,

        RegularTag = 0,
        KeywordsTag,

        /// <summary>
        /// The tags a "#tag/path" search names: regular tags, the only ones with a Path.
        /// </summary>
        HashTag = RegularTag,
    }

    /// <summary>
    /// Where MainWindow.ShowNotification shows a message.
    /// </summary>
    public enum NotificationPlacement
    {
        MainWindow,
    }

    /// <summary>
    /// The element MainWindow.SetFocusOn moves the focus to.
    /// </summary>
    public enum AppFocusPoint
    {
        ListView,
    }

    /// <summary>
    /// What can be done to selected items through the shell or the clipboard.
    /// </summary>
    public enum ResourceCommand
    {
        OpenCommand,
        ExploreHereCommand,
        OpenWithCommand,
        CommandPromptHereCommand,
        PropertiesCommand,
        CopyCommand,
        CutCommand,
        CopyAddressCommand,
        PasteCommand,
        DeleteCommand,
        RenameCommand,
    }

    public enum AppTheme
    {
        Light,
        Dark,
    }

    /// <summary>
    /// Events the main window passes on to its pages.
    /// </summary>
    public enum AppEvent
    {
        PageSelected,
        PageDeselected,
        AppWindowShown,
        AppWindowHiding,
        AppWindowHidden,
        SettingsChanged,
    }
}
