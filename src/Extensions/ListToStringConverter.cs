using System;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Extensions;

/// <summary>
/// Shows a list of strings on one line, its entries separated by "; " (the indexing page's
/// summaries of its exclusion lists). A value that is not a list of strings shows as "".
/// </summary>
public class ListToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is IEnumerable<string> list ? string.Join("; ", list) : "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
