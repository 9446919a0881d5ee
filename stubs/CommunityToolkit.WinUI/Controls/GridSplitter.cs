// Stand-in for CommunityToolkit.WinUI.Controls' GridSplitter (package not served here): a bar in a
// Grid that resizes the columns or rows beside it by dragging or with the arrow keys, with the
// members and nested enums that the generated type info names (ResizeDirection, ResizeBehavior,
// ParentLevel, GridResizeDirection, GridResizeBehavior).
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CommunityToolkit.WinUI.Controls;

public class GridSplitter : SizerBase
{
    /// <summary>
    /// Auto picks columns or rows from the splitter's alignment and shape.
    /// </summary>
    public enum GridResizeDirection
    {
        Auto,
        Columns,
        Rows,
    }

    /// <summary>
    /// Which two columns or rows change. BasedOnAlignment: Left/Top resizes the previous one and the
    /// splitter's own, Right/Bottom its own and the next one, otherwise the previous and the next.
    /// </summary>
    public enum GridResizeBehavior
    {
        BasedOnAlignment,
        CurrentAndNext,
        PreviousAndCurrent,
        PreviousAndNext,
    }

    public static readonly DependencyProperty ResizeDirectionProperty = DependencyProperty.Register(
        nameof(ResizeDirection), typeof(GridResizeDirection), typeof(GridSplitter), new PropertyMetadata(GridResizeDirection.Auto, OnResizeDirectionChanged));

    public static readonly DependencyProperty ResizeBehaviorProperty = DependencyProperty.Register(
        nameof(ResizeBehavior), typeof(GridResizeBehavior), typeof(GridSplitter), new PropertyMetadata(GridResizeBehavior.BasedOnAlignment));

    public static readonly DependencyProperty ParentLevelProperty = DependencyProperty.Register(
        nameof(ParentLevel), typeof(int), typeof(GridSplitter), new PropertyMetadata(0));

    private Grid _grid;
    private bool _columns;
    private int _first;
    private int _second;
    private double _firstStart;
    private double _secondStart;

    public GridSplitter()
    {
        SizeChanged += GridSplitter_SizeChanged;
    }

    public GridResizeDirection ResizeDirection
    {
        get => (GridResizeDirection)GetValue(ResizeDirectionProperty);
        set => SetValue(ResizeDirectionProperty, value);
    }

    public GridResizeBehavior ResizeBehavior
    {
        get => (GridResizeBehavior)GetValue(ResizeBehaviorProperty);
        set => SetValue(ResizeBehaviorProperty, value);
    }

    /// <summary>
    /// How many levels above the splitter the element placed in the Grid is (0: the splitter itself).
    /// </summary>
    public int ParentLevel
    {
        get => (int)GetValue(ParentLevelProperty);
        set => SetValue(ParentLevelProperty, value);
    }

    protected override Orientation EffectiveOrientation => ResizesColumns(GetTarget() ?? this) ? Orientation.Vertical : Orientation.Horizontal;

    protected override bool OnDragStarting()
    {
        var target = GetTarget();
        _grid = target == null ? null : VisualTreeHelper.GetParent(target) as Grid;
        if (_grid == null)
        {
            return false;
        }

        _columns = ResizesColumns(target);
        int index = _columns ? Grid.GetColumn(target) : Grid.GetRow(target);
        var behavior = ResizeBehavior;
        if (behavior == GridResizeBehavior.BasedOnAlignment)
        {
            bool atStart = _columns ? target.HorizontalAlignment == HorizontalAlignment.Left : target.VerticalAlignment == VerticalAlignment.Top;
            bool atEnd = _columns ? target.HorizontalAlignment == HorizontalAlignment.Right : target.VerticalAlignment == VerticalAlignment.Bottom;
            behavior = atStart ? GridResizeBehavior.PreviousAndCurrent : atEnd ? GridResizeBehavior.CurrentAndNext : GridResizeBehavior.PreviousAndNext;
        }

        _first = behavior == GridResizeBehavior.CurrentAndNext ? index : index - 1;
        _second = behavior == GridResizeBehavior.PreviousAndCurrent ? index : index + 1;
        int count = _columns ? _grid.ColumnDefinitions.Count : _grid.RowDefinitions.Count;
        if (_first < 0 || _second >= count)
        {
            _grid = null;
            return false;
        }

        // Star sizes are restated in pixels, so a star value changed by a pixel amount keeps every
        // other column or row where it is.
        for (int i = 0; i < count; i++)
        {
            if (GetLength(i).IsStar)
            {
                SetLength(i, new GridLength(GetActualSize(i), GridUnitType.Star));
            }
        }

        _firstStart = GetActualSize(_first);
        _secondStart = GetActualSize(_second);
        return true;
    }

    protected override bool OnDragHorizontal(double horizontalChange)
    {
        return _columns && Resize(horizontalChange);
    }

    protected override bool OnDragVertical(double verticalChange)
    {
        return !_columns && Resize(verticalChange);
    }

    private static void OnResizeDirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((GridSplitter)d).UpdateLook();
    }

    private void GridSplitter_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateLook();
    }

    private FrameworkElement GetTarget()
    {
        FrameworkElement target = this;
        for (int i = 0; i < ParentLevel && target != null; i++)
        {
            target = VisualTreeHelper.GetParent(target) as FrameworkElement;
        }

        return target;
    }

    private bool ResizesColumns(FrameworkElement target)
    {
        return ResizeDirection switch
        {
            GridResizeDirection.Columns => true,
            GridResizeDirection.Rows => false,
            _ => target.HorizontalAlignment != HorizontalAlignment.Stretch
                || (target.VerticalAlignment == VerticalAlignment.Stretch && target.ActualWidth <= target.ActualHeight),
        };
    }

    private bool Resize(double change)
    {
        if (_grid == null)
        {
            return false;
        }

        // The first grows by the change and the second shrinks by it, both within their limits.
        double lowest = Math.Max(GetMinSize(_first) - _firstStart, _secondStart - GetMaxSize(_second));
        double highest = Math.Min(GetMaxSize(_first) - _firstStart, _secondStart - GetMinSize(_second));
        if (lowest > highest)
        {
            return false;
        }

        change = Math.Clamp(change, lowest, highest);
        SetSize(_first, _firstStart + change);
        SetSize(_second, _secondStart - change);
        return true;
    }

    private void SetSize(int index, double size)
    {
        var unit = GetLength(index).IsStar ? GridUnitType.Star : GridUnitType.Pixel;
        SetLength(index, new GridLength(Math.Max(0, size), unit));
    }

    private GridLength GetLength(int index)
    {
        return _columns ? _grid.ColumnDefinitions[index].Width : _grid.RowDefinitions[index].Height;
    }

    private void SetLength(int index, GridLength length)
    {
        if (_columns)
        {
            _grid.ColumnDefinitions[index].Width = length;
        }
        else
        {
            _grid.RowDefinitions[index].Height = length;
        }
    }

    private double GetActualSize(int index)
    {
        return _columns ? _grid.ColumnDefinitions[index].ActualWidth : _grid.RowDefinitions[index].ActualHeight;
    }

    private double GetMinSize(int index)
    {
        return Math.Max(0, _columns ? _grid.ColumnDefinitions[index].MinWidth : _grid.RowDefinitions[index].MinHeight);
    }

    private double GetMaxSize(int index)
    {
        return _columns ? _grid.ColumnDefinitions[index].MaxWidth : _grid.RowDefinitions[index].MaxHeight;
    }
}
