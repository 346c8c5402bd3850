/*
 * Saves one TeLink 700 unit's settings from the shared Global object into the Customer, Unit and
 * TeLink700 tables, and updates Global in place with the IDs, defaults and force-load mask it
 * works out. Unless RecType is 1, it looks the serial number up in Unit. A unit that is not found
 * gets default values in Global and new Customer and Unit rows; a unit that is found has those
 * rows updated by their IDs. It then finds or creates the TeLink700 row keyed by the serial string
 * and rewrites its telephony, night-answer and seventeen file-slot columns. Every statement reuses
 * the class's single command and reader fields, so each step clears the parameter list and closes
 * the reader before the next command is built.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Global is passed by ref and written to throughout, so the caller sees the looked-up IDs,
        /// any defaults and the recomputed ForceLoad. RecType 1 skips the Customer and Unit tables
        /// and only writes a TeLink700 row under a serial number with "-L" and the schedule ID
        /// appended. RecType 0 writes the row with LoadScheduleID 0. Any other RecType goes through
        /// the Unit path and then matches the row by Global.Schedule.ScheduleID. Global.Library
        /// must hold at least 17 entries, because the later loops index 0 to 16 without checking.
        /// </summary>
        public void WriteTeLink700(string SerialNo, ref BrinoFen.TALVONIAStudioGlobal Global, int RecType)
        {
            // Only used when a Customer row is inserted. It then holds the output parameter that
            // brings back the new CustomerID.
            SqlParameter ErrNoParameter = new SqlParameter();

            // A single fixed date that is written into every date and time field that gets a
            // default below, so all of those fields share one value.
            DateTime timeNoChange = new DateTime(2009, 9, 1);
            // Decides between INSERT and UPDATE for the Customer, Unit and TeLink700 statements.
            // For RecType 1 it is set instead by the TeLink700 lookup further down.
            bool NewRecord = false;
            string s;
            int i;
            int zeroID;
            Int64 bits;
            Int64 bitvalue;

	        // This block runs to the brace just before the RecType == 1 test, so RecType 1 never
	        // reads or writes Customer or Unit.
	        if (RecType != 1) 
	        {
	        // Reads the keys of the unit's related rows. Their column order fixes the GetInt32
	        // indexes 0 to 6 used below.
	        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, CustomerID, LibraryID, PlayScheduleID, PlayListID, NotesID, ActivityID FROM Unit WHERE SerialNo = @SerialNo";
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo)); 
	        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

	        // The reader is closed in both branches, because the shared command is run again right
	        // after and cannot run while this reader is open.
	        if (TALVONIAStudioDatabaseSqlDataReader.Read()) 
	        {
                Global.Unit.UnitID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                Global.Customer.CustomerID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                Global.Library [0].LibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                Global.ChannelAPlaySchedule [0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                // Unit stores a single PlayScheduleID and a single PlayListID, so channel A and
                // channel B are both given the same values.
                Global.ChannelBPlaySchedule [0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                Global.ChannelAPlayList [0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                Global.ChannelBPlayList [0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                Global.Notes [0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                // Replaces any earlier Activity array with a one-element array that holds only
                // this unit's ActivityID.
                Global.Activity = new BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioActivity [1];
                Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(6);
		        TALVONIAStudioDatabaseSqlDataReader.Close();
	        }
	        else
	        {
		        // No Unit row matches this serial number, so everything after this point treats
		        // the unit as new.
		        TALVONIAStudioDatabaseSqlDataReader.Close();
		        NewRecord = true;
	        }

	        if (NewRecord) 
	        {
                // When Force700UpdateCustomer is set, the customer fields the caller put in Global
                // are kept and become the new Customer row. Otherwise they are blanked, and the
                // TimeZone is given a fixed code.
                if (Force700UpdateCustomer == false)
                {
                    Global.Customer.Customer = "";
                    Global.Customer.Location = "";
                    Global.Customer.GroupName = "";
                    Global.Customer.AccountNo = "";
                    Global.Customer.Address = "";
                    Global.Customer.Address2 = "";
                    Global.Customer.City = "";
                    Global.Customer.State = "";
                    Global.Customer.Zip = "";
                    Global.Customer.Country = "";
                    Global.Customer.Phone = "";
                    Global.Customer.Fax = "";
                    Global.Customer.ContactTitle = "";
                    Global.Customer.ContactFirstName = "";
                    Global.Customer.ContactLastName = "";
                    Global.Customer.ContactPhone = "";
                    Global.Customer.ContactPhoneExt = "";
                    Global.Customer.ContactEmail = "";
                    Global.Customer.EmailSubject = "";
                    Global.Customer.EmailAttachment = "";
                    Global.Customer.EmailMessage = "";
                    Global.Unit.TimeZone = 69;
                }

                // Reads Global.Unit.SerialNo as it stood on entry. The SerialNo argument is copied
                // into Global further down, and only when Force700Update is false.
                Global.Unit.UnitType = BrinoFen.logclass.TypeString(Global.Unit.SerialNo, Global.Unit.NightAnswerEnabled);

                // These defaults are applied to every new unit, whatever the two force flags say.
                Global.Unit.IPAddress = "";
                Global.Unit.MACAddress = "";

                Global.Unit.LoopThrough = false;
                Global.Unit.ChannelABGMVolume = 0;
                Global.Unit.ChannelBAudioVolume = 0;
                Global.Unit.ChannelBBGMVolume = 0;
                Global.Unit.FadeTimeIN = 0;
                Global.Unit.FadeTimeOUT = 0;
                Global.Unit.DSTStartDate = timeNoChange;
                Global.Unit.DSTStartTime = timeNoChange;
                Global.Unit.DSTStopDate = timeNoChange;
                Global.Unit.DSTStopTime = timeNoChange;
                Global.Unit.NumberFiles = 0;
                Global.Unit.PlayOption = 0;
                Global.Unit.ConnectBackDay = 0;
                Global.Unit.ConnectBackStartTime = timeNoChange;
                Global.Unit.ConnectBackStopTime = timeNoChange;
                Global.Unit.ConnectBackRetries = 0;
                Global.Unit.ConnectBackMins = 0;
                Global.Unit.AudioTimeOut = 0;
                Global.Unit.ConnectBackIPAddress1 = "";
                Global.Unit.ConnectBackIPAddress2 = "";
                Global.Unit.ConnectBackPort = 0;
                Global.Unit.ChannelBStatus = false;
                Global.Unit.ChannelBSelection = 0;
                Global.Unit.NumberChannelAPlayLists = 0;
                Global.Unit.NumberChannelBPlayLists = 0;
                Global.Unit.NumberChannelAPlaySchedules = 0;
                Global.Unit.NumberChannelBPlaySchedules = 0;
                Global.Unit.CallBackDate = timeNoChange;
                Global.Unit.CallBackTime = timeNoChange;
                Global.Unit.CallBackRetries = 0;
                Global.Unit.CallBackNumber = "";
                // Resetting the schedule here also sets the LoadScheduleID and LoadPriority that
                // the TeLink700 statements later write to 0 for a new unit.
                Global.Schedule.ScheduleID = 0;
                Global.Schedule.LoadPriority = 0;
                Global.Unit.GreetingType = 0;
                Global.Unit.TotalTime = 0;
                Global.Unit.DayTransferOption = 0;
                Global.Unit.DayRepeats = 0;
                Global.Unit.DayBarge = false;
                Global.Unit.DayTransferWait = 0;
                Global.Unit.NightTransferOption = 0;
                Global.Unit.NightRepeats = 0;
                Global.Unit.NightBarge = false;
                Global.Unit.NightTransferWait = 0;
                Global.Unit.BypassAnswerOnRing = 0;
                Global.Unit.DaylightSavingTime = false ;

                // With Force700Update false, the caller's identity, memory and telephony fields
                // are replaced with defaults. With it set, those values from Global are saved
                // unchanged.
                if (Force700Update == false)
                {
                    Global.Unit.SerialNo = SerialNo;
                    Global.Unit.Firmware = "07.00";
                    Global.Unit.Memory = 64;
                    Global.Unit.UsedMemory = 0;
                    Global.Unit.AvailableMemory = 0;
                    // 65536 * 1024 = 67108864, which is 64 × 1024 × 1024 and matches Memory = 64.
                    Global.Unit.TotalMemory = (65536 * 1024); // 0x4000000;

                    // Both Password and TelephoneNo have .Length read here, so on this path
                    // neither may be null in Global.
                    if (Global.Unit.Password.Length == 0)
                        Global.Unit.Password = "TLK700";

                    Global.Unit.ChannelAAudioVolume = 0;
                    Global.Unit.LocalVolumeEnabled = false;

                    if (Global.Unit.TelephoneNo.Length == 0)
                        Global.Unit.TelephoneNo = "";

                    Global.Unit.CallOnScheduleEnabled = false;
                    Global.Unit.CallOnDemandEnabled = false;
                    Global.Unit.FaxShareEnabled = false;
                    Global.Unit.CallOnSchedule = false;
                    Global.Unit.CallOnDemand = false;
                    Global.Unit.SuperG3Fax = false;
                    Global.Unit.SampleRate = 34;
                    Global.Unit.AnswerOnRing = 2;
                    Global.Unit.NumberOfMessages = 0;
                    Global.Unit.Interval = 0;

                    // Greeter serial numbers override the memory defaults: 8388608 = 8 × 1024 ×
                    // 1024, which matches Memory = 8.
                    if (BrinoFen.logclass.IsUnitGreeter(SerialNo))
                    {
                        Global.Unit.Memory = 8;
                        Global.Unit.TotalMemory = 8388608;
                        Global.Unit.TimeZone = 69;
                    }
                }

                // The night-answer settings are reset when defaults are wanted, and also under
                // Force700Update whenever night answer is disabled. So a forced update keeps them
                // only when night answer is on.
                if ((Force700Update == false) || (Global.Unit.NightAnswerEnabled == false))
                {
                    Global.Unit.NightAnswerMode = 0;
                    Global.Unit.NightMessageLength = 0;
                    // 0x0F is 15.
                    Global.Unit.NightAudioVolume = 0x0F;

                    Global.Unit.NightAnswerOnRing = 3;
                    Global.Unit.NightAnswerCallCount = 0;
                    Global.Unit.NightAnswerScheduleSundayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleSundayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleMondayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleMondayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleTuesdayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleTuesdayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleWednesdayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleWednesdayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleThursdayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleThursdayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleFridayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleFridayOn = timeNoChange;
                    Global.Unit.NightAnswerScheduleSaturdayOff = timeNoChange;
                    Global.Unit.NightAnswerScheduleSaturdayOn = timeNoChange;
                }

                // This loop is bounded by MAX_FILES, while the TeLink700 parameter loops below
                // always use 17 entries.
                if (Force700Update == false)
                {
                    for (i = 0; i < BrinoFen.TALVONIAStudioGlobal.MAX_FILES; i++)
                    {
                        Global.Library[i].FileName = "";
                        Global.Library[i].FilePath = "";
                        Global.Library[i].FileSize = 0;
                        Global.Library[i].FileID = "";
                    }
                }
	        }

	        // The INSERT gives VALUES without a column list, so the order of the placeholders must
	        // match the order of the Customer table's columns. SCOPE_IDENTITY copies the new
	        // identity into the @CustomerID output parameter.
	        if (NewRecord)
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Customer VALUES (@Customer, @Location, @GroupName, @AccountNo, @Address, @Address2, @City, @State, @Zip, @Country, @Phone, @Fax, @ContactFirstName, @ContactLastName, @ContactPhone, @ContactPhoneExt, @ContactEmail, @EmailNotification, @EmailSubject, @EmailAttachment, @EmailMessage, @ContactTitle); SET @CustomerID = SCOPE_IDENTITY()";
	
	        else
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Customer SET Customer = @Customer, Location = @Location, GroupName = @GroupName, AccountNo = @AccountNo, Address = @Address, Address2 = @Address2, City = @City, State = @State, Zip = @Zip, Country = @Country, Phone = @Phone, Fax = @Fax, ContactFirstName = @ContactFirstName, ContactLastName = @ContactLastName, ContactPhone = @ContactPhone, ContactPhoneExt = @ContactPhoneExt, ContactEmail = @ContactEmail, EmailNotification = @EmailNotification, EmailSubject = @EmailSubject, EmailAttachment = @EmailAttachment, EmailMessage = @EmailMessage, ContactTitle = @ContactTitle WHERE CustomerID = @CustomerID";

	        // Clearing the list removes the @SerialNo parameter from the lookup, which neither
	        // Customer statement uses.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Customer", Global.Customer.Customer)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Location", Global.Customer.Location)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", Global.Customer.GroupName)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AccountNo", Global.Customer.AccountNo)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address", Global.Customer.Address)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address2", Global.Customer.Address2)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@City", Global.Customer.City)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@State", Global.Customer.State)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Zip", Global.Customer.Zip)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Country", Global.Customer.Country)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Phone", Global.Customer.Phone)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Fax", Global.Customer.Fax)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactFirstName", Global.Customer.ContactFirstName)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactLastName", Global.Customer.ContactLastName)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhone", Global.Customer.ContactPhone)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhoneExt", Global.Customer.ContactPhoneExt)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactEmail", Global.Customer.ContactEmail));
            // EmailNotification is not reset in the new-record defaults above, so it is always
            // written as the caller set it.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailNotification", Global.Customer.EmailNotification));
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailSubject", Global.Customer.EmailSubject));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailAttachment", Global.Customer.EmailAttachment));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailMessage", Global.Customer.EmailMessage));
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactTitle", Global.Customer.ContactTitle));

	        // The same name, @CustomerID, is an output parameter for the INSERT and an input key
	        // for the UPDATE's WHERE.
	        if (NewRecord) 
	        {
		        ErrNoParameter = new SqlParameter("@CustomerID", System.Data.SqlDbType.Int);
		        ErrNoParameter.Direction = System.Data.ParameterDirection.Output;
	            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(ErrNoParameter);
	        }
	        else
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID)); 

	        // The Customer statement is built, so it is handed to ENQ here. This must happen
	        // before the Unit insert, which needs the new CustomerID.
	        ENQ();

	        // The output value is read only after ENQ. The int cast expects it to hold the
	        // identity set by SCOPE_IDENTITY.
	        if (NewRecord) 
		        Global.Customer.CustomerID = (int)ErrNoParameter.Value;

	        // A new unit's ActivityID is the highest existing ActivityID plus one, so that it can
	        // be stored in the Unit row below.
	        if (NewRecord) 
	        {
                // Because of the descending order, the first row read holds the largest
                // ActivityID.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID FROM Activity ORDER BY ActivityID DESC";
		        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                Global.Activity = new BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
		        if (TALVONIAStudioDatabaseSqlDataReader.Read()) 
		        {
		            // For example, if the largest ActivityID is 41, the new unit gets 42.
		            Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
			        TALVONIAStudioDatabaseSqlDataReader.Close();

		        }
		        else 
		        {
			        TALVONIAStudioDatabaseSqlDataReader.Close();
			        // An empty Activity table gives the first unit ActivityID 1.
			        Global.Activity[0].ActivityID = 1;
		        }
	        }

	        // As with Customer, the INSERT is positional, so its placeholder order must follow the
	        // Unit table's column order. The UPDATE does not change the CustomerID, LibraryID,
	        // PlayScheduleID, PlayListID, NotesID or ActivityID links.
	        if (NewRecord)
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Unit VALUES (@CustomerID, @LibraryID, @PlayScheduleID, @PlayListID, @NotesID, @ActivityID, @IPAddress, @MACAddress, @UnitType, @SerialNo, @Memory, @Firmware, @UsedMemory, @AvailableMemory, @TotalMemory, @Password, @ChannelAAudioVolume, @ChannelABGMVolume, @ChannelBAudioVolume, @ChannelBBGMVolume, @FadeTime, @LocalVolumeEnabled, @TimeZone, @DaylightSavingTime, @DSTStartDate, @DSTStartTime, @DSTStopDate, @DSTStopTime, @NumberFiles, @Interval, @PlayOption, @ConnectBackDay, @ConnectBackStartTime, @ConnectBackStopTime, @ConnectBackRetries, @ConnectBackMinutes, @AudioTimeOut, @ConnectBackIPAddress1, @ConnectBackIPAddress2, @ConnectBackPort, @ChannelBStatus, @ChannelBSelection, @NumberChannelAPlaySchedules, @NumberChannelBPlaySchedules, @NumberChannelAPlayLists, @NumberChannelBPlayLists, @UpdateFirmwareFile,@LCD1,@LCD2,@LCDMODE,@LOCKMODE,@IPMODE, @SUBNET, @GATEWAY, @DNSMODE, @DNS1, @DNS2, @CBMODE1, @CBURL1, @CBMODE2, @CBURL2, @FadeAudioVolume, @LockNetwork, @ConnectBackPort2, @ForceReboot, @SelectedGenre); SELECT UnitID FROM Unit WHERE (UnitID = SCOPE_IDENTITY())";
	        else 
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET IPAddress = @IPAddress, MACAddress = @MACAddress, UnitType = @UnitType, SerialNo = @SerialNo, Memory = @Memory, Firmware = @Firmware, UsedMemory = @UsedMemory, AvailableMemory = @AvailableMemory, TotalMemory = @TotalMemory, Password = @Password, ChannelAAudioVolume = @ChannelAAudioVolume, ChannelABGMVolume = @ChannelABGMVolume, ChannelBAudioVolume = @ChannelBAudioVolume, ChannelBBGMVolume = @ChannelBBGMVolume, FadeTime = @FadeTime, LocalVolumeEnabled = @LocalVolumeEnabled, TimeZone = @TimeZone, DaylightSavingTime = @DaylightSavingTime, DSTStartDate = @DSTStartDate, DSTStartTime = @DSTStartTime, DSTStopDate = @DSTStopDate, DSTStopTime = @DSTStopTime, NumberFiles = @NumberFiles, Interval = @Interval, PlayOption = @PlayOption, ConnectBackDay = @ConnectBackDay, ConnectBackStartTime = @ConnectBackStartTime, ConnectBackStopTime = @ConnectBackStopTime, ConnectBackRetries = @ConnectBackRetries, ConnectBackMinutes = @ConnectBackMinutes, AudioTimeOut = @AudioTimeOut, ConnectBackIPAddress1 = @ConnectBackIPAddress1, ConnectBackIPAddress2 = @ConnectBackIPAddress2, ConnectBackPort = @ConnectBackPort, ConnectBackPort2 = @ConnectBackPort2, ChannelBStatus = @ChannelBStatus, ChannelBSelection = @ChannelBSelection, NumberChannelAPlaySchedules = @NumberChannelAPlaySchedules, NumberChannelBPlaySchedules = @NumberChannelBPlaySchedules, NumberChannelAPlayLists = @NumberChannelAPlayLists, NumberChannelBPlayLists = @NumberChannelBPlayLists, LCD1 = @LCD1, LCD2 = @LCD2, LCDMODE = @LCDMODE, LOCKMODE = @LOCKMODE, IPMODE = @IPMODE, SUBNET = @SUBNET, GATEWAY = @GATEWAY, DNSMODE = @DNSMODE, DNS1 = @DNS1, DNS2 = @DNS2, CBMODE1 = @CBMODE1, CBURL1 = @CBURL1, CBMODE2 = @CBMODE2, CBURL2 = @CBURL2, FadeAudioVolume = @FadeAudioVolume, LockNetwork = @LockNetwork, ForceReboot = @ForceReboot, SelectedGenre = @SelectedGenre WHERE UnitID = @UnitID";

	        // Drops every Customer parameter, including @CustomerID, before the Unit parameters
	        // are added. Only the INSERT adds @CustomerID back.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

	        // Used as an explicit integer zero for the link IDs of a new unit and for the volume
	        // and fade parameters.
	        zeroID = 0;

	        // These link parameters are added only for the INSERT. A new unit starts with zero
	        // Library, PlaySchedule, PlayList and Notes IDs, plus the ActivityID worked out above.
	        if (NewRecord) 
	        {
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", zeroID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", zeroID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", zeroID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", zeroID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID)); 
	        }

	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MACAddress", Global.Unit.MACAddress)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitType", Global.Unit.UnitType)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Memory", Global.Unit.Memory)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Firmware", Global.Unit.Firmware)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UsedMemory", Global.Unit.UsedMemory)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AvailableMemory", Global.Unit.AvailableMemory)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TotalMemory", Global.Unit.TotalMemory)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Password", Global.Unit.Password)); 

            // The four volume parameters and @FadeTime are always 0 from zeroID, whatever
            // Global.Unit holds. The FadeTimeIN and FadeTimeOUT fields are not read here.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelAAudioVolume", zeroID));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", zeroID));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", zeroID));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", zeroID));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeTime", zeroID));

	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LocalVolumeEnabled", Global.Unit.LocalVolumeEnabled)); 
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
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress1", Global.Unit.ConnectBackIPAddress1)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress2", Global.Unit.ConnectBackIPAddress2));
            // The casts make the two port parameters carry int values whatever type the port
            // fields have in Global.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort",(int) Global.Unit.ConnectBackPort)); 
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort2", (int)Global.Unit.ConnectBackPort2));
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBStatus", Global.Unit.ChannelBStatus)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBSelection", Global.Unit.ChannelBSelection)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlaySchedules", Global.Unit.NumberChannelAPlaySchedules)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlaySchedules", Global.Unit.NumberChannelBPlaySchedules)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlayLists", Global.Unit.NumberChannelAPlayLists)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlayLists", Global.Unit.NumberChannelBPlayLists)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UpdateFirmwareFile", "")); 

	        // Only the UPDATE's WHERE clause refers to @UnitID. It takes the ID read from Unit at
	        // the start of the method.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.UnitID)); 

	        // The LCD text parameters are always sent as empty strings, and @UpdateFirmwareFile
	        // above is empty in the same way.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD1", "")); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD2", "")); 

	        // The loop counter i is reused here only to pass an integer 0 for @LCDMODE.
	        i = 0;
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCDMODE", i));
	        // LOCKMODE comes from Global.Unit.UserLock.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LOCKMODE", Global.Unit.UserLock));

            // ForceReboot is always written as false by this method.
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReboot", false));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SelectedGenre", Global.Unit.SelectedGenre));

            // Called after the Unit parameters are in place and before ENQ, with the command still
            // loaded, so whatever it adds travels with this statement.
            InsertExtendedData(2, Global, 0);

	        // Runs the Unit INSERT or UPDATE. This ends the part of the method that runs only when
	        // RecType is not 1.
	        ENQ();
	        }

	        if (RecType == 1) 
	        {
		        // Builds the key for RecType 1 rows from the schedule. For example, serial "ABC"
		        // with ScheduleID 5 becomes "ABC-L5". This suffixed value is also the @UnitID used
		        // by the INSERT and UPDATE below.
		        SerialNo = SerialNo + "-L" + Convert.ToString(Global.Schedule.ScheduleID);

                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT RecordType FROM TeLink700 WHERE UnitID = @UnitID";
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
		        // TeLink700.UnitID is matched against the serial string, not against the numeric
		        // Unit.UnitID.
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo)); 
		        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

		        // For RecType 1, whether a TeLink700 row exists decides NewRecord, whatever the
		        // state of the Unit table.
		        if (TALVONIAStudioDatabaseSqlDataReader.Read()) 
			        NewRecord = false;
		        else 
			        NewRecord = true;

		        TALVONIAStudioDatabaseSqlDataReader.Close();
	        }

	        // For other RecTypes, NewRecord still comes from the Unit lookup. A TeLink700 row is
	        // therefore inserted only alongside a new Unit row, and an existing unit must already
	        // have one for the UPDATE below to change anything.
	        if (NewRecord) 
	        {
                // Only the key and scheduling columns are inserted. The UPDATE that follows always
                // runs and fills in the rest of the row.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO TeLink700 (UnitID, TelephoneNo, LoadScheduleID, LoadPriority, RecordType, GroupName)  VALUES (@UnitID, @TelephoneNo, @LoadScheduleID, @LoadPriority, @RecordType, @GroupName)";

		        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", RecType)); 

		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TelephoneNo", Global.Unit.TelephoneNo)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID)); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPriority", Global.Schedule.LoadPriority));
                // A new row starts with GroupName "NONE", but the UPDATE below at once overwrites
                // it with Global.Customer.GroupName.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", "NONE"));

		        ENQ(); 
	        }

	        // The RecType 0 statement also sets RecordType and LoadScheduleID and matches only on
	        // UnitID and RecordType. The other statement leaves LoadScheduleID untouched and also
	        // matches on it.
	        if (RecType == 0) 
	        {
		        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE TeLink700 SET LocalVolume = @LocalVolume, TelephoneNo = @TelephoneNo, CallOnScheduleEnabled = @CallOnScheduleEnabled, CallOnDemandEnabled = @CallOnDemandEnabled, AudioVolume = @AudioVolume, FaxShareEnabled = @FaxShareEnabled, NightAnswerEnabled = @NightAnswerEnabled, CallOnSchedule = @CallOnSchedule, CallOnDemand = @CallOnDemand, AnswerMode = @AnswerMode, SuperG3Fax = @SuperG3Fax, SampleRate = @SampleRate, AnswerOnRing = @AnswerOnRing, NumberOfMessages = @NumberOfMessages, CallBackDate = @CallBackDate, CallBackTime = @CallBackTime, CallBackRetries = @CallBackRetries, CallBackNumber = @CallBackNumber, NightAnswerMode = @NightAnswerMode, NightMessageLength = @NightMessageLength, NightAudioVolume = @NightAudioVolume, NightAnswerOnRing = @NightAnswerOnRing, NightAnswerCallCount = @NightAnswerCallCount, NightAnswerScheduleSundayOff = @NightAnswerScheduleSundayOff, NightAnswerScheduleSundayOn = @NightAnswerScheduleSundayOn, NightAnswerScheduleMondayOff = @NightAnswerScheduleMondayOff, NightAnswerScheduleMondayOn = @NightAnswerScheduleMondayOn, NightAnswerScheduleTuesdayOff = @NightAnswerScheduleTuesdayOff, NightAnswerScheduleTuesdayOn = @NightAnswerScheduleTuesdayOn, NightAnswerScheduleWednesdayOff = @NightAnswerScheduleWednesdayOff, NightAnswerScheduleWednesdayOn = @NightAnswerScheduleWednesdayOn, NightAnswerScheduleThursdayOff = @NightAnswerScheduleThursdayOff, NightAnswerScheduleThursdayOn = @NightAnswerScheduleThursdayOn, NightAnswerScheduleFridayOff = @NightAnswerScheduleFridayOff, NightAnswerScheduleFridayOn = @NightAnswerScheduleFridayOn, NightAnswerScheduleSaturdayOff = @NightAnswerScheduleSaturdayOff, NightAnswerScheduleSaturdayOn = @NightAnswerScheduleSaturdayOn, ";

		        // Adds three assignments for each of the 17 slots, 51 in all. For i = 1 it adds
		        // "File1 = @File1 , File1Path = @File1Path , File1Len = @File1Len , ". The
		        // trailing comma is closed off by the fragment that follows.
		        for (i = 1; i <= 17; i++) 
		        {
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + " = @File" + Convert.ToString(i) + " , ";
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + "Path = @File" + Convert.ToString(i) + "Path , ";
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + "Len = @File" + Convert.ToString(i) + "Len , ";
		        }
		        // This text and the next two fragments complete the SET list and add the WHERE
		        // clause. They must use the same parameter names as the shared parameter block
		        // below.
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "GreetingType = @GreetingType, TotalTime = @TotalTime, DayTransferOption = @DayTransferOption, DayRepeats = @DayRepeats, DayBarge = @DayBarge, DayTransferWait = @DayTransferWait, ";
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "NightTransferOption = @NightTransferOption, NightRepeats = @NightRepeats, NightBarge = @NightBarge, NightTransferWait = @NightTransferWait, BypassAnswerOnRing = @BypassAnswerOnRing, ";
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "RecordType = @RecordType, LoadScheduleID = @LoadScheduleID, LoadPriority = @LoadPriority, TimeZone = @TimeZone, GroupName = @GroupName, ForceLoad = @ForceLoad, MessageInterval = @MessageInterval, Ping = @Ping WHERE UnitID = @UnitID and RecordType = @RecordType";
	        }
	        else 
	        {
		        // Its SET list matches the RecType 0 statement up to the file columns. After the
		        // file columns it leaves out RecordType and LoadScheduleID, because those are used
		        // here only to choose the row.
		        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE TeLink700 SET LocalVolume = @LocalVolume, TelephoneNo = @TelephoneNo, CallOnScheduleEnabled = @CallOnScheduleEnabled, CallOnDemandEnabled = @CallOnDemandEnabled, AudioVolume = @AudioVolume, FaxShareEnabled = @FaxShareEnabled, NightAnswerEnabled = @NightAnswerEnabled, CallOnSchedule = @CallOnSchedule, CallOnDemand = @CallOnDemand, AnswerMode = @AnswerMode, SuperG3Fax = @SuperG3Fax, SampleRate = @SampleRate, AnswerOnRing = @AnswerOnRing, NumberOfMessages = @NumberOfMessages, CallBackDate = @CallBackDate, CallBackTime = @CallBackTime, CallBackRetries = @CallBackRetries, CallBackNumber = @CallBackNumber, NightAnswerMode = @NightAnswerMode, NightMessageLength = @NightMessageLength, NightAudioVolume = @NightAudioVolume, NightAnswerOnRing = @NightAnswerOnRing, NightAnswerCallCount = @NightAnswerCallCount, NightAnswerScheduleSundayOff = @NightAnswerScheduleSundayOff, NightAnswerScheduleSundayOn = @NightAnswerScheduleSundayOn, NightAnswerScheduleMondayOff = @NightAnswerScheduleMondayOff, NightAnswerScheduleMondayOn = @NightAnswerScheduleMondayOn, NightAnswerScheduleTuesdayOff = @NightAnswerScheduleTuesdayOff, NightAnswerScheduleTuesdayOn = @NightAnswerScheduleTuesdayOn, NightAnswerScheduleWednesdayOff = @NightAnswerScheduleWednesdayOff, NightAnswerScheduleWednesdayOn = @NightAnswerScheduleWednesdayOn, NightAnswerScheduleThursdayOff = @NightAnswerScheduleThursdayOff, NightAnswerScheduleThursdayOn = @NightAnswerScheduleThursdayOn, NightAnswerScheduleFridayOff = @NightAnswerScheduleFridayOff, NightAnswerScheduleFridayOn = @NightAnswerScheduleFridayOn, NightAnswerScheduleSaturdayOff = @NightAnswerScheduleSaturdayOff, NightAnswerScheduleSaturdayOn = @NightAnswerScheduleSaturdayOn, ";
		        for (i = 1; i <= 17; i++) 
		        {
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + " = @File" + Convert.ToString(i) + " , ";
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + "Path = @File" + Convert.ToString(i) + "Path , ";
			        TALVONIAStudioDatabaseSqlCommand.CommandText += "File" + Convert.ToString(i) + "Len = @File" + Convert.ToString(i) + "Len , ";
		        }
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "GreetingType = @GreetingType, TotalTime = @TotalTime, DayTransferOption = @DayTransferOption, DayRepeats = @DayRepeats, DayBarge = @DayBarge, DayTransferWait = @DayTransferWait, ";
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "NightTransferOption = @NightTransferOption, NightRepeats = @NightRepeats, NightBarge = @NightBarge, NightTransferWait = @NightTransferWait, BypassAnswerOnRing = @BypassAnswerOnRing, ";
		        // Matches the row on UnitID, RecordType and LoadScheduleID. For RecType 1, UnitID
		        // is the "-L" key and LoadScheduleID is the schedule it was built from.
		        TALVONIAStudioDatabaseSqlCommand.CommandText += "LoadPriority = @LoadPriority, TimeZone = @TimeZone, GroupName = @GroupName, ForceLoad = @ForceLoad, MessageInterval = @MessageInterval, Ping = @Ping WHERE UnitID = @UnitID and RecordType = @RecordType and LoadScheduleID = @LoadScheduleID and RecordType = @RecordType";
	        }

	        // The same parameter list serves both UPDATE variants, so it must cover every
	        // placeholder either of them uses.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

	        // The TeLink700 column names differ from the Global fields: LocalVolume takes
	        // LocalVolumeEnabled, and AudioVolume takes ChannelAAudioVolume.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LocalVolume", Global.Unit.LocalVolumeEnabled)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AudioVolume", Global.Unit.ChannelAAudioVolume));
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TelephoneNo", Global.Unit.TelephoneNo)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallOnScheduleEnabled", Global.Unit.CallOnScheduleEnabled)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallOnDemandEnabled", Global.Unit.CallOnDemandEnabled)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FaxShareEnabled", Global.Unit.FaxShareEnabled)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerEnabled", Global.Unit.NightAnswerEnabled)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallOnSchedule", Global.Unit.CallOnSchedule)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallOnDemand", Global.Unit.CallOnDemand)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AnswerMode", Global.Unit.AnswerMode)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SuperG3Fax", Global.Unit.SuperG3Fax)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SampleRate", Global.Unit.SampleRate)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AnswerOnRing", Global.Unit.AnswerOnRing)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfMessages", Global.Unit.NumberOfMessages)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallBackDate", Global.Unit.CallBackDate)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallBackTime", Global.Unit.CallBackTime)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallBackRetries", Global.Unit.CallBackRetries)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CallBackNumber", Global.Unit.CallBackNumber)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerMode", Global.Unit.NightAnswerMode)); 
	        // Only the low 8 bits are written. For example, 300 & 0xFF = 44.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightMessageLength", Global.Unit.NightMessageLength & 0x0FF)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAudioVolume", Global.Unit.NightAudioVolume)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerOnRing", Global.Unit.NightAnswerOnRing)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerCallCount", Global.Unit.NightAnswerCallCount)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleSundayOff", Global.Unit.NightAnswerScheduleSundayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleSundayOn", Global.Unit.NightAnswerScheduleSundayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleMondayOff", Global.Unit.NightAnswerScheduleMondayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleMondayOn", Global.Unit.NightAnswerScheduleMondayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleTuesdayOff", Global.Unit.NightAnswerScheduleTuesdayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleTuesdayOn", Global.Unit.NightAnswerScheduleTuesdayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleWednesdayOff", Global.Unit.NightAnswerScheduleWednesdayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleWednesdayOn", Global.Unit.NightAnswerScheduleWednesdayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleThursdayOff", Global.Unit.NightAnswerScheduleThursdayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleThursdayOn", Global.Unit.NightAnswerScheduleThursdayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleFridayOff", Global.Unit.NightAnswerScheduleFridayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleFridayOn", Global.Unit.NightAnswerScheduleFridayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleSaturdayOff", Global.Unit.NightAnswerScheduleSaturdayOff)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerScheduleSaturdayOn", Global.Unit.NightAnswerScheduleSaturdayOn)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GreetingType", Global.Unit.GreetingType)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TotalTime", Global.Unit.TotalTime)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayTransferOption", Global.Unit.DayTransferOption)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayRepeats", Global.Unit.DayRepeats)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayBarge", Global.Unit.DayBarge)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayTransferWait", Global.Unit.DayTransferWait)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightTransferOption", Global.Unit.NightTransferOption)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightRepeats", Global.Unit.NightRepeats)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightBarge", Global.Unit.NightBarge)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightTransferWait", Global.Unit.NightTransferWait)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@BypassAnswerOnRing", Global.Unit.BypassAnswerOnRing)); 

	        // Turns null names and paths into empty strings, so that every @FileN and @FileNPath
	        // parameter carries a string value instead of null.
	        for (i = 0; i < 17; i++)
	        {
		        if (Global.Library [i].FileName == null) 
			        Global.Library [i].FileName = "";
		        if (Global.Library [i].FilePath == null) 
			        Global.Library [i].FilePath = "";
	        }

	        // Builds a mask with one bit per file slot. Slot i sets bit i when its ForceReload is
	        // true.
	        bits = 0;
	        bitvalue = 1;

	        for (i = 0; i < 17; i++)
	        {
		        s = "@File" + Convert.ToString(i + 1); 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(s, Global.Library [i].FileName)); 
		        s = "@File" + Convert.ToString(i + 1) + "Path"; 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(s, Global.Library [i].FilePath)); 
		        s = "@File" + Convert.ToString(i + 1) + "Len"; 
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter(s, Global.Library [i].FileSize)); 

		        // For example, if only slots 0 and 2 are flagged, bits becomes 1 | 4 = 5.
		        if (Global.Library [i].ForceReload) 
		        {
			        bits |= bitvalue;
		        }
		        // After 17 shifts the highest possible mask is 0x1FFFF (131071), so the Int32
		        // conversion below cannot overflow.
		        bitvalue <<= 1;
	        }

	        // Saves the mask back into Global as well as sending it as @ForceLoad.
	        Global.Unit.ForceLoad = Convert.ToInt32(bits);

	        // Both UPDATE variants use @RecordType, the first to set it and to match the row, the
	        // second only to match it.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", RecType)); 

	        // RecType 0 rows always carry LoadScheduleID 0. Every other RecType matches on
	        // Global.Schedule.ScheduleID, which is 0 for a unit that was just created.
	        if (RecType == 0)
            {
                int j = 0;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", j));
            }

	        else
		        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID)); 

	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPriority", Global.Schedule.LoadPriority)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TimeZone", Global.Unit.TimeZone)); 
	        // GroupName comes from the customer record, so rows created above with "NONE" take the
	        // customer's group at once.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", Global.Customer.GroupName)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceLoad", Global.Unit.ForceLoad)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MessageInterval", Global.Unit.Interval)); 
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Ping", Global.Unit.Ping)); 

	        // SerialNo here is the argument as passed for RecType 0 and other values, and the "-L"
	        // suffixed key for RecType 1.
	        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo)); 

	        // Runs the TeLink700 UPDATE built above, which covers rows that already existed and
	        // rows inserted just before.
	        ENQ();

        }
    }
}
