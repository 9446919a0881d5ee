/*
 * Prepares two SQLite data files (a primary file and a clips file), opens and owns one connection
 * to each, and routes tag, pin, note, tagging and lookup calls to the files or clips repository by
 * the category of the resource or tag. SetupService must run before anything else: it creates
 * IniService and FilesService, prepares both files, opens each connection, then builds the
 * repositories and the clips and settings services, which are given this instance. CategoryTags
 * and ClipsCategoryTags are in-memory tag lists that the tree builders replace, that AddUpdateTag
 * and DeleteTag keep in step, and that lookups pass to repository queries. LookupResources picks a
 * query by tab type, flags or removes entries whose paths are gone, and sorts what is left.
 * Dispose closes both connections.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Data;
using System.Text.RegularExpressions;
using Cydenia.Data;
using Cydenia.Extensions;
using Cydenia.Interop;
using Cydenia.Model;
using Cydenia.ViewModel;

namespace Cydenia.Services;

public class DataService : IDisposable
{
    /// <summary>
    /// Both connections stay null until SetupService opens them and are closed only in Dispose, so
    /// IsConnectionOpen needs SetupService to have run first.
    /// </summary>
    private SqliteConnection _primaryDbConnection;
    private SqliteConnection _clipsDbConnection;

    /// <summary>
    /// Set in SetupService. The files and settings repositories share the primary connection, and
    /// the clips repository uses the clips connection.
    /// </summary>
    public FilesRepository FilesRepository;
    public SettingsRepository SettingsRepository;
    public ClipsRepository ClipsRepository;

    public SettingsService SettingsService;
    public FilesService FilesService;
    public IniService IniService;
    public ClipsService ClipsService;

    /// <summary>
    /// File-category regular tags. LoadTags replaces the whole list rather than filling it, so a
    /// reference taken earlier keeps the old contents; AddUpdateTag reads parent paths from it and
    /// DeleteTag removes from it.
    /// </summary>
    public List<Tag> CategoryTags = [];
    public List<Tag> ClipsCategoryTags = [];

    /// <summary>
    /// Nothing is set up here; every service, repository and connection is created by SetupService.
    /// </summary>
    public DataService()
    {
    }

    public bool IsConnectionOpen()
    {
        return _primaryDbConnection.State == ConnectionState.Open;
    }

    public void SetupService()
    {
        // IniService comes first because every file path used below is read from it, and
        // FilesService is started before the data files are prepared.
        IniService = new();
        FilesService = new(this);
        FilesService.RunService();

        // The pause happens only on a first install, and it delays all of the file preparation and
        // connection opening that follow.
        if (IniService.FirstTimeInstalled)
        {
            Thread.Sleep(3000);
        }

        //shared clip database file methods
        SetupClipsDataFile(); // copy rx5 clips to fz if doesn't exists, migrate it
        SetupDataFile(); // if data db file doesn't exists move or copy the old one, else copy a sample file

        // The constant is formatted with the file path as its only argument; every connection in
        // this class is built the same way.
        var connectionString = string.Format(AppConstants.CONNECTION_STRING, IniService.DataFilePath);
        _primaryDbConnection = new SqliteConnection(connectionString);
        _primaryDbConnection.Open();
        _primaryDbConnection.EnableWalMode();
        _primaryDbConnection.EnableBusyTimeout(20000);
        // REGEXP is registered only on the primary connection, so SQL run on the clips connection
        // cannot use it.
        RegisterRegex(_primaryDbConnection);

        // The repositories are given the already-open, configured connection and are created only
        // after REGEXP is registered.
        FilesRepository = new FilesRepository(_primaryDbConnection);
        SettingsRepository = new SettingsRepository(_primaryDbConnection);

        var clipsConnectionString = string.Format(AppConstants.CONNECTION_STRING, IniService.ClipsDataFilePath);
        _clipsDbConnection = new SqliteConnection(clipsConnectionString);
        _clipsDbConnection.Open();
        _clipsDbConnection.EnableWalMode();
        _clipsDbConnection.EnableBusyTimeout(20000);
        ClipsRepository = new ClipsRepository(_clipsDbConnection);

        // ClipsService must exist before SettingsService, because the saved monitoring choice is
        // pushed into it at once; the `!` assumes the settings view model is already loaded by the
        // SettingsService constructor.
        ClipsService = new(this);

        SettingsService = new(this);
        // The saved choice applies from the start, not only after the settings page saves it.
        ClipsService.SetMonitoring(SettingsService.SettingsClipboardViewModel!.MonitorClipboard);

        // The task is not awaited, so SetupService returns before the shortcuts are created.
        Task.Run(() =>
        {
            //create shortcut files for top apps
            AppsService appsService = new();
            var storeAppsPath = Path.Combine(IniService.DefaultDataFolderPath, "WindowsApps");
            appsService.CreateShortcutsForWindowsApps(storeAppsPath, false);
        });
    }

    /// <summary>
    /// SQLite turns `X REGEXP Y` into a call `regexp(Y, X)`, so the pattern arrives first, as this
    /// lambda expects. The result is 1 or 0 because SQLite has no boolean type. For example, `name
    /// REGEXP '^a'` with name "abc" runs IsMatch("abc", "^a") and yields 1. A NULL on either side
    /// and a pattern that fails to parse, which raises ArgumentException, both yield 0 instead of
    /// failing the query.
    /// </summary>
    private void RegisterRegex(SqliteConnection conn)
    {
        conn.CreateFunction("REGEXP", (string pattern, string input) =>
        {
            if (pattern == null || input == null)
            {
                return 0;
            }

            try
            {
                return Regex.IsMatch(input, pattern) ? 1 : 0;
            }
            catch (ArgumentException)
            {
                return 0;
            }
        });
    }

    /// <summary>
    /// Only disposes the connections; the repositories and services keep their references.
    /// </summary>
    public void ShutdownService()
    {
        Dispose();
    }

    /// <summary>
    /// move or copy the old data file to the current name, else copy sample file to destination folder
    /// </summary>
    /// <returns>false if fails, true if successful</returns>
    private bool SetupDataFile()
    {
        // An old data file is moved to the current name only when the current file is missing. The
        // overwrite flag matters only if the file appears between the check and the move. When the
        // move fails (the file is locked, or can't be deleted), SQLite's backup copies the old file
        // instead, with what its open WAL still holds, so its data is still used; a part copy is
        // deleted, and the template copy below runs only when that copy fails too.
        var oldDataFilePath = Path.Combine(IniService.DataFolderPath, "fz7.db");
        // The move branch runs only when both the old file is present and the current one is
        // missing. If the move and the backup both fail, nothing is left at the current path, so
        // the template check below decides the outcome.
        if (File.Exists(oldDataFilePath))
        {
            if (!File.Exists(IniService.DataFilePath))
            {
                try
                {
                    File.Move(oldDataFilePath, IniService.DataFilePath, true);
                }
                catch (Exception)
                {
                    try
                    {
                        BackupDataFile(oldDataFilePath, IniService.DataFilePath);
                    }
                    catch (Exception)
                    {
                        // The pooled connection would keep the part copy open.
                        SqliteConnection.ClearAllPools();
                        try
                        {
                            File.Delete(IniService.DataFilePath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        // This check also covers a plain first run with no old file at all.
        if (!File.Exists(IniService.DataFilePath))
        {
            var templateFile = Path.Combine(IniService.ServiceFolderPath, "Templates", AppConstants.DATA_FILE_NAME);
            if (File.Exists(templateFile))
            {
                try
                {
                    // File.Copy does not overwrite, which is fine here because the target was just
                    // found to be missing. SetupService ignores the returned value.
                    File.Copy(templateFile, IniService.DataFilePath);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// copy rx5 clipboard database file and rename to fz clips file, alter it to add missing columns for Cydenia
    /// </summary>
    private void SetupClipsDataFile()
    {
        // An existing clips file returns at once, so the migration below and the full-text table
        // rebuild happen only when the file is being created.
        if (File.Exists(IniService.ClipsDataFilePath))
        {
            return;
        }

        //source of rx5 clips database file, check registry info or use default path
        var dataFolder = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\Rennoza\RecentX\Settings", "DataFolder", null);
        if (string.IsNullOrEmpty(dataFolder))
        {
            dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rennoza", "RecentX");
        }

        var sourceFile = Path.Combine(dataFolder, "rx5Clips.db");
        // When the other program's file is absent, no migration is tried and the template copy
        // below is the only source.
        if (File.Exists(sourceFile))
        {
            try
            {
                // Migration steps run in order on the copied file. If any step throws, the partly
                // migrated copy is deleted, so the template below is copied instead.
                BackupDataFile(sourceFile, IniService.ClipsDataFilePath);
                //add missing columns required for FZ database
                AddMissingClipsColumns(IniService.ClipsDataFilePath);
                RemoveNewLinesFromClipNames(IniService.ClipsDataFilePath);
                UpdateClipsTagsCategory(IniService.ClipsDataFilePath);
            }
            catch (Exception)
            {
                // The steps' pooled connections would keep the file open.
                SqliteConnection.ClearAllPools();
                try
                {
                    File.Delete(IniService.ClipsDataFilePath);
                }
                catch (Exception)
                {
                }
            }
        }

        //if everything fails, copy the template file for new setup
        if (!File.Exists(IniService.ClipsDataFilePath))
        {
            var templateFile = Path.Combine(IniService.ServiceFolderPath, "Templates", AppConstants.DATA_FILE_NAME_CLIPS);
            if (File.Exists(templateFile))
            {
                try
                {
                    // A failed template copy is ignored; the existence check that follows then
                    // skips the full-text rebuild, and SetupService opens whatever is at the path.
                    File.Copy(templateFile, IniService.ClipsDataFilePath);
                }
                catch (Exception)
                {
                }
            }
        }

        //in case of different versions of fts table
        if (File.Exists(IniService.ClipsDataFilePath))
        {
            // The table is dropped and created again empty, so any index rows the copied or
            // template file held are discarded. The new table has clipId and textData columns and
            // uses the unicode61 tokenizer.
            RecreateClipsFullSearchTable();
        }
    }

    /// <summary>
    /// Copies a database file with SQLite's backup, which reads it while another program holds it open
    /// (a plain file copy is refused then) and takes what its WAL still holds.
    /// </summary>
    private static void BackupDataFile(string sourcePath, string destinationPath)
    {
        // Both connections are disposed by their using declarations when the method returns or
        // throws, including the destination that BackupDatabase writes into.
        using var sourceConnection = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, sourcePath));
        using var destinationConnection = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, destinationPath));
        sourceConnection.Open();
        sourceConnection.BackupDatabase(destinationConnection);
    }

    /// <summary>
    /// Each call only adds the columns a table lacks, so running it on an already migrated file
    /// changes nothing. For example, if tags already has parentId and color, only the other five
    /// tag columns are added.
    /// </summary>
    private void AddMissingClipsColumns(string dbPath)
    {
        using var con = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, dbPath));
        con.Open();

        AddMissingColumns(con, "clips", new[]
        {
            ("pinned", "INTEGER"),
            ("renamed", "BOOLEAN"),
        });

        AddMissingColumns(con, "tags", new[]
        {
            ("parentId", "INTEGER"),
            ("color", "INTEGER"),
            ("colorSet", "BOOLEAN"),
            ("expanded", "BOOLEAN"),
            ("usedOn", "INTEGER"),
            ("usageCount", "INTEGER"),
            ("hidden", "BOOLEAN"),
        });

        AddMissingColumns(con, "subClips", new[]
        {
            ("blobSize", "INTEGER"),
        });
    }

    /// <summary>
    /// Opens a short-lived connection of its own rather than using the clips connection, so it can
    /// run before SetupService opens that connection.
    /// </summary>
    public void RecreateClipsFullSearchTable()
    {
        using var con = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, IniService.ClipsDataFilePath));
        con.Open();

        using (var cmd = con.CreateCommand())
        {
            // DROP IF EXISTS lets this run whether or not the file already had the table, and
            // whatever its columns were.
            cmd.CommandText = "DROP TABLE IF EXISTS clipsFullSearch";
            cmd.ExecuteNonQuery();
        }

        using (var cmd = con.CreateCommand())
        {
            cmd.CommandText = "CREATE VIRTUAL TABLE clipsFullSearch USING fts5(clipId, textData, tokenize=\"unicode61\")";
            cmd.ExecuteNonQuery();
        }
    }

    private void RemoveNewLinesFromClipNames(string dbPath)
    {
        using var con = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, dbPath));
        con.Open();

        using var cmd = con.CreateCommand();
        // Strips carriage returns and line feeds, so a name like "a\r\nb" becomes "ab". The WHERE
        // clause limits the update to names that hold at least one of them.
        cmd.CommandText = "UPDATE clips SET name = REPLACE(REPLACE(name, CHAR(13), ''), CHAR(10), '') WHERE name LIKE '%' || CHAR(10) || '%' OR name LIKE '%' || CHAR(13) || '%'";
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Neither update has a WHERE clause, so every row in tags and in tagging is set to the
    /// Clipboard category value.
    /// </summary>
    private void UpdateClipsTagsCategory(string dbPath)
    {
        using var con = new SqliteConnection(string.Format(AppConstants.CONNECTION_STRING, dbPath));
        con.Open();

        using var cmd = con.CreateCommand();
        cmd.CommandText = $"UPDATE tags SET category={(int)ResourceCategory.Clipboard}";
        cmd.ExecuteNonQuery();
        cmd.CommandText = $"UPDATE tagging SET category={(int)ResourceCategory.Clipboard}";
        cmd.ExecuteNonQuery();
    }

    private void AddMissingColumns(SqliteConnection con, string table, (string name, string ddl)[] columns)
    {
        var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        using (var cmd = con.CreateCommand())
        {
            cmd.CommandText = "PRAGMA table_info(" + table + ")";
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                existing.Add(reader.GetString(1));
            }
        }

        foreach (var (name, ddl) in columns)
        {
            if (!existing.Contains(name))
            {
                using var cmd = con.CreateCommand();
                cmd.CommandText = $"ALTER TABLE {table} ADD COLUMN {name} {ddl}";
                cmd.ExecuteNonQuery();
            }
        }
    }

    public void Dispose()
    {
        // Either connection is still null if SetupService never reached it, so each one is checked
        // on its own.
        if (_primaryDbConnection != null)
        {
            _primaryDbConnection.Close();
            _primaryDbConnection.Dispose();
        }

        if (_clipsDbConnection != null)
        {
            _clipsDbConnection.Close();
            _clipsDbConnection.Dispose();
        }
    }

    /// <summary>
    /// Loads only regular tags of the Files category; keyword tags are not part of the tree.
    /// </summary>
    private void LoadTags()
    {
        //category tags
        var category = ResourceCategory.Files;
        List<Tag> tagsList = [];
        tagsList.AddRange(FilesRepository.GetTags(category, TagType.RegularTag));
        CategoryTags = tagsList;
    }

    public ObservableCollection<TreeItemViewModel> CreateTagsTree()
    {
        LoadTags();
        return BuildTagsTree(CategoryTags);
    }

    public ObservableCollection<TreeItemViewModel> CreateClipsTagsTree()
    {
        // Builds a fresh list, so like LoadTags this replaces the cached clips tags rather than
        // filling them.
        ClipsCategoryTags = new(ClipsRepository.GetTags(ResourceCategory.Clipboard, TagType.RegularTag));
        return BuildTagsTree(ClipsCategoryTags);
    }

    /// <summary>
    /// Roots are the tags with ParentId 0, and each level recurses on the child's Id, setting each
    /// Tag's Path as it goes. For example, A (Id 1, parent 0) and B (Id 2, parent 1) give A the
    /// path "A", and B the path from Tag.AppendToPath("A", "B"). A tag whose parent is not in the
    /// list never appears. Every level scans the whole list.
    /// </summary>
    private ObservableCollection<TreeItemViewModel> BuildTagsTree(List<Tag> tagsList, long tagParentId = 0, string parentTagPath = "")
    {
        ObservableCollection<TreeItemViewModel> tree = new();

        foreach (var childTag in tagsList.Where(t => t.ParentId == tagParentId))
        {
            childTag.Path = Tag.AppendToPath(parentTagPath, childTag.Name);
            TreeItemViewModel tag = new(childTag);
            tag.Children = BuildTagsTree(tagsList, childTag.Id, childTag.Path);
            tree.Add(tag);
        }

        // Siblings are ordered by name at each level; the default string comparer is
        // culture-sensitive.
        return new(tree.OrderBy(it => it.Tag.Name));
    }

    /// <summary>
    /// Check if resource exists or not
    /// </summary>
    /// <param name="r">check this resource for existence</param>
    /// <returns>true if exists, false if not</returns>
    private bool DoesResourceExist(Resource r, bool checkRemote = false)
    {
        //check remote or not for lookup results
        if (Shell.IsPathLocal(r.Address) || checkRemote) //local path
        {
            // Reading the file information may fail after the existence check, but the entry is
            // still reported as existing and keeps its stored ModifiedOn and Size.
            if (!r.Folder && File.Exists(r.Address))
            {
                try
                {
                    FileInfo fi = new(r.Address);
                    r.ModifiedOn = fi.LastWriteTimeUtc;
                    r.Size = (ulong)fi.Length;
                }
                catch (Exception)
                {
                }
                return true;
            }

            // A stored folder that is now a file, or the reverse, fails both checks and is
            // reported as missing. Folder sizes are always set to 0.
            if (r.Folder && Directory.Exists(r.Address))
            {
                try
                {
                    DirectoryInfo di = new(r.Address);
                    r.ModifiedOn = di.LastWriteTimeUtc;
                    r.Size = 0;
                }
                catch (Exception)
                {
                }
                return true;
            }
        }
        else
        {
            // Non-local addresses count as existing without any check unless checkRemote is set.
            return true;
        }

        return false;
    }

    public IEnumerable<Resource>? LookupResources(Tab currentTab, string keywords, bool checkRemote = false)
    {
        List<Resource>? result = null;
        // The files tag list is read once, before the loop, while the clipboard branch reads
        // ClipsCategoryTags directly each time.
        var categoryTags = CategoryTags;

        var tabType = currentTab.Type;
        var pinnedSearch = keywords == AppConstants.PINNED_TAG_NAME;

        do
        {
            // This is recomputed on every pass because keywords can be replaced at the end of a
            // pass.
            var emptyKeywords = string.IsNullOrEmpty(keywords.Trim());

            switch (tabType)
            {
                case TabType.FilesTab:
                case TabType.FoldersTab:
                    if (emptyKeywords)
                    {
                        result = FilesRepository.GetFilesFoldersRecent(currentTab.Type, categoryTags);
                    }
                    else if (pinnedSearch)
                    {
                        result = FilesRepository.GetFilesFoldersPinned(currentTab.Type, categoryTags);
                    }
                    else
                    {
                        result = FilesRepository.GetResourcesByKeywords(currentTab.Type, keywords, categoryTags);
                    }
                    break;
                case TabType.BrowseTab:
                    result = FilesRepository.GetFilesFoldersByAddress(currentTab, categoryTags);
                    break;
                case TabType.ClipboardTab:
                    if (pinnedSearch)
                    {
                        result = ClipsRepository.GetClipsPinned(ClipsCategoryTags);
                        break;
                    }

                    // Recent clips for empty keywords, otherwise a keyword search in the clips
                    // file.
                    result = emptyKeywords ?
                        ClipsRepository.GetClipsRecent(ClipsCategoryTags) :
                        ClipsRepository.GetResourcesByKeywords(currentTab.Type, keywords, ClipsCategoryTags);
                    break;
            }

            // Pinned searches make one pass only and can return null; every other search keeps
            // going until some query returns a list.
            if (pinnedSearch)
            {
                break;
            }

            if (result == null)
            {
                // A null result makes the next pass search with the tab type's category keywords
                // after renewing the shared cancellation token. A tab type with no case in the
                // switch also leaves the result null.
                keywords = BaseRespository.CategoryKeywords[tabType];
                BaseRespository.RenewCancellationToken();
            }
        }
        while (result == null);

        if (result != null)
        {
            // Only the first MAX_EXISTENCE_CHECK entries are checked unless checkRemote is set, in
            // which case every entry is checked. Later entries keep their stored dates and sizes.
            var checkCount = 0; // perform file/folder existence checks for n number of entries from the search results

            //check for existence of files/folders for the new/modified results
            foreach (var r in result)
            {
                //check if files/folders are existing or not, remove deleted files/folders from the database and search results
                if (tabType != TabType.ClipboardTab && !DoesResourceExist(r, checkRemote))
                {
                    // A missing entry is deleted from the data file only for recent and pinned
                    // lists; in keyword results it is just flagged Deleted. The keywords may by
                    // now be the category keywords set by the retry above.
                    if (string.IsNullOrEmpty(keywords) || pinnedSearch) //empty keywords, still valid
                    {
                        FilesService.DeleteFileFolder(r, false);
                    }

                    r.Deleted = true;
                }

                checkCount++;
                if (checkCount >= AppConstants.MAX_EXISTENCE_CHECK && !checkRemote)
                {
                    break;
                }
            }

            // Keywords that start with "#" force a name-ascending sort in place of the tab's
            // settings.
            var resultsContainTags = keywords?.StartsWith("#") == true;
            result = SortResources(currentTab, result, resultsContainTags);
        }

        return result;
    }

    private List<Resource> SortResources(Tab tab, List<Resource> resources, bool keywordsContainTags)
    {
        //sorting
        // OrderByDescending on a bool puts folders (true) before files. Each sort below only
        // orders items within those two groups.
        IOrderedEnumerable<Resource>? sorted = resources.OrderByDescending(x => x.Folder); //prepare folders first / always for sorting

        //if keywords contain tags, default to sort by name ascending
        var sortBy = keywordsContainTags ? SortBy.Name : tab.SortBy;
        // The folders-first ordering is applied only inside the switch, so a SortBy value without
        // a case returns the list unsorted. For example, folders "b" and "a" with file "c" sorted
        // by Name descending give b, a, c: folders come first whatever the order.
        var sortOrder = keywordsContainTags ? SortOrder.Ascending : tab.SortOrder;

        switch (sortBy)
        {
            case SortBy.Name:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.Name).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.Name).ToList();
                }
                break;
            case SortBy.Address:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.Address).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.Address).ToList();
                }
                break;
            case SortBy.Type:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.Extension).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.Extension).ToList();
                }
                break;
            case SortBy.DateModified:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.ModifiedOn).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.ModifiedOn).ToList();
                }
                break;
            case SortBy.DateAccessed:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.AccessedOn).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.AccessedOn).ToList();
                }
                break;
            case SortBy.DateAdded:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.AddedOn).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.AddedOn).ToList();
                }
                break;
            case SortBy.Size:
                if (sortOrder == SortOrder.Ascending)
                {
                    resources = sorted.ThenBy(it => it.Size).ToList();
                }
                else
                {
                    resources = sorted.ThenByDescending(it => it.Size).ToList();
                }
                break;
        }

        return resources;
    }

    public Tag? AddUpdateRegularTag(string tagPath, ResourceCategory category)
    {
        // Clips tags are looked up and saved in the clips file, and tags of every other category
        // in the primary file.
        var repo = category == ResourceCategory.Clipboard ? ClipsRepository : FilesRepository as BaseRespository;
        int pos = -1;
        int prevPos = 0;
        bool last = false;
        string? path = null;
        Tag? parentTag = null;
        Tag? addedTag = null;

        // Walks the slash-separated path one segment at a time, building path as it goes. For
        // example, "Work/Projects/" is trimmed to "Work/Projects". The first pass reads "Work",
        // looks up path "Work" and creates it as a root if it is missing, then appends "/". The
        // second pass reads "Projects", looks up "Work/Projects" and creates it under Work, taking
        // Work's colour. Empty segments, as in "a//b", are skipped without adding to the path, and
        // an empty tagPath returns null.
        tagPath = tagPath.TrimEnd('/');

        do
        {
            string childTagName = "";
            pos = tagPath.IndexOf('/', prevPos);
            if (pos >= 0)
            {
                childTagName = tagPath.Substring(prevPos, pos - prevPos);
                prevPos = pos + 1;
            }
            else
            {
                childTagName = tagPath.Substring(prevPos);
                last = true;
            }

            if (!string.IsNullOrEmpty(childTagName))
            {
                path += childTagName;
                var t = repo.GetTagByPath(path, category, TagType.RegularTag);
                if (t is null)
                {
                    if (parentTag is null)
                    {
                        addedTag = new()
                        {
                            Name = childTagName,
                            ParentId = 0,
                            Category = category,
                        };
                    }
                    else
                    {
                        // The child's ParentId is read from parentTag.Id, so for a parent just
                        // created in this loop it depends on the save having set Id on that
                        // object.
                        addedTag = new()
                        {
                            Name = childTagName,
                            ParentId = parentTag.Id,
                            Category = category,
                            ColorSet = parentTag.ColorSet,
                            Color = parentTag.Color,
                        };
                    }

                    // A save that returns id 0 stops the walk and makes the method return null,
                    // even if earlier segments were created.
                    if (AddUpdateTag(addedTag) == 0)
                    {
                        addedTag = null;
                        break;
                    }

                    if (last)
                    {
                        break;
                    }

                    parentTag = addedTag;
                }
                else
                {
                    if (last)
                    {
                        // When the whole path already exists, the existing tag is returned and
                        // nothing is saved.
                        addedTag = t;
                        break;
                    }

                    parentTag = t;
                }

                if (!last)
                {
                    path += "/";
                }
            }
        }
        while (!last);

        return addedTag;
    }

    public long AddUpdateKeywordsTag(string keywords, ResourceCategory category)
    {
        List<string>? words;
        List<string>? includes;
        List<string>? excludes;
        List<string>? includesWords;
        List<string>? excludesWords;
        List<string>? orWords;

        keywords = keywords.Trim();

        if (string.IsNullOrEmpty(keywords))
        {
            return 0;
        }

        //parse keywords and split them
        BaseRespository.SplitKeywords(keywords, out words, out excludesWords, out excludes, out includesWords, out orWords, out includes);

        // Only keywords with an operator, or with other than exactly one plain word, are stored.
        // For example, "report" gives one word and no operators and returns 0, while "report
        // draft" gives two words and is saved.
        if (excludesWords.Any() || includesWords.Any() || excludes.Any() || orWords.Any() || includes.Any() || words.Count() != 1)
        {
            //not adding simple keywords not containing any operators
        }
        else
        {
            return 0;
        }

        // The lookup uses the trimmed keyword string exactly, so differently spaced or ordered
        // keywords make separate tags.
        var keywordsTag = category == ResourceCategory.Clipboard ? ClipsRepository.GetTagByKeywords(keywords, category) :
            FilesRepository.GetTagByKeywords(keywords, category);

        if (keywordsTag == null)
        {
            keywordsTag = new()
            {
                Name = "", //unnamed
                Keywords = keywords,
                Category = category,
                Type = TagType.KeywordsTag,
                UsageCount = 1,
                UsedOn = DateTime.UtcNow
            };
        }
        else
        {
            // A repeated search reuses the stored tag, raising its count and use time instead of
            // adding a row.
            keywordsTag.UsageCount++; //increment usage count
            keywordsTag.UsedOn = DateTime.UtcNow;
        }

        return AddUpdateTag(keywordsTag);
    }

    public long AddUpdateTag(Tag t)
    {
        var isClip = t.Category == ResourceCategory.Clipboard;
        var repo = !isClip ? FilesRepository : ClipsRepository as BaseRespository;
        var currentTags = isClip ? ClipsCategoryTags : CategoryTags;
        // Whether this is an add is decided by Id before the save, because the save may give the
        // tag an id.
        var adding = t.Id == 0;

        var id = repo.AddUpdateTag(t);
        if (t.Type == TagType.RegularTag)
        {
            string parentPath = null;
            if (t.ParentId > 0)
            {
                // The parent's path comes from the cached list, so a parent missing from the cache
                // makes the tag's path start at the root. Only this tag's Path is set; a renamed
                // tag's children keep their old paths until the tree is rebuilt.
                parentPath = currentTags.Where(it => it.Id == t.ParentId).Select(it => it.Path).FirstOrDefault();
            }

            t.Path = Tag.AppendToPath(parentPath != null ? parentPath : "", t.Name);
            // The tag joins the cache only when it is new and the save returned a positive id;
            // keyword tags never join it.
            if (adding && id > 0)
            {
                currentTags.Add(t);
            }
        }

        // Files-category updates, not adds, go on to FilesService.AddUpdateDeleteAds with false;
        // the delete path below passes true.
        if (!isClip && !adding)
        {
            //update ads if any tag renaming
            FilesService.AddUpdateDeleteAds(t, false);
        }


        return id;
    }

    public bool DeleteTag(Tag t)
    {
        var deleted = false;

        if (t.Category == ResourceCategory.Clipboard)
        {
            if (deleted = ClipsRepository.DeleteTag(t))
            {
                ClipsCategoryTags.Remove(t);
            }
        }
        else
        {
            //update ads if any tag removed
            FilesService.AddUpdateDeleteAds(t, true);

            if (deleted = FilesRepository.DeleteTag(t))
            {
                // List.Remove relies on Tag's equality, so the cached entry is removed only if it
                // matches t that way.
                CategoryTags.Remove(t);
            }
        }

        return deleted;
    }

    public bool AddUpdatePinned(Resource r)
    {
        // Both timestamps are set to the same kind of UTC time before either repository is called,
        // for files and for clips alike.
        r.AccessedOn = DateTime.UtcNow;
        r.UpdatedOn = DateTime.UtcNow;

        if (r.Category != ResourceCategory.Clipboard)
        {
            return FilesRepository.AddUpdatePinned(r);
        }

        return ClipsRepository.AddUpdateClipPinned(r);
    }

    public bool DeleteResource(Resource r, bool deleteFromFTS = true)
    {
        if (r.Category == ResourceCategory.Clipboard)
        {
            return ClipsRepository.DeleteClip(r);
        }
        else
        {
            // deleteFromFTS is used only for files and folders; clip deletion ignores it.
            return FilesService.DeleteFileFolder(r, deleteFromFTS);
        }
    }

    public long? GetTagsCount(Tag t)
    {
        if (t.Category != ResourceCategory.Clipboard)
        {
            // Any non-Clipboard tag is counted in the Files category, whatever its own category
            // is.
            return FilesRepository.GetTagsCount(ResourceCategory.Files, t);
        }
        else
        {
            return ClipsRepository.GetTagsCount(ResourceCategory.Clipboard, t);
        }
    }

    public bool SetTagExpanded(Tag t)
    {
        if (t.Category != ResourceCategory.Clipboard)
        {
            return FilesRepository.SetTagExpanded(t);
        }
        else
        {
            return ClipsRepository.SetTagExpanded(t);
        }
    }

    public bool TagResource(Resource r, Tag t)
    {
        if (r.Category == ResourceCategory.Clipboard)
        {
            return ClipsRepository.TagResource(r, t);
        }
        else
        {
            // The files-side ad update runs only after the tag was stored.
            if (!FilesRepository.TagResource(r, t))
            {
                return false;
            }

            //add/remove ad tags
            FilesService.AddUpdateDeleteAds(r);

            return true;
        }
    }

    public bool UntagResource(Resource r, Tag? t = null)
    {
        if (r.Category == ResourceCategory.Clipboard)
        {
            if (t != null) //single tag specified
            {
                // With a tag, the three-argument overload is called with false; without one, the
                // one-argument overload is used. Files below follow the same rule.
                return ClipsRepository.UntagResource(r, t, false);
            }
            else
            {
                return ClipsRepository.UntagResource(r);
            }
        }
        else
        {
            var status = t == null ? FilesRepository.UntagResource(r) : (FilesRepository.UntagResource(r, t, false));

            if (!status)
            {
                return false;
            }

            //add/remove ad tags
            FilesService.AddUpdateDeleteAds(r);

            return true;
        }
    }

    /// <summary>
    /// The Browse tab lists the entries of a folder that the data file doesn't hold with Id 0;
    /// they are stored first, so that a pin, note or tag has an entry to go to.
    /// </summary>
    public void StoreBrowsedItems(IEnumerable<ResourceItemViewModel> items)
    {
        foreach (var item in items.Where(it => it.Id == 0))
        {
            // When EnsureFileFolder returns null, the item keeps its Resource, which still has Id
            // 0.
            item.Resource = FilesRepository.EnsureFileFolder(item.Address, false, ResourceSource.UserSource) ?? item.Resource;
        }
    }

    public bool AddUpdateNote(Resource r)
    {
        r.AccessedOn = DateTime.UtcNow;
        r.UpdatedOn = DateTime.UtcNow;

        if (r.Category == ResourceCategory.Clipboard)
        {
            return ClipsRepository.AddUpdateNote(r);
        }
        else
        {
            // As with tagging, the ad update runs only after the note was saved for a file or
            // folder.
            if (!FilesRepository.AddUpdateNote(r))
            {
                return false;
            }

            //add/remove ad tags
            FilesService.AddUpdateDeleteAds(r);

            return true;
        }
    }
}
