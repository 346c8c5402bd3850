/*
 * Loads one unit's stored configuration from SQL Server into a TALVONIAStudioGlobal, and writes
 * that unit's general notes back. ReadTeLink700 runs a chain of queries: the Unit row found by
 * serial supplies the IDs that then key the Customer read, the second Unit read, the TeLink700
 * phone settings, seventeen per-file column reads and the recent Activity rows. Every query goes
 * through the same shared command and reader fields, so each step closes the reader before the
 * next ExecuteReader, as a connection without MARS allows only one open reader.
 * ReadActivityDatabase repeats the activity step alone and needs Activity[0].ActivityID set first.
 * WriteGeneralNotes deletes a serial's notes, then builds one insert per note and hands each to
 * ENQ.
 */
using System;
using BrinoFen;
using System.Data.SqlClient;
using System.Data.OleDb;
using PlayLogViewer;
using System.Windows.Forms;
using CustomControls;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Loads the unit with this serial number into Global: IDs, customer, unit settings, phone
        /// options, audio file list and recent activity. If no Unit row matches, nothing is loaded
        /// and Global keeps its old values. A RecType of 1 first looks for a schedule-specific
        /// TeLink700 row before using the RecordType 0 row.
        /// </summary>
        public void ReadTeLink700(String SerialNo, ref TALVONIAStudioGlobal Global, int RecType)
        {
            // Keep the caller's password before the Unit row overwrites it, so it can be put back
            // below when RecType is 1.
            String Password;
            Password = Global.Unit.Password;
            // Only the first Unit row with this serial is used, because Read is called once; any
            // later matches are ignored. The serial is passed as a parameter, so its text is never
            // spliced into the SQL.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, CustomerID, LibraryID, PlayScheduleID, PlayListID, NotesID, ActivityID FROM Unit WHERE SerialNo = @SerialNo";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
            // The reader is kept in a shared field that every later query in this class
            // overwrites, so a reader must be closed before the field is given a new one.
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            // When Read returns false the whole load is skipped, and the else branch does nothing
            // but close this reader.
            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                // These ID reads are outside any try, so a NULL ID column makes GetInt32 throw out
                // of ReadTeLink700 to the caller.
                Global.Unit.UnitID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                Global.Customer.CustomerID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                // Only slot 0 of the Library, schedule, play-list and Notes arrays gets an ID
                // here; the other slots keep whatever they held.
                Global.Library[0].LibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                Global.ChannelAPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                // Both channels get the same play-schedule ID. Both play lists also share one ID.
                Global.ChannelBPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                Global.ChannelAPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                Global.ChannelBPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                Global.Notes[0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                // Activity is reset to a single element that holds only the ActivityID. It stays
                // that way when there is no recent activity.
                Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(6);
                // Closed now because the customer query below reuses the same command, and
                // ExecuteReader fails while an earlier reader on it is still open.
                TALVONIAStudioDatabaseSqlDataReader.Close();
                // Read Customer
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Customer, Location, GroupName, AccountNo, Address, Address2, City, State, Zip, Country, Phone, Fax, ContactFirstName, ContactLastName, ContactPhone, ContactPhoneExt, ContactEmail, EmailNotification, EmailSubject, EmailAttachment, EmailMessage, ContactTitle FROM Customer WHERE CustomerID = @CustomerID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // CustomerID was just read from the Unit row, and the Customer table is looked up
                // by that value.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // This assumes the customer row exists. If it does not, or a column is NULL, the
                // catch logs the error and keeps the fields filled so far.
                TALVONIAStudioDatabaseSqlDataReader.Read();
                // Fields are assigned in column order, so when one read throws, the fields before
                // it hold new values and those after it keep the old ones. For example, a NULL
                // Address2 leaves Address updated while City, State and the rest are unchanged.
                try
                {
                    Global.Customer.Customer = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    Global.Customer.Location = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                    Global.Customer.GroupName = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                    Global.Customer.AccountNo = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                    Global.Customer.Address = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                    Global.Customer.Address2 = TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                    Global.Customer.City = TALVONIAStudioDatabaseSqlDataReader.GetString(6);
                    Global.Customer.State = TALVONIAStudioDatabaseSqlDataReader.GetString(7);
                    Global.Customer.Zip = TALVONIAStudioDatabaseSqlDataReader.GetString(8);
                    Global.Customer.Country = TALVONIAStudioDatabaseSqlDataReader.GetString(9);
                    Global.Customer.Phone = TALVONIAStudioDatabaseSqlDataReader.GetString(10);
                    Global.Customer.Fax = TALVONIAStudioDatabaseSqlDataReader.GetString(11);
                    Global.Customer.ContactFirstName = TALVONIAStudioDatabaseSqlDataReader.GetString(12);
                    Global.Customer.ContactLastName = TALVONIAStudioDatabaseSqlDataReader.GetString(13);
                    Global.Customer.ContactPhone = TALVONIAStudioDatabaseSqlDataReader.GetString(14);
                    Global.Customer.ContactPhoneExt = TALVONIAStudioDatabaseSqlDataReader.GetString(15);
                    Global.Customer.ContactEmail = TALVONIAStudioDatabaseSqlDataReader.GetString(16);
                    // GetBoolean requires a bit column; any other column type throws
                    // InvalidCastException, which the catch below logs.
                    Global.Customer.EmailNotification = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                    Global.Customer.EmailSubject = TALVONIAStudioDatabaseSqlDataReader.GetString(18);
                    Global.Customer.EmailAttachment = TALVONIAStudioDatabaseSqlDataReader.GetString(19);
                    Global.Customer.EmailMessage = TALVONIAStudioDatabaseSqlDataReader.GetString(20);
                    Global.Customer.ContactTitle = TALVONIAStudioDatabaseSqlDataReader.GetString(21);
                }
                catch(Exception ex)
                {
                    // InsertLog is passed "gen" and the full exception text, and only the message
                    // goes to the console; the method then carries on with the Unit settings read.
                    InsertLog("gen", ex.ToString());
                    Console.Write(ex.Message);
                }
                // This Close runs whether or not the customer read failed, so the Unit query below
                // can open its own reader.
                TALVONIAStudioDatabaseSqlDataReader.Close();
                // Read Unit
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT IPAddress, MACAddress, UnitType, SerialNo, Memory, Firmware, UsedMemory, AvailableMemory, TotalMemory, Password, LocalVolumeEnabled, TimeZone, DaylightSavingTime, DSTStartDate, DSTStartTime, " +
                                                                "DSTStopDate, DSTStopTime, NumberFiles, Interval, PlayOption, ConnectBackDay, ConnectBackStartTime, ConnectBackStopTime, " +
                                                                "ConnectBackRetries, ConnectBackMinutes, AudioTimeOut, ConnectBackIPAddress1, ConnectBackIPAddress2, ConnectBackPort, ChannelBStatus, ChannelBSelection, " +
                                                                "NumberChannelAPlaySchedules, NumberChannelBPlaySchedules, NumberChannelAPlayLists, NumberChannelBPlayLists " +
                                                                "FROM Unit WHERE UnitID = @UnitID";
                // UnitID from the first query keys this second Unit read. The GetXxx indexes below
                // follow the SELECT's column order, so adding or moving a column there shifts
                // every index after it.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.UnitID));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // The result of Read is not checked, since the row was found by serial moments
                // earlier. None of the reads below sits inside a try, so a NULL or mistyped column
                // here throws out of the method.
                TALVONIAStudioDatabaseSqlDataReader.Read();
                Global.Unit.IPAddress = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                Global.Unit.MACAddress = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                Global.Unit.UnitType = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                Global.Unit.SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                // GetInt16 requires a smallint column; an int column would throw
                // InvalidCastException.
                Global.Unit.Memory = TALVONIAStudioDatabaseSqlDataReader.GetInt16(4);
                Global.Unit.Firmware = TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                // GetInt64 requires bigint columns for the used, available and total memory
                // values.
                Global.Unit.UsedMemory = Convert.ToInt64(TALVONIAStudioDatabaseSqlDataReader.GetInt64(6));
                Global.Unit.AvailableMemory = Convert.ToInt64(TALVONIAStudioDatabaseSqlDataReader.GetInt64(7));
                Global.Unit.TotalMemory = Convert.ToInt64(TALVONIAStudioDatabaseSqlDataReader.GetInt64(8));
                // This stored password is the one that stays for every RecType other than 1.
                Global.Unit.Password = TALVONIAStudioDatabaseSqlDataReader.GetString(9);
                // Firmware text containing "?" is replaced with "07.00".
                if (Global.Unit.Firmware.Contains("?")) Global.Unit.Firmware = "07.00";
                if (RecType == 1)
                {
                    // With RecType 1, the caller's password wins over the stored one. If it is
                    // blank or null, "TLK700" is used.
                    Global.Unit.Password = Password;
                    if (Global.Unit.Password == "" || Global.Unit.Password == null) Global.Unit.Password = "TLK700";
                }
                // This value lasts only when no TeLink700 row is found for either RecType, or when
                // that row's read fails before reaching its LocalVolume column.
                Global.Unit.LocalVolumeEnabled = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(10);
                // When a TeLink700 row is read, this is replaced by 'E' or one of the accepted
                // codes from that row.
                Global.Unit.TimeZone = TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                Global.Unit.DaylightSavingTime = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(12));
                // GetDateTime throws on NULL, so every DST date and time column must hold a value.
                Global.Unit.DSTStartDate = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(13));
                Global.Unit.DSTStartTime = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(14));
                Global.Unit.DSTStopDate = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(15));
                Global.Unit.DSTStopTime = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(16));
                Global.Unit.NumberFiles = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(17));
                // This value lasts only when no TeLink700 row is read; otherwise the
                // MessageInterval column of that row replaces it.
                Global.Unit.Interval = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(18));
                Global.Unit.PlayOption = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(19));
                Global.Unit.ConnectBackDay = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(20));
                Global.Unit.ConnectBackStartTime = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(21));
                Global.Unit.ConnectBackStopTime = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(22));
                Global.Unit.ConnectBackRetries = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(23));
                Global.Unit.ConnectBackMins = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(24));
                Global.Unit.AudioTimeOut = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(25));
                Global.Unit.ConnectBackIPAddress1 = TALVONIAStudioDatabaseSqlDataReader.GetString(26);
                Global.Unit.ConnectBackIPAddress2 = TALVONIAStudioDatabaseSqlDataReader.GetString(27);
                // Convert.ToUInt16 throws OverflowException for a stored port outside 0 to 65535.
                Global.Unit.ConnectBackPort = Convert.ToUInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(28));
                Global.Unit.ChannelBStatus = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(29));
                Global.Unit.ChannelBSelection = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(30));
                // GetByte requires a tinyint column, so these four counts lie in 0 to 255.
                Global.Unit.NumberChannelAPlaySchedules = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(31));
                Global.Unit.NumberChannelBPlaySchedules = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(32));
                Global.Unit.NumberChannelAPlayLists = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(33));
                Global.Unit.NumberChannelBPlayLists = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(34));
                // Closed before the loop so the TeLink700 query can open a new reader on the
                // shared command.
                TALVONIAStudioDatabaseSqlDataReader.Close();
                // This runs at most twice. If no RecType 1 row exists, it tries again with RecType
                // 0. If no RecType 0 row exists either, the loop ends without loading phone or
                // file settings.
                String BaseSerialNo = SerialNo;
                // On the first pass RecType is the caller's value. The only way to loop again is a
                // RecType 1 miss, which sets it to 0, so the suffix is added at most once, and
                // BaseSerialNo lets the retry drop it.
                do
                {
                    if (RecType == 1)
                    {
                        // For RecType 1, the serial gets "-L" and the schedule ID appended. For
                        // example, serial "A100" with ScheduleID 3 becomes "A100-L3".
                        SerialNo = SerialNo + "-L" + Convert.ToString(Global.Schedule.ScheduleID);
                    }
                    // Read TeLink
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT TelephoneNo, CallOnScheduleEnabled, CallOnDemandEnabled, FaxShareEnabled, NightAnswerEnabled, CallOnSchedule, CallOnDemand,  " +
                                                                 "LocalVolume, AudioVolume, AnswerMode, SuperG3Fax, SampleRate, AnswerOnRing, NumberOfMessages," +
                                                                 "CallBackDate, CallBackTime, CallBackRetries, CallBackNumber, NightAnswerMode, NightMessageLength," +
                                                                 "NightAudioVolume, NightAnswerOnRing, NightAnswerCallCount, NightAnswerScheduleSundayOff," +
                                                                 "NightAnswerScheduleSundayOn, NightAnswerScheduleMondayOff, NightAnswerScheduleMondayOn,"+
                                                                 "NightAnswerScheduleTuesdayOff, NightAnswerScheduleTuesdayOn, NightAnswerScheduleWednesdayOff, NightAnswerScheduleWednesdayOn, " +
                                                                 "NightAnswerScheduleThursdayOff, NightAnswerScheduleThursdayOn, NightAnswerScheduleFridayOff, NightAnswerScheduleFridayOn, " +
                                                                 "NightAnswerScheduleSaturdayOff, NightAnswerScheduleSaturdayOn," +
                                                                 "LoadPriority,GroupName,TimeZone,MessageInterval,Ping,ForceLoad,GreetingType, TotalTime, DayTransferOption, DayRepeats, DayBarge, DayTransferWait, NightAnswerOnRing, NightTransferOption, NightRepeats, NightBarge, NightTransferWait, BypassAnswerOnRing FROM TeLink700 WHERE UnitID = @UnitID and RecordType = @RecordType";
                    // The SELECT lists 55 columns, indexes 0 to 54, and the reads below depend on
                    // those positions, so a column added mid-list shifts every later index.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Parameters are bound by name, so the order in which @RecordType and @UnitID
                    // are added does not matter.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", RecType));
                    // The @UnitID parameter gets the serial-number text, not the numeric UnitID,
                    // so TeLink700 rows are matched by serial.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // A false Read skips this whole block and drops to the Close and the RecType
                    // fallback after it.
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Columns 0 to 54 share one try, so a single bad column stops every read
                        // after it; fields already assigned keep their new values, and the rest
                        // keep what the Unit read or an earlier call left.
                        try
                        {
                            Global.Unit.TelephoneNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                            Global.Unit.CallOnScheduleEnabled = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(1));
                            Global.Unit.CallOnDemandEnabled = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(2));
                            Global.Unit.FaxShareEnabled = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(3));
                            Global.Unit.NightAnswerEnabled = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(4));
                            Global.Unit.CallOnSchedule = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(5));
                            Global.Unit.CallOnDemand = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(6));
                            // This overwrites the LocalVolumeEnabled value read from the Unit
                            // table. Here any nonzero integer counts as true.
                            Global.Unit.LocalVolumeEnabled = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetInt32(7));
                            // Convert.ToByte throws OverflowException for a stored volume outside
                            // 0 to 255; the catch below logs it and the rest of this row is not
                            // read.
                            Global.Unit.ChannelAAudioVolume = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetInt32(8));
                            Global.Unit.AnswerMode = TALVONIAStudioDatabaseSqlDataReader.GetInt32(9);
                            Global.Unit.SuperG3Fax = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetBoolean(10));
                            Global.Unit.SampleRate = TALVONIAStudioDatabaseSqlDataReader.GetInt32(11);
                            Global.Unit.AnswerOnRing = TALVONIAStudioDatabaseSqlDataReader.GetInt32(12);
                            Global.Unit.NumberOfMessages = TALVONIAStudioDatabaseSqlDataReader.GetInt32(13);
                            // GetDateTime throws on a NULL call-back date or time, which ends the
                            // reads for this row.
                            Global.Unit.CallBackDate = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(14));
                            Global.Unit.CallBackTime = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(15));
                            Global.Unit.CallBackRetries = TALVONIAStudioDatabaseSqlDataReader.GetInt32(16);
                            Global.Unit.CallBackNumber = TALVONIAStudioDatabaseSqlDataReader.GetString(17);
                            Global.Unit.NightAnswerMode = TALVONIAStudioDatabaseSqlDataReader.GetInt32(18);
                            Global.Unit.NightMessageLength = TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                            Global.Unit.NightAudioVolume = TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                            Global.Unit.NightAnswerOnRing = TALVONIAStudioDatabaseSqlDataReader.GetInt32(21);
                            // Convert.ToInt16 throws OverflowException for a stored call count
                            // outside -32768 to 32767.
                            Global.Unit.NightAnswerCallCount = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(22));
                            // Each day has an Off and an On time, read Sunday through Saturday as
                            // columns 23 to 36.
                            Global.Unit.NightAnswerScheduleSundayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(23));
                            Global.Unit.NightAnswerScheduleSundayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(24));
                            Global.Unit.NightAnswerScheduleMondayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(25));
                            Global.Unit.NightAnswerScheduleMondayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(26));
                            Global.Unit.NightAnswerScheduleTuesdayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(27));
                            Global.Unit.NightAnswerScheduleTuesdayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(28));
                            Global.Unit.NightAnswerScheduleWednesdayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(29));
                            Global.Unit.NightAnswerScheduleWednesdayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(30));
                            Global.Unit.NightAnswerScheduleThursdayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(31));
                            Global.Unit.NightAnswerScheduleThursdayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(32));
                            Global.Unit.NightAnswerScheduleFridayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(33));
                            Global.Unit.NightAnswerScheduleFridayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(34));
                            Global.Unit.NightAnswerScheduleSaturdayOff = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(35));
                            Global.Unit.NightAnswerScheduleSaturdayOn = Convert.ToDateTime(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(36));
                            // Only the low four bits are kept as the load priority. For example, a
                            // stored 0x23 gives 3.
                            Global.Schedule.LoadPriority = TALVONIAStudioDatabaseSqlDataReader.GetInt32(37) & 0x0F;
                            // GroupName is cleared first, so a NULL column leaves it empty instead
                            // of holding the customer's value.
                            Global.Customer.GroupName = "";
                            // This inner try lets a NULL GroupName be logged without leaving the
                            // outer block, so the time zone and all later columns are still read.
                            try
                            {
                                Global.Customer.GroupName = TALVONIAStudioDatabaseSqlDataReader.GetString(38);
                            }
                            catch (Exception ex)
                            {
                                InsertLog("gen", ex.ToString());
                                Console.WriteLine(ex.Message);
                            }
                            // The default is 'E' (character code 69). It stays unless the column
                            // holds the code of 'C', 'M', 'P' or 'E'. A value of 9999 also keeps
                            // the default.
                            Global.Unit.TimeZone = Convert.ToInt16('E');
                            // GetInt32 means this TimeZone column must be an int, unlike the Unit
                            // table's TimeZone, which is read as a smallint.
                            Int32 TimeZoneTemp = TALVONIAStudioDatabaseSqlDataReader.GetInt32(39);
                            if (TimeZoneTemp != 9999)
                            {
                                // The test compares against character codes: a stored 77 matches
                                // 'M' and is kept, while a stored 88 matches none of the four and
                                // leaves 69.
                                if (TimeZoneTemp == 'C' || TimeZoneTemp == 'M' || TimeZoneTemp == 'P' || TimeZoneTemp == 'E')
                                {
                                    Global.Unit.TimeZone = Convert.ToInt16(TimeZoneTemp);
                                }
                            }
                            // This replaces the Interval read from the Unit table with the
                            // TeLink700 value.
                            Global.Unit.Interval = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(40));
                            // ForceLoad is read here, before the file loop below uses it as a bit
                            // mask.
                            Global.Unit.Ping = TALVONIAStudioDatabaseSqlDataReader.GetInt32(41);
                            Global.Unit.ForceLoad = TALVONIAStudioDatabaseSqlDataReader.GetInt32(42);
                            Global.Unit.GreetingType = TALVONIAStudioDatabaseSqlDataReader.GetInt32(43);
                            
                            Global.Unit.TotalTime = TALVONIAStudioDatabaseSqlDataReader.GetInt32(44);
                            Global.Unit.DayTransferOption = TALVONIAStudioDatabaseSqlDataReader.GetInt32(45);
                            Global.Unit.DayRepeats = TALVONIAStudioDatabaseSqlDataReader.GetInt32(46);
                            // Convert.ToBoolean on an int gives true for any nonzero value, so a
                            // stored 2 sets DayBarge to true, just like 1 does.
                            Global.Unit.DayBarge = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetInt32(47));
                            Global.Unit.DayTransferWait = TALVONIAStudioDatabaseSqlDataReader.GetInt32(48);
                            // This reads the same NightAnswerOnRing column again and overwrites
                            // the value set from column 21.
                            Global.Unit.NightAnswerOnRing = TALVONIAStudioDatabaseSqlDataReader.GetInt32(49);
                            Global.Unit.NightTransferOption = TALVONIAStudioDatabaseSqlDataReader.GetInt32(50);
                            Global.Unit.NightRepeats  = TALVONIAStudioDatabaseSqlDataReader.GetInt32(51);
                            Global.Unit.NightBarge = Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetInt32(52));
                            Global.Unit.NightTransferWait = TALVONIAStudioDatabaseSqlDataReader.GetInt32(53);
                            Global.Unit.BypassAnswerOnRing = TALVONIAStudioDatabaseSqlDataReader.GetInt32(54);
                        
                            // The reader is closed here on success. The Close after the catch
                            // makes sure it is also closed when a column read fails.
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                        }
                        catch (Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            Console.WriteLine(ex.Message);
                        }
                        
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        // Reset every library slot before the file loop. Slots past the 17 loaded
                        // files then show "----" and size 0, and nothing is left over from an
                        // earlier unit.
                        for (int i = 0; i < TALVONIAStudioGlobal.MAX_FILES; i++)
                        {
                            Global.Library[i].LibraryID = 0;
                            Global.Library[i].FileNumber = 0;
                            Global.Library[i].FileID = "";
                            Global.Library[i].FileName = "----";
                            Global.Library[i].FilePath = "";
                            Global.Library[i].FileSize = 0;
                        }
                        // Bit i of ForceLoad flags file i+1 for a forced reload. For example,
                        // ForceLoad 5 (binary 101) flags files 1 and 3.
                        Int64 MaskValue = 1;
                        // The table holds File1 to File17 columns, and each one is read with its
                        // own query.
                        for (int i = 0; i < 17; i++)
                        {
                            String FileName;
                            String FilePath;
                            String FileLen;
                            // For i = 0 the three column names are File1, File1Path and File1Len;
                            // for i = 16 they are File17, File17Path and File17Len.
                            FileName = "File" + Convert.ToString(i + 1);
                            FilePath = "File" + Convert.ToString(i + 1) + "Path";
                            FileLen = "File" + Convert.ToString(i + 1) + "Len";
                            // Column names come only from the loop counter, never from outside
                            // input.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT " + FileName + ", " + FilePath + ", " + FileLen +
                                                                     " FROM TeLink700" +
                                                                     " WHERE UnitID = @UnitID and RecordType = @RecordType";
                            // The same RecType and serial as the row just found are reused, so
                            // every file query reads columns from that same TeLink700 row.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", RecType));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                            // Seventeen separate queries run here, and each one opens and closes
                            // its own reader on the shared command.
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            try
                            {
                                // If no row is returned, the slot keeps the reset values and the
                                // mask is not shifted.
                                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    // A NULL or mistyped column throws here. The catch logs it,
                                    // and the slot keeps whatever values were already set.
                                    Global.Library[i].FileName = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                    Global.Library[i].FilePath = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                    // GetInt32 requires an int length column; a NULL length throws
                                    // and is logged, after FileName and FilePath have already been
                                    // set.
                                    Global.Library[i].FileSize = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                                    // MaskValue is a long and ForceLoad an int, so the AND is done
                                    // in 64 bits. For ForceLoad 6 and the second file, 2 AND 6
                                    // gives 2, which is nonzero, so ForceReload is true.
                                    if (Convert.ToBoolean(MaskValue & Global.Unit.ForceLoad))
                                    {
                                        Global.Library[i].ForceReload = true;
                                    }
                                    else
                                    {
                                        Global.Library[i].ForceReload = false;
                                    }
                                    // The mask moves on only when a row was read, so bit positions
                                    // stay lined up with file slots.
                                    MaskValue = MaskValue << 1;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Here the error goes only to the log and not to the console, and
                                // the loop moves on to the next file.
                                InsertLog("gen", ex.ToString());
                            }
                            // Closed on success or failure, so the next file's query can open a
                            // reader.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        // A row was found and the file list was loaded, so skip the RecType 0
                        // attempt.
                        break;
                    }
                    // Reached only when Read returned false, because the found branch ends in
                    // break; the empty reader is closed before the retry or the activity query.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // This runs only when no row was found for the current RecType.
                    if (RecType == 1) 
                    {
                        // With RecType set to 0, the second pass skips the suffix and queries the
                        // RecordType 0 row. The else branch ends the loop on a RecType 0 miss, or
                        // on a first-pass miss with any RecType other than 1.
                        RecType = 0; 
                        // Without restoring BaseSerialNo, the fallback query would still carry the
                        // -L suffix.
                        SerialNo = BaseSerialNo;
                    }
                    else 
                        break;
                }
                while (true);
                // Read Activity
                try
                {
                    // Activity rows are counted first, so the array can be sized exactly before
                    // the rows are read.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Count(Number) FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days)";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Activity[0].ActivityID was set from the Unit row when the array was
                    // recreated with one element.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                    // @NowDate is the local clock of the machine running this code, so Activity
                    // times are measured against local time.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", DateTime.Now));
                    // The ActivityDays registry value must be stored as an integer, or the cast
                    // throws. The catch below then logs it and leaves Activity as it is.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // COUNT returns one row even when nothing matches, so the real test is whether
                    // the count is above zero.
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        if (TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) > 0)
                        {
                            // The filter is the same as in the count query, ordered oldest first,
                            // so Activity[0] gets the earliest entry in the window.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID, Number, DateTime, Host, Type, ScheduleNo, Description FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days) ORDER BY DateTime ASC";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", DateTime.Now));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));
                            // The count is read before the reader closes, because GetInt32 needs
                            // the open reader.
                            Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            // The row query can open only after the count reader has been closed.
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            int Idx = 0;
                            // Idx follows the read order, so rows land in the array in ascending
                            // DateTime order.
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                Global.Activity[Idx].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                Global.Activity[Idx].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                                Global.Activity[Idx].DateTime = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(2);
                                // GetString throws on a NULL Host, Type or Description; the catch
                                // below then logs it, and the slots not yet filled stay as the new
                                // array left them.
                                Global.Activity[Idx].Host = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                                Global.Activity[Idx].Type = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                                Global.Activity[Idx].ScheduleNo = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                                Global.Activity[Idx].Description = TALVONIAStudioDatabaseSqlDataReader.GetString(6);
                                Idx++;
                            }
                        }
                    }
                    // Closes either the count reader, when the count was zero, or the row reader
                    // after the loop.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                catch(Exception Ex)
                {
                    // Errors from the registry cast, either query or any column read all end here,
                    // and the method returns with whatever Activity holds at that point.
                    InsertLog("gen", Ex.ToString());
                    Console.WriteLine(Ex.Message);
                }

            }
            else
            {
                // The unmatched Unit reader is closed, so the shared command can be used again by
                // the next call.
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }
        }
        /// <summary>
        /// Requires Global.Activity[0].ActivityID to be set. The array is replaced only when recent
        /// rows exist; otherwise Activity is left unchanged.
        /// </summary>
        public void ReadActivityDatabase(TALVONIAStudioGlobal Global)
        {
            // This is the same count-then-read sequence as the activity step of ReadTeLink700, but
            // with no try, so an exception from the registry cast or any read goes to the caller.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Count(Number) FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days)";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            // If Activity is null or empty, indexing slot 0 throws before any query runs.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", DateTime.Now));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                if (TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) > 0)
                {
                    // Ordered by DateTime ascending, so Activity[0] gets the oldest row in the
                    // window.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID, Number, DateTime, Host, Type, ScheduleNo, Description FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days) ORDER BY DateTime ASC";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", DateTime.Now));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));
                    // The array is sized from the count while the count reader is still open.
                    Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                    // Closed before the second ExecuteReader on the same command.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    int Idx = 0;
                    // Each row fills the next slot, with Idx starting at 0 and rising by one per
                    // row.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Global.Activity[Idx].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.Activity[Idx].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                        Global.Activity[Idx].DateTime = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(2);
                        Global.Activity[Idx].Host = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                        Global.Activity[Idx].Type = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                        Global.Activity[Idx].ScheduleNo = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                        Global.Activity[Idx].Description = TALVONIAStudioDatabaseSqlDataReader.GetString(6);
                        Idx++;
                    }
                }
            }
            // Closes the count reader when there were no rows, or the row reader after the loop.
            TALVONIAStudioDatabaseSqlDataReader.Close();
        }
        /// <summary>
        /// Replaces all general notes stored under this serial number: it deletes them first, then
        /// inserts one row per entry in Global.Notes.
        /// </summary>
        public void WriteGeneralNotes(String SerialNo, ref TALVONIAStudioGlobal Global)
        {
            // Notes are keyed by serial number in IDCode, and this delete command with its
            // parameter is left on the shared command for ENQ; each loop pass then replaces both
            // the text and the parameters.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM GeneralNotes WHERE IDCode = @IDCode";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            // A null serial is sent as DBNull.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IDCode", (object)SerialNo ?? DBNull.Value));
            // ENQ is called once the delete command is set up, and before any inserts are built.
            ENQ();
            // With an empty Notes array the loop body never runs, so no insert is built and ENQ is
            // called only once.
            for (int i = 0; i < Global.Notes.Length; i++)
            {
                // The VALUES list relies on the GeneralNotes column order: IDCode, Number,
                // DateTime, Field1, Field2.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO GeneralNotes VALUES (@IDCode, @Number, @DateTime, @Field1, @Field2)";
                // Clearing drops the previous pass's parameters, @IDCode included, which is added
                // again at the end of each pass.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // A note number of 0 is replaced with the note's position, counting from 1. This
                // also updates Global.Notes.
                if (Global.Notes[i].Number == 0) { Global.Notes[i].Number = Convert.ToInt16(i + 1); }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", Global.Notes[i].Number));
                // Dates before 2008, including the DateTime default, are replaced with the current
                // time.
                if (Global.Notes[i].DateTime.Year < 2008) Global.Notes[i].DateTime = DateTime.Now;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", Global.Notes[i].DateTime));
                string TempStr;
                // Logon goes into Field1 and Description into Field2.
                TempStr = Global.Notes[i].Logon;
                // Null text is sent as an empty string.
                if (TempStr == null) { TempStr = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Field1", TempStr));
                TempStr = Global.Notes[i].Description;
                if (TempStr == null) { TempStr = ""; }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Field2", TempStr));
                // @IDCode is added last, but parameters are bound by name, so its place in the
                // list does not matter.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IDCode", SerialNo));
                // ENQ is called once per note, after the insert text and all five parameters for
                // that note are in place.
                ENQ();
            }
        }
    }
}
