// Stand-in for CommunityToolkit.WinUI's ColorHelper (package not served here): only ToHex, which
// Model/Resource.cs uses to write a tag colour as "#AARRGGBB".
using Windows.UI;

namespace CommunityToolkit.WinUI.Helpers;

public static class ColorHelper
{
    /// <summary>
    /// Formats a colour as "#AARRGGBB" with upper-case hexadecimal digits.
    /// </summary>
    public static string ToHex(Color color)
    {
        return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
    }
}
