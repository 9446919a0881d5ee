/*
 * Backs a settings page for general options. The constructor takes the shared view model from the
 * data service and keeps a clone of it as the last-saved baseline. It then copies the model's
 * values into the update-interval combo box and the theme radio buttons. Change handlers write
 * into the view model and set its Modified flag, but ignore events raised before construction
 * finishes. Saving persists the model and compares it with the baseline to decide which window
 * actions to run, then takes a fresh baseline.
 */
using Cydenia.Model;
using Cydenia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.IO;
using Windows.Storage;

namespace Cydenia.Pages;

public sealed partial class SettingsGeneralPage : UserControl
{
    private DataService _dataService = null!;
    private bool _initialized;
    private bool _themeChanged;
    public SettingsGeneralViewModel ViewModel = null!;
    private SettingsGeneralViewModel _oldSettings = null!;
    /// <summary>
    /// The shortcut in the user's Startup folder; whether this file exists decides whether
    /// run-at-startup is really in effect.
    /// </summary>
    private string _startupShortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "Cydenia.lnk");

    public SettingsGeneralPage()
    {
        _dataService = App.DiServiceProvider.GetService<DataService>()!;
        _oldSettings = (SettingsGeneralViewModel)_dataService.SettingsService.SettingsGeneralViewModel.Clone();
        ViewModel = _dataService.SettingsService.SettingsGeneralViewModel;
        // If the setting claims run-at-startup but the shortcut is gone, both the model and the
        // baseline are set to false, so the next save sees no difference and does not recreate the
        // shortcut.
        if (ViewModel.RunAtStartup && !File.Exists(_startupShortcutPath))
        {
            ViewModel.RunAtStartup = false;
            _oldSettings.RunAtStartup = false;
        }
        InitializeComponent();
        // Integer division maps 30, 90 and 180 to indexes 0, 1 and 2 (for example 90 / 30 = 3
        // selects index 1); any other quotient leaves no item selected.
        switch (ViewModel.CheckForUpdatesDuration / 30)
        {
            case 1: CheckForUpdatesComboBox.SelectedIndex = 0; break;
            case 3: CheckForUpdatesComboBox.SelectedIndex = 1; break;
            case 6: CheckForUpdatesComboBox.SelectedIndex = 2; break;
        }
        switch (ViewModel.Theme)
        {
            case AppTheme.Light: LightThemeRadioButton.IsChecked = true; break;
            case AppTheme.Dark: DarkThemeRadioButton.IsChecked = true; break;
        }
        // Set last, so the selection and check handlers fired by the assignments above return
        // early instead of marking the model modified.
        _initialized = true;
    }

    private void SaveChangesButton_Click(object sender, RoutedEventArgs e)
    {
        // The model is saved first, and the baseline in _oldSettings then shows which settings
        // differ from the previous save.
        _dataService.SettingsService.SaveSettingsGeneralViewModel();
        Globals.App.MainWindow.OnAppEvent(AppEvent.SettingsChanged);
        var showWelcomeNotif = false;
        if (_oldSettings.ShowTrayIcon != ViewModel.ShowTrayIcon)
        {
            Globals.App.MainWindow.ShowHideTrayIcon(ViewModel.ShowTrayIcon);
            showWelcomeNotif = true;
        }
        if (_oldSettings.ShowDeskbar != ViewModel.ShowDeskbar)
        {
            Globals.App.MainWindow.ShowHideDeskbar(ViewModel.ShowDeskbar);
            showWelcomeNotif = true;
        }
        if (_oldSettings.RunAtStartup != ViewModel.RunAtStartup)
        {
            CreateStartupShortcut(ViewModel.RunAtStartup);
        }
        // Shown once, even when both the tray icon and the deskbar changed.
        if (showWelcomeNotif)
        {
            Globals.App.MainWindow.ShowWelcomeNotification();
        }
        // The theme uses a flag set by the radio handlers rather than a comparison with the
        // baseline; any of these changes restarts the app with "/showApp".
        if (_themeChanged || _oldSettings.IntegrateWithFOSW != ViewModel.IntegrateWithFOSW || _oldSettings.AutoShowOnFOSW != ViewModel.AutoShowOnFOSW)
        {
            Globals.App.MainWindow.RestartApp("/showApp");
        }
        // Taking a new baseline means a second save with no further edits triggers none of the
        // actions above.
        _oldSettings = (SettingsGeneralViewModel)ViewModel.Clone();
    }

    private void CreateStartupShortcut(bool create)
    {
        // Builds the shortcut through the shell link COM object, pointing it at the running
        // executable with "/StartUp" and saving it via IPersistFile; with create false it only
        // deletes an existing file.
        var shellLink = (Interop.IShellLink)new Interop.ShellLink();
        if (create)
        {
            string? exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule!.FileName!;
            shellLink.SetPath(exePath);
            shellLink.SetDescription("Cydenia - Start with Windows");
            shellLink.SetWorkingDirectory(Path.GetDirectoryName(exePath)!);
            shellLink.SetIconLocation(exePath, 0);
            shellLink.SetArguments("/StartUp");

            // Save the shortcut
            ((System.Runtime.InteropServices.ComTypes.IPersistFile)shellLink).Save(_startupShortcutPath, true);
        }
        else
        {
            if (File.Exists(_startupShortcutPath))
                File.Delete(_startupShortcutPath);
        }
    }

    private void GenericSettingModified(object sender, RoutedEventArgs e)
    {
        // Keeps at least one of the tray icon and the deskbar enabled by re-checking the box the
        // user did not just clear.
        if (ShowTrayIconCheckBox.IsChecked == false && ShowDeskbarCheckBox.IsChecked == false)
        {
            // User tried to disable both. Enable one.
            if (sender == ShowTrayIconCheckBox)
                ShowDeskbarCheckBox.IsChecked = true;

            if (sender == ShowDeskbarCheckBox)
                ShowTrayIconCheckBox.IsChecked = true;
        }

        // Auto-show can only be toggled while integration is checked.
        if (IntegrateWithFOSWCheckBox.IsChecked == false)
            AutoShowOnFOSWCheckBox.IsEnabled = false;
        else
            AutoShowOnFOSWCheckBox.IsEnabled = true;

        ViewModel.Modified = true;
    }

    private void CheckForUpdatesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The constructor's initial selection is not a change.
        if (!_initialized)
            return;

        // Inverse of the constructor's mapping: index 1 stores 90.
        switch (CheckForUpdatesComboBox.SelectedIndex)
        {
            case 0: ViewModel.CheckForUpdatesDuration = 30; break;
            case 1: ViewModel.CheckForUpdatesDuration = 90; break;
            case 2: ViewModel.CheckForUpdatesDuration = 180; break;
        }
        ViewModel.Modified = true;
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        Globals.App.MainWindow.CloseTab(TabType.SettingsTab);
    }

    private void LightThemeRadioButton_Checked(object sender, RoutedEventArgs e)
    {
        if (!_initialized)
            return;

        // The flag is set only when the theme actually differs, and switching back does not clear
        // it.
        if (ViewModel.Theme != AppTheme.Light)
            _themeChanged = true;
        ViewModel.Theme = AppTheme.Light;
        ViewModel.Modified = true;
    }

    private void DarkThemeRadioButton_Checked(object sender, RoutedEventArgs e)
    {
        if (!_initialized)
            return;

        if (ViewModel.Theme != AppTheme.Dark)
            _themeChanged = true;
        ViewModel.Theme = AppTheme.Dark;
        ViewModel.Modified = true;
    }
}
