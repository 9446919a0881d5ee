using Cydenia.Extensions;
using Microsoft.UI.Windowing;
using Windows.Graphics;
using WinRT.Interop;

/// <summary>
/// The preview window: shows the selected item's preview beside the main window, where it was
/// last left, on top of other windows if so set.
/// </summary>
public sealed partial class PreviewWindow : Window
{
    public nint Handle { get; }

    public MainViewModel ViewModel { get; }

    /// <summary>
    /// Set while the preview window is open, until the user closes it.
    /// </summary>
    public bool AutoShow { get; private set; }

    private ResourceItemViewModel _itemAwaitingSize;

    public PreviewWindow()
    {
        InitializeComponent();

        Handle = WindowNative.GetWindowHandle(this);
        ViewModel = Globals.App.AppViewModel;
        Title = "App_Name".GetResourceString();
        PreviewControl.ParentWindowHandle = Handle;
        PreviewControl.SizeChanged += PreviewControl_SizeChanged;

        AppWindow.MoveAndResize(ViewModel.PreviewWindowRectNormal);
        ((OverlappedPresenter)AppWindow.Presenter).IsAlwaysOnTop = ViewModel.PreviewWindowStayOnTop;
        AppWindow.Changed += AppWindow_Changed;
        AppWindow.Closing += AppWindow_Closing;
    }

    /// <summary>
    /// Shows the item without taking the focus from the main window.
    /// </summary>
    public void ShowPreview(ResourceItemViewModel item)
    {
        AutoShow = true;
        AppWindow.Show(false);

        // A thumbnail is made at the control's size, which a window shown for the first time
        // gets only at its first layout.
        if (PreviewControl.ActualWidth > 0)
        {
            PreviewControl.ViewModel = item;
        }
        else
        {
            _itemAwaitingSize = item;
        }
    }

    private void PreviewControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (_itemAwaitingSize != null)
        {
            PreviewControl.ViewModel = _itemAwaitingSize;
            _itemAwaitingSize = null;
        }
    }

    public void HidePreview()
    {
        AutoShow = false;
        AppWindow.Hide();
        ViewModel.Save();
    }

    private void AppWindow_Changed(AppWindow sender, AppWindowChangedEventArgs args)
    {
        if ((args.DidPositionChange || args.DidSizeChange) && sender.IsVisible &&
            ((OverlappedPresenter)sender.Presenter).State == OverlappedPresenterState.Restored)
        {
            ViewModel.PreviewWindowRectNormal = new RectInt32(sender.Position.X, sender.Position.Y, sender.Size.Width, sender.Size.Height);
            ViewModel.Modified = true;
        }
    }

    /// <summary>
    /// Closing only hides the window, which is used again for the next preview.
    /// </summary>
    private void AppWindow_Closing(AppWindow sender, AppWindowClosingEventArgs args)
    {
        args.Cancel = true;
        HidePreview();
    }
}
