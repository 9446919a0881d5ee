#pragma warning disable 1591

using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Controls
{
    /// <summary>
    /// The generated part of PathAutoSuggestControl.xaml.
    /// </summary>
    partial class PathAutoSuggestControl
    {
        private AutoSuggestBox PathAutoSuggestBox;
        private bool _contentLoaded;
        private PathAutoSuggestControl_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Controls/PathAutoSuggestControl.xaml"), ComponentResourceLocation.Application);

            PathAutoSuggestBox = (AutoSuggestBox)FindName("PathAutoSuggestBox");

            PathAutoSuggestBox.SuggestionChosen += PathAutoSuggestBox_SuggestionChosen;
            PathAutoSuggestBox.KeyUp += PathAutoSuggestBox_KeyUp;
            PathAutoSuggestBox.QuerySubmitted += PathAutoSuggestBox_QuerySubmitted;
            PathAutoSuggestBox.TextChanged += PathAutoSuggestBox_TextChanged;

            Bindings = new PathAutoSuggestControl_obj1_Bindings(this);
            Loading += Bindings.Loading;
            PathAutoSuggestBox.Loaded += Bindings.ConnectSuggestionsList;
        }

        /// <summary>
        /// The control's x:Bind: PathAutoSuggestBox.Text from Text (one time), and the suggestion
        /// template's TextBlock.Text from DirectoryInfo.FullName for each container the suggestion list
        /// realises.
        /// </summary>
        private class PathAutoSuggestControl_obj1_Bindings
        {
            private readonly PathAutoSuggestControl dataRoot;
            private bool initialized = false;

            public PathAutoSuggestControl_obj1_Bindings(PathAutoSuggestControl dataRoot)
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
                dataRoot.PathAutoSuggestBox.Text = dataRoot.Text ?? string.Empty;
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
                var list = (dataRoot.PathAutoSuggestBox.FindDescendant<Popup>()?.Child as FrameworkElement)?.FindDescendant<ListView>();
                if (list != null)
                {
                    list.ContainerContentChanging -= ProcessBindings;
                    list.ContainerContentChanging += ProcessBindings;
                }
            }

            private void ProcessBindings(ListViewBase sender, ContainerContentChangingEventArgs args)
            {
                if (!args.InRecycleQueue && args.ItemContainer.ContentTemplateRoot is Grid obj2 && args.Item is System.IO.DirectoryInfo item)
                {
                    ((TextBlock)obj2.Children[0]).Text = item.FullName;
                }
            }
        }
    }
}

#pragma warning restore 1591
