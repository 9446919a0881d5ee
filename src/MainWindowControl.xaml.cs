using Cydenia.Pages;

namespace Cydenia
{
    /// <summary>
    /// The main window's content: the tags pane, the tabs with their pages, the note pane and the
    /// notification bar. The window drives it.
    /// </summary>
    public sealed partial class MainWindowControl : UserControl
    {
        public MainWindow MainWindow { get; set; }

        public MainViewModel ViewModel { get; set; }

        /// <summary>
        /// The page of the selected tab: a FilesCategoryPage or the SettingsPage.
        /// </summary>
        public Page ActivePage => (TabView.SelectedItem as TabViewItem)?.Content as Page;

        public FilesCategoryPage ActiveCategoryPage => ActivePage as FilesCategoryPage;

        public CategoryViewModel ActiveCategoryViewModel => ActiveCategoryPage?.ViewModel;

        public MainWindowControl()
        {
            InitializeComponent();
        }
    }
}
