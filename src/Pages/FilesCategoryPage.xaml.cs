namespace Cydenia.Pages;

public sealed partial class FilesCategoryPage : Page
{
    NameEditMode _nameEditMode;

    private void MonitorToggleButton_Click(object sender, RoutedEventArgs e)
    {
        // Applies the new state, stores it in settings, then mirrors it into the settings view
        // model so the settings page shows it.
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

    private void FolderBreadcrumbControl_AddressChanged(object? sender, EventArgs e)
    {
        var  control = sender as Cydenia.Controls.FolderBreadcrumbControl;
        if (control != null)
        {
            // Changing the address marks the tab as modified and reloads the list.
            this.ViewModel.Tab.Address = control.Address;
            this.ViewModel.Tab.Modified = true;
            RefreshList(true, true);
        }
    }

    private void SelectNextListViewItemByName(string startsWithText)
    {
        int index = FilesListView.SelectedIndex;
        if (index < 0)
            return;
        var current = FilesListView.SelectedItem as Cydenia.ViewModel.ResourceItemViewModel;
        // A multi-character prefix that still matches the current item keeps the selection. A
        // single character always moves on to the next match.
        if (current != null && startsWithText.Length > 1)
        {
            if (current.Name.StartsWith(startsWithText, true, null))
                return;
        }
        // The search starts after the current item and does not wrap around. With no selection,
        // nothing is searched.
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

    private void ResetOpenShortcutText() 
    {
        OpenShortcutKeyed = "";

        // Labels are cleared only when the saved range still fits inside the current item list,
        // because the list may have shrunk since the labels were set.
        if (_firstVisibleIndex < FilesListView.Items.Count && _lastVisibleIndex < FilesListView.Items.Count && _firstVisibleIndex >= 0 && _lastVisibleIndex >= 0)
        {
            // Clears exactly the range that was labelled when Ctrl was pressed.
            for (int i = _firstVisibleIndex; i <= _lastVisibleIndex; i++)
            {
                (FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel).ShortcutText = null;
            }
        }
    }

    /// <summary>
    /// Control itself is not tested here. Callers test it separately when it matters.
    /// </summary>
    private bool IsOnlyControlKeyPressed()
    {
        return !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Shift) && !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Menu) && !Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.LeftWindows);
    }

    private bool IsModifierKeyPressed()
    {
        return Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Shift) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Menu)
                            || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.LeftWindows) || Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.RightWindows);
    }

    private void FilesListView_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key != Windows.System.VirtualKey.Up)
            return;

        if (_nameEditMode != NameEditMode.None) 
            return;

        if (IsModifierKeyPressed()) 
            return;

        var focusedElement = FocusManager.GetFocusedElement(RootGrid.XamlRoot) as Microsoft.UI.Xaml.Controls.ListViewItem;
        if (focusedElement == null)
            return;
        // Up on the first item moves focus to the search box. Marking the key handled keeps the
        // list from processing it as well.
        if (FilesListView.IndexFromContainer(focusedElement as UIElement) == 0)
        {
            SearchControl.Focus(FocusState.Keyboard);
            e.Handled = true;
        }
    }

    private void FilesListView_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (_nameEditMode != NameEditMode.None)
            return;

        // Pressing Ctrl alone labels each visible item with its position in the view. For example,
        // with visible indexes 10 to 14 the labels are 1 to 5. The first and last visible indexes
        // are saved so the labels can be cleared later.
        if (e.Key == Windows.System.VirtualKey.Control && IsOnlyControlKeyPressed())
        {
            var itemsPanel = (FilesListView.ItemsPanelRoot as ItemsStackPanel);
            if (itemsPanel == null)
                return;

            _firstVisibleIndex = itemsPanel.FirstVisibleIndex;
            _lastVisibleIndex = itemsPanel.LastVisibleIndex;

            if (_firstVisibleIndex >= 0 && _lastVisibleIndex >= _firstVisibleIndex)
            {
                // The loop reads the panel again rather than the saved fields; both hold the same
                // values at this point.
                for (int i = itemsPanel.FirstVisibleIndex; i <= itemsPanel.LastVisibleIndex; i++)
                {
                    (FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel).ShortcutText = $"{i - itemsPanel.FirstVisibleIndex + 1}";


                }
                OpenShortcutKeyed = AppConstants.OPEN_SHORTCUT_TIP;

            }
        }
    }

    private void ShowResourceItemContextMenu()
    {
        var element = FilesListView.ContainerFromIndex(FilesListView.SelectedIndex) as FrameworkElement;
        if (element != null)
        {
            ResourceItemContextMenu.ShowAt(element);
        }
    }

    private async void FilesListView_KeyUp(object sender, KeyRoutedEventArgs e)
    {
        bool keyHandled = false;
        if (_nameEditMode != NameEditMode.None)
            return;

        if (e.Key == Windows.System.VirtualKey.Application)
        {
            ShowResourceItemContextMenu();
        }

        if (e.Key == Windows.System.VirtualKey.Control && IsOnlyControlKeyPressed())
        {
            if (IsOpenShortcutKeyedValid())
            {
                await RunCommandFromListView(ResourceCommand.OpenCommand, null);
                keyHandled = true;
                OpenShortcutKeyed = "";
            }
            // Marks the start of the window in which digits typed after releasing Ctrl still
            // count.
            _controlKeyUpTicks = DateTime.UtcNow.Ticks;
        }
        if (e.Key == Windows.System.VirtualKey.Back)
        {
            // Ctrl+Backspace removes the last typed character, but only while the shortcut is
            // valid.
            if (Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed() && IsOpenShortcutKeyedValid())
            {
                OpenShortcutKeyed = OpenShortcutKeyed.Substring(0, OpenShortcutKeyed.Length - 1);
            }
        }
        int key = 0;
        if ((e.Key >= Windows.System.VirtualKey.Number0 && e.Key <= Windows.System.VirtualKey.Number9) || (e.Key >= Windows.System.VirtualKey.NumberPad0 && e.Key <= Windows.System.VirtualKey.NumberPad9))
        {
            if (e.Key >= Windows.System.VirtualKey.NumberPad0 && e.Key <= Windows.System.VirtualKey.NumberPad9)
            {
                key = e.Key - Windows.System.VirtualKey.NumberPad0;
            } else
            {
                key = e.Key - Windows.System.VirtualKey.Number0;
            }
            long elapsedMS = (long)((DateTime.UtcNow.Ticks - _controlKeyUpTicks) / TimeSpan.TicksPerMillisecond);

            bool isCtrlKeyDown = Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed();
            // Digits extend the open shortcut while Ctrl is held, or within
            // _openShortcutKeyElapsedLimitMs after Ctrl was released. This lets the user type the
            // number after letting go of Ctrl.
            if ((isCtrlKeyDown || elapsedMS < _openShortcutKeyElapsedLimitMs) && string.IsNullOrEmpty(OpenShortcutKeyed) == false)
            {
                // Only the text after the first '+' counts as the digits typed so far. "Num" is
                // treated as no digits yet.
                string openShortcutText = OpenShortcutKeyed.Substring(OpenShortcutKeyed.IndexOf('+') + 1);
                if (openShortcutText == "Num") {
                    openShortcutText = "";
                }
                // At most two digits are kept. For example, Ctrl held, then 1, then 2 gives the
                // prefix plus "12", and a third digit is ignored.
                if (openShortcutText.Length < 2)
                {
                    OpenShortcutKeyed = $"{AppConstants.OPEN_SHORTCUT_PREFIX}{openShortcutText}{key}";
                }
                // After Ctrl is released, the item opens as soon as the typed number is valid.
                // While Ctrl is held, opening waits for the Ctrl key-up.
                if (!isCtrlKeyDown && IsOpenShortcutKeyedValid())
                {
                    await RunCommandFromListView(ResourceCommand.OpenCommand, null);
                    keyHandled = true;
                    OpenShortcutKeyed = "";
                }
            }
        } else if (e.Key != Windows.System.VirtualKey.Back)
        {
            // Every other key starts its own one-shot timer that clears the number labels after
            // the shortcut time limit. Several of these timers can be running at once.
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
        string chars = Cydenia.Interop.Keyboard.ToUnicode(e.Key);
        if (!string.IsNullOrEmpty(chars))
        {
            if (ViewModel.Tab.Type == TabType.ClipboardTab && Cydenia.Interop.Keyboard.IsKeyDown(Windows.System.VirtualKey.Control) && IsOnlyControlKeyPressed())
            {
                if (e.Key == Windows.System.VirtualKey.C)
                {
                    await RunCommandFromListView(ResourceCommand.CopyCommand, null);
                    keyHandled = true;
                }
            }
            // Space is left out of type-ahead because it opens the preview below.
            if (!char.IsControl(chars[0]) && !IsModifierKeyPressed() && !keyHandled && e.Key != Windows.System.VirtualKey.Space)
            {
                // Pressing the same single character again keeps the search text at that
                // character. SelectNextListViewItemByName then moves on to the next match, so
                // repeated presses cycle through the items starting with that letter.
                if (_listViewSearchText.Length == 1 && _listViewSearchText[0] == chars[0]) {
                    _listViewSearchText = chars[0].ToString();
                } else
                {
                    _listViewSearchText += chars[0];
                }
                // The reset timer starts only on the first character. The whole prefix must be
                // typed within 2 seconds of that first key, after which the search text is
                // cleared.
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
        if (e.Key == Windows.System.VirtualKey.Space)
        {
            Cydenia.Model.Globals.App.MainWindow.ShowPreviewWindow(true);
        }
    }

    private void SortMenu_Opening(object sender, object e)
    {
        var menu = (MenuFlyout)sender;
        if (menu == null)
        {
            return;

        }
        // Date added applies only to clips, and type applies only to files and folders.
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
                    // The radio check marks are synced by matching each item's Tag against the
                    // enum name.
                    if (ViewModel.Tab.SortBy.ToString() == tag)
                        ((RadioMenuFlyoutItem)menuItem).IsChecked = true;
                    else
                        ((RadioMenuFlyoutItem)menuItem).IsChecked = false;
                }
                if (item.GroupName == "SortOrder")
                {
                    if (ViewModel.Tab.SortOrder.ToString() == tag)
                        ((RadioMenuFlyoutItem)menuItem).IsChecked = true;
                    else
                        ((RadioMenuFlyoutItem)menuItem).IsChecked = false;
                }
            }
        }
    }

	private void SortBy_Click(object sender, RoutedEventArgs e)
	{
        if (sender is MenuFlyoutItem)
        {
            var tag = Enum.Parse<SortBy>((string)((MenuFlyoutItem)sender).Tag);
            bool force = false;
            // Toggle resets the sort order and reapplies the current sort key. force makes the
            // refresh happen even though the key is unchanged.
            if (tag == SortBy.Toggle)
            {
                ViewModel.Tab.ResetSortOrder();
                tag = ViewModel.Tab.SortBy;
                force = true;
            }
            if (ViewModel.Tab.SortBy != tag || force)
            {
                // Each new sort key starts with its own default order: text keys ascend, and dates
                // and size descend.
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

    private void MoreMenu_Opening(object sender, object e)
    {
        var menu = (MenuFlyout)sender;
        if (menu == null)
        {
            return;

        }
        foreach (var menuItem in menu.Items)
        {
            if (menuItem is MenuFlyoutItem)
            {
                var item = (MenuFlyoutItem)menuItem;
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
                        // System-file filtering is not offered on folder and browse tabs.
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

    private async void ShowMessage(string msg, string title)
    {
        await Cydenia.Dialogs.MessageBox.Show(msg, title, Cydenia.Dialogs.MessageBoxType.Ok, this);
    }

    public void OnAppEvent(AppEvent appEvent)
    {
        switch (appEvent)
        {
            case AppEvent.PageSelected:
                // The list is refreshed on selection only if a refresh was deferred while the page
                // was hidden.
                if (this.ViewModel.RefreshPending)
                {
                    RefreshList(true, true);
                }
                SearchControl.FocusDelayed();
                UpdateUIOnRefresh();
                break;
            case AppEvent.PageDeselected:
                ResetOpenShortcutText();
                break;
            case AppEvent.AppWindowHidden:
				// Search keywords are cleared on hide only when the setting allows it (on by
				// default) and the preview window is not set to auto-show.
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

    private void NewFolderButton_Click(object sender, RoutedEventArgs e)
    {
        if (ViewModel.Tab.Type != TabType.BrowseTab)
            return;

        // The new folder exists only as a list entry here; nothing is created on disk in this
        // method.
        long folderId = _dataService.FilesRepository.LookupContainingFolder(ViewModel.Tab.Address);
        var index = FilesListView.SelectedIndex;
        // The entry goes just below the selection. With no selection, SelectedIndex is -1, so it
        // goes at the top.
        index++;

        string folderName = "Title_NewFolder".GetResourceString(); 
        string baseFolderName = folderName;
        string path = Path.Combine(ViewModel.Tab.Address, folderName);
        try
        {
            int count = 1;
            // Tries "name (2)" through "name (25)" until a path that does not exist is found.
            while (System.IO.Directory.Exists(path))
            {
                count++;
                if (count > 25)
                {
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

        // Renaming is deferred 100 ms instead of being called directly, so it runs after the
        // insert and the selection change have been processed.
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

    private void ShowListViewItemIcons(Cydenia.ViewModel.ResourceItemViewModel? viewModel, bool hovered)
    {
        // Only one item shows its hover action buttons at a time.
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

    private void SelectListViewItemFromButton(object sender)
    {
        var viewModel = (sender as FrameworkElement)?.DataContext as Cydenia.ViewModel.ResourceItemViewModel;
        if (viewModel == null)
        {
            return;
        }
        // If the button's item is part of a multi-selection, the selection is kept so the action
        // applies to all selected items. Otherwise the button's item becomes the selection.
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

    private void NoteItemButton_Click(object sender, RoutedEventArgs e)
    {
        SelectListViewItemFromButton(sender);
        Cydenia.Model.Globals.App.MainWindow.ShowNotePane(true, true);
    }

    private async void PinnedResourceItemsView_ItemInvoked(Microsoft.UI.Xaml.Controls.ItemsView sender, Microsoft.UI.Xaml.Controls.ItemsViewItemInvokedEventArgs args)
    {
        var resource = args.InvokedItem as Cydenia.ViewModel.ResourceItemViewModel;
        if (resource == null)
        {
            return;
        }
        // In paste-clip mode, invoking a pinned clip pastes it instead of opening it.
        if (ViewModel.Tab.Type == TabType.ClipboardTab && Cydenia.Model.Globals.App.MainWindow.PasteClipMode)
        {
            await PasteClipToPreviousApp(new List<Cydenia.ViewModel.ResourceItemViewModel>() { resource });
            return;
        }

        await RunCommandOnResource(ResourceCommand.OpenCommand, resource);
    }

    private void SaveListViewItemPosition()
    {
        var itemsPanel = (FilesListView.ItemsPanelRoot as ItemsStackPanel);
        if (itemsPanel == null)
            return;

        _firstVisibleIndex = itemsPanel.FirstVisibleIndex;
        // Stores the item one before the last visible one when there is more than one. For
        // example, visible indexes 20 to 35 store 34.
        _lastVisibleIndex = itemsPanel.LastVisibleIndex > 0 ? itemsPanel.LastVisibleIndex - 1 : itemsPanel.LastVisibleIndex;

        if (FilesListView.SelectedItem != null)
        {
            _lastSelectedAddress = ((Cydenia.ViewModel.ResourceItemViewModel)FilesListView.SelectedItem).Address;
        }
    }
    private void RestoreListViewItemPosition()
    {
        // -1 means no position is saved. A restore therefore runs once per save, and any
        // out-of-range index is skipped.
        if (_lastVisibleIndex < 0)
            return;
        if (_lastVisibleIndex >= FilesListView.Items.Count)
            return;

        var item = FilesListView.Items[_lastVisibleIndex] as Cydenia.ViewModel.ResourceItemViewModel;
        if (item != null)
        {
            FilesListView.ScrollIntoView(item);
        }
        // The previous selection is restored by Address, and only if it lies within the saved
        // visible range.
        for (int i = _firstVisibleIndex; i <= _lastVisibleIndex; i++)
        {
            item = FilesListView.Items[i] as Cydenia.ViewModel.ResourceItemViewModel;
            if (item != null && item.Address == _lastSelectedAddress)
            {
                FilesListView.SelectedItem = item;
                break;
            }
        }
        // These fields are shared with the Ctrl number labels. Resetting them also stops
        // ResetOpenShortcutText from touching items.
        _lastVisibleIndex = -1;
        _firstVisibleIndex = -1;
    }
}
