/*
 * Shows an element only while its bound text has content, for one-way bindings.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// A null or empty string collapses the element.
/// </summary>
public class StringVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Non-string values collapse as null; whitespace-only text stays visible.
        return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
