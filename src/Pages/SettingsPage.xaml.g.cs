#pragma warning disable 1591

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsPage: the elements named in SettingsPage.xaml and the hookup of its events.
    /// </summary>
    partial class SettingsPage
    {
        private Grid root;
        private NavigationView navigationView;
        private NavigationViewItem GeneralPageButton;
        private NavigationViewItem IndexingPageButton;
        private NavigationViewItem ClipboardPageButton;
        private NavigationViewItem HotkeysPageButton;
        private NavigationViewItem AdvancedPageButton;
        private NavigationViewItem TroubleshootPageButton;
        private Grid pageGrid;
        private SettingsGeneralPage GeneralSettingsPage;
        private SettingsHotkeysPage HotkeysSettingsPage;
        private SettingsIndexingPage IndexingSettingsPage;
        private SettingsClipboardPage ClipboardSettingsPage;
        private SettingsAdvancedPage AdvancedSettingsPage;
        private SettingsTroubleshootPage TroubleshootSettingsPage;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Pages/SettingsPage.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            root = (Grid)FindName(nameof(root));
            navigationView = (NavigationView)FindName(nameof(navigationView));
            GeneralPageButton = (NavigationViewItem)FindName(nameof(GeneralPageButton));
            IndexingPageButton = (NavigationViewItem)FindName(nameof(IndexingPageButton));
            ClipboardPageButton = (NavigationViewItem)FindName(nameof(ClipboardPageButton));
            HotkeysPageButton = (NavigationViewItem)FindName(nameof(HotkeysPageButton));
            AdvancedPageButton = (NavigationViewItem)FindName(nameof(AdvancedPageButton));
            TroubleshootPageButton = (NavigationViewItem)FindName(nameof(TroubleshootPageButton));
            pageGrid = (Grid)FindName(nameof(pageGrid));
            GeneralSettingsPage = (SettingsGeneralPage)FindName(nameof(GeneralSettingsPage));
            HotkeysSettingsPage = (SettingsHotkeysPage)FindName(nameof(HotkeysSettingsPage));
            IndexingSettingsPage = (SettingsIndexingPage)FindName(nameof(IndexingSettingsPage));
            ClipboardSettingsPage = (SettingsClipboardPage)FindName(nameof(ClipboardSettingsPage));
            AdvancedSettingsPage = (SettingsAdvancedPage)FindName(nameof(AdvancedSettingsPage));
            TroubleshootSettingsPage = (SettingsTroubleshootPage)FindName(nameof(TroubleshootSettingsPage));

            Loading += Page_Loading;
            Unloaded += Page_Unloaded;
            navigationView.ItemInvoked += navigationView_ItemInvoked;
            foreach (var button in new[] { GeneralPageButton, IndexingPageButton, ClipboardPageButton, HotkeysPageButton, AdvancedPageButton })
                button.DoubleTapped += PageButton_DoubleTapped;
        }
    }
}
