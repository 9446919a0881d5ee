using Cydenia.Model;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// Shows the element only on the tab type named by the parameter (for example "BrowseTab").
/// </summary>
public class TabTypeVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is TabType type && type == Enum.Parse<TabType>((string)parameter) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
