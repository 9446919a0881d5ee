/*
 * Stores and reads the clipboard history in SQLite: a clips row per clip, its clipboard formats in
 * subClips, and one clipsFullSearch row holding its searchable text, which the write methods keep
 * in step. Each write takes the shared write mutex from the base class, catches any exception
 * inside, and releases the mutex before returning, so callers get a return value rather than an
 * exception. List reads go through the base ReadResources, which calls ReadResource for each row
 * and drops stale keyword searches. Formats are not loaded with the list; GetSubResources fetches
 * them per clip, and the note path loads them before rebuilding the full-text row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.Data.Sqlite;

namespace Cydenia.Data
{
    /// <summary>
    /// Reads and writes the clipboard history: the clips, their formats (subClips) and their
    /// full-text rows.
    /// </summary>
    public class ClipsRepository : BaseRespository
    {
        /// <summary>
        /// The clips that a clean-up may delete: neither pinned nor tagged, and not among the
        /// newest @maxClips.
        /// </summary>
        private const string CLEANUP_IDS =
            "select id from clips where ifnull(pinned, 0)=0 " +
            "and id not in (select resourceId from tagging where category=@category) " +
            "and id not in (select id from clips order by addedOn desc, id desc limit @maxClips)";

        public ClipsRepository(SqliteConnection conn) : base(conn)
        {
        }

        /// <summary>
        /// Columns are read by name, because clips files migrated from older versions keep their
        /// own column order and may hold NULLs in the added columns. SubResources stay null until
        /// needed.
        /// </summary>
        protected override Resource? ReadResource(SqliteDataReader reader, IEnumerable<Tag>? categoryTags)
        {
            // Category and Source are fixed for every clip; the rest comes from the row, and the
            // whole object becomes null if any column fails to read.
            Resource? resource = new Resource
            {
                Category = ResourceCategory.Clipboard,
                Source = ResourceSource.ClipboardSource,
            };

            try
            {
                // Looks each column up by name, so a missing column throws and drops the row.
                // DBNull becomes null so the `as` casts below give null and the `?? 0L` defaults
                // apply.
                object? Value(string column)
                {
                    var value = reader.GetValue(reader.GetOrdinal(column));
                    return value is DBNull ? null : value;
                }

                // A NULL date column is read as 0 seconds, the Unix epoch, rather than failing the
                // row.
                DateTimeOffset Date(string column) => DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(Value(column) ?? 0L));

                resource.Id = Convert.ToInt64(Value("id"));
                resource.Type = (ResourceType)Convert.ToInt32(Value("type"));
                resource.Name = Value("name") as string;
                resource.Address = Value("address") as string;
                resource.Note = Value("note") as string;
                resource.Excerpt = Value("excerpt") as byte[];
                resource.Size = (ulong)Convert.ToInt64(Value("size") ?? 0L);
                resource.AddedOn = Date("addedOn");
                resource.UpdatedOn = Date("updatedOn");
                resource.AccessedOn = Date("accessedOn");
                // NULL counts as false, so rows from files without these columns' values read as
                // unpinned and not renamed.
                resource.Pinned = Convert.ToInt64(Value("pinned") ?? 0L) != 0;
                resource.Renamed = Convert.ToInt64(Value("renamed") ?? 0L) != 0;

                // Runs one more query per clip; with null categoryTags it returns at once and Tags
                // stays as created.
                LoadTags(resource, categoryTags);
            }
            catch (Exception)
            {
                // A null result tells ReadResources to skip this row while keeping the others.
                resource = null;
            }

            return resource;
        }

        /// <summary>
        /// Stores a new clip (Id 0) with its formats and full-text row, or updates a stored one and
        /// replaces its formats. Returns the clip id, 0 on failure.
        /// </summary>
        public long AddUpdateClip(Resource r)
        {
            // An Id of 0 means the clip is not stored yet; AddUpdateTag in the base class uses the
            // same rule.
            var inserting = r.Id == 0;

            WaitMutex();
            try
            {
                using (var cmd = _conn!.CreateCommand())
                {
                    // On insert, AddedOn, AccessedOn and UpdatedOn all get this same instant; on
                    // update only UpdatedOn changes.
                    r.UpdatedOn = DateTimeOffset.UtcNow;
                    if (inserting)
                    {
                        r.AddedOn = r.AccessedOn = r.UpdatedOn;
                    }

                    // Size is the sum of the formats' DataSize, for example 100 and 40 give 140;
                    // with SubResources null it becomes 0.
                    r.Size = (ulong)(r.SubResources?.Sum(s => (long)s.DataSize) ?? 0);
                    // The update leaves addedOn, accessedOn, pinned and renamed as stored, though
                    // their parameters are still bound below.
                    cmd.CommandText = inserting
                        ? "insert into clips (name, address, type, note, excerpt, size, addedOn, updatedOn, accessedOn, pinned, renamed) " +
                          "values(@name, @address, @type, @note, @excerpt, @size, @addedOn, @updatedOn, @accessedOn, @pinned, @renamed);"
                        : "update clips set name=@name, address=@address, type=@type, note=@note, excerpt=@excerpt, size=@size, " +
                          "updatedOn=@updatedOn where id=@id;";
                    cmd.Parameters.AddWithNullableValue("@name", r.Name);
                    cmd.Parameters.AddWithNullableValue("@address", r.Address);
                    cmd.Parameters.AddWithValue("@type", (int)r.Type);
                    cmd.Parameters.AddWithNullableValue("@note", r.Note);
                    cmd.Parameters.AddWithNullableValue("@excerpt", r.Excerpt);
                    cmd.Parameters.AddWithValue("@size", (long)r.Size);
                    cmd.Parameters.AddWithValue("@addedOn", r.AddedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@updatedOn", r.UpdatedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@accessedOn", r.AccessedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@pinned", r.Pinned);
                    cmd.Parameters.AddWithValue("@renamed", r.Renamed);
                    cmd.Parameters.AddWithValue("@id", r.Id);
                    cmd.ExecuteNonQuery();

                    if (inserting)
                    {
                        // The new row id must be known before the subClips rows, which reference
                        // it, are written.
                        r.Id = _conn!.LastInsertRowId();
                    }
                }

                // Formats are replaced as a whole: all stored ones are deleted, then the current
                // list is inserted. With SubResources null, an update leaves the clip with no
                // formats.
                using (var cmd = _conn!.CreateCommand())
                {
                    cmd.CommandText = "delete from subClips where clipId=@clipId;";
                    cmd.Parameters.AddWithValue("@clipId", r.Id);
                    cmd.ExecuteNonQuery();
                }

                foreach (var sub in r.SubResources ?? [])
                {
                    using var cmd = _conn!.CreateCommand();
                    cmd.CommandText = "insert into subClips (clipId, blobData, format, formatName, pick, blobSize) " +
                                      "values(@clipId, @blobData, @format, @formatName, @pick, @blobSize);";
                    cmd.Parameters.AddWithValue("@clipId", r.Id);
                    cmd.Parameters.AddWithNullableValue("@blobData", sub.BlobData);
                    cmd.Parameters.AddWithValue("@format", sub.Format);
                    cmd.Parameters.AddWithNullableValue("@formatName", sub.FormatName);
                    cmd.Parameters.AddWithValue("@pick", sub.Pick);
                    cmd.Parameters.AddWithValue("@blobSize", sub.BlobSize);
                    cmd.ExecuteNonQuery();
                    // Each format object gets the id of its new row and its owning clip, so the
                    // caller's objects match the database.
                    sub.Id = _conn!.LastInsertRowId();
                    sub.ResourceId = r.Id;
                }

                // Runs while the mutex is still held, so the full-text row is rebuilt in the same
                // locked span as the clip.
                UpdateFullSearch(r);
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            // Returns the id even if a later step failed; it stays 0 only when the insert did not
            // get an id.
            return r.Id;
        }

        /// <summary>
        /// Rewrites the clip's full-text row: its text (the Unicode text format when stored, else
        /// the excerpt of a non-image clip, else the name) and its note.
        /// </summary>
        private void UpdateFullSearch(Resource r)
        {
            // Prefers a stored CF_UNICODETEXT blob decoded as UTF-16 with trailing NUL terminators
            // trimmed; else the excerpt as UTF-8 for any non-image clip; else the name.
            var text = r.SubResources?.FirstOrDefault(s => s.Format == Interop.Clipboard.CF_UNICODETEXT && s.BlobData != null) is { } unicode
                ? Encoding.Unicode.GetString(unicode.BlobData).TrimEnd('\0')
                : r.Type != ResourceType.ImageClipboardResourceType && r.Excerpt != null
                    ? Encoding.UTF8.GetString(r.Excerpt)
                    : r.Name;

            using var cmd = _conn!.CreateCommand();
            // Deleting first keeps at most one full-text row per clip, whether this is a first
            // write or a rewrite.
            cmd.CommandText = "delete from clipsFullSearch where clipId=@clipId; " +
                              "insert into clipsFullSearch (clipId, textData) values(@clipId, @textData);";
            cmd.Parameters.AddWithValue("@clipId", r.Id);
            // Text and note share one column, separated by a newline; a null note leaves just the
            // trailing newline.
            cmd.Parameters.AddWithValue("@textData", $"{text}\n{r.Note}");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Keeps the newest maxClips clips, or with deleteAll none; pinned and tagged clips are
        /// always kept. Returns the number of clips deleted.
        /// </summary>
        public int CleanUpClips(int maxClips, bool deleteAll)
        {
            var deleted = 0;

            WaitMutex();
            try
            {
                using var cmd = _conn!.CreateCommand();
                // The clips row goes last, since the other deletes select by it.
                cmd.CommandText = $"delete from subClips where clipId in ({CLEANUP_IDS}); " +
                                  $"delete from clipsFullSearch where clipId in ({CLEANUP_IDS}); ";
                cmd.Parameters.AddWithValue("@category", (int)ResourceCategory.Clipboard);
                // With deleteAll the limit is 0, so the newest-clips subquery is empty and every
                // clip that is not pinned or tagged qualifies. Example: 520 clips, maxClips 500, 5
                // pinned among the oldest 20 and none tagged: 15 are deleted.
                cmd.Parameters.AddWithValue("@maxClips", deleteAll ? 0 : maxClips);
                cmd.ExecuteNonQuery();

                // Reuses the command and its two parameters; the count returned covers clips rows
                // only. Tagged clips are never selected, so their tagging rows are untouched.
                cmd.CommandText = $"delete from clips where id in ({CLEANUP_IDS});";
                deleted = cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            return deleted;
        }

        /// <summary>
        /// Passing RECENT_TAG_NAME as the keywords makes ReadResources read to the end without
        /// checking for a cancelled or newer search.
        /// </summary>
        public List<Resource>? GetClipsRecent(IEnumerable<Tag>? categoryTags)
        {
            using var cmd = _conn!.CreateCommand();
            cmd.CommandText = "select * from clips order by addedOn desc, id desc;";
            return ReadResources(AppConstants.RECENT_TAG_NAME, cmd, TabType.ClipboardTab, categoryTags);
        }

        /// <summary>
        /// Same as the recent list: PINNED_TAG_NAME makes this read non-cancellable.
        /// </summary>
        public List<Resource>? GetClipsPinned(IEnumerable<Tag>? categoryTags)
        {
            using var cmd = _conn!.CreateCommand();
            cmd.CommandText = "select * from clips where pinned=1 order by addedOn desc, id desc;";
            return ReadResources(AppConstants.PINNED_TAG_NAME, cmd, TabType.ClipboardTab, categoryTags);
        }

        /// <summary>
        /// Full-text and tag search of the clips, newest first. Null when the search was cancelled
        /// or overtaken by a newer one.
        /// </summary>
        public override List<Resource>? GetResourcesByKeywords(TabType tabType, string keywords, IEnumerable<Tag>? categoryTags)
        {
            // Recorded before the query runs, so an earlier search still reading in this tab sees
            // that it is stale and returns null.
            CategoryKeywords[tabType] = keywords;

            using var cmd = _conn!.CreateCommand();
            var filter = BuildKeywordsFilter(cmd, keywords, "c.id", "clipsFullSearch", "clipId", ResourceCategory.Clipboard);
            if (filter == null)
            {
                // Keywords with nothing to look for, such as only excluded words, give an empty
                // list, not null.
                return new List<Resource>();
            }

            // Selects c.* only, because ReadResource reads columns by name.
            cmd.CommandText = $"select c.* from clips c where {filter} order by c.addedOn desc, c.id desc;";
            return ReadResources(keywords, cmd, tabType, categoryTags);
        }

        /// <summary>
        /// The stored formats of a clip, in the order they were stored.
        /// </summary>
        public List<SubResource> GetSubResources(long clipId)
        {
            var subResources = new List<SubResource>();

            try
            {
                using var cmd = _conn!.CreateCommand();
                cmd.CommandText = "select * from subClips where clipId=@clipId order by id;";
                cmd.Parameters.AddWithValue("@clipId", clipId);

                using var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Unlike ReadResource, columns here are read by fixed position from
                    // SubClipsTableColumns; a NULL pick reads as false and a NULL blobSize as 0.
                    subResources.Add(new SubResource
                    {
                        Id = reader.GetInt64(SubClipsTableColumns.Id.ToInt()),
                        ResourceId = reader.GetInt64(SubClipsTableColumns.ClipId.ToInt()),
                        BlobData = reader.IsDBNull(SubClipsTableColumns.BlobData.ToInt()) ? null : (byte[])reader.GetValue(SubClipsTableColumns.BlobData.ToInt()),
                        Format = reader.GetInt32(SubClipsTableColumns.Format.ToInt()),
                        FormatName = reader.IsDBNull(SubClipsTableColumns.FormatName.ToInt()) ? null : reader.GetString(SubClipsTableColumns.FormatName.ToInt()),
                        Pick = !reader.IsDBNull(SubClipsTableColumns.Pick.ToInt()) && reader.GetBoolean(SubClipsTableColumns.Pick.ToInt()),
                        BlobSize = reader.IsDBNull(SubClipsTableColumns.BlobSize.ToInt()) ? 0 : reader.GetInt32(SubClipsTableColumns.BlobSize.ToInt()),
                    });
                }
            }
            catch (Exception)
            {
            }

            // A failed query yields the formats read so far, possibly none, never null.
            return subResources;
        }

        /// <summary>
        /// The paths of a CF_HDROP blob (a DROPFILES header: the offset of the list at 0, the wide
        /// flag at 16; then NUL-separated paths ending in a double NUL), joined by CRLF. Null when
        /// the blob holds none.
        /// </summary>
        public static string? ParseHDropPaths(byte[] blob)
        {
            // Fewer than 20 bytes cannot hold the header fields read below.
            if (blob == null || blob.Length < 20)
            {
                return null;
            }

            var offset = BitConverter.ToInt32(blob, 0);
            // The list must start after the header and inside the blob; otherwise there are no
            // paths.
            if (offset < 20 || offset >= blob.Length)
            {
                return null;
            }

            var wide = BitConverter.ToInt32(blob, 16) != 0;
            // A nonzero wide flag means UTF-16 text; otherwise the bytes are decoded with
            // Encoding.Default.
            var text = (wide ? Encoding.Unicode : Encoding.Default).GetString(blob, offset, blob.Length - offset);
            // The first empty piece marks the closing double NUL, so anything after it is ignored.
            // Example: "a.txt\0b.txt\0\0" gives "a.txt\r\nb.txt".
            var paths = text.Split('\0').TakeWhile(p => p.Length > 0);
            var result = string.Join("\r\n", paths);

            return string.IsNullOrEmpty(result) ? null : result;
        }

        public bool AddUpdateClipPinned(Resource r)
        {
            // Pinning does not change the searchable text, so the full-text row is left alone.
            return Update("update clips set pinned=@pinned, accessedOn=@accessedOn, updatedOn=@updatedOn where id=@id;", r, false);
        }

        /// <summary>
        /// Saves the note, and in the full-text row, so the note can be searched.
        /// </summary>
        public bool AddUpdateNote(Resource r)
        {
            // Passing true rebuilds the full-text row after the note is saved, since that row
            // holds the note.
            return Update("update clips set note=@note, accessedOn=@accessedOn, updatedOn=@updatedOn where id=@id;", r, true);
        }

        /// <summary>
        /// Deletes the clip with its formats, tagging rows and full-text row.
        /// </summary>
        public bool DeleteClip(Resource r)
        {
            var ret = false;

            WaitMutex();
            try
            {
                using var cmd = _conn!.CreateCommand();
                // Rows that point at the clip go first, while its id is still in clips.
                cmd.CommandText = "delete from tagging where resourceId=@id and category=@category; " +
                                  "delete from subClips where clipId=@id; delete from clipsFullSearch where clipId=@id;";
                cmd.Parameters.AddWithValue("@id", r.Id);
                cmd.Parameters.AddWithValue("@category", (int)ResourceCategory.Clipboard);
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from clips where id=@id;";
                // True only when the clips row itself was deleted.
                ret = cmd.ExecuteNonQuery() > 0;
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// Binds every parameter the callers' statements may use, so one helper serves both the pin
        /// and the note updates. Returns true when a row changed.
        /// </summary>
        private bool Update(string sql, Resource r, bool updateFullSearch)
        {
            var ret = false;

            WaitMutex();
            try
            {
                using (var cmd = _conn!.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@id", r.Id);
                    cmd.Parameters.AddWithValue("@pinned", r.Pinned);
                    cmd.Parameters.AddWithNullableValue("@note", r.Note);
                    cmd.Parameters.AddWithValue("@accessedOn", r.AccessedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@updatedOn", r.UpdatedOn.ToUnixTimeSeconds());
                    ret = cmd.ExecuteNonQuery() > 0;
                }

                if (ret && updateFullSearch)
                {
                    // Loads the formats when the caller has none, so the rebuilt text can use the
                    // Unicode text format; the loaded list then stays on r.
                    r.SubResources ??= GetSubResources(r.Id);
                    UpdateFullSearch(r);
                }
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            return ret;
        }
    }
}
