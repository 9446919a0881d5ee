/*
 * Tests the services on copies of the template databases in a temporary folder. Before each test,
 * program.ini with Portable=1 and an empty settings.ini are written beside the test assembly.
 * CreateDataService puts together the repositories, IniService and FilesService that the tests
 * call through. Open records each connection so that Dispose can close them, clear the pool and
 * then delete the temporary folder, both ini files and any portable data folder. ClipsService and
 * MainViewModel are made without their constructors and given only their _dataService field.
 * Static helpers for hotkeys, clip text and clip images are checked directly.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Cydenia.Data;
using Cydenia.Interop;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Cydenia.Tests;

/// <summary>
/// The services over copies of the shipped templates, with IniService in portable mode (program.ini
/// and settings.ini beside the test assembly). One class, so the ini files are never shared by
/// tests running at the same time; in the repositories' collection, as it searches too.
/// </summary>
[Collection("Repositories")]
public class ServicesTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("cydenia").FullName;
    /// <summary>
    /// Kept as a field so that a test can rewrite settings.ini before it creates an IniService.
    /// </summary>
    private readonly string _settingsIni = Path.Combine(AppContext.BaseDirectory, AppConstants.SETTINGS_INI);
    private readonly List<SqliteConnection> _connections = new();

    public ServicesTests()
    {
        // Portable=1 places the default data folder beside the assembly, as the IniService test
        // asserts.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, AppConstants.PROGRAM_INI), "[General]\r\nPortable=1\r\n");
        File.WriteAllText(_settingsIni, "[General]\r\n");
    }

    public void Dispose()
    {
        _connections.ForEach(c => c.Dispose());
        SqliteConnection.ClearAllPools();
        Directory.Delete(_dir, true);
        File.Delete(Path.Combine(AppContext.BaseDirectory, AppConstants.PROGRAM_INI));
        File.Delete(_settingsIni);
        // IniService in portable mode creates the data folder, so it is removed here when present.
        var dataFolder = Path.Combine(AppContext.BaseDirectory, AppConstants.PORTABLE_DATA_FOLDER_NAME);
        if (Directory.Exists(dataFolder))
            Directory.Delete(dataFolder, true);
    }

    private SqliteConnection Open(string templateName)
    {
        var path = Path.Combine(_dir, templateName);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Service", "Templates", templateName), path);
        var conn = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, path));
        conn.Open();
        // Recorded so that Dispose can close every connection before the files are deleted.
        _connections.Add(conn);
        return conn;
    }

    /// <summary>
    /// DataService as SetupService joins it, but for the helper program and the clipboard, which
    /// need Windows.
    /// </summary>
    private DataService CreateDataService()
    {
        var conn = Open(AppConstants.DATA_FILE_NAME);
        var ds = new DataService
        {
            FilesRepository = new FilesRepository(conn),
            SettingsRepository = new SettingsRepository(conn),
            ClipsRepository = new ClipsRepository(Open(AppConstants.DATA_FILE_NAME_CLIPS)),
            IniService = new IniService(),
        };
        // FilesService is given the finished DataService, so it is set after the initializer has
        // filled the repositories.
        ds.FilesService = new FilesService(ds);
        return ds;
    }

    private static Resource AddFile(DataService ds, string folder, string name)
    {
        var r = new Resource { FolderId = ds.FilesRepository.AddUpdateContainingFolder(folder, false), Name = name, Recent = true };
        ds.FilesRepository.AddUpdateFileFolder(r);
        return r;
    }

    [Fact]
    public void LookupResources_ListsRecentPinnedAndSearchHits_SortedAsTheTabAsks_AndDropsVanishedFiles()
    {
        var ds = CreateDataService();
        // The repository joins folder and name with '\', which on Linux is part of a file name: the
        // files "d\alpha one.txt" and "d\beta.txt" in _dir stand for d's children.
        var folder = Path.Combine(_dir, "x", "d");
        Directory.CreateDirectory(Path.Combine(_dir, "x"));
        foreach (var name in new[] { "alpha one.txt", "beta.txt" })
        {
            File.WriteAllText(folder + "\\" + name, "");
            AddFile(ds, folder, name);
        }
        // gone.txt is stored but never written to disk.
        var gone = AddFile(ds, folder, "gone.txt");
        var tab = new Tab { Type = TabType.FilesTab, SortBy = SortBy.Name, SortOrder = SortOrder.Descending };

        // Sorted by name, descending: gone, beta, alpha. The first lookup still returns the
        // vanished file, flagged Deleted.
        var recent = ds.LookupResources(tab, "")!.ToList();
        Assert.Equal(new[] { "gone.txt", "beta.txt", "alpha one.txt" }, recent.Select(r => r.Name));
        Assert.True(recent[0].Deleted);
        // The second lookup no longer lists gone.txt, so flagging a file Deleted also removes its
        // stored entry.
        Assert.Equal(new[] { "beta.txt", "alpha one.txt" }, ds.LookupResources(tab, "")!.Select(r => r.Name));

        // Skip(1) leaves out gone.txt, which is already deleted.
        foreach (var r in recent.Skip(1))
        {
            r.Pinned = true;
            Assert.True(ds.AddUpdatePinned(r));
        }
        // The pinned tag name used as the search text lists the pinned entries, in the tab's sort
        // order.
        Assert.Equal(new[] { "beta.txt", "alpha one.txt" }, ds.LookupResources(tab, AppConstants.PINNED_TAG_NAME)!.Select(r => r.Name));

        tab.SortOrder = SortOrder.Ascending;
        var hit = Assert.Single(ds.LookupResources(tab, "alpha")!);
        // The hit's address joins the folder and the name with a backslash, and the file exists,
        // so it is not flagged Deleted.
        Assert.Equal(folder + "\\alpha one.txt", hit.Address);
        Assert.False(hit.Deleted);
    }

    [Fact]
    public void Browse_AFolderThatCantBeListed_KeepsItsStoredEntries()
    {
        var ds = CreateDataService();
        // A share that doesn't answer, as when its drive is disconnected.
        var share = @"\\nas\share\docs";
        AddFile(ds, share, "a.txt");
        var tab = new Tab { Type = TabType.BrowseTab, Address = share };
        Assert.Equal(share + "\\a.txt", Assert.Single(ds.LookupResources(tab, "")!).Address);
        Assert.Single(ds.LookupResources(tab, "")!);
    }

    [Fact]
    public void Rename_ThroughFilesService_KeepsTheStoredEntryWithItsNote()
    {
        var ds = CreateDataService();
        var folder = Path.Combine(_dir, "x", "d");
        Directory.CreateDirectory(Path.Combine(_dir, "x"));
        File.WriteAllText(folder + "\\a.txt", "");
        AddFile(ds, folder, "a.txt");
        var tab = new Tab { Type = TabType.FilesTab };
        var listed = Assert.Single(ds.LookupResources(tab, "")!);
        listed.Note = "keep";
        Assert.True(ds.AddUpdateNote(listed));

        // The target that the page builds: the listed entry under its new name.
        var to = (Resource)listed.Clone();
        to.Name = "b.txt";
        to.Address = folder + "\\b.txt";
        // The file already has its new name on disk when the service is called, so the next lookup
        // finds b.txt and does not drop it as vanished.
        File.Move(listed.Address, to.Address);
        Assert.True(ds.FilesService.RenameFileFolder(listed, to));
        var renamed = Assert.Single(ds.LookupResources(tab, "")!);
        // The renamed entry keeps the note saved under its old name.
        Assert.Equal(("b.txt", "keep"), (renamed.Name, renamed.Note));
    }

    [Fact]
    public void ClipFromTheClipboardTabsList_HasItsDataWhenLoadedToTheClipboard()
    {
        var ds = CreateDataService();
        ds.ClipsRepository.AddUpdateClip(new Resource
        {
            Type = ResourceType.TextClipboardResourceType, Category = ResourceCategory.Clipboard, Name = "hi",
            SubResources = [new SubResource { Format = 13, Pick = true, BlobData = Encoding.Unicode.GetBytes("hi\0") }],
        });
        // Like every list read, this leaves the clip's SubResources null.
        var listed = Assert.Single(ds.LookupResources(new Tab { Type = TabType.ClipboardTab }, "")!);

        // ClipsService without its constructor, which registers clipboard formats with Windows.
        var clips = (ClipsService)RuntimeHelpers.GetUninitializedObject(typeof(ClipsService));
        // LoadClipToClipboard reaches the repositories through this field alone.
        typeof(ClipsService).GetField("_dataService", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(clips, ds);
        try
        {
            clips.LoadClipToClipboard(listed);
        }
        catch (DllNotFoundException)
        {
            // The clipboard itself is Windows'.
        }
        // The listed clip now carries its format 13 blob, even when the clipboard call fails: the
        // data is loaded into the resource before Windows is reached.
        Assert.Equal(13, Assert.Single(listed.SubResources!).Format);
    }

    [Fact]
    public void Tags_NestedPathKeywordsTagAndTree()
    {
        var ds = CreateDataService();

        // The trailing slash is trimmed, and the missing tags a and b are created as c's
        // ancestors.
        var c = ds.AddUpdateRegularTag("a/b/c/", ResourceCategory.Files)!;
        Assert.Equal("a/b/c", c.Path);
        // The same path returns the existing tag instead of making a second one.
        Assert.Equal(c.Id, ds.AddUpdateRegularTag("a/b/c", ResourceCategory.Files)!.Id);
        var tree = ds.CreateTagsTree();
        var a = Assert.Single(tree);
        var b = Assert.Single(a.Children);
        Assert.Equal(("a", "b", "c"), (a.Tag.Name, b.Tag.Name, Assert.Single(b.Children).Tag.Name));
        Assert.Equal(c.Id, b.Children[0].Tag.Id);

        // One plain word is not worth saving; anything with operators or more words is, once.
        Assert.Equal(0, ds.AddUpdateKeywordsTag("report", ResourceCategory.Files));
        // Surrounding spaces are trimmed; saving the same search again returns the same id.
        var id = ds.AddUpdateKeywordsTag(" report -draft ", ResourceCategory.Files);
        Assert.NotEqual(0, id);
        Assert.Equal(id, ds.AddUpdateKeywordsTag("report -draft", ResourceCategory.Files));
        var saved = ds.FilesRepository.GetTagByKeywords("report -draft", ResourceCategory.Files)!;
        // UsageCount counts both saves: 2.
        Assert.Equal((TagType.KeywordsTag, 2), (saved.Type, saved.UsageCount));
    }

    [Fact]
    public void Tags_MadeOnTheFoldersTab_AreKeptUnderFiles_WhereTheTreeAndTheHashSearchReadThem()
    {
        var ds = CreateDataService();
        var parent = Path.Combine(_dir, "p");
        var folder = new Resource { FolderId = ds.FilesRepository.AddUpdateContainingFolder(parent, false), Name = "x", Folder = true, Recent = true };
        ds.FilesRepository.AddUpdateFileFolder(folder);
        Directory.CreateDirectory(parent + "\\x");

        // The category that TagsDialog gives a tag typed on the Folders tab.
        var work = ds.AddUpdateRegularTag("work", ResourceCategory.Files)!;
        Assert.True(ds.TagResource(folder, work));
        Assert.Equal("work", Assert.Single(ds.CreateTagsTree()).Tag.Name);
        // The tab's category is Folders, yet "#work" finds the folder, because the tag was kept
        // under Files.
        var tab = new Tab { Type = TabType.FoldersTab, Category = ResourceCategory.Folders };
        Assert.Equal("x", Assert.Single(ds.LookupResources(tab, "#work")!).Name);
    }

    [Fact]
    public void AddTagToTreeViewModel_PutsEachNewSegmentOfAPathUnderTheOneBefore()
    {
        var ds = CreateDataService();
        // MainViewModel's constructor loads the windows' layout, which needs Windows.
        var vm = (MainViewModel)RuntimeHelpers.GetUninitializedObject(typeof(MainViewModel));
        typeof(MainViewModel).GetField("_dataService", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(vm, ds);
        // Tags has to hold the tree before a tag is added into it.
        vm.Tags = ds.CreateTagsTree();

        // Neither a nor b is in the tree yet, so both are added, with b as a's only child.
        vm.AddTagToTreeViewModel(ds.AddUpdateRegularTag("a/b", ResourceCategory.Files)!, false);
        var a = Assert.Single(vm.Tags);
        Assert.Equal(("a", "b"), (a.Tag.Name, Assert.Single(a.Children).Tag.Name));
    }

    [Fact]
    public void IniService_ReadsSettingsIni_ResetsJustInstalled_MovesDataFolder_AndEditsSections()
    {
        // DataFolder is relative, so it is resolved under the default data folder. The blank entry
        // in DoNotHookProcesses is dropped and the spaces around the names are trimmed.
        File.WriteAllText(_settingsIni, "[General]\r\nDataFolder=Data2\r\nJustInstalled=1\r\n[Troubleshoot]\r\nPauseIndexing=1\r\nDoNotHookProcesses=a.exe, ,b.exe\r\n");
        var ini = new IniService();
        var defaultFolder = Path.Combine(AppContext.BaseDirectory, AppConstants.PORTABLE_DATA_FOLDER_NAME);
        Assert.True(ini.Portable);
        Assert.Equal((defaultFolder, Path.Combine(defaultFolder, "Data2")), (ini.DefaultDataFolderPath, ini.DataFolderPath));
        Assert.True(ini.JustInstalled && ini.Troubleshoot_PauseIndexing);
        Assert.Equal(new[] { "a.exe", "b.exe" }, ini.Troubleshoot_DoNotHookProcesses);
        // JustInstalled is cleared once it has been read, so the next IniService sees false.
        Assert.False(new IniService().JustInstalled);

        // Writing this succeeds only because the data folder exists once IniService is
        // constructed.
        File.WriteAllText(Path.Combine(ini.DataFolderPath, "f.db"), "x");
        var moved = Path.Combine(_dir, "moved");
        Assert.True(ini.SetDataFolderPath(moved, true));
        // After the path is set, a copy is pending, and f.db is copied over. A new IniService then
        // reads the moved path back from settings.ini.
        Assert.True(ini.ShouldCopyDataFilesToNewDataFolderPath && ini.CopyDataFilesToNewDataFolderPath());
        Assert.Equal("x", File.ReadAllText(Path.Combine(moved, "f.db")));
        Assert.Equal(moved, new IniService().DataFolderPath);

        // A failed copy (a folder in the way of a file) puts settings.ini back on the current folder.
        var blocked = Path.Combine(_dir, "blocked");
        // A folder named f.db makes copying the file f.db fail.
        Directory.CreateDirectory(Path.Combine(blocked, "f.db"));
        Assert.True(ini.SetDataFolderPath(blocked, true));
        Assert.False(ini.CopyDataFilesToNewDataFolderPath());
        Assert.Equal(ini.DataFolderPath, new IniService().DataFolderPath);

        // Lines separated by a bare CR are stored one per line, and LoadSection returns each one
        // followed by Environment.NewLine. A new IniService then reads PauseIndexing as off.
        Assert.True(ini.SaveSection("Troubleshoot", "PauseIndexing=0\rKeepRefreshPending=0"));
        Assert.Equal("PauseIndexing=0" + Environment.NewLine + "KeepRefreshPending=0" + Environment.NewLine, ini.LoadSection("Troubleshoot"));
        Assert.False(new IniService().Troubleshoot_PauseIndexing);
        // A missing section gives an empty string, not null.
        Assert.Equal("", ini.LoadSection("Missing"));
    }

    [Fact]
    public void SettingsService_LoadsDefaults_AndSavesEachViewModelThroughTheRepository()
    {
        var ds = CreateDataService();
        // Without this key the default asks Windows for the fixed drives. The older ';' form is
        // read as stored; the program saves one folder a line and reads that sorted.
        ds.SettingsRepository.AddUpdateSetting("indexingFolders", @"D:\; C:\");
        // Saving the clipboard settings switches monitoring; the clipboard itself needs Windows.
        ds.ClipsService = (ClipsService)RuntimeHelpers.GetUninitializedObject(typeof(ClipsService));
        // Only the monitoring state is set here; the save below has to switch it off.
        ds.ClipsService.SetMonitoring(true);
        var s = new SettingsService(ds);
        // The settings table lacks these keys, so each value here is the service's default.
        Assert.True(s.SettingsGeneralViewModel!.RunAtStartup);
        // The update check's default is the General page's first choice.
        Assert.Equal((AppTheme.Light, 30), (s.SettingsGeneralViewModel.Theme, s.SettingsGeneralViewModel.CheckForUpdatesDuration));
        Assert.Equal(("Ctrl+Shift+1", "Ctrl+Alt+V"), (s.SettingsHotkeysViewModel!.HotkeyFilesString, s.SettingsHotkeysViewModel.HotkeyPasteClipString));
        Assert.Equal((AppConstants.CLIPBOARD_MAXCLIPS_DEFAULT, true), (s.SettingsClipboardViewModel!.MaxClips, s.SettingsClipboardViewModel.MonitorClipboard));
        Assert.Equal(new[] { @"D:\", @"C:\" }, s.SettingsIndexingViewModel!.Folders);
        Assert.True(s.SettingsIndexingViewModel.ExcludeDotFolders && s.SettingsIndexingViewModel.ExcludeSystemFiles);
        Assert.Equal(ds.IniService.DataFolderPath, s.SettingsAdvancedViewModel!.DataFolderPath);
        Assert.EndsWith("cmd.exe\"", s.SettingsAdvancedViewModel.CommandPromptPath);

        s.SettingsGeneralViewModel.Theme = AppTheme.Dark;
        s.SettingsGeneralViewModel.RunAtStartup = false;
        // By the theory rows below, modifier 2 is Ctrl, and 0x70 is the F1 key, which the next
        // assertions read back as "Ctrl+F1".
        s.SettingsHotkeysViewModel.HotkeyFiles = Keyboard.HotkeyMerge(2, 0x70);
        s.SettingsClipboardViewModel.MaxClips = 500;
        s.SettingsClipboardViewModel.MonitorClipboard = false;
        s.SettingsIndexingViewModel.Folders.Add(@"E:\");
        s.SettingsIndexingViewModel.ExcludeDotFolders = false;
        s.SettingsIndexingViewModel.ExcludeSystemFiles = false;
        s.SettingsAdvancedViewModel.FileManagerPath = "\"fm.exe\" \"%1\"";
        // The Modified flags decide which pages are written. The Advanced page's file manager path
        // is saved without one and still read back below.
        s.SettingsGeneralViewModel.Modified = s.SettingsHotkeysViewModel.Modified = s.SettingsClipboardViewModel.Modified = s.SettingsIndexingViewModel.Modified = true;
        s.SaveSettingsGeneralViewModel();
        s.SaveSettingsHotkeysViewModel();
        s.SaveSettingsClipboardViewModel();
        s.SaveSettingsIndexingViewModel();
        s.SaveSettingsAdvancedViewModel();
        // Saving the clipboard page with MonitorClipboard off switched monitoring off.
        Assert.False(ds.ClipsService.IsMonitoring);
        Assert.Equal("Ctrl+F1", s.SettingsHotkeysViewModel.HotkeyFilesString);

        // A new service rereads every page from the repository, so what it shows is what was
        // saved.
        var t = new SettingsService(ds);
        Assert.Equal((AppTheme.Dark, false), (t.SettingsGeneralViewModel!.Theme, t.SettingsGeneralViewModel.RunAtStartup));
        Assert.Equal("Ctrl+F1", t.SettingsHotkeysViewModel!.HotkeyFilesString);
        Assert.Equal((500, false), (t.SettingsClipboardViewModel!.MaxClips, t.SettingsClipboardViewModel.MonitorClipboard));
        Assert.Equal(new[] { @"C:\", @"D:\", @"E:\" }, t.SettingsIndexingViewModel!.Folders);
        Assert.False(t.SettingsIndexingViewModel.ExcludeDotFolders || t.SettingsIndexingViewModel.ExcludeSystemFiles);
        // The hidden exclusions were never changed, so they keep their default, true.
        Assert.True(t.SettingsIndexingViewModel.ExcludeHiddenFolders && t.SettingsIndexingViewModel.ExcludeHiddenFiles);
        Assert.Equal("\"fm.exe\" \"%1\"", t.GetFileManagerCommandLine());

        // A page that was not changed writes nothing.
        t.SettingsGeneralViewModel.Theme = AppTheme.Light;
        t.SaveSettingsGeneralViewModel();
        Assert.Equal(AppTheme.Dark, new SettingsService(ds).SettingsGeneralViewModel!.Theme);
    }

    /// <summary>
    /// By these rows bit 1 is Shift, 2 Ctrl, 4 Alt and 8 Win; Ctrl comes before Shift or Alt, and
    /// Shift before Win. Key 49 is "1", 86 is "V" and 0xBD is "-", while key 0 adds no name.
    /// </summary>
    [Theory]
    [InlineData(3, 49, "Ctrl+Shift+1")]
    [InlineData(6, 86, "Ctrl+Alt+V")]
    [InlineData(9, 0xBD, "Shift+Win+-")]
    [InlineData(2, 0, "Ctrl")]
    [InlineData(0, 0, "")]
    public void Keyboard_HotkeyToString_ReadsWhatHotkeyMergeBuilt(int modifiers, int virtualKey, string expected)
    {
        Assert.Equal(expected, Keyboard.HotkeyToString(Keyboard.HotkeyMerge(modifiers, virtualKey)));
    }

    [Fact]
    public void ClipText_IsTakenFromThePickedFormat_OrFromTheDroppedFileNames()
    {
        SubResource Sub(int format, byte[] blob, bool pick = false) => new() { Format = format, BlobData = blob, BlobSize = blob.Length, Pick = pick };
        var text = new Resource
        {
            Type = ResourceType.TextClipboardResourceType,
            SubResources = [Sub(1, Encoding.ASCII.GetBytes("ansi\0\0")), Sub(13, Encoding.Unicode.GetBytes("héllo\0"), true)],
        };
        Assert.Equal("héllo", ClipsService.GetClipText(text));

        // DROPFILES: the list starts at offset 20, wide characters, each path ends in a null and the
        // list in one more.
        var header = new byte[20];
        header[0] = 20;
        header[16] = 1;
        var files = new Resource
        {
            Type = ResourceType.FileClipboardResourceType,
            SubResources = [Sub(15, [.. header, .. Encoding.Unicode.GetBytes("C:/d/a.txt\0C:/d/b\0\0")], true)],
        };
        // A file clip's text is the file names without their folders, joined by ", ".
        Assert.Equal("a.txt, b", ClipsService.GetClipText(files));
    }

    [Fact]
    public void ClipImage_DibBecomesBmp_PngPassesThrough()
    {
        // A 1x1 32-bit DIB: 40-byte header and one pixel.
        var dib = new byte[44];
        BitConverter.GetBytes(40).CopyTo(dib, 0);
        BitConverter.GetBytes(1).CopyTo(dib, 4);
        BitConverter.GetBytes(1).CopyTo(dib, 8);
        BitConverter.GetBytes((short)32).CopyTo(dib, 14);
        var clip = new Resource { SubResources = [new SubResource { Format = 8, BlobData = dib }] };

        var (bytes, ext) = ClipsService.GetClipImageFileBytes(clip);
        Assert.Equal(".bmp", ext);
        // The 14-byte file header is put in front: size 14 + 44 = 58, pixel offset 14 + 40 = 54.
        // ConvertBmpToDib strips it again to give back the same bytes.
        Assert.Equal(("BM", 58, 54), (Encoding.ASCII.GetString(bytes!, 0, 2), BitConverter.ToInt32(bytes!, 2), BitConverter.ToInt32(bytes!, 10)));
        Assert.Equal(dib, ImageHelper.ConvertBmpToDib(bytes!));

        // An 8-bit DIB carries a full 256-entry palette before its pixels.
        BitConverter.GetBytes((short)8).CopyTo(dib, 14);
        // 256 entries of 4 bytes are 1024, so the pixels start at 14 + 40 + 1024 = 1078.
        Assert.Equal(14 + 40 + 1024, BitConverter.ToInt32(ImageHelper.ConvertDibToBmp(dib), 10));

        var png = new byte[] { 0x89, 0x50, 0x4E, 0x47 };
        clip.SubResources.Add(new SubResource { Format = 0xC100, FormatName = "PNG", BlobData = png });
        // Once a format named "PNG" is present, its bytes are returned unchanged with ".png",
        // ahead of the DIB.
        Assert.Equal((png, ".png"), ClipsService.GetClipImageFileBytes(clip));
    }
}
