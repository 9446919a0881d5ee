namespace Cydenia
{
    partial class DeskbarWindow : global::Microsoft.UI.Xaml.Window
    {
        private global::Microsoft.UI.Xaml.Controls.Grid RootGrid;
        private global::Microsoft.UI.Xaml.Controls.Button FilesButton;
        private global::Microsoft.UI.Xaml.Controls.Button FoldersButton;
        private global::Microsoft.UI.Xaml.Controls.Button ClipboardButton;
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///DeskbarWindow.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            RootGrid = (global::Microsoft.UI.Xaml.Controls.Grid)Content;
            FilesButton = (global::Microsoft.UI.Xaml.Controls.Button)RootGrid.FindName("FilesButton");
            FoldersButton = (global::Microsoft.UI.Xaml.Controls.Button)RootGrid.FindName("FoldersButton");
            ClipboardButton = (global::Microsoft.UI.Xaml.Controls.Button)RootGrid.FindName("ClipboardButton");

            RootGrid.PointerEntered += RootGrid_PointerEntered;
            RootGrid.PointerExited += RootGrid_PointerExited;
            FilesButton.Click += FilesButton_Click;
            FoldersButton.Click += FoldersButton_Click;
            ClipboardButton.Click += ClipboardButton_Click;
        }
    }
}
