#pragma warning disable 1591

using System;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsAdvancedPage: the elements named in SettingsAdvancedPage.xaml, the hookup of its
    /// events and its x:Bind bindings.
    /// </summary>
    partial class SettingsAdvancedPage
    {
        private TextBox DataFolderTextBox;
        private Button DataFolderBrowseButton;
        private Button DataFolderDefaultButton;
        private TextBox FileManagerTextBox;
        private Button FileManagerDefaultButton;
        private TextBox CommandPromptTextBox;
        private Button CommandPromptDefaultButton;
        private TextBox FilePreviewerTextBox;
        private Button FilePreviewerDefaultButton;
        private TextBox ImageEditorTextBox;
        private Button ImageEditorDefaultButton;
        private Button SaveButton;
        private Button CloseButton;
        private bool _contentLoaded;
        private SettingsAdvancedPage_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Pages/SettingsAdvancedPage.xaml"), ComponentResourceLocation.Application);

            DataFolderTextBox = (TextBox)FindName(nameof(DataFolderTextBox));
            DataFolderBrowseButton = (Button)FindName(nameof(DataFolderBrowseButton));
            DataFolderDefaultButton = (Button)FindName(nameof(DataFolderDefaultButton));
            FileManagerTextBox = (TextBox)FindName(nameof(FileManagerTextBox));
            FileManagerDefaultButton = (Button)FindName(nameof(FileManagerDefaultButton));
            CommandPromptTextBox = (TextBox)FindName(nameof(CommandPromptTextBox));
            CommandPromptDefaultButton = (Button)FindName(nameof(CommandPromptDefaultButton));
            FilePreviewerTextBox = (TextBox)FindName(nameof(FilePreviewerTextBox));
            FilePreviewerDefaultButton = (Button)FindName(nameof(FilePreviewerDefaultButton));
            ImageEditorTextBox = (TextBox)FindName(nameof(ImageEditorTextBox));
            ImageEditorDefaultButton = (Button)FindName(nameof(ImageEditorDefaultButton));
            SaveButton = (Button)FindName(nameof(SaveButton));
            CloseButton = (Button)FindName(nameof(CloseButton));

            foreach (var textBox in new[] { DataFolderTextBox, FileManagerTextBox, CommandPromptTextBox, FilePreviewerTextBox, ImageEditorTextBox })
                textBox.TextChanged += GenericTextChanged;
            foreach (var button in new[] { DataFolderDefaultButton, FileManagerDefaultButton, CommandPromptDefaultButton, FilePreviewerDefaultButton, ImageEditorDefaultButton })
                button.Click += DefaultButton_Click;
            DataFolderBrowseButton.Click += DataFolderBrowseButton_Click;
            SaveButton.Click += SaveChangesButton_Click;
            CloseButton.Click += CloseButton_Click;

            Bindings = new SettingsAdvancedPage_obj1_Bindings(this);
            Loading += (s, e) => Bindings.Initialize();
        }

        /// <summary>
        /// The page-level bindings: the text boxes two-way, Save enabled by ViewModel.Modified.
        /// </summary>
        private class SettingsAdvancedPage_obj1_Bindings : SettingsBindings<SettingsAdvancedViewModel>
        {
            private readonly SettingsAdvancedPage dataRoot;

            public SettingsAdvancedPage_obj1_Bindings(SettingsAdvancedPage root) : base(() => root.ViewModel)
            {
                dataRoot = root;
                TwoWay(root.DataFolderTextBox, v => root.ViewModel.DataFolderPath = v);
                TwoWay(root.FileManagerTextBox, v => root.ViewModel.FileManagerPath = v);
                TwoWay(root.CommandPromptTextBox, v => root.ViewModel.CommandPromptPath = v);
                TwoWay(root.FilePreviewerTextBox, v => root.ViewModel.FilePreviewerPath = v);
                TwoWay(root.ImageEditorTextBox, v => root.ViewModel.ImageEditorPath = v);
            }

            protected override void Update_(SettingsAdvancedViewModel viewModel)
            {
                dataRoot.DataFolderTextBox.Text = viewModel.DataFolderPath ?? "";
                dataRoot.FileManagerTextBox.Text = viewModel.FileManagerPath ?? "";
                dataRoot.CommandPromptTextBox.Text = viewModel.CommandPromptPath ?? "";
                dataRoot.FilePreviewerTextBox.Text = viewModel.FilePreviewerPath ?? "";
                dataRoot.ImageEditorTextBox.Text = viewModel.ImageEditorPath ?? "";
            }

            protected override void UpdateOneWay(SettingsAdvancedViewModel viewModel, string propertyName)
            {
                if (Changed(propertyName, nameof(viewModel.Modified)))
                    dataRoot.SaveButton.IsEnabled = viewModel.Modified;
            }
        }
    }
}
