using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System.Globalization;

namespace Cydenia.Converters;

/// <summary>
/// Scales the base font size given as the parameter (for example "14") by the zoom level in
/// percent.
/// </summary>
public class ZoomFontSizeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        double baseSize = double.Parse((string)parameter, CultureInfo.InvariantCulture);
        return baseSize * System.Convert.ToDouble(value) / 100.0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return DependencyProperty.UnsetValue;
    }
}
