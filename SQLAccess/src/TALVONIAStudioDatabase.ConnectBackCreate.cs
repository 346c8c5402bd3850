using System.Data;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Runtime.Remoting.Activation;
using BrinoFen;
using BrinoFen.Declarations;

#if iMonitor
#elif iCmd
using iCommand;
#elif TALVONIAStudio
using ScheduleEditor;
#endif

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        public void CreateConnectBackDatabase(string SerialNo, TALVONIAStudioGlobal Global, DateTime RunDate, 
            DateTime RunTime, String Status)
        {
            try
            {
                Connect();

                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "SELECT ConnectBackLibraryID FROM ConnectBackLibrary ORDER BY ConnectBackLibraryID DESC";

                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.Library[0].LibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.Library[0].LibraryID = 1;
                }

                byte BGMVolume;
                int FadeTime;

                for (int Index = 0; Index < Global.Library.Length; Index++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "INSERT INTO ConnectBackLibrary" +
                        " VALUES (@ConnectBackLibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    Global.Library[Index].LibraryID = Global.Library[0].LibraryID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID", Global.Library[Index].LibraryID));

                    if (Global.Library[Index].FileNumber == 0)
                    {
                        Global.Library[Index].FileNumber = Convert.ToInt16(Index + 1);
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.Library[Index].FileNumber));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.Library[Index].ForceReload));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.Library[Index].Keep));

                    if (Global.Library[Index].Genre == null) Global.Library[Index].Genre = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.Library[Index].Genre));

                    if (Global.Library[Index].FileID == null) Global.Library[Index].FileID = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.Library[Index].FileID));

                    if (Global.Library[Index].FileName == null) Global.Library[Index].FileName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.Library[Index].FileName));

                    if (Global.Library[Index].FilePath == null) Global.Library[Index].FilePath = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.Library[Index].FilePath));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.Library[Index].FileSize));

                    ENQ();
                }

                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "SELECT ConnectBackPlayScheduleID FROM ConnectBackChannelAPlaySchedule ORDER BY ConnectBackPlayScheduleID DESC";

                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.ChannelAPlaySchedule[0].PlayScheduleID =
                        TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.ChannelAPlaySchedule[0].PlayScheduleID = 1;
                }


                for (int Index = 0; Index < Global.ChannelAPlaySchedule.Length; Index++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "INSERT INTO ConnectBackChannelAPlaySchedule" +
                        " VALUES (@ConnectBackPlayScheduleID, @PlayScheduleNumber, " +
                        "@Type, @DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, @StartMinutes, @StartSeconds, " +
                        "@StopMonth, @StopDay, @StopYear, @StopHours, @StopMinutes, @StopSeconds, @Repeat, @RepeatCount, " +
                        "@Interval, @Action)";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    Global.ChannelAPlaySchedule[Index].PlayScheduleID =
                        Global.ChannelAPlaySchedule[0].PlayScheduleID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID", Global.ChannelAPlaySchedule[Index].PlayScheduleID));

                    if (Global.ChannelAPlaySchedule[Index].PlayScheduleNumber == 0)
                    {
                        Global.ChannelAPlaySchedule[Index].PlayScheduleNumber = Convert.ToByte(Index + 1);
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelAPlaySchedule[Index].PlayScheduleNumber));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlaySchedule[Index].Type));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelAPlaySchedule[Index].DayOfWeek));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelAPlaySchedule[Index].DayOfMonth));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMonth", (short) Global.ChannelAPlaySchedule[Index].StartMonth));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartDay", (short) Global.ChannelAPlaySchedule[Index].StartDay));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartYear", Global.ChannelAPlaySchedule[Index].StartYear));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", (short) Global.ChannelAPlaySchedule[Index].StartHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", (short) Global.ChannelAPlaySchedule[Index].StartMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartSeconds", (short) Global.ChannelAPlaySchedule[Index].StartSeconds));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMonth", (short) Global.ChannelAPlaySchedule[Index].StopMonth));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopDay", (short) Global.ChannelAPlaySchedule[Index].StopDay));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopYear", Global.ChannelAPlaySchedule[Index].StopYear));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", (short) Global.ChannelAPlaySchedule[Index].StopHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", (short) Global.ChannelAPlaySchedule[Index].StopMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopSeconds", (short) Global.ChannelAPlaySchedule[Index].StopSeconds));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", Global.ChannelAPlaySchedule[Index].Repeat));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", (short) Global.ChannelAPlaySchedule[Index].RepeatCount));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32) Global.ChannelAPlaySchedule[Index].Interval));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32) Global.ChannelAPlaySchedule[Index].Action));

                    ENQ();
                }

                Global.ChannelBPlaySchedule[0].PlayScheduleID =
                    Global.ChannelAPlaySchedule[0].PlayScheduleID;

                for (int Index = 0; Index < Global.ChannelBPlaySchedule.Length; Index++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "INSERT INTO ConnectBackChannelBPlaySchedule" +
                        " VALUES (@ConnectBackPlayScheduleID, @PlayScheduleNumber, " +
                        "@Type, @DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, @StartMinutes, @StartSeconds, " +
                        "@StopMonth, @StopDay, @StopYear, @StopHours, @StopMinutes, @StopSeconds, @Repeat, @RepeatCount, " +
                        "@Interval, @Action)";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    Global.ChannelBPlaySchedule[Index].PlayScheduleID =
                        Global.ChannelBPlaySchedule[0].PlayScheduleID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID",
                        Global.ChannelBPlaySchedule[Index].PlayScheduleID));

                    if (Global.ChannelBPlaySchedule[Index].PlayScheduleNumber == 0)
                    {
                        Global.ChannelBPlaySchedule[Index].PlayScheduleNumber = Convert.ToByte(Index + 1);
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelBPlaySchedule[Index].PlayScheduleNumber));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlaySchedule[Index].Type));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelBPlaySchedule[Index].DayOfWeek));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelBPlaySchedule[Index].DayOfMonth));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMonth", (short) Global.ChannelBPlaySchedule[Index].StartMonth));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartDay", (short) Global.ChannelBPlaySchedule[Index].StartDay));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartYear", Global.ChannelBPlaySchedule[Index].StartYear));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", (short) Global.ChannelBPlaySchedule[Index].StartHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", (short) Global.ChannelBPlaySchedule[Index].StartMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartSeconds", (short) Global.ChannelBPlaySchedule[Index].StartSeconds));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMonth", (short) Global.ChannelBPlaySchedule[Index].StopMonth));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopDay", (short) Global.ChannelBPlaySchedule[Index].StopDay));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopYear", Global.ChannelBPlaySchedule[Index].StopYear));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", (short) Global.ChannelBPlaySchedule[Index].StopHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", (short) Global.ChannelBPlaySchedule[Index].StopMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopSeconds", (short) Global.ChannelBPlaySchedule[Index].StopSeconds));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", Global.ChannelBPlaySchedule[Index].Repeat));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", (short) Global.ChannelBPlaySchedule[Index].RepeatCount));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32) Global.ChannelBPlaySchedule[Index].Interval));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32) Global.ChannelBPlaySchedule[Index].Action));

                    ENQ();
                }

                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "SELECT ConnectBackPlayListID FROM ConnectBackChannelAPlayList ORDER BY ConnectBackPlayListID DESC";

                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Global.ChannelAPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Global.ChannelAPlayList[0].PlayListID = 1;
                }

                for (int Index = 0; Index < Global.ChannelAPlayList.Length; Index++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "INSERT INTO ConnectBackChannelAPlayList" +
                        " VALUES (@ConnectBackPlayListID, @PlayListNumber, @PlayListName, " +
                        "@Type, @Entries)";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    Global.ChannelAPlayList[Index].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID", Global.ChannelAPlayList[Index].PlayListID));

                    if (Global.ChannelAPlayList[Index].PlayListNumber == 0)
                    {
                        Global.ChannelAPlayList[Index].PlayListNumber = Convert.ToByte(Index + 1);
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[Index].PlayListNumber));
                    
                    if (Global.ChannelAPlayList[Index].PlayListName == null) Global.ChannelAPlayList[Index].PlayListName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelAPlayList[Index].PlayListName));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlayList[Index].Type));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short) Global.ChannelAPlayList[Index].Entries));

                    ENQ();
                }

                Global.ChannelBPlayList[0].PlayListID = Global.ChannelAPlayList[0].PlayListID;

                for (int Index = 0; Index < Global.ChannelBPlayList.Length; Index++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "INSERT INTO ConnectBackChannelBPlayList" +
                        " VALUES (@ConnectBackPlayListID, @PlayListNumber, @PlayListName, " +
                        "@Type, @Entries)";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    Global.ChannelBPlayList[Index].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID", Global.ChannelBPlayList[Index].PlayListID));

                    if (Global.ChannelBPlayList[Index].PlayListNumber == 0)
                    {
                        Global.ChannelBPlayList[Index].PlayListNumber = Convert.ToByte(Index + 1);
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[Index].PlayListNumber));

                    if (Global.ChannelBPlayList[Index].PlayListName == null) Global.ChannelBPlayList[Index].PlayListName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelBPlayList[Index].PlayListName));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlayList[Index].Type));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short) Global.ChannelBPlayList[Index].Entries));

                    ENQ();
                }

                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "INSERT INTO ConnectBackSchedule" +
                    " VALUES (@RunDate, @RunTime, @Status, @Attempts, @UnitID, " +
                    "@CreatedBy, @CreatedOn, @Extra1, @Extra2, @Extra3); SELECT ConnectBackScheduleID FROM ConnectBackSchedule " +
                    "WHERE (ConnectBackScheduleID = SCOPE_IDENTITY())";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                Global.Schedule.RunDate = RunDate;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", Global.Schedule.RunDate));
               
                Global.Schedule.RunTime = RunTime;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", Global.Schedule.RunTime));
                
                Global.Schedule.Status = Status;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Global.Schedule.Status));

                Global.Schedule.Attempts = 0;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", Global.Schedule.Attempts));

				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.SerialNo));
					
				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", BrinoFen.logclass.PCUser));

				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.DateTime.Now)); 

				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra1", "")); 

				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra2", "")); 

				TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra3", "")); 

                Global.Schedule.ScheduleID = (Int32)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();

                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "INSERT INTO ConnectBackUnit" +
                    " VALUES (@CustomerID, @ConnectBackLibraryID, @ConnectBackPlayScheduleID, " +
                    "@ConnectBackPlayListID, @ConnectBackScheduleID, @IPAddress, @MACAddress, " +
                    "@UnitType, @SerialNo, @Memory, @Firmware, @UsedMemory, @AvailableMemory, " +
                    "@TotalMemory, @Password, @ChannelAAudioVolume, " +
                    "@ChannelABGMVolume, @ChannelBAudioVolume, @ChannelBBGMVolume, @FadeTime, " +
                    "@LocalVolumeEnabled, @UpdateFirmwareFile, @TimeZone, @DaylightSavingTime, @DSTStartDate, " +
                    "@DSTStartTime, @DSTStopDate, @DSTStopTime, @NumberFiles, " +
                    "@Interval, @PlayOption, @ConnectBackDay, @ConnectBackStartTime, " +
                    "@ConnectBackStopTime, @ConnectBackRetries, @ConnectBackMinutes, @AudioTimeOut, " +
                    "@ConnectBackIPAddress1, @ConnectBackIPAddress2, @ConnectBackPort, @ChannelBStatus, @ChannelBSelection, " +
                    "@NumberChannelAPlaySchedules, @NumberChannelBPlaySchedules, @NumberChannelAPlayLists, @NumberChannelBPlayLists," +
                    "@LCD1,@LCD2,@LCDMODE,@LOCKMODE,@IPMODE, @SUBNET, @GATEWAY, @DNSMODE, @DNS1, @DNS2, @CBMODE1, @CBURL1, @CBMODE2, @CBURL2, @FadeAudioVolume, @LockNetwork, @ConnectBackPort2, @ForceReboot)" + 
                    "; SELECT ConnectBackUnitID FROM ConnectBackUnit WHERE (ConnectBackUnitID = SCOPE_IDENTITY())";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID", Global.Library[0].LibraryID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID",
                    Global.ChannelAPlaySchedule[0].PlayScheduleID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID", Global.ChannelAPlayList[0].PlayListID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID", Global.Schedule.ScheduleID));

                if (Global.Unit.MACAddress == null) Global.Unit.MACAddress = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MACAddress", Global.Unit.MACAddress));

                if (Global.Unit.UnitType == null || Global.Unit.UnitType == "") Global.Unit.UnitType = "iLink";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitType", Global.Unit.UnitType));

                if (Global.Unit.SerialNo == null) Global.Unit.SerialNo = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Memory", Global.Unit.Memory));

                if (Global.Unit.Firmware == null) Global.Unit.Firmware = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Firmware", Global.Unit.Firmware));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UsedMemory", Global.Unit.UsedMemory));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AvailableMemory", Global.Unit.AvailableMemory));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TotalMemory", Global.Unit.TotalMemory));

                if (Global.Unit.Password == null) Global.Unit.Password = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Password", Global.Unit.Password));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelAAudioVolume", Global.Unit.ChannelAAudioVolume));

                BGMVolume = Global.Unit.ChannelABGMVolume;
                if(Global.Unit.LoopThrough) BGMVolume |= 0x80;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", BGMVolume));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", Global.Unit.ChannelBAudioVolume));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", Global.Unit.ChannelBBGMVolume));
                FadeTime = (Global.Unit.FadeTimeOUT);
                FadeTime |= (Global.Unit.FadeTimeIN << 4);
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeTime", FadeTime));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LocalVolumeEnabled", Global.Unit.LocalVolumeEnabled));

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

                if (Global.Unit.ConnectBackIPAddress1 == null) Global.Unit.ConnectBackIPAddress1 = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress1", Global.Unit.ConnectBackIPAddress1));

                if (Global.Unit.ConnectBackIPAddress2 == null) Global.Unit.ConnectBackIPAddress2 = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress2", Global.Unit.ConnectBackIPAddress2));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort", (Int32) Global.Unit.ConnectBackPort));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort2", (Int32) Global.Unit.ConnectBackPort2));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBStatus", Global.Unit.ChannelBStatus));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBSelection", Global.Unit.ChannelBSelection));
                
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlaySchedules", Global.Unit.NumberChannelAPlaySchedules));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlaySchedules", Global.Unit.NumberChannelBPlaySchedules));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlayLists", Global.Unit.NumberChannelAPlayLists));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlayLists", Global.Unit.NumberChannelBPlayLists));

                if (Global.Unit.LCDLine1 == null) Global.Unit.LCDLine1 = "";
                if (Global.Unit.LCDLine2 == null) Global.Unit.LCDLine2 = "";

                if (Global.Unit.LCDLine1.Length > 16) Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Substring(0, 16);
                if (Global.Unit.LCDLine2.Length > 16) Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Substring(0, 16);

                if (Global.Unit.LCDLine1.StartsWith("\0", StringComparison.Ordinal)) Global.Unit.LCDLine1 = "";
                if (Global.Unit.LCDLine2.StartsWith("\0", StringComparison.Ordinal)) Global.Unit.LCDLine2 = "";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD1", Global.Unit.LCDLine1));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD2", Global.Unit.LCDLine2));

                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCDMODE", Global.Unit.LCDMode));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LOCKMODE", Global.Unit.UserLock));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReboot", Global.Unit.ForceRebootUnit));

                InsertExtendedData(1, Global, 0);

                Int32 UnitID = (int) TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
                string err = "";
                ReadDatabase(SerialNo, Global, -1, 1, false, err, false);
                Global.Schedule.ScheduleID = Global.Unit.UnitID = UnitID;

                Disconnect();
            }
            catch (Exception ExceptionValue)
            {
                InsertLog("gen", ExceptionValue.ToString());

                Disconnect();
                throw ExceptionValue;
            }
        }

    }
}
