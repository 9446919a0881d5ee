#pragma warning disable 1591

using System;
using Cydenia.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Pages
{
    /// <summary>
    /// SettingsHotkeysPage: the elements named in SettingsHotkeysPage.xaml, the hookup of its
    /// events and its x:Bind bindings.
    /// </summary>
    partial class SettingsHotkeysPage
    {
        private Button CloseButton;
        private HotkeyTextBoxControl FilesHotkeyTextBox;
        private HotkeyTextBoxControl FoldersHotkeyTextBox;
        private HotkeyTextBoxControl ClipboardHotkeyTextBox;
        private HotkeyTextBoxControl PasteClipHotkeyTextBox;
        private TextBlock PasteClipHotkeyTip;
        private TextBlock ClipboardHotkeyTip;
        private TextBlock FoldersHotkeyTip;
        private TextBlock FilesHotkeyTip;
        private bool _contentLoaded;
        private SettingsHotkeysPage_obj1_Bindings Bindings;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Pages/SettingsHotkeysPage.xaml"), ComponentResourceLocation.Application);

            CloseButton = (Button)FindName(nameof(CloseButton));
            FilesHotkeyTextBox = (HotkeyTextBoxControl)FindName(nameof(FilesHotkeyTextBox));
            FoldersHotkeyTextBox = (HotkeyTextBoxControl)FindName(nameof(FoldersHotkeyTextBox));
            ClipboardHotkeyTextBox = (HotkeyTextBoxControl)FindName(nameof(ClipboardHotkeyTextBox));
            PasteClipHotkeyTextBox = (HotkeyTextBoxControl)FindName(nameof(PasteClipHotkeyTextBox));
            PasteClipHotkeyTip = (TextBlock)FindName(nameof(PasteClipHotkeyTip));
            ClipboardHotkeyTip = (TextBlock)FindName(nameof(ClipboardHotkeyTip));
            FoldersHotkeyTip = (TextBlock)FindName(nameof(FoldersHotkeyTip));
            FilesHotkeyTip = (TextBlock)FindName(nameof(FilesHotkeyTip));
            // The unnamed "Save changes" button comes first beside the Close button.
            var saveButton = (Button)((Panel)CloseButton.Parent).Children[0];

            saveButton.Click += SaveChangesButton_Click;
            CloseButton.Click += CloseButton_Click;
            FilesHotkeyTextBox.HotkeyChanged += FilesHotkeyTextBox_HotkeyChanged;
            FoldersHotkeyTextBox.HotkeyChanged += FoldersHotkeyTextBox_HotkeyChanged;
            ClipboardHotkeyTextBox.HotkeyChanged += ClipboardHotkeyTextBox_HotkeyChanged;
            PasteClipHotkeyTextBox.HotkeyChanged += PasteClipHotkeyTextBox_HotkeyChanged;
            foreach (var hotkeyTextBox in new[] { FilesHotkeyTextBox, FoldersHotkeyTextBox, ClipboardHotkeyTextBox, PasteClipHotkeyTextBox })
                hotkeyTextBox.HotkeyChanging += Generic_HotkeyChanging;

            Bindings = new SettingsHotkeysPage_obj1_Bindings(this, saveButton);
            Loading += (s, e) => Bindings.Initialize();
        }

        /// <summary>
        /// The page-level bindings: each hotkey box's Hotkey once, Save's IsEnabled one-way.
        /// </summary>
        private class SettingsHotkeysPage_obj1_Bindings : SettingsBindings<SettingsHotkeysViewModel>
        {
            private readonly SettingsHotkeysPage dataRoot;
            private readonly Button obj2;

            public SettingsHotkeysPage_obj1_Bindings(SettingsHotkeysPage root, Button saveButton) : base(() => root.ViewModel)
            {
                dataRoot = root;
                obj2 = saveButton;
            }

            protected override void Update_(SettingsHotkeysViewModel viewModel)
            {
                dataRoot.FilesHotkeyTextBox.Hotkey = viewModel.HotkeyFiles;
                dataRoot.FoldersHotkeyTextBox.Hotkey = viewModel.HotkeyFolders;
                dataRoot.ClipboardHotkeyTextBox.Hotkey = viewModel.HotkeyClipboard;
                dataRoot.PasteClipHotkeyTextBox.Hotkey = viewModel.HotkeyPasteClip;
            }

            protected override void UpdateOneWay(SettingsHotkeysViewModel viewModel, string propertyName)
            {
                if (Changed(propertyName, nameof(viewModel.Modified)))
                    obj2.IsEnabled = viewModel.Modified;
            }
        }
    }
}
