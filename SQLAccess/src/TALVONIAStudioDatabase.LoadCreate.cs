/*
 * Writes a full setup for a new unit to SQL Server in a fixed order: a library batch, channel A
 * and B play schedules, channel A and B playlists, one schedule row and then one unit row that
 * points at the IDs of the others. The library, play schedule and playlist batch IDs are found by
 * reading the highest existing ID and adding one, and every row of a batch shares that ID. The
 * schedule and unit IDs come back from the database through SCOPE_IDENTITY. Every statement runs
 * on the one shared command object, and the caller's Global is changed in place as defaults and
 * IDs are written back to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Creates and Loads to the database for a new unit.
        /// </summary>
        /// <param name="Global"></param>
        /// <param name="RunDate"></param>
        /// <param name="RunTime"></param>
        /// <param name="Status"></param>
        public void CreateLoadDatabase(string SerialNo, TALVONIAStudioGlobal Global, DateTime RunDate, DateTime RunTime, string Status, Int32 from_who)
        {
            // The schedule and unit IDs returned by the two identity inserts are kept in locals so
            // they can be written back into Global after ReadDatabase and WriteDatabase have both
            // been given Global to work on.
            Int32 ScheduleIDS;
            Int32 UnitIDS;
            string HostID;
            // The success path calls Disconnect only when Connect returned true in this call,
            // while the error path calls Disconnect either way.
            Boolean WasConnected = false;
            try
            {
                if (Connect()) { WasConnected = true; };

                //Load the Library Information
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadLibraryID FROM LoadLibrary ORDER BY LoadLibraryID DESC";
                // The reader is a shared field and is closed in both branches below because the
                // same command and connection run the inserts next. SqlClient refuses a new
                // command while a reader is still open on the connection, unless multiple active
                // result sets are enabled.
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // IDs are listed highest first, so only the first row matters. If the largest
                // LoadLibraryID is 41 the new batch gets 42, and an empty table starts at 1.
                // Global.Library needs at least one element because the batch ID is kept in
                // element 0.
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.Library[0].LibraryID = (TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1);
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.Library[0].LibraryID = 1;
                }
                // Each library element becomes one row. Element 0's ID is copied into every
                // element, so the whole batch shares one LoadLibraryID, and the unit row links to
                // that ID later.
                for (int i = 0; i < Global.Library.Length; i++)
                {
                    // The same command object is reused for every row, so its text is set again
                    // and its parameters are cleared on each pass. Without the Clear, the previous
                    // row's parameters would still be attached.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadLibrary VALUES (@LoadLibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";
                    //LoadLibrary entry for each audio file
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    Global.Library[i].LibraryID = Global.Library[0].LibraryID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadLibraryID", Global.Library[i].LibraryID));
                    // A FileNumber of zero counts as unset and is replaced by the 1-based
                    // position. For example, the third element (i = 2) becomes 3. Convert.ToInt16
                    // throws OverflowException once i + 1 goes past 32767.
                    if (Global.Library[i].FileNumber == 0) { Global.Library[i].FileNumber = Convert.ToInt16(i + 1); }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.Library[i].FileNumber));
                    // Null strings are replaced by empty strings in Global itself, so the caller's
                    // object keeps the blanks. SqlClient treats a null parameter value as not
                    // supplied, which is not the same as DBNull.
                    if (Global.Library[i].FileID == null) { Global.Library[i].FileID = ""; }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.Library[i].FileID));
                    if (Global.Library[i].FileName == null) { Global.Library[i].FileName = ""; }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.Library[i].FileName));
                    if (Global.Library[i].Genre == null) { Global.Library[i].Genre = ""; }
                    // Parameters are matched by name, not by the order they are added, so adding
                    // @Genre before @FilePath does not change which VALUES slot each one fills.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.Library[i].Genre));
                    if (Global.Library[i].FilePath == null) { Global.Library[i].FilePath = ""; }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.Library[i].FilePath));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.Library[i].FileSize));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.Library[i].ForceReload));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.Library[i].Keep));
                    // ENQ is called once per row, after all nine named parameters listed in the
                    // INSERT text have been attached.
                    ENQ();
                }

                //Load the Channel A Play Schedule
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadPlayScheduleID FROM LoadChannelAPlaySchedule ORDER BY LoadPlayScheduleID DESC";
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // This uses the same highest-plus-one rule as the library. A largest
                // LoadPlayScheduleID of 7 gives 8, and an empty table gives 1. Only the channel A
                // table is queried, and channel B reuses this result below.
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.ChannelAPlaySchedule[0].PlayScheduleID = (TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1);
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.ChannelAPlaySchedule[0].PlayScheduleID = 1;
                }
                for (int i = 0; i < Global.ChannelAPlaySchedule.Length; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadChannelAPlaySchedule VALUES (@LoadPlayScheduleID, @PlayScheduleNumber, @Type, @DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, @StartMinutes, @StartSeconds, @StopMonth, @StopDay, @StopYear, @StopHours, @StopMinutes, @StopSeconds, @Repeat, @RepeatCount, @Interval, @Action)";
                    //LoadPlaySchedule for Channel A
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Every channel A schedule row in this load gets the same ID, taken from
                    // element 0.
                    Global.ChannelAPlaySchedule[i].PlayScheduleID = Global.ChannelAPlaySchedule[0].PlayScheduleID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelAPlaySchedule[i].PlayScheduleID));
                    // A zero PlayScheduleNumber is replaced by i + 1. Convert.ToByte throws
                    // OverflowException at the 256th element (i + 1 = 256).
                    if (Global.ChannelAPlaySchedule[i].PlayScheduleNumber == 0) { Global.ChannelAPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1); }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelAPlaySchedule[i].PlayScheduleNumber));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlaySchedule[i].Type));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelAPlaySchedule[i].DayOfWeek));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelAPlaySchedule[i].DayOfMonth));
                    // These values are cast before being wrapped because SqlParameter picks its
                    // SQL type from the runtime type of the value it is given. The cast therefore
                    // decides which type is sent, not the field's own type.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMonth", (short)Global.ChannelAPlaySchedule[i].StartMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartDay", (short)Global.ChannelAPlaySchedule[i].StartDay));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartYear", Global.ChannelAPlaySchedule[i].StartYear));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", (short)Global.ChannelAPlaySchedule[i].StartHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", (short)Global.ChannelAPlaySchedule[i].StartMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartSeconds", (short)Global.ChannelAPlaySchedule[i].StartSeconds));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMonth", (short)Global.ChannelAPlaySchedule[i].StopMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopDay", (short)Global.ChannelAPlaySchedule[i].StopDay));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopYear", Global.ChannelAPlaySchedule[i].StopYear));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", (short)Global.ChannelAPlaySchedule[i].StopHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", (short)Global.ChannelAPlaySchedule[i].StopMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopSeconds", (short)Global.ChannelAPlaySchedule[i].StopSeconds));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", Global.ChannelAPlaySchedule[i].Repeat));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", (short)Global.ChannelAPlaySchedule[i].RepeatCount));
                    // Interval and Action are both sent as Int32 values.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32)Global.ChannelAPlaySchedule[i].Interval));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32)Global.ChannelAPlaySchedule[i].Action));
                    ENQ();
                }
                // Channel B rows get channel A's schedule ID without any read of
                // LoadChannelBPlaySchedule. The single @LoadPlayScheduleID later written to the
                // unit row therefore matches both channels' rows for this load.
                Global.ChannelBPlaySchedule[0].PlayScheduleID = Global.ChannelAPlaySchedule[0].PlayScheduleID;
                // ChannelBPlaySchedule also needs at least one element, because the shared ID is
                // placed in its element 0 before the loop.
                for (int i = 0; i < Global.ChannelBPlaySchedule.Length; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadChannelBPlaySchedule VALUES (@LoadPlayScheduleID, @PlayScheduleNumber, @Type, @DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, @StartMinutes, @StartSeconds, @StopMonth, @StopDay, @StopYear, @StopHours, @StopMinutes, @StopSeconds, @Repeat, @RepeatCount, @Interval, @Action)";
                    //LoadPlaySchedule for Channel B
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    Global.ChannelBPlaySchedule[i].PlayScheduleID = Global.ChannelBPlaySchedule[0].PlayScheduleID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelBPlaySchedule[i].PlayScheduleID));
                    // Numbering here is counted separately from channel A. The first channel B
                    // element with a zero number also becomes 1.
                    if (Global.ChannelBPlaySchedule[i].PlayScheduleNumber == 0) { Global.ChannelBPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1); }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelBPlaySchedule[i].PlayScheduleNumber));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlaySchedule[i].Type));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelBPlaySchedule[i].DayOfWeek));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelBPlaySchedule[i].DayOfMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMonth", (short)Global.ChannelBPlaySchedule[i].StartMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartDay", (short)Global.ChannelBPlaySchedule[i].StartDay));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartYear", Global.ChannelBPlaySchedule[i].StartYear));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", (short)Global.ChannelBPlaySchedule[i].StartHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", (short)Global.ChannelBPlaySchedule[i].StartMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartSeconds", (short)Global.ChannelBPlaySchedule[i].StartSeconds));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMonth", (short)Global.ChannelBPlaySchedule[i].StopMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopDay", (short)Global.ChannelBPlaySchedule[i].StopDay));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopYear", Global.ChannelBPlaySchedule[i].StopYear));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", (short)Global.ChannelBPlaySchedule[i].StopHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", (short)Global.ChannelBPlaySchedule[i].StopMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopSeconds", (short)Global.ChannelBPlaySchedule[i].StopSeconds));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", Global.ChannelBPlaySchedule[i].Repeat));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", (short)Global.ChannelBPlaySchedule[i].RepeatCount));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32)Global.ChannelBPlaySchedule[i].Interval));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32)Global.ChannelBPlaySchedule[i].Action));
                    ENQ();
                }

                //Load the Playlists
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadPlayListID FROM LoadChannelAPlayList ORDER BY LoadPlayListID DESC";
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // Playlists use the same rule: the highest LoadPlayListID in the channel A table
                // plus one, or 1 when that table is empty.
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.ChannelAPlayList[0].PlayListID = (TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1);
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.ChannelAPlayList[0].PlayListID = 1;
                }
                for (int i = 0; i < Global.ChannelAPlayList.Length; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadChannelAPlayList VALUES (@LoadPlayListID, @PlayListNumber, @PlayListName, @Type, @Entries)";
                    //LoadPlayList for Channel A
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // All channel A playlist rows share the batch ID kept in element 0.
                    Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[i].PlayListID));
                    // A zero PlayListNumber becomes the 1-based position. As with the schedules,
                    // Convert.ToByte overflows past 255 elements.
                    if (Global.ChannelAPlayList[i].PlayListNumber == 0) { Global.ChannelAPlayList[i].PlayListNumber = Convert.ToByte(i + 1); }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[i].PlayListNumber));
                    // A missing name is stored as an empty string, both in Global and in the row.
                    if (Global.ChannelAPlayList[i].PlayListName == null) { Global.ChannelAPlayList[i].PlayListName = ""; }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelAPlayList[i].PlayListName));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlayList[i].Type));
                    // Entries is sent as a short, so SqlParameter binds it as a smallint-sized
                    // value.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelAPlayList[i].Entries));
                    ENQ();
                } 
                // Channel B playlists take channel A's PlayListID in the same way the play
                // schedules do, so one ID covers both channels.
                Global.ChannelBPlayList[0].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                for (int i = 0; i < Global.ChannelBPlayList.Length; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadChannelBPlayList VALUES (@LoadPlayListID, @PlayListNumber, @PlayListName, @Type, @Entries)";

                    //LoadPlayList for Channel B
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    Global.ChannelBPlayList[i].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[i].PlayListID));
                    // Zero numbers are filled from the loop position, starting again at 1 for
                    // channel B.
                    if (Global.ChannelBPlayList[i].PlayListNumber == 0) { Global.ChannelBPlayList[i].PlayListNumber = Convert.ToByte(i + 1); }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[i].PlayListNumber));
                    if (Global.ChannelBPlayList[i].PlayListName == null) { Global.ChannelBPlayList[i].PlayListName = ""; }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelBPlayList[i].PlayListName));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlayList[i].Type));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelBPlayList[i].Entries));
                    ENQ();
                }

                //Load the Schedule
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadSchedule VALUES (@RunDate, @RunTime, @Status, @Attempts, @UnitID, @HostID, @CreatedBy, @CreatedOn, @Extra1, @Extra2, @Extra3); SELECT LoadScheduleID FROM LoadSchedule WHERE (LoadScheduleID = SCOPE_IDENTITY())";
                // The INSERT and a SELECT of the row whose key equals SCOPE_IDENTITY run as one
                // batch. ExecuteScalar therefore returns the identity created by this insert in
                // this scope, not one created by a trigger or by another session.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // RunDate, RunTime and Status are copied into Global.Schedule before being bound,
                // so the caller's object matches the stored row. Attempts always starts at 0.
                Global.Schedule.RunDate = RunDate;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", Global.Schedule.RunDate));
                Global.Schedule.RunTime = RunTime;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", Global.Schedule.RunTime));
                Global.Schedule.Status = Status;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Global.Schedule.Status));
                Global.Schedule.Attempts = 0;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", Global.Schedule.Attempts));
                // Global.Unit.SerialNo is read here, before the null check further down turns a
                // null into an empty string. The SerialNo argument is used only when the unit's
                // serial is null, so an empty-string serial takes priority over the argument.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.SerialNo ?? SerialNo));
                // The host column of a new schedule is always set to the fixed value ANY.
                HostID = "ANY";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@HostID", HostID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", logclass.PCUser));
                // CreatedOn uses the local clock of the machine running this code, not UTC.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", DateTime.Now));
                // The three spare columns are filled with empty strings, not nulls.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra1", ""));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra2", ""));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra3", ""));
                // The new schedule identity is stored in Global.Schedule.ScheduleID, which the
                // unit insert binds below, and also in ScheduleIDS so it can be restored at the
                // end.
                ScheduleIDS = Global.Schedule.ScheduleID = (Int32)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
            
                //Load the Unit
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadUnit VALUES (@CustomerID, @LoadLibraryID, @LoadPlayScheduleID, @LoadPlayListID, @LoadScheduleID, @IPAddress, @MACAddress, @UnitType, @SerialNo, @Memory, @Firmware, @UsedMemory, @AvailableMemory, @TotalMemory, @Password, @ChannelAAudioVolume, @ChannelABGMVolume, @ChannelBAudioVolume, @ChannelBBGMVolume, @FadeTime, @LocalVolumeEnabled, @UpdateFirmwareFile, @TimeZone, @DaylightSavingTime, @DSTStartDate, @DSTStartTime, @DSTStopDate, @DSTStopTime, @NumberFiles, @Interval, @PlayOption, @ConnectBackDay, @ConnectBackStartTime, @ConnectBackStopTime, @ConnectBackRetries, @ConnectBackMinutes, @AudioTimeOut, @ConnectBackIPAddress1, @ConnectBackIPAddress2, @ConnectBackPort, @ChannelBStatus, @ChannelBSelection, @NumberChannelAPlaySchedules, @NumberChannelBPlaySchedules, @NumberChannelAPlayLists, @NumberChannelBPlayLists,@LCD1,@LCD2,@LCDMODE,@LOCKMODE,@IPMODE, @SUBNET, @GATEWAY, @DNSMODE, @DNS1, @DNS2, @CBMODE1, @CBURL1, @CBMODE2, @CBURL2, @FadeAudioVolume, @LockNetwork, @ConnectBackPort2, @ForceReboot); SELECT LoadUnitID FROM LoadUnit WHERE (LoadUnitID = SCOPE_IDENTITY())";
                // Parameters are cleared again so that none of the schedule parameters, such as
                // @Status or @CreatedOn, remain attached to the unit insert.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                // The unit row links the earlier batches: the library ID, channel A's play
                // schedule and playlist IDs (shared with channel B), and the new schedule
                // identity.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadLibraryID", Global.Library[0].LibraryID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelAPlaySchedule[0].PlayScheduleID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                if (Global.Unit.MACAddress == null) { Global.Unit.MACAddress = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MACAddress", Global.Unit.MACAddress));
                // Both a null and an empty UnitType fall back to iLink, and the default is written
                // back into Global.
                if ((Global.Unit.UnitType == null) || (Global.Unit.UnitType == "")) { Global.Unit.UnitType = "iLink"; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitType", Global.Unit.UnitType));
                // From here on a null serial number is stored as an empty string. This is the
                // value WriteDatabase receives later.
                if (Global.Unit.SerialNo == null) { Global.Unit.SerialNo = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Memory", Global.Unit.Memory));
                if (Global.Unit.Firmware == null) { Global.Unit.Firmware = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Firmware", Global.Unit.Firmware));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UsedMemory", Global.Unit.UsedMemory));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AvailableMemory", Global.Unit.AvailableMemory));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TotalMemory", Global.Unit.TotalMemory));
                if (Global.Unit.Password == null) { Global.Unit.Password = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Password", Global.Unit.Password));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelAAudioVolume", Global.Unit.ChannelAAudioVolume));
                
                // The loop-through flag is packed into bit 7 of the channel A background volume.
                // For example, a volume of 25 (0x19) with LoopThrough set is stored as 0x99, or
                // 153. A volume that is already 128 or more cannot be told apart from the flag.
                byte AVol = Global.Unit.ChannelABGMVolume;
                if (Global.Unit.LoopThrough) AVol |= 0x80;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", AVol));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", Global.Unit.ChannelBAudioVolume));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", Global.Unit.ChannelBBGMVolume));
                // Both fade times share one integer, with the out time in the low four bits and
                // the in time shifted into the next four. For example, FadeTimeOUT 3 and
                // FadeTimeIN 5 give 3 | 80 = 83 (0x53). An out time above 15 would spill into the
                // in-time bits.
                int ip = Global.Unit.FadeTimeOUT;
                ip |= (Global.Unit.FadeTimeIN << 4);
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeTime", ip));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LocalVolumeEnabled", Global.Unit.LocalVolumeEnabled));
                // A new unit is always bound with an empty firmware update file name.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UpdateFirmwareFile", ""));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TimeZone", Global.Unit.TimeZone));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DaylightSavingTime", Global.Unit.DaylightSavingTime));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DSTStartDate", Global.Unit.DSTStartDate));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DSTStartTime", Global.Unit.DSTStartTime));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DSTStopDate", Global.Unit.DSTStopDate));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DSTStopTime", Global.Unit.DSTStopTime));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberFiles", Global.Unit.NumberFiles));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", Global.Unit.Interval));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayOption", Global.Unit.PlayOption));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackDay", Global.Unit.ConnectBackDay));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackStartTime", Global.Unit.ConnectBackStartTime));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackStopTime", Global.Unit.ConnectBackStopTime));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackRetries", Global.Unit.ConnectBackRetries));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackMinutes", Global.Unit.ConnectBackMins));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AudioTimeOut", Global.Unit.AudioTimeOut));
                if (Global.Unit.ConnectBackIPAddress1 == null) { Global.Unit.ConnectBackIPAddress1 = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress1", Global.Unit.ConnectBackIPAddress1));
                if (Global.Unit.ConnectBackIPAddress2 == null) { Global.Unit.ConnectBackIPAddress2 = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress2", Global.Unit.ConnectBackIPAddress2));
                // Both connect-back ports are cast to Int32 before binding, so they are sent as
                // int values whatever the field type is.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort", (Int32)Global.Unit.ConnectBackPort));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort2", (Int32)Global.Unit.ConnectBackPort2));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBStatus", Global.Unit.ChannelBStatus));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBSelection", Global.Unit.ChannelBSelection));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlaySchedules", Global.Unit.NumberChannelAPlaySchedules));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlaySchedules", Global.Unit.NumberChannelBPlaySchedules));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlayLists", Global.Unit.NumberChannelAPlayLists));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlayLists", Global.Unit.NumberChannelBPlayLists));
                // Nulls are blanked first because the Length and StartsWith checks below would
                // throw on a null string.
                if (Global.Unit.LCDLine1 == null) Global.Unit.LCDLine1 = "";
                if (Global.Unit.LCDLine2 == null) Global.Unit.LCDLine2 = "";
                // Each LCD line is cut to its first 16 characters. A 20-character line keeps
                // characters 0 to 15, and the cut text is written back into Global.
                if (Global.Unit.LCDLine1.Length > 16) Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Substring(0, 16);
                if (Global.Unit.LCDLine2.Length > 16) Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Substring(0, 16);
                // The literal is a one-character string holding char 0, and an ordinal comparison
                // matches it exactly. A line that begins with that character is stored as empty.
                if (Global.Unit.LCDLine1.StartsWith("\x00", StringComparison.Ordinal)) Global.Unit.LCDLine1 = "";
                if (Global.Unit.LCDLine2.StartsWith("\x00", StringComparison.Ordinal)) Global.Unit.LCDLine2 = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD1", Global.Unit.LCDLine1));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD2", Global.Unit.LCDLine2));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCDMODE", Global.Unit.LCDMode));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LOCKMODE", Global.Unit.UserLock));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReboot", Global.Unit.ForceRebootUnit));
                // InsertExtendedData works on the shared command after the unit parameters are
                // added and before ExecuteScalar, so anything it adds to the command goes into
                // this insert. Placeholders such as @IPAddress, @SUBNET, @DNS1 and @LockNetwork
                // appear in the text but are not added in this method.
                InsertExtendedData(1, Global, from_who);
                // The unit insert uses the same SCOPE_IDENTITY batch pattern as the schedule, so
                // UnitIDS holds the new LoadUnitID.
                UnitIDS = (Int32)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();

                string d = "";
                // ReadDatabase is given the caller's SerialNo argument, while WriteDatabase below
                // is given Global.Unit.SerialNo. After the blanking above, these two can differ.
                ReadDatabase(SerialNo, Global, -1, 1, false, d, false);

                // WriteDatabase receives the unit identity just created, together with the mode
                // value 3 and the caller's from_who.
                WriteDatabase(Global.Unit.SerialNo, Global, UnitIDS, 3, from_who, false);

                // Both identities are reassigned after ReadDatabase and WriteDatabase have run
                // with Global, so the caller always gets back the IDs created by this method.
                Global.Schedule.ScheduleID = ScheduleIDS;
                Global.Unit.UnitID = UnitIDS;
                // The connection is closed here only if this method opened it.
                if (WasConnected) { Disconnect(); };
            }
            catch (System.Exception ex)
            {
                // Any failure is logged with its full exception text under gen. The connection is
                // then closed whether or not this method opened it, and the exception is rethrown
                // to the caller. Rows inserted before the failure are not removed by this method.
                InsertLog("gen", ex.ToString());
                Disconnect();
                throw ex;
            }
        }
    }
}
