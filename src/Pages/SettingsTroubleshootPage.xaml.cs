/*
 * Lets the user edit the raw "Troubleshoot" section of the INI file. When saving succeeds, the app
 * restarts with "/showApp".
 */
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;

namespace Cydenia.Pages;

public sealed partial class SettingsTroubleshootPage : UserControl
{
    private readonly DataService _dataService;

    public SettingsTroubleshootPage()
    {
        _dataService = App.DiServiceProvider.GetService<DataService>();

        InitializeComponent();

        // This has to come after InitializeComponent, because the text box only exists once that
        // has run.
        IniTextBox.Text = _dataService.IniService.LoadSection("Troubleshoot");
    }

    private void SaveChangesButton_Click(object sender, RoutedEventArgs e)
    {
        // The app restarts only when SaveSection returns true.
        if (_dataService.IniService.SaveSection("Troubleshoot", IniTextBox.Text))
        {
            Model.Globals.App.MainWindow.RestartApp("/showApp");
        }
    }
}
