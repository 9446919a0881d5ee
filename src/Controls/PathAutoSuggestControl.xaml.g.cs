#pragma warning disable 1591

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
        private class PathAutoSuggestControl_obj1_Bindings : XamlBindings
        {
            private readonly PathAutoSuggestControl dataRoot;

            public PathAutoSuggestControl_obj1_Bindings(PathAutoSuggestControl dataRoot)
            {
                this.dataRoot = dataRoot;
            }

            protected override void Update_()
            {
                dataRoot.PathAutoSuggestBox.Text = dataRoot.Text ?? string.Empty;
            }

            public void ConnectSuggestionsList(object sender, RoutedEventArgs e)
            {
                ConnectSuggestionsList(dataRoot.PathAutoSuggestBox, ProcessBindings);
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
