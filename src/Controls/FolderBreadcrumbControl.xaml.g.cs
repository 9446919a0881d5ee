#pragma warning disable 1591

using CommunityToolkit.WinUI;

namespace Cydenia.Controls
{
    /// <summary>
    /// The generated part of FolderBreadcrumbControl.xaml.
    /// </summary>
    partial class FolderBreadcrumbControl
    {
        private Button BackButton;
        private Button ForwardButton;
        private Button UpButton;
        private Button GotoButton;
        private MenuFlyout GotoMenuFlyout;
        private BreadcrumbBar FolderBreadcrumbBar;
        private PathAutoSuggestControl FolderTextBox;
        private bool _contentLoaded;
        private FolderBreadcrumbControl_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Controls/FolderBreadcrumbControl.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            BackButton = (Button)FindName("BackButton");
            ForwardButton = (Button)FindName("ForwardButton");
            UpButton = (Button)FindName("UpButton");
            GotoButton = (Button)FindName("GotoButton");
            GotoMenuFlyout = (MenuFlyout)GotoButton.Flyout;
            FolderBreadcrumbBar = (BreadcrumbBar)FindName("FolderBreadcrumbBar");
            FolderTextBox = (PathAutoSuggestControl)FindName("FolderTextBox");

            Loading += UserControl_Loading;
            ((Grid)Content).Tapped += Grid_Tapped;
            BackButton.Tapped += BackButton_Tapped;
            ForwardButton.Tapped += ForwardButton_Tapped;
            UpButton.Tapped += UpButton_Tapped;
            GotoButton.Tapped += GotoButton_Tapped;
            GotoMenuFlyout.Opening += GotoMenuFlyout_Opening;
            FolderBreadcrumbBar.ItemClicked += FolderBreadcrumbBar_ItemClicked;
            FolderBreadcrumbBar.Tapped += FolderBreadcrumbBar_Tapped;
            FolderTextBox.KeyUp += FolderTextBox_KeyUp;
            FolderTextBox.QuerySubmitted += FolderTextBox_QuerySubmitted;

            Bindings = new FolderBreadcrumbControl_obj1_Bindings(this);
            Loading += Bindings.Loading;
            FolderBreadcrumbBar.Loaded += Bindings.ConnectItemsRepeater;
        }

        /// <summary>
        /// The control's x:Bind: FolderBreadcrumbBar.ItemsSource from Folders (one time, on Loading,
        /// after the constructor has created Folders), and the item template's TextBlock.Text from
        /// BreadcrumbFolder.DisplayName, applied whenever an item's data context changes.
        /// </summary>
        private class FolderBreadcrumbControl_obj1_Bindings : XamlBindings
        {
            private readonly FolderBreadcrumbControl dataRoot;

            public FolderBreadcrumbControl_obj1_Bindings(FolderBreadcrumbControl dataRoot)
            {
                this.dataRoot = dataRoot;
            }

            protected override void Update_()
            {
                dataRoot.FolderBreadcrumbBar.ItemsSource = dataRoot.Folders;
            }

            /// <summary>
            /// The bar shows its items through an ItemsRepeater in its template; each item wraps the
            /// template's TextBlock.
            /// </summary>
            public void ConnectItemsRepeater(object sender, RoutedEventArgs e)
            {
                var repeater = dataRoot.FolderBreadcrumbBar.FindDescendant<ItemsRepeater>();
                if (repeater != null)
                {
                    repeater.ElementPrepared -= ElementPrepared;
                    repeater.ElementPrepared += ElementPrepared;
                }
            }

            private void ElementPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
            {
                if (args.Element is ContentControl { Content: TextBlock obj2 })
                {
                    obj2.DataContextChanged -= DataContextChangedHandler;
                    obj2.DataContextChanged += DataContextChangedHandler;
                    if (obj2.DataContext is BreadcrumbFolder folder)
                    {
                        obj2.Text = folder.DisplayName ?? string.Empty;
                    }
                }
            }

            private void DataContextChangedHandler(FrameworkElement sender, DataContextChangedEventArgs args)
            {
                if (args.NewValue is BreadcrumbFolder folder)
                {
                    ((TextBlock)sender).Text = folder.DisplayName ?? string.Empty;
                }
            }
        }
    }
}

#pragma warning restore 1591
