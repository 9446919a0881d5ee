// Stand-in for CommunityToolkit.WinUI.Controls' ColorPickerButton (package not served here): a
// DropDownButton that shows SelectedColor as a swatch and opens a flyout holding a ColorPicker
// kept in sync with SelectedColor, which TagPropertiesDialog sets and reads.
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

    private readonly SolidColorBrush _swatchBrush;
    private readonly ColorPicker _colorPicker;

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
        _colorPicker = new ColorPicker { Color = SelectedColor };
        _colorPicker.ColorChanged += ColorPicker_ColorChanged;
        Flyout = new Flyout { Placement = FlyoutPlacementMode.Bottom, Content = _colorPicker };
    }

    /// <summary>
    /// The colour shown on the button and in the picker; picking a colour updates it.
    /// </summary>
    public Color SelectedColor
    {
        get => (Color)GetValue(SelectedColorProperty);
        set => SetValue(SelectedColorProperty, value);
    }

    private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (ColorPickerButton)d;
        var color = (Color)e.NewValue;
        button._swatchBrush.Color = color;

        // The comparison ends the round trip when the change came from the picker.
        if (button._colorPicker.Color != color)
        {
            button._colorPicker.Color = color;
        }
    }

    private void ColorPicker_ColorChanged(Microsoft.UI.Xaml.Controls.ColorPicker sender, ColorChangedEventArgs args)
    {
        SelectedColor = args.NewColor;
    }
}
