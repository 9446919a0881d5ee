// Stand-in for CommunityToolkit.WinUI.Controls' SizerBase (package not served here): the base of
// GridSplitter, with the members that the generated type info names (Cursor, DragIncrement,
// KeyboardIncrement, Orientation, IsThumbVisible). It draws a thin bar with a thumb, shows the
// resize cursor, and turns pointer drags and arrow keys into changes for the derived class.
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;
using Windows.System;

namespace CommunityToolkit.WinUI.Controls;

public abstract class SizerBase : Control
{
    private const string TemplateXaml =
        "<ControlTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\""
        + " xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">"
        + "<Grid Background=\"{TemplateBinding Background}\">"
        + "<Rectangle x:Name=\"Thumb\" RadiusX=\"2\" RadiusY=\"2\" HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\""
        + " Fill=\"{ThemeResource ControlStrongFillColorDefaultBrush}\" />"
        + "</Grid></ControlTemplate>";

    public static readonly DependencyProperty CursorProperty = DependencyProperty.Register(
        nameof(Cursor), typeof(InputSystemCursorShape), typeof(SizerBase), new PropertyMetadata(InputSystemCursorShape.SizeWestEast, OnLookChanged));

    public static readonly DependencyProperty DragIncrementProperty = DependencyProperty.Register(
        nameof(DragIncrement), typeof(double), typeof(SizerBase), new PropertyMetadata(1d));

    public static readonly DependencyProperty KeyboardIncrementProperty = DependencyProperty.Register(
        nameof(KeyboardIncrement), typeof(double), typeof(SizerBase), new PropertyMetadata(8d));

    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
        nameof(Orientation), typeof(Orientation), typeof(SizerBase), new PropertyMetadata(Orientation.Vertical, OnLookChanged));

    public static readonly DependencyProperty IsThumbVisibleProperty = DependencyProperty.Register(
        nameof(IsThumbVisible), typeof(bool), typeof(SizerBase), new PropertyMetadata(true, OnLookChanged));

    private FrameworkElement _thumb;
    private bool _dragging;
    private Point _dragStart;

    protected SizerBase()
    {
        Template = (ControlTemplate)XamlReader.Load(TemplateXaml);
        Background = new SolidColorBrush(Colors.Transparent);
        IsTabStop = true;
        UseSystemFocusVisuals = true;
        UpdateLook();
    }

    /// <summary>
    /// The pointer shape over the bar; when not set, it follows the effective orientation.
    /// </summary>
    public InputSystemCursorShape Cursor
    {
        get => (InputSystemCursorShape)GetValue(CursorProperty);
        set => SetValue(CursorProperty, value);
    }

    /// <summary>
    /// A drag changes sizes in steps of this many pixels.
    /// </summary>
    public double DragIncrement
    {
        get => (double)GetValue(DragIncrementProperty);
        set => SetValue(DragIncrementProperty, value);
    }

    /// <summary>
    /// An arrow key changes sizes by this many pixels.
    /// </summary>
    public double KeyboardIncrement
    {
        get => (double)GetValue(KeyboardIncrementProperty);
        set => SetValue(KeyboardIncrementProperty, value);
    }

    /// <summary>
    /// Vertical: a vertical bar that is dragged left and right; Horizontal: the other way.
    /// </summary>
    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public bool IsThumbVisible
    {
        get => (bool)GetValue(IsThumbVisibleProperty);
        set => SetValue(IsThumbVisibleProperty, value);
    }

    /// <summary>
    /// The orientation that the look, the drag axis and the arrow keys follow.
    /// </summary>
    protected virtual Orientation EffectiveOrientation => Orientation;

    /// <summary>
    /// Called when a drag or key press starts; false when there is nothing to resize.
    /// </summary>
    protected abstract bool OnDragStarting();

    /// <summary>
    /// Called with the change since the start of the drag, in pixels; false when it was not applied.
    /// </summary>
    protected abstract bool OnDragHorizontal(double horizontalChange);

    protected abstract bool OnDragVertical(double verticalChange);

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _thumb = GetTemplateChild("Thumb") as FrameworkElement;
        UpdateLook();
    }

    protected override void OnPointerPressed(PointerRoutedEventArgs e)
    {
        base.OnPointerPressed(e);
        if (!e.GetCurrentPoint(this).Properties.IsLeftButtonPressed || !OnDragStarting())
        {
            return;
        }

        // Positions are taken relative to the window content, which does not move while the bar does.
        _dragStart = e.GetCurrentPoint(null).Position;
        _dragging = CapturePointer(e.Pointer);
        e.Handled = true;
    }

    protected override void OnPointerMoved(PointerRoutedEventArgs e)
    {
        base.OnPointerMoved(e);
        if (!_dragging)
        {
            return;
        }

        var position = e.GetCurrentPoint(null).Position;
        if (EffectiveOrientation == Orientation.Vertical)
        {
            OnDragHorizontal(Snap(position.X - _dragStart.X));
        }
        else
        {
            OnDragVertical(Snap(position.Y - _dragStart.Y));
        }

        e.Handled = true;
    }

    protected override void OnPointerReleased(PointerRoutedEventArgs e)
    {
        base.OnPointerReleased(e);
        if (_dragging)
        {
            _dragging = false;
            ReleasePointerCapture(e.Pointer);
            e.Handled = true;
        }
    }

    protected override void OnPointerCaptureLost(PointerRoutedEventArgs e)
    {
        base.OnPointerCaptureLost(e);
        _dragging = false;
    }

    protected override void OnKeyDown(KeyRoutedEventArgs e)
    {
        base.OnKeyDown(e);
        bool vertical = EffectiveOrientation == Orientation.Vertical;
        double change = (e.Key, vertical) switch
        {
            (VirtualKey.Left, true) or (VirtualKey.Up, false) => -KeyboardIncrement,
            (VirtualKey.Right, true) or (VirtualKey.Down, false) => KeyboardIncrement,
            _ => 0,
        };
        if (change == 0 || !OnDragStarting())
        {
            return;
        }

        e.Handled = vertical ? OnDragHorizontal(change) : OnDragVertical(change);
    }

    /// <summary>
    /// Applies the cursor and the thumb's shape and visibility; derived classes call it when their
    /// effective orientation may have changed.
    /// </summary>
    protected void UpdateLook()
    {
        bool vertical = EffectiveOrientation == Orientation.Vertical;
        var shape = ReadLocalValue(CursorProperty) == DependencyProperty.UnsetValue
            ? (vertical ? InputSystemCursorShape.SizeWestEast : InputSystemCursorShape.SizeNorthSouth)
            : Cursor;
        ProtectedCursor = InputSystemCursor.Create(shape);

        if (_thumb != null)
        {
            _thumb.Width = vertical ? 4 : 24;
            _thumb.Height = vertical ? 24 : 4;
            _thumb.Visibility = IsThumbVisible ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    private static void OnLookChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((SizerBase)d).UpdateLook();
    }

    private double Snap(double change)
    {
        double increment = DragIncrement;
        return increment > 0 ? Math.Round(change / increment) * increment : change;
    }
}
