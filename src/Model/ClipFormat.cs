using System;
using System.Linq;
using Cydenia.Extensions;

namespace Cydenia.Model;

/// <summary>
/// Pure text-shaping helpers used by the clipboard history capture path,
/// kept free of Windows/UWP dependencies.
/// </summary>
public static class ClipFormat
{
    /// <summary>
    /// Maximum length of a derived clip name (DisplayName); anything longer
    /// is truncated rather than swamping the UI.
    /// </summary>
    public const int MaxNameLength = 256;

    /// <summary>
    /// Maximum number of characters captured into a clip's Excerpt.
    /// </summary>
    public const int MaxExcerptLength = 4096;

    /// <summary>
    /// Derives a display name from clip text: flattens it to a single line
    /// (CR/LF become spaces) and truncates it to
    /// <see cref="MaxNameLength"/>.
    /// </summary>
    public static string BuildName(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            // Null and empty input come back unchanged, not as an empty string, so callers must
            // still deal with null.
            return text;
        }

        // Replace \r\n first so a CR/LF pair becomes a single space rather than two.
        text = text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');

        // The length limit is applied after line breaks are flattened, so a name never holds a
        // line break.
        return text.Truncate(MaxNameLength);
    }

    /// <summary>
    /// Truncates the capture excerpt to <see cref="MaxExcerptLength"/>.
    /// </summary>
    public static string BuildExcerpt(string text)
    {
        // Null is passed straight to Truncate, so the result for null depends on that extension.
        return text.Truncate(MaxExcerptLength);
    }
}
