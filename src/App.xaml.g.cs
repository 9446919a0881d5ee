namespace Cydenia
{
    public partial class App : global::Microsoft.UI.Xaml.Application
    {
        private bool _contentLoaded;

        /// <summary>
        /// Loads App.xaml: the control resources and the converters looked up by key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///App.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator);
        }
    }
}
