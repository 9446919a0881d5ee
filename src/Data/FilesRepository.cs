/*
 * Keeps a SQLite index of files and folders in three tables: filesFolders holds one row per entry,
 * containingFolders maps each parent directory address to an id that filesFolders rows point to
 * through folderId, and filesFoldersFullSearch holds a word-split name and the note for text
 * search. Lookups such as GetFileFolder and EnsureFileFolder split an address into parent and
 * name, resolve the parent to its containingFolders id, then find the row or build one from the
 * disk and insert it. Queries select every filesFolders column plus a joined fullPath as the last
 * column, which ReadResource turns back into the entry's address. GetFilesFoldersByAddress lists a
 * folder from the database and from the disk and lets TallyFilesFolders delete, update and insert
 * rows until both agree. Many writes run between the inherited WaitMutex and ReleaseMutex, and
 * most methods swallow exceptions and report failure as false, 0 or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Windows.Storage;
using Windows.Win32;
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.Data.Sqlite;
using Path = System.IO.Path;
using FileAttributes = System.IO.FileAttributes;

namespace Cydenia.Data;

/// <summary>
/// Files and folders repository built on the inherited connection, mutex helpers, tag loading and
/// keyword search.
/// </summary>
public class FilesRepository : BaseRespository
{
    /// <summary>
    /// Access updates waiting to be written; MarkFileFolderAsAccessed adds to it before taking the
    /// mutex and clears it only after every queued update ran without an exception, so entries left
    /// by a failed mutex wait or a failed write are retried on the next call.
    /// </summary>
    private List<AccessDetail> _resourceAccessDetails = new();

    public FilesRepository(SqliteConnection? conn) : base(conn)
    {
    }

    /// <summary>
    /// Maps one row to a Resource by column position from FilesFoldersTableColumns, with the
    /// computed fullPath read from the last column; returns null when any read throws or when no
    /// address can be built for the row.
    /// </summary>
    protected override Resource? ReadResource(SqliteDataReader reader, IEnumerable<Tag> categoryTags)
    {
        var resource = new Resource();
        // Taken once, so every timestamp read from this row is checked against the same moment.
        var utcNow = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var timestamp = 0L;
        
        try
        {
            resource.Id = reader.GetInt32(FilesFoldersTableColumns.Id.ToInt());
            
            if (!reader.IsDBNull(FilesFoldersTableColumns.Name.ToInt()))
            {
                resource.Name = reader.GetString(FilesFoldersTableColumns.Name.ToInt());
            }

            resource.FolderId = reader.GetInt32(FilesFoldersTableColumns.FolderId.ToInt());
            resource.Folder = reader.GetBoolean(FilesFoldersTableColumns.Folder.ToInt());
            resource.Type = resource.Folder ? ResourceType.FolderType : ResourceType.FileType;
            resource.Category = ResourceCategory.Files;
            resource.Recent = reader.GetBoolean(FilesFoldersTableColumns.Recent.ToInt());
            resource.Source = (ResourceSource)reader.GetInt32(FilesFoldersTableColumns.Source.ToInt());
            
            if (!reader.IsDBNull(FilesFoldersTableColumns.Note.ToInt()))
            {
                resource.Note = reader.GetString(FilesFoldersTableColumns.Note.ToInt());
            }

            resource.UsageCount = reader.GetInt32(FilesFoldersTableColumns.UsageCount.ToInt());
            resource.Hidden = reader.GetBoolean(FilesFoldersTableColumns.Hidden.ToInt());
            resource.Protected = reader.GetBoolean(FilesFoldersTableColumns.Protected.ToInt());
            resource.System = reader.GetBoolean(FilesFoldersTableColumns.System.ToInt());

            timestamp = reader.GetInt64(FilesFoldersTableColumns.AddedOn.ToInt());
            resource.AddedOn = DateTimeOffset.FromUnixTimeSeconds(timestamp);

            timestamp = reader.GetInt64(FilesFoldersTableColumns.UpdatedOn.ToInt());

            // Only UpdatedOn is clamped: a stored value of now + 3600 seconds becomes 0, the Unix
            // epoch, while AddedOn, AccessedOn and ModifiedOn are used as stored.
            if (timestamp > utcNow)
            {
                timestamp = 0;
            }

            resource.UpdatedOn = DateTimeOffset.FromUnixTimeSeconds(timestamp);

            timestamp = reader.GetInt64(FilesFoldersTableColumns.AccessedOn.ToInt());
            resource.AccessedOn = DateTimeOffset.FromUnixTimeSeconds(timestamp);

            if (!reader.IsDBNull(FilesFoldersTableColumns.Size.ToInt()))
            {
                // The column is read as a signed 64-bit integer and cast to ulong.
                resource.Size = (ulong)reader.GetInt64(FilesFoldersTableColumns.Size.ToInt());
            }

            timestamp = reader.GetInt64(FilesFoldersTableColumns.ModifiedOn.ToInt());
            resource.ModifiedOn = DateTimeOffset.FromUnixTimeSeconds(timestamp);

            resource.Pinned = reader.GetBoolean(FilesFoldersTableColumns.Pinned.ToInt());
            
            // The last column is the fullPath built by the queries as the trimmed parent address,
            // a backslash and the name; it is null when the left join finds no containingFolders
            // row, as for entries stored with folderId 0.
            if (!reader.IsDBNull(reader.FieldCount - 1))
            {
                resource.Address = reader.GetString(reader.FieldCount - 1);
            }

            // With no parent address, the name itself must look like a path by holding ':' or '\'
            // (a root entry named "C:" does); any other row without a parent is dropped by
            // returning null.
            if (string.IsNullOrEmpty(resource.Address))
            {
                if (!resource.Name.Contains(':') && !resource.Name.Contains('\\'))
                {
                    return null;
                }

                // Example: a root entry named "C:" gets the address "C:\" once the separator is
                // appended below.
                resource.Address = resource.Name;

                if (!Path.EndsInDirectorySeparator(resource.Address))
                {
                    resource.Address += Path.DirectorySeparatorChar;
                }
            }

            // Tags are loaded only for recent entries, which is why TagResource marks an entry
            // recent before tagging it.
            if (resource.Recent)
            {
                LoadTags(resource, categoryTags);
            }
        }
        catch (Exception)
        {
            resource = null;
        }

        return resource;
    }

    /// <summary>
    /// Deletes the entry's tagging rows, its full-search row when deleteFromFTS is true, and its
    /// filesFolders row; for a folder it then deletes the filesFolders rows whose folderId is the
    /// folder's own containingFolders id, and that containingFolders row.
    /// </summary>
    public bool DeleteFileFolder(Resource r, bool deleteFromFTS = true)
    {
        // Each statement overwrites ret, so the result is that of the last statement that ran; for
        // a folder with a containingFolders row that is the containingFolders delete.
        var ret = false;
        WaitMutex();

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText = "delete from tagging where resourceId=@resourceId";
                cmd.Parameters.AddWithValue("resourceId", r.Id);

                ret = cmd.ExecuteNonQuery() > 0;
            }

            if (deleteFromFTS)
            {
                using (var cmd = _conn!.CreateCommand())
                {
                    cmd.CommandText = "delete from filesFoldersFullSearch where fileFolderId=@fileFolderId";
                    cmd.Parameters.AddWithValue("fileFolderId", r.Id);

                    ret = cmd.ExecuteNonQuery() > 0;
                }
            }

            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText = "delete from filesFolders where id=@id";
                cmd.Parameters.AddWithValue("id", r.Id);

                ret = cmd.ExecuteNonQuery() > 0;
            }

            if (r.Folder && !string.IsNullOrEmpty(r.Address))
            {
                // The lookup trims trailing backslashes first, so "D:\Docs\" and "D:\Docs" find
                // the same row.
                var containingFolderId = LookupContainingFolder(r.Address);

                if (containingFolderId > 0)
                {
                    using (var cmd = _conn!.CreateCommand())
                    {
                        // Only rows pointing directly at this containingFolders id are removed
                        // here; their own tagging and full-search rows are left as they are.
                        cmd.CommandText = "delete from filesFolders where folderId=@folderId";
                        cmd.Parameters.AddWithValue("folderId", containingFolderId);
                        ret = cmd.ExecuteNonQuery() > 0;
                    }

                    using (var cmd = _conn!.CreateCommand())
                    {
                        cmd.CommandText = "delete from containingFolders where id=@id";
                        cmd.Parameters.AddWithValue("id", containingFolderId);
                        ret = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        ReleaseMutex();
        return ret;
    }

    /// <summary>
    /// Returns the text after the last space, or the whole line when there is none; "my
    /// photoAlbum2" gives "photoAlbum2" and an empty line gives an empty string.
    /// </summary>
    private string GetLastMixedWord(string line)
    {
        string result;
        var lastPos = line.LastIndexOf(' ');
        if (lastPos >= 0)
        {
            result = line.Substring(lastPos + 1, line.Length - lastPos - 1);
        }
        else
        {
            result = line;
        }

        return result;
    }

    /// <summary>
    /// Builds the text stored as the full-search name: the file name with spaces added at letter
    /// case and letter/digit boundaries and dots turned into spaces, plus, each time a dot, a space
    /// or the last character follows a boundary, the last word of the name up to that point, then
    /// the whole name and its extension. Trace for "myFile.txt": a space goes before 'F', the dot
    /// adds " myFile ", and the ending adds the name and extension, giving "my File  myFile txt
    /// myFile.txt .txt".
    /// </summary>
    private string SplitFileName(string fileName)
    {
        var s = "";
        var fileNameLen = fileName.Length;
        var mixedDetected = false;

        for (var i = 0; i < fileNameLen; i++)
        {
            // Boundary checks need a character on both sides, so the first and last characters
            // never get a space before them.
            if ((i > 0) && (i < (fileNameLen - 1)))
            {
                if (Char.IsUpper(fileName[i]))
                {
                    // A capital after a lowercase letter starts a new word, as in "myFile"
                    // splitting to "my File".
                    if (Char.IsLower(fileName[i - 1]))
                    {
                        mixedDetected = true;
                        s += " ";
                    }

                    // A capital between a capital and a lowercase letter ends a run of capitals,
                    // so "XMLFile" splits to "XML File".
                    if (Char.IsUpper(fileName[i - 1]) && Char.IsLower(fileName[i + 1]))
                    {
                        mixedDetected = true;
                        s += " ";
                    }
                }

                // A digit after a letter and before another digit starts a number, so "ab12"
                // splits to "ab 12".
                if (Char.IsDigit(fileName[i]) && Char.IsLetter(fileName[i - 1]) && Char.IsDigit(fileName[i + 1]))
                {
                    mixedDetected = true;
                    s += " ";
                }

                // A letter after a digit and before another letter starts a word, so "x2ab" splits
                // to "x2 ab".
                if (Char.IsLetter(fileName[i]) && Char.IsDigit(fileName[i - 1]) && Char.IsLetter(fileName[i + 1]))
                {
                    mixedDetected = true;
                    s += " ";
                }
            }

            if (fileName[i] == '.')
            {
                s += " ";
            }
            else
            {
                s += fileName[i];
            }

            if (mixedDetected == true)
            {
                // Once a boundary has been seen, the next dot, space or the end of the name adds
                // the unsplit word once more, so a search can match it whole as well as in parts.
                if ((fileName[i] == '.') || (fileName[i] == ' ') || (i == (fileNameLen - 1)))
                {
                    string subStr;
                    // At the last character the whole name is used; otherwise the part before the
                    // current dot or space, taken from the original name and not from the split
                    // text.
                    if (i == (fileNameLen - 1))
                    {
                        subStr = fileName;
                    }
                    else
                    {
                        subStr = fileName.Substring(0, i);
                    }

                    subStr = subStr.Replace('.', ' ');
                    subStr = subStr.Trim();

                    var mixedWord = GetLastMixedWord(subStr);

                    // Skipped when the prefix trims to nothing, so no empty word is added.
                    if (mixedWord.Any())
                    {
                        s += " ";
                        s += mixedWord;
                        s += " ";
                    }

                    mixedDetected = false;
                }
            }
        }

        // The untouched name is always appended; Path.GetExtension keeps the dot, as in ".txt",
        // and returns an empty string for a name without one, in which case nothing more is added.
        s += " ";
        s += fileName;
        var ext = Path.GetExtension(fileName);
        if (ext.Any())
        {
            s += " ";
            s += ext;
        }

        return s;
    }

    /// <summary>
    /// Returns the containingFolders id whose address equals the given one after trailing
    /// backslashes are trimmed, or 0 when there is no such row or the query throws.
    /// </summary>
    public int LookupContainingFolder(string address)
    {
        var result = 0;

        try
        {
            // Stored addresses have no trailing backslash (AddUpdateContainingFolder trims them
            // too), so "C:\" is looked up as "C:".
            address = address.TrimEnd('\\');

            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText = "select id from containingFolders where address=@address;";
                cmd.Parameters.AddWithValue("address", address);

                var reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    result = reader.GetInt32(0);
                }
            }
        }
        catch (Exception)
        {
        }

        return result;
    }

    /// <summary>
    /// Updates the name and timestamps, the containingFolders addresses of a folder and of the
    /// folders under it, and the full-text name for a renamed entry. The row is found by
    /// toResource.Id.
    /// </summary>
    public bool RenameFileFolder(Resource fromResource, Resource toResource)
    {
        var ret = false;

        // Addresses that differ only in letter case count as unchanged: nothing is written and
        // true is returned.
        if (String.Compare(fromResource.Address, toResource.Address, true)==0)
        {
            return true;
        }

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText =
                    "update filesFolders set name=@name, accessedOn=@accessedOn, updatedOn=@updatedOn where id=@id";
                cmd.Parameters.AddWithValue("id", toResource.Id);
                cmd.Parameters.AddWithValue("name", toResource.Name);
                cmd.Parameters.AddWithValue("accessedOn", toResource.AccessedOn.ToUnixTimeSeconds());
                cmd.Parameters.AddWithValue("updatedOn", toResource.UpdatedOn.ToUnixTimeSeconds());
                
                // The row is found by toResource.Id, and the accessedOn and updatedOn values are
                // taken from toResource as they are.
                ret = cmd.ExecuteNonQuery() > 0;
            }

            if (toResource.Folder)
            {
                // The folder's own containingFolders row is found by its old address and given the
                // new one, so rows of its direct children keep the same folderId.
                var toContainingFolderId = LookupContainingFolder(fromResource.Address);

                if (toContainingFolderId > 0)
                {
                    using (var cmd = _conn!.CreateCommand())
                    {
                        cmd.CommandText =
                            "update containingFolders set address=@address where id=@id";
                        // The new address is written as given here, without trimming a trailing
                        // backslash.
                        cmd.Parameters.AddWithValue("address", toResource.Address);
                        cmd.Parameters.AddWithValue("id", toContainingFolderId);
                        
                        ret = cmd.ExecuteNonQuery() > 0;
                    }
                }

                // The folders under it that have rows of their own move with it.
                using (var cmd = _conn!.CreateCommand())
                {
                    // Trace renaming "C:\Old" to "C:\New": @from is "C:\Old\" and @length 7, so
                    // "C:\Old\Sub" becomes "C:\New" plus substr from position 7, "\Sub", giving
                    // "C:\New\Sub"; the trailing backslash in @from keeps "C:\Older" from
                    // matching.
                    cmd.CommandText =
                        "update containingFolders set address=@address || substr(address, @length) where substr(address, 1, @length)=@from collate nocase";
                    cmd.Parameters.AddWithValue("address", toResource.Address.TrimEnd('\\'));
                    cmd.Parameters.AddWithValue("from", fromResource.Address.TrimEnd('\\') + "\\");
                    cmd.Parameters.AddWithValue("length", fromResource.Address.TrimEnd('\\').Length + 1);
                    cmd.ExecuteNonQuery();
                }
            }

            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText =
                    "update filesFoldersFullSearch set name=@name where fileFolderId=@fileFolderId";
                cmd.Parameters.AddWithValue("fileFolderId", toResource.Id);
                cmd.Parameters.AddWithValue("name", SplitFileName(toResource.Name));
                // ret ends up as the outcome of this last update.
                ret = cmd.ExecuteNonQuery() > 0;
            }
        }
        catch (Exception)
        {
        }

        return ret;
    }

    /// <summary>
    /// Stamps AccessedOn on r with the current time, queues it, then writes every queued access as
    /// recent with that time and the captured UsageCount plus one. r.UsageCount itself is not
    /// raised, so two calls on the same object with UsageCount 4 both write 5.
    /// </summary>
    public bool MarkFileFolderAsAccessed(Resource r)
    {
        var ret = false;
        r.AccessedOn = DateTimeOffset.UtcNow;
        _resourceAccessDetails.Add(new AccessDetail{id = r.Id, accessedOn = r.AccessedOn, usageCount = r.UsageCount});
        
        // The entry just queued stays in the list and is written by a later call that gets the
        // mutex.
        if (!WaitMutex())
        {
            return false;
        }

        try
        {
            foreach (var resourceAccessDetail in _resourceAccessDetails)
            {
                using (var cmd = _conn!.CreateCommand())
                {
                    cmd.CommandText =
                        "update filesFolders set recent=1, accessedOn=@accessedOn, usageCount=@usageCount where id =@id";
                    cmd.Parameters.AddWithValue("id", resourceAccessDetail.id);
                    cmd.Parameters.AddWithValue("accessedOn", resourceAccessDetail.accessedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("usageCount", resourceAccessDetail.usageCount + 1);
                    // ret reflects only the last queued entry written.
                    ret = cmd.ExecuteNonQuery() > 0;
                }
            }
            
            // Reached only when every queued update ran, so a throwing update leaves the whole
            // list to be written again next time.
            _resourceAccessDetails.Clear();
        }
        catch (Exception)
        {
        }

        ReleaseMutex();
        return ret;
    }
    
    /// <summary>
    /// Runs the inherited keyword search once for the files tab and once for the folders tab with
    /// the tag's HashPath as keyword, setting CategoryKeywords for the tab just for that call and
    /// restoring it after; the list holds files first, then folders, and is empty rather than null
    /// when neither search finds anything.
    /// </summary>
    public List<Resource>? GetFilesFoldersByTag(Tag t, IEnumerable<Tag> categoryTags)
    {
        var resources = new List<Resource>();
        
        var cachedKeywordValue = CategoryKeywords[TabType.FilesTab];
        CategoryKeywords[TabType.FilesTab] = t.HashPath!;
        var tabResources = GetResourcesByKeywords(TabType.FilesTab, t.HashPath!, categoryTags);
        CategoryKeywords[TabType.FilesTab] = cachedKeywordValue;
        
        if (tabResources != null)
        {
            resources.AddRange(tabResources);
        }
        
        cachedKeywordValue = CategoryKeywords[TabType.FoldersTab];
        CategoryKeywords[TabType.FoldersTab] = t.HashPath!;
        tabResources = GetResourcesByKeywords(TabType.FoldersTab, t.HashPath!, categoryTags);
        CategoryKeywords[TabType.FoldersTab] = cachedKeywordValue;
        
        if (tabResources != null)
        {
            resources.AddRange(tabResources);
        }

        return resources;
    }
    
    /// <summary>
    /// Lists recent entries of one kind, most recently accessed first, capped at
    /// MAX_RESULTS_RECENT; only TabType.FoldersTab selects folders, and every other tab type
    /// selects files.
    /// </summary>
    public List<Resource>? GetFilesFoldersRecent(TabType tabType, IEnumerable<Tag>? categoryTags)
    {
        var query =
            """
                select f.*,  RTRIM(o.address, '\') || '\' || f.name as fullPath 
                                                                                    from filesFolders f 
                                                                                    left join containingFolders o on f.folderId=o.id 
                                                                                    where ( (f.folder=@isFolder) AND (f.recent=1) ) 
                                                                                    order by f.accessedOn desc 
                                                                                    limit @maxResults;
            """;

        List<Resource>? resources = null;
        using (SqliteCommand cmd = _conn!.CreateCommand())
        {
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@maxResults", AppConstants.MAX_RESULTS_RECENT);
            cmd.Parameters.AddWithValue("@isFolder", tabType == TabType.FoldersTab);
            resources = ReadResources(AppConstants.RECENT_TAG_NAME, cmd, tabType, categoryTags);
        }

        return resources;
    }

    /// <summary>
    /// Same selection as GetFilesFoldersRecent for pinned entries, capped at MAX_RESULTS_PINNED;
    /// there is no order clause, so rows come back in whatever order SQLite returns them.
    /// </summary>
    public List<Resource>? GetFilesFoldersPinned(TabType tabType, IEnumerable<Tag>? categoryTags)
    {
        var query =
            """
                select f.*,  RTRIM(o.address, '\') || '\' || f.name as fullPath 
                                                                                    from filesFolders f 
                                                                                    left join containingFolders o on f.folderId=o.id 
                                                                                    where ( (f.folder=@isFolder) AND (f.pinned=1) ) 
                                                                                    limit @maxResults;
            """;

        List<Resource>? resources = null;
        using (SqliteCommand cmd = _conn!.CreateCommand())
        {
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@maxResults", AppConstants.MAX_RESULTS_PINNED);
            cmd.Parameters.AddWithValue("@isFolder", tabType == TabType.FoldersTab);
            resources = ReadResources(AppConstants.PINNED_TAG_NAME, cmd, tabType, categoryTags);
        }

        return resources;
    }

    /// <summary>
    /// Returns true without writing when the resource already carries a tag with the same id; a
    /// resource not yet recent is first marked recent and saved, so its tags are loaded when it is
    /// read back.
    /// </summary>
    public override bool TagResource(Resource? r, Tag? t)
    {
        if (r == null || t == null)
        {
            return false;
        }

        if (r.Tags.Any(it => it.Id == t.Id))
        {
            return true;
        }

        if (r.Recent != true)
        {
            r.Recent = true;
            AddUpdateFileFolder(r);
        }

        return base.TagResource(r, t);
    }

    /// <summary>
    /// Writes pinned, the two timestamps from r and recent=1 for r.Id; a null r throws inside the
    /// try and gives false.
    /// </summary>
    public bool AddUpdatePinned(Resource? r)
    {
        var ret = false;

        WaitMutex();

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText =
                    "update filesFolders set pinned=@pinned, recent=1, accessedOn=@accessedOn, updatedOn=@updatedOn where id =@id";
                cmd.Parameters.AddWithValue("id", r.Id);
                cmd.Parameters.AddWithValue("pinned", r.Pinned);
                cmd.Parameters.AddWithValue("accessedOn", r.AccessedOn.ToUnixTimeSeconds());
                cmd.Parameters.AddWithValue("updatedOn", r.UpdatedOn.ToUnixTimeSeconds());

                ret = cmd.ExecuteNonQuery() > 0;
            }
        }
        catch (Exception)
        {
        }

        ReleaseMutex();
        return ret;
    }

    /// <summary>
    /// Writes the note and timestamps to filesFolders and the note to the full-search row; ret ends
    /// as the outcome of the full-search update.
    /// </summary>
    public bool AddUpdateNote(Resource? r)
    {
        var ret = false;

        WaitMutex();

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText =
                    "update filesFolders set note=@note, recent=1, accessedOn=@accessedOn, updatedOn=@updatedOn where id =@id";
                cmd.Parameters.AddWithValue("id", r.Id);
                cmd.Parameters.AddWithNullableValue("note", r.Note);
                cmd.Parameters.AddWithValue("accessedOn", r.AccessedOn.ToUnixTimeSeconds());
                cmd.Parameters.AddWithValue("updatedOn", r.UpdatedOn.ToUnixTimeSeconds());

                ret = cmd.ExecuteNonQuery() > 0;
            }

            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText =
                    "update filesFoldersFullSearch set note=@note where fileFolderId=@fileFolderId";
                cmd.Parameters.AddWithValue("fileFolderId", r.Id);
                cmd.Parameters.AddWithNullableValue("note", r.Note);
                ret = cmd.ExecuteNonQuery() > 0;
            }
        }
        catch (Exception)
        {
        }

        ReleaseMutex();
        return ret;
    }

    /// <summary>
    /// Writes the full-search row for one entry; a null or empty name writes nothing and returns
    /// false. Called by AddUpdateFileFolder while that method holds the mutex, and takes no mutex
    /// itself.
    /// </summary>
    private bool AddUpdateFilesFoldersFullSearch(long fileFolderId, long folderId, string? name, bool folder, bool recent,
        string? note, bool checkExistence)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        
        var isInsert = true;
        var ret = false;

        // Without checkExistence the row is always inserted; with it, an existing row for
        // fileFolderId turns the insert into an update.
        if (checkExistence)
        {
            var queryCount = string.Format("select fileFolderId from filesFoldersFullSearch where fileFolderId={0}", fileFolderId);
            if (_conn!.GetRowCount(queryCount) > 0)
            {
                isInsert = false;
            }
        }

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText = isInsert?
                    "insert into filesFoldersFullSearch (\"fileFolderId\", \"folderId\", \"name\", \"folder\", \"recent\", \"note\") " +
                    "values(@fileFolderId, @folderId, @name, @folder, @recent, @note);"
                    :
                    "update filesFoldersFullSearch set fileFolderId=@fileFolderId, folderId=@folderId, name=@name, folder=@folder, " +
                                     "recent=@recent, note=@note where fileFolderId=@fileFolderId;";

                cmd.Parameters.AddWithValue("@fileFolderId", fileFolderId);
                cmd.Parameters.AddWithValue("@folderId", folderId);
                // The name is stored word-split by SplitFileName rather than as given.
                cmd.Parameters.AddWithValue("@name", SplitFileName(name));
                cmd.Parameters.AddWithValue("@folder", folder);
                cmd.Parameters.AddWithValue("@recent", recent);
                cmd.Parameters.AddWithNullableValue("@note", note);
                cmd.ExecuteNonQuery();
                // True means the statement ran without throwing, even when an update matched no
                // row.
                ret = true;
            }
        }
        catch (Exception)
        {
        }

        return ret;
    }

    /// <summary>
    /// Returns the stored entry for an address or creates one from the disk. An existing entry is
    /// marked accessed only when markAsRecent is true; a new one is inserted with usage count 1 and
    /// AddedOn and UpdatedOn set to now. Returns null when the address can't be split or when the
    /// parent folder or the entry can't be inserted.
    /// </summary>
    public Resource? EnsureFileFolder(string address, bool markAsRecent, ResourceSource source)
    {
        var folderId = 0L;
        var isRoot = false;

        var categoryTags = GetTags(ResourceCategory.Files, TagType.RegularTag);
        // folderId comes back as the parent's containingFolders id, or 0 for a root or when no
        // parent row exists yet.
        var r = GetFileFolder(address, categoryTags, out folderId);
        
        if (r == null)
        {

            if (!SplitAddress(address, out var containingFolderAddress, out var name, out isRoot))
            {
                return null;
            }

            // A folderId of 0 here means GetFileFolder found no containing folder, so a new one is
            // inserted without a lookup. For a root address, which GetFileFolder doesn't look up,
            // the containingFolders row is looked up or added, but the entry itself is stored with
            // FolderId 0.
            if (folderId == 0)
            {
                // Non-root addresses skip the lookup that GetFileFolder already did; a 0 result
                // means the insert failed, and the method gives up.
                folderId = AddUpdateContainingFolder(containingFolderAddress, !isRoot);
                if (folderId == 0)
                {
                    return null;
                }
            }

            // Anything Windows doesn't report as a directory, including a path that doesn't exist,
            // is handled as a file.
            bool isFolder = PInvoke.PathIsDirectory(address);
            var modifiedOn = DateTimeOffset.MinValue;
            var size = 0UL;
            
            // If reading the disk throws, the exception is swallowed and the entry is still
            // created with the values gathered so far, size 0 unless the length was read.
            try
            {
                if (isFolder)
                {
                    DirectoryInfo dirInfo = new (address);
                    modifiedOn = dirInfo.LastWriteTimeUtc;
                    size = 0;
                }
                else
                {
                    FileInfo fileInfo = new (address);
                    modifiedOn = fileInfo.LastWriteTimeUtc;
                    size = (ulong)fileInfo.Length;
                }

            }
            catch (Exception)
            {
            }
            
            // Roots are stored with FolderId 0 even though a containingFolders row was found or
            // added for them above.
            r = new Resource
            {
                Name = name,
                Address = address,
                FolderId = isRoot ? 0 : folderId,
                Category = ResourceCategory.Files,
                Type = isFolder ? ResourceType.FolderType : ResourceType.FileType,
                Folder = isFolder,
                Source = source,
                AddedOn = DateTimeOffset.UtcNow,
                UpdatedOn = DateTimeOffset.UtcNow,
                ModifiedOn = modifiedOn,
                AccessedOn = markAsRecent? DateTimeOffset.UtcNow : DateTimeOffset.MinValue,
                Size = size,
                Recent = markAsRecent,
                UsageCount = 1,
            };

            // AddUpdateFileFolder returns the new id, or 0 when the insert threw before the id was
            // read.
            if (AddUpdateFileFolder(r) == 0)
            {
                return null;
            }
        }
        else
        {
            if (markAsRecent)
            {
                MarkFileFolderAsAccessed(r);
            }
        }

        return r;
    }

    /// <summary>
    /// Inserts r when r.Id is 0 and otherwise updates the row with that id, stamping UpdatedOn with
    /// the current time first; returns r.Id, which is the new id after an insert, the same id after
    /// an update and 0 after a failed insert.
    /// </summary>
    public long AddUpdateFileFolder(Resource r)
    {
        var isAdd = r.Id == 0;

        WaitMutex();

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                r.UpdatedOn = DateTimeOffset.UtcNow;

                cmd.CommandText = isAdd?
                    "insert into filesFolders (\"folderId\", \"name\", \"folder\", \"recent\", \"source\", " +
                        "\"note\", \"usageCount\", \"hidden\", \"protected\", \"system\", \"addedOn\", \"updatedOn\", " +
                        "\"accessedOn\", \"size\", \"modifiedOn\", \"pinned\") " +
                        "values(@folderId, @name, @folder, @recent, @source, @note, @usageCount, " +
                        "@hidden, @protected, @system, @addedOn, @updatedOn, @accessedOn, @size, @modifiedOn, @pinned);"
                    :
                    "update filesFolders set name=@name, recent=@recent, " +
                        "source=@source, note=@note, usageCount=@usageCount, hidden=@hidden, protected=@protected, " +
                        "system=@system, updatedOn=@updatedOn, accessedOn=@accessedOn, size=@size, modifiedOn=@modifiedOn, pinned=@pinned where id=@id";

                cmd.Parameters.AddWithValue("@name", r.Name);
                cmd.Parameters.AddWithValue("@recent", r.Recent);
                cmd.Parameters.AddWithValue("@source", r.Source);
                cmd.Parameters.AddWithNullableValue("@note", r.Note);
                cmd.Parameters.AddWithValue("@usageCount", r.UsageCount);
                cmd.Parameters.AddWithValue("@hidden", r.Hidden);
                cmd.Parameters.AddWithValue("@protected", r.Protected);
                cmd.Parameters.AddWithValue("@system", r.System);
                cmd.Parameters.AddWithValue("@updatedOn", r.UpdatedOn.ToUnixTimeSeconds());
                // accessedOn is bound to UpdatedOn, so both columns get the current time and
                // r.AccessedOn is not stored.
                cmd.Parameters.AddWithValue("@accessedOn", r.UpdatedOn.ToUnixTimeSeconds());
                cmd.Parameters.AddWithValue("@size", r.Size);
                cmd.Parameters.AddWithValue("@modifiedOn", r.ModifiedOn.ToUnixTimeSeconds());
                cmd.Parameters.AddWithValue("@pinned", r.Pinned);

                if (isAdd)
                {
                    // On insert AddedOn is set to the same moment as UpdatedOn.
                    r.AddedOn = r.UpdatedOn;
                    cmd.Parameters.AddWithValue("@addedOn", r.AddedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@folderId", r.FolderId);
                    cmd.Parameters.AddWithValue("@folder", r.Folder);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@id", r.Id);
                }

                cmd.ExecuteNonQuery();

                if (isAdd)
                {
                    // The new id goes into r at once so the full-search row written next points to
                    // it.
                    r.Id = _conn!.LastInsertRowId();
                }

                // Only an update looks for an existing full-search row; a newly inserted entry
                // gets its full-search row inserted directly.
                AddUpdateFilesFoldersFullSearch(r.Id, r.FolderId, r.Name, r.Folder, r.Recent, r.Note, !isAdd);
            }
        }
        catch (Exception)
        {
        }

        ReleaseMutex();

        return r.Id;
    }

    /// <summary>
    /// Returns the id of the containingFolders row for an address with trailing backslashes
    /// trimmed. With skipLookup false an existing row is returned as is; otherwise a new row is
    /// inserted, and 0 is returned when the insert throws.
    /// </summary>
    public long AddUpdateContainingFolder(string address, bool skipLookup)
    {
        var containingFolderId = 0L;

        address = address.TrimEnd('\\');

        if (!skipLookup)
        {
            containingFolderId = LookupContainingFolder(address);
            if (containingFolderId > 0)
            {
                return containingFolderId;
            }
        }

        WaitMutex();

        try
        {
            using (var cmd = _conn!.CreateCommand())
            {
                cmd.CommandText = "insert into containingFolders (\"address\") values(@address);";
                cmd.Parameters.AddWithValue("@address", address);
                cmd.ExecuteNonQuery();
                containingFolderId = _conn!.LastInsertRowId();
            }
        }
        catch (Exception)
        {
        }

        ReleaseMutex();
        return containingFolderId;
    }
    
    /// <summary>
    /// Reconciles a folder's stored children with a fresh disk listing: rows not found on disk are
    /// deleted, changed size or modified time is written back, and entries found only on disk are
    /// inserted as indexed, non-recent entries.
    /// </summary>
    private List<Resource>? TallyFilesFolders(string containingFolder, List<Resource>? dbResources, List<Resource>? availableResources)
    {
        // Without a whole listing of the disk nothing is known to be gone or new.
        if (availableResources == null)
        {
            return dbResources;
        }

        // Without a containingFolders row for the folder, the disk listing is returned as is and
        // nothing is stored, so those entries keep Id 0.
        var folderId = LookupContainingFolder(containingFolder);
        
        if (folderId <= 0)
        {
            return availableResources;
        }

        //consider each address in a folder to be unique (even hardlinks)
        dbResources = dbResources.OrderBy(x => x.Address).ToList();
        availableResources = availableResources.OrderBy(x => x.Address).ToList();

        /*if finds resource in db that was not found on disk, mark it for deletion and delete it from db
        else remove it from available resources and update size and modified timestamp in db */
        foreach (var dbResource in dbResources)
        {
            var found = false;
            
            foreach (var aResource in availableResources)
            {
                // Addresses match without regard to case, so a stored "C:\A.txt" pairs with
                // "C:\a.txt" on disk.
                if (string.Compare(dbResource.Address, aResource.Address, true)==0)
                {
                    // Modified times are compared in whole seconds, so differences below a second
                    // write nothing.
                    if (dbResource.Size != aResource.Size || dbResource.ModifiedOn.ToUnixTimeSeconds() != aResource.ModifiedOn.ToUnixTimeSeconds())
                    {
                        ExecuteWrite("update filesFolders set size=@size, modifiedOn=@modifiedOn where id=@id",
                            new { size = (long)aResource.Size, modifiedOn = aResource.ModifiedOn.ToUnixTimeSeconds(), id = dbResource.Id });
                    }
                    dbResource.Size = aResource.Size;
                    dbResource.ModifiedOn = aResource.ModifiedOn;
                    // Hidden is copied into the returned entry only; it is not written to the row.
                    dbResource.Hidden = aResource.Hidden;
                    // Removing while iterating the inner list is allowed only because the loop
                    // breaks right after; what is left in availableResources at the end are the
                    // entries new on disk.
                    availableResources.Remove(aResource);

                    found = true;
                    break;
                }
            }

            if (!found)
            {
                dbResource.Deleted = true;
                // The full-search row is deleted too, since deleteFromFTS keeps its default.
                DeleteFileFolder(dbResource);
            }
        }
        
        // Entries deleted above are dropped from the result.
        dbResources.RemoveAll(r => r.Deleted == true);
        
        foreach (var aResource in availableResources)
        {
            aResource.FolderId = folderId;
            aResource.Source = ResourceSource.IndexSource;
            aResource.Recent = false;
            // Each new entry has Id 0, so AddUpdateFileFolder inserts it and returns its new id.
            aResource.Id = AddUpdateFileFolder(aResource);
        }
        
        // The result lists the surviving stored entries in address order, followed by the new ones
        // in address order, which replaces the folders-first order of the query.
        dbResources.AddRange(availableResources);
        
        return dbResources;
    }

    /// <summary>
    /// Splits an address into parent path and name, both without trailing backslashes, and returns
    /// false only for a null or empty address. "C:\Docs\a.txt" gives "C:\Docs" and "a.txt";
    /// "C:\a.txt" gives "C:" and "a.txt"; "C:\" is a root, so name and parent are both "C:".
    /// </summary>
    public bool SplitAddress(string? address, out string? containingFolderPath, out string name, out bool isRoot)
    {
        containingFolderPath = "";
        name = "";
        isRoot = false;

        if (string.IsNullOrEmpty(address))
        {
            return false;
        }
        
        address = address.TrimEnd('\\');

        var root = Path.GetPathRoot(address);
        if (!string.IsNullOrEmpty(root))
        {
            root = root.TrimEnd('\\');
        }

        // A path is a root when it equals its own root, compared in lowercase after both lose
        // trailing backslashes.
        if (!string.IsNullOrEmpty(root) && root.ToLower() == address.ToLower())
        {
            isRoot = true;
            name = address;
            containingFolderPath = address;
        }
        else
        {
            name = Path.GetFileName(address);
            
            // The name is cut off the end of the address and the separator before it trimmed.
            containingFolderPath = address.Substring(0, address.Length - name.Length);
            containingFolderPath = containingFolderPath.TrimEnd('\\');
        }

        return true;
    }

    /// <summary>
    /// Finds the stored entry for an address by its parent's containingFolders id and its exact
    /// name, returning the first match or null; folderId is set to 0 for roots and when the parent
    /// isn't stored, which EnsureFileFolder reads as the case where a parent row may need adding.
    /// </summary>
    public Resource? GetFileFolder(string? address, IEnumerable<Tag> categoryTags, out long folderId)
    {
        Resource? result = null;
        folderId = 0;
        string name;
        var isRoot = false;
        
        if (!SplitAddress(address, out var containingFolderPath, out name, out isRoot))
        {
            return null;
        }

        if (isRoot)
        {
            folderId = 0;//0 is a reserved value (root path) because foreign keys cannot be null
        }
        else
        {
            folderId = LookupContainingFolder(containingFolderPath);
            // An unknown parent means no child of it can be stored either, so no query is run.
            if (folderId == 0)
            {
                return null;
            }
        }
        
        var query = "select f.*, RTRIM(o.address, '\\') || '\\' || f.name as fullPath " +
                    "from filesFolders f left join containingFolders o on f.folderId=o.id " +
                    "where (f.folderId=@folderId) AND (f.name=@name);";

        List<Resource>? resources = null;
        using (SqliteCommand cmd = _conn!.CreateCommand())
        {
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@folderId", folderId);
            cmd.Parameters.AddWithValue("@name", name);
            resources = ReadResources("", cmd, TabType.AnyTab, categoryTags);
            if (resources != null && resources.Count() > 0)
            {
                result = resources[0];
            }
        }

        return result;
    }

    /// <summary>
    /// Reads the stored children of tab.Address with folders first, lists the same folder on disk,
    /// and returns the reconciled list from TallyFilesFolders; tab.Address must not be null.
    /// </summary>
    public List<Resource>? GetFilesFoldersByAddress(Tab tab, IEnumerable<Tag> categoryTags)
    {
        var query = "select f.*, RTRIM(o.address, '\\') || '\\' || f.name as fullPath " +
                    "from filesFolders f left join containingFolders o on f.folderId=o.id " +
                    "where (o.address=@address) order by f.folder desc;";
        List<Resource>? onDbResources = null;

        var address = tab.Address!.TrimEnd('\\');
        
        using (SqliteCommand cmd = _conn!.CreateCommand())
        {
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@address", address);
            
            onDbResources = ReadResources("", cmd, tab.Type, categoryTags);
        }

        var availableResources = EnumerateFilesFoldersByAddress(address);
        return TallyFilesFolders(address, onDbResources, availableResources);
    }

    /// <summary>
    /// Lists the direct subfolders and files of an address. Any error stops the listing and returns
    /// null.
    /// </summary>
    private List<Resource>? EnumerateFilesFoldersByAddress(string? address)
    {
        var files = new List<Resource>();
        
        try
        {
            // A trailing separator is added before listing, even though the address was trimmed by
            // the caller.
            if (!address!.EndsWith('\\'))
            {
                address += "\\";
            }

            // AttributesToSkip set to None keeps hidden and system directories, which the default
            // EnumerationOptions would leave out.
            foreach (string dir in Directory.GetDirectories(address, "*", new EnumerationOptions()
                         { AttributesToSkip = FileAttributes.None }))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                Resource resourceTemp = new Resource()
                {
                    Name = dirInfo.Name,
                    Address = dir,
                    Type = ResourceType.FolderType,
                    Category = ResourceCategory.Files,
                    Folder = true,
                    ModifiedOn = dirInfo.LastWriteTime,
                    Hidden = FileAttributes.Hidden == (dirInfo.Attributes & FileAttributes.Hidden),
                };
                // Folders get no Size, and entries built here have no Id, which TallyFilesFolders
                // relies on to insert them.
                files.Add(resourceTemp);
            }

            foreach (string f in Directory.GetFiles(address, "*", SearchOption.TopDirectoryOnly))
            {
                FileInfo fileInfo = new FileInfo(f);

                Resource resourceTemp = new Resource()
                {
                    Name = fileInfo.Name,
                    Address = f,
                    Type = ResourceType.FileType,
                    Category = ResourceCategory.Files,
                    Folder = false,
                    Size = (ulong)fileInfo.Length,
                    ModifiedOn = fileInfo.LastWriteTime,
                    Hidden = FileAttributes.Hidden == (fileInfo.Attributes & FileAttributes.Hidden),
                };
                files.Add(resourceTemp);
            }
        }
        catch (Exception)
        {
            // Any failure, such as a missing or unreadable folder, returns null instead of a
            // partial list, so TallyFilesFolders changes no rows.
            return null;
        }

        return files;
    }
}
