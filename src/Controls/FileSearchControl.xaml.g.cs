#pragma warning disable 1591

using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;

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
        private class FileSearchControl_obj1_Bindings
        {
            private readonly FileSearchControl dataRoot;
            private bool initialized = false;

            public FileSearchControl_obj1_Bindings(FileSearchControl dataRoot)
            {
                this.dataRoot = dataRoot;
            }

            public void Loading(FrameworkElement src, object data)
            {
                Initialize();
            }

            public void Initialize()
            {
                if (!initialized)
                {
                    Update();
                }
            }

            public void Update()
            {
                dataRoot.FileSearchTextBox.Text = dataRoot.Text ?? string.Empty;
                initialized = true;
            }

            public void StopTracking()
            {
                initialized = false;
            }

            /// <summary>
            /// The suggestion list lives in the AutoSuggestBox template's popup.
            /// </summary>
            public void ConnectSuggestionsList(object sender, RoutedEventArgs e)
            {
                var list = (dataRoot.FileSearchTextBox.FindDescendant<Popup>()?.Child as FrameworkElement)?.FindDescendant<ListView>();
                if (list != null)
                {
                    list.ContainerContentChanging -= ProcessBindings;
                    list.ContainerContentChanging += ProcessBindings;
                }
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
                obj4.Visibility = (Visibility)LookupConverter("TagTypeVisibilityConverter").Convert(item.HashPath, typeof(Visibility), null, null);
                ((SymbolIcon)obj4.Child).Tag = item.HashPath;
            }

            private IValueConverter LookupConverter(string key)
            {
                return (IValueConverter)(dataRoot.Resources.ContainsKey(key) ? dataRoot.Resources[key] : Application.Current.Resources[key]);
            }
        }
    }
}

#pragma warning restore 1591
