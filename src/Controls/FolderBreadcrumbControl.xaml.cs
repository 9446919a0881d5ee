/*
 * Implements an address bar for folder browsing: a breadcrumb view of the current path that can be
 * swapped for an editable text box, plus back, forward, up and quick-jump menus. Navigation is
 * funneled through Update, which splits the path into BreadcrumbFolder entries, refreshes the text
 * box, optionally stores Address and raises AddressChanged, and optionally records the path in a
 * capped history list. Back and forward move a shared pointer through that list without adding
 * entries, while breadcrumb clicks, typed paths, sibling-folder menus, the up button and the
 * quick-jump menu push new ones. _clickedFolder carries the folder whose chevron was tapped from
 * ShowMenu to the menu item click handler.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Cydenia.Extensions;
using Cydenia.Interop;
using Cydenia.Model;
using Cydenia.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using static Cydenia.Interop.Shell;

namespace Cydenia.Controls
{
    public partial class FolderBreadcrumbControl : UserControl
    {
        DataService _dataService;
        /// <summary>
        /// Set by ShowMenu and read later by MenuFolder_Click, which needs this folder's
        /// ParentAddress to build the chosen path.
        /// </summary>
        BreadcrumbFolder _clickedFolder;

        /// <summary>
        /// Written only by Update when raiseEvent is true, so it holds the last committed address
        /// that Cancel and the up button read back.
        /// </summary>
        public string Address { get; set; }
        public event EventHandler AddressChanged;
        public System.Collections.ObjectModel.ObservableCollection<BreadcrumbFolder> Folders { get; set; }

        public FolderBreadcrumbControl()
        {
            this.InitializeComponent();

            Folders = new System.Collections.ObjectModel.ObservableCollection<BreadcrumbFolder>();
            _dataService = App.DiServiceProvider.GetService<DataService>();
        }

        /// <summary>
        /// Visited paths, oldest first; _folderHistoryPointer indexes the current entry, and any
        /// entries after it form the forward stack that PushFolder discards.
        /// </summary>
        List<string> _folderHistory = new List<string>();
        int _folderHistoryPointer = 0;
        const int _maxFolderHistory = 10;

        /// <summary>
        /// Example: history [A, B, C] with pointer 1 enables both buttons; pointer 2 enables only
        /// Back.
        /// </summary>
        void UpdateBackForwardButtons()
        {
            if (_folderHistory.Count < 2)
            {
                BackButton.IsEnabled = false;
                ForwardButton.IsEnabled = false;
                return;
            }

            BackButton.IsEnabled = _folderHistoryPointer > 0;
            ForwardButton.IsEnabled = _folderHistoryPointer < _folderHistory.Count() - 1;

        }


        /// <summary>
        /// A null or empty address returns before anything changes.
        /// </summary>
        public void Update(string address, bool raiseEvent = false, bool addToFolderHistory = false)
        {
            // Any exception is swallowed, so a failure can leave Folders partly rebuilt and skips
            // the event, the history push and the button refresh.
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    return;
                }


                // The trailing separator makes a bare drive such as C: (as the quick-jump menu
                // supplies) become the root C:\ rather than a drive-relative path.
                if (!address.EndsWith(@"\"))
                {
                    address += @"\";
                }

                var dir = new System.IO.DirectoryInfo(address);

                Folders.Clear();
                foreach (var f in dir.Split())
                {
                    // ParentAddress is null for an entry with no parent, which makes ShowMenu list
                    // logical drives for it.
                    Folders.Add(new BreadcrumbFolder() { Name = f.Name, Address = f.FullName, ParentAddress = f.Parent?.FullName, DisplayName = f.Name });
                }
                // This last entry has no Address, so clicking it calls Update with null and
                // returns at once; its ParentAddress is also null, so its chevron opens the drive
                // list.
                Folders.Add(new BreadcrumbFolder() { DisplayName = "" });

                FolderTextBox.Text = address;

                if (raiseEvent)
                {
                    // Address is stored before the event is raised so handlers can read the new
                    // value.
                    Address = address;
                    AddressChanged.Invoke(this, new EventArgs());
                }

                if (addToFolderHistory)
                {
                    // The push happens after the event, so history records only addresses that got
                    // this far without throwing.
                    PushFolder(address);
                }

                UpdateBackForwardButtons();
            }
            catch (Exception)
            {
            }
        }


        private void FolderBreadcrumbBar_ItemClicked(BreadcrumbBar sender, BreadcrumbBarItemClickedEventArgs args)
        {
            Update(((BreadcrumbFolder)args.Item).Address, raiseEvent: true, addToFolderHistory: true);
        }

        void ShowMenu(BreadcrumbFolder folder)
        {
            _clickedFolder = folder;
            if (_clickedFolder == null)
            {
                return;
            }

            string[] dirs = null;
            if (_clickedFolder.ParentAddress != null)
            {
                // Lists the clicked folder's siblings (children of its parent), leaving out
                // reparse points.
                dirs = System.IO.Directory.GetDirectories(_clickedFolder.ParentAddress, "*", new System.IO.EnumerationOptions() { AttributesToSkip = System.IO.FileAttributes.ReparsePoint });
            }
            else
            {
                dirs = System.IO.Directory.GetLogicalDrives();
            }

            var flyout = new MenuFlyout();
            foreach (var f in dirs)
            {
                var name = System.IO.Path.GetFileName(f);
                // GetFileName returns an empty string for a root such as C:\, so the full drive
                // path is shown instead.
                if (string.IsNullOrEmpty(name))
                {
                    name = f;
                }

                var item = new MenuFlyoutItem()
                {
                    Text = name,
                };

                item.Click += MenuFolder_Click;
                flyout.Items.Add(item);
            }

            Windows.Foundation.Point cursorPosition = Hwnd.GetCursorPosByFrameworkElement(this.FolderBreadcrumbBar, Globals.App.MainWindow.Handle);
            flyout.ShowAt(this.FolderBreadcrumbBar, cursorPosition);
        }

        private void MenuFolder_Click(object sender, RoutedEventArgs e)
        {
            if (_clickedFolder == null)
            {
                return;
            }

            string address = null;
            if (_clickedFolder.ParentAddress != null)
            {
                // Example: ParentAddress C:\Users and item text Public give C:\Users\Public.
                address = System.IO.Path.Join(_clickedFolder.ParentAddress, ((MenuFlyoutItem)sender).Text);
            }
            else
            {
                address = ((MenuFlyoutItem)sender).Text;
            }

            Update(address, raiseEvent: true, addToFolderHistory: true);
        }

        private void UserControl_Loading(FrameworkElement sender, object args)
        {
        }

        private void FolderTextBox_QuerySubmitted(object sender, EventArgs e)
        {
            // Blank or whitespace-only input restores the breadcrumb view and the last committed
            // address instead of navigating.
            if (string.IsNullOrEmpty(FolderTextBox.Text.Trim()))
            {
                Cancel();
                return;
            }

            // Switches back to breadcrumb view before navigating, the reverse of Grid_Tapped.
            FolderTextBox.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            FolderBreadcrumbBar.Visibility = Microsoft.UI.Xaml.Visibility.Visible;

            Update(FolderTextBox.Text.Trim(), raiseEvent: true, addToFolderHistory: true);
        }

        private void FolderTextBox_KeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Escape)
            {
                Cancel();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Example: history [A, B, C] with pointer 0, pushing D removes B and C, then adds D to
        /// give [A, D] with pointer 1.
        /// </summary>
        private void PushFolder(string folderPath)
        {
            if (_folderHistoryPointer < _folderHistory.Count() - 1)
            {
                var count = _folderHistory.Count();
                // Each RemoveAt at the same index shifts the next forward entry into place, so the
                // loop runs once per entry after the pointer.
                for (int i = _folderHistoryPointer + 1; i < count; i++)
                {
                    _folderHistory.RemoveAt(_folderHistoryPointer + 1);
                }
            }

            // The oldest entry is dropped after those and before the new path is added, so the
            // count stays at 10 or fewer.
            if (_folderHistory.Count() >= _maxFolderHistory)
            {
                _folderHistory.RemoveAt(0);
            }

            // Compares the entry two back from the end with the new path, ignoring case, and
            // removes it on a match: pushing A onto [A, B] gives [B, A].
            if (_folderHistory.Count() >= 2)
            {
                if (string.Compare(_folderHistory[_folderHistory.Count() - 2], folderPath, true) == 0)
                {
                    _folderHistory.RemoveAt(_folderHistory.Count() - 2);
                }
            }

            _folderHistory.Add(folderPath);
            // Both branches leave the pointer on the entry just added.
            if (_folderHistory.Count() > 1)
            {
                _folderHistoryPointer = _folderHistory.Count() - 1;
            }
            else
            {
                _folderHistoryPointer = 0;
            }
        }

        private string PreviousFolder()
        {
            if (!_folderHistory.Any())
            {
                return null;
            }

            // The pointer moves before navigation, so the back button passes the earlier entry to
            // ChangeFolder; at the start it is clamped to 0 and null is returned.
            _folderHistoryPointer--;
            if (_folderHistoryPointer < 0)
            {
                _folderHistoryPointer = 0;
                return null;
            }

            return _folderHistory[_folderHistoryPointer];
        }

        private string NextFolder()
        {
            if (_folderHistory.Count() < 2)
            {
                return null;
            }

            // Past the end the pointer is clamped to the last index and null is returned, which
            // ChangeFolder treats as nothing to do.
            _folderHistoryPointer++;
            if (_folderHistoryPointer >= _folderHistory.Count())
            {
                _folderHistoryPointer = _folderHistory.Count() - 1;
                return null;
            }

            return _folderHistory[_folderHistoryPointer];
        }

        private void Cancel()
        {
            FolderTextBox.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;
            FolderBreadcrumbBar.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
            // Discards the typed text by restoring Address.
            FolderTextBox.Text = Address;
        }

        private void FolderBreadcrumbBar_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            if (e.OriginalSource is TextBlock tx)
            {
                // Only a TextBlock whose name contains chevron, in any case, opens the folder
                // menu; its DataContext is the breadcrumb entry it belongs to.
                if (tx.Name.ToLower().Contains("chevron"))
                {
                    ShowMenu((BreadcrumbFolder)tx.DataContext);
                }
            }

            // Marked handled even when no menu opens, so handlers above that listen normally do
            // not also receive the tap.
            e.Handled = true;
        }

        private void Grid_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            // Enters edit mode only when the text box is hidden, so taps inside it while editing
            // change nothing.
            if (FolderTextBox.Visibility == Microsoft.UI.Xaml.Visibility.Collapsed)
            {
                FolderTextBox.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                FolderBreadcrumbBar.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed;

                FolderTextBox.FocusDelayed(true);
            }
        }

        private void UpButton_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            // Goes to the parent of Address and records it in history; at a drive root the parent
            // is null and nothing happens.
            ChangeFolder(Address, upOneLevel: true);
            e.Handled = true;
        }

        private void GotoButton_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Returns false for a null or empty address or when building the DirectoryInfo throws;
        /// otherwise true, even when no parent exists to move to.
        /// </summary>
        bool ChangeFolder(string address, bool upOneLevel = false)
        {
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }

            try
            {
                if (!address.EndsWith(@"\"))
                {
                    address += @"\";
                }

                var dir = new System.IO.DirectoryInfo(address);
                if (upOneLevel)
                {
                    dir = dir.Parent;
                }

                if (dir != null)
                {
                    // Only up navigation is added to history; back and forward replay existing
                    // entries and must leave the list unchanged.
                    Update(dir.FullName, raiseEvent: true, addToFolderHistory: upOneLevel);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }


        private void BackButton_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            ChangeFolder(PreviousFolder());
            e.Handled = true;
        }

        private void ForwardButton_Tapped(object sender, Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            ChangeFolder(NextFolder());
            e.Handled = true;
        }

        /// <summary>
        /// Maps display names to paths; the indexer overwrites on a repeated name, so the later
        /// entry wins.
        /// </summary>
        private Dictionary<string, string> GetGotoFolders()
        {
            var folders = new Dictionary<string, string>();
            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Desktop")] = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Documents")] = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Downloads")] = SHGetKnownFolderPath(Shell.KnownFolders[KnownFolder.Downloads], 0u, IntPtr.Zero);

            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Music")] = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Pictures")] = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            folders[Extensions.Extensions.GetResourceString("SpecialFolder_Videos")] = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);

            foreach (var drive in System.IO.Directory.GetLogicalDrives())
            {
                System.IO.DriveInfo driveInfo = null;
                try
                {
                    // A drive whose details can't be read throws here or at VolumeLabel and is
                    // left out of the menu.
                    driveInfo = new System.IO.DriveInfo(drive);
                    var displayName = drive.Trim('\\');

                    if (!string.IsNullOrEmpty(driveInfo.VolumeLabel))
                    {
                        // Example: drive C:\ labelled Data shows as Data (C:); without a label the
                        // localized local-disk text is used.
                        displayName = string.Format("{0} ({1})", driveInfo.VolumeLabel, driveInfo.Name.Trim('\\'));
                    }
                    else
                    {
                        displayName = string.Format("{0} ({1})", Extensions.Extensions.GetResourceString("Label_Drive_LocalDisk"), driveInfo.Name.Trim('\\'));
                    }

                    // The stored path is the drive without its separator, such as C:, which Update
                    // turns back into C:\.
                    folders[displayName] = drive.Trim('\\');
                }
                catch (Exception)
                {
                }
            }
            return folders;
        }

        private void GotoMenuFlyout_Opening(object sender, object e)
        {
            if (sender is not MenuFlyout menuFlyout)
            {
                return;
            }

            // Items are built on the first opening and reused after that.
            if (!menuFlyout.Items.Any())
            {
                var goto_folders = GetGotoFolders();
                foreach (var entry in goto_folders)
                {
                    var folder_path = entry.Value;
                    var item = new MenuFlyoutItem()
                    {
                        Text = System.IO.Path.GetFileName(entry.Key),
                        Tag = folder_path,
                        Icon = new ImageIcon() { Source = Shell.GetFolderIcon(folder_path) }
                    };
                    item.Click += GotoMenuFlyoutItem_Click;
                    menuFlyout.Items.Add(item);
                }
            }
        }

        private void GotoMenuFlyoutItem_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuFlyoutItem;
            if (menuItem == null)
            {
                return;
            }

            var address = (string)menuItem.Tag;
            if (!string.IsNullOrEmpty(address))
            {
                Update(address, raiseEvent: true, addToFolderHistory: true);
            }
        }
    }
}
