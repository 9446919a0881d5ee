#pragma warning disable 1591

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsTroubleshootPage: the elements named in SettingsTroubleshootPage.xaml and the
    /// hookup of its events.
    /// </summary>
    partial class SettingsTroubleshootPage
    {
        private TextBox IniTextBox;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Pages/SettingsTroubleshootPage.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            IniTextBox = (TextBox)FindName(nameof(IniTextBox));
            // The unnamed "Save changes" button comes first beside the text box.
            ((Button)((Panel)IniTextBox.Parent).Children[0]).Click += SaveChangesButton_Click;
        }
    }
}
