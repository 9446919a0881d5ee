#pragma warning disable 1591

namespace Cydenia.Controls
{
    /// <summary>
    /// The generated part of HotkeyTextBoxControl.xaml.
    /// </summary>
    partial class HotkeyTextBoxControl
    {
        private TextBox HotkeyTextBox;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Controls/HotkeyTextBoxControl.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            HotkeyTextBox = (TextBox)FindName("HotkeyTextBox");
            HotkeyTextBox.KeyUp += HotkeyTextBox_KeyUp;
            HotkeyTextBox.KeyDown += HotkeyTextBox_KeyDown;
        }
    }
}

#pragma warning restore 1591
