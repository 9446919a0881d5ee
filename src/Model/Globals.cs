using Windows.UI;

namespace Cydenia.Model;

/// <summary>
/// Program-wide objects and values.
/// </summary>
public static class Globals
{
    /// <summary>
    /// The running application.
    /// </summary>
    public static App App { get; set; }

    /// <summary>
    /// Stands for "no colour" on a tag; fully transparent, so no real picked colour equals it.
    /// </summary>
    public static readonly Color NotSetTagColor = Color.FromArgb(0, 0, 0, 0);

    /// <summary>
    /// The colour a tag's colour picker starts with.
    /// </summary>
    public static readonly Color DefaultTagColor = Color.FromArgb(255, 0, 120, 215);
}
