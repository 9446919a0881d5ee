using System;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// Between a nullable bool (a check box's IsChecked) and a bool: null reads as false.
/// </summary>
public class NullBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value as bool? ?? false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return value as bool? ?? false;
    }
}
