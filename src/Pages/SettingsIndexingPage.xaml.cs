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

namespace Cydenia.Pages
{
    /// <summary>
    /// Indexing settings: included folders, excluded files and folders, folders exempt from
    /// exclusion, and flags for which item kinds are skipped.
    /// </summary>
    public class SettingsIndexingViewModel : ViewModelBase
    {
        private RangeObservableCollection<string> _folders = new RangeObservableCollection<string>();
        /// <summary>
        /// Replacing a whole collection raises a notification so bindings switch to the new
        /// instance. Changes inside a collection are reported by the collection itself.
        /// </summary>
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

        /// <summary>
        /// These flags raise no change notification, so bindings are not told when they are set
        /// from code.
        /// </summary>
        public bool ExcludeHiddenFiles { get; set; }
        public bool ExcludeSystemFiles { get; set; }
        public bool ExcludeHiddenFolders { get; set; }
        public bool ExcludeSystemFolders { get; set; }
        public bool ExcludeProtectedFolders { get; set; }
        public bool ExcludeDotFolders { get; set; }

        public string LastIndexedOnText { get; set; }

        private bool _modified;
        /// <summary>
        /// Set when any indexing setting changes, and raises notification so anything bound to it
        /// can follow.
        /// </summary>
        public bool Modified
        {
            get => _modified;
            set { _modified = value; RaisePropertyChanged(nameof(Modified)); }
        }
    }
}
