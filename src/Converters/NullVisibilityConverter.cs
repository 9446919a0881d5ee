/*
 * Maps a bound value to a Visibility, so an element shows only while its source holds something.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// null collapses the element; any value shows it.
/// </summary>
public class NullVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Only null collapses: an empty string, false or 0 still shows the element.
        return value == null ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
