/*
 * Saves everything held for one remote unit and runs small standalone queries against the studio
 * database. SaveUnit works through the instance's shared command object and the enqFailed flag: it
 * opens a transaction, clears each of the unit's tables and writes them again from
 * Global.RemoteApp, then commits or rolls back depending on that flag. The static helpers do not
 * share that state. Each one builds its own connection from
 * TALVONIAStudioRegistry.MakeConnectionString, uses a 300-second command timeout, and disposes
 * both connection and command when it returns. They append activity rows, find the unit behind a
 * schedule number, keep the last archive date in Globals, and hand out counters kept in Globals.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Rewrites everything stored for Global.RemoteApp.TargetUnit: library, both channels'
        /// playlists and schedules, then the iLinkUsers settings row, in one transaction. Returns true
        /// when every write went through; a failed write (logged by ENQ) is rolled back and gives
        /// false, and any exception is rolled back, logged, shown and gives false.
        /// </summary>
        public bool SaveUnit(TALVONIAStudioGlobal Global)
        {
            // HashHolder holds the value bound to the Magic column of each library row;
            // PreviousHash starts empty and is only compared against.
            string HashHolder = "";
            string PreviousHash = "";

            try
            {
                // Every command below goes out on the same connection, so the transaction begun
                // next covers every delete, insert and update up to the final COMMIT or ROLLBACK.
                Connect();

                int i;
                CloseTheReader();

                // A write that fails undoes the deletes and writes before it, so the unit keeps
                // what it had.
                enqFailed = false;
                // The transaction is opened with plain T-SQL text rather than a SqlTransaction
                // object. It therefore lives on the server session, and the following commands
                // join it without being enlisted one by one.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "BEGIN TRANSACTION";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                ENQ();

                // The unit's whole library is deleted and then rebuilt from the array, so entries
                // missing from UserLibrary disappear. An empty array leaves the unit with no
                // library rows at all.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UserLibrary Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                ENQ();

                // Each array entry becomes at most one row. Replace is set to false at the top of
                // every pass, so the INSERT branch is the one taken.
                for (i = 0; i < Global.RemoteApp.UserLibrary.Length; ++i)
                {
                    bool Replace = false;
                    if (!Replace)
                    {
                        HashHolder = "NONE";
                        HashHolder = "UPDATED";
                        // An entry with a null or empty FileID writes no row and is skipped
                        // silently. The row's FileNumber comes from the entry itself, not from its
                        // position i in the array.
                        if ((Global.RemoteApp.UserLibrary[i].FileID != null) && (Global.RemoteApp.UserLibrary[i].FileID.Length > 0))
                        {
                            // VALUES has no column list, so the ten names must follow the table's
                            // column order. The parameters bind by name, which is why adding @Keep
                            // before @Magic does no harm.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UserLibrary VALUES (@UnitID,@FileNumber,@FileID,@FileName,@FilePath,@FileSize,@ForceReload,@Magic,@Genre,@Keep)";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.RemoteApp.UserLibrary[i].FileNumber));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.RemoteApp.UserLibrary[i].FileID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.RemoteApp.UserLibrary[i].FileName));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.RemoteApp.UserLibrary[i].FilePath));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.RemoteApp.UserLibrary[i].FileSize));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.RemoteApp.UserLibrary[i].ForceReload));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.RemoteApp.UserLibrary[i].Keep));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Magic", HashHolder));
                            // A SqlParameter whose Value is null is treated as not supplied and
                            // makes the command fail. So a missing Genre is replaced with
                            // "Unknown", and that replacement is written back into the caller's
                            // Global entry as well.
                            if (Global.RemoteApp.UserLibrary[i].Genre == null) Global.RemoteApp.UserLibrary[i].Genre = "Unknown";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.RemoteApp.UserLibrary[i].Genre));
                            ENQ();
                        }
                    }
                    else
                    {
                        bool MDFive = false;
                        if ((Global.RemoteApp.UserLibrary[i].FileID.Equals("----")) || (Global.RemoteApp.UserLibrary[i].FileID.Length == 0))
                        {
                            HashHolder = "----";
                            MDFive = true;
                        }
                        else
                        {
                            HashHolder = GetHash(Global.RemoteApp.UserLibrary[i].FilePath);
                        }

                        if ((HashHolder != PreviousHash) || MDFive)
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "Update UserLibrary SET FileID = @FileID, FileName = @FileName, FilePath = @FilePath, FileSize=@FileSize, ForceReload = @ForceReload, Magic = @Magic, Genre = @Genre, Keep = @Keep Where UnitID = @UnitID and FileNumber = @FileNumber";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", i));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.RemoteApp.UserLibrary[i].FileID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.RemoteApp.UserLibrary[i].FileName));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.RemoteApp.UserLibrary[i].FilePath));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.RemoteApp.UserLibrary[i].FileSize));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.RemoteApp.UserLibrary[i].ForceReload));
                            if (!MDFive) HashHolder = "UPDATED";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Magic", HashHolder));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.RemoteApp.UserLibrary[i].Genre));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.RemoteApp.UserLibrary[i].Keep));
                            ENQ();
                        }
                    }
                }

                // Playlist headers and their slot rows are both deleted for the unit, across both
                // channels, before any playlist is written back. Without this, a playlist dropped
                // in memory would stay in either table.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UserPlayList Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                ENQ();

                // Slot rows are cleared as well; otherwise re-inserting a playlist number could
                // collide with, or sit alongside, its old slot row.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UserPlayListTable Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                ENQ();

                // c is the channel index, 0 or 1, and is stored in the Channel column.
                // UserPlaylists must therefore hold at least two channel arrays, or indexing
                // throws and the catch block rolls back.
                for (int c = 0; c < 2; c++)
                {
                    for (i = 0; i < Global.RemoteApp.UserPlaylists[c].Length; ++i)
                    {
                        // A PlayListNumber of 0 marks an unused entry. Such entries, and entries
                        // without a PlaySlot array, produce neither a header row nor a slot row.
                        if (Global.RemoteApp.UserPlaylists[c][i].PlayListNumber == 0) continue;

                        if (Global.RemoteApp.UserPlaylists[c][i].PlaySlot == null) continue;

                        // One header row per playlist. Entries is cast to int before it is bound
                        // to @Entries.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UserPlayList VALUES (@UnitID,@PlayListNumber,@PlayListName,@PlayListType,@Entries,@Channel)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.RemoteApp.UserPlaylists[c][i].PlayListNumber));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.RemoteApp.UserPlaylists[c][i].PlayListName));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListType", Global.RemoteApp.UserPlaylists[c][i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (int)Global.RemoteApp.UserPlaylists[c][i].Entries));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", c));

                        ENQ();

                        // The slot-row statement is assembled piece by piece: the fixed opening
                        // here, one @PlaySlotN per slot with N counting from 1, then @Channel.
                        // With three slots, for example, it reads "INSERT INTO UserPlayListTable
                        // VALUES
                        // (@UnitID,@PlayListNumber,@PlaySlot1,@PlaySlot2,@PlaySlot3,@Channel)".
                        // Because there is no column list, PlaySlot.Length plus three has to match
                        // the table's column count.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UserPlayListTable VALUES (@UnitID,@PlayListNumber,";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.RemoteApp.UserPlaylists[c][i].PlayListNumber));

                        string FieldName;

                        for (int q = 0; q < Global.RemoteApp.UserPlaylists[c][i].PlaySlot.Length; q++)
                        {
                            // The parameter name and the text appended to the statement come from
                            // the same string, so each placeholder has exactly one parameter
                            // behind it.
                            FieldName = "@PlaySlot" + Convert.ToString(q + 1);
                            if ((q + 1) == Global.RemoteApp.UserPlaylists[c][i].PlaySlot.Length)
                                TALVONIAStudioDatabaseSqlCommand.CommandText += FieldName + ",";
                            else
                                TALVONIAStudioDatabaseSqlCommand.CommandText += FieldName + ",";
                            // Each slot value is bound as a short.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(FieldName, (short)Global.RemoteApp.UserPlaylists[c][i].PlaySlot[q]));
                        }
                        // The slot loop leaves a trailing comma after the last slot, and appending
                        // @Channel) closes the list onto it. This also produces a valid statement
                        // when PlaySlot is empty.
                        TALVONIAStudioDatabaseSqlCommand.CommandText += "@Channel)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", c));
                        ENQ();
                    }

                }

                // Schedules for both channels are cleared in one delete and rebuilt below, in the
                // same replace-all pattern as the library and playlists.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UserSchedule Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                ENQ();

                for (int c = 0; c < 2; c++)
                {
                    for (i = 0; i < Global.RemoteApp.UserSchedules[c].Length; ++i)
                    {
                        // A schedule entry whose Type is 0 is treated as unused and not written.
                        if (Global.RemoteApp.UserSchedules[c][i].Type == 0) continue;

                        // Twenty-two positional values, which must match the UserSchedule column
                        // order. Most fields are bound as short, Interval and Action as int, and
                        // StartYear, StopYear and Repeat in their own types; the remaining numbers
                        // come straight from the entry.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UserSchedule VALUES (@UnitID, @PlayScheduleNumber, @Type, @DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, @StartMinutes, @StartSeconds, @StopMonth, @StopDay, @StopYear, @StopHours, @StopMinutes, @StopSeconds, @Repeat, @RepeatCount, @Interval, @Action, @Channel)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.RemoteApp.UserSchedules[c][i].PlayScheduleNumber));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", (short)Global.RemoteApp.UserSchedules[c][i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", (short)Global.RemoteApp.UserSchedules[c][i].DayOfWeek));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", (short)Global.RemoteApp.UserSchedules[c][i].DayOfMonth));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMonth", (short)Global.RemoteApp.UserSchedules[c][i].StartMonth));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartDay", (short)Global.RemoteApp.UserSchedules[c][i].StartDay));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartYear", Global.RemoteApp.UserSchedules[c][i].StartYear));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", (short)Global.RemoteApp.UserSchedules[c][i].StartHours));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", (short)Global.RemoteApp.UserSchedules[c][i].StartMinutes));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartSeconds", (short)Global.RemoteApp.UserSchedules[c][i].StartSeconds));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMonth", (short)Global.RemoteApp.UserSchedules[c][i].StopMonth));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopDay", (short)Global.RemoteApp.UserSchedules[c][i].StopDay));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopYear", Global.RemoteApp.UserSchedules[c][i].StopYear));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", (short)Global.RemoteApp.UserSchedules[c][i].StopHours));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", (short)Global.RemoteApp.UserSchedules[c][i].StopMinutes));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopSeconds", (short)Global.RemoteApp.UserSchedules[c][i].StopSeconds));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", Global.RemoteApp.UserSchedules[c][i].Repeat));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", (short)Global.RemoteApp.UserSchedules[c][i].RepeatCount));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (int)Global.RemoteApp.UserSchedules[c][i].Interval));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (int)Global.RemoteApp.UserSchedules[c][i].Action));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", c));

                        ENQ();
                    }

                }

                bool NormalGroup = false;

                // logclass.IsTypeiLink decides how the iLinkUsers row is saved. Units it rejects
                // get their row deleted and rewritten with fixed values; units it accepts keep
                // their row and have only selected columns updated.
                if (!logclass.IsTypeiLink(Global.RemoteApp.TargetUnit)) NormalGroup = true;

                if (NormalGroup)
                {
                    logclass.FLELOG("WEB_APP_SET_ADMIN", "Group Normal Delete & Repalce of Unit " + Global.RemoteApp.TargetUnit);

                    // Deleting before inserting leaves exactly one iLinkUsers row for this unit,
                    // whatever was there before.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From iLinkUsers Where UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                    ENQ();

                    // In this rewritten row the unit ID serves as both UserID and UserGroup,
                    // UserPW is "----", UserType is 5 and Dirty is 255. The unsuffixed count
                    // columns take channel index 0 and the B columns take index 1.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iLinkUsers VALUES (@UserID,@UserPW,@UserType,@UnitID,@NumberOfSchedules,@NumberOfPlaylists,@UserGroup,@Dirty,@Message,@NumberOfSchedulesB,@NumberOfPlaylistsB,@BAudioVolume)";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    string sHolder = Global.RemoteApp.TargetUnit;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", sHolder));
                    sHolder = "----";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", sHolder));
                    int iHolder = 5;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", iHolder));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedules", Global.RemoteApp.NumberOfSchedules[0]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylists", Global.RemoteApp.NumberOfPlaylists[0]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", Global.RemoteApp.TargetUnit));
                    iHolder = 255;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Dirty", iHolder));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Message", Global.RemoteApp.UserMessage));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedulesB", Global.RemoteApp.NumberOfSchedules[1]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylistsB", Global.RemoteApp.NumberOfPlaylists[1]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@BAudioVolume", Global.RemoteApp.BAudioVolume));
                    ENQ();

                    logclass.FLELOG("WEB_APP_SET_ADMIN", "Group Normal Delete & Repalce of Unit " + Global.RemoteApp.TargetUnit + " Is DONE!");
                }
                else
                {
                    // Here UserGroup comes from Global.Customer.GroupName instead of the unit ID.
                    // UserID, UserPW, UserType and Dirty are left as they are in the existing row.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "Update iLinkUsers SET UserGroup = @UG, NumberOfSchedules = @NS, NumberOfPlaylists = @NP, NumberOfSchedulesB = @NSB, NumberOfPlaylistsB = @NPB, BAudioVolume= @BA, Message = @MA Where UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NS", Global.RemoteApp.NumberOfSchedules[0]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NP", Global.RemoteApp.NumberOfPlaylists[0]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NSB", Global.RemoteApp.NumberOfSchedules[1]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NPB", Global.RemoteApp.NumberOfPlaylists[1]));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UG", Global.Customer.GroupName));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@BA", Global.RemoteApp.BAudioVolume));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MA", Global.RemoteApp.UserMessage));
                    ENQ();
                }

                // ENQ has logged any write that failed.
                TALVONIAStudioDatabaseSqlCommand.CommandText = enqFailed ? "ROLLBACK TRANSACTION" : "COMMIT TRANSACTION";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                ENQ();

                // Disconnect runs before the return on the normal path. The method returns true
                // only if enqFailed is still false after every write, including the commit.
                Disconnect();
                return (!enqFailed);
            }
            catch (Exception eeX)
            {
                // Any failure is rolled back, logged, shown to the user in a message box, and
                // reported as false after disconnecting.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ROLLBACK TRANSACTION";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // The rollback in this block goes through ENQ as well, on the same connection the
                // failed write used.
                ENQ();
                InsertLog("gen", eeX.ToString());
                MessageBox.Show(eeX.StackTrace, eeX.Message);
                Disconnect();
                return (false);
            }
        }

        /// <summary>
        /// Computes an MD5 digest of the file's bytes and returns it as 32 lowercase hex
        /// characters, two for each of the 16 digest bytes. Any exception, such as a missing or
        /// locked file, is logged and turned into the string "BADFILE", so callers check for that
        /// value instead of catching.
        /// </summary>
        public string GetHash(string fileName)
        {
            try
            {
                System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // "x2" pads every byte to two hex digits; for example 0x0A becomes "0a", not
                    // "a". That keeps the result a fixed 32 characters.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception eeX)
            {
                InsertLog("gen", eeX.ToString());
                return "BADFILE";
            }
        }
        
        /// <summary>
        /// Appends one activity row for the unit with this serial number. It opens its own
        /// connection, so it works without a TALVONIAStudioDatabase instance.
        /// </summary>
        public static void QuickWriteActivity(string serialNo, string ActivityType,
            int ActivityScheduleNo, string ActivityDescription)
        {
            // Needs no instance state, because the connection comes from the registry connection
            // string and the using blocks close it even when a query throws. Errors are not caught
            // here and reach the caller.
            using (SqlConnection dbConnection = new SqlConnection())
            {
                dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                dbConnection.Open();

                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 300;

                    // Looks up the unit's ActivityID by serial number. If no unit matches,
                    // ActivityID keeps the value it started with, and the queries below use that
                    // value.
                    dbCommand.CommandText = "SELECT ActivityID FROM Unit WHERE SerialNo = @SerialNo";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@SerialNo", serialNo));
                    TALVONIAStudioGlobal.TALVONIAStudioActivity[] Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                    using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                    {
                        if (dbReader.Read())
                        {
                            Activity[0].ActivityID = dbReader.GetInt32(0);
                        }
                    }

                    // The next activity number is one more than the highest one stored for this
                    // ActivityID. DESC puts that highest number in the first row. For example,
                    // with numbers 1 to 7 present the first row holds 7, so the new row gets 8.
                    // With no rows the numbering starts at 1.
                    dbCommand.CommandText = "SELECT Number FROM Activity WHERE ActivityID = @ActivityID ORDER BY Number DESC";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                    using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                    {
                        if (dbReader.Read())
                        {
                            Activity[0].Number = dbReader.GetInt32(0) + 1;
                        }
                        else
                        {
                            Activity[0].Number = 1;
                        }
                    }

                    // Seven positional values. The time is DateTime.Now, the machine's local time,
                    // and Host is this machine's DNS host name.
                    dbCommand.CommandText = "INSERT INTO Activity VALUES (@ActivityID, @Number, @DateTime, @Host, @Type, @ScheduleNo, @Description)";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                    dbCommand.Parameters.Add(new SqlParameter("@Number", Activity[0].Number));
                    Activity[0].DateTime = DateTime.Now;
                    dbCommand.Parameters.Add(new SqlParameter("@DateTime", Activity[0].DateTime));
                    Activity[0].Host = System.Net.Dns.GetHostName();
                    dbCommand.Parameters.Add(new SqlParameter("@Host", Activity[0].Host));
                    Activity[0].Type = ActivityType;
                    dbCommand.Parameters.Add(new SqlParameter("@Type", Activity[0].Type));
                    Activity[0].ScheduleNo = ActivityScheduleNo;
                    dbCommand.Parameters.Add(new SqlParameter("@ScheduleNo", Activity[0].ScheduleNo));
                    Activity[0].Description = ActivityDescription;
                    dbCommand.Parameters.Add(new SqlParameter("@Description", Activity[0].Description));

                    dbCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the UnitID that owns a schedule number, or "" when no row matches. A type of 3
        /// searches LoadSchedule by LoadScheduleID, and every other type searches
        /// ConnectBackSchedule by ConnectBackScheduleID. Table and column names are fixed literals
        /// picked by type, so only schNo is passed as a parameter.
        /// </summary>
        public static string SerialFromScheNo(int schNo, byte type)
        {
            string serialNo = "";
            using (SqlConnection dbConnection = new SqlConnection())
            {
                dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                dbConnection.Open();

                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 300;

                    // The statement is built in four steps. For type 3 it comes out as "SELECT
                    // [UnitID] FROM [LoadSchedule] WHERE [LoadScheduleID] = @schNo".
                    dbCommand.CommandText = "SELECT [UnitID] FROM ";

                    if (type == 3)
                    {
                        dbCommand.CommandText += "[LoadSchedule] ";
                    }
                    else
                    {
                        dbCommand.CommandText += "[ConnectBackSchedule] ";
                    }

                    dbCommand.CommandText += "WHERE ";

                    if (type == 3)
                    {
                        dbCommand.CommandText += "[LoadScheduleID] ";
                    }
                    else
                    {
                        dbCommand.CommandText += "[ConnectBackScheduleID] ";
                    }

                    dbCommand.CommandText += "= @schNo";

                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@schNo", schNo));

                    using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                    {
                        if (dbReader.Read())
                        {
                            serialNo = dbReader.GetString(0);
                        }
                    }
                }
            }

            return serialNo;
        }

        /// <summary>
        /// Returns LastActivityArchive from the first row of Globals. If Globals has no rows, it
        /// first writes a row with both columns set to 31 days before now and returns that time. A
        /// first call therefore reports an archive date one month back.
        /// </summary>
        public static DateTime GetLastArchiveDate()
        {
            using (SqlConnection dbConnection = new SqlConnection())
            {
                dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                dbConnection.Open();

                using (SqlCommand dbCommand = new SqlCommand())
                {
                    bool createTable = false;

                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 300;

                    dbCommand.CommandText = "SELECT [LastActivityArchive] FROM [Globals]";
                    using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                    {
                        if (dbReader.Read())
                        {
                            return dbReader.GetDateTime(0);
                        }
                        else
                        {
                            createTable = true;
                        }
                    }
                    if (createTable)
                    {
                        DateTime last = DateTime.Now.AddDays(-31);
                        // The insert supplies two positional values, the same date for both.
                        dbCommand.CommandText = "INSERT INTO [Globals] VALUES (@dt1, @dt2);";
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.Add(new SqlParameter("@dt1", last));
                        dbCommand.Parameters.Add(new SqlParameter("@dt2", last));
                        dbCommand.ExecuteNonQuery();

                        return last;
                    }
                }
            }
            return DateTime.Now.AddDays(-31);
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so it stamps every Globals row with the current local
        /// time. On an empty Globals it changes nothing, which is why GetLastArchiveDate seeds a
        /// row when none exists.
        /// </summary>
        public static void SaveLastArchiveDate()
        {
            using (SqlConnection dbConnection = new SqlConnection())
            {
                dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                dbConnection.Open();

                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 300;

                    dbCommand.CommandText = "UPDATE [Globals] SET [LastActivityArchive] = @last";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@last", DateTime.Now));
                    dbCommand.ExecuteNonQuery();
                }
            }
        }

        public static void ChangeUnitSerial(string oldSerial, string newSerial)
        {
            using (SqlConnection dbConnection = new SqlConnection())
            {
                dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                dbConnection.Open();

                using (SqlCommand dbCommand = new SqlCommand())
                {
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 300;

                    dbCommand.CommandText = "UPDATE [Globals] SET [LastActivityArchive] = @last";
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.Add(new SqlParameter("@last", DateTime.Now));
                    dbCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Hands out the next value of a counter column in Globals. It reads "Next" + type, writes
        /// that value plus one back, and returns the value it read. For example, type "Unit" with
        /// NextUnit at 41 returns 41 and leaves 42. If Globals has no row, nothing is read or
        /// changed and -1 comes back. Any exception is logged and also gives -1.
        /// </summary>
        public int GetID(string type)
        {
            int retval = -1;
            try
            {
                using (SqlConnection dbConnection = new SqlConnection())
                {
                    dbConnection.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                    dbConnection.Open();

                    using (SqlCommand dbCommand = new SqlCommand())
                    {
                        dbCommand.Connection = dbConnection;
                        dbCommand.CommandTimeout = 300;

                        // The type becomes part of a bracketed column name, so each "]" is doubled
                        // to keep it inside the brackets. For example, "a]b" produces the column
                        // text [Nexta]]b].
                        string columnName = ("Next" + type).Replace("]", "]]");

                        dbCommand.CommandText = "SELECT [" + columnName + "] FROM [Globals]";

                        using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                        {
                            if (dbReader.Read())
                            {
                                retval = dbReader.GetInt32(0);
                            }
                        }

                        // The same command object is reused. The SELECT added no parameters, so
                        // @id is the only parameter on this UPDATE.
                        dbCommand.CommandText = "UPDATE [Globals] SET [" + columnName + "] = @id";
                        dbCommand.Parameters.Add(new SqlParameter("@id", retval + 1));
                        dbCommand.ExecuteNonQuery();

                        return retval;
                    }
                }

            }
            catch (Exception eeX)
            {
                InsertLog("gen", eeX.ToString());
                return -1;
            }
        }

    }
}
