/*
 * Static data-access helpers for units, users, error logs and ad-hoc SQL. Each call opens and
 * disposes its own SqlConnection, and every command gets a 300-second timeout. Unit, user and
 * ErrorLogging tables use Settings.MakeSQLConnectionString. The Globals table and the generic
 * runners RunQuery and RunQueryExtended use TALVONIAStudioRegistry.MakeConnectionString.
 * InsertLog, CountLogs and ArchiveErrorLogs form the error-log cycle: ArchiveErrorLogs empties
 * ErrorLogging into a text file and stamps Globals through SaveLastLogsArchiveDate, which
 * GetLastLogsArchiveDate reads back. DeleteRecord is built on RunQueryExtended, which turns every
 * failure into a return value; UpdatePassword, GetGroup and the Globals methods let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

using BrinoFen;
using System.IO;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Returns the UserPW column of the first iLinkUsers row with this UnitID and UserType '0',
        /// or an empty string when none matches. The query has no ORDER BY, so with several matches
        /// the server's order decides. Exceptions propagate, and a NULL in the column makes
        /// GetString throw.
        /// </summary>
        private static string GetGroup(string UnitID)
        {
            string UserGroup = "";

            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = Settings.MakeSQLConnectionString();
                conn.Open();
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = conn;
                    // 300 seconds instead of the SqlCommand default of 30; every command in this
                    // file uses the same value.
                    command.CommandTimeout = 300;
                    command.CommandText = @"SELECT [UserPW] FROM [iLinkUsers] WHERE [UnitID] = @UnitID AND [UserType] = '0'";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@UnitID", UnitID));
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            UserGroup = reader.GetString(0);
                        }
                    }
                }
            }

            return UserGroup;
        }

        /// <summary>
        /// Reads every ErrorLogging row by ordinal, so the table's first column must be a DateTime
        /// and the next two non-null strings. It then empties the table on the same connection,
        /// writes the rows to a text file and records the archive time. Any exception along the way
        /// is caught and passed to InsertLog.
        /// </summary>
        public static void ArchiveErrorLogs()
        {
            try
            {
                List<object[]> logs = new List<object[]>();

                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = Settings.MakeSQLConnectionString();
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandTimeout = 300;
                        command.CommandText = "SELECT * FROM [ErrorLogging]";
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                logs.Add(new object[]
                                {
                                    reader.GetDateTime(0),
                                    reader.GetString(1),
                                    reader.GetString(2)
                                });
                            }
                        }
                        // The truncate runs only after the reader is disposed, since a connection
                        // without MARS cannot run a second command while a reader is open. From
                        // here until File.WriteAllText finishes, the rows exist only in the logs
                        // list.
                        command.CommandText = "TRUNCATE TABLE [ErrorLogging]";
                        command.ExecuteNonQuery();
                    }
                }

                string logsString = "";
                foreach (object[] record in logs)
                {
                    // Each record becomes "value1 - value2 - value3" followed by a blank line, so
                    // two records give "A\n\nB\n\n".
                    logsString += ((DateTime)record[0]).ToString() + " - " + (string)record[1] + " - " + (string)record[2] + "\n\n";
                }

                // Cuts the final "\n\n" so the file ends on the last record. With no rows the
                // string stays empty, the guard skips the cut, and an empty file is still written.
                if (logsString.Length >= 2)
                {
                    logsString = logsString.Substring(0, (logsString.Length - 2));
                }

                // Archive folder under logclass.AppDIR; Directory.CreateDirectory also creates any
                // missing parent folders.
                string archiveLocation = logclass.AppDIR + "\\errorLogs_archive\\";

                if (!Directory.Exists(archiveLocation))
                {
                    Directory.CreateDirectory(archiveLocation);
                }

                // Name is the current local time in the culture's default format. Slash,
                // backslash, colon and space become underscores, because colons and separators
                // cannot appear in a Windows file name. File.WriteAllText replaces an existing
                // file of the same name.
                string filename = Convert.ToString(DateTime.Now) + ".txt";
                filename = filename.Replace('/', '_');
                filename = filename.Replace('\\', '_');
                filename = filename.Replace(':', '_');
                filename = filename.Replace(' ', '_');
                archiveLocation += filename;

                File.WriteAllText(archiveLocation, logsString);

                // Reached only after the file is written, so any earlier exception leaves the
                // previous archive date in Globals.
                SaveLastLogsArchiveDate();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
            }
        }

        /// <summary>
        /// Reads LastLogsArchive from the first Globals row over the registry connection. When
        /// Globals has no row, it returns a time 31 days before now. Exceptions are not caught
        /// here, and a NULL value makes GetDateTime throw.
        /// </summary>
        public static DateTime GetLastLogsArchiveDate()
        {
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                conn.Open();
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = conn;
                    command.CommandTimeout = 300;
                    command.CommandText = "SELECT [LastLogsArchive] FROM [Globals]";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return reader.GetDateTime(0);
                        else return DateTime.Now.AddDays(-31);
                    }
                }
            }
        }

        /// <summary>
        /// The UPDATE has no WHERE, so every Globals row gets the same local timestamp. With an
        /// empty Globals table nothing is stored, and GetLastLogsArchiveDate keeps returning its
        /// 31-days-back value.
        /// </summary>
        public static void SaveLastLogsArchiveDate()
        {
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                conn.Open();

                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = conn;
                    command.CommandTimeout = 300;
                    command.CommandText = "UPDATE [Globals] SET [LastLogsArchive] = @last";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@last", DateTime.Now));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns 0 when logclass.LogErrors is off, when no row comes back, or when the query
        /// fails. A failure is handed to InsertLog, which tries the same table under the same flag.
        /// GetInt32 fits because COUNT(*) yields an int.
        /// </summary>
        public static int CountLogs()
        {
            int count = 0;

            if (logclass.LogErrors)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection())
                    {
                        conn.ConnectionString = Settings.MakeSQLConnectionString();
                        conn.Open();

                        using (SqlCommand command = new SqlCommand())
                        {
                            command.Connection = conn;
                            command.CommandTimeout = 300;
                            command.CommandText = @"SELECT COUNT(*) FROM [ErrorLogging]";
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    count = reader.GetInt32(0);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    InsertLog("gen", e.ToString());
                }
            }

            return count;
        }

        /// <summary>
        /// Inserts only Type and Stack; the date column that ArchiveErrorLogs reads gets whatever
        /// the table supplies for omitted columns. Nothing happens when logclass.LogErrors is off.
        /// </summary>
        public static void InsertLog(string Type, string Stack)
        {
            if (logclass.LogErrors)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection())
                    {
                        conn.ConnectionString = Settings.MakeSQLConnectionString();
                        conn.Open();
                        using (SqlCommand command = new SqlCommand())
                        {
                            command.Connection = conn;
                            command.CommandTimeout = 300;
                            command.CommandText = @"INSERT INTO [ErrorLogging] (Type, Stack) VALUES (@Type, @Stack)";
                            command.Parameters.Clear();
                            command.Parameters.Add(new SqlParameter("@Type", Type));
                            command.Parameters.Add(new SqlParameter("@Stack", Stack));
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed insert is shown in a message box rather than logged again, so a
                    // broken log connection does not call back into InsertLog.
                    MessageBox.Show(e.ToString());
                }
            }
        }

        /// <summary>
        /// Sets Password on every Unit row with this SerialNo. Zero matching rows is not an error,
        /// and exceptions propagate to the caller.
        /// </summary>
        public static void UpdatePassword(string Serial, string Password)
        {
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = Settings.MakeSQLConnectionString();
                conn.Open();
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = conn;
                    command.CommandTimeout = 300;
                    command.CommandText = "UPDATE [Unit] SET [Password] = @Password WHERE [SerialNo] = @Serial";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@Password", Password));
                    command.Parameters.Add(new SqlParameter("@Serial", Serial));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// True when at least one iLinkUsers row has this UserGroup and UserType '0'; only the
        /// presence of a row is checked, and the UserID value is never read.
        /// </summary>
        private static bool DoesGroupExist(string group)
        {
            bool exists = false;
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = Settings.MakeSQLConnectionString();
                conn.Open();
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = conn;
                    command.CommandTimeout = 300;
                    command.CommandText = @"SELECT [UserID] FROM [iLinkUsers] WHERE [UserGroup] = @UserGroup AND [UserType] = '0'";
                    command.Parameters.Clear();
                    command.Parameters.Add(new SqlParameter("@UserGroup", group));
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            exists = true;
                        }
                    }
                }
            }

            return exists;
        }

        /// <summary>
        /// Run the given query string, optionally as a
        /// script (e.g. an installation script),
        /// against the given database.
        /// 
        /// If the query/script succeeds, return true;
        /// Otherwise return false.
        /// </summary>
        public static bool RunQuery(string query, string database, bool isScript)
        {
            // Any failure is caught and turned into false with no detail kept: opening the
            // connection, cutting up the script below, or any statement. No transaction is used,
            // so statements that ran before the failure stay applied.
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    // The connection string is built for the database named by the caller.
                    conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(database);

                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandTimeout = 300;

                        if (isScript)
                        {
                            // Newlines and tabs become spaces, so each piece sent to the server is
                            // a single line; carriage returns are left in place.
                            query = query.Replace('\n', ' ').Replace('\t', ' ');

                            List<string> tSql = new List<string>();

                            // Splits at every occurrence of the uppercase letters "GO", wherever
                            // they appear in the text. Only the first two pieces are used, so text
                            // after a second GO is never run. A script with no GO leaves one
                            // piece, tParts[1] then throws, and the method returns false.
                            string[] tParts = query.Split(new string[] { "GO" }, StringSplitOptions.None);
                            // The text before the first GO is run unchanged against the database
                            // the connection string names.
                            tSql.Add(tParts[0]);

                            // The text after the first GO is split at each "-- Drop table" marker.
                            // Each piece is cut to begin at its CREATE TABLE and then run against
                            // the database the settings name (SQLDatabaseName).
                            tParts = tParts[1].Split(new string[] {
							"-- Drop table"
						}, StringSplitOptions.None);
                            // A fresh TALVONIAStudioRegistry supplies the SQLDatabaseName registry
                            // value, defaulting to logclass.Database. This lets the table pieces
                            // target a different database than the database argument.
                            string use = "USE [" + new TALVONIAStudioRegistry().Key.GetValue("SQLDatabaseName", logclass.Database) + "]; ";
                            foreach (string t in tParts)
                            {
                                // If a piece has no "CREATE TABLE", IndexOf returns -1, Substring
                                // throws, and the whole call returns false. That includes the text
                                // between the first GO and the first "-- Drop table" marker.
                                tSql.Add(use + t.Substring(t.IndexOf("CREATE TABLE")));
                            }

                            foreach (string t in tSql)
                            {
                                // Semicolons are trimmed before whitespace, so ";  CREATE ..."
                                // becomes "  CREATE ..." and then "CREATE ...". Only the first
                                // piece can end up empty, because all later ones start with the
                                // USE prefix.
                                string theText = t.TrimStart(';');
                                theText = theText.Trim();

                                // Every piece, empty or not, is echoed to the console before the
                                // emptiness check.
                                Console.Write(theText);
                                if (theText != "")
                                {
                                    command.CommandText = theText;
                                    command.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            command.CommandText = query;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a boxed true, or the row list when read is set. Any failure yields false or an
        /// empty list, so callers cannot tell a failed read from an empty result. Dictionary keys
        /// become parameter names as given and must carry the "@" the query uses; a null paramSet
        /// adds no parameters.
        /// </summary>
        public static object RunQueryExtended(string query, string database,
            Dictionary<string, object> paramSet,
            bool read)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(database);
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandTimeout = 300;
                        command.CommandText = query;
                        if (paramSet != null)
                        {
                            foreach (KeyValuePair<string, object> pair in paramSet)
                            {
                                command.Parameters.Add(new SqlParameter(pair.Key, pair.Value));
                            }
                        }
                        // In non-read mode the affected-row count is discarded; true means only
                        // that no exception occurred.
                        if (!read)
                        {
                            command.ExecuteNonQuery();

                            return true;
                        }
                        else
                        {
                            List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    Dictionary<string, object> row = new Dictionary<string, object>();

                                    for (int i = 0; i < reader.FieldCount; i++)
                                    {
                                        // Each row maps column name to value, with SQL NULL
                                        // arriving as DBNull.Value. A result with two columns of
                                        // the same name makes Add throw, and the whole call then
                                        // returns an empty list.
                                        row.Add(reader.GetName(i), reader.GetValue(i));
                                    }

                                    data.Add(row);
                                }
                            }

                            return data;
                        }
                    }
                }
            }
            catch (Exception)
            {
                if(!read)
                    return false;
                else return new List<Dictionary<string, object>>();
            }
        }

        /// <summary>
        /// Renames a serial across ten tables with one UPDATE each on one connection; the last two
        /// tables use a column named Serial. There is no transaction: a failing statement leaves
        /// earlier tables on the new serial and returns false. A serial absent from a table is not
        /// an error.
        /// </summary>
        public static bool UpdateSerial(string old, string _new)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = Settings.MakeSQLConnectionString();
                    conn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandTimeout = 300;

                        string[] queries = new string[]
                        {
                        "UPDATE [Unit] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [UnitExtended] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [iStream] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [ScentUnit] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [LoadUnit] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [ConnectBackUnit] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [Logging] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [Proxy] SET [SerialNo] = @new WHERE [SerialNo] = @old",
                        "UPDATE [GenrePlayUnit] SET [Serial] = @new WHERE [Serial] = @old",
                        "UPDATE [PlayLog] SET [Serial] = @new WHERE [Serial] = @old"                      
                        };

                        foreach (string query in queries)
                        {
                            command.CommandText = query;
                            // The command is reused, so its parameters are cleared before the same
                            // two names are added again for each statement.
                            command.Parameters.Clear();
                            command.Parameters.Add(new SqlParameter("@old", old));
                            command.Parameters.Add(new SqlParameter("@new", _new));
                            command.ExecuteNonQuery();
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a unit and its dependent rows; type 1 uses sets[0] (with deleteAll, the unit's
        /// loads and connect-backs too), 3 uses sets[1], 4 uses sets[2]. Each entry is {table,
        /// column}, where the value comes from the unit row's column of the same name; {table, column, source}, where the value comes from the unit row's
        /// "source" column; or {table, column, filterColumn, literal}, which adds an AND on a fixed
        /// value. Returns false only if something outside the per-row deletes throws, because
        /// RunQueryExtended swallows its own failures.
        /// </summary>
        public static bool DeleteRecord(object unitKey, byte type, bool deleteAll = false)
        {
            try
            {
                // The three groups line up with sets[0], sets[1] and sets[2] in the switch below.
                // Each inner array has two, three or four entries, whose meaning the summary above
                // gives.
                string[][][] sets = new string[][][] {
                    new string[][] {
                        new string[] {"Activity", "ActivityID"},
                        new string[] {"ChannelAPlayList", "PlayListID"},
                        new string[] {"ChannelAPlayList1", "PlayListID"},
                        new string[] {"ChannelAPlayList2", "PlayListID"},
                        new string[] {"ChannelAPlayList3", "PlayListID"},
                        new string[] {"ChannelAPlayList4", "PlayListID"},
                        new string[] {"ChannelAPlaySchedule", "PlayScheduleID"},
                        new string[] {"ChannelBPlayList", "PlayListID"},
                        new string[] {"ChannelBPlayList1", "PlayListID"},
                        new string[] {"ChannelBPlayList2", "PlayListID"},
                        new string[] {"ChannelBPlayList3", "PlayListID"},
                        new string[] {"ChannelBPlayList4", "PlayListID"},
                        new string[] {"ChannelBPlaySchedule", "PlayScheduleID"},
                        new string[] {"Customer", "CustomerID"},
                        new string[] {"Library", "LibraryID"},
                        new string[] {"Notes", "NotesID"},
                        new string[] {"Proxy", "SerialNo", "Type", "CUSTOMER"},
                        new string[] {"UnitExtended", "SerialNo"},
                        new string[] {"iLinkFirmware", "UnitID", "SerialNo"},
                        new string[] {"iStream", "SerialNo", "Type", "CUSTOMER"},
                        new string[] {"GeneralNotes", "IDCode", "SerialNo"},
                        new string[] {"TeLink700", "UnitID", "SerialNo"}
                    },
                    new string[][] {
                        new string[] {"LoadChannelAPlayList", "LoadPlayListID"},
                        new string[] {"LoadChannelAPlayList1", "LoadPlayListID"},
                        new string[] {"LoadChannelAPlayList2", "LoadPlayListID"},
                        new string[] {"LoadChannelAPlayList3", "LoadPlayListID"},
                        new string[] {"LoadChannelAPlayList4", "LoadPlayListID"},
                        new string[] {"LoadChannelAPlaySchedule", "LoadPlayScheduleID"},
                        new string[] {"LoadChannelBPlayList", "LoadPlayListID"},
                        new string[] {"LoadChannelBPlayList1", "LoadPlayListID"},
                        new string[] {"LoadChannelBPlayList2", "LoadPlayListID"},
                        new string[] {"LoadChannelBPlayList3", "LoadPlayListID"},
                        new string[] {"LoadChannelBPlayList4", "LoadPlayListID"},
                        new string[] {"LoadChannelBPlaySchedule", "LoadPlayScheduleID"},
                        new string[] {"LoadSchedule", "LoadScheduleID"},
                        new string[] {"LoadLibrary", "LoadLibraryID"},
                        new string[] {"Proxy", "SerialNo", "Type", "LOAD"},
                        new string[] {"iStream", "SerialNo", "Type", "LOAD"},
                        new string[] {"TeLink700", "UnitID", "SerialNo"}
                    },
                    new string[][] {
                        new string[] {"ConnectBackChannelAPlayList", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelAPlayList1", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelAPlayList2", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelAPlayList3", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelAPlayList4", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelAPlaySchedule", "ConnectBackPlayScheduleID"},
                        new string[] {"ConnectBackChannelBPlayList", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelBPlayList1", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelBPlayList2", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelBPlayList3", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelBPlayList4", "ConnectBackPlayListID"},
                        new string[] {"ConnectBackChannelBPlaySchedule", "ConnectBackPlayScheduleID"},
                        new string[] {"ConnectBackSchedule", "ConnectBackScheduleID"},
                        new string[] {"ConnectBackLibrary", "ConnectBackLibraryID"},
                        new string[] {"Proxy", "SerialNo", "Type", "CONNECTBACK"},
                        new string[] {"iStream", "SerialNo", "Type", "CONNECTBACK"}
                    }
                };

                // Any type other than 1, 3 or 4 leaves deleteSet null. The first foreach over it
                // throws once a unit row is found, returning false; with no matching row nothing
                // is deleted and true comes back.
                string[][] deleteSet = null;

                switch (type)
                {
                    case 1:
                        deleteSet = sets[0];
                        break;
                    case 3:
                        deleteSet = sets[1];
                        break;
                    case 4:
                        deleteSet = sets[2];
                        break;
                }

                // Type 3 or 4 with deleteAll ignores unitKey and walks every row of the load or
                // connect-back table. Type 1 with deleteAll takes the single-unit branch below and
                // handles its children afterwards.
                if (type != 1 && deleteAll)
                {
                    StatusForm status = new StatusForm();
                    status.Show();

                    string unitTable = (type == 3 ? "LoadUnit" : "ConnectBackUnit");

                    // RunQueryExtended in read mode returns a list even on failure, so vals is
                    // empty rather than null.
                    List<Dictionary<string, object>> vals
                        = (RunQueryExtended(
                        "SELECT * FROM [" + unitTable + "]",
                        logclass.Database, null, true)
                        as List<Dictionary<string, object>>);

                    int i = 0;
                    foreach (Dictionary<string, object> row in vals)
                    {
                        i++;
                        foreach (string[] set in deleteSet)
                        {
                            // The bar shows i-1 of vals.Count, counting units already finished
                            // while the current one is being removed.
                            status.setit("Deleting Record " + i.ToString() + " of " +
                                vals.Count.ToString() + " - " + set[0], i-1, vals.Count);

                            string quer = "DELETE FROM [" + set[0] + "] WHERE [" + set[1] + "] = @" + set[1];
                            Dictionary<string, object> paramSet = new Dictionary<string, object>();
                            // A three-entry set takes its value from the row column named in
                            // set[2]; otherwise from the column named like the filter column
                            // itself.
                            object val = (set.Length == 3
                                ? row[set[2]]
                                : row[set[1]]);

                            // A load unit whose UnitType contains "TELink" (case-sensitive) is
                            // keyed in TeLink700 by serial, "-L" and LoadScheduleID, so serial
                            // "X1" with LoadScheduleID 7 gives "X1-L7". A NULL UnitType makes the
                            // string cast throw, which ends all remaining deletes and returns
                            // false.
                            if (type == 3 && set[0] == "TeLink700"
                                && ((string)row["UnitType"]).IndexOf("TELink") != -1)
                            {
                                val = val.ToString() + "-L" +
                                    row["LoadScheduleID"];
                            }

                            // The parameter is named after the filter column. A four-entry set
                            // adds a second one for the fixed value, so a load unit's Proxy delete
                            // becomes WHERE [SerialNo] = @SerialNo AND [Type] = @Type with @Type
                            // set to "LOAD".
                            paramSet.Add("@" + set[1], val);
                            if (set.Length == 4)
                            {
                                quer += " AND [" + set[2] + "] = @" + set[2];
                                paramSet.Add("@" + set[2], set[3]);
                            }
                            // The result is ignored, so a failed delete on one table does not stop
                            // the others.
                            RunQueryExtended(quer, logclass.Database, paramSet, false);
                        }

                        status.setit("Deleting Record " + i.ToString() + " of " +
                                vals.Count.ToString() + " - " + unitTable, i-1, vals.Count);

                        // The unit row goes last, after its dependents, matched by the key value
                        // taken from the row itself.
                        string key = (type == 3 ? "LoadUnitID" : "ConnectBackUnitID");
                        RunQueryExtended(
                            "DELETE FROM [" + unitTable + "] WHERE [" + key + "] = @" + key,
                            logclass.Database,
                            new Dictionary<string,object> {
                                {"@" + key, row[key]           }
                            }, false);
                    }

                    status.Close();
                }
                else
                {
                    StatusForm status = new StatusForm();
                    status.Show();

                    // Maps the type to its unit table; any type other than 1 or 3 falls through to
                    // ConnectBackUnit, and keyColumn below follows the same mapping.
                    string unitTable =
                        (type == 1 ? "Unit" :
                        (type == 3 ? "LoadUnit" :
                        "ConnectBackUnit")
                        );
                    string keyColumn =
                        (type == 1 ? "SerialNo" :
                        (type == 3 ? "LoadUnitID" :
                        "ConnectBackUnitID")
                        );
                    // The direct cast holds because read mode always returns a list, empty on
                    // failure or when unitKey matches nothing.
                    List<Dictionary<string, object>> vals
                        = ((List<Dictionary<string, object>>)RunQueryExtended(
                        "SELECT * FROM [" + unitTable + "] WHERE [" + keyColumn + "] = @" + keyColumn,
                        logclass.Database, new Dictionary<string,object>(){
                            {"@" + keyColumn, unitKey}
                        }, true));

                    // Normally one row. If several Unit rows share the serial, each gets its
                    // dependent deletes, while the first unit delete by unitKey already removes
                    // them all.
                    foreach (Dictionary<string, object> row in vals)
                    {
                        // Progress runs to deleteSet.Length + 1: one step per dependent table plus
                        // one for the unit row. For type 4 the group has 16 entries, giving a
                        // maximum of 17.
                        int j = 0;
                        foreach (string[] set in deleteSet)
                        {
                            status.setit("Deleting " + set[0], j, deleteSet.Length + 1);

                            string quer = "DELETE FROM [" + set[0] + "] WHERE [" + set[1] + "] = @" + set[1];
                            Dictionary<string, object> paramSet = new Dictionary<string, object>();
                            object val = (set.Length == 3
                                ? row[set[2]]
                                : row[set[1]]);

                            if (type == 3 && set[0] == "TeLink700"
                                && ((string)row["UnitType"]).IndexOf("TELink") != -1)
                            {
                                val = val.ToString() + "-L" +
                                    row["LoadScheduleID"];
                            }

                            paramSet.Add("@" + set[1], val);
                            if (set.Length == 4)
                            {
                                quer += " AND [" + set[2] + "] = @" + set[2];
                                paramSet.Add("@" + set[2], set[3]);
                            }
                            RunQueryExtended(quer, logclass.Database, paramSet, false);
                            j++;
                        }

                        status.setit("Deleting " + unitTable, j, deleteSet.Length + 1);
                        // Deletes by the caller's unitKey rather than a value from the row.
                        RunQueryExtended(
                            "DELETE FROM [" + unitTable + "] WHERE [" + keyColumn + "] = @" + keyColumn,
                            logclass.Database,
                            new Dictionary<string,object> {
                                {"@" + keyColumn, unitKey}
                            }, false);
                    }

                    status.Close();
                }

                // A main record deleted with deleteAll takes the unit's own loads and
                // connect-backs with it, found by its serial; other units' stay.
                if (type == 1 && deleteAll)
                {
                    // Each entry gives the child table, its key column, and the type code that
                    // DeleteRecord expects, as a string converted to a byte.
                    foreach (string[] unit in new string[][] { new string[] {"LoadUnit", "LoadUnitID", "3"}, new string[] {"ConnectBackUnit", "ConnectBackUnitID", "4"} })
                    {
                        // Children are found by SerialNo equal to unitKey, which for type 1 is the
                        // unit's serial. A failed select yields an empty list and so no children.
                        foreach (Dictionary<string, object> row in (List<Dictionary<string, object>>)RunQueryExtended(
                            "SELECT [" + unit[1] + "] FROM [" + unit[0] + "] WHERE [SerialNo] = @SerialNo",
                            logclass.Database, new Dictionary<string, object>() { {"@SerialNo", unitKey} }, true))
                        {
                            // The recursive call omits deleteAll, so each child takes the
                            // single-unit branch with its own status form. Its return value is
                            // ignored.
                            DeleteRecord(row[unit[1]], Convert.ToByte(unit[2]));
                        }
                    }
                }

                // Also returned when no unit matched and nothing was deleted.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
