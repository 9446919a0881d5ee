/*
 * Lets the user change four global hotkeys on a copy of the shared hotkey settings, so nothing
 * reaches the settings service until Save is pressed. Each hotkey text box, once changed, writes
 * its new int code into the matching property of the copy, shows that box's tip and marks the page
 * modified. Save makes the copy the service's settings, persists them and then calls the main
 * window's RegisterHotkeys with false. Generic_HotkeyChanging calls RegisterHotkeys with true
 * while a hotkey is being changed.
 */
using System;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Cydenia.Controls;
using Cydenia.Model;
using Microsoft.Extensions.DependencyInjection;

namespace Cydenia.Pages
{
    /// <summary>
    /// Only Modified raises a property-change notification; the hotkey codes and strings are plain
    /// auto-properties, so a binding won't see later changes to them.
    /// </summary>
    public class SettingsHotkeysViewModel : ViewModelBase
    {
        public int HotkeyFiles { get; set; }
        public string HotkeyFilesString { get; set; }
        public int HotkeyFolders { get; set; }
        public string HotkeyFoldersString { get; set; }
        public int HotkeyClipboard { get; set; }
        public string HotkeyClipboardString { get; set; }
        public int HotkeyPasteClip { get; set; }
        public string HotkeyPasteClipString { get; set; }

        private bool _modified;
        public bool Modified
        {
            get => _modified;
            set { _modified = value; RaisePropertyChanged(nameof(Modified)); }
        }
    }

    public sealed partial class SettingsHotkeysPage : UserControl
    {
        private DataService _dataService;
        public SettingsHotkeysViewModel ViewModel;

        public SettingsHotkeysPage()
        {
            _dataService = App.DiServiceProvider.GetService<DataService>()!;

            // Working on a clone keeps edits out of the service's instance; closing the tab
            // without saving leaves the service's settings as they were.
            ViewModel = (SettingsHotkeysViewModel)_dataService.SettingsService.SettingsHotkeysViewModel.Clone();

            InitializeComponent();
        }

        private void SaveChangesButton_Click(object sender, RoutedEventArgs e)
        {
            // The page's own instance becomes the service's view model, so after a save any
            // further edits on this page change the shared object directly.
            _dataService.SettingsService.SettingsHotkeysViewModel = ViewModel;
            _dataService.SettingsService.SaveSettingsHotkeysViewModel();

            // Called only after the save, so the re-registration runs while the service holds the
            // new codes.
            Globals.App.MainWindow!.RegisterHotkeys(false);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Globals.App.MainWindow!.CloseTab(TabType.SettingsTab);
        }

        private void FilesHotkeyTextBox_HotkeyChanged(object? sender, EventArgs e)
        {
            FilesHotkeyTip.Visibility = Visibility.Visible;
            // The code is read from the text box after its change event fires, so the view model
            // gets the final value.
            ViewModel.HotkeyFiles = FilesHotkeyTextBox.Hotkey;
            ViewModel.Modified = true;
        }

        private void FoldersHotkeyTextBox_HotkeyChanged(object? sender, EventArgs e)
        {
            FoldersHotkeyTip.Visibility = Visibility.Visible;
            ViewModel.HotkeyFolders = FoldersHotkeyTextBox.Hotkey;
            ViewModel.Modified = true;
        }

        private void ClipboardHotkeyTextBox_HotkeyChanged(object? sender, EventArgs e)
        {
            ClipboardHotkeyTip.Visibility = Visibility.Visible;
            ViewModel.HotkeyClipboard = ClipboardHotkeyTextBox.Hotkey;
            ViewModel.Modified = true;
        }

        private void PasteClipHotkeyTextBox_HotkeyChanged(object? sender, EventArgs e)
        {
            PasteClipHotkeyTip.Visibility = Visibility.Visible;
            ViewModel.HotkeyPasteClip = PasteClipHotkeyTextBox.Hotkey;
            ViewModel.Modified = true;
        }

        /// <summary>
        /// One handler serves every hotkey box; it passes true, where a save passes false.
        /// </summary>
        private void Generic_HotkeyChanging(object? sender, EventArgs e)
        {
            Globals.App.MainWindow!.RegisterHotkeys(true);
        }
    }
}
