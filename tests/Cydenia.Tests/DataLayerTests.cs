/*
 * Exercises the files, settings and clips repositories over private copies of the two template
 * databases, made fresh for each test in a temporary folder. Open copies and opens one template,
 * and Dispose closes both connections, clears the pool and deletes the folder. The helpers assert
 * a positive id from each add, and the tests then use the Id those calls set on the objects for
 * tagging, renaming and lookups. The tests cover typed settings, tab persistence, file listing and
 * renaming, tag trees, keyword search with cancellation, capping of clips and parsing of
 * dropped-file blobs.
 */
using System.Text;
using Cydenia.Data;
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.Data.Sqlite;
using Windows.UI;
using Xunit;

namespace Cydenia.Tests;

/// <summary>
/// The repositories over copies of the shipped template databases, opened as DataService opens
/// them. The repositories share static search state, so tests that search belong to this collection.
/// </summary>
[Collection("Repositories")]
public class DataLayerTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("cydenia").FullName;
    private readonly SqliteConnection _data;
    private readonly SqliteConnection _clips;
    private readonly FilesRepository _files;
    private readonly SettingsRepository _settings;
    private readonly ClipsRepository _clipsRepo;

    public DataLayerTests()
    {
        _data = Open(AppConstants.DATA_FILE_NAME);
        _clips = Open(AppConstants.DATA_FILE_NAME_CLIPS);
        _files = new FilesRepository(_data);
        _settings = new SettingsRepository(_data);
        _clipsRepo = new ClipsRepository(_clips);
    }

    private SqliteConnection Open(string fileName)
    {
        var path = Path.Combine(_folder, fileName);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Service", "Templates", fileName), path);
        var conn = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, path));
        conn.Open();
        conn.EnableWalMode();
        conn.EnableBusyTimeout(20000);
        return conn;
    }

    public void Dispose()
    {
        _data.Dispose();
        _clips.Dispose();
        // Pooled connections can hold the database files open, so the pool is cleared before the
        // folder is deleted.
        SqliteConnection.ClearAllPools();
        Directory.Delete(_folder, true);
    }

    private Resource AddFile(long folderId, string name, bool folder = false)
    {
        var r = new Resource { FolderId = folderId, Name = name, Folder = folder, Recent = true, Category = ResourceCategory.Files };
        // The same call fills r.Id, which the tests later compare against and tag by.
        Assert.True(_files.AddUpdateFileFolder(r) > 0);
        return r;
    }

    private Tag AddTag(BaseRespository repo, string name, ResourceCategory category, long parentId = 0)
    {
        var t = new Tag { Name = name, ParentId = parentId, Category = category };
        Assert.True(repo.AddUpdateTag(t) > 0);
        return t;
    }

    /// <summary>
    /// The null-forgiving operator means a null result throws here, so cancelled searches are
    /// checked with Assert.Null directly. OrderBy uses the culture comparer, which weighs the
    /// hyphen lightly: "project-draft.docx" sorts before "ProjectPlan.docx" because d comes before
    /// p, whereas an ordinal sort would put the capital P first.
    /// </summary>
    private static string Names(IEnumerable<Resource>? resources) =>
        string.Join(",", resources!.Select(r => r.Name).OrderBy(n => n));

    [Fact]
    public void SettingsAreTypedAndMissingKeysGiveTheDefault()
    {
        var rect = new Windows.Graphics.RectInt32(10, 20, 100, 200);
        // 4,000,000,000 exceeds Int32.MaxValue (2,147,483,647), so the date only round-trips if it
        // is stored as a 64-bit number.
        var date = DateTimeOffset.FromUnixTimeSeconds(4_000_000_000); // after 2038
        Assert.True(_settings.AddUpdateSetting("b", true));
        Assert.True(_settings.AddUpdateSetting("i", 42));
        // A second write to the same key replaces the value, so the read below gives 43.
        Assert.True(_settings.AddUpdateSetting("i", 43));
        Assert.True(_settings.AddUpdateSetting("r", rect));
        Assert.True(_settings.AddUpdateSetting("d", date));

        int i = 0;
        var readRect = new Windows.Graphics.RectInt32();
        var readDate = DateTimeOffset.MinValue;
        Assert.True(_settings.GetSetting("b"));
        Assert.True(_settings.GetSetting("i", ref i) && i == 43);
        Assert.True(_settings.GetSetting("r", ref readRect) && readRect.Equals(rect));
        Assert.True(_settings.GetSetting("d", ref readDate) && readDate == date);
        // For a missing key, the bool overload returns the default it is given.
        Assert.True(_settings.GetSetting("missing", true));
        // The ref overload returns false for a missing key and writes the default into i, which
        // the next line checks as 250.
        Assert.False(_settings.GetSetting("missing", ref i, 250));
        Assert.Equal(250, i);
        Assert.True(_settings.DeleteSetting("i"));
        // After deletion, the key counts as missing again: false is returned and i becomes 7.
        Assert.False(_settings.GetSetting("i", ref i, 7));
    }

    [Fact]
    public void TabsAreAddedReadBackInPositionOrderAndDeleted()
    {
        var color = Color.FromArgb(255, 1, 2, 3);
        var used = DateTimeOffset.FromUnixTimeSeconds(1_700_000_000);
        // The tabs are added in the order Position 2, then Position 0, so the read-back order
        // below comes from Position and not from insertion.
        var browse = new Tab { Name = "B", Type = TabType.BrowseTab, Position = 2, Address = "/tmp", Color = color, ColorSet = true,
            UsedOn = used, PreviewPane = new Pane(PaneType.PreviewPane, TabType.BrowseTab) { Modified = true } };
        var files = new Tab { Type = TabType.FilesTab, Position = 0, SortBy = SortBy.Size, SortOrder = SortOrder.Ascending };
        Assert.True(_settings.AddUpdateTab(browse) > 0);
        Assert.True(_settings.AddUpdateTab(files) > 0); // no name and no preview pane

        var tabs = _settings.GetTabs().ToList();
        Assert.Equal(new[] { TabType.FilesTab, TabType.BrowseTab }, tabs.Select(t => t.Type));
        Assert.Equal((SortBy.Size, SortOrder.Ascending), (tabs[0].SortBy, tabs[0].SortOrder));
        var b = _settings.GetTabById(browse.Id)!;
        Assert.Equal(("B", "/tmp", color, true, used), (b.Name, b.Address, b.Color, b.ColorSet, b.UsedOn));
        // AddedOn is compared only to whole seconds.
        Assert.Equal(browse.AddedOn.ToUnixTimeSeconds(), b.AddedOn.ToUnixTimeSeconds());
        // The preview pane's Modified flag is read back false even though it was saved as true.
        Assert.Equal((PaneType.PreviewPane, TabType.BrowseTab, false), (b.PreviewPane!.Type, b.PreviewPane.TabType, b.PreviewPane.Modified));

        // Resetting sets sorting by name, ascending, in memory only; the tab is deleted next
        // without being saved.
        b.ResetSortOrder();
        Assert.Equal((SortBy.Name, SortOrder.Ascending), (b.SortBy, b.SortOrder));
        Assert.True(_settings.DeleteTabById(b));
        Assert.Single(_settings.GetTabs());
    }

    [Fact]
    public void FilesAndFoldersAreListedPinnedNotedRenamedAndDeletedWithTheirTags()
    {
        var folderId = _files.AddUpdateContainingFolder(@"C:\Docs\", false);
        // "C:\Docs\" and "C:\Docs" resolve to the same folder row, so a trailing backslash makes
        // no second entry.
        Assert.Equal(folderId, _files.AddUpdateContainingFolder(@"C:\Docs", false));
        var file = AddFile(folderId, "report.txt");
        var folder = AddFile(folderId, "Photos", true);

        var recentFiles = _files.GetFilesFoldersRecent(TabType.FilesTab, null)!;
        // Address is the folder and the name joined by a single backslash. The Files tab lists
        // report.txt alone, and the folder only on the Folders tab.
        Assert.Equal(@"C:\Docs\report.txt", recentFiles.Single().Address);
        var listedFolder = _files.GetFilesFoldersRecent(TabType.FoldersTab, null)!.Single();
        Assert.Equal(ResourceType.FolderType, listedFolder.Type);

        file.Pinned = true;
        Assert.True(_files.AddUpdatePinned(file));
        Assert.Equal("report.txt", _files.GetFilesFoldersPinned(TabType.FilesTab, null)!.Single().Name);
        file.Note = "quarterly";
        Assert.True(_files.AddUpdateNote(file));
        Assert.Equal("report.txt", Names(_files.GetResourcesByKeywords(TabType.FilesTab, "quarterly", null)));
        // Setting the note to null and saving clears it, so the note's text no longer needs to be
        // a search hit.
        file.Note = null;
        Assert.True(_files.AddUpdateNote(file));

        // The clone keeps the entry's Id, and only its name and address change.
        var renamed = (Resource)file.Clone();
        renamed.Name = "summary.txt";
        renamed.Address = @"C:\Docs\summary.txt";
        Assert.True(_files.RenameFileFolder(file, renamed));
        Assert.Equal("summary.txt", Names(_files.GetResourcesByKeywords(TabType.FilesTab, "summary", null)));

        // A renamed folder takes the folders under it along, and no folder that only starts alike.
        var subId = _files.AddUpdateContainingFolder(@"C:\Docs\Photos\2024", false);
        var otherId = _files.AddUpdateContainingFolder(@"C:\Docs\Photos 2", false);
        var movedFolder = (Resource)listedFolder.Clone();
        movedFolder.Name = "Pictures";
        movedFolder.Address = @"C:\Docs\Pictures";
        Assert.True(_files.RenameFileFolder(listedFolder, movedFolder));
        // The subfolder "C:\Docs\Photos\2024" keeps its id under "C:\Docs\Pictures\2024", while
        // "C:\Docs\Photos 2" shares the prefix "C:\Docs\Photos" but not the separator, so it stays
        // where it was.
        Assert.Equal(subId, _files.LookupContainingFolder(@"C:\Docs\Pictures\2024"));
        Assert.Equal(otherId, _files.LookupContainingFolder(@"C:\Docs\Photos 2"));

        var tag = AddTag(_files, "work", ResourceCategory.Files);
        Assert.True(_files.TagResource(file, tag));
        Assert.True(_files.DeleteFileFolder(file));
        // Deleting the file also removes its tagging, so the tag's count drops to 0 and neither
        // the list nor the search shows the file.
        Assert.Equal(0, _files.GetTagsCount(ResourceCategory.Files, tag));
        Assert.Empty(_files.GetFilesFoldersRecent(TabType.FilesTab, null)!);
        Assert.Empty(_files.GetResourcesByKeywords(TabType.FilesTab, "summary", null)!);
    }

    [Fact]
    public void TagsNestFindByPathTagUntagCountAndDelete()
    {
        var parent = AddTag(_files, "Projects", ResourceCategory.Files);
        var child = AddTag(_files, "Cydenia", ResourceCategory.Files, parent.Id);
        // The path lookup ignores case: "projects/cydenia" finds "Projects/Cydenia".
        Assert.Equal(child.Id, _files.GetTagByPath("projects/cydenia", ResourceCategory.Files, TagType.RegularTag)!.Id);
        // The duplicate check matches a sibling's name regardless of case, and gives 0 when the
        // only match is the tag itself.
        Assert.Equal(child.Id, _files.FindTagByDuplicateName(new Tag { Name = "cydenia", ParentId = parent.Id }));
        Assert.Equal(0, _files.FindTagByDuplicateName(child));

        var a = AddFile(_files.AddUpdateContainingFolder(@"C:\A", false), "a.txt");
        var b = AddFile(a.FolderId, "b.txt");
        Assert.True(_files.TagResource(a, child) && _files.TagResource(a, parent) && _files.TagResource(b, child));
        // The count covers the resources tagged with child, a and b, which makes 2; a's tagging
        // with parent does not add to it.
        Assert.Equal(2, _files.GetTagsCount(ResourceCategory.Files, child));
        var tags = _files.GetTags(ResourceCategory.Files, TagType.RegularTag);
        // Passing the tag list makes the listing fill TagPaths, one full path for each tag on the
        // resource.
        var readA = _files.GetFilesFoldersRecent(TabType.FilesTab, tags)!.Single(r => r.Id == a.Id);
        Assert.Equal(new[] { "Projects", "Projects/Cydenia" }, readA.TagPaths.OrderBy(p => p));

        // Besides the database row, a.Tags in memory loses child and keeps parent.
        Assert.True(_files.UntagResource(a, child, false));
        Assert.Equal(new[] { parent }, a.Tags);
        // The single-argument overload removes every tag from b, so child's count falls to 0.
        Assert.True(_files.UntagResource(b));
        Assert.Equal(0, _files.GetTagsCount(ResourceCategory.Files, child));

        var saved = new Tag { Keywords = "report -draft", Category = ResourceCategory.Files, Type = TagType.KeywordsTag, UsedOn = DateTimeOffset.UtcNow };
        Assert.True(_files.AddUpdateTag(saved) > 0);
        Assert.Equal(saved.Id, _files.GetTagByKeywords("report -draft", ResourceCategory.Files)!.Id);
        // The keyword lookup matches the whole text exactly, while FindTagsByKeywords below
        // matches part of the text, ignoring case.
        Assert.Null(_files.GetTagByKeywords("report", ResourceCategory.Files));
        Assert.Single(_files.FindTagsByKeywords("REPORT", ResourceCategory.Files));
        Assert.True(_files.DeleteTagById(saved));

        Assert.True(_files.DeleteTag(parent)); // takes its child and the remaining tagging along
        Assert.Empty(_files.GetTags(ResourceCategory.Files, TagType.RegularTag));
        Assert.Equal(0, _files.GetTagsCount(ResourceCategory.Files, parent));
    }

    [Fact]
    public void KeywordSearchHandlesWordsExclusionsOrAndTags()
    {
        var folderId = _files.AddUpdateContainingFolder(@"C:\S", false);
        var plan = AddFile(folderId, "ProjectPlan.docx");
        AddFile(folderId, "project-draft.docx");
        AddFile(folderId, "budget.xlsx");
        var tag = AddTag(_files, "plans", ResourceCategory.Files);
        var sub = AddTag(_files, "q1", ResourceCategory.Files, tag.Id);
        _files.TagResource(plan, sub);

        string Search(string k) => Names(_files.GetResourcesByKeywords(TabType.FilesTab, k, null));
        // Each word must match part of the name, regardless of case: "proj" and "docx" both hit
        // the two project files, and budget.xlsx fails on "docx".
        Assert.Equal("project-draft.docx,ProjectPlan.docx", Search("proj docx"));
        Assert.Equal("ProjectPlan.docx", Search("project -draft"));
        // "OR" and "|" give the same union: either word is enough.
        Assert.Equal("budget.xlsx,ProjectPlan.docx", Search("budget OR plan"));
        Assert.Equal("budget.xlsx,ProjectPlan.docx", Search("budget|plan"));
        Assert.Equal("ProjectPlan.docx", Search("#plans")); // a tag includes the tags under it
        // Excluding the child path "#plans/q1" drops ProjectPlan.docx, which is tagged with q1.
        Assert.Equal("project-draft.docx", Search("project -#plans/q1"));
        // An unknown tag gives an empty list, not null.
        Assert.Equal("", Search("#nosuchtag"));

        // The token source is static and shared by every repository, so a cancel here affects any
        // search in the collection until it is renewed.
        BaseRespository.GetCancellationTokenSource().Cancel();
        Assert.Null(_files.GetResourcesByKeywords(TabType.FilesTab, "project", null));
        Assert.Equal(3, _files.GetFilesFoldersRecent(TabType.FilesTab, null)!.Count); // lists are never cancelled
        // Without renewal, every later keyword search would keep returning null.
        BaseRespository.RenewCancellationToken();
        // "project" hits both project files regardless of case, and budget.xlsx stays out: 2
        // results.
        Assert.Equal(2, _files.GetResourcesByKeywords(TabType.FilesTab, "project", null)!.Count);
    }

    private Resource AddClip(string text, bool pinned = false)
    {
        // The Unicode text blob ends in a null character, and its sub-resource is the one marked
        // Pick.
        var clip = new Resource
        {
            Type = ResourceType.TextClipboardResourceType, Category = ResourceCategory.Clipboard, Name = text, Pinned = pinned,
            Excerpt = Encoding.UTF8.GetBytes(text),
            SubResources = [new SubResource { Format = 13, FormatName = "CF_UNICODETEXT", Pick = true, BlobData = Encoding.Unicode.GetBytes(text + "\0") }],
        };
        _clipsRepo.AddUpdateClip(clip);
        return clip;
    }

    [Fact]
    public void ClipsAreSavedListedSearchedAndCapped()
    {
        var first = AddClip("alpha one");
        // The second format is appended to the same clip; saving again returns the existing Id,
        // and the blobs come back in order 13, then 1.
        first.SubResources!.Add(new SubResource { Format = 1, FormatName = "CF_TEXT", BlobData = [97, 0], BlobSize = 2 });
        Assert.Equal(first.Id, _clipsRepo.AddUpdateClip(first)); // a second save updates
        var pinned = AddClip("beta two", pinned: true);
        var tagged = AddClip("gamma three");
        var tag = AddTag(_clipsRepo, "keep", ResourceCategory.Clipboard);
        Assert.True(_clipsRepo.TagResource(tagged, tag));
        var last = AddClip("delta four");

        var recent = _clipsRepo.GetClipsRecent(null)!;
        // The recent list runs newest first: the reverse of the order the clips were added.
        Assert.Equal(new[] { last.Id, tagged.Id, pinned.Id, first.Id }, recent.Select(c => c.Id));
        // List reads leave SubResources null, and GetSubResources loads them on demand.
        Assert.Null(recent[0].SubResources);
        Assert.Equal(new[] { 13, 1 }, _clipsRepo.GetSubResources(first.Id).Select(s => s.Format));
        Assert.Equal("beta two", _clipsRepo.GetClipsPinned(null)!.Single().Name);
        Assert.Equal("alpha one", Names(_clipsRepo.GetResourcesByKeywords(TabType.ClipboardTab, "alp", null)));
        first.Note = "important";
        Assert.True(_clipsRepo.AddUpdateNote(first));
        Assert.Equal("alpha one", Names(_clipsRepo.GetResourcesByKeywords(TabType.ClipboardTab, "important", null)));
        Assert.Equal("gamma three", Names(_clipsRepo.GetResourcesByKeywords(TabType.ClipboardTab, "#keep", null)));

        // With a limit of 2 the newest two, last and tagged, stay; pinned stays as pinned and
        // tagged as tagged, so only first is removed, giving 1.
        Assert.Equal(1, _clipsRepo.CleanUpClips(2, false)); // keeps the newest two, the pinned and the tagged
        Assert.Equal(new[] { last.Id, tagged.Id, pinned.Id }, _clipsRepo.GetClipsRecent(null)!.Select(c => c.Id));
        // The removed clip's sub-resources go with it.
        Assert.Empty(_clipsRepo.GetSubResources(first.Id));
        // With a limit of 0 only the pinned and the tagged clips survive, so last is the one clip
        // removed.
        Assert.Equal(1, _clipsRepo.CleanUpClips(0, true));
        Assert.Equal(new[] { tagged.Id, pinned.Id }, _clipsRepo.GetClipsRecent(null)!.Select(c => c.Id));
        Assert.True(_clipsRepo.DeleteClip(tagged));
        // Deleting a clip removes its tagging too.
        Assert.Equal(0, _clipsRepo.GetTagsCount(ResourceCategory.Clipboard, tag));
    }

    [Fact]
    public void HDropBlobGivesItsPathsJoinedByCrLf()
    {
        // Builds a DROPFILES blob: byte 0 holds the list's offset, 20, which is the header's size,
        // and byte 16 holds the wide-characters flag, followed by the null-separated paths in that
        // encoding.
        byte[] Blob(bool wide, string list)
        {
            var header = new byte[20];
            header[0] = 20;
            header[16] = (byte)(wide ? 1 : 0);
            return header.Concat((wide ? Encoding.Unicode : Encoding.ASCII).GetBytes(list)).ToArray();
        }

        // Each path ends at its null character and the list at the double null; the paths are
        // joined by CR LF.
        Assert.Equal("C:\\a.txt\r\nC:\\b", ClipsRepository.ParseHDropPaths(Blob(true, "C:\\a.txt\0C:\\b\0\0")));
        Assert.Equal("C:\\x", ClipsRepository.ParseHDropPaths(Blob(false, "C:\\x\0\0")));
        // An empty list gives null, as does a blob shorter than the 20-byte header.
        Assert.Null(ClipsRepository.ParseHDropPaths(Blob(true, "\0\0")));
        Assert.Null(ClipsRepository.ParseHDropPaths(new byte[8]));
    }
}
