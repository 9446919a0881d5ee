#pragma warning disable 1591

using Cydenia.Controls;

namespace Cydenia.Dialogs
{
    /// <summary>
    /// The generated part of InputDialog.xaml.
    /// </summary>
    partial class InputDialog
    {
        private TextBlock InputLabel;
        private TextBox InputTextBox;
        private TextBlock MsgLabel;
        private bool _contentLoaded;
        private InputDialog_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Dialogs/InputDialog.xaml"), Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);

            InputLabel = (TextBlock)FindName("InputLabel");
            InputTextBox = (TextBox)FindName("InputTextBox");
            MsgLabel = (TextBlock)FindName("MsgLabel");

            PreviewKeyUp += ContentDialog_PreviewKeyUp;
            PrimaryButtonClick += ContentDialog_PrimaryButtonClick;

            Bindings = new InputDialog_obj1_Bindings(this);
            Loading += Bindings.Loading;
        }

        /// <summary>
        /// The dialog's x:Bind: InputLabel.Text from Label (one time) and InputTextBox.Text with Input
        /// (two way, written back when the text box loses focus).
        /// </summary>
        private class InputDialog_obj1_Bindings : XamlBindings
        {
            private readonly InputDialog dataRoot;

            public InputDialog_obj1_Bindings(InputDialog dataRoot)
            {
                this.dataRoot = dataRoot;
                dataRoot.InputTextBox.LostFocus += (sender, e) =>
                {
                    if (initialized)
                    {
                        dataRoot.Input = dataRoot.InputTextBox.Text;
                    }
                };
            }

            protected override void Update_()
            {
                dataRoot.InputLabel.Text = dataRoot.Label ?? string.Empty;
                dataRoot.InputTextBox.Text = dataRoot.Input ?? string.Empty;
            }
        }
    }
}

#pragma warning restore 1591
