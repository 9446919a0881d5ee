/*
 * Backs the clipboard settings panel: the page takes the settings service's view model, maps its
 * MaxClips to one of four combo box sizes, and writes user edits straight into that view model.
 * Every edit sets Modified. Saving persists the view model, and only when MaxClips differs from
 * its value at load or last save does it trim stored clips and refresh the clipboard tab. A
 * separate confirmed action clears clips without saving settings.
 */
using Cydenia.Services;
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Cydenia.ViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Windowing;
using WinRT;
using System.Text.Json;
using Windows.UI;
using CommunityToolkit.Mvvm.Messaging;
using Cydenia.Model;
using Cydenia.Dialogs;
using Colors = Microsoft.UI.Colors;
using static CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger;
using Microsoft.UI.Dispatching;
using CommunityToolkit.Mvvm.DependencyInjection;
using System.Text.Encodings.Web;
using System.Text.Unicode;

namespace Cydenia.Pages
{
    /// <summary>
    /// Settings are plain auto-properties, and only Modified raises a change notification, so
    /// bindings to the others hear of no later changes.
    /// </summary>
    public class SettingsClipboardViewModel : ViewModelBase
    {
        private bool _modified = false;

        public int MaxClips { get; set; }
        public bool IgnorePasswords { get; set; }
        public string AppsExcluded { get; set; }
        public bool MonitorClipboard { get; set; }

        public bool Modified
        {
            get => _modified;
            set
            {
                _modified = value;
                RaisePropertyChanged(nameof(Modified));
            }
        }
    }

    public sealed partial class SettingsClipboardPage : UserControl
    {
        DataService _dataService;
        bool _initialized;
        /// <summary>
        /// Baseline for spotting a MaxClips change on save; it is taken after the initial selection
        /// is set and moved after each save that acts on a change.
        /// </summary>
        int _originalMaxClips;
        public SettingsClipboardViewModel ViewModel;

        public SettingsClipboardPage()
        {
            _dataService = App.DiServiceProvider.GetService<DataService>();
            ViewModel = _dataService.SettingsService.SettingsClipboardViewModel!;

            this.InitializeComponent();

            // select
            switch (ViewModel.MaxClips)
            {
                case 100: { MaxClipsComboBox.SelectedIndex = 0; break; }
                case 250: { MaxClipsComboBox.SelectedIndex = 1; break; }
                case 500: { MaxClipsComboBox.SelectedIndex = 2; break; }
                case 1000: { MaxClipsComboBox.SelectedIndex = 3; break; }
                // Any stored value other than the four sizes shows the 250 entry; for example, 300
                // displays index 1 while MaxClips stays 300.
                default: { MaxClipsComboBox.SelectedIndex = 1; break; }
            }

            _originalMaxClips = ViewModel.MaxClips;

            _initialized = true;
        }


        private void SaveChangesButton_Click(object sender, RoutedEventArgs e)
        {
            // Compared before saving; for example, loaded at 250 and switched to 500, the cleanup
            // runs with 500, while switching 250 to 500 and back to 250 skips it.
            bool maxClipsChanged = ViewModel.MaxClips != _originalMaxClips;

            _dataService.SettingsService.SaveSettingsClipboardViewModel();

            if (maxClipsChanged is true)
            {
                // delete excedent clips
                _dataService.ClipsRepository.CleanUpClips(ViewModel.MaxClips, false);
                // Moving the baseline keeps a second save at the same size from trimming or
                // refreshing again.
                _originalMaxClips = ViewModel.MaxClips;
                
                // refresh the clipboard tab
                Globals.App.MainWindow.RefreshTab(TabType.ClipboardTab, false);
            }
                    
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Globals.App.MainWindow.CloseTab(TabType.SettingsTab);
        }


        private void GenericSettingModified(object sender, RoutedEventArgs e)
        {
            ViewModel.Modified = true;
        }

        private void MaxClipsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The constructor's initial selection is not a change, so an unlisted stored MaxClips
            // is kept until the user picks a size.
            if (!_initialized)
                return;

            // This maps indices back to the sizes the constructor uses; an index outside 0..3
            // leaves MaxClips unchanged but still marks the settings modified.
            switch (MaxClipsComboBox.SelectedIndex)
            {
                case 0: { ViewModel.MaxClips = 100; break; }
                case 1: { ViewModel.MaxClips = 250; break; }
                case 2: { ViewModel.MaxClips = 500; break; }
                case 3: { ViewModel.MaxClips = 1000; break; }
            }
            ViewModel.Modified = true;
        }

        private void AppsExcludedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the full text on each change.
            ViewModel.AppsExcluded = AppsExcludedTextBox.Text;
            ViewModel.Modified = true;
        }

        private async void CleanUpButton_Click(object sender, RoutedEventArgs e)
        {
            var result = await MessageBox.Show("Do you wish to delete all the clips? Tagged and pinned clips will be preserved.", "Clean up", MessageBoxType.YesNo, this);
            if (result is not MessageBoxResult.Yes)
                return;

            // Unlike the save path, this passes a limit of 0 with the flag set, and it neither
            // saves settings nor touches Modified.
            _dataService.ClipsRepository.CleanUpClips(0, true);
            
            // refresh the clipboard tab
            Globals.App.MainWindow.RefreshTab(TabType.ClipboardTab, false);                    
        }
    }
}
