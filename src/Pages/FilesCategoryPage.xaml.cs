/*
 * Drives a page that lists the resources of one tab (files, folders, a browsed folder or clipboard
 * clips), with a strip of pinned items above the list, and reports item counts, the typed open
 * shortcut and selection changes to its host through two events. RefreshList is the hub: it asks
 * DataService for the tab's resources under the current search text, refills the bound collection,
 * reloads the pinned strip and tries to keep the scroll place and selection. Holding Ctrl alone
 * labels the visible rows 1, 2, 3…, digits build up OpenShortcutKeyed, and releasing Ctrl opens
 * the row whose number was typed. Letters do type-ahead selection. Rename and new-folder editing
 * share _nameEditMode, which makes the list's key handlers and accelerators stand aside until
 * EndRename runs. ViewModel must be set before the page loads, because RootGrid_Loading binds the
 * list to ViewModel.Resources.
 */
namespace Cydenia.Pages;

public sealed partial class FilesCategoryPage : Page
{
    /// <summary>
    /// None except between BeginRename and EndRename; while it holds Rename or NewFolder, the
    /// list's key handlers return early and accelerators are swallowed so the text box gets the
    /// keys.
    /// </summary>
    NameEditMode _nameEditMode;

    private readonly DataService _dataService;
    private readonly ResourceService _resourceService;
    /// <summary>
    /// Set to the list when its item menu opens and cleared when a menu flyout closes.
    /// </summary>
    private ListView? _activeListView;
    /// <summary>
    /// Shared by two features: the row range labelled with numbers while Ctrl is held, and the
    /// range saved around a refresh. -1 means no range; RestoreListViewItemPosition sets both back
    /// to -1.
    /// </summary>
    private int _firstVisibleIndex = -1;
    /// <summary>
    /// Inclusive end of the same range. A number typed for the open shortcut must fall inside
    /// first..last to be valid.
    /// </summary>
    private int _lastVisibleIndex = -1;
    /// <summary>
    /// UTC ticks of the last lone Ctrl release. Digits typed within _openShortcutKeyElapsedLimitMs
    /// after it still extend the shortcut.
    /// </summary>
    private long _controlKeyUpTicks;
    /// <summary>
    /// Also the delay after which a timer started in FilesListView_KeyUp clears the number labels.
    /// </summary>
    private const int _openShortcutKeyElapsedLimitMs = 1500;
    /// <summary>
    /// Type-ahead buffer; a timer started by the first character of a burst empties it two seconds
    /// later.
    /// </summary>
    private string _listViewSearchText = "";
    /// <summary>
    /// Address of the row selected before a refresh; RestoreListViewItemPosition compares addresses
    /// to reselect it among the new view models.
    /// </summary>
    private string _lastSelectedAddress;
    /// <summary>
    /// The one row whose hover buttons are showing, so that the next hover can turn them off.
    /// </summary>
    private Cydenia.ViewModel.ResourceItemViewModel? _lastIconItem;
    /// <summary>
    /// Window-relative position of the last drag event, used by GetResourceItemFromCursorPos for
    /// hit testing.
    /// </summary>
    private Windows.Foundation.Point _dragOverPoint;
    private string _openShortcutKeyed = "";

    /// <summary>
    /// The tab shown by this page. It is set by the creator before the page is loaded.
    /// </summary>
    public CategoryViewModel ViewModel { get; set; }

    /// <summary>
    /// Set from the list selection, and also from the pinned menu's Note entry so the note pane can
    /// act on a pinned item.
    /// </summary>
    public Cydenia.ViewModel.ResourceItemViewModel? LastSelectedItem { get; private set; }

    public event EventHandler<StatusChangedEventArgs>? StatusChanged;
    public event EventHandler<ListViewItemSelectionChangedEventArgs>? ListViewItemSelectionChanged;

    /// <summary>
    /// The open shortcut typed so far (prefix plus digits), shown as a status indicator.
    /// </summary>
    public string OpenShortcutKeyed
    {
        get => _openShortcutKeyed;
        set
        {
            // Every assignment raises StatusChanged, including the empty string used to reset, so
            // the host's indicator always follows this value.
            _openShortcutKeyed = value;
            StatusChanged?.Invoke(this, new StatusChangedEventArgs { IndicatorStatusMessage = value });
        }
    }

    public FilesCategoryPage()
    {
        // The shared DataService comes from the app's service provider; the ResourceService below
        // is created for this page alone, with the main window's handle.
        _dataService = (DataService)App.DiServiceProvider.GetService(typeof(DataService));
        _resourceService = new ResourceService(Cydenia.Model.Globals.App.MainWindow.Handle, _dataService);
        InitializeLayout();
        InitializeBindings();
        // Posted to the page's dispatcher queue so the icon update runs on the UI thread,
        // whichever thread raised the event.
        _dataService.ClipsService.MonitoringChanged += (s, e) => DispatcherQueue.TryEnqueue(UpdateMonitorToggleIcon);
    }

    /// <summary>
    /// Flips clip monitoring, then stores the new state under "clipboardMonitor" and copies it into
    /// the settings view model so the settings UI shows the same state.
    /// </summary>
    private void MonitorToggleButton_Click(object sender, RoutedEventArgs e)
    {
        bool monitor = !_dataService.ClipsService.IsMonitoring;
        _dataService.ClipsService.SetMonitoring(monitor);
        _dataService.SettingsRepository.AddUpdateSetting("clipboardMonitor", monitor);
        _dataService.SettingsService.SettingsClipboardViewModel.MonitorClipboard = monitor;
    }

    private void Timer_Tick(object sender, object e)
    {
    }

    private void SortButton_Click(object sender, RoutedEventArgs e)
    {
        
    }

    private void MenuFlyout_Closing(Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase sender, Microsoft.UI.Xaml.Controls.Primitives.FlyoutBaseClosingEventArgs args)
    {
        _activeListView = null;
    }

    /// <summary>
    /// A breadcrumb navigation changes the tab's folder, marks the tab modified and reloads the
    /// list. The saved position comes from the old folder, so reselection only happens if the same
    /// address turns up in that range.
    /// </summary>
    private void FolderBreadcrumbControl_AddressChanged(object? sender, EventArgs e)
    {
        var  control = sender as Cydenia.Controls.FolderBreadcrumbControl;
        if (control != null)
        {
            this.ViewModel.Tab.Address = control.Address;
            this.ViewModel.Tab.Modified = true;
            RefreshList(true, true);
        }
    }

    /// <summary>
    /// Needs a selected row; with none, nothing happens. It searches forward from the row after the
    /// selection and does not wrap, comparing case-insensitively with the current culture.
    /// </summary>
    private void SelectNextListViewItemByName(string startsWithText)
    {
        int index = FilesListView.SelectedIndex;
        if (index < 0)
            return;
        var current = FilesListView.SelectedItem as Cydenia.ViewModel.ResourceItemViewModel;
        // With two or more typed characters, a selected row that still matches stays put. For
        // example, "d" selects "docs" and then "do" keeps it instead of jumping on. A single
        // character always moves on to the next match.
        if (current != null && startsWithText.Length > 1)
        {
            if (current.Name.StartsWith(startsWithText, true, null))
                return;
        }
        for (int  i = index + 1; i < FilesListView.Items.Count; i++)
        {
            var item = FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel;
            if (item != null && item.Name != null && item.Name.StartsWith(startsWithText, true, null) == true)
            {
                FilesListView.ScrollIntoView(item);
                FilesListView.SelectedItem = item;
                var container = FilesListView.ContainerFromIndex(i) as ListViewItem;
                if (container!= null)
                {
                    container.FocusDelayed();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Clears the indicator and removes the number labels from the labelled rows. The bounds are
    /// checked again because the list may have shrunk since the labels were set.
    /// </summary>
    private void ResetOpenShortcutText() 
    {
        OpenShortcutKeyed = "";

        if (_firstVisibleIndex < FilesListView.Items.Count && _lastVisibleIndex < FilesListView.Items.Count && _firstVisibleIndex >= 0 && _lastVisibleIndex >= 0)
        {
            for (int i = _firstVisibleIndex; i <= _lastVisibleIndex; i++)
            {
                (FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel).ShortcutText = null;
            }
        }
    }

    /// <summary>
    /// Checks only that Shift, Alt and both Windows keys are up; it does not test Ctrl, so callers
    /// check Ctrl themselves.
    /// </summary>
    private bool IsOnlyControlKeyPressed()
    {
        return !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Shift) && !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Menu) && !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.LeftWindows)
            && !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.RightWindows);
    }

    /// <summary>
    /// True when any of Ctrl, Shift, Alt or either Windows key is down.
    /// </summary>
    private bool IsModifierKeyPressed()
    {
        return Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Shift) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Menu)
                            || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.LeftWindows) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.RightWindows);
    }

    /// <summary>
    /// Up on the first row moves focus to the search box, and marking the event handled keeps the
    /// list from acting on it. With a modifier held (Shift+Up, for example) the list handles the
    /// key as usual.
    /// </summary>
    private void FilesListView_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key != Windows.System.VirtualKey.Up)
            return;

        if (_nameEditMode != NameEditMode.None) 
            return;

        if (IsModifierKeyPressed()) 
            return;

        // Only a focused row counts; focus on anything else inside the list leaves Up to the list.
        var focusedElement = FocusManager.GetFocusedElement(RootGrid.XamlRoot) as Microsoft.UI.Xaml.Controls.ListViewItem;
        if (focusedElement == null)
            return;
        if (FilesListView.IndexFromContainer(focusedElement) == 0)
        {
            SearchControl.Focus(FocusState.Keyboard);
            e.Handled = true;
        }
    }

    /// <summary>
    /// A lone Ctrl press labels each visible row with its position among the visible rows and shows
    /// the tip in the indicator.
    /// </summary>
    private void FilesListView_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (_nameEditMode != NameEditMode.None)
            return;

        if (e.Key == Windows.System.VirtualKey.Control && IsOnlyControlKeyPressed())
        {
            var itemsPanel = (FilesListView.ItemsPanelRoot as ItemsStackPanel);
            if (itemsPanel == null)
                return;

            // The range is kept so that ResetOpenShortcutText can clear these labels and
            // GetOpenShortcutIndex can map a typed number to a row.
            _firstVisibleIndex = itemsPanel.FirstVisibleIndex;
            _lastVisibleIndex = itemsPanel.LastVisibleIndex;

            if (_firstVisibleIndex >= 0 && _lastVisibleIndex >= _firstVisibleIndex)
            {
                // Rows 10 to 18 visible gives row 10 the label "1" and row 18 the label "9";
                // numbers count from the first visible row, not from the list start.
                for (int i = itemsPanel.FirstVisibleIndex; i <= itemsPanel.LastVisibleIndex; i++)
                {
                    (FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel).ShortcutText = $"{i - itemsPanel.FirstVisibleIndex + 1}";


                }
                OpenShortcutKeyed = AppConstants.OPEN_SHORTCUT_TIP;

            }
        }
    }

    /// <summary>
    /// Opens the item menu at the selected row's container. With no selection, or a row that is not
    /// realized, no menu appears.
    /// </summary>
    private void ShowResourceItemContextMenu()
    {
        var element = FilesListView.ContainerFromIndex(FilesListView.SelectedIndex) as FrameworkElement;
        if (element != null)
        {
            ResourceItemContextMenu.ShowAt(element);
        }
    }

    /// <summary>
    /// Handles, in order: the menu key, the release of Ctrl for the open shortcut, Backspace inside
    /// the shortcut, digits, the timer that clears labels, Ctrl+C on clips, type-ahead search and
    /// Space for preview.
    /// </summary>
    private async void FilesListView_KeyUp(object sender, KeyRoutedEventArgs e)
    {
        // Set when a key already ran a command, so the same key does not also feed type-ahead
        // search.
        bool keyHandled = false;
        if (_nameEditMode != NameEditMode.None)
            return;

        if (e.Key == Windows.System.VirtualKey.Application)
        {
            ShowResourceItemContextMenu();
        }

        // Releasing Ctrl with a valid number typed opens that row and clears the shortcut. The
        // release time is recorded either way, which opens the window for digits typed just
        // afterwards.
        if (e.Key == Windows.System.VirtualKey.Control && IsOnlyControlKeyPressed())
        {
            if (IsOpenShortcutKeyedValid())
            {
                await RunCommandFromListView(ResourceCommand.OpenCommand, null);
                keyHandled = true;
                OpenShortcutKeyed = "";
            }
            _controlKeyUpTicks = DateTime.UtcNow.Ticks;
        }
        // Ctrl+Backspace drops the last character of the typed shortcut, but only while the
        // current text maps to a row.
        if (e.Key == Windows.System.VirtualKey.Back)
        {
            if (Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed() && IsOpenShortcutKeyedValid())
            {
                OpenShortcutKeyed = OpenShortcutKeyed.Substring(0, OpenShortcutKeyed.Length - 1);
            }
        }
        int key = 0;
        // Number and NumberPad keys each form a contiguous range, so subtracting the range start
        // gives the digit: NumberPad7 minus NumberPad0 is 7.
        if ((e.Key >= Windows.System.VirtualKey.Number0 && e.Key <= Windows.System.VirtualKey.Number9) || (e.Key >= Windows.System.VirtualKey.NumberPad0 && e.Key <= Windows.System.VirtualKey.NumberPad9))
        {
            if (e.Key >= Windows.System.VirtualKey.NumberPad0 && e.Key <= Windows.System.VirtualKey.NumberPad9)
            {
                key = e.Key - Windows.System.VirtualKey.NumberPad0;
            } else
            {
                key = e.Key - Windows.System.VirtualKey.Number0;
            }
            long elapsedMS = (DateTime.UtcNow.Ticks - _controlKeyUpTicks) / TimeSpan.TicksPerMillisecond;

            bool isCtrlKeyDown = Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed();
            // A digit counts only while Ctrl is held alone or within 1500 ms of its release, and
            // only when the indicator already holds text, meaning the tip set on Ctrl press or
            // digits typed before.
            if ((isCtrlKeyDown || elapsedMS < _openShortcutKeyElapsedLimitMs) && string.IsNullOrEmpty(OpenShortcutKeyed) == false)
            {
                // Takes the text after the first '+'; with no '+', IndexOf gives -1 and the whole
                // text is taken. A remainder equal to "Num" counts as no digits yet.
                string openShortcutText = OpenShortcutKeyed.Substring(OpenShortcutKeyed.IndexOf('+') + 1);
                if (openShortcutText == "Num") {
                    openShortcutText = "";
                }
                // At most two digits: a remainder of "1" plus key 2 becomes prefix and "12", while
                // a remainder of "12" ignores a third digit.
                if (openShortcutText.Length < 2)
                {
                    OpenShortcutKeyed = $"{AppConstants.OPEN_SHORTCUT_PREFIX}{openShortcutText}{key}";
                }
                // After Ctrl has been released, the first digit that makes a valid row number
                // opens it at once, since there is no Ctrl release left to wait for.
                if (!isCtrlKeyDown && IsOpenShortcutKeyedValid())
                {
                    await RunCommandFromListView(ResourceCommand.OpenCommand, null);
                    keyHandled = true;
                    OpenShortcutKeyed = "";
                }
            }
        } else if (e.Key != Windows.System.VirtualKey.Back)
        {
            var timer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromMilliseconds(_openShortcutKeyElapsedLimitMs) // Set the interval
            };
            timer.Tick += (s, args) =>
            {
                timer.Stop();
                ResetOpenShortcutText();
            };
            timer.Start();

        }
        // The character the key produces; keys that produce none skip both Ctrl+C and type-ahead.
        string chars = Cydenia.Interop.Keyboard.ToUnicode(e.Key);
        if (!string.IsNullOrEmpty(chars))
        {
            // In the clipboard tab, Ctrl+C copies the selected clip back to the clipboard through
            // CopyCommand.
            if (ViewModel.Tab.Type == TabType.ClipboardTab && Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed())
            {
                if (e.Key == Windows.System.VirtualKey.C)
                {
                    await RunCommandFromListView(ResourceCommand.CopyCommand, null);
                    keyHandled = true;
                }
            }
            // Type-ahead takes only printable characters typed with no modifier, and never Space,
            // which opens the preview below.
            if (!char.IsControl(chars[0]) && !IsModifierKeyPressed() && !keyHandled && e.Key != Windows.System.VirtualKey.Space)
            {
                // Pressing the same letter again keeps the buffer at one character, so "d", "d"
                // steps through rows starting with d instead of searching for "dd".
                if (_listViewSearchText.Length == 1 && _listViewSearchText[0] == chars[0]) {
                    _listViewSearchText = chars[0].ToString();
                } else
                {
                    _listViewSearchText += chars[0];
                }
                // The first character of a burst starts a timer that empties the buffer two
                // seconds later, however many characters follow.
                if (_listViewSearchText.Length <= 1)
                {
                    var timer = new DispatcherTimer()
                    {
                        Interval = TimeSpan.FromSeconds(2) // Set the interval
                    };
                    timer.Tick += (s, args) =>
                    {
                        timer.Stop();
                        _listViewSearchText = "";
                    };
                    timer.Start();
                }
                SelectNextListViewItemByName(_listViewSearchText);
            }
        }
        // Space opens the preview window with true, where the preview button passes false.
        if (e.Key == Windows.System.VirtualKey.Space)
        {
            Cydenia.Model.Globals.App.MainWindow.ShowPreviewWindow(true);
        }
    }

    /// <summary>
    /// Shows "date added" only for clips and "type" only for other tabs, then checks each radio
    /// item whose Tag equals the enum name of the tab's current sort key or order.
    /// </summary>
    private void SortMenu_Opening(object sender, object e)
    {
        var menu = (MenuFlyout)sender;
        if (menu == null)
        {
            return;

        }
        bool clips = ViewModel.Tab.Type == TabType.ClipboardTab;
        SortByDateAddedItem.Visibility = clips ? Visibility.Visible : Visibility.Collapsed;
        SortByTypeItem.Visibility = clips ? Visibility.Collapsed : Visibility.Visible;

        foreach (var menuItem in menu.Items)
        {
            if (menuItem is RadioMenuFlyoutItem item)
            {
                var tag = item.Tag as string;
                if (item.GroupName == "SortBy")
                {
                    if (ViewModel.Tab.SortBy.ToString() == tag)
                        item.IsChecked = true;
                    else
                        item.IsChecked = false;
                }
                if (item.GroupName == "SortOrder")
                {
                    if (ViewModel.Tab.SortOrder.ToString() == tag)
                        item.IsChecked = true;
                    else
                        item.IsChecked = false;
                }
            }
        }
    }

	/// <summary>
	/// The Tag is parsed as a SortBy name, so the menu's tags must match the enum. Picking the
	/// current key again does nothing, unless the tag is Toggle.
	/// </summary>
	private void SortBy_Click(object sender, RoutedEventArgs e)
	{
        if (sender is MenuFlyoutItem)
        {
            var tag = Enum.Parse<SortBy>((string)((MenuFlyoutItem)sender).Tag);
            bool force = false;
            // Toggle calls ResetSortOrder, keeps the current key and forces the branch below, so
            // that key's default direction is applied and the list is reloaded.
            if (tag == SortBy.Toggle)
            {
                ViewModel.Tab.ResetSortOrder();
                tag = ViewModel.Tab.SortBy;
                force = true;
            }
            if (ViewModel.Tab.SortBy != tag || force)
            {
                // A newly chosen key gets its default direction: names, addresses and types
                // ascending; dates and size descending.
                switch (tag)
                {
                    case SortBy.Name:
                    case SortBy.Address:
                    case SortBy.Type:
                        ViewModel.Tab.SortOrder = SortOrder.Ascending;
                        break;
                    case SortBy.DateModified:
                    case SortBy.DateAccessed:
                    case SortBy.DateAdded:
                    case SortBy.Size:
                        ViewModel.Tab.SortOrder = SortOrder.Descending;
                        break;
                }
                ViewModel.Tab.SortBy = tag;
                ViewModel.Tab.Modified = true;
                RefreshList(true, true);
            }
        }
	}

    /// <summary>
    /// Applies the chosen direction only when it differs, then marks the tab modified and reloads.
    /// </summary>
    private void SortOrder_Click(object sender, RoutedEventArgs e)
    {
        if (sender is RadioMenuFlyoutItem)
        {
            var tag = Enum.Parse<SortOrder>((string)((RadioMenuFlyoutItem)sender).Tag);
            if (ViewModel.Tab.SortOrder != tag)
            {
                ViewModel.Tab.SortOrder = tag;
                ViewModel.Tab.Modified = true;
                RefreshList(true, true);
            }
        }
    }

    /// <summary>
    /// Names the hidden and system toggles after what the tab lists and hides the system toggle for
    /// folder and browse tabs. The clipboard tab leaves the items as they are.
    /// </summary>
    private void MoreMenu_Opening(object sender, object e)
    {
        var menu = (MenuFlyout)sender;
        if (menu == null)
        {
            return;

        }
        foreach (var menuItem in menu.Items)
        {
            // ToggleMenuFlyoutItem derives from MenuFlyoutItem, so the toggles are matched here
            // too.
            if (menuItem is MenuFlyoutItem item)
            {
                var tag = item.Tag as string;
                switch (ViewModel.Tab.Type)
                {
                    case TabType.FilesTab:
                        if (tag == "ShowHidden")
                            item.Text = ("MenuItem_ShowHiddenFiles").GetResourceString();
                        if (tag == "ShowSystem")
                            item.Text = ("MenuItem_ShowSystemFiles").GetResourceString();
                        break;
                    case TabType.FoldersTab:
                        if (tag == "ShowHidden")
                            item.Text = ("MenuItem_ShowHiddenFolders").GetResourceString();
                        if (tag == "ShowSystem")
                            item.Visibility = Visibility.Collapsed;
                        break;
                    case TabType.BrowseTab:
                        if (tag == "ShowHidden")
                            item.Text = ("MenuItem_ShowHiddenFilesFolders").GetResourceString();
                        if (tag == "ShowSystem")
                            item.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Async void: the dialog is shown without the caller waiting for it.
    /// </summary>
    private async void ShowMessage(string msg, string title)
    {
        await Cydenia.Dialogs.MessageBox.Show(msg, title, Cydenia.Dialogs.MessageBoxType.Ok, this);
    }

    /// <summary>
    /// Reacts to the host's page and window events. Selecting the page reloads only when a refresh
    /// is pending, then focuses the search box and updates the toolbar.
    /// </summary>
    public void OnAppEvent(AppEvent appEvent)
    {
        switch (appEvent)
        {
            case AppEvent.PageSelected:
                if (this.ViewModel.RefreshPending)
                {
                    RefreshList(true, true);
                }
                SearchControl.FocusDelayed();
                UpdateUIOnRefresh();
                break;
            // Leaving the page removes any number labels so that none are left over when it is
            // shown again.
            case AppEvent.PageDeselected:
                ResetOpenShortcutText();
                break;
            case AppEvent.AppWindowHidden:
				// With the setting on (the default is true), hiding the window clears the search
				// text, except when a preview window exists and shows itself automatically.
				if (_dataService.SettingsRepository.GetSetting("generalClearKeywordsOnClose", true))
				{
                    if (Cydenia.Model.Globals.App.MainWindow.PreviewWindow == null || !Cydenia.Model.Globals.App.MainWindow.PreviewWindow.AutoShow)
					{	
                        SetSearchText("");
					}
				}
                break;
        }
    }

    private void RefreshButton_Click(object sender, RoutedEventArgs e)
    {
        RefreshList(true, true);
    }

    /// <summary>
    /// Browse tab only. It inserts a placeholder row after the selection (at index 0 when nothing
    /// is selected) and starts a rename on it; the folder is created on disk only when EndRename
    /// commits.
    /// </summary>
    private void NewFolderButton_Click(object sender, RoutedEventArgs e)
    {
        if (ViewModel.Tab.Type != TabType.BrowseTab)
            return;

        // Looks up the id of the folder that contains the browsed address, for the placeholder's
        // FolderId.
        long folderId = _dataService.FilesRepository.LookupContainingFolder(ViewModel.Tab.Address);
        var index = FilesListView.SelectedIndex;
        index++;

        string folderName = "Title_NewFolder".GetResourceString(); 
        string baseFolderName = folderName;
        string path = Path.Combine(ViewModel.Tab.Address, folderName);
        try
        {
            int count = 1;
            // Tries the base name, then "base (2)" up to "base (25)". Past that it falls back to
            // the base name even though it exists. Exceptions from the probe are ignored and the
            // last name tried is kept.
            while (System.IO.Directory.Exists(path))
            {
                count++;
                if (count > 25)
                {
                    folderName = baseFolderName;
                    path = Path.Combine(ViewModel.Tab.Address, ("Title_NewFolder").GetResourceString());
                    break;
                }
                folderName = string.Format("{0} ({1})", baseFolderName, count);
                path = Path.Combine(ViewModel.Tab.Address, folderName);
            }
        }
        catch (Exception)
        {

        }
        // The placeholder keeps the default Id, so RunCommandFromListView's access marking, which
        // needs a positive Id, passes it by.
        var resource = new Resource()
        {
            Name = folderName,
            Address = path,
            FolderId = folderId,
            AccessedOn = DateTime.UtcNow,
            AddedOn = DateTime.UtcNow,
            UpdatedOn = DateTime.UtcNow,
            ModifiedOn = DateTime.UtcNow,
            Category = ResourceCategory.Files,
            Folder = true,
            Recent = true,
            UsageCount = 1,
            Type = ResourceType.FolderType,
            Source = ResourceSource.UserSource,
        };

        var viewModel = new Cydenia.ViewModel.ResourceItemViewModel(resource, true);
        ViewModel.Resources.Insert(index, viewModel);
        FilesListView.SelectedIndex = index;

        // The 100 ms delay gives the list time to create the new row's container, which
        // BeginRename needs; without it BeginRename finds no container and returns.
        var timer = new DispatcherTimer()
        {
            Interval = TimeSpan.FromMilliseconds(100) // Set the interval
        };
        timer.Tick += (s, args) =>
        {
            timer.Stop();
            BeginRename(NameEditMode.NewFolder);
        };
        timer.Start();
    }

    /// <summary>
    /// Only one row shows its hover buttons at a time: the previous row is turned off first.
    /// Passing null turns all off.
    /// </summary>
    private void ShowListViewItemIcons(Cydenia.ViewModel.ResourceItemViewModel? viewModel, bool hovered)
    {
        if (_lastIconItem != null)
        {
            _lastIconItem.ItemSelected = false;
        }
        if (viewModel != null)
        {
            viewModel.ItemSelected = hovered;
        }
        _lastIconItem = viewModel;
    }

    private void ResourceListViewItem_PointerEntered(object sender, PointerRoutedEventArgs e)
    {
        var viewModel = (sender as FrameworkElement)?.DataContext as Cydenia.ViewModel.ResourceItemViewModel;
        if (viewModel == null)
        {
            return;
        }
        ShowListViewItemIcons(viewModel, true);
    }

    private void ResourceListViewItem_PointerExited(object sender, PointerRoutedEventArgs e)
    {
        ShowListViewItemIcons(null, false);
    }

    /// <summary>
    /// Makes a row's button act on its own row without breaking a multi-selection it belongs to.
    /// Clicking delete on one of three selected rows deletes all three; on an unselected row, the
    /// selection becomes just that row.
    /// </summary>
    private void SelectListViewItemFromButton(object sender)
    {
        var viewModel = (sender as FrameworkElement)?.DataContext as Cydenia.ViewModel.ResourceItemViewModel;
        if (viewModel == null)
        {
            return;
        }
        if (FilesListView.SelectedItems.Count <= 1 || FilesListView.SelectedItems.Contains(viewModel) == false)
        {
            if (FilesListView.SelectedItem != viewModel)
                FilesListView.SelectedItem = viewModel;
        }
    }

    private void PreviewItemButton_Click(object sender, RoutedEventArgs e)
    {
        SelectListViewItemFromButton(sender);
        Cydenia.Model.Globals.App.MainWindow.ShowPreviewWindow(false);
    }

    private async void ExploreHereItemButton_Click(object sender, RoutedEventArgs e)
    {
        SelectListViewItemFromButton(sender);
        await RunCommandFromListView(ResourceCommand.ExploreHereCommand, null);

    }

    private async void DeleteItemButton_Click(object sender, RoutedEventArgs e)
    {
        SelectListViewItemFromButton(sender);
        await RunDeleteCommand();
    }

    /// <summary>
    /// The note pane works on the browsed items stored in DataService, so they are stored before it
    /// opens.
    /// </summary>
    private void NoteItemButton_Click(object sender, RoutedEventArgs e)
    {
        SelectListViewItemFromButton(sender);
        _dataService.StoreBrowsedItems(GetSelectedItems());
        Cydenia.Model.Globals.App.MainWindow.ShowNotePane(true, true);
    }

    /// <summary>
    /// In paste-clip mode, invoking a pinned clip pastes it into the previous app; otherwise the
    /// pinned item is opened.
    /// </summary>
    private async void PinnedResourceItemsView_ItemInvoked(Microsoft.UI.Xaml.Controls.ItemsView sender, Microsoft.UI.Xaml.Controls.ItemsViewItemInvokedEventArgs args)
    {
        var resource = args.InvokedItem as Cydenia.ViewModel.ResourceItemViewModel;
        if (resource == null)
        {
            return;
        }
        if (ViewModel.Tab.Type == TabType.ClipboardTab && Cydenia.Model.Globals.App.MainWindow.PasteClipMode)
        {
            await PasteClipToPreviousApp(new List<Cydenia.ViewModel.ResourceItemViewModel>() { resource });
            return;
        }

        await RunCommandOnResource(ResourceCommand.OpenCommand, resource);
    }

    /// <summary>
    /// Saves the visible range and the selected address before the list is cleared. The last index
    /// is stored one less when above 0: rows 10 to 20 are saved as 10 to 19.
    /// </summary>
    private void SaveListViewItemPosition()
    {
        var itemsPanel = (FilesListView.ItemsPanelRoot as ItemsStackPanel);
        if (itemsPanel == null)
            return;

        _firstVisibleIndex = itemsPanel.FirstVisibleIndex;
        _lastVisibleIndex = itemsPanel.LastVisibleIndex > 0 ? itemsPanel.LastVisibleIndex - 1 : itemsPanel.LastVisibleIndex;

        if (FilesListView.SelectedItem != null)
        {
            _lastSelectedAddress = ((Cydenia.ViewModel.ResourceItemViewModel)FilesListView.SelectedItem).Address;
        }
    }
    /// <summary>
    /// Scrolls the saved last row back into view, then reselects the first row in the saved range
    /// whose address matches; an item that has moved outside the range is not reselected.
    /// </summary>
    private void RestoreListViewItemPosition()
    {
        if (_lastVisibleIndex < 0)
            return;
        if (_lastVisibleIndex >= FilesListView.Items.Count)
            return;

        var item = FilesListView.Items[_lastVisibleIndex] as Cydenia.ViewModel.ResourceItemViewModel;
        if (item != null)
        {
            FilesListView.ScrollIntoView(item);
        }
        for (int i = _firstVisibleIndex; i <= _lastVisibleIndex; i++)
        {
            item = FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel;
            if (item != null && item.Address == _lastSelectedAddress)
            {
                FilesListView.SelectedItem = item;
                break;
            }
        }
        // Resetting the range also ends any shortcut labelling; the labelled view models have been
        // replaced by the refresh anyway.
        _lastVisibleIndex = -1;
        _firstVisibleIndex = -1;
    }

    /// <summary>
    /// Tells the main window this page is live. Page_Unloaded undoes this and stops the x:Bind
    /// tracking.
    /// </summary>
    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        Cydenia.Model.Globals.App.MainWindow.PageLoaded(this);
    }

    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
        Bindings?.StopTracking();
        Cydenia.Model.Globals.App.MainWindow.PageUnloaded(this);
    }

    /// <summary>
    /// Binds the list once, before load, to the collection RefreshList refills in place; ViewModel
    /// must already be set.
    /// </summary>
    private void RootGrid_Loading(FrameworkElement sender, object args)
    {
        FilesListView.ItemsSource = ViewModel.Resources;
    }

    private void RootGrid_Loaded(object sender, RoutedEventArgs e)
    {
        // The pinned items view builds its repeater with its template, so the repeater can be
        // joined only now, before the first list is loaded into it.
        if (PinnedResourceItemsView.ScrollView?.Content is ItemsRepeater repeater)
        {
            // Removing before adding keeps a single subscription when the grid loads more than
            // once.
            repeater.ElementPrepared -= PinnedRepeater_ElementPrepared;
            repeater.ElementPrepared += PinnedRepeater_ElementPrepared;
        }
        // The lists are loaded on the first load only; later a refresh follows a change or the
        // page being selected.
        if (PinnedResourceItemsView.ItemsSource == null)
        {
            RefreshList(true, true);
            UpdateUIOnRefresh();
        }
    }

    /// <summary>
    /// Drag and drop may leave temporary files behind; the service removes them when the grid
    /// unloads.
    /// </summary>
    private void RootGrid_Unloaded(object sender, RoutedEventArgs e)
    {
        _resourceService.CleanupDragDropTempFiles();
    }

    private void RootGrid_GotFocus(object sender, RoutedEventArgs e)
    {
        // The number labels belong to the list; focus moving elsewhere clears them.
        if (e.OriginalSource is not ListViewItem && !string.IsNullOrEmpty(OpenShortcutKeyed))
        {
            ResetOpenShortcutText();
        }
    }

    /// <summary>
    /// F5 reloads anywhere on the page. F2 renames and Delete deletes only while a row has focus,
    /// and F2 not for clips. Any other key is passed on unhandled.
    /// </summary>
    private async void KeyboardAccelerator_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        bool inList = FocusManager.GetFocusedElement(XamlRoot) is ListViewItem;
        args.Handled = true;
        switch (sender.Key)
        {
            case Windows.System.VirtualKey.F5:
                RefreshList(true, true);
                break;
            case Windows.System.VirtualKey.F2 when inList && ViewModel.Tab.Type != TabType.ClipboardTab:
                BeginRename(NameEditMode.Rename);
                break;
            case Windows.System.VirtualKey.Delete when inList:
                await RunDeleteCommand();
                break;
            default:
                args.Handled = false;
                break;
        }
    }

    private void FilesListView_ProcessKeyboardAccelerators(UIElement sender, ProcessKeyboardAcceleratorEventArgs args)
    {
        // While a name is edited, keys such as Delete and F2 belong to the text box.
        if (_nameEditMode != NameEditMode.None)
        {
            args.Handled = true;
        }
    }

    /// <summary>
    /// Loads the tab's resources for the current search text (null treated as empty) and refills
    /// the bound collection in place, so the list's ItemsSource never changes. Position is saved
    /// before the clear and restored after the fill.
    /// </summary>
    private void RefreshList(bool keepPosition, bool refreshPinned)
    {
        if (keepPosition)
        {
            SaveListViewItemPosition();
        }
        var browsing = ViewModel.Tab.Type == TabType.BrowseTab;
        // A null result from the lookup becomes an empty list, so the page shows zero items rather
        // than failing.
        var resources = _dataService.LookupResources(ViewModel.Tab, SearchControl.GetSearchText() ?? "") ?? [];
        ViewModel.Resources.Clear();
        foreach (var item in Cydenia.ViewModel.ResourceItemViewModel.CreateFromResources(resources, browsing))
        {
            ViewModel.Resources.Add(item);
        }
        if (refreshPinned)
        {
            // The browse tab lists one folder and has no pinned items.
            var pinned = browsing ? null : _dataService.LookupResources(ViewModel.Tab, AppConstants.PINNED_TAG_NAME);
            PinnedResourceItemsView.ItemsSource = Cydenia.ViewModel.ResourceItemViewModel.CreateFromResources(pinned ?? [], false);
            // The pinned panel shows only when at least one pinned item came back.
            PinnedPanel.Visibility = pinned?.Any() == true ? Visibility.Visible : Visibility.Collapsed;
        }
        ViewModel.RefreshPending = false;
        if (keepPosition)
        {
            RestoreListViewItemPosition();
        }
        // The count status is raised after every refresh, including an empty one.
        StatusChanged?.Invoke(this, new StatusChangedEventArgs { CountStatusMessage = string.Format("Status_ItemsCount".GetResourceString(), ViewModel.Resources.Count) });
    }

    /// <summary>
    /// Brings the toolbar and menus in line with the tab type and settings: the breadcrumb, the
    /// More button, item-click pasting, the monitor icon and the hidden/system toggles.
    /// </summary>
    private void UpdateUIOnRefresh()
    {
        var type = ViewModel.Tab.Type;
        if (type == TabType.BrowseTab)
        {
            // The folder shown first starts the history.
            FolderBreadcrumbControl.Update(ViewModel.Tab.Address, addToFolderHistory: FolderBreadcrumbControl.Folders.Count == 0);
        }
        MoreButton.Visibility = type == TabType.ClipboardTab ? Visibility.Collapsed : Visibility.Visible;
        // In paste-clip mode a click on a clip pastes it, as invoking a pinned clip does.
        FilesListView.IsItemClickEnabled = type == TabType.ClipboardTab && Cydenia.Model.Globals.App.MainWindow.PasteClipMode;
        UpdateMonitorToggleIcon();

        // The More menu's toggles show whether hidden and system items are indexed.
        _dataService.SettingsService.GetIndexingStandardFilesExcluded(out int files);
        _dataService.SettingsService.GetIndexingStandardFoldersExcluded(out int folders);
        // The browse tab (and any type other than files or folders) combines both masks with AND,
        // so a toggle stays checked when either files or folders include that kind. Example: files
        // exclude Hidden and folders do not, giving no Hidden bit, so "show hidden" is checked.
        int excluded = type == TabType.FilesTab ? files : type == TabType.FoldersTab ? folders : files & folders;
        foreach (var item in MoreMenu.Items.OfType<ToggleMenuFlyoutItem>())
        {
            // Any tag other than "ShowHidden" is read as the system toggle.
            var flag = (string)item.Tag == "ShowHidden" ? (int)StandardFoldersSet.Hidden : (int)StandardFoldersSet.System;
            item.IsChecked = (excluded & flag) == 0;
        }
    }

    /// <summary>
    /// Icon and tooltip follow the service's current state: the tooltip offers pausing while
    /// monitoring and resuming while paused.
    /// </summary>
    private void UpdateMonitorToggleIcon()
    {
        bool monitoring = _dataService.ClipsService.IsMonitoring;
        MonitorToggleIcon.Glyph = monitoring ? "\uE769" : "\uE768";
        ToolTipService.SetToolTip(MonitorToggleButton, (monitoring ? "Tooltip_PauseMonitoring" : "Tooltip_ResumeMonitoring").GetResourceString());
    }

    private void MoreMenuItem_Click(object sender, RoutedEventArgs e)
    {
        // Showing hidden or system items means no longer excluding them from the index, for files,
        // folders or both as the tab lists them.
        var item = (ToggleMenuFlyoutItem)sender;
        // Checked clears the flag from the exclusion mask and unchecked sets it. With files
        // excluding Hidden and System, checking "show hidden" leaves System alone.
        var flag = (string)item.Tag == "ShowHidden" ? (int)StandardFoldersSet.Hidden : (int)StandardFoldersSet.System;
        var type = ViewModel.Tab.Type;
        // The files mask is changed for every tab except folders, and the folders mask for every
        // tab except files, so the browse tab changes both.
        if (type != TabType.FoldersTab)
        {
            _dataService.SettingsService.GetIndexingStandardFilesExcluded(out int files);
            _dataService.SettingsService.SetIndexingStandardFilesExcluded(item.IsChecked ? files & ~flag : files | flag);
        }
        if (type != TabType.FilesTab)
        {
            _dataService.SettingsService.GetIndexingStandardFoldersExcluded(out int folders);
            _dataService.SettingsService.SetIndexingStandardFoldersExcluded(item.IsChecked ? folders & ~flag : folders | flag);
        }
        RefreshList(true, true);
    }

    private void SetSearchText(string text)
    {
        SearchControl.SetSearchText(text);
    }

    private bool IsOpenShortcutKeyedValid()
    {
        return GetOpenShortcutIndex() >= 0;
    }

    /// <summary>
    /// The list index that the typed number stands for, or -1 when the number is missing or
    /// outside the labelled range.
    /// </summary>
    private int GetOpenShortcutIndex()
    {
        if (string.IsNullOrEmpty(OpenShortcutKeyed) || !OpenShortcutKeyed.StartsWith(AppConstants.OPEN_SHORTCUT_PREFIX)
            || !int.TryParse(OpenShortcutKeyed.Substring(AppConstants.OPEN_SHORTCUT_PREFIX.Length), out int number))
        {
            return -1;
        }
        int index = _firstVisibleIndex + number - 1;
        return number >= 1 && _firstVisibleIndex >= 0 && index <= _lastVisibleIndex && index < FilesListView.Items.Count ? index : -1;
    }

    /// <summary>
    /// Selected rows in the order the list reports them; an empty list when nothing is selected.
    /// </summary>
    private List<Cydenia.ViewModel.ResourceItemViewModel> GetSelectedItems()
    {
        return FilesListView.SelectedItems.Cast<Cydenia.ViewModel.ResourceItemViewModel>().ToList();
    }

    /// <summary>
    /// Runs a command on the given items; with none given, on the item picked by the typed open
    /// shortcut, or else on the selection.
    /// </summary>
    private async Task<bool> RunCommandFromListView(ResourceCommand command, List<Cydenia.ViewModel.ResourceItemViewModel>? items)
    {
        int shortcutIndex = GetOpenShortcutIndex();
        // Passing null lets a valid typed shortcut win over the selection, so the labelled row
        // opens even when another row is selected.
        items ??= shortcutIndex >= 0 ? [(Cydenia.ViewModel.ResourceItemViewModel)FilesListView.Items[shortcutIndex]] : GetSelectedItems();
        if (items.Count == 0)
        {
            return false;
        }
        var first = items[0];
        if (first.IsClipboard && command == ResourceCommand.OpenCommand && Cydenia.Model.Globals.App.MainWindow.PasteClipMode)
        {
            await PasteClipToPreviousApp(items);
            return true;
        }
        if (first.IsClipboard && (command == ResourceCommand.OpenCommand || command == ResourceCommand.CopyCommand))
        {
            // Opening or copying a clip only loads the first clip onto the clipboard; the result
            // is the load's success.
            return _dataService.ClipsService.LoadClipToClipboard(first.Resource);
        }
        // Opening a folder in the browse tab goes into it.
        if (command == ResourceCommand.OpenCommand && first.Resource.Folder && ViewModel.Tab.Type == TabType.BrowseTab)
        {
            // Navigation goes through the breadcrumb, which is asked to raise its event and add
            // the folder to history.
            FolderBreadcrumbControl.Update(first.Address, raiseEvent: true, addToFolderHistory: true);
            return true;
        }
        var resources = items.Select(it => it.Resource).ToList();
        bool ret = await _resourceService.RunCommand(command, resources, null);
        if (ret && command == ResourceCommand.OpenCommand)
        {
            // After a successful open, only resources with a positive Id are marked as accessed.
            foreach (var r in resources.Where(r => r.Id > 0))
            {
                _dataService.FilesRepository.MarkFileFolderAsAccessed(r);
            }
        }
        return ret;
    }

    private Task<bool> RunCommandOnResource(ResourceCommand command, Cydenia.ViewModel.ResourceItemViewModel item)
    {
        return RunCommandFromListView(command, [item]);
    }

    /// <summary>
    /// Clips are deleted from the clips file after a confirmation; files and folders go to the
    /// recycle bin through the shell, which asks itself, and those gone are dropped from the data.
    /// </summary>
    private async Task RunDeleteCommand()
    {
        var items = GetSelectedItems();
        if (items.Count == 0)
        {
            return;
        }
        var resources = items.Select(it => it.Resource).ToList();
        if (items[0].IsClipboard)
        {
            if (await Cydenia.Dialogs.MessageBox.Show(string.Format("Message_DeleteClips".GetResourceString(), items.Count), "Title_Delete".GetResourceString(),
                    Cydenia.Dialogs.MessageBoxType.YesNo, this) != Cydenia.Dialogs.MessageBoxResult.Yes)
            {
                return;
            }
        }
        else if (!await _resourceService.RunCommand(ResourceCommand.DeleteCommand, resources, null))
        {
            return;
        }
        // Clips are always dropped from the data, other items only when neither a file nor a
        // folder remains at their address. Items the shell did not delete keep their data.
        foreach (var r in resources.Where(r => r.Category == ResourceCategory.Clipboard || (!File.Exists(r.Address) && !Directory.Exists(r.Address))))
        {
            _dataService.DeleteResource(r);
        }
        RefreshList(true, true);
    }

    /// <summary>
    /// Only the first item is pasted. It is sent to the previous app only after it has been loaded
    /// onto the clipboard.
    /// </summary>
    private async Task PasteClipToPreviousApp(List<Cydenia.ViewModel.ResourceItemViewModel> items)
    {
        if (_dataService.ClipsService.LoadClipToClipboard(items[0].Resource))
        {
            Cydenia.Model.Globals.App.MainWindow.PasteToPreviousApp();
        }
    }

    /// <summary>
    /// Needs the selected row's container to be realized, and finds the text box as "c37" and the
    /// element it covers as "c38" in the row template. If either lookup fails, the mode is not set
    /// and no edit starts.
    /// </summary>
    private void BeginRename(NameEditMode mode)
    {
        if (FilesListView.ContainerFromItem(FilesListView.SelectedItem) is not ListViewItem { ContentTemplateRoot: FrameworkElement root }
            || root.FindName("c37") is not TextBox textBox)
        {
            return;
        }
        _nameEditMode = mode;
        ((UIElement)root.FindName("c38")).Visibility = Visibility.Collapsed;
        textBox.Visibility = Visibility.Visible;
        textBox.Focus(FocusState.Programmatic);
        textBox.SelectAll();
    }

    /// <summary>
    /// Enter commits and Escape cancels; marking the key handled keeps the list from acting on it.
    /// </summary>
    private void RenameTextBox_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == Windows.System.VirtualKey.Enter || e.Key == Windows.System.VirtualKey.Escape)
        {
            e.Handled = true;
            EndRename((TextBox)sender, e.Key == Windows.System.VirtualKey.Enter);
        }
    }

    /// <summary>
    /// Losing focus commits, so clicking elsewhere keeps the typed name.
    /// </summary>
    private void RenameTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        EndRename((TextBox)sender, true);
    }

    /// <summary>
    /// A new folder is created on disk only here, under the name typed; a cancelled one just
    /// leaves the list. A rename goes through the shell, then the data.
    /// </summary>
    private async void EndRename(TextBox textBox, bool commit)
    {
        // The mode is read and cleared first, so the LostFocus that follows Enter (the box is
        // hidden) finds None and returns.
        var mode = _nameEditMode;
        if (mode == NameEditMode.None)
        {
            return;
        }
        _nameEditMode = NameEditMode.None;
        textBox.Visibility = Visibility.Collapsed;
        ((UIElement)textBox.FindName("c38")).Visibility = Visibility.Visible;
        var item = (Cydenia.ViewModel.ResourceItemViewModel)textBox.DataContext;
        string name = textBox.Text.Trim();
        // The new address is the item's parent folder plus the trimmed name. The trailing
        // backslash is trimmed first so a folder address such as C:\A\B\ yields the parent C:\A,
        // not C:\A\B.
        string address = Path.Combine(Path.GetDirectoryName(item.Address.TrimEnd('\\')) ?? "", name);
        if (mode == NameEditMode.NewFolder)
        {
            // A new folder is created only for a non-empty committed name; the refresh that
            // follows either way removes the placeholder or shows the real folder.
            if (commit && name.Length > 0)
            {
                Directory.CreateDirectory(address);
            }
            RefreshList(true, true);
            return;
        }
        // An unchanged, empty or cancelled name renames nothing and falls through to restore the
        // text box.
        if (commit && name.Length > 0 && name != item.Name)
        {
            var to = (Resource)item.Resource.Clone();
            to.Name = name;
            to.Address = address;
            // The shell rename runs first; only if it succeeds are the data and the row's name and
            // address updated in place, without a refresh.
            if (await _resourceService.RunCommand(ResourceCommand.RenameCommand, [item.Resource], [to]))
            {
                _dataService.FilesService.RenameFileFolder(item.Resource, to);
                item.Name = name;
                item.Address = address;
                return;
            }
        }
        textBox.Text = item.Name;
    }

    /// <summary>
    /// Reports the full selection to listeners and keeps the primary item in LastSelectedItem.
    /// </summary>
    private void FilesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        LastSelectedItem = FilesListView.SelectedItem as Cydenia.ViewModel.ResourceItemViewModel;
        ListViewItemSelectionChanged?.Invoke(this, new ListViewItemSelectionChangedEventArgs { SelectedItems = GetSelectedItems() });
    }

    /// <summary>
    /// Opens only when the tap landed on a row's content and no name is being edited.
    /// </summary>
    private async void FilesListView_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        if (_nameEditMode == NameEditMode.None && (e.OriginalSource as FrameworkElement)?.DataContext is Cydenia.ViewModel.ResourceItemViewModel)
        {
            await RunCommandFromListView(ResourceCommand.OpenCommand, null);
        }
    }

    /// <summary>
    /// Fires only in paste-clip mode on the clipboard tab, the only case UpdateUIOnRefresh enables
    /// item clicks.
    /// </summary>
    private async void FilesListView_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (e.ClickedItem is Cydenia.ViewModel.ResourceItemViewModel item)
        {
            await RunCommandOnResource(ResourceCommand.OpenCommand, item);
        }
    }

    /// <summary>
    /// Selects the tapped row the way a row button does, keeping a multi-selection it belongs to,
    /// and opens the menu at the pointer.
    /// </summary>
    private void FilesListView_RightTapped(object sender, RightTappedRoutedEventArgs e)
    {
        if ((e.OriginalSource as FrameworkElement)?.DataContext is Cydenia.ViewModel.ResourceItemViewModel)
        {
            SelectListViewItemFromButton(e.OriginalSource);
            ResourceItemContextMenu.ShowAt(FilesListView, new Microsoft.UI.Xaml.Controls.Primitives.FlyoutShowOptions { Position = e.GetPosition(FilesListView) });
            e.Handled = true;
        }
    }

    /// <summary>
    /// For clips, hides entries needing a shell verb or a place on disk. "New folder" shows only in
    /// the browse tab.
    /// </summary>
    private void ResourceMenuFlyout_Opening(object sender, object e)
    {
        _activeListView = FilesListView;
        var type = ViewModel.Tab.Type;
        var items = GetSelectedItems();
        foreach (var item in ResourceItemContextMenu.Items.OfType<MenuFlyoutItem>())
        {
            var tag = (string)item.Tag;
            // Clips have no shell verbs and no place on disk; a new folder only exists in the
            // browse tab.
            bool shown = type != TabType.ClipboardTab || tag is not ("OpenWithCommand" or "CommandPromptHereCommand" or "CutCommand" or "PasteCommand"
                or "CopyAddressCommand" or "RenameCommand" or "PropertiesCommand");
            item.Visibility = shown && (tag != "NewFolder" || type == TabType.BrowseTab) ? Visibility.Visible : Visibility.Collapsed;
        }
        ExploreHereMenuItem.Visibility = type == TabType.ClipboardTab ? Visibility.Collapsed : Visibility.Visible;
        var pin = ResourceItemContextMenu.Items.OfType<MenuFlyoutItem>().First(it => (string)it.Tag == "Pin");
        // Reads "Pin" when any selected item is unpinned and "Unpin" when all are pinned, the same
        // rule TogglePinned applies.
        pin.Text = (items.Any(it => !it.Resource.Pinned) ? "MenuItem_Pin" : "MenuItem_Unpin").GetResourceString();
    }

    /// <summary>
    /// Hover buttons are turned off while the menu is open.
    /// </summary>
    private void ResourceMenuFlyout_Opened(object sender, object e)
    {
        ShowListViewItemIcons(null, false);
    }

    /// <summary>
    /// Gives focus back to the selected row so keyboard use continues in the list.
    /// </summary>
    private void ResourceMenuFlyout_Closed(object sender, object e)
    {
        (FilesListView.ContainerFromItem(FilesListView.SelectedItem) as ListViewItem)?.Focus(FocusState.Programmatic);
    }

    /// <summary>
    /// Acts on the selection taken when the entry is clicked. Tags not handled here are parsed as
    /// ResourceCommand names, so they must match the enum.
    /// </summary>
    private async void ResourceContextMenu_Item_Click(object sender, RoutedEventArgs e)
    {
        var tag = (string)((MenuFlyoutItem)sender).Tag;
        var items = GetSelectedItems();
        switch (tag)
        {
            case "Preview":
                Cydenia.Model.Globals.App.MainWindow.ShowPreviewWindow(false);
                break;
            case "Pin":
                await TogglePinned(items);
                break;
            case "Tags":
                await EditTags(items);
                break;
            case "Note":
                _dataService.StoreBrowsedItems(items);
                Cydenia.Model.Globals.App.MainWindow.ShowNotePane(true, true);
                break;
            case "NewFolder":
                NewFolderButton_Click(sender, e);
                break;
            case "RenameCommand":
                BeginRename(NameEditMode.Rename);
                break;
            case "DeleteCommand":
                await RunDeleteCommand();
                break;
            case "SelectAll":
                FilesListView.SelectAll();
                break;
            case "UnselectAll":
                FilesListView.SelectedItems.Clear();
                break;
            case "InvertSelection":
                // Checks against the snapshot taken before any change, so adding or removing items
                // does not affect later checks.
                foreach (var item in ViewModel.Resources)
                {
                    if (items.Contains(item))
                        FilesListView.SelectedItems.Remove(item);
                    else
                        FilesListView.SelectedItems.Add(item);
                }
                break;
            case "PasteCommand":
                // Pasting into the browsed folder itself when nothing is selected.
                var targets = items.Count > 0 ? items.Select(it => it.Resource) : [new Resource { Address = ViewModel.Tab.Address, Folder = true }];
                // Paste passes no source resources, only targets.
                await _resourceService.RunCommand(ResourceCommand.PasteCommand, null, targets);
                RefreshList(true, true);
                break;
            default:
                await RunCommandFromListView(Enum.Parse<ResourceCommand>(tag), items);
                break;
        }
    }

    /// <summary>
    /// Pins every item when any is unpinned, otherwise unpins them all: one pinned and one unpinned
    /// item end up both pinned. Each change is saved, then the list and pinned strip reload.
    /// </summary>
    private async Task TogglePinned(List<Cydenia.ViewModel.ResourceItemViewModel> items)
    {
        _dataService.StoreBrowsedItems(items);
        bool pin = items.Any(it => !it.Resource.Pinned);
        foreach (var item in items)
        {
            item.Resource.Pinned = pin;
            _dataService.AddUpdatePinned(item.Resource);
        }
        RefreshList(true, true);
    }

    private void PinnedResourceContextMenu_Opening(object sender, object e)
    {
        // Over empty space the menu acts on the pinned item that has focus, if any.
        var index = PinnedResourceItemsView.CurrentItemIndex;
        // When ItemsSource is not a List of view models, no item is found and every entry is
        // disabled.
        var pinned = PinnedResourceItemsView.ItemsSource as List<Cydenia.ViewModel.ResourceItemViewModel>;
        var item = index >= 0 && pinned != null && index < pinned.Count ? pinned[index] : null;
        foreach (var menuItem in ((MenuFlyout)sender).Items)
        {
            menuItem.DataContext = item;
            menuItem.IsEnabled = item != null;
        }
    }

    /// <summary>
    /// Clears the item handed out in Opening so the menu does not hold on to it.
    /// </summary>
    private void PinnedResourceContextMenu_Closed(object sender, object e)
    {
        foreach (var menuItem in ((MenuFlyout)sender).Items)
        {
            menuItem.DataContext = null;
        }
    }

    /// <summary>
    /// The item comes from the DataContext set in PinnedResourceContextMenu_Opening; a disabled or
    /// cleared entry has none and does nothing.
    /// </summary>
    private async void PinnedResourceContextMenu_Item_Click(object sender, RoutedEventArgs e)
    {
        var menuItem = (MenuFlyoutItem)sender;
        if (menuItem.DataContext is not Cydenia.ViewModel.ResourceItemViewModel item)
        {
            return;
        }
        switch ((string)menuItem.Tag)
        {
            case "Pin":
                await TogglePinned([item]);
                break;
            case "Tags":
                await EditTags([item]);
                break;
            case "Note":
                // Raises the selection event with just the pinned item, so the note pane works on
                // it and not on the list selection.
                LastSelectedItem = item;
                ListViewItemSelectionChanged?.Invoke(this, new ListViewItemSelectionChangedEventArgs { SelectedItems = [item] });
                Cydenia.Model.Globals.App.MainWindow.ShowNotePane(true, true);
                break;
            default:
                await RunCommandOnResource(Enum.Parse<ResourceCommand>((string)menuItem.Tag), item);
                break;
        }
    }

    private void FilesListView_DragItemsStarting(object sender, DragItemsStartingEventArgs e)
    {
        // The resources are captured when the drag starts, so changes to the selection during the
        // drag do not alter what is dragged.
        var resources = e.Items.Cast<Cydenia.ViewModel.ResourceItemViewModel>().Select(it => it.Resource).ToList();
        e.Data.RequestedOperation = Windows.ApplicationModel.DataTransfer.DataPackageOperation.Copy | Windows.ApplicationModel.DataTransfer.DataPackageOperation.Move
            | Windows.ApplicationModel.DataTransfer.DataPackageOperation.Link;
        // The data is filled in when a target asks for it, as building it is asynchronous.
        e.Data.SetDataProvider(Windows.ApplicationModel.DataTransfer.StandardDataFormats.StorageItems, async request =>
        {
            // The deferral keeps the request open until the asynchronous packaging is done; data
            // is set only if packaging succeeds.
            var deferral = request.GetDeferral();
            var package = new Windows.ApplicationModel.DataTransfer.DataPackage();
            if (await _resourceService.ResourcesToDataPackage(package, resources, e.Data.RequestedOperation))
            {
                request.SetData(await package.GetView().GetStorageItemsAsync());
            }
            deferral.Complete();
        });
    }

    private void FilesListView_DragStarting(UIElement sender, DragStartingEventArgs args)
    {
        args.AllowedOperations = Windows.ApplicationModel.DataTransfer.DataPackageOperation.Copy | Windows.ApplicationModel.DataTransfer.DataPackageOperation.Move
            | Windows.ApplicationModel.DataTransfer.DataPackageOperation.Link;
    }

    /// <summary>
    /// A move takes the files away from their folder, so only that result reloads the list.
    /// </summary>
    private void FilesListView_DragItemsCompleted(ListViewBase sender, DragItemsCompletedEventArgs args)
    {
        _resourceService.CleanupDragDropTempFiles();
        if (args.DropResult == Windows.ApplicationModel.DataTransfer.DataPackageOperation.Move)
        {
            RefreshList(true, true);
        }
    }

    private void FilesListView_DropCompleted(UIElement sender, DropCompletedEventArgs args)
    {
        _resourceService.CleanupDragDropTempFiles();
    }

    /// <summary>
    /// Entering is handled like moving over, so the accepted operation is right from the first
    /// event.
    /// </summary>
    private void FilesListView_DragEnter(object sender, DragEventArgs e)
    {
        FilesListView_DragOver(sender, e);
    }

    /// <summary>
    /// A dragged tag links to the item under the cursor; files are only added to the list (the drop
    /// hands them to the main window), so they are taken as a copy and the source keeps them.
    /// </summary>
    private void FilesListView_DragOver(object sender, DragEventArgs e)
    {
        // GetPosition(null) gives window coordinates, which is what the hit test in
        // GetResourceItemFromCursorPos expects.
        _dragOverPoint = e.GetPosition(null);
        var item = GetResourceItemFromCursorPos(sender);
        if (Cydenia.Model.Globals.App.AppViewModel.DraggedTag != null)
        {
            e.AcceptedOperation = item != null ? Windows.ApplicationModel.DataTransfer.DataPackageOperation.Link : Windows.ApplicationModel.DataTransfer.DataPackageOperation.None;
        }
        else if (e.DataView.Contains(Windows.ApplicationModel.DataTransfer.StandardDataFormats.StorageItems))
        {
            e.AcceptedOperation = Windows.ApplicationModel.DataTransfer.DataPackageOperation.Copy;
        }
    }

    private void FilesListView_Drop(object sender, DragEventArgs e)
    {
        HandleDrop(sender, e);
    }

    private Cydenia.ViewModel.ResourceItemViewModel? GetResourceItemFromCursorPos(object sender)
    {
        // Takes the first row container under the point; its Content is the row's view model.
        return Microsoft.UI.Xaml.Media.VisualTreeHelper.FindElementsInHostCoordinates(_dragOverPoint, (UIElement)sender)
            .OfType<ListViewItem>().FirstOrDefault()?.Content as Cydenia.ViewModel.ResourceItemViewModel;
    }

    /// <summary>
    /// Alt, or Shift with Ctrl, gives Link; Shift alone gives Move; anything else, Ctrl alone
    /// included, gives Copy.
    /// </summary>
    private static Windows.ApplicationModel.DataTransfer.DataPackageOperation GetOperationFromKeyStates(Windows.ApplicationModel.DataTransfer.DragDrop.DragDropModifiers modifiers)
    {
        var shift = modifiers.HasFlag(Windows.ApplicationModel.DataTransfer.DragDrop.DragDropModifiers.Shift);
        var control = modifiers.HasFlag(Windows.ApplicationModel.DataTransfer.DragDrop.DragDropModifiers.Control);
        if (modifiers.HasFlag(Windows.ApplicationModel.DataTransfer.DragDrop.DragDropModifiers.Alt) || (shift && control))
            return Windows.ApplicationModel.DataTransfer.DataPackageOperation.Link;
        return shift ? Windows.ApplicationModel.DataTransfer.DataPackageOperation.Move : Windows.ApplicationModel.DataTransfer.DataPackageOperation.Copy;
    }

    /// <summary>
    /// A search reloads only the list: the pinned strip does not depend on the search text, and the
    /// old position has no meaning in new results.
    /// </summary>
    private void SearchControl_QuerySubmitted(object? sender, EventArgs e)
    {
        RefreshList(false, false);
    }

    /// <summary>
    /// Down from the search box selects the first row when none is selected and puts keyboard focus
    /// on the selected row.
    /// </summary>
    private void SearchControl_DownKeyPressed(object? sender, EventArgs e)
    {
        if (FilesListView.Items.Count == 0)
        {
            return;
        }
        if (FilesListView.SelectedIndex < 0)
        {
            FilesListView.SelectedIndex = 0;
        }
        (FilesListView.ContainerFromIndex(FilesListView.SelectedIndex) as ListViewItem)?.Focus(FocusState.Keyboard);
    }

    /// <summary>
    /// The open shortcut also works from the search box: Ctrl labels the items and Ctrl with
    /// digits opens one. Other keys stay with the box.
    /// </summary>
    private void SearchControl_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == Windows.System.VirtualKey.Control)
        {
            FilesListView_KeyDown(sender, e);
        }
    }

    /// <summary>
    /// Forwards the Ctrl release, and digits typed while Ctrl is held. A digit typed after Ctrl is
    /// released stays with the box, so the short digit window works only from the list.
    /// </summary>
    private void SearchControl_KeyUp(object sender, KeyRoutedEventArgs e)
    {
        bool digit = (e.Key >= Windows.System.VirtualKey.Number0 && e.Key <= Windows.System.VirtualKey.Number9)
            || (e.Key >= Windows.System.VirtualKey.NumberPad0 && e.Key <= Windows.System.VirtualKey.NumberPad9);
        if (e.Key == Windows.System.VirtualKey.Control || (digit && Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control)))
        {
            FilesListView_KeyUp(sender, e);
        }
    }

    /// <summary>
    /// Hands each prepared pinned element, with its item and index, to JoinTemplate along with a
    /// fixed pair of numbers; the tags repeater below does the same with its own pair.
    /// </summary>
    private void PinnedRepeater_ElementPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
    {
        JoinTemplate(8, 21, (FrameworkElement)args.Element, sender.ItemsSourceView.GetAt(args.Index), args.Index);
    }

    private void TagsRepeater_ElementPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
    {
        JoinTemplate(44, 47, (FrameworkElement)args.Element, sender.ItemsSourceView.GetAt(args.Index), args.Index);
    }

    private void FilesListView_ContainerContentChanging(ListViewBase sender, ContainerContentChangingEventArgs args)
    {
        // Runs once for each item bound to a row, in phase 0 and never for containers going into
        // the recycle queue.
        if (!args.InRecycleQueue && args.Phase == 0 && args.ItemContainer.ContentTemplateRoot is FrameworkElement root)
        {
            JoinTemplate(23, 42, root, args.Item, args.ItemIndex);
        }
    }
}
