/*
 * Stores key/value settings, each with a modified-on time in Unix seconds, and stores tabs, all
 * over the SQLite connection held by the base class. Each typed GetSetting overload reads through
 * the string GetSetting that runs the query. Each typed AddUpdateSetting overload converts its
 * value to a string and passes it to the string AddUpdateSetting, which checks for an existing row
 * to choose between update and insert. The settings writes and AddUpdateTab hold the base-class
 * mutex, and most commands join _transaction when one is set. Most methods catch exceptions and
 * report them as false, null or an unchanged id.
 */
using Dapper;
using Cydenia.Extensions;
using Cydenia.Model;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using Windows.Graphics;

namespace Cydenia.Data
{
    public class SettingsRepository : BaseRespository
    {
        public SettingsRepository(SqliteConnection conn) : base(conn)
        {
        }

        /// <summary>
        /// Returns default for every reader, so this repository serves data only through its own
        /// typed methods.
        /// </summary>
        protected override Resource? ReadResource(SqliteDataReader reader, IEnumerable<Tag>? categoryTags)
        {
            return default;
        }

        /// <summary>
        /// Reads the raw string and drops the timestamp. If the key is missing or its value column
        /// is null, value keeps whatever the caller passed in.
        /// </summary>
        public bool GetSetting(string key, ref string value)
        {
            DateTimeOffset modifiedOn = new();
            return GetSetting(key, ref value, ref modifiedOn);
        }
        /// <summary>
        /// Returns true only for "1" or a case-insensitive "true", so "yes" gives false. A missing
        /// key gives defaultValue, but a row whose value is null reads as "" and gives false.
        /// </summary>
        public bool GetSetting(string key, bool defaultValue = false)
        {
            bool retVal = defaultValue;
            string value = "";
            DateTimeOffset modifiedOn = new();
            if (GetSetting(key, ref value, ref modifiedOn))
            {
                retVal = value == "1" || String.Compare(value, "true", true) == 0;
            }
            return retVal;
        }
        /// <summary>
        /// Returns true only when the row exists and its value parses as an int. On a missing row
        /// value stays defaultValue, but a failed parse makes TryParse set value to 0, not
        /// defaultValue.
        /// </summary>
        public bool GetSetting(string key, ref int value, int defaultValue = 0)
        {
            bool retVal = false;
            value = defaultValue;
            string strValue = "";
            DateTimeOffset modifiedOn = new();
            if (GetSetting(key, ref strValue, ref modifiedOn))
            {
                retVal = int.TryParse(strValue, out value);
            }
            return retVal;
        }
        /// <summary>
        /// The value is stored as Unix seconds, so "1700000000" becomes that instant. A stored 0 or
        /// negative number parses, so the method returns true, yet value stays MinValue.
        /// </summary>
        public bool GetSetting(string key, ref DateTimeOffset value)
        {
            bool retVal = false;
            value = DateTimeOffset.MinValue;

            string strValue = ""; 
            long unixDate = 0;
            DateTimeOffset modifiedOn = new();

            if (GetSetting(key, ref strValue, ref modifiedOn))
            {
                retVal = long.TryParse(strValue, out unixDate);
                if (retVal && unixDate > 0)
                {
                    value = DateTimeOffset.FromUnixTimeSeconds(unixDate);
                }
            }

            return retVal;
        }
        /// <summary>
        /// The value is stored as "left,top,right,bottom". For example, "10,20,110,70" gives X=10,
        /// Y=20, Width=100, Height=50. value is written only when there are exactly four parts and
        /// all of them parse.
        /// </summary>
        public bool GetSetting(string key, ref RectInt32 value)
        {
            string strValue = "";
            bool retVal = false;
            DateTimeOffset modifiedOn = new();

            if (GetSetting(key, ref strValue, ref modifiedOn))
            {
                // RemoveEmptyEntries means "10,,20,110,70" still splits into four parts, and
                // TrimEntries lets spaces around the commas through.
                string[] parts = strValue.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

                try
                {
                    if (parts.Count() == 4)
                    {
                        // A non-numeric part throws here; the catch below turns that into a false
                        // result.
                        int x = int.Parse(parts[0]);
                        int y = int.Parse(parts[1]);
                        value = new RectInt32(x,y, int.Parse(parts[2]) - x, int.Parse(parts[3]) - y);

                        retVal = true;
                    }
                }
                catch (Exception)
                {
                }
            }

            return retVal;
        }

        /// <summary>
        /// This is the one query every reader goes through. It sets value only when the value
        /// column is non-null, but sets modifiedOn whenever a row is found. Any exception gives
        /// false.
        /// </summary>
        public bool GetSetting(string key, ref string value, ref DateTimeOffset modifiedOn)
        {
            bool retVal = false;

            string strSelect = "select * from settings where key=@key;";
            try
            {
                using (var command = _conn.CreateCommand())
                {
                    if (_transaction != null) command.Transaction = _transaction;
                    command.CommandText = strSelect;
                    command.Parameters.AddWithValue("@key", key);

                    SqliteDataReader queryReader = command.ExecuteReader();
                    if (queryReader != null && queryReader.Read())
                    {
                        // The query selects *, so columns are read by position. The table's column
                        // order must match SettingsTableColumns.
                        if (!queryReader.IsDBNull(SettingsTableColumns.Settings_Value.ToInt()))
                        {
                            value = queryReader.GetString(SettingsTableColumns.Settings_Value.ToInt());
                        }

                        long unixTime = queryReader.GetInt64(SettingsTableColumns.Settings_ModifiedOn.ToInt());
                        modifiedOn = DateTimeOffset.FromUnixTimeSeconds(unixTime);
                        retVal = true;

                    }
                }


            }
            catch (System.Exception)
            {
            }

            return retVal;
        }
        
        /// <summary>
        /// Stored as "1"/"0", which the bool GetSetting reads back as true/false.
        /// </summary>
        public bool AddUpdateSetting(string key, bool value)
        {
            string strValue = value ? "1" : "0";
            return AddUpdateSetting(key, strValue);
        }
        public bool AddUpdateSetting(string key, int value)
        {
            string strValue = value.ToString();
            return AddUpdateSetting(key, strValue);
        }
        public bool AddUpdateSetting(string key, RectInt32 value)
        {
            // Stores the right and bottom edges instead of width and height, the inverse of the
            // RectInt32 GetSetting. For example, X=10, Width=100 is written as 10 then 110.
            string strValue = $"{value.X},{value.Y},{value.X + value.Width},{value.Y + value.Height}";
            return AddUpdateSetting(key, strValue);
        }
        public bool AddUpdateSetting(string key, DateTimeOffset value)
        {
            // Whole Unix seconds, so any sub-second part is lost on the round trip.
            string strValue = $"{value.ToUnixTimeSeconds()}";
            return AddUpdateSetting(key, strValue);
        }
        /// <summary>
        /// Runs under the mutex and returns true only if a row was removed, so a missing key gives
        /// false.
        /// </summary>
        public bool DeleteSetting(string key)
        {
            WaitMutex();
            bool retVal = false;

            string strDelete = "delete from settings where key=@key;";

            try {
                using (var command = _conn.CreateCommand()) {
                    if (_transaction != null) command.Transaction = _transaction;
                    command.CommandText = strDelete;
                    command.Parameters.AddWithValue("@key", key);

                    retVal = command.ExecuteNonQuery() > 0;
                }

            }
            catch (Exception )
            {
            }
            // Reached on success and after a caught exception alike, so the mutex is released on
            // both paths.
            ReleaseMutex();

            return retVal;
        }
        /// <summary>
        /// Upsert: the existence check and the write both happen inside the mutex, so other mutex
        /// holders cannot interleave between them. objectid is always written as null, and the
        /// result is true only when the statement affected a row.
        /// </summary>
        public bool AddUpdateSetting(string key, string value)
        {
            WaitMutex();

            DateTimeOffset modifiedOn = DateTimeOffset.UtcNow;
            bool updating = false;
            string oldValue = "";
            string strQuery = "";

            // GetSetting takes no mutex, so calling it here while the mutex is held does not
            // block. It overwrites modifiedOn with the stored time when the key exists.
            updating = GetSetting(key, ref oldValue, ref modifiedOn);
            if (updating)
            {
                strQuery = $"update settings set value=@value, objectid=@objectid, modifiedon=@modifiedon where key=@key";
            }
            else
            {
                strQuery = $"insert into settings (\"key\", \"value\", \"objectid\", \"modifiedon\") values(@key, @value, @objectid, @modifiedon);";
            }
            try
            {
                using (var command = _conn.CreateCommand())
                {
                    if (_transaction != null) command.Transaction = _transaction;
                    command.CommandText = strQuery;
                    command.Parameters.AddWithValue("@key", key);
                    command.Parameters.AddWithValue("@value", value);
                    command.Parameters.AddWithValue("@objectid", DBNull.Value);

                    // Reset to the current time so the stored timestamp is the write time, not the
                    // old value GetSetting just read.
                    modifiedOn = DateTimeOffset.UtcNow;
                    command.Parameters.AddWithValue("@modifiedon", modifiedOn.ToUnixTimeSeconds());

                    // updating is reused to mean that the write affected a row, and that is what
                    // the caller receives.
                    updating = command.ExecuteNonQuery() > 0;

                }

            }
            catch (Exception )
            {
            }

            ReleaseMutex();

            return updating;
        }

        /// <summary>
        /// Dapper maps columns to Tab properties by name, ordered by position. There is no catch
        /// here, so query and JSON errors reach the caller.
        /// </summary>
        public IEnumerable<Tab> GetTabs()
        {
            IEnumerable<Tab> retVal;
            string strSelect = $"select * from tabs order by position";

            retVal = _conn.Query<Tab>(strSelect);
            // Dapper buffers results by default, so the Tab objects completed in this loop are the
            // same ones returned.
            foreach (var tab in retVal)
            {
                CompleteTab(tab);
            }

            return retVal;
        }
        /// <summary>
        /// Rebuilds PreviewPane from its stored JSON. When the JSON is null or empty, PreviewPane
        /// is left as it was.
        /// </summary>
        void CompleteTab(Tab t)
        {
            if (string.IsNullOrEmpty(t.PreviewPaneJson) == false)
            {
                t.PreviewPane  = JsonSerializer.Deserialize<Pane>(t.PreviewPaneJson);
            }
        }
        /// <summary>
        /// Returns null when no row has this id or when the query or JSON parsing throws.
        /// </summary>
        public Tab? GetTabById(long id)
        {
            Tab? retVal = null;
            try
            {
                string strSelect = $"select * from tabs where id=@id";
                var args = new { id = id };

                retVal = _conn.Query<Tab>(strSelect, args).FirstOrDefault();
                if (retVal != null)
                {
                    CompleteTab(retVal);
                }

            }
            catch (Exception)
            {

            }
            return retVal;
        }

        /// <summary>
        /// An Id of 0 means insert; any other value updates that row. The method returns the new id
        /// after an insert, or the tab's original id otherwise, so a failed insert returns 0.
        /// </summary>
        public long AddUpdateTab(Tab t)
        {
            long retVal = t.Id;
            bool inserting = t.Id == 0;
            WaitMutex();
            try
            {
                using (var command = _conn.CreateCommand())
                {
                    // UpdatedOn is set on the object before the command runs and stays changed
                    // even if the command fails.
                    t.UpdatedOn = DateTimeOffset.UtcNow;
                    if (_transaction != null) command.Transaction = _transaction;
                    command.CommandText = inserting ? "insert into tabs (\"name\", \"type\", \"category\", \"keywords\", \"addressType\", \"address\", \"pinned\", \"sortBy\", \"sortOrder\", \"position\", \"color\", \"colorSet\", \"previewPaneJson\", \"usedOn\", \"addedOn\", \"updatedOn\") values(@name, @type, @category, @keywords, @addressType, @address, @pinned, @sortBy, @sortOrder, @position, @color, @colorSet, @previewPaneJson, @usedOn, @addedOn, @updatedOn);" :
                        @"update tabs set name=@name, keywords=@keywords, addressType=@addressType, address=@address, colorSet=@colorSet 
                                                          , color=@color, updatedOn=@updatedOn
                                                          , previewPaneJson=@previewPaneJson, pinned=@pinned, sortBy=@sortBy, sortOrder=@sortOrder, position=@position where id=@id";
                    command.Parameters.AddWithNullableValue("@name", t.Name);
                    command.Parameters.AddWithNullableValue("@keywords", t.Keywords);
                    command.Parameters.AddWithNullableValue("@address", t.Address);
                    command.Parameters.AddWithValue("@addressType", t.AddressType);
                    command.Parameters.AddWithValue("@pinned", t.Pinned);
                    command.Parameters.AddWithValue("@sortBy", t.SortBy);
                    command.Parameters.AddWithValue("@sortOrder", t.SortOrder);
                    command.Parameters.AddWithValue("@position", t.Position);

                    command.Parameters.AddWithValue("@color", t.Color.ToLong());
                    command.Parameters.AddWithValue("@colorSet", t.ColorSet);

                    // PreviewPane is serialized into PreviewPaneJson. When PreviewPane is null,
                    // the existing JSON is written unchanged.
                    if (t.PreviewPane != null)
                    {
                        t.PreviewPaneJson = JsonSerializer.Serialize(t.PreviewPane);
                    }
                    command.Parameters.AddWithNullableValue("@previewPaneJson", t.PreviewPaneJson);
                    command.Parameters.AddWithValue("@updatedOn", t.UpdatedOn.ToUnixTimeSeconds());

                    // type, category, addedOn and usedOn are bound only on insert because the
                    // update statement never sets them. After insert, usedOn changes only through
                    // SetTabUsed.
                    if (inserting)
                    {
                        // On insert, AddedOn and UpdatedOn get the same timestamp.
                        t.AddedOn = t.UpdatedOn;
                        command.Parameters.AddWithValue("@type", t.Type);
                        command.Parameters.AddWithValue("@category", t.Category);
                        command.Parameters.AddWithValue("@addedOn", t.AddedOn.ToUnixTimeSeconds());
                        command.Parameters.AddWithValue("@usedOn", t.UsedOn.ToUnixTimeSeconds());
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@id", t.Id);
                    }

                    command.ExecuteNonQuery();
                    if (inserting)
                    {
                        // The new id is written to both the tab and the return value, and only on
                        // insert, so an update keeps the original id.
                        t.Id = retVal = _conn.LastInsertRowId();
                    }
                }

            }
            catch (Exception )
            {
            }

            ReleaseMutex();
            return retVal;
        }

        /// <summary>
        /// Writes only usedOn, taken from the tab, without taking the mutex. Returns true if a row
        /// with t.Id was updated.
        /// </summary>
        public bool SetTabUsed(Tab t)
        {
            bool retVal = false;
            try
            {
                using (var command = _conn.CreateCommand())
                {
                    if (_transaction != null)
                        command.Transaction = _transaction;
                    command.CommandText = "update tabs set usedOn=@usedOn where id=@id";

                    command.Parameters.AddWithValue("@usedOn", t.UsedOn.ToUnixTimeSeconds());
                    command.Parameters.AddWithValue("@id", t.Id);
                    retVal = command.ExecuteNonQuery() > 0;
                }

            }
            catch (Exception )
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Returns true only when a row with t.Id existed and was removed. Exceptions give false.
        /// </summary>
        public bool DeleteTabById(Tab t)
        {
            bool retVal = false;

            try
            {
                using (var command = _conn.CreateCommand())
                {
                    command.CommandText = "delete from tabs where id=@id;";

                    command.Parameters.AddWithValue("@id", t.Id);
                    retVal = command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception )
            {
                retVal = false;
            }

            return retVal;
        }


    }
}
