/*
 * Describes an indexed item, with its address, launch details, timestamps, usage, an excerpt,
 * per-format sub-resources and tags. Tags feeds the derived TagPaths and TagColors lists.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Collections.ObjectModel;
using System.IO;
using CommunityToolkit.WinUI.Helpers;
using Windows.UI;
using System.Linq;

namespace Cydenia.Model;

public class Resource : ICloneable
{
    public Resource()
    {
        // Tags starts out non-null, so TagPaths and TagColors can enumerate it on a fresh
        // instance.
        Tags = new();
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the clone and the original share the same Tags
    /// collection, SubResources list and Excerpt array.
    /// </summary>
    public object Clone()
    {
        return MemberwiseClone();
    }

    public long Id { get; set; }
    public long FolderId { get; set; }
    public string Name { get; set; }
    public string OldName { get; set; }
    public string DisplayName { get; set; }
    public string Address { get; set; }
    /// <summary>
    /// Computed from Name, so "notes.txt" gives ".txt" and a name without a dot gives "".
    /// </summary>
    public string Extension => Path.GetExtension(Name);
    public string Parameters { get; set; }
    public string ShortcutAddress { get; set; }
    public string WorkingDirectory { get; set; }
    public int ShowCmd { get; set; }
    public int IconId { get; set; }
    public string TypeName { get; set; }
    public bool Folder { get; set; }
    public bool Recent { get; set; }
    public ResourceSource Source { get; set; }
    public ResourceType Type { get; set; }
    public ResourceCategory Category { get; set; }
    public string Note { get; set; }
    public int UsageCount { get; set; }
    public bool Hidden { get; set; }
    public bool Protected { get; set; }
    public bool System { get; set; }
    public DateTimeOffset AddedOn { get; set; }
    public DateTimeOffset UpdatedOn { get; set; }
    public DateTimeOffset AccessedOn { get; set; }
    public DateTimeOffset ModifiedOn { get; set; }
    public ulong Size { get; set; }
    public bool Pinned { get; set; }
    public bool Renamed { get; set; }
    public byte[] Excerpt { get; set; }
    public List<SubResource> SubResources { get; set; }
    public ObservableCollection<Tag> Tags { get; set; }

    /// <summary>
    /// Evaluated lazily, so it reflects Tags at the moment it is enumerated.
    /// </summary>
    public IEnumerable<string> TagPaths => Tags.Select(t => t.Path);

    /// <summary>
    /// Matches TagPaths entry for entry, in the same order.
    /// </summary>
    public IEnumerable<string> TagColors
    {
        get
        {
            var r = new List<string>();

            foreach (var tag in Tags)
            {
                // A tag with no color set becomes "" and any other tag becomes its hex string.
                r.Add(tag.Color == Globals.NotSetTagColor ? "" : ColorHelper.ToHex(tag.Color));
            }

            return r;
        }
    }

    #region Non-Persistent data
    /// <summary>
    /// Kept in memory only and not treated as stored data.
    /// </summary>
    public bool Deleted { get; set; }
    #endregion
}
