#pragma warning disable 1591

namespace Cydenia.Controls
{
    /// <summary>
    /// The generated part of NotePaneControl.xaml.
    /// </summary>
    partial class NotePaneControl
    {
        private TextBlock FileNameLabel;
        private TextBlock CharsLeftLabel;
        private TextBox NoteTextBox;
        private Button ClosePaneButton;
        private AppBarButton CancelButton;
        private AppBarButton SaveButton;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Controls/NotePaneControl.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            FileNameLabel = (TextBlock)FindName("FileNameLabel");
            CharsLeftLabel = (TextBlock)FindName("CharsLeftLabel");
            NoteTextBox = (TextBox)FindName("NoteTextBox");
            ClosePaneButton = (Button)FindName("ClosePaneButton");
            CancelButton = (AppBarButton)FindName("CancelButton");
            SaveButton = (AppBarButton)FindName("SaveButton");

            NoteTextBox.KeyUp += NoteTextBox_KeyUp;
            NoteTextBox.GotFocus += NoteTextBox_GotFocus;
            NoteTextBox.LostFocus += NoteTextBox_LostFocus;
            ClosePaneButton.Click += ClosePaneButton_Click;
            CancelButton.Click += CancelButton_Click;
            SaveButton.Click += SaveButton_Click;
        }
    }
}

#pragma warning restore 1591
