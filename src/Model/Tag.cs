/*
 * Models a tag whose Name, Path, Expanded and Color raise change notifications for binding.
 * HashPath and ParentName are derived from Path.
 */
using System;
using System.Text.Json.Serialization;
using Cydenia.ViewModel;
using Windows.UI;

namespace Cydenia.Model;

/// <summary>
/// Setting a property here does not change any other properties, apart from the notifications it
/// raises.
/// </summary>
public class Tag : ViewModelBase
{
    private Color _color;
    private string _name;
    private string _path;
    private bool _expanded;

    public long Id { get; set; }

    public long ParentId { get; set; }

    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            RaisePropertyChanged("Name");
        }
    }

    public string Keywords { get; set; }

    /// <summary>
    /// Returns the text after the last backslash in Path, trimmed, so "Work\ Projects" gives
    /// "Projects".
    /// </summary>
    public string ParentName
    {
        get
        {
            if (string.IsNullOrEmpty(Path))
            {
                return string.Empty;
            }

            // A Path with no backslash is returned whole.
            if (!Path.Contains('\\'))
            {
                return Path;
            }

            return Path.Substring(Path.LastIndexOf('\\') + 1).Trim();
        }
    }

    /// <summary>
    /// Left out of JSON serialization, and so is HashPath.
    /// </summary>
    [JsonIgnore]
    public string Path
    {
        get => _path;
        set
        {
            _path = value;
            RaisePropertyChanged("Path");
        }
    }

    [JsonIgnore]
    public string HashPath
    {
        // Falls back to Keywords when there is no Path, so "A/B" gives "#A/B".
        get
        {
            if (string.IsNullOrEmpty(Path))
            {
                return Keywords;
            }

            return "#" + Path;
        }
    }

    public ResourceCategory Category { get; set; }
    public TagType Type { get; set; }

    public bool Expanded
    {
        get => _expanded;
        set
        {
            _expanded = value;
            RaisePropertyChanged("Expanded");
        }
    }

    public DateTimeOffset AddedOn { get; set; }
    public DateTimeOffset UpdatedOn { get; set; }
    public DateTimeOffset UsedOn { get; set; }
    public int UsageCount { get; set; }
    public bool Hidden { get; set; }
    public bool ColorSet { get; set; }

    public Color Color
    {
        // Returns the stored color only when ColorSet is true. The setter does not set ColorSet,
        // so callers have to set both.
        get
        {
            if (ColorSet)
            {
                return _color;
            }
            return Globals.NotSetTagColor;
        }
        set
        {
            _color = value;
            RaisePropertyChanged("Color");
        }
    }

    /// <summary>
    /// Stamps the time in UTC and counts one more use.
    /// </summary>
    public void SetTagUsed()
    {
        UsedOn = DateTimeOffset.UtcNow;
        UsageCount++;
    }

    /// <summary>
    /// Joins with "/" and skips the separator when path is null or empty, so ("A","B") gives "A/B"
    /// and ("","B") gives "B".
    /// </summary>
    public static string AppendToPath(string path, string name)
    {
        string s = "";

        if (!string.IsNullOrEmpty(path))
        {
            s = path;
            s += "/";
        }

        s += name;
        return s;
    }
}
