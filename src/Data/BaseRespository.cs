using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Cydenia.Extensions;
using Cydenia.Model;
using Dapper;
using Microsoft.Data.Sqlite;
using Windows.UI;

namespace Cydenia.Data
{
    /// <summary>
    /// What the repositories share: the connection, the write mutex shared with the indexing
    /// service, the search cancellation, keyword searches and the tags.
    /// </summary>
    public abstract class BaseRespository
    {
        private const int MUTEX_TIMEOUT = 20000;

        private static readonly Mutex _mutex = new(false, $"{AppConstants.APP_NAME}DataMutex");

        /// <summary>
        /// How many times the current thread holds the mutex, so a release after a failed wait
        /// releases nothing.
        /// </summary>
        [ThreadStatic]
        private static int _mutexOwned;

        private static CancellationTokenSource _cancellationTokenSource = new();

        protected SqliteConnection? _conn;
        protected SqliteTransaction? _transaction;

        /// <summary>
        /// The latest keywords searched in each tab. A search whose keywords are no longer the
        /// latest of its tab is stale and stops.
        /// </summary>
        public static ConcurrentDictionary<TabType, string> CategoryKeywords { get; } =
            new(Enum.GetValues<TabType>().Select(t => new KeyValuePair<TabType, string>(t, "")));

        static BaseRespository()
        {
            SqlMapper.AddTypeHandler(new DateTimeOffsetHandler());
            SqlMapper.AddTypeHandler(new ColorHandler());
        }

        protected BaseRespository(SqliteConnection? conn)
        {
            _conn = conn;
        }

        public static void RenewCancellationToken()
        {
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public static CancellationTokenSource GetCancellationTokenSource()
        {
            return _cancellationTokenSource;
        }

        /// <summary>
        /// Waits for the write mutex; false when it could not be taken in time.
        /// </summary>
        protected bool WaitMutex()
        {
            try
            {
                if (!_mutex.WaitOne(MUTEX_TIMEOUT))
                {
                    return false;
                }
            }
            catch (AbandonedMutexException)
            {
                // The mutex is owned now; the other owner ended without releasing it.
            }

            _mutexOwned++;
            return true;
        }

        protected void ReleaseMutex()
        {
            if (_mutexOwned > 0)
            {
                _mutexOwned--;
                _mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Maps the current row to a resource; null skips the row.
        /// </summary>
        protected abstract Resource? ReadResource(SqliteDataReader reader, IEnumerable<Tag>? categoryTags);

        /// <summary>
        /// Runs the query and maps its rows. A keyword search (any keywords but none, the recent
        /// and the pinned ones) returns null when it is cancelled or stale; a failed query gives
        /// what was read so far.
        /// </summary>
        protected List<Resource>? ReadResources(string keywords, SqliteCommand cmd, TabType tabType, IEnumerable<Tag>? categoryTags)
        {
            var token = _cancellationTokenSource.Token;
            var cancellable = !string.IsNullOrEmpty(keywords) && keywords != AppConstants.RECENT_TAG_NAME &&
                              keywords != AppConstants.PINNED_TAG_NAME;
            var resources = new List<Resource>();

            try
            {
                using var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    if (cancellable && (token.IsCancellationRequested || CategoryKeywords[tabType] != keywords))
                    {
                        return null;
                    }

                    var r = ReadResource(reader, categoryTags);
                    if (r != null)
                    {
                        resources.Add(r);
                    }
                }
            }
            catch (Exception)
            {
            }

            return resources;
        }

        /// <summary>
        /// Adds to r.Tags the tags of categoryTags that r is tagged with.
        /// </summary>
        protected void LoadTags(Resource r, IEnumerable<Tag>? categoryTags)
        {
            if (categoryTags == null)
            {
                return;
            }

            var tagIds = _conn!.Query<long>("select tagId from tagging where resourceId=@resourceId and category=@category",
                new { resourceId = r.Id, category = (int)r.Category }, _transaction);
            foreach (var tag in categoryTags.Where(t => tagIds.Contains(t.Id)))
            {
                if (!r.Tags.Contains(tag))
                {
                    r.Tags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Splits search keywords: plain words, "+word" (included as a whole word), "-word"
        /// (excluded), "#tag/path" (tagged with it or a tag under it), "-#tag/path" (not tagged
        /// with it), and words joined by "OR" or "|", of which one must match.
        /// </summary>
        public static void SplitKeywords(string keywords, out List<string> words, out List<string> excludesWords,
            out List<string> excludes, out List<string> includesWords, out List<string> orWords, out List<string> includes)
        {
            words = new();
            excludesWords = new();
            excludes = new();
            includesWords = new();
            orWords = new();
            includes = new();

            var orNext = false;
            string? lastWord = null;
            foreach (var token in keywords.Replace("|", " | ").Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (token == "|" || token == "OR")
                {
                    // The plain word before the operator joins the OR'd words.
                    if (lastWord != null && words.Remove(lastWord))
                    {
                        orWords.Add(lastWord);
                    }

                    orNext = true;
                    continue;
                }

                lastWord = null;
                if (token.StartsWith("-#") || token.StartsWith("+#") || token.StartsWith('#'))
                {
                    var path = token.TrimStart('-', '+', '#');
                    if (path.Length > 0)
                    {
                        (token[0] == '-' ? excludes : includes).Add(path);
                    }
                }
                else if (token.StartsWith('-') || token.StartsWith('+'))
                {
                    var word = token.Substring(1);
                    if (word.Length > 0)
                    {
                        (token[0] == '-' ? excludesWords : includesWords).Add(word);
                    }
                }
                else if (orNext)
                {
                    orWords.Add(token);
                    lastWord = token;
                }
                else
                {
                    words.Add(token);
                    lastWord = token;
                }

                orNext = false;
            }
        }

        /// <summary>
        /// Full-text and tag search of files (FilesTab) or folders (FoldersTab). Null when the
        /// search was cancelled or overtaken by a newer one.
        /// </summary>
        public virtual List<Resource>? GetResourcesByKeywords(TabType tabType, string keywords, IEnumerable<Tag>? categoryTags)
        {
            CategoryKeywords[tabType] = keywords;

            using var cmd = _conn!.CreateCommand();
            var filter = BuildKeywordsFilter(cmd, keywords, "f.id", "filesFoldersFullSearch", "fileFolderId", ResourceCategory.Files);
            if (filter == null)
            {
                return new List<Resource>();
            }

            // fullPath must stay the last column for ReadResource.
            cmd.CommandText = "select f.*, RTRIM(o.address, '\\') || '\\' || f.name as fullPath " +
                              "from filesFolders f left join containingFolders o on f.folderId=o.id " +
                              $"where (f.folder=@isFolder) AND {filter} order by f.accessedOn desc;";
            cmd.Parameters.AddWithValue("@isFolder", tabType == TabType.FoldersTab);

            return ReadResources(keywords, cmd, tabType, categoryTags);
        }

        /// <summary>
        /// The SQL condition on idColumn for the keywords, with its parameters added to cmd; null
        /// when the keywords name nothing to look for.
        /// </summary>
        protected string? BuildKeywordsFilter(SqliteCommand cmd, string keywords, string idColumn, string ftsTable,
            string ftsIdColumn, ResourceCategory category)
        {
            SplitKeywords(keywords, out var words, out var excludesWords, out var excludes, out var includesWords,
                out var orWords, out var includes);

            if (!words.Any() && !includesWords.Any() && !orWords.Any() && !includes.Any())
            {
                return null;
            }

            var conditions = new List<string>();
            var terms = words.Select(w => Quote(w) + "*").Concat(includesWords.Select(Quote)).ToList();
            if (orWords.Any())
            {
                terms.Add("(" + string.Join(" OR ", orWords.Select(w => Quote(w) + "*")) + ")");
            }

            if (terms.Any())
            {
                conditions.Add($"{idColumn} in (select {ftsIdColumn} from {ftsTable} where {ftsTable} match @match)");
                cmd.Parameters.AddWithValue("@match", string.Join(" AND ", terms));
            }

            if (excludesWords.Any())
            {
                conditions.Add($"{idColumn} not in (select {ftsIdColumn} from {ftsTable} where {ftsTable} match @exclude)");
                cmd.Parameters.AddWithValue("@exclude", string.Join(" OR ", excludesWords.Select(w => Quote(w) + "*")));
            }

            var tags = GetTags(category, TagType.RegularTag);
            var n = 0;
            foreach (var (path, include) in includes.Select(p => (p, true)).Concat(excludes.Select(p => (p, false))))
            {
                // A tag path stands for the tag and every tag under it.
                var ids = tags.Where(t => string.Equals(t.Path, path, StringComparison.OrdinalIgnoreCase) ||
                                          t.Path.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase))
                    .Select(t => t.Id).ToList();
                var idParams = new List<string>();
                foreach (var id in ids)
                {
                    idParams.Add($"@tag{n}");
                    cmd.Parameters.AddWithValue($"@tag{n++}", id);
                }

                conditions.Add($"{idColumn} {(include ? "" : "not ")}in (select resourceId from tagging " +
                               $"where category=@category and tagId in ({string.Join(",", idParams)}))");
            }

            cmd.Parameters.AddWithValue("@category", (int)category);
            return "(" + string.Join(" AND ", conditions) + ")";
        }

        /// <summary>
        /// A word as an FTS5 string, so operators and punctuation in it are taken literally.
        /// </summary>
        private static string Quote(string word)
        {
            return "\"" + word.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The tags of a category and type; regular tags get their "/"-joined Path.
        /// </summary>
        public IEnumerable<Tag> GetTags(ResourceCategory category, TagType type)
        {
            var tags = _conn!.Query<Tag>("select * from tags where category=@category and type=@type",
                new { category = (int)category, type = (int)type }, _transaction).ToList();

            if (type == TagType.RegularTag)
            {
                var byId = tags.ToDictionary(t => t.Id);
                string PathOf(Tag t) => t.Path ??= Tag.AppendToPath(
                    byId.TryGetValue(t.ParentId, out var parent) ? PathOf(parent) : "", t.Name);
                tags.ForEach(t => PathOf(t));
            }

            return tags;
        }

        /// <summary>
        /// The tag whose path ("parent/child") is path, ignoring case.
        /// </summary>
        public Tag? GetTagByPath(string path, ResourceCategory category, TagType type)
        {
            return GetTags(category, type).FirstOrDefault(t => string.Equals(t.Path, path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The keywords tag (saved search) of exactly these keywords.
        /// </summary>
        public Tag? GetTagByKeywords(string keywords, ResourceCategory category)
        {
            return _conn!.Query<Tag>("select * from tags where category=@category and type=@type and keywords=@keywords",
                new { category = (int)category, type = (int)TagType.KeywordsTag, keywords }, _transaction).FirstOrDefault();
        }

        /// <summary>
        /// The saved searches that contain the text, ignoring case, the most recently used first.
        /// </summary>
        public IEnumerable<Tag> FindTagsByKeywords(string keywords, ResourceCategory category)
        {
            return _conn!.Query<Tag>("select * from tags where category=@category and type=@type " +
                                     "and instr(lower(keywords), lower(@keywords)) > 0 order by usedOn desc",
                new { category = (int)category, type = (int)TagType.KeywordsTag, keywords }, _transaction);
        }

        /// <summary>
        /// The id of another tag with the same name (ignoring case) under the same parent, or 0.
        /// </summary>
        public long FindTagByDuplicateName(Tag t)
        {
            return _conn!.ExecuteScalar<long?>("select id from tags where name=@name collate nocase and parentId=@parentId " +
                                               "and category=@category and type=@type and id<>@id limit 1",
                new { name = t.Name, parentId = t.ParentId, category = (int)t.Category, type = (int)t.Type, id = t.Id }, _transaction) ?? 0;
        }

        /// <summary>
        /// Inserts the tag when its Id is 0 (setting Id and AddedOn), otherwise updates it. Returns
        /// the id, or 0 when nothing was written.
        /// </summary>
        public long AddUpdateTag(Tag t)
        {
            long retVal = 0;
            var inserting = t.Id == 0;

            WaitMutex();
            try
            {
                using (var cmd = _conn!.CreateCommand())
                {
                    if (_transaction != null) cmd.Transaction = _transaction;
                    t.UpdatedOn = DateTimeOffset.UtcNow;
                    cmd.CommandText = inserting
                        ? "insert into tags (parentId, name, keywords, category, type, color, colorSet, expanded, hidden, " +
                          "usageCount, usedOn, addedOn, updatedOn) values(@parentId, @name, @keywords, @category, @type, " +
                          "@color, @colorSet, @expanded, @hidden, @usageCount, @usedOn, @updatedOn, @updatedOn);"
                        : "update tags set parentId=@parentId, name=@name, keywords=@keywords, color=@color, colorSet=@colorSet, " +
                          "expanded=@expanded, hidden=@hidden, usageCount=@usageCount, usedOn=@usedOn, updatedOn=@updatedOn where id=@id;";
                    cmd.Parameters.AddWithValue("@parentId", t.ParentId);
                    cmd.Parameters.AddWithNullableValue("@name", t.Name);
                    cmd.Parameters.AddWithNullableValue("@keywords", t.Keywords);
                    cmd.Parameters.AddWithValue("@category", (int)t.Category);
                    cmd.Parameters.AddWithValue("@type", (int)t.Type);
                    cmd.Parameters.AddWithValue("@color", t.Color.ToLong());
                    cmd.Parameters.AddWithValue("@colorSet", t.ColorSet);
                    cmd.Parameters.AddWithValue("@expanded", t.Expanded);
                    cmd.Parameters.AddWithValue("@hidden", t.Hidden);
                    cmd.Parameters.AddWithValue("@usageCount", t.UsageCount);
                    cmd.Parameters.AddWithValue("@usedOn", t.UsedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@updatedOn", t.UpdatedOn.ToUnixTimeSeconds());
                    cmd.Parameters.AddWithValue("@id", t.Id);

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        if (inserting)
                        {
                            t.AddedOn = t.UpdatedOn;
                            t.Id = _conn!.LastInsertRowId();
                        }

                        retVal = t.Id;
                    }
                }
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            return retVal;
        }

        /// <summary>
        /// Deletes the tag, the tags under it, and their tagging rows.
        /// </summary>
        public bool DeleteTag(Tag t)
        {
            const string subTags = "with recursive sub(id) as (select @id union all select tags.id from tags join sub on tags.parentId=sub.id) ";
            return ExecuteWrite(subTags + "delete from tagging where category=@category and tagId in (select id from sub);" +
                                subTags + "delete from tags where id in (select id from sub);",
                new { id = t.Id, category = (int)t.Category });
        }

        public bool DeleteTagById(Tag t)
        {
            return ExecuteWrite("delete from tagging where tagId=@id and category=@category; delete from tags where id=@id;",
                new { id = t.Id, category = (int)t.Category });
        }

        /// <summary>
        /// The number of resources tagged with t; null when the count fails.
        /// </summary>
        public long? GetTagsCount(ResourceCategory category, Tag t)
        {
            try
            {
                return _conn!.ExecuteScalar<long>("select count(*) from tagging where tagId=@id and category=@category",
                    new { id = t.Id, category = (int)category }, _transaction);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool SetTagExpanded(Tag t)
        {
            return ExecuteWrite("update tags set expanded=@expanded where id=@id", new { expanded = t.Expanded, id = t.Id });
        }

        /// <summary>
        /// Records that r is tagged with t and adds t to r.Tags.
        /// </summary>
        public virtual bool TagResource(Resource? r, Tag? t)
        {
            if (r == null || t == null)
            {
                return false;
            }

            var ret = ExecuteWrite("insert or ignore into tagging (resourceId, tagId, category) values(@resourceId, @tagId, @category)",
                new { resourceId = r.Id, tagId = t.Id, category = (int)r.Category });
            if (ret && !r.Tags.Contains(t))
            {
                r.Tags.Add(t);
            }

            return ret;
        }

        /// <summary>
        /// Removes the tag t from r, or every tag of r when all is set or t is null.
        /// </summary>
        public bool UntagResource(Resource r, Tag? t = null, bool all = true)
        {
            all = all || t == null;
            var ret = ExecuteWrite("delete from tagging where resourceId=@resourceId and category=@category" +
                                   (all ? "" : " and tagId=@tagId"),
                new { resourceId = r.Id, category = (int)r.Category, tagId = t?.Id ?? 0 });
            if (ret)
            {
                foreach (var tag in r.Tags.Where(it => all || it.Id == t!.Id).ToList())
                {
                    r.Tags.Remove(tag);
                }
            }

            return ret;
        }

        /// <summary>
        /// Runs a write under the mutex; true when it changed a row.
        /// </summary>
        protected bool ExecuteWrite(string sql, object args)
        {
            var ret = false;
            WaitMutex();
            try
            {
                ret = _conn!.Execute(sql, args, _transaction) > 0;
            }
            catch (Exception)
            {
            }

            ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// Dates are stored as unix seconds.
        /// </summary>
        private class DateTimeOffsetHandler : SqlMapper.TypeHandler<DateTimeOffset>
        {
            public override void SetValue(IDbDataParameter parameter, DateTimeOffset value)
            {
                parameter.Value = value.ToUnixTimeSeconds();
            }

            public override DateTimeOffset Parse(object value)
            {
                return DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(value));
            }
        }

        /// <summary>
        /// Colours are stored as the long that ToLong packs.
        /// </summary>
        private class ColorHandler : SqlMapper.TypeHandler<Color>
        {
            public override void SetValue(IDbDataParameter parameter, Color value)
            {
                parameter.Value = value.ToLong();
            }

            public override Color Parse(object value)
            {
                var v = Convert.ToInt64(value);
                return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
        }
    }
}
