/*
 * Edits the indexing settings: the folders to index, three exclude/not-exclude lists, and flags
 * for skipping hidden, system, protected and dot-prefixed items. The page takes the settings
 * service's own view model instance without copying it, so every edit changes the shared object
 * right away. Save persists that object and then asks the files service to rebuild the index.
 * Folders are added through a folder picker and removed by the list's selected index. The three
 * other lists are edited in IncludeExcludeDialog through EditList, and a confirmed edit swaps in a
 * new collection. Every change sets Modified.
 */
using Windows.Storage;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Cydenia.Model;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using Cydenia.Dialogs;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace Cydenia.Pages
{
    /// <summary>
    /// The collection properties raise change notifications when they are replaced, which is how
    /// the lists swapped in by EditList reach the bindings; the bool flags are plain
    /// auto-properties and raise none.
    /// </summary>
    public class SettingsIndexingViewModel : ViewModelBase
    {
        private RangeObservableCollection<string> _folders = new RangeObservableCollection<string>();
        public RangeObservableCollection<string> Folders
        {
            get => _folders;
            set { _folders = value; RaisePropertyChanged(nameof(Folders)); }
        }

        private RangeObservableCollection<string> _filesExcluded = new RangeObservableCollection<string>();
        public RangeObservableCollection<string> FilesExcluded
        {
            get => _filesExcluded;
            set { _filesExcluded = value; RaisePropertyChanged(nameof(FilesExcluded)); }
        }

        private RangeObservableCollection<string> _foldersExcluded = new RangeObservableCollection<string>();
        public RangeObservableCollection<string> FoldersExcluded
        {
            get => _foldersExcluded;
            set { _foldersExcluded = value; RaisePropertyChanged(nameof(FoldersExcluded)); }
        }

        private RangeObservableCollection<string> _foldersNotExcluded = new RangeObservableCollection<string>();
        public RangeObservableCollection<string> FoldersNotExcluded
        {
            get => _foldersNotExcluded;
            set { _foldersNotExcluded = value; RaisePropertyChanged(nameof(FoldersNotExcluded)); }
        }

        public bool ExcludeHiddenFiles { get; set; }
        public bool ExcludeSystemFiles { get; set; }
        public bool ExcludeHiddenFolders { get; set; }
        public bool ExcludeSystemFolders { get; set; }
        public bool ExcludeProtectedFolders { get; set; }
        public bool ExcludeDotFolders { get; set; }

        /// <summary>
        /// Filled once in the page constructor from the service's indexing state; it raises no
        /// change notification.
        /// </summary>
        public string LastIndexedOnText { get; set; }

        private bool _modified;
        public bool Modified
        {
            get => _modified;
            set { _modified = value; RaisePropertyChanged(nameof(Modified)); }
        }
    }

    public sealed partial class SettingsIndexingPage : UserControl
    {
        private DataService _dataService;
        public SettingsIndexingViewModel ViewModel;

        public SettingsIndexingPage()
        {
            _dataService = App.DiServiceProvider.GetService<DataService>()!;
            // No clone is made, so the page works on the shared instance itself.
            ViewModel = _dataService.SettingsService.SettingsIndexingViewModel!;
            // lastRun is a date-time offset shown in local time with the "g" pattern, which is the
            // current culture's short date and short time.
            ViewModel.LastIndexedOnText = _dataService.SettingsService.IsIndexingComplete(out var lastRun)
                ? "Last indexed on " + lastRun.LocalDateTime.ToString("g")
                : "Indexing has not completed yet.";

            InitializeComponent();
        }

        private void SaveChangesButton_Click(object sender, RoutedEventArgs e)
        {
            _dataService.SettingsService.SaveSettingsIndexingViewModel();

            // The index was built under the old settings, so the helper program drops it and
            // indexes again with the saved ones.
            _dataService.FilesService.RebuildIndex(true);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Globals.App.MainWindow.CloseTab(TabType.SettingsTab);
        }

        /// <summary>
        /// Used by several controls; it only sets Modified and does not read any control's value.
        /// </summary>
        private void GenericSettingModified(object sender, RoutedEventArgs e)
        {
            ViewModel.Modified = true;
        }

        private async void AddFolderButton_Click(object sender, RoutedEventArgs e)
        {
            // The main window's Begin/EndFolderPicker calls wrap the picker; in a desktop app the
            // picker must be tied to the window handle before it is shown.
            FolderPicker picker = Globals.App.MainWindow.BeginFolderPicker();
            InitializeWithWindow.Initialize(picker, Globals.App.MainWindow.Handle);
            picker.FileTypeFilter.Add("*");

            var folder = await picker.PickSingleFolderAsync();

            // This runs after the await ends, both when a folder is picked and when the picker is
            // cancelled.
            Globals.App.MainWindow.EndFolderPicker();

            // A cancelled picker, or a folder already listed, changes nothing.
            if (folder != null && !ViewModel.Folders.Contains(folder.Path))
            {
                // The duplicate check compares path strings exactly, so two paths that differ only
                // in letter case count as different folders.
                ViewModel.Folders.Add(folder.Path);
                ViewModel.Modified = true;
            }
        }

        private void RemoveFolderButton_Click(object sender, RoutedEventArgs e)
        {
            // The button is enabled only while a folder is selected.
            ViewModel.Folders.RemoveAt(FoldersListView.SelectedIndex);
            ViewModel.Modified = true;
        }

        private async void FoldersExcludedButton_Click(object sender, RoutedEventArgs e)
        {
            // The property setter gets the result even on cancel, when it is the same instance,
            // and raises a change either way.
            ViewModel.FoldersExcluded = await EditList(ViewModel.FoldersExcluded, 0);
        }

        private async void FoldersNotExcludedButton_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FoldersNotExcluded = await EditList(ViewModel.FoldersNotExcluded, 1);
        }

        private async void FilesExcludedButton_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FilesExcluded = await EditList(ViewModel.FilesExcluded, 2);
        }

        /// <summary>
        /// Edits a list in IncludeExcludeDialog (mode 0 = folders excluded, 1 = folders not
        /// excluded, 2 = files excluded) and returns the edited list as a new collection, or the
        /// same list when the dialog is cancelled.
        /// </summary>
        private async Task<RangeObservableCollection<string>> EditList(RangeObservableCollection<string> list, int mode)
        {
            // The dialog works on its own List, which is read back only when the dialog is
            // confirmed.
            var dialog = new IncludeExcludeDialog(this, list, mode);
            // A closed or secondary result, or a null List, returns the caller's collection
            // unchanged and leaves Modified as it was.
            if (await dialog.ShowAsync() != ContentDialogResult.Primary || dialog.List == null)
                return list;

            // Copying into a new collection makes the caller's setter get a new instance, so bound
            // list views rebind to the edited contents.
            var edited = new RangeObservableCollection<string>();
            edited.AddRange(dialog.List);
            // Set whenever the primary button is pressed, even when the list's contents did not
            // change.
            ViewModel.Modified = true;
            return edited;
        }
    }
}
