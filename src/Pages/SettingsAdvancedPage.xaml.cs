using Cydenia.Dialogs;
using Cydenia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace Cydenia.Pages;

public sealed partial class SettingsAdvancedPage : UserControl
{
    private DataService _dataService;
    public SettingsAdvancedViewModel ViewModel;
    private SettingsAdvancedViewModel _oldSettings;

    public SettingsAdvancedPage()
    {
        _dataService = App.DiServiceProvider.GetService<DataService>()!;
        ViewModel = _dataService.SettingsService.SettingsAdvancedViewModel!;
        // Snapshot of the settings as loaded; an edit counts as a change only while a value
        // differs from it.
        _oldSettings = (SettingsAdvancedViewModel)ViewModel.Clone();

        InitializeComponent();
    }

    private async void SaveChangesButton_Click(object sender, RoutedEventArgs e)
    {
        var iniService = _dataService.IniService;
        // The data folder lives in settings.ini and is used from the next start; the data files
        // go along only if the user says so.
        bool moveDataFolder = string.Compare(ViewModel.DataFolderPath, iniService.DataFolderPath, true) != 0;
        var copyDataFiles = MessageBoxResult.No;
        if (moveDataFolder)
        {
            copyDataFiles = await MessageBox.Show("Do you wish to copy the data files to the new data folder?", "Data folder", MessageBoxType.YesNoCancel, this);
            if (copyDataFiles is MessageBoxResult.Cancel)
                return;
        }

        _dataService.SettingsService.SaveSettingsAdvancedViewModel();
        _oldSettings = (SettingsAdvancedViewModel)ViewModel.Clone();

        // The app restarts only when the new folder is set and, if asked, the data files are
        // copied into it.
        if (moveDataFolder && iniService.SetDataFolderPath(ViewModel.DataFolderPath, copyDataFiles is MessageBoxResult.Yes)
            && (!iniService.ShouldCopyDataFilesToNewDataFolderPath || iniService.CopyDataFilesToNewDataFolderPath()))
        {
            Globals.App.MainWindow.RestartApp("/showApp");
        }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        Globals.App.MainWindow.CloseTab(TabType.SettingsTab);
    }

    private void GenericTextChanged(object sender, TextChangedEventArgs e)
    {
        // TextChanged also follows the text the bindings put in on loading, so the values are
        // compared rather than the event counted.
        ViewModel.Modified = ViewModel.DataFolderPath != _oldSettings.DataFolderPath
            || ViewModel.FileManagerPath != _oldSettings.FileManagerPath
            || ViewModel.CommandPromptPath != _oldSettings.CommandPromptPath
            || ViewModel.FilePreviewerPath != _oldSettings.FilePreviewerPath
            || ViewModel.ImageEditorPath != _oldSettings.ImageEditorPath;
    }

    private void DefaultButton_Click(object sender, RoutedEventArgs e)
    {
        var settingsService = _dataService.SettingsService;
        if (sender == DataFolderDefaultButton)
            DataFolderTextBox.Text = _dataService.IniService.DefaultDataFolderPath;
        else if (sender == FileManagerDefaultButton)
            FileManagerTextBox.Text = settingsService.GetDefaultFileManagerCommandLine();
        else if (sender == CommandPromptDefaultButton)
            CommandPromptTextBox.Text = settingsService.GetDefaultCommandPromptCommandLine();
        else if (sender == FilePreviewerDefaultButton)
            FilePreviewerTextBox.Text = settingsService.GetDefaultFilePreviewerCommandLine();
        else if (sender == ImageEditorDefaultButton)
            ImageEditorTextBox.Text = settingsService.GetDefaultImageEditorCommandLine();
    }

    private async void DataFolderBrowseButton_Click(object sender, RoutedEventArgs e)
    {
        FolderPicker picker = Globals.App.MainWindow.BeginFolderPicker();
        InitializeWithWindow.Initialize(picker, Globals.App.MainWindow.Handle);
        picker.FileTypeFilter.Add("*");

        var folder = await picker.PickSingleFolderAsync();

        Globals.App.MainWindow.EndFolderPicker();

        if (folder != null)
            DataFolderTextBox.Text = folder.Path;
    }
}
