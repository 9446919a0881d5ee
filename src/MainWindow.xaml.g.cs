namespace Cydenia
{
    partial class MainWindow : global::Microsoft.UI.Xaml.Window
    {
        private global::Cydenia.MainWindowControl RootControl;
        private bool _contentLoaded;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///MainWindow.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            RootControl = (global::Cydenia.MainWindowControl)Content;
        }
    }
}
