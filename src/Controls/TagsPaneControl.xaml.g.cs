namespace Cydenia.Controls
{
    partial class TagsPaneControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        private global::Microsoft.UI.Xaml.Controls.TreeView TagsTreeView;
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///Controls/TagsPaneControl.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            TagsTreeView = (global::Microsoft.UI.Xaml.Controls.TreeView)FindName("TagsTreeView");
            TagsTreeView.ItemInvoked += TagsTreeView_ItemInvoked;
            TagsTreeView.Expanding += TagsTreeView_Expanding;
            TagsTreeView.Collapsed += TagsTreeView_Collapsed;
            TagsTreeView.DragItemsStarting += TagsTreeView_DragItemsStarting;
            TagsTreeView.DragItemsCompleted += TagsTreeView_DragItemsCompleted;
        }
    }
}
