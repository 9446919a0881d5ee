using System.Threading.Tasks;
using Cydenia.Dialogs;
using Cydenia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage.Pickers;
using WinRT.Interop;

// The page class joins its view model in SettingsIndexingPage.xaml.cs once App and MainWindow
// are in the build.
namespace Cydenia.Pages
{
    public sealed partial class SettingsIndexingPage : UserControl
    {
        private DataService _dataService;
        public SettingsIndexingViewModel ViewModel;

        public SettingsIndexingPage()
        {
            _dataService = App.DiServiceProvider.GetService<DataService>()!;
            ViewModel = _dataService.SettingsService.SettingsIndexingViewModel!;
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

        private void GenericSettingModified(object sender, RoutedEventArgs e)
        {
            ViewModel.Modified = true;
        }

        private async void AddFolderButton_Click(object sender, RoutedEventArgs e)
        {
            FolderPicker picker = Globals.App.MainWindow.BeginFolderPicker();
            InitializeWithWindow.Initialize(picker, Globals.App.MainWindow.Handle);
            picker.FileTypeFilter.Add("*");

            var folder = await picker.PickSingleFolderAsync();

            Globals.App.MainWindow.EndFolderPicker();

            // A cancelled picker, or a folder already listed, changes nothing.
            if (folder != null && !ViewModel.Folders.Contains(folder.Path))
            {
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
            var dialog = new IncludeExcludeDialog(this, list, mode);
            if (await dialog.ShowAsync() != ContentDialogResult.Primary || dialog.List == null)
                return list;

            var edited = new RangeObservableCollection<string>();
            edited.AddRange(dialog.List);
            ViewModel.Modified = true;
            return edited;
        }
    }
}
