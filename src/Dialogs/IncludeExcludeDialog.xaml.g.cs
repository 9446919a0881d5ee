#pragma warning disable 1591

namespace Cydenia.Dialogs
{
    /// <summary>
    /// The generated part of IncludeExcludeDialog.xaml.
    /// </summary>
    partial class IncludeExcludeDialog
    {
        private TextBlock InstructionsTextBlock;
        private TextBox ListTextBox;
        private Button AddButton;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Dialogs/IncludeExcludeDialog.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            InstructionsTextBlock = (TextBlock)FindName("InstructionsTextBlock");
            ListTextBox = (TextBox)FindName("ListTextBox");
            AddButton = (Button)FindName("AddButton");

            PrimaryButtonClick += ContentDialog_PrimaryButtonClick;
            AddButton.Click += AddButton_Click;
        }
    }
}

#pragma warning restore 1591
