/*
 * Shows one settings panel at a time, based on which NavigationView button was invoked. It
 * registers and unregisters itself with the main window when it loads and unloads. The
 * Troubleshoot button stays hidden until the page buttons have been double-tapped enough times.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;

namespace Cydenia.Pages;

public sealed partial class SettingsPage : Page
{
    /// <summary>
    /// Counts double-taps on the page buttons, adding 2 for each one.
    /// </summary>
    private int _troubleshootModeClickCount;

    public SettingsPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each panel is visible only when its own button was invoked. An invoked container that
    /// matches none of the buttons collapses every panel.
    /// </summary>
    private void navigationView_ItemInvoked(NavigationView sender, NavigationViewItemInvokedEventArgs args)
    {
        GeneralSettingsPage.Visibility = (args.InvokedItemContainer == GeneralPageButton) ? Visibility.Visible : Visibility.Collapsed;
        IndexingSettingsPage.Visibility = (args.InvokedItemContainer == IndexingPageButton) ? Visibility.Visible : Visibility.Collapsed;
        ClipboardSettingsPage.Visibility = (args.InvokedItemContainer == ClipboardPageButton) ? Visibility.Visible : Visibility.Collapsed;
        HotkeysSettingsPage.Visibility = (args.InvokedItemContainer == HotkeysPageButton) ? Visibility.Visible : Visibility.Collapsed;
        AdvancedSettingsPage.Visibility = (args.InvokedItemContainer == AdvancedPageButton) ? Visibility.Visible : Visibility.Collapsed;
        TroubleshootSettingsPage.Visibility = (args.InvokedItemContainer == TroubleshootPageButton) ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Runs on Loading, before the page appears.
    /// </summary>
    private void Page_Loading(FrameworkElement sender, object args)
    {
        Model.Globals.App.MainWindow.PageLoaded(this);
    }

    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
        Model.Globals.App.MainWindow.PageUnloaded(this);
    }

    /// <summary>
    /// None of the listed events leads to any action.
    /// </summary>
    public void OnAppEvent(AppEvent appEvent)
    {
        switch (appEvent)
        {
            case AppEvent.PageSelected:
                break;
            case AppEvent.PageDeselected:
                break;
            case AppEvent.AppWindowShown:
                break;
            case AppEvent.AppWindowHiding:
                break;
            case AppEvent.AppWindowHidden:
                break;
        }
    }

    private void PageButton_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        _troubleshootModeClickCount += 2;

        // Five double-taps reach 10. The counter is never reset, so once the button shows it stays
        // visible for the life of this page instance.
        if (_troubleshootModeClickCount >= 10)
        {
            TroubleshootPageButton.Visibility = Visibility.Visible;
        }
    }
}
