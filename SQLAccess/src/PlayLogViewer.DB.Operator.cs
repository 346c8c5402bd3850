/*
 * Runs two database upgrade steps through one shared command object,
 * TALVONIAStudioDatabaseSqlCommand. Each statement is prepared by overwriting CommandText and,
 * where needed, Parameters, then handed to ENQ, so every statement must be fully set up before
 * that call. DBUpdate45 first reads six playlist header tables. It collects the rows whose Type
 * and Entries are both zero, then issues deletes against four numbered detail tables per collected
 * playlist, and reports totals on the console and in a message box. DBUpdate44 applies a long
 * sequence of ALTER TABLE and CREATE TABLE statements, most wrapped in their own try blocks, so
 * one failing statement is logged through InsertLog and the rest still run. Both methods push
 * status text and max_steps into sf.setit between stages.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Makes six passes, one per header table, and each pass works in two phases. First it
        /// reads all rows and remembers the empty ones; then, after the reader is closed, it
        /// deletes their detail rows. The counters playlist_guard and entry_guard accumulate across
        /// all six passes and feed the final report.
        /// </summary>
        public void DBUpdate45(ref BrinoFen.StatusForm sf, int max_steps)
        {
            // These four locals are reused by both phases. The read phase fills them from the
            // reader, and the delete phase reloads PlayListID and PlayListNumber from the kill
            // lists before binding parameters.
            int PlayListID = 0;
            int PlayListNumber = 0;
            int Type = 0;
            int Entries = 0;
            // kill_list and kill_list_sub are parallel lists, so index i in both refers to the
            // same header row. The deletes depend on adding to them in lockstep, as done together
            // in the read loop.
            ArrayList kill_list = new ArrayList();
            ArrayList kill_list_sub = new ArrayList();
            int counter;
            int counter_inner;
            // long totals summed over all passes. playlist_guard counts matched header rows, and
            // entry_guard is derived from that count rather than from rows actually deleted.
            long playlist_guard = 0;
            long entry_guard = 0;

            // counter picks the table family: 0 and 1 are ChannelA/ChannelB, 2 and 3 are the Load
            // tables, and 4 and 5 are the ConnectBack tables. The same value selects the status
            // text, the SELECT and the delete block below.
            for (counter = 0; counter < 6; counter++)
            {
                if (counter == 0) sf.setit("Indexing Unused ChannelA Playlist Tables", max_steps);
                if (counter == 1) sf.setit("Indexing Unused ChannelB Playlist Tables", max_steps);
                if (counter == 2) sf.setit("Indexing Unused ChannelB Playlist Tables(Loads)", max_steps);
                if (counter == 3) sf.setit("Indexing Unused ChannelB Playlist Tables(Loads)", max_steps);
                if (counter == 4) sf.setit("Indexing Unused ChannelB Playlist Tables(ConnectBacks)", max_steps);
                if (counter == 5) sf.setit("Indexing Unused ChannelB Playlist Tables(ConnectBacks)", max_steps);
                // Clearing at the top of every pass keeps IDs found in one table from being
                // deleted from another table family. This also covers a pass that failed part way
                // through.
                kill_list.Clear();
                kill_list_sub.Clear();
                try
                {
                    // Exactly one of these six assignments matches each counter value. Each SELECT
                    // returns the key, PlayListNumber, Type and Entries in that column order,
                    // which the reader below reads by position.
                    if (counter == 0) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayListID,PlayListNumber,Type,Entries FROM ChannelAPlayList";
                    if (counter == 1) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayListID,PlayListNumber,Type,Entries FROM ChannelBPlayList";

                    if (counter == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadPlayListID,PlayListNumber,Type,Entries FROM LoadChannelAPlayList";
                    if (counter == 3) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadPlayListID,PlayListNumber,Type,Entries FROM LoadChannelBPlayList";

                    if (counter == 4) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackPlayListID,PlayListNumber,Type,Entries FROM ConnectBackChannelAPlayList";
                    if (counter == 5) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackPlayListID,PlayListNumber,Type,Entries FROM ConnectBackChannelBPlayList";

                    // Drops the two parameters left over from the previous pass's deletes before
                    // the plain SELECT runs.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // The typed getters fix the expected column types: int for the key,
                        // tinyint for PlayListNumber and Type, and smallint for Entries. A
                        // different column type throws, which ends this pass in the catch below.
                        PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        PlayListNumber = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                        Type = TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                        Entries = TALVONIAStudioDatabaseSqlDataReader.GetInt16(3);
                        // Only header rows with both Type 0 and Entries 0 are queued. For example,
                        // a row with Type 0 and Entries 3 is kept.
                        if (Type == 0 && Entries == 0)
                        {
                            kill_list.Add(PlayListID);
                            kill_list_sub.Add(PlayListNumber);
                        }
                    }
                    // The reader is closed before any DELETE runs on the same command, because a
                    // SqlConnection without multiple active result sets allows only one open
                    // reader. That is also why the IDs are collected first.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // Example: if ChannelA yields 4 empty playlists and ChannelB yields 2,
                    // playlist_guard reaches 6 after the second pass.
                    playlist_guard = playlist_guard + kill_list.Count;
                    if (counter == 0)
                    {
                        // Each queued playlist gets four deletes, one per numbered detail table
                        // ChannelAPlayList1 to ChannelAPlayList4. Each delete matches on both the
                        // ID and the PlayListNumber.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            // Progress is reported as index out of total, so the first item shows
                            // 0 of kill_list.Count.
                            sf.setit("Revoking ChannelA Entries", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList1 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            // Parameters are cleared and rebound once per playlist. The three
                            // later deletes change only CommandText and reuse the same @PlayListID
                            // and @PlayListNumber values.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // The lists hold boxed values, so they are converted back to int.
                            // PlayListNumber came from a byte, so it always fits.
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList2 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList3 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList4 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            // entry_guard is a fixed 1000 per queued playlist, not a count of
                            // deleted rows. For example, 3 empty ChannelA playlists add 3000
                            // whatever the four deletes actually removed.
                            entry_guard = entry_guard + 1000;
                        }
                    }
                    if (counter == 1)
                    {
                        // This block is the same as the ChannelA block, but aimed at the
                        // ChannelBPlayList1 to ChannelBPlayList4 detail tables.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            sf.setit("Revoking ChannelB Entries", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList1 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList2 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList3 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList4 where PlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            entry_guard = entry_guard + 1000;
                        }
                    }
                    if (counter == 2)
                    {
                        // Load detail tables key on LoadPlayListID. The parameter is still named
                        // @PlayListID, so the binding code stays identical to the channel blocks.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            sf.setit("Revoking ChannelA Entries(Loads)", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList1 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList2 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList3 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList4 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            entry_guard = entry_guard + 1000;
                        }
                    }
                    if (counter == 3)
                    {
                        // This block mirrors the Load ChannelA block for LoadChannelBPlayList1 to
                        // LoadChannelBPlayList4.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            sf.setit("Revoking ChannelB Entries(Loads)", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList1 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList2 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList3 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList4 where LoadPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            entry_guard = entry_guard + 1000;
                        }
                    }
                    if (counter == 4)
                    {
                        // ConnectBack detail tables key on ConnectBackPlayListID, again bound
                        // through the shared @PlayListID parameter name.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            sf.setit("Revoking ChannelA Entries(ConnectBacks)", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelAPlayList1 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelAPlayList2 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelAPlayList3 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelAPlayList4 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            entry_guard = entry_guard + 1000;
                        }
                    }
                    if (counter == 5)
                    {
                        // This block mirrors the ConnectBack ChannelA block for
                        // ConnectBackChannelBPlayList1 to ConnectBackChannelBPlayList4.
                        for (counter_inner = 0; counter_inner < kill_list.Count; counter_inner++)
                        {
                            sf.setit("Revoking ChannelB Entries(ConnectBacks)", counter_inner, kill_list.Count);
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelBPlayList1 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            PlayListID = Convert.ToInt32(kill_list[counter_inner]);
                            PlayListNumber = Convert.ToInt32(kill_list_sub[counter_inner]);
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", PlayListNumber));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelBPlayList2 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelBPlayList3 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackChannelBPlayList4 where ConnectBackPlayListID = @PlayListID and PlayListNumber = @PlayListNumber";
                            ENQ();
                            entry_guard = entry_guard + 1000;
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any failure, whether in the read or in a delete, ends only the current pass.
                    // It is logged under "gen" and the outer loop moves on to the next table
                    // family.
                    InsertLog("gen", err.ToString());
                    Console.WriteLine(err.Message);
                }
            }
            // The console lines and the dialog below both print the cumulative totals from all six
            // passes.
            Console.WriteLine("Located " + Convert.ToString(playlist_guard) + " Unused playlists....");
            Console.WriteLine("Located " + Convert.ToString(entry_guard) + " Unused playlists entires....");
            string message_box_text = "Removed " + Convert.ToString(playlist_guard) + " Empty Playlists\r\n";
            message_box_text = message_box_text + "And an associated " + Convert.ToString(entry_guard) + " Inactive Playlist Entries\r\n";
            // MessageBox.Show is modal, so the method waits here until the user closes the report.
            // Only then is the next status set.
            System.Windows.Forms.MessageBox.Show(message_box_text, "Indexing Report");
            // Sets the label for the stage that follows this method, using the same max_steps
            // value.
            sf.setit("Trimming Libraries", max_steps);
        }


        /// <summary>
        /// Applies a batch of schema changes. Most statements sit in their own try/catch, so an
        /// already applied change, such as an existing column, is logged and skipped rather than
        /// stopping the upgrade. The method returns nothing and signals failures only through
        /// InsertLog and the console.
        /// </summary>
        public void DBUpdate44(ref BrinoFen.StatusForm sf, int max_steps)
        {
            // All three FileType drops share one try block. If the first ALTER fails, for example
            // because the column is already gone, the other two tables are not altered in this
            // call.
            try
            {
                Console.Write("Remove filetypes");
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Library DROP COLUMN FileType";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackLibrary DROP COLUMN FileType";
                ENQ();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadLibrary DROP COLUMN FileType";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            // This status update sits outside any try block, so it runs whether or not the drops
            // succeeded.
            sf.setit("Updating email address fields", max_steps);
            try
            {
                Console.Write("increasing contact email address sizes");
                // Widening a varchar column keeps the existing data, since every stored value
                // already fits the larger size.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN ContactEmail varchar(512)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                Console.Write("increasing email message size");
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN EmailMessage varchar(1024)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                Console.Write("adding contact title");
                // NOT NULL with a named default constraint X1 and WITH VALUES fills every existing
                // Customer row with an empty string. Without a default, adding a NOT NULL column
                // to a table that has rows would fail.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer add ContactTitle varchar(64) NOT NULL CONSTRAINT X1 DEFAULT '' WITH VALUES";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }


            sf.setit("Adding ForceReload capability", max_steps);
            try
            {
                Console.Write("adding force reload to library");
                // The default of 0 is what lets this NOT NULL bit column be added to a table that
                // already holds rows. Existing rows read as 0.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Library add ForceReload bit NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                Console.Write("adding force reload to loadlibrary");
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadLibrary add ForceReload bit NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                Console.Write("adding force reload to ConnectBacklibrary");
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackLibrary add ForceReload bit NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }



            try
            {
                // Genre is added as nullable with no default, so existing rows in each library
                // table hold NULL until written.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Library add Genre varchar(32)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadLibrary add Genre varchar(32)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackLibrary add Genre varchar(32)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE UserLibrary add Genre varchar(32)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }


            sf.setit("Updating Customer Tables", max_steps);

            try
            {
                // Zip and ContactPhone are each altered in a separate try, so a failure on one
                // does not block the other.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN Zip varchar(32)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }


            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Customer ALTER COLUMN ContactPhone varchar(64)";
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }

            sf.setit("Creating General Notes Table", max_steps);
            // The statement text is built before the try, so only execution is guarded. A failure
            // such as the table already existing is logged and the method continues to the TELink
            // stage.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE GeneralNotes (IDCode varchar(32)," +
            "Number smallint," +
            "DateTime datetime," +
            "Field1 varchar(32)," +
            "Field2 varchar(256)," +
            ")";
            try
            {
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }



            sf.setit("Creating TELink Tables", max_steps);
            // This creates the TeLink700 table keyed on UnitID, with file slots 1 and 2 defined
            // inline. TimeZone is NOT NULL with a default of 9999, so inserts that omit it still
            // succeed.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE TeLink700 (" +
            "UnitID varchar(32),"+
            "TelephoneNo varchar(32)," +
            "CallOnScheduleEnabled  bit," +
            "CallOnDemandEnabled  bit," +
            "FaxShareEnabled  bit," +
            "NightAnswerEnabled bit," +
            "CallOnSchedule bit," +
            "CallOnDemand bit," +
            "LocalVolume int," +
            "AudioVolume int," +
            "AnswerMode int," +
            "SuperG3Fax bit," +
            "SampleRate int," +
            "AnswerOnRing int," +
            "NumberOfMessages int ," +
            "CallBackDate smalldatetime," +
            "CallBackTime smalldatetime," +
            "CallBackRetries int,"+
            "CallBackNumber varchar(32)," +
            "NightAnswerMode int," +
            "NightMessageLength int," +
            "NightAudioVolume int," +
            "NightAnswerOnRing int," +
            "NightAnswerCallCount int," +
            "NightAnswerScheduleSundayOff smalldatetime," +
            "NightAnswerScheduleSundayOn smalldatetime," +
            "NightAnswerScheduleMondayOff smalldatetime," +
            "NightAnswerScheduleMondayOn smalldatetime," +
            "NightAnswerScheduleTuesdayOff smalldatetime," +
            "NightAnswerScheduleTuesdayOn smalldatetime," +
            "NightAnswerScheduleWednesdayOff smalldatetime," +
            "NightAnswerScheduleWednesdayOn smalldatetime," +
            "NightAnswerScheduleThursdayOff smalldatetime," +
            "NightAnswerScheduleThursdayOn smalldatetime," +
            "NightAnswerScheduleFridayOff smalldatetime," +
            "NightAnswerScheduleFridayOn smalldatetime," +
            "NightAnswerScheduleSaturdayOff smalldatetime," +
            "NightAnswerScheduleSaturdayOn smalldatetime," +
            "File1 varchar(32)," +
            "File1Path varchar(255)," +
            "File1Len int," +
            "File2 varchar(32)," +
            "File2Path varchar(255)," +
            "File2Len int," +
            "RecordType int," +
            "LoadScheduleID int," +
            "LoadPriority int," +
            "GroupName varchar(255)," +
            "TimeZone int NOT NULL DEFAULT(9999)," +
            "PRIMARY KEY (UnitID)," +
            ")";
            // If TeLink700 already exists, the CREATE fails here and is logged. The ALTERs that
            // follow still run against the existing table.
            try
            {
                ENQ();
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
            }
            // The outer try around the rest of the method only reaches InsertLog, not the console.
            // It catches anything thrown outside the inner try blocks.
            try
            {
                // Adds file slots 3 to 17, each as three columns: name, path and length. That is
                // 15 slots and 45 columns, continuing the File1 and File2 columns from the CREATE.
                int i = 3;
                while (i <= 17)
                {
                    try
                    {
                        // Example: with i = 3 the three statements add File3 varchar(32),
                        // File3Path varchar(255) and File3Len int. Each is tried separately, so
                        // existing columns are skipped one by one.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add File" + System.Convert.ToString(i) + " varchar(32)";
                        ENQ();
                    }
                    catch (Exception ex)
                    {
                        InsertLog("gen", ex.ToString());
                        Console.WriteLine(ex.Message);
                    }
                    try
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add File" + System.Convert.ToString(i) + "Path varchar(255)";
                        ENQ();
                    }
                    catch (Exception ex)
                    {
                        InsertLog("gen", ex.ToString());
                        Console.WriteLine(ex.Message);
                    }
                    try
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add File" + System.Convert.ToString(i) + "Len int";
                        ENQ();
                    }
                    catch (Exception ex)
                    {
                        InsertLog("gen", ex.ToString());
                        Console.WriteLine(ex.Message);
                    }
                    i++;


                }
                try
                {
                    // MessageInterval, Ping and ForceLoad are NOT NULL integers defaulting to 0.
                    // They are added one per try so each can fail on its own.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add MessageInterval int NOT NULL DEFAULT(0)";
                    ENQ();
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add Ping int NOT NULL DEFAULT(0)";
                    ENQ();
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add ForceLoad int NOT NULL DEFAULT(0)";
                    ENQ();
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    Console.WriteLine(ex.Message);
                }
                try
                {
                    // Eleven columns, i from 0 to 10, are added in one loop inside a single try.
                    // Unlike the file slot loop, the first failure, such as GreetingType already
                    // existing, skips every later column in this list.
                    i = 0;
                    while (i <= 10)
                    {
                        if (i == 0) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add GreetingType int NOT NULL DEFAULT(0)";
                        if (i == 1) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add TotalTime int NOT NULL DEFAULT(0)";
                        if (i == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add DayTransferOption int NOT NULL DEFAULT(0)";
                        if (i == 3) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add DayRepeats int NOT NULL DEFAULT(0)";
                        if (i == 4) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add DayBarge int NOT NULL DEFAULT(0)";
                        if (i == 5) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add DayTransferWait int NOT NULL DEFAULT(0)";
                        if (i == 6) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add NightTransferOption int NOT NULL DEFAULT(0)";
                        if (i == 7) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add NightRepeats int NOT NULL DEFAULT(0)";
                        if (i == 8) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add NightBarge int NOT NULL DEFAULT(0)";
                        if (i == 9) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add NightTransferWait int NOT NULL DEFAULT(0)";
                        if (i == 10) TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE TeLink700 add BypassAnswerOnRing int NOT NULL DEFAULT(0)";
                        // Exactly one of the if lines above sets CommandText for each i, so each
                        // pass executes a different ALTER.
                        ENQ();
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    // TriggerLibrary is created with no primary key and all columns nullable. A
                    // rerun fails on the existing table and is only logged.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE TriggerLibrary (SerialNo varchar(32),Type int,FileNumber int,FileID varchar(8),FileName varchar(64),FilePath varchar(255),FileSize bigint,ForceReload int,RecordID int)";
                    ENQ();
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception ex2)
            {
                // This outer handler only logs. Unlike the inner catches, it writes nothing to the
                // console.
                InsertLog("gen", ex2.ToString());
            }
        }
    }
}
