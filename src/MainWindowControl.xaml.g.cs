namespace Cydenia
{
    partial class MainWindowControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        internal global::Cydenia.Controls.TagsPaneControl TagsPane;
        internal global::Microsoft.UI.Xaml.Controls.TabView TabView;
        private global::Microsoft.UI.Xaml.Controls.Button MoreButton;
        internal global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem TagsPaneMenuItem;
        internal global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem NotePaneMenuItem;
        internal global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem StayOnTopMenuItem;
        internal global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem AutoHideMenuItem;
        internal global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem SettingsMenuItem;
        internal global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem ExitMenuItem;
        internal global::Cydenia.Controls.NotePaneControl NotePane;
        internal global::Microsoft.UI.Xaml.Controls.TextBlock CountStatusText;
        internal global::Microsoft.UI.Xaml.Controls.TextBlock IndicatorStatusText;
        internal global::Microsoft.UI.Xaml.Controls.InfoBar NotificationBar;
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///MainWindowControl.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            TagsPane = (global::Cydenia.Controls.TagsPaneControl)FindName("TagsPane");
            TabView = (global::Microsoft.UI.Xaml.Controls.TabView)FindName("TabView");
            MoreButton = (global::Microsoft.UI.Xaml.Controls.Button)FindName("MoreButton");
            // The flyout's items are not in the control's tree, so they are taken from the flyout.
            var items = ((global::Microsoft.UI.Xaml.Controls.MenuFlyout)MoreButton.Flyout).Items;
            TagsPaneMenuItem = (global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem)items[0];
            NotePaneMenuItem = (global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem)items[1];
            StayOnTopMenuItem = (global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem)items[3];
            AutoHideMenuItem = (global::Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem)items[4];
            SettingsMenuItem = (global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem)items[6];
            ExitMenuItem = (global::Microsoft.UI.Xaml.Controls.MenuFlyoutItem)items[7];
            NotePane = (global::Cydenia.Controls.NotePaneControl)FindName("NotePane");
            CountStatusText = (global::Microsoft.UI.Xaml.Controls.TextBlock)FindName("CountStatusText");
            IndicatorStatusText = (global::Microsoft.UI.Xaml.Controls.TextBlock)FindName("IndicatorStatusText");
            NotificationBar = (global::Microsoft.UI.Xaml.Controls.InfoBar)FindName("NotificationBar");
        }
    }
}
