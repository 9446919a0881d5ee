/*
 * Wraps a bound Windows.UI.Color in a new SolidColorBrush, and reads the color back out of such a
 * brush.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

namespace Cydenia.Converters;

public class ColorBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Non-color input, including null, yields a null brush.
        return value is Windows.UI.Color color ? new SolidColorBrush(color) : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return value is SolidColorBrush brush ? brush.Color : DependencyProperty.UnsetValue;
    }
}
