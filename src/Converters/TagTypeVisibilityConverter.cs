using System;
using Cydenia.Extensions;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Cydenia.Converters;

/// <summary>
/// From a tag's HashPath: visible for a saved keywords tag (its HashPath is its keywords), collapsed
/// for a regular tag ("#path") and for the "save current keywords" entry.
/// </summary>
public class TagTypeVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var hashPath = value as string;

        return string.IsNullOrEmpty(hashPath) || hashPath.StartsWith('#') || hashPath == "Label_SaveCurrentKeywords".GetResourceString() ?
            Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
