using System.Text.Json.Serialization;

namespace Cydenia.Model;

/// <summary>
/// A side pane (preview, tags or note) of a tab or of the main window; stored as JSON.
/// </summary>
public class Pane
{
    public Pane()
    {
    }

    public Pane(PaneType type, TabType tabType)
    {
        Type = type;
        TabType = tabType;
    }

    public PaneType Type { get; set; }
    public TabType TabType { get; set; }

    /// <summary>
    /// Whether the pane is shown.
    /// </summary>
    public bool Visible { get; set; }

    /// <summary>
    /// Set when the pane changed since it was saved; not stored.
    /// </summary>
    [JsonIgnore]
    public bool Modified { get; set; }
}
