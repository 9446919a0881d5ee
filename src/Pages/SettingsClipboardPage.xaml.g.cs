#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsClipboardPage: the elements named in SettingsClipboardPage.xaml, the hookup of its
    /// events and its x:Bind bindings.
    /// </summary>
    partial class SettingsClipboardPage
    {
        private Button CleanUpButton;
        private ComboBox MaxClipsComboBox;
        private CheckBox MonitorClipboardCheckBox;
        private CheckBox IgnorePasswordsCheckBox;
        private TextBox AppsExcludedTextBox;
        private Button CloseButton;
        private bool _contentLoaded;
        private SettingsClipboardPage_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Pages/SettingsClipboardPage.xaml"), ComponentResourceLocation.Application);

            CleanUpButton = (Button)FindName(nameof(CleanUpButton));
            MaxClipsComboBox = (ComboBox)FindName(nameof(MaxClipsComboBox));
            MonitorClipboardCheckBox = (CheckBox)FindName(nameof(MonitorClipboardCheckBox));
            IgnorePasswordsCheckBox = (CheckBox)FindName(nameof(IgnorePasswordsCheckBox));
            AppsExcludedTextBox = (TextBox)FindName(nameof(AppsExcludedTextBox));
            CloseButton = (Button)FindName(nameof(CloseButton));
            // The unnamed "Save" button follows the Close button in their grid.
            var saveButton = (Button)((Panel)CloseButton.Parent).Children[1];

            CleanUpButton.Click += CleanUpButton_Click;
            MaxClipsComboBox.SelectionChanged += MaxClipsComboBox_SelectionChanged;
            MonitorClipboardCheckBox.Click += GenericSettingModified;
            IgnorePasswordsCheckBox.Click += GenericSettingModified;
            AppsExcludedTextBox.TextChanged += AppsExcludedTextBox_TextChanged;
            CloseButton.Click += CloseButton_Click;
            saveButton.Click += SaveChangesButton_Click;

            Bindings = new SettingsClipboardPage_obj1_Bindings(this, saveButton);
            Loading += (s, e) => Bindings.Initialize();
        }

        /// <summary>
        /// The page-level bindings: the check boxes two-way, the excluded apps and Save's
        /// IsEnabled one-way.
        /// </summary>
        private class SettingsClipboardPage_obj1_Bindings : SettingsBindings<SettingsClipboardViewModel>
        {
            private readonly SettingsClipboardPage dataRoot;
            private readonly Button obj17;

            public SettingsClipboardPage_obj1_Bindings(SettingsClipboardPage root, Button saveButton) : base(() => root.ViewModel)
            {
                dataRoot = root;
                obj17 = saveButton;
                TwoWay(root.MonitorClipboardCheckBox, v => root.ViewModel.MonitorClipboard = v);
                TwoWay(root.IgnorePasswordsCheckBox, v => root.ViewModel.IgnorePasswords = v);
            }

            protected override void Update_(SettingsClipboardViewModel viewModel)
            {
                dataRoot.MonitorClipboardCheckBox.IsChecked = viewModel.MonitorClipboard;
                dataRoot.IgnorePasswordsCheckBox.IsChecked = viewModel.IgnorePasswords;
            }

            protected override void UpdateOneWay(SettingsClipboardViewModel viewModel, string propertyName)
            {
                if (Changed(propertyName, nameof(viewModel.AppsExcluded)))
                    dataRoot.AppsExcludedTextBox.Text = viewModel.AppsExcluded ?? "";
                if (Changed(propertyName, nameof(viewModel.Modified)))
                    obj17.IsEnabled = viewModel.Modified;
            }
        }
    }
}
