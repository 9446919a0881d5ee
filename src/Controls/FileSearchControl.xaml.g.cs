#pragma warning disable 1591

using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Controls
{
    /// <summary>
    /// The generated part of FileSearchControl.xaml.
    /// </summary>
    partial class FileSearchControl
    {
        private AutoSuggestBox FileSearchTextBox;
        private Button RecentKeywordsButton;
        private bool _contentLoaded;
        private FileSearchControl_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Controls/FileSearchControl.xaml"), ComponentResourceLocation.Application);

            FileSearchTextBox = (AutoSuggestBox)FindName("FileSearchTextBox");
            RecentKeywordsButton = (Button)FindName("RecentKeywordsButton");

            Loaded += FileSearchControl_Loaded;
            FileSearchTextBox.PreviewKeyUp += FileSearchTextBox_PreviewKeyUp;
            FileSearchTextBox.PreviewKeyDown += FileSearchTextBox_PreviewKeyDown;
            FileSearchTextBox.KeyUp += FileSearchTextBox_KeyUp;
            FileSearchTextBox.KeyDown += FileSearchTextBox_KeyDown;
            FileSearchTextBox.SuggestionChosen += FileSearchTextBox_SuggestionChosen;
            FileSearchTextBox.QuerySubmitted += FileSearchTextBox_QuerySubmitted;
            FileSearchTextBox.TextChanged += FileSearchTextBox_TextChanged;
            RecentKeywordsButton.Click += RecentKeywordsButton_Click;

            Bindings = new FileSearchControl_obj1_Bindings(this);
            Loading += Bindings.Loading;
            FileSearchTextBox.Loaded += Bindings.ConnectSuggestionsList;
        }

        /// <summary>
        /// The control's x:Bind: FileSearchTextBox.Text from Text (one time), and for each container
        /// the suggestion list realises the template's (x:DataType Tag) HashPath bindings and its
        /// delete box's Tapped and PointerPressed events.
        /// </summary>
        private class FileSearchControl_obj1_Bindings : XamlBindings
        {
            private readonly FileSearchControl dataRoot;

            public FileSearchControl_obj1_Bindings(FileSearchControl dataRoot)
            {
                this.dataRoot = dataRoot;
            }

            protected override void Update_()
            {
                dataRoot.FileSearchTextBox.Text = dataRoot.Text ?? string.Empty;
            }

            public void ConnectSuggestionsList(object sender, RoutedEventArgs e)
            {
                ConnectSuggestionsList(dataRoot.FileSearchTextBox, ProcessBindings);
            }

            private void ProcessBindings(ListViewBase sender, ContainerContentChangingEventArgs args)
            {
                if (args.InRecycleQueue || args.ItemContainer.ContentTemplateRoot is not Grid obj2 || args.Item is not Tag item)
                {
                    return;
                }
                var obj3 = (TextBlock)obj2.Children[0];
                var obj4 = (Viewbox)obj2.Children[1];
                obj4.Tapped -= dataRoot.DeleteKeywordBox_Tapped;
                obj4.Tapped += dataRoot.DeleteKeywordBox_Tapped;
                obj4.PointerPressed -= dataRoot.DeleteKeywordBox_PointerPressed;
                obj4.PointerPressed += dataRoot.DeleteKeywordBox_PointerPressed;

                obj3.Text = item.HashPath ?? string.Empty;
                obj4.Visibility = (Visibility)LookupConverter(dataRoot, "TagTypeVisibilityConverter").Convert(item.HashPath, typeof(Visibility), null, null);
                ((SymbolIcon)obj4.Child).Tag = item.HashPath;
            }
        }
    }
}

#pragma warning restore 1591
