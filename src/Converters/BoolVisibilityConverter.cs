/*
 * Converts a bound bool to Visibility for XAML bindings, and Visibility back to bool.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// true shows the element, false collapses it.
/// </summary>
public class BoolVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is true ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // Only Visible reads back as true; Collapsed or any other value gives false.
        return value is Visibility.Visible;
    }
}
