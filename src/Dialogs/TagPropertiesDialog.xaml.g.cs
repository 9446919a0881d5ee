#pragma warning disable 1591

using System.ComponentModel;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Cydenia.Controls;

namespace Cydenia.Dialogs
{
    /// <summary>
    /// The generated part of TagPropertiesDialog.xaml.
    /// </summary>
    partial class TagPropertiesDialog
    {
        private TextBox TagNameTextBox;
        private CheckBox NestedCheckBox;
        private TextBlock MsgLabel;
        private CheckBox ColorCheckBox;
        private ColorPickerButton ColorPickerButton;
        private bool _contentLoaded;
        private TagPropertiesDialog_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("ms-appx:///Dialogs/TagPropertiesDialog.xaml"), ComponentResourceLocation.Application);

            TagNameTextBox = (TextBox)FindName("TagNameTextBox");
            NestedCheckBox = (CheckBox)FindName("NestedCheckBox");
            MsgLabel = (TextBlock)FindName("MsgLabel");
            ColorCheckBox = (CheckBox)FindName("ColorCheckBox");
            ColorPickerButton = (ColorPickerButton)FindName("ColorPickerButton");

            PrimaryButtonClick += ContentDialog_PrimaryButtonClick;
            Loaded += ContentDialog_Loaded;

            Bindings = new TagPropertiesDialog_obj1_Bindings(this);
            Loading += Bindings.Loading;
        }

        /// <summary>
        /// The dialog's x:Bind: TagNameTextBox.Text from TheTag.Name (one way), ColorCheckBox.IsChecked
        /// from TheTag.ColorSet (one time) and ColorPickerButton.IsEnabled with ColorCheckBox.IsChecked
        /// (two way, through NullBoolConverter).
        /// </summary>
        private class TagPropertiesDialog_obj1_Bindings : XamlBindings
        {
            private readonly TagPropertiesDialog dataRoot;
            private Tag trackedTag;

            public TagPropertiesDialog_obj1_Bindings(TagPropertiesDialog dataRoot)
            {
                this.dataRoot = dataRoot;
                dataRoot.ColorCheckBox.RegisterPropertyChangedCallback(ToggleButton.IsCheckedProperty, (sender, dp) =>
                {
                    if (initialized)
                    {
                        Update_ColorCheckBox_IsChecked();
                    }
                });
                dataRoot.ColorPickerButton.RegisterPropertyChangedCallback(Control.IsEnabledProperty, (sender, dp) =>
                {
                    if (initialized)
                    {
                        dataRoot.ColorCheckBox.IsChecked = (bool?)LookupConverter(dataRoot, "NullBoolConverter").ConvertBack(dataRoot.ColorPickerButton.IsEnabled, typeof(bool?), null, null);
                    }
                });
            }

            protected override void Update_()
            {
                var tag = dataRoot.TheTag;
                StopTracking();
                if (tag != null)
                {
                    trackedTag = tag;
                    trackedTag.PropertyChanged += Tag_PropertyChanged;
                    dataRoot.TagNameTextBox.Text = tag.Name ?? string.Empty;
                    dataRoot.ColorCheckBox.IsChecked = tag.ColorSet;
                }
                Update_ColorCheckBox_IsChecked();
            }

            public override void StopTracking()
            {
                if (trackedTag != null)
                {
                    trackedTag.PropertyChanged -= Tag_PropertyChanged;
                    trackedTag = null;
                }
                base.StopTracking();
            }

            private void Tag_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Name")
                {
                    dataRoot.TagNameTextBox.Text = trackedTag.Name ?? string.Empty;
                }
            }

            private void Update_ColorCheckBox_IsChecked()
            {
                dataRoot.ColorPickerButton.IsEnabled = (bool)LookupConverter(dataRoot, "NullBoolConverter").Convert(dataRoot.ColorCheckBox.IsChecked, typeof(bool), null, null);
            }
        }
    }
}

#pragma warning restore 1591
