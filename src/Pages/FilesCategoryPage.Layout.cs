/*
 * Builds the whole page layout in code rather than markup: a grid with a breadcrumb row, a
 * search-and-toolbar row, a pinned-items row and a list row. InitializeLayout creates each
 * control, wires its events to handlers defined elsewhere in the partial class, and stores the
 * controls in fields that those handlers use. Menu items carry string tags that shared click
 * handlers read, and each item's text comes from a resource key built from that tag. The tag
 * arrays are indexed by position, so their order is tied to the fields picked out during
 * construction.
 */
using CommunityToolkit.Mvvm.Messaging;
using Cydenia.ViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System.IO;
using File = System.IO.File;
using Image = Microsoft.UI.Xaml.Controls.Image;
using Windows.UI.Core;
using Windows.System;

namespace Cydenia.Pages;

public sealed partial class FilesCategoryPage : Page
{
    /// <summary>
    /// These fields are assigned in InitializeLayout, so it has to run before any handler reads
    /// them.
    /// </summary>
    private Grid RootGrid;
    private MenuFlyout ResourceItemContextMenu;
    private MenuFlyoutItem ExploreHereMenuItem;
    private Grid PinnedPanel;
    private ListView FilesListView;
    private InfoBar AlertBox;
    private Image AppIcon;
    private Cydenia.Controls.FileSearchControl SearchControl;
    private Cydenia.Controls.FolderBreadcrumbControl FolderBreadcrumbControl;
    private Button RefreshButton;
    private Button SortButton;
    private Button NewFolderButton;
    private Button MonitorToggleButton;
    private Button MoreButton;
    private MenuFlyout MoreMenu;
    private FontIcon MonitorToggleIcon;
    private MenuFlyout SortMenu;
    private RadioMenuFlyoutItem SortByDateAddedItem;
    private RadioMenuFlyoutItem SortByTypeItem;
    private ItemsView PinnedResourceItemsView;

    // Menu item tags: a ResourceCommand name, or a page action handled by name.
    private static readonly string[] _resourceMenuTags = ["OpenCommand", "OpenWithCommand", "ExploreHereCommand", "CommandPromptHereCommand", "Preview",
        "CutCommand", "CopyCommand", "PasteCommand", "CopyAddressCommand", "RenameCommand", "DeleteCommand", "Pin", "Tags", "Note", "NewFolder",
        "SelectAll", "UnselectAll", "InvertSelection", "PropertiesCommand"];
    /// <summary>
    /// Pinned items get a smaller menu than the file list; each tag's text key gets a "Pinned"
    /// prefix, e.g. "MenuItem_PinnedCopyCommand".
    /// </summary>
    private static readonly string[] _pinnedMenuTags = ["OpenCommand", "OpenWithCommand", "ExploreHereCommand", "CommandPromptHereCommand",
        "CopyCommand", "CopyAddressCommand", "Pin", "Tags", "Note", "PropertiesCommand"];
    /// <summary>
    /// Order matters: index 2 (DateAdded) and index 5 (Type) are kept in fields while the sort menu
    /// is built, so reordering this array points those fields at other items.
    /// </summary>
    private static readonly string[] _sortByTags = ["Name", "Address", "DateAdded", "DateModified", "DateAccessed", "Type", "Size"];
    /// <summary>
    /// Each key becomes a page-level accelerator, and all of them share one Invoked handler, which
    /// has to tell them apart by key.
    /// </summary>
    private static readonly VirtualKey[] _acceleratorKeys = [VirtualKey.F5, VirtualKey.F2, VirtualKey.Delete];

    private void InitializeLayout()
    {
        Loaded += Page_Loaded;
        Unloaded += Page_Unloaded;

        // For example, F2 produces an accelerator with Key F2 that goes to
        // KeyboardAccelerator_Invoked like the other two.
        for (int i = 0; i < _acceleratorKeys.Length; i++)
        {
            var accelerator = new KeyboardAccelerator { Key = _acceleratorKeys[i] };
            accelerator.Invoked += KeyboardAccelerator_Invoked;
            KeyboardAccelerators.Add(accelerator);
        }

        // The first three rows size to their content and the fourth takes the rest, because a
        // default RowDefinition is star-sized: row 0 breadcrumb, row 1 search and buttons, row 2
        // pinned items, row 3 the list.
        RootGrid = new Grid();
        RootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        RootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        RootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        RootGrid.RowDefinitions.Add(new RowDefinition());
        // Column 0 is star-sized so the search box stretches, and the five Auto columns that
        // follow hold the five toolbar buttons.
        RootGrid.ColumnDefinitions.Add(new ColumnDefinition());
        // The count 5 must equal the number of entries in the buttons array below; adding a button
        // also means raising this count and the column spans of 6.
        for (int i = 0; i < 5; i++)
        {
            RootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        }
        RootGrid.Loaded += RootGrid_Loaded;
        RootGrid.Loading += RootGrid_Loading;
        RootGrid.Unloaded += RootGrid_Unloaded;
        RootGrid.GotFocus += RootGrid_GotFocus;

        ResourceItemContextMenu = new MenuFlyout();
        ResourceItemContextMenu.Closed += ResourceMenuFlyout_Closed;
        ResourceItemContextMenu.Closing += MenuFlyout_Closing;
        ResourceItemContextMenu.Opening += ResourceMenuFlyout_Opening;
        ResourceItemContextMenu.Opened += ResourceMenuFlyout_Opened;
        for (int i = 0; i < _resourceMenuTags.Length; i++)
        {
            // The resource key is built from the tag, e.g. "MenuItem_RenameCommand", and the click
            // handler reads the Tag to find out which action to run.
            var item = new MenuFlyoutItem { Tag = _resourceMenuTags[i], Text = $"MenuItem_{_resourceMenuTags[i]}".GetResourceString() };
            item.Click += ResourceContextMenu_Item_Click;
            // Index 2 is "ExploreHereCommand" in _resourceMenuTags; the item is kept so other code
            // can reach that one entry, and it only stays correct while the array keeps that
            // order.
            if (i == 2)
            {
                ExploreHereMenuItem = item;
            }
            ResourceItemContextMenu.Items.Add(item);
        }

        var pinnedResourceContextMenu = new MenuFlyout();
        pinnedResourceContextMenu.Opening += PinnedResourceContextMenu_Opening;
        pinnedResourceContextMenu.Closed += PinnedResourceContextMenu_Closed;
        for (int i = 0; i < _pinnedMenuTags.Length; i++)
        {
            var item = new MenuFlyoutItem { Tag = _pinnedMenuTags[i], Text = $"MenuItem_Pinned{_pinnedMenuTags[i]}".GetResourceString() };
            item.Click += PinnedResourceContextMenu_Item_Click;
            pinnedResourceContextMenu.Items.Add(item);
        }

        PinnedPanel = new Grid();
        // ItemInvoked is raised only when IsItemInvokedEnabled is true, so without this the
        // handler below would never run.
        PinnedResourceItemsView = new ItemsView { IsItemInvokedEnabled = true };
        PinnedResourceItemsView.ContextFlyout = pinnedResourceContextMenu;
        PinnedResourceItemsView.ItemInvoked += PinnedResourceItemsView_ItemInvoked;
        PinnedPanel.Children.Add(PinnedResourceItemsView);

        // Extended mode allows Ctrl and Shift multi-selection; CanDragItems and AllowDrop make the
        // list both a drag source and a drop target.
        FilesListView = new ListView { SelectionMode = ListViewSelectionMode.Extended, CanDragItems = true, AllowDrop = true };
        FilesListView.DragStarting += FilesListView_DragStarting;
        FilesListView.DoubleTapped += FilesListView_DoubleTapped;
        FilesListView.RightTapped += FilesListView_RightTapped;
        FilesListView.KeyUp += FilesListView_KeyUp;
        FilesListView.KeyDown += FilesListView_KeyDown;
        FilesListView.PreviewKeyDown += FilesListView_PreviewKeyDown;
        FilesListView.DragEnter += FilesListView_DragEnter;
        FilesListView.DragOver += FilesListView_DragOver;
        FilesListView.DragItemsStarting += FilesListView_DragItemsStarting;
        FilesListView.DragItemsCompleted += FilesListView_DragItemsCompleted;
        FilesListView.ItemClick += FilesListView_ItemClick;
        FilesListView.SelectionChanged += FilesListView_SelectionChanged;
        FilesListView.Drop += FilesListView_Drop;
        FilesListView.DropCompleted += FilesListView_DropCompleted;
        FilesListView.ProcessKeyboardAccelerators += FilesListView_ProcessKeyboardAccelerators;

        AlertBox = new InfoBar();
        AppIcon = new Image();

        SearchControl = new Cydenia.Controls.FileSearchControl();
        SearchControl.KeyUp += SearchControl_KeyUp;
        SearchControl.KeyDown += SearchControl_KeyDown;
        SearchControl.QuerySubmitted += SearchControl_QuerySubmitted;
        SearchControl.DownKeyPressed += SearchControl_DownKeyPressed;

        FolderBreadcrumbControl = new Cydenia.Controls.FolderBreadcrumbControl();
        FolderBreadcrumbControl.AddressChanged += FolderBreadcrumbControl_AddressChanged;

        RefreshButton = new Button { Content = new SymbolIcon(Symbol.Refresh) };
        RefreshButton.Click += RefreshButton_Click;

        SortMenu = new MenuFlyout();
        SortMenu.Opening += SortMenu_Opening;
        for (int i = 0; i < _sortByTags.Length; i++)
        {
            // All seven items share the "SortBy" group, so checking one unchecks the others.
            var item = new RadioMenuFlyoutItem { Tag = _sortByTags[i], GroupName = "SortBy", Text = $"MenuItem_SortBy{_sortByTags[i]}".GetResourceString() };
            item.Click += SortBy_Click;
            // Same positional capture as above: i == 2 is "DateAdded" and i == 5 is "Type".
            if (i == 2)
            {
                SortByDateAddedItem = item;
            }
            else if (i == 5)
            {
                SortByTypeItem = item;
            }
            SortMenu.Items.Add(item);
        }
        for (int i = 0; i < 2; i++)
        {
            // nameof gives the strings "Ascending" and "Descending", so the tags read by
            // SortOrder_Click match the SortOrder member names.
            var order = i == 0 ? nameof(SortOrder.Ascending) : nameof(SortOrder.Descending);
            // A separate "SortOrder" group lets the order choice be checked independently of the
            // field choice.
            var item = new RadioMenuFlyoutItem { Tag = order, GroupName = "SortOrder", Text = $"MenuItem_Sort{order}".GetResourceString() };
            item.Click += SortOrder_Click;
            SortMenu.Items.Add(item);
        }
        // This is a plain item, not a radio item, so it never shows as checked; its tag is
        // "Toggle" and it goes to the same SortBy_Click handler as the field items.
        var sortMenuItem = new MenuFlyoutItem { Tag = nameof(SortBy.Toggle), Text = "MenuItem_SortDefault".GetResourceString() };
        sortMenuItem.Click += SortBy_Click;
        SortMenu.Items.Add(sortMenuItem);

        SortButton = new Button { Content = new SymbolIcon(Symbol.Sort) };
        // Clicking the button opens the flyout, so it needs no Click handler of its own.
        SortButton.Flyout = SortMenu;

        NewFolderButton = new Button { Content = new SymbolIcon(Symbol.NewFolder) };
        NewFolderButton.Click += NewFolderButton_Click;

        // The icon is held in its own field so its glyph can be changed later without replacing
        // the button content; no glyph is set here.
        MonitorToggleIcon = new FontIcon();
        MonitorToggleButton = new Button();
        MonitorToggleButton.Content = MonitorToggleIcon;
        MonitorToggleButton.Click += MonitorToggleButton_Click;

        MoreMenu = new MenuFlyout();
        MoreMenu.Opening += MoreMenu_Opening;
        foreach (var tag in new[] { "ShowHidden", "ShowSystem" })
        {
            // These toggle items are created with only a tag; MoreMenuItem_Click tells
            // "ShowHidden" and "ShowSystem" apart by it.
            var item = new ToggleMenuFlyoutItem { Tag = tag };
            item.Click += MoreMenuItem_Click;
            MoreMenu.Items.Add(item);
        }
        MoreButton = new Button { Content = new SymbolIcon(Symbol.More) };
        MoreButton.Flyout = MoreMenu;

        // Children added later are drawn above earlier ones in the same cell, which is why
        // AlertBox and AppIcon come after FilesListView.
        RootGrid.Children.Add(PinnedPanel);
        RootGrid.Children.Add(FilesListView);
        RootGrid.Children.Add(AlertBox);
        RootGrid.Children.Add(AppIcon);
        RootGrid.Children.Add(SearchControl);
        RootGrid.Children.Add(FolderBreadcrumbControl);
        RootGrid.Children.Add(RefreshButton);
        RootGrid.Children.Add(SortButton);
        RootGrid.Children.Add(NewFolderButton);
        RootGrid.Children.Add(MonitorToggleButton);
        RootGrid.Children.Add(MoreButton);

        // Breadcrumb on top, then the search box with the buttons, the pinned items, and the list
        // with the alert and icon over it.
        Grid.SetColumnSpan(FolderBreadcrumbControl, 6);
        // The search box stays in column 0, the star column, so it takes whatever width the
        // buttons leave.
        Grid.SetRow(SearchControl, 1);
        FrameworkElement[] buttons = [RefreshButton, SortButton, NewFolderButton, MonitorToggleButton, MoreButton];
        for (int i = 0; i < buttons.Length; i++)
        {
            Grid.SetRow(buttons[i], 1);
            // Buttons fill columns 1 to 5 in array order: RefreshButton goes to column 1 and
            // MoreButton to column 5.
            Grid.SetColumn(buttons[i], i + 1);
        }
        FrameworkElement[] panels = [PinnedPanel, FilesListView, AlertBox, AppIcon];
        for (int i = 0; i < panels.Length; i++)
        {
            // Only PinnedPanel goes in row 2; the list, alert and icon share row 3 and overlap.
            Grid.SetRow(panels[i], i == 0 ? 2 : 3);
            Grid.SetColumnSpan(panels[i], 6);
        }

        // Content is set last, so the page gets a fully built tree.
        Content = RootGrid;
    }
}
