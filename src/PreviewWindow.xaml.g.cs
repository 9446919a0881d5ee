partial class PreviewWindow : global::Microsoft.UI.Xaml.Window
{
    private global::Cydenia.Controls.FilePreviewControl PreviewControl;
    private bool _contentLoaded;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void InitializeComponent()
    {
        if (_contentLoaded)
        {
            return;
        }

        _contentLoaded = true;

        global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///PreviewWindow.xaml");
        global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

        PreviewControl = (global::Cydenia.Controls.FilePreviewControl)Content;
    }
}
