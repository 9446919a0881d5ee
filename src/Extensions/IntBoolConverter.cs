using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Extensions;

/// <summary>
/// Turns an index into whether it points at an item: true for 0 or more, false for -1 (no
/// selection), so a button acting on the selected item is enabled only while there is one.
/// </summary>
public class IntBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is int index && index >= 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
