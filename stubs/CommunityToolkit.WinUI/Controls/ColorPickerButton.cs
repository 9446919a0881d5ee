// Stand-in for CommunityToolkit.WinUI.Controls' ColorPickerButton (package not served here): a
// DropDownButton that shows SelectedColor as a swatch and opens a flyout holding a ColorPicker
// kept in sync with SelectedColor; also the ColorPicker, ColorPickerStyle and FlyoutPresenterStyle
// members that the generated type info names.
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace CommunityToolkit.WinUI.Controls;

public class ColorPickerButton : DropDownButton
{
    public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
        nameof(SelectedColor), typeof(Color), typeof(ColorPickerButton), new PropertyMetadata(Colors.Black, OnSelectedColorChanged));

    public static readonly DependencyProperty ColorPickerStyleProperty = DependencyProperty.Register(
        nameof(ColorPickerStyle), typeof(Style), typeof(ColorPickerButton), new PropertyMetadata(null, OnColorPickerStyleChanged));

    public static readonly DependencyProperty FlyoutPresenterStyleProperty = DependencyProperty.Register(
        nameof(FlyoutPresenterStyle), typeof(Style), typeof(ColorPickerButton), new PropertyMetadata(null, OnFlyoutPresenterStyleChanged));

    private readonly Flyout _flyout;
    private readonly SolidColorBrush _swatchBrush;
    private ColorPicker _colorPicker;

    public ColorPickerButton()
    {
        _swatchBrush = new SolidColorBrush(SelectedColor);
        Content = new Border
        {
            Width = 32,
            Height = 16,
            CornerRadius = new CornerRadius(2),
            BorderThickness = new Thickness(1),
            BorderBrush = new SolidColorBrush(Colors.Gray),
            Background = _swatchBrush,
        };
        _flyout = new Flyout { Placement = FlyoutPlacementMode.Bottom };
        Flyout = _flyout;
        ColorPicker = new ColorPicker();
    }

    /// <summary>
    /// The colour shown on the button and in the picker; picking a colour updates it.
    /// </summary>
    public Color SelectedColor
    {
        get => (Color)GetValue(SelectedColorProperty);
        set => SetValue(SelectedColorProperty, value);
    }

    /// <summary>
    /// The picker inside the flyout; a new one takes the current colour and style.
    /// </summary>
    public ColorPicker ColorPicker
    {
        get => _colorPicker;
        set
        {
            if (_colorPicker != null)
            {
                _colorPicker.ColorChanged -= ColorPicker_ColorChanged;
            }

            _colorPicker = value;
            if (_colorPicker != null)
            {
                if (ColorPickerStyle != null)
                {
                    _colorPicker.Style = ColorPickerStyle;
                }

                _colorPicker.Color = SelectedColor;
                _colorPicker.ColorChanged += ColorPicker_ColorChanged;
            }

            _flyout.Content = _colorPicker;
        }
    }

    public Style ColorPickerStyle
    {
        get => (Style)GetValue(ColorPickerStyleProperty);
        set => SetValue(ColorPickerStyleProperty, value);
    }

    public Style FlyoutPresenterStyle
    {
        get => (Style)GetValue(FlyoutPresenterStyleProperty);
        set => SetValue(FlyoutPresenterStyleProperty, value);
    }

    private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (ColorPickerButton)d;
        var color = (Color)e.NewValue;
        button._swatchBrush.Color = color;

        // The comparison ends the round trip when the change came from the picker.
        if (button._colorPicker != null && button._colorPicker.Color != color)
        {
            button._colorPicker.Color = color;
        }
    }

    private static void OnColorPickerStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (ColorPickerButton)d;
        if (button._colorPicker != null)
        {
            button._colorPicker.Style = (Style)e.NewValue;
        }
    }

    private static void OnFlyoutPresenterStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorPickerButton)d)._flyout.FlyoutPresenterStyle = (Style)e.NewValue;
    }

    private void ColorPicker_ColorChanged(Microsoft.UI.Xaml.Controls.ColorPicker sender, ColorChangedEventArgs args)
    {
        SelectedColor = args.NewColor;
    }
}
