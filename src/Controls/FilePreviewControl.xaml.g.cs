namespace Cydenia.Controls
{
    partial class FilePreviewControl : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        private global::Microsoft.UI.Xaml.Controls.Image PreviewImage;
        private global::Microsoft.UI.Xaml.Controls.TextBlock PreviewText;
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///Controls/FilePreviewControl.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            PreviewImage = (global::Microsoft.UI.Xaml.Controls.Image)FindName("PreviewImage");
            PreviewText = (global::Microsoft.UI.Xaml.Controls.TextBlock)FindName("PreviewText");
        }
    }
}
