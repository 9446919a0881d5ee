#pragma warning disable 1591

namespace Cydenia.Dialogs
{
    /// <summary>
    /// The generated part of MessageBox.xaml.
    /// </summary>
    partial class MessageBox
    {
        private TextBlock msgTextBox;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Dialogs/MessageBox.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            msgTextBox = (TextBlock)FindName("msgTextBox");
        }
    }
}

#pragma warning restore 1591
