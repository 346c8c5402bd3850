/*
 * Applies numbered schema upgrades to the SQL Server database as methods of
 * TALVONIAStudioDatabase, each creating, altering or dropping tables and sometimes copying data
 * into the new shape. Most statements are written into the shared TALVONIAStudioDatabaseSqlCommand
 * field and handed to ENQ, so each step overwrites the command text and parameters left by the one
 * before. Failures are caught and passed to InsertLog under the tag "gen": DBUpdate115 to 119 wrap
 * their whole body, so the first failure skips the rest of that upgrade, while DBUpdate62 wraps
 * nearly every statement on its own so later ones still run. DBUpdate110 and the reads in
 * DBUpdate116 open their own connection from TALVONIAStudioRegistry.MakeConnectionString(null)
 * with a 300 second timeout. Some steps depend on others: DBUpdate119 drops the ErrorLogging table
 * that DBUpdate117 creates, and DBUpdate116 reads Unit.SelectedGenre before dropping it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Collections;
using BrinoFen;
using PlayLogViewer;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Moves the selected genre out of Unit into the new GenrePlayUnit table and builds
        /// GenrePlayGenres from the genres found in GenrePlayLibrary. The order is create, copy,
        /// then drop, because the copy reads Unit.SelectedGenre. Everything sits in one try, so if
        /// a CREATE fails (for example because the table already exists), no rows are copied and no
        /// column is dropped.
        /// </summary>
        public void DBUpdate116()
        {
            try
            {
                // create new tables
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [GenrePlayGenres] ([GenreName] varchar(16), [DefaultGenre] bit)";
                ENQ();

                // EnabledGenres holds a comma-separated genre list, which is why it is
                // varchar(max) rather than the varchar(16) used for a single genre name.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [GenrePlayUnit] ([Serial] varchar(8), [SelectedGenre] varchar(16), [EnabledGenres] varchar(max), [ForceSelectedChange] bit, [FirstLoad] bit)";
                ENQ();

                // build values for tables and fill them
                //open connection
                using (SqlConnection sqlConnection1 = new SqlConnection())
                {
                    // A separate connection is used for the reads, and the inserts go through the
                    // shared command, so a reader can stay open while rows are written.
                    sqlConnection1.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(null);
                    sqlConnection1.Open();

                    //create unit assignments
                    using (SqlCommand sqlCommand1 = new SqlCommand())
                    {
                        sqlCommand1.Connection = sqlConnection1;
                        // The reads get 300 seconds instead of the 30 second default, which allows
                        // for large GenrePlayLibrary or Unit tables.
                        sqlCommand1.CommandTimeout = 300;

                        // get all genres from GenrePlayLibrary
                        List<string> genres = new List<string>();
                        // DISTINCT gives each genre one row in GenrePlayGenres. There is no ORDER
                        // BY, so the order the server returns decides which genres become the
                        // first four defaults.
                        sqlCommand1.CommandText = "SELECT DISTINCT [GenreName] FROM [GenrePlayLibrary]";
                        using (SqlDataReader dr = sqlCommand1.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // GetString throws on a NULL GenreName, which would end the whole
                                // upgrade in the catch before anything is inserted.
                                genres.Add(dr.GetString(0));
                            }
                        }

                        // first four genres caps the available genres
                        int index = 0;
                        bool defaultGenre = false;
                        string defaultGenreString = "";
                        // Example: for genres A, B, C, D and E, the first four are inserted with
                        // DefaultGenre true and E with false, and defaultGenreString becomes
                        // "A,B,C,D,". With fewer than four genres, all of them are defaults. With
                        // none, the string stays empty and every unit gets "".
                        foreach (string genre in genres)
                        {
                            // This is reset on every pass so that genres after the fourth are
                            // stored as false rather than keeping the previous true.
                            defaultGenre = false;
                            if (index < 4)
                            {
                                defaultGenre = true;
                                defaultGenreString += genre + ",";
                            }

                            // insert into GenrePlayGenres
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO [GenrePlayGenres] VALUES (@genre, @default)";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@genre", genre));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@default", defaultGenre));
                            ENQ();

                            index++;
                        }
                        // This removes only the trailing separator, so "A,B,C,D," becomes
                        // "A,B,C,D".
                        defaultGenreString = defaultGenreString.TrimEnd(new char[] { ',' });

                        // get all units
                        sqlCommand1.CommandText = "SELECT [SerialNo], [SelectedGenre] FROM [Unit] WHERE [SelectedGenre] != ''";
                        // This reader stays open on sqlConnection1 while ENQ runs inserts through
                        // TALVONIAStudioDatabaseSqlCommand. That command is separate from
                        // sqlCommand1, so the open reader does not block it on this connection.
                        using (SqlDataReader dr = sqlCommand1.ExecuteReader())
                        {
                            // The WHERE clause skips units whose SelectedGenre is empty, and units
                            // where it is NULL, since != against NULL is never true. Neither kind
                            // gets a GenrePlayUnit row.
                            while (dr.Read())
                            {
                                // insert into genrePlayUnit
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                // The VALUES are positional and follow the column order of the
                                // CREATE above. Every copied unit gets the same enabled list, with
                                // ForceSelectedChange and FirstLoad both set to 1.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO [GenrePlayUnit] VALUES (@serial, @selectedGenre, @enabledGenres, 1, 1)";
                                // Column 0 is SerialNo and column 1 is SelectedGenre, matching the
                                // order in the SELECT text.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@serial", dr.GetString(0).ToString()));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@selectedGenre", dr.GetString(1).ToString()));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@enabledGenres", defaultGenreString));
                                ENQ();
                            }
                        }
                    }
                }

                // remove value from Unit, LoadUnit, ConnectBackUnit
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Unit] DROP [SelectedGenre]";
                // The drops run only after the copy has finished. Each drop is inside the same
                // try, so a failure here leaves the later tables' columns in place.
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [LoadUnit] DROP [SelectedGenre]";
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [ConnectBackUnit] DROP [SelectedGenre]";
                ENQ();

            }
            catch (Exception ex)
            {
                // this shouldnt happen---
                InsertLog("gen", ex.ToString());
            }
        }

        /// <summary>
        /// Creates ErrorLogging with Occurred defaulting to GETDATE(), so a row can be inserted
        /// with only Stack and still get the server time. If the table already exists, the CREATE
        /// fails and is only logged.
        /// </summary>
        public void DBUpdate117()
        {
            // create new tables
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [ErrorLogging] ([Occurred] DATETIME NOT NULL DEFAULT(GETDATE()), [Stack] varchar(MAX))";
                ENQ();
            }
            catch (Exception ex)
            {
                // this shouldnt happen---
                InsertLog("gen", ex.ToString());
            }
        }

        /// <summary>
        /// The LastLogsArchive column is added before SaveLastLogsArchiveDate is called. If the
        /// ALTER fails, for example because the column exists, the save is skipped because both sit
        /// in one try.
        /// </summary>
        public void DBUpdate118()
        {
            // move logging To SQL
            try
            {
                //add archive date column to Globals
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Globals] ADD [LastLogsArchive] datetime";
                ENQ();

                //add logging date to Globals
                SaveLastLogsArchiveDate();
            }
            catch (Exception e)
            {
                // this shouldnt happen---
                InsertLog("gen", e.ToString());
            }
        }

        /// <summary>
        /// Rebuilds ErrorLogging so that it has a Type column. Dropping the table discards every
        /// row already logged. If the table does not exist, the DROP throws and the CREATE is
        /// skipped, leaving no ErrorLogging table.
        /// </summary>
        public void DBUpdate119()
        {
            // drop ErrorLogging table
            try
            {
                //drop table
                TALVONIAStudioDatabaseSqlCommand.CommandText = "DROP TABLE [ErrorLogging]";
                ENQ();

                // create new tables with error type
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [ErrorLogging] ([Occurred] DATETIME NOT NULL DEFAULT(GETDATE()), [Type] varchar(64), [Stack] varchar(MAX))";
                ENQ();
            }
            catch (Exception e)
            {
                // this shouldnt happen---
                InsertLog("gen", e.ToString());
            }
        }

        /// <summary>
        /// Creates PlayLog and imports the log files found under AppDIR\Logging, then deletes that
        /// folder. The delete comes last, so any earlier exception (a missing Logging folder, an
        /// unreadable file, or PlayLog already existing) keeps the files on disk. Files already
        /// imported before a failure stay in the table.
        /// </summary>
        public void DBUpdate115()
        {
            // initialize log table
            try
            {
                // create play log table
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [PlayLog] ([Serial] varchar(8), [Slot] int, [FileID] varchar(8), [Channel] varchar(1), [Type] varchar(8), [DateTimePlayed] datetime, [FilePath] varchar(max))";
                ENQ();

                // insert all of the logs into the database
                string[] subDirectories = System.IO.Directory.GetDirectories(logclass.AppDIR + "\\Logging");
                // Only subfolders are scanned. Files placed directly in Logging are not imported
                // but are still removed by the recursive delete.
                foreach (string directory in subDirectories)
                {
                    // GetFiles lists only the files directly inside the subfolder. Anything nested
                    // deeper is not imported, but it is deleted along with the folder.
                    string[] subOfFiles = System.IO.Directory.GetFiles(directory);
                    foreach (string subFile in subOfFiles)
                    {
                        // each subfolder is named after the unit's serial
                        PlayLogViewer.DatabaseMethods.WriteLinesToPlayLog(System.IO.File.ReadAllLines(subFile), System.IO.Path.GetFileName(directory));
                    }
                }

                // delete directory
                System.IO.Directory.Delete(logclass.AppDIR + "\\Logging", true);
            }
            catch (Exception e)
            {
                // this shouldnt happen---
                InsertLog("gen", e.ToString());
            }
        }

        /// <summary>
        /// Adds three ExtraInfo columns to both schedule tables on a dedicated connection. There is
        /// no try here, so the first failing ALTER, such as a column that already exists, throws to
        /// the caller and skips the remaining ones. NOT NULL with DEFAULT '' fills existing rows
        /// with an empty string.
        /// </summary>
        static void DBUpdate110()
        {
            using (SqlConnection sqlConnection1 = new SqlConnection())
            {
                sqlConnection1.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(null);
                sqlConnection1.Open();

                using (SqlCommand sqlCommand1 = new SqlCommand())
                {
                    sqlCommand1.Connection = sqlConnection1;
                    sqlCommand1.CommandTimeout = 300;

                    sqlCommand1.CommandText = "ALTER TABLE [ConnectBackSchedule] ADD [ExtraInfo1] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();

                    sqlCommand1.CommandText = "ALTER TABLE [ConnectBackSchedule] ADD [ExtraInfo2] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();

                    sqlCommand1.CommandText = "ALTER TABLE [ConnectBackSchedule] ADD [ExtraInfo3] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();

                    sqlCommand1.CommandText = "ALTER TABLE [LoadSchedule] ADD [ExtraInfo1] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();

                    sqlCommand1.CommandText = "ALTER TABLE [LoadSchedule] ADD [ExtraInfo2] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();

                    sqlCommand1.CommandText = "ALTER TABLE [LoadSchedule] ADD [ExtraInfo3] varchar(25) NOT NULL DEFAULT ''";
                    sqlCommand1.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Nearly every statement here has its own try, so one that fails because its change is
        /// already in place is logged and the rest still run. The method can therefore be run
        /// against a partly upgraded database. sf is only used to show the step caption with
        /// max_steps.
        /// </summary>
        public void DBUpdate62(ref StatusForm sf, int max_steps)
        {

            try
            {
            // This widening runs before the CREATE TABLE iStream further down. On a database
            // without iStream it fails and is logged, and the later CREATE then makes the table
            // with varchar(256) already.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iStream ALTER COLUMN Stream varchar(256)";
            ENQ();
            }
            catch(Exception bb)
            {
            InsertLog("gen", bb.ToString());
            }
            try
            {
            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN State varchar(3)";
            ENQ();
            }
            catch(Exception bb)
            {
            InsertLog("gen", bb.ToString());
            }

            // The loop applies the same ten columns to Unit, LoadUnit and ConnectBackUnit (a = 0,
            // 1, 2).
            for(int a=0;a<3;a++)
            {
            string table="Unit";
            if(a==0)
                table = "Unit";
            if(a==1)
                table = "LoadUnit";
            if(a==2)
                table = "ConnectBackUnit";

            // All ten ALTERs for one table share a try. If IPMODE already exists, the other nine
            // are skipped for that table, but the loop still moves on to the next table.
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add IPMODE int NOT NULL DEFAULT(0)";
                ENQ();
                // DEFAULT(0) on a varchar column stores the text '0' in existing rows, not an
                // empty string.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add SUBNET varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add GATEWAY varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add DNSMODE int NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add DNS1 varchar(16) NOT NULL DEFAULT(0)";
                ENQ(); 
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add DNS2 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add CBMODE1 int NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add CBURL1 varchar(64) NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add CBMODE2 int NOT NULL DEFAULT(0)";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE "+table+" add CBURL2 varchar(64) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }
            }


            try
            {
                // Proxy is keyed by SerialNo and ScheduleID, and both ScheduleID and Active
                // default to 0.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE Proxy (SerialNo varchar(32),Type varchar(32),ScheduleID int NOT NULL DEFAULT(0),Active int NOT NULL DEFAULT(0),Server varchar(128),Port varchar(16),UserName varchar(128),Password varchar(128))";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE UnitExtended (SerialNo varchar(32) NOT NULL DEFAULT(0),Version varchar(32) NOT NULL DEFAULT(0),)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                // If iStream already exists, this CREATE fails and is logged, and the ALTER at the
                // top of the method has widened Stream instead.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE iStream (SerialNo varchar(32),Stream varchar(256),Channel int,Type varchar(32),ScheduleID int NOT NULL DEFAULT(0))";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }
            
            try
            {
                // LoadSchedule gets UnitID and HostID in separate tries, so an existing UnitID
                // does not stop HostID from being added.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadSchedule add UnitID varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadSchedule add HostID varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE iLinkFirmware (UnitID varchar(32),Firmware varchar(256),State int)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
            }

            try
            {
                // The next twelve blocks add the same four columns (LCD1, LCD2, LCDMODE, LOCKMODE)
                // to Unit, ConnectBackUnit and LoadUnit, one statement per try, so a column that
                // already exists blocks only itself.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit add LCD1 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit add LCD2 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit add LCDMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit add LOCKMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit add LCD1 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit add LCD2 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit add LCDMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit add LOCKMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit add LCD1 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit add LCD2 varchar(16) NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit add LCDMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit add LOCKMODE int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }


            try
            {
                // Console.Write writes no line break, so this caption runs straight into the next
                // console output.
                Console.Write("increasing ilink group name");
                // Widens Customer.GroupName to 64 characters. Existing values are kept, because
                // they can only be shorter than the new limit.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN GroupName varchar(64)";
                ENQ();
            }
            catch (Exception bb)
            {
                InsertLog("gen", bb.ToString());
                Console.WriteLine(bb.Message.ToString());
            }

//create user web tables
sf.setit("Creating User WebAccess Tables",max_steps);

// Both iLinkUser tables are dropped before InsertiLinkUserTable is called. On a database without
// them, each DROP fails and is only logged.
try
{
TALVONIAStudioDatabaseSqlCommand.CommandText = "DROP TABLE iLinkUserMessage";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
TALVONIAStudioDatabaseSqlCommand.CommandText = "DROP TABLE iLinkUserSchedule";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

// This call is outside any try here, so anything it throws leaves DBUpdate62 and skips every later
// step.
InsertiLinkUserTable();

try
{
// The CREATE already includes Channel. The ALTER that follows is for a UserPlayList table that
// existed without it, and on a new table it fails as a duplicate column and is logged.
TALVONIAStudioDatabaseSqlCommand.CommandText="CREATE TABLE UserPlayList (UnitID varchar(32),PlayListNumber int,PlayListName varchar(32),PlayListType int,Entries int,Channel int)";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
TALVONIAStudioDatabaseSqlCommand.CommandText="ALTER TABLE UserPlayList add Channel int";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
// Builds the column list in steps: the loop runs i from 0 to 98 and appends PlaySlot1 to
// PlaySlot99. i is then 99, so the next line adds PlaySlot100, and Channel closes the list. The
// table ends up with 100 smallint slots plus UnitID, PlayListNumber and Channel.
TALVONIAStudioDatabaseSqlCommand.CommandText="CREATE TABLE UserPlayListTable (UnitID varchar(32),PlayListNumber int,";
int i=0;
for(i=0;i<99;i++)
{
TALVONIAStudioDatabaseSqlCommand.CommandText=TALVONIAStudioDatabaseSqlCommand.CommandText+"PlaySlot"+Convert.ToString(i+1)+" smallint,";
}
TALVONIAStudioDatabaseSqlCommand.CommandText=TALVONIAStudioDatabaseSqlCommand.CommandText+"PlaySlot"+Convert.ToString(i+1)+" smallint,";
TALVONIAStudioDatabaseSqlCommand.CommandText=TALVONIAStudioDatabaseSqlCommand.CommandText+"Channel int)";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
// As with UserPlayList, this adds Channel only to a UserPlayListTable created without it, and
// otherwise fails and is logged.
TALVONIAStudioDatabaseSqlCommand.CommandText="ALTER TABLE UserPlayListTable add Channel int";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
// UserSchedule stores start and stop times as separate smallint parts (month, day, year, hour,
// minutes, seconds) instead of datetime columns.
TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE UserSchedule (UnitID varchar(32),PlayScheduleNumber tinyint,Type tinyint,DayOfWeek tinyint,DayOfMonth tinyint,StartMonth smallint,StartDay smallint,StartYear smallint,StartHour smallint,StartMinutes smallint,StartSeconds smallint,StopMonth smallint,StopDay smallint,StopYear smallint,StopHour smallint,StopMinutes smallint,StopSeconds smallint,Repeat bit,RepeatCount smallint,Interval int,Action int,Channel int)";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}
try
{
// Same pattern as the other Channel ALTERs: it only succeeds where UserSchedule already existed
// without Channel.
TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE UserSchedule add Channel int";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}


try
{
// UserLibrary has no Channel follow-up, so an existing table keeps its current columns and this
// CREATE is only logged.
TALVONIAStudioDatabaseSqlCommand.CommandText="CREATE TABLE UserLibrary (UnitID varchar(32),FileNumber smallint,FileID varchar(8),FileName varchar (64),FilePath varchar (255),FileSize bigint,ForceReload bit,MAGIC varchar (64),Genre varchar (32),Keep bit)";
ENQ();
}
catch(Exception bb)
{
InsertLog("gen",bb.ToString());
Console.WriteLine(bb.Message.ToString());
}

try
{
Console.Write("adding contact title");
// The default constraint is named XFW, and WITH VALUES fills every existing Unit row with ''. On a
// second run the column already exists, so the ALTER fails and is logged.
TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit add UpdateFirmwareFile varchar(256) NOT NULL CONSTRAINT XFW DEFAULT '' WITH VALUES";
ENQ();
}
catch (Exception bb)
{
InsertLog("gen", bb.ToString());
Console.WriteLine(bb.Message.ToString());
}
        }
    }
}
