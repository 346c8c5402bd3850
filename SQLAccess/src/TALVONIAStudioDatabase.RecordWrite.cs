/*
 * Saves a unit's in-memory configuration, held in a TALVONIAStudioGlobal, to SQL Server tables
 * picked by where the write came from: the customer record, a load schedule or a connect-back
 * schedule. WriteDatabase first looks up the unit's existing row. If it finds one, it updates the
 * customer, proxy, stream, unit, library, play schedule, play list and note rows in order. If it
 * finds none, it inserts a fresh set of rows under newly allocated group IDs, which only customer
 * writes may do. Every statement shares one command field and one reader field, and errors are
 * logged instead of being passed to the caller.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Writes Global back for one unit. Customer writes find the unit by SerialNo. Load and
        /// connect-back writes find it by record_index, used as the LoadUnitID or
        /// ConnectBackUnitID. source_form picks the table family. from_who separates LOAD_ACTIVE
        /// from LOAD_PASSIVE callers, which decides whether CreatedOn is kept and whether an
        /// activity entry is written. connect is checked only on the early returns. Global is
        /// changed in place: nulls become empty strings, numbers and IDs are filled in, and long
        /// strings are cut.
        /// </summary>
        public void WriteDatabase(string SerialNo, BrinoFen.TALVONIAStudioGlobal Global, int record_index,
          int source_form, int from_who, bool connect)
        {
            // Any exception that no inner handler catches ends up in the outer catch at the
            // bottom, which logs it and returns normally. This covers the deliberate throws in the
            // no-row branch. A caller therefore cannot tell from the call alone whether the write
            // succeeded.
            try
            {
                // Connect runs whatever the connect argument says. That argument only decides
                // whether the early-return paths call Disconnect. The path that reaches the end of
                // the try calls Disconnect unconditionally.
                Connect();

                // From this point a schedule write is handled exactly like a customer write. It
                // reads and updates the Unit, Customer and related tables, not any schedule table.
                if (source_form == BrinoFen.logclass.WRITE_FROM_SCHEDULE)
                    source_form = BrinoFen.logclass.WRITE_FROM_CUSTOMER;

                if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                {
                    // Analog and greeter units skip the Unit, Library and schedule tables
                    // entirely. WriteTeLink700 is called in mode 0, then WriteGeneralNotes, and
                    // the method returns before the unit lookup.
                    if ((BrinoFen.logclass.IsUnitAnalog(SerialNo))||(BrinoFen.logclass.IsUnitGreeter(SerialNo)))
                    {
                        WriteTeLink700(SerialNo, ref Global, 0);
                        WriteGeneralNotes(SerialNo, ref Global);

                        if (connect)
                        {
                            Disconnect();
                        }
                        return;
                    }
                }

                // The load-schedule path for analog and greeter units writes the TeLink data in
                // mode 1 and then refreshes the LoadSchedule row. It returns without touching any
                // other table.
                if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE) 
                {
                    if ((BrinoFen.logclass.IsUnitAnalog(SerialNo))||(BrinoFen.logclass.IsUnitGreeter(SerialNo)))
                    {
                        // This call is keyed by Global.Unit.SerialNo, while the customer branch
                        // above passes the SerialNo argument. The two are the same only if the
                        // caller filled Global.Unit.SerialNo to match.
                        WriteTeLink700(Global.Unit.SerialNo, ref Global, 1);
                        // The LoadSchedule row is found by Global.Schedule.ScheduleID. UnitID
                        // receives the serial number string. CreatedBy and CreatedOn are stamped
                        // with the current PC user and local time on every save through this path,
                        // whatever from_who is.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadSchedule SET " +
                            "RunDate = @RunDate, RunTime = @RunTime, Status = @Status, Attempts = @Attempts, " +
                            "UnitID = @UnitID, CreatedBy = @CreatedBy, CreatedOn = @CreatedOn " +
                            "WHERE LoadScheduleID = @LoadScheduleID";
                        // The command object is shared by every step in this method. Each
                        // statement therefore sets CommandText and clears Parameters before
                        // binding its own values; leftover parameters from the previous statement
                        // would otherwise be sent along.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", Global.Schedule.RunDate));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", Global.Schedule.RunTime));
                        // A null Status becomes an empty string before binding, because a
                        // SqlParameter with a null Value is reported by SQL Server as not
                        // supplied. Global is modified in place, so the caller also sees the empty
                        // string afterwards.
                        if (Global.Schedule.Status == null) Global.Schedule.Status = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Global.Schedule.Status));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", Global.Schedule.Attempts));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", BrinoFen.logclass.PCUser));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.DateTime.Now));
                        // ENQ receives the fully prepared shared command. Nothing after it reads a
                        // result, so the UPDATE's effect is only visible in the table.
                        ENQ();

                        if (connect)
                        {
                            Disconnect();
                        }
                        return;
                    }
                }




                // The lookup query depends on source_form. Customer writes find the Unit row by
                // serial number. Load and connect-back writes find their own unit copy by
                // record_index. Ordinals 0 to 4 mean the same in all three queries: unit ID,
                // customer ID, library ID, play schedule ID, play list ID. Ordinal 5 differs:
                // NotesID for Unit, the schedule ID for the other two.
                if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, CustomerID, LibraryID, PlayScheduleID" +
                        ", PlayListID, NotesID, ActivityID FROM Unit " +
                        "WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));


                }

                // For a load write, record_index is the LoadUnitID. The selected LoadScheduleID at
                // ordinal 5 later becomes Global.Schedule.ScheduleID, overriding whatever the
                // caller placed there.
                if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID, CustomerID, LoadLibraryID" +
                        ", LoadPlayScheduleID, LoadPlayListID, LoadScheduleID FROM LoadUnit " +
                        "WHERE LoadUnitID = @LoadUnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", record_index));
                }

                // For connect-back writes, the same layout is read from ConnectBackUnit, keyed by
                // record_index as ConnectBackUnitID.
                if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackUnitID, CustomerID, ConnectBackLibraryID" +
                        ", ConnectBackPlayScheduleID, ConnectBackPlayListID, ConnectBackScheduleID FROM ConnectBackUnit " +
                        "WHERE ConnectBackUnitID = @ConnectBackUnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID", record_index));
                }




                // Whether this reader returns a row decides everything that follows. A row means
                // the related rows already exist and are UPDATEd by position. No row means a new
                // set must be INSERTed, which the else branch allows only for customer writes.
                // Only the first row is read.
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {

                    // The IDs read here go into element 0 of each array. The write loops below
                    // copy element 0's ID into every other element before binding, so element 0
                    // carries the group key for the whole array.
                    Global.Unit.UnitID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);

                    Global.Customer.CustomerID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);

                    Global.Library[0].LibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);

                    // Channel A and channel B share one PlayScheduleID, and both play list arrays
                    // share one PlayListID. Their rows are told apart by table name, and within a
                    // table by the number column bound as @Index.
                    Global.ChannelAPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                    Global.ChannelBPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);

                    Global.ChannelAPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                    Global.ChannelBPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);

                    // For load and connect-back lookups, ordinal 5 is the schedule ID. That value
                    // later keys the proxy and stream rows, the trigger library and the schedule
                    // row update.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE || 
                        source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                    {
                        Global.Schedule.ScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                    }
                    // Only the Unit query has ordinals 5 and 6 as NotesID and ActivityID. Reading
                    // them for the other sources would fetch the wrong column, or fail where no
                    // seventh column exists.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                    {
                        Global.Notes[0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                        // Global.Activity is replaced by a new one-element array. Any activity
                        // entries Global held before are dropped, and only the ActivityID from the
                        // Unit row is kept.
                        Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                        Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(6);
                    }
                    // The reader must be closed before the shared command runs anything else.
                    // SqlClient refuses to execute on a connection that still has an open reader,
                    // unless multiple active result sets are enabled.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // The flag becomes true only for load or connect-back writes coming from a
                    // LOAD_ACTIVE caller. The customer update below also requires a customer
                    // write.
                    bool dont_update_customer = false;
                    if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE || source_form ==
                        BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                    {
                        if (from_who == BrinoFen.logclass.LOAD_ACTIVE)
                            dont_update_customer = true;
                    }


                    // Only customer writes change the Customer table. On the load and connect-back
                    // paths, customer fields are read into Global but never written.
                    if ((source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER) && (!dont_update_customer))
                    {
                        // Every text column is normalised from null to "" before binding.
                        // Global.Customer keeps those empty strings after the call.
                        // EmailNotification is bound as it stands. The row is matched by the
                        // CustomerID read from the lookup.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Customer SET " +
                            "Customer = @Customer, Location = @Location, GroupName = @GroupName, AccountNo = @AccountNo, " +
                            "Address = @Address, Address2 = @Address2, City = @City, State = @State, Zip = @Zip, " +
                            "Country = @Country, Phone = @Phone, Fax = @Fax, " +
                            "ContactFirstName = @ContactFirstName, " +
                            "ContactLastName = @ContactLastName, ContactPhone = @ContactPhone, " +
                            "ContactPhoneExt = @ContactPhoneExt, ContactEmail = @ContactEmail, " +
                            "EmailNotification = @EmailNotification, EmailSubject = @EmailSubject, EmailAttachment = @EmailAttachment, " +
                            "EmailMessage = @EmailMessage, ContactTitle = @ContactTitle " +
                            "WHERE CustomerID = @CustomerID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        if (Global.Customer.Customer == null) Global.Customer.Customer = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Customer", Global.Customer.Customer));
                        if (Global.Customer.Location == null) Global.Customer.Location = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Location", Global.Customer.Location));
                        if (Global.Customer.GroupName == null) Global.Customer.GroupName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", Global.Customer.GroupName));
                        if (Global.Customer.AccountNo == null) Global.Customer.AccountNo = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AccountNo", Global.Customer.AccountNo));
                        if (Global.Customer.Address == null) Global.Customer.Address = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address", Global.Customer.Address));
                        if (Global.Customer.Address2 == null) Global.Customer.Address2 = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address2", Global.Customer.Address2));
                        if (Global.Customer.City == null) Global.Customer.City = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@City", Global.Customer.City));
                        if (Global.Customer.State == null) Global.Customer.State = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@State", Global.Customer.State));
                        if (Global.Customer.Zip == null) Global.Customer.Zip = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Zip", Global.Customer.Zip));
                        if (Global.Customer.Country == null) Global.Customer.Country = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Country", Global.Customer.Country));
                        if (Global.Customer.Phone == null) Global.Customer.Phone = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Phone", Global.Customer.Phone));
                        if (Global.Customer.Fax == null) Global.Customer.Fax = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Fax", Global.Customer.Fax));
                        if (Global.Customer.ContactFirstName == null) Global.Customer.ContactFirstName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactFirstName", Global.Customer.ContactFirstName));
                        if (Global.Customer.ContactLastName == null) Global.Customer.ContactLastName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactLastName", Global.Customer.ContactLastName));
                        if (Global.Customer.ContactPhone == null) Global.Customer.ContactPhone = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhone", Global.Customer.ContactPhone));
                        if (Global.Customer.ContactPhoneExt == null) Global.Customer.ContactPhoneExt = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhoneExt", Global.Customer.ContactPhoneExt));
                        if (Global.Customer.ContactEmail == null) Global.Customer.ContactEmail = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactEmail", Global.Customer.ContactEmail));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailNotification", Global.Customer.EmailNotification));
                        if (Global.Customer.EmailSubject == null) Global.Customer.EmailSubject = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailSubject", Global.Customer.EmailSubject));
                        if (Global.Customer.EmailAttachment == null) Global.Customer.EmailAttachment = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailAttachment", Global.Customer.EmailAttachment));
                        // SqlClient matches parameters by name, not position. Binding
                        // @ContactTitle before @EmailMessage has no effect on which column each
                        // value reaches.
                        if (Global.Customer.EmailMessage == null) Global.Customer.EmailMessage = "";
                        if (Global.Customer.ContactTitle == null) Global.Customer.ContactTitle = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactTitle", Global.Customer.ContactTitle));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailMessage", Global.Customer.EmailMessage));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                        ENQ();
                    }

                    // Proxy settings are stored once per combination of serial number, type and
                    // schedule ID: the old row is deleted and a new one inserted, so each
                    // combination ends with exactly one row. This try block stands alone, so any
                    // failure inside is logged and the rest of the write goes on.
                    try
                    {
                        // Example: firmware "7.2" parses to 7.2, which is at least 7.14, so the
                        // row is written. "7.10" parses to 7.10, which is less, so the block is
                        // skipped. InvariantCulture keeps the dot as the decimal separator
                        // whatever the PC's locale. A null Firmware converts to 0 and skips the
                        // block. Text that is not a number throws and is logged as WriteProxy.
                        if (BrinoFen.logclass.IsTypeiLink(Global.Unit.SerialNo) &&
                            (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14M))
                        {
                            // A customer write is stored as "CUSTOMER" with schedule 0. Load and
                            // connect-back writes use "LOAD" or "CONNECTBACK" with the current
                            // ScheduleID. The customer's settings and each schedule's settings
                            // therefore live side by side as separate rows.
                            string proxy_type = "";
                            int proxy_sched = 0;

                            if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                                proxy_type = "CUSTOMER";

                            if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            {
                                proxy_type = "LOAD";
                                proxy_sched = Global.Schedule.ScheduleID;
                            }
                            if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            {
                                proxy_type = "CONNECTBACK";
                                proxy_sched = Global.Schedule.ScheduleID;
                            }

                            // Deleting before inserting makes the pair behave like an upsert for
                            // this key. If the delete succeeds and the insert fails, the unit has
                            // no proxy row for this key until the next successful write.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Proxy WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", proxy_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", proxy_sched));
                            ENQ();

                            // The INSERT lists no columns. The parameter order in VALUES must
                            // therefore match the Proxy table's column order exactly.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Proxy " +
                                "VALUES (@SerialNo, @Type, @ScheduleID, @Active, @Server, " +
                                "@Port, @Username, @Password)";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", proxy_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", proxy_sched));
                            // ActivateProxy is stored as an integer: true becomes 1, false becomes
                            // 0.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Active", Convert.ToInt32(Global.Unit.ActivateProxy)));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Server", Global.Unit.ProxyServer));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Port", Global.Unit.ProxyPort));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Username", Global.Unit.ProxyUser));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Password", Global.Unit.ProxyPassword));
                            ENQ();
                        }
                    }
                    catch (Exception wr)
                    {
                        InsertLog("gen", wr.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "WriteProxy: " + wr.Message);
                    }

                    // Stream entries use the same type and schedule scheme as the proxy block and
                    // the same firmware check. They get their own try, so a proxy failure does not
                    // stop the streams from being written, and the reverse holds too.
                    try
                    {
                        if (BrinoFen.logclass.IsTypeiLink(Global.Unit.SerialNo) &&
                            (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14M))
                        {
                            string stream_type = "";
                            int stream_sched = 0;

                            if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                                stream_type = "CUSTOMER";

                            if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            {
                                stream_type = "LOAD";
                                stream_sched = Global.Schedule.ScheduleID;
                            }
                            if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            {
                                stream_type = "CONNECTBACK";
                                stream_sched = Global.Schedule.ScheduleID;
                            }

                            // All stream rows for this serial, type and schedule are removed
                            // first. The loop below then writes the full set again, so slots that
                            // are now empty do not keep old rows.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iStream WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", stream_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", stream_sched));
                            ENQ();

                            // Exactly 20 slots are written. Slot i becomes a row with Channel i +
                            // 1, and its text is the IP from GetStreamIps(i) and the name from
                            // GetStreamNames(i) joined by a comma. For example, slot 0 is stored
                            // as Channel 1. The parameters are rebuilt on each pass because the
                            // shared command is cleared each time.
                            for (int i = 0; i < 20; i++)
                            {
                                string stream = Global.Unit.GetStreamIps(i) + "," +
                                    Global.Unit.GetStreamNames(i);
                                if (stream == null) stream = "";
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iStream " +
                                    "VALUES (@SerialNo, @Stream, @Channel, @Type, @ScheduleID)";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Stream", stream));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", i + 1));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", stream_type));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", stream_sched));
                                if (stream.Length > 0)
                                {
                                    ENQ();
                                }
                            }
                        }
                    }
                    catch (Exception wr)
                    {
                        InsertLog("gen", wr.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "WriteStream: " + wr.Message);
                    }

                    // One of three UPDATE texts is chosen for the unit row. They set the same
                    // columns, except that the Unit table has no ForceReboot. They key on UnitID,
                    // ConnectBackUnitID or LoadUnitID respectively. The parameters below are then
                    // built once, whichever text was chosen.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET " +
                            "IPAddress = @IPAddress, MACAddress = @MACAddress," +
                            " Password = @Password, UnitType = @UnitType, SerialNo = @SerialNo, Memory = @Memory, Firmware = @Firmware, UsedMemory = @UsedMemory, AvailableMemory = @AvailableMemory, TotalMemory = @TotalMemory, " +
                            "ChannelAAudioVolume = @ChannelAAudioVolume, ChannelABGMVolume = @ChannelABGMVolume, ChannelBAudioVolume = @ChannelBAudioVolume, " +
                            "ChannelBBGMVolume = @ChannelBBGMVolume, FadeTime = @FadeTime, " +
                            "LocalVolumeEnabled = @LocalVolumeEnabled, UpdateFirmwareFile = @UpdateFirmwareFile, " +
                            "TimeZone = @TimeZone, " +
                            "DaylightSavingTime = @DaylightSavingTime, DSTStartDate = @DSTStartDate, " +
                            "DSTStartTime = @DSTStartTime, DSTStopDate = @DSTStopDate, " +
                            "DSTStopTime = @DSTStopTime, NumberFiles = @NumberFiles, Interval = @Interval, " +
                            "PlayOption = @PlayOption, ConnectBackDay = @ConnectBackDay, " +
                            "ConnectBackStartTime = @ConnectBackStartTime, ConnectBackStopTime = @ConnectBackStopTime, " +
                            "ConnectBackRetries = @ConnectBackRetries, ConnectBackMinutes = @ConnectBackMinutes, " +
                            "AudioTimeOut = @AudioTimeOut, ConnectBackIPAddress1 = @ConnectBackIPAddress1, " +
                            "ConnectBackIPAddress2 = @ConnectBackIPAddress2, ConnectBackPort = @ConnectBackPort, " +
                            "ConnectBackPort2 = @ConnectBackPort2, " +
                            "ChannelBStatus = @ChannelBStatus, ChannelBSelection = @ChannelBSelection, " +
                            "NumberChannelAPlaySchedules = @NumberChannelAPlaySchedules, " +
                            "NumberChannelBPlaySchedules = @NumberChannelBPlaySchedules, " +
                            "NumberChannelAPlayLists = @NumberChannelAPlayLists, " +
                            "NumberChannelBPlayLists = @NumberChannelBPlayLists, " +
                            "LCD1 = @LCD1, LCD2 = @LCD2, LCDMODE = @LCDMODE, LOCKMODE = @LOCKMODE, " +
                            "IPMODE = @IPMODE, SUBNET = @SUBNET, GATEWAY = @GATEWAY, DNSMODE = @DNSMODE, " +
                            "DNS1 = @DNS1, DNS2 = @DNS2, CBMODE1 = @CBMODE1, CBURL1 = @CBURL1, CBMODE2 = @CBMODE2, " +
                            "CBURL2 = @CBURL2, FadeAudioVolume = @FadeAudioVolume, LockNetwork = @LockNetwork " +
                            "WHERE UnitID = @UnitID";

                    if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackUnit SET " +
                            "IPAddress = @IPAddress, MACAddress = @MACAddress, " +
                            "UnitType = @UnitType, SerialNo = @SerialNo, Memory = @Memory, Firmware = @Firmware, UsedMemory = @UsedMemory, AvailableMemory = @AvailableMemory, TotalMemory = @TotalMemory, " +
                            "Password = @Password, " +
                            "ChannelAAudioVolume = @ChannelAAudioVolume, " +
                            "ChannelABGMVolume = @ChannelABGMVolume, " +
                            "ChannelBAudioVolume = @ChannelBAudioVolume, " +
                            "ChannelBBGMVolume = @ChannelBBGMVolume, FadeTime = @FadeTime, " +
                            "LocalVolumeEnabled = @LocalVolumeEnabled, UpdateFirmwareFile = @UpdateFirmwareFile, " +
                            "TimeZone = @TimeZone, DaylightSavingTime = @DaylightSavingTime, DSTStartDate = @DSTStartDate, " +
                            "DSTStartTime = @DSTStartTime, DSTStopDate = @DSTStopDate, " +
                            "DSTStopTime = @DSTStopTime, NumberFiles = @NumberFiles, Interval = @Interval, " +
                            "PlayOption = @PlayOption, ConnectBackDay = @ConnectBackDay, ConnectBackStartTime = @ConnectBackStartTime, " +
                            "ConnectBackStopTime = @ConnectBackStopTime, " +
                            "ConnectBackRetries = @ConnectBackRetries, ConnectBackMinutes = @ConnectBackMinutes, " +
                            "AudioTimeOut = @AudioTimeOut, ConnectBackIPAddress1 = @ConnectBackIPAddress1, " +
                            "ConnectBackIPAddress2 = @ConnectBackIPAddress2, ConnectBackPort = @ConnectBackPort, " +
                            "ConnectBackPort2 = @ConnectBackPort2, " +
                            "ChannelBStatus = @ChannelBStatus, ChannelBSelection = @ChannelBSelection, " +
                            "NumberChannelAPlaySchedules = @NumberChannelAPlaySchedules, " +
                            "NumberChannelBPlaySchedules = @NumberChannelBPlaySchedules, " +
                            "NumberChannelAPlayLists = @NumberChannelAPlayLists, " +
                            "NumberChannelBPlayLists = @NumberChannelBPlayLists, " +
                            "LCD1 = @LCD1, LCD2 = @LCD2, LCDMODE = @LCDMODE, LOCKMODE = @LOCKMODE, " +
                            "IPMODE = @IPMODE, SUBNET = @SUBNET, GATEWAY = @GATEWAY, DNSMODE = @DNSMODE, " +
                            "DNS1 = @DNS1, DNS2 = @DNS2, CBMODE1 = @CBMODE1, CBURL1 = @CBURL1, CBMODE2 = @CBMODE2, " +
                            "CBURL2 = @CBURL2, FadeAudioVolume = @FadeAudioVolume, LockNetwork = @LockNetwork, " +
                            "ForceReboot = @ForceReboot " +
                            "WHERE ConnectBackUnitID = @ConnectBackUnitID";

                    if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadUnit SET " +
                            "IPAddress = @IPAddress, MACAddress = @MACAddress, " +
                            "UnitType = @UnitType, SerialNo = @SerialNo, Memory = @Memory, Firmware = @Firmware, UsedMemory = @UsedMemory, AvailableMemory = @AvailableMemory, TotalMemory = @TotalMemory, " +
                            "Password = @Password, " +
                            "ChannelAAudioVolume = @ChannelAAudioVolume, " +
                            "ChannelABGMVolume = @ChannelABGMVolume, " +
                            "ChannelBAudioVolume = @ChannelBAudioVolume, " +
                            "ChannelBBGMVolume = @ChannelBBGMVolume, FadeTime = @FadeTime, " +
                            "LocalVolumeEnabled = @LocalVolumeEnabled, UpdateFirmwareFile = @UpdateFirmwareFile, " +
                            "TimeZone = @TimeZone, DaylightSavingTime = @DaylightSavingTime, DSTStartDate = @DSTStartDate, " +
                            "DSTStartTime = @DSTStartTime, DSTStopDate = @DSTStopDate, " +
                            "DSTStopTime = @DSTStopTime, NumberFiles = @NumberFiles, Interval = @Interval, " +
                            "PlayOption = @PlayOption, ConnectBackDay = @ConnectBackDay, ConnectBackStartTime = @ConnectBackStartTime, " +
                            "ConnectBackStopTime = @ConnectBackStopTime, " +
                            "ConnectBackRetries = @ConnectBackRetries, ConnectBackMinutes = @ConnectBackMinutes, " +
                            "AudioTimeOut = @AudioTimeOut, ConnectBackIPAddress1 = @ConnectBackIPAddress1, " +
                            "ConnectBackIPAddress2 = @ConnectBackIPAddress2, ConnectBackPort = @ConnectBackPort, " +
                            "ConnectBackPort2 = @ConnectBackPort2, " +
                            "ChannelBStatus = @ChannelBStatus, ChannelBSelection = @ChannelBSelection, " +
                            "NumberChannelAPlaySchedules = @NumberChannelAPlaySchedules, " +
                            "NumberChannelBPlaySchedules = @NumberChannelBPlaySchedules, " +
                            "NumberChannelAPlayLists = @NumberChannelAPlayLists, " +
                            "NumberChannelBPlayLists = @NumberChannelBPlayLists, " +
                            "LCD1 = @LCD1, LCD2 = @LCD2, LCDMODE = @LCDMODE, LOCKMODE = @LOCKMODE, " +
                            "IPMODE = @IPMODE, SUBNET = @SUBNET, GATEWAY = @GATEWAY, DNSMODE = @DNSMODE, " +
                            "DNS1 = @DNS1, DNS2 = @DNS2, CBMODE1 = @CBMODE1, CBURL1 = @CBURL1, CBMODE2 = @CBMODE2, " +
                            "CBURL2 = @CBURL2, FadeAudioVolume = @FadeAudioVolume, LockNetwork = @LockNetwork, " +
                            "ForceReboot = @ForceReboot " +
                            "WHERE LoadUnitID = @LoadUnitID";

                    // One Clear, then every shared parameter is added. The key parameter whose
                    // name matches the chosen WHERE clause comes last, after InsertExtendedData.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    if (Global.Unit.MACAddress == null) Global.Unit.MACAddress = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MACAddress", Global.Unit.MACAddress));
                    // A missing or empty unit type is saved as "iLink", and that value is also
                    // written back into Global.Unit.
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
                    // Bit 7 of the stored channel A background volume holds the loop-through flag.
                    // Example: a volume of 40 with LoopThrough set is stored as 40 | 128 = 168,
                    // and 40 without it stays 40.
                    byte gvol = Global.Unit.ChannelABGMVolume;
                    if (Global.Unit.LoopThrough) gvol |= 128;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", gvol));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", Global.Unit.ChannelBAudioVolume));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", Global.Unit.ChannelBBGMVolume));

                    // Both fade times share one integer: FadeTimeOUT in the low four bits and
                    // FadeTimeIN shifted into the next four. Example: OUT 3 and IN 5 give 3 | (5
                    // << 4) = 83. The two fields stay separate only while FadeTimeOUT is below 16.
                    int fade = Global.Unit.FadeTimeOUT;
                    fade |= Global.Unit.FadeTimeIN << 4;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeTime", fade));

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

                    // Both connect-back addresses pass through IPValidate, and the result is
                    // stored back into Global. The null checks come after that call, so whatever
                    // IPValidate returns, a null ends up as "".
                    Global.Unit.ConnectBackIPAddress1 = IPValidate(Global.Unit.ConnectBackIPAddress1);
                    Global.Unit.ConnectBackIPAddress2 = IPValidate(Global.Unit.ConnectBackIPAddress2);

                    if (Global.Unit.ConnectBackIPAddress1 == null) Global.Unit.ConnectBackIPAddress1 = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress1", Global.Unit.ConnectBackIPAddress1));
                    if (Global.Unit.ConnectBackIPAddress2 == null) Global.Unit.ConnectBackIPAddress2 = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress2", Global.Unit.ConnectBackIPAddress2));

                    // The ports are cast to int before binding, so the parameter's type is
                    // inferred from int and not from the property's own type.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort",
                        (int)Global.Unit.ConnectBackPort));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort2",
                        (int)Global.Unit.ConnectBackPort2));


                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBStatus", Global.Unit.ChannelBStatus));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBSelection", Global.Unit.ChannelBSelection));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlaySchedules", Global.Unit.NumberChannelAPlaySchedules));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlaySchedules", Global.Unit.NumberChannelBPlaySchedules));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlayLists", Global.Unit.NumberChannelAPlayLists));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlayLists", Global.Unit.NumberChannelBPlayLists));
                    // On the update path UpdateFirmwareFile is saved from Global. The insert path
                    // further down always stores an empty string in its place.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UpdateFirmwareFile", Global.Unit.UpdateFirmwareFile));
                    // LCD lines are cut to 16 characters, and a line that starts with a NUL is
                    // cleared. Example: "WELCOME TO THE LOBBY" (20 chars) becomes "WELCOME TO THE
                    // L", and a line of NULs becomes "". Unlike the insert path, NULs after the
                    // first character are kept here.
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
                    // ForceReboot is bound for every source. Only the LoadUnit and ConnectBackUnit
                    // statements name @ForceReboot.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReboot", Global.Unit.ForceRebootUnit));

                    // InsertExtendedData is called with mode 0 here and with mode 1 on the insert
                    // path. It runs after the shared parameters and before the key and ENQ, so
                    // anything it does to the command applies to this same unit UPDATE.
                    InsertExtendedData(0, Global, from_who);

                    // The key parameter's name must match the WHERE clause chosen above. For
                    // example, a connect-back write binds @ConnectBackUnitID to the ID read at
                    // ordinal 0 from ConnectBackUnit.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID", Global.Unit.UnitID));
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.UnitID));
                    if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", Global.Unit.UnitID));
                    ENQ();

                    // Library rows are updated by position. Element i matches the row whose
                    // FileNumber equals i + 1 (bound as @Index), and the loop writes
                    // Global.Library[i].FileNumber into that row. A library larger than the stored
                    // one has extra elements with no row to match, so those UPDATEs change
                    // nothing.
                    for (int i = 0; i < Global.Library.Length; i++)
                    {
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackLibrary SET " +
                                "FileNumber = @FileNumber, FileID = @FileID, " +
                                "FileName = @FileName, FilePath = @FilePath, FileSize = @FileSize, ForceReload = @ForceReload, Genre = @Genre, Keep = @Keep " +
                                " WHERE ConnectBackLibraryID = @ConnectBackLibraryID AND FileNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Library SET " +
                                "FileNumber = @FileNumber, ForceReload = @ForceReload, FileID = @FileID, " +
                                "FileName = @FileName, FilePath = @FilePath, FileSize = @FileSize, Genre = @Genre, Keep = @Keep " +
                                "WHERE LibraryID = @LibraryID AND FileNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadLibrary SET " +
                                "ForceReload = @ForceReload, FileNumber = @FileNumber, FileID = @FileID, " +
                                "FileName = @FileName, FilePath = @FilePath, FileSize = @FileSize, Genre = @Genre, Keep = @Keep " +
                                "WHERE LoadLibraryID = @LoadLibraryID AND FileNumber = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        // A zero FileNumber is filled from the position. For example, the third
                        // entry (i = 2) becomes 3. A nonzero number is saved as it stands, even
                        // though the WHERE clause still uses i + 1.
                        if (Global.Library[i].FileNumber == 0)
                        {
                            Global.Library[i].FileNumber = Convert.ToInt16(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.Library[i].FileNumber));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.Library[i].ForceReload));

                        if (Global.Library[i].Genre == null) Global.Library[i].Genre = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.Library[i].Genre));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.Library[i].Keep));

                        // Text is cut before binding: FileID to 8 characters, FileName to 64,
                        // FilePath to 255. The cut values are also written back into
                        // Global.Library, so the caller sees the shortened strings.
                        if (Global.Library[i].FileID == null) Global.Library[i].FileID = "";
                        if (Global.Library[i].FileID.Length > 8)
                        {
                            Global.Library[i].FileID = Global.Library[i].FileID.Substring(0, 8);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.Library[i].FileID));
                        if (Global.Library[i].FileName == null) Global.Library[i].FileName = "";
                        if (Global.Library[i].FileName.Length > 64)
	                    {
                            Global.Library[i].FileName = Global.Library[i].FileName.Substring(0, 64);
	                    }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.Library[i].FileName));
                        if (Global.Library[i].FilePath == null) Global.Library[i].FilePath = "";
                        if (Global.Library[i].FilePath.Length > 255)
	                    {
                            Global.Library[i].FilePath = Global.Library[i].FilePath.Substring(0, 255);
	                    }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.Library[i].FilePath));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.Library[i].FileSize));


                        // Every entry takes element 0's LibraryID, so all rows of one library
                        // share a single group key.
                        Global.Library[i].LibraryID = Global.Library[0].LibraryID;

                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID", Global.Library[i].LibraryID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", Global.Library[i].LibraryID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadLibraryID", Global.Library[i].LibraryID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();
                    }


                    // Load and connect-back writes tag the trigger library with the current
                    // schedule ID. Customer writes use 0, the same convention as the proxy and
                    // stream rows.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE ||
                        source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                    {
                        WriteTriggerLibrary(Global, source_form, Global.Schedule.ScheduleID);
                    }
                    else
                        WriteTriggerLibrary(Global, source_form, 0);

                    // WriteExtendedFW sits outside any inner try. A failure in it skips all
                    // remaining schedule, play list and note writes and goes to the outer catch.
                    WriteExtendedFW(Global);

                    // Before saving, the first three channel A schedules are overwritten from the
                    // unit's connect-back settings, whatever they held: Type 1, day from
                    // ConnectBackDay, start and stop hour and minute with seconds 0, month and
                    // year -1, RepeatCount from the retries and Interval from the minutes. The
                    // array needs at least three entries. Out-of-range values make the Convert
                    // calls throw, for example negative retries for ToUInt16.
                    for (int i = 0; i < 3; i++)
                    {
                        Global.ChannelAPlaySchedule[i].Type = 1;
                        Global.ChannelAPlaySchedule[i].DayOfWeek = Convert.ToByte(Global.Unit.ConnectBackDay);
                        Global.ChannelAPlaySchedule[i].StartHours = Convert.ToSByte(Global.Unit.ConnectBackStartTime.Hour);
                        Global.ChannelAPlaySchedule[i].StartMinutes = Convert.ToSByte(Global.Unit.ConnectBackStartTime.Minute);
                        Global.ChannelAPlaySchedule[i].StartSeconds = 0;
                        Global.ChannelAPlaySchedule[i].StartMonth = -1;
                        Global.ChannelAPlaySchedule[i].StartYear = -1;
                        Global.ChannelAPlaySchedule[i].StartYear = -1;
                        Global.ChannelAPlaySchedule[i].StartYear = -1;
                        Global.ChannelAPlaySchedule[i].StopHours = Convert.ToSByte(Global.Unit.ConnectBackStopTime.Hour);
                        Global.ChannelAPlaySchedule[i].StopMinutes = Convert.ToSByte(Global.Unit.ConnectBackStopTime.Minute);
                        Global.ChannelAPlaySchedule[i].StopSeconds = 0;
                        Global.ChannelAPlaySchedule[i].StopMonth = -1;
                        Global.ChannelAPlaySchedule[i].StopYear = -1;
                        Global.ChannelAPlaySchedule[i].StopYear = -1;
                        Global.ChannelAPlaySchedule[i].StopYear = -1;
                        Global.ChannelAPlaySchedule[i].RepeatCount = Convert.ToUInt16(Global.Unit.ConnectBackRetries);
                        Global.ChannelAPlaySchedule[i].Interval = Convert.ToUInt16(Global.Unit.ConnectBackMins);
                    }

                    // A pass over channel A runs before the save loop. Each entry whose Type is
                    // SCHEDULE_TYPE_REVOKE is handed to ClearExtraSchedules with its index. The
                    // save loop then writes whatever state that leaves in the array.
                    for (int i = 0; i < Global.ChannelAPlaySchedule.Length; i++)
                    {
                        if (Global.ChannelAPlaySchedule[i].Type == logclass.SCHEDULE_TYPE_REVOKE)
                        {
                            ClearExtraSchedules(i, Global.ChannelAPlaySchedule);
                        }
                    }


                    // Channel A writes every element, including those of Type 0. Channel B below
                    // skips Type 0 entries.
                    for (int i = 0; i < Global.ChannelAPlaySchedule.Length; i++)
                    {
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackChannelAPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ChannelAPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE PlayScheduleID = @PlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadChannelAPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE LoadPlayScheduleID = @LoadPlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        // A zero schedule number is filled from the position, as with library
                        // files. For example, element 4 becomes number 5. The row is still matched
                        // by @Index = i + 1.
                        if (Global.ChannelAPlaySchedule[i].PlayScheduleNumber == 0)
                        {
                            Global.ChannelAPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelAPlaySchedule[i].PlayScheduleNumber));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlaySchedule[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelAPlaySchedule[i].DayOfWeek));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelAPlaySchedule[i].DayOfMonth));
                        // The month, day, hour, minute and second fields are cast to short before
                        // binding. The -1 markers set above are therefore stored as -1, and the
                        // parameters are inferred as 16-bit integers.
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
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32)Global.ChannelAPlaySchedule[i].Interval));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32)Global.ChannelAPlaySchedule[i].Action));

                        // Each element takes element 0's PlayScheduleID, so all rows of the
                        // channel share the ID read from the lookup.
                        Global.ChannelAPlaySchedule[i].PlayScheduleID = Global.ChannelAPlaySchedule[0].PlayScheduleID;

                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID", Global.ChannelAPlaySchedule[i].PlayScheduleID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelAPlaySchedule[i].PlayScheduleID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelAPlaySchedule[i].PlayScheduleID));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();
                    }

                    // Channel B entries of Type 0 are skipped entirely, so their stored rows keep
                    // their previous values. An entry at or beyond NumberChannelBPlaySchedules is
                    // first handed to ClearExtraSchedules and then still written with whatever
                    // that leaves.
                    for (int i = 0; i < Global.ChannelBPlaySchedule.Length; i++)
                    {
                        if (Global.ChannelBPlaySchedule[i].Type == 0)
                            continue;

                        if (i >= Global.Unit.NumberChannelBPlaySchedules)
                        {
                            ClearExtraSchedules(i, Global.ChannelBPlaySchedule);
                        }
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackChannelBPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ChannelBPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE PlayScheduleID = @PlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadChannelBPlaySchedule SET " +
                                "PlayScheduleNumber = @PlayScheduleNumber, Type = @Type, " +
                                "DayOfWeek = @DayOfWeek, DayOfMonth = @DayOfMonth, StartMonth = @StartMonth, " +
                                "StartDay = @StartDay, StartYear = @StartYear, StartHours = @StartHours, " +
                                "StartMinutes = @StartMinutes, StartSeconds = @StartSeconds, StopMonth = @StopMonth, " +
                                "StopDay = @StopDay, StopYear = @StopYear, StopHours = @StopHours, " +
                                "StopMinutes = @StopMinutes, StopSeconds = @StopSeconds, Repeat = @Repeat, " +
                                "RepeatCount = @RepeatCount, Interval = @Interval, Action = @Action " +
                                "WHERE LoadPlayScheduleID = @LoadPlayScheduleID " +
                                "AND PlayScheduleNumber = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        if (Global.ChannelBPlaySchedule[i].PlayScheduleNumber == 0)
                        {
                            Global.ChannelBPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1);
                        }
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

                        // Channel B uses its own element 0's ID. Both lookup and insert give that
                        // the same value as channel A's.
                        Global.ChannelBPlaySchedule[i].PlayScheduleID = Global.ChannelBPlaySchedule[0].PlayScheduleID;

                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID", Global.ChannelBPlaySchedule[i].PlayScheduleID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelBPlaySchedule[i].PlayScheduleID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelBPlaySchedule[i].PlayScheduleID));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();
                    }

                    // Play lists with a null or empty name are skipped and their rows are left
                    // untouched. A named list at or beyond NumberChannelAPlayLists goes through
                    // ClearExtraPlaylists before being written.
                    for (int i = 0; i < Global.ChannelAPlayList.Length; i++)
                    {
                        if (Global.ChannelAPlayList[i].PlayListName == null) continue;
                        if (Global.ChannelAPlayList[i].PlayListName.Length == 0) continue;
                        if (i >= Global.Unit.NumberChannelAPlayLists)
                        {
                            ClearExtraPlaylists(i, Global.ChannelAPlayList);
                        }
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackChannelAPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ChannelAPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadChannelAPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        // A zero list number is filled from the position, for example element 0
                        // becomes 1. @Index = i + 1 picks the row.
                        if (Global.ChannelAPlayList[i].PlayListNumber == 0)
                        {
                            Global.ChannelAPlayList[i].PlayListNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[i].PlayListNumber));
                        if (Global.ChannelAPlayList[i].PlayListName == null) Global.ChannelAPlayList[i].PlayListName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelAPlayList[i].PlayListName));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlayList[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelAPlayList[i].Entries));

                        // All play lists of the channel share element 0's PlayListID, which came
                        // from ordinal 4 of the lookup.
                        Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;

                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID", Global.ChannelAPlayList[i].PlayListID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[i].PlayListID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[i].PlayListID));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();

                        // After each list row is saved, SetPlayLists runs once for each track kind
                        // (one track, two-track advanced, two-track basic, mixer) for this channel
                        // and index. Those calls run only for lists that passed the name checks
                        // above.
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._1_TRACK, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._2_TRACK_ADVANCED, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._2_TRACK_BASIC, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass.MIXER, i, Global);
                    }

                    // Channel B play lists follow the same rules as channel A. The count limit is
                    // NumberChannelBPlayLists, and the rows go to the channel B tables.
                    for (int i = 0; i < Global.ChannelBPlayList.Length; i++)
                    {
                        if (Global.ChannelBPlayList[i].PlayListName == null) continue;
                        if (Global.ChannelBPlayList[i].PlayListName.Length == 0) continue;
                        if (i >= Global.Unit.NumberChannelBPlayLists)
                        {
                            ClearExtraPlaylists(i, Global.ChannelBPlayList);
                        }
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackChannelBPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ChannelBPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadChannelBPlayList SET " +
                                "PlayListNumber = @PlayListNumber, PlayListName = @PlayListName, " +
                                "Type = @Type, Entries = @Entries " +
                                "WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        if (Global.ChannelBPlayList[i].PlayListNumber == 0)
                        {
                            Global.ChannelBPlayList[i].PlayListNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[i].PlayListNumber));
                        if (Global.ChannelBPlayList[i].PlayListName == null) Global.ChannelBPlayList[i].PlayListName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelBPlayList[i].PlayListName));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlayList[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelBPlayList[i].Entries));

                        Global.ChannelBPlayList[i].PlayListID = Global.ChannelBPlayList[0].PlayListID;

                        if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID", Global.ChannelBPlayList[i].PlayListID));
                        if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                        {
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[i].PlayListID));
                        }
                        if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[i].PlayListID));

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();

                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._1_TRACK, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._2_TRACK_ADVANCED, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._2_TRACK_BASIC, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass.MIXER, i, Global);
                    }


                    // Load writes finish here. The LoadSchedule row is updated, an activity entry
                    // is written for passive callers, and the method returns. Notes are never
                    // saved from a load.
                    if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadSchedule SET " +
                            "RunDate = @RunDate, RunTime = @RunTime, Status = @Status, Attempts = @Attempts, " +
                            "UnitID = @UnitID, CreatedBy = @CreatedBy, CreatedOn = @CreatedOn " +
                            "WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", Global.Schedule.RunDate));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", Global.Schedule.RunTime));
                        if (Global.Schedule.Status == null) Global.Schedule.Status = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Global.Schedule.Status));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", Global.Schedule.Attempts));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                        // UnitID in LoadSchedule receives the serial number string, the same as in
                        // the analog branch above.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.SerialNo));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", BrinoFen.logclass.PCUser));
                        // A LOAD_ACTIVE caller keeps the schedule's existing CreatedOn. Every
                        // other caller restamps it with the current local time.
                        if (from_who != logclass.LOAD_ACTIVE)
                        {
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.DateTime.Now));
                        }
                        else
                        {
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", Global.Schedule.CreatedOn));
                        }
                        ENQ();
                        // Only passive callers log an activity entry. Its text is built with
                        // Convert.ToString on DateTime.Now, so the date format follows the PC's
                        // current culture. Example: schedule 12 gives "Saved Load #12 On "
                        // followed by the local date and time.
                        if (from_who == logclass.LOAD_PASSIVE)
                        {
                            String W1 = "Saved Load #" + Convert.ToString(Global.Schedule.ScheduleID) +
                                     " On " + Convert.ToString(System.DateTime.Now);
                            WriteActivityDatabase(Global.Unit.SerialNo, "Load", Global.Schedule.ScheduleID, W1,
                                 ref Global, false, false);
                        }
                        // Here the connect argument decides whether the connection is closed,
                        // unlike the unconditional Disconnect at the end of the main path.
                        if (connect)
                        {
                            Disconnect();
                        }
                        return;
                    }

                    // Connect-back writes end the same way as load writes, but the
                    // ConnectBackSchedule row has no UnitID column. The activity entry is filed
                    // under "ConnectBack".
                    if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                    {
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackSchedule SET " +
                                "RunDate = @RunDate, RunTime = @RunTime, Status = @Status, Attempts = @Attempts, " +
                                "CreatedBy = @CreatedBy, CreatedOn = @CreatedOn " +
                                "WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", Global.Schedule.RunDate));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", Global.Schedule.RunTime));
                            if (Global.Schedule.Status == null) Global.Schedule.Status = "";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Global.Schedule.Status));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", Global.Schedule.Attempts));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID", Global.Schedule.ScheduleID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", BrinoFen.logclass.PCUser));
                            // CreatedOn follows the same rule as for loads: it is kept for
                            // LOAD_ACTIVE callers and replaced by the current time otherwise.
                            if (from_who != logclass.LOAD_ACTIVE)
                            {
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.DateTime.Now));
                            }
                            else
                            {
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", Global.Schedule.CreatedOn));
                            }
                            ENQ();
                        }


                        if (from_who == logclass.LOAD_PASSIVE)
                        {
                            String W1 = "Saved ConnectBack #" + Convert.ToString(Global.Schedule.ScheduleID) +
                                     " On " + Convert.ToString(System.DateTime.Now);
                            WriteActivityDatabase(Global.Unit.SerialNo, "ConnectBack", Global.Schedule.ScheduleID, W1,
                                   ref Global, false, false);
                        }
                        if (connect)
                        {
                            Disconnect();
                        }
                        return;
                    }

                    // Only customer writes reach the notes. Every note is updated by position:
                    // NotesID is element 0's ID and @Index = i + 1 picks the row.
                    for (int i = 0; i < Global.Notes.Length; i++)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Notes SET " +
                            "Number = @Number, DateTime = @DateTime, Logon = @Logon, " +
                            "Description = @Description " +
                            "WHERE NotesID = @NotesID " +
                            "AND Number = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        if (Global.Notes[i].Number == 0)
                        {
                            Global.Notes[i].Number = Convert.ToInt16(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", Global.Notes[i].Number));
                        // A date before 2008 is replaced by the current time and written back into
                        // Global. For example, a DateTime left at its default value (year 1) is
                        // saved as now.
                        if (Global.Notes[i].DateTime.Year < 2008)
                        {
                            Global.Notes[i].DateTime = System.DateTime.Now;
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", Global.Notes[i].DateTime));
                        if (Global.Notes[i].Logon == null) Global.Notes[i].Logon = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Logon", Global.Notes[i].Logon));
                        if (Global.Notes[i].Description == null) Global.Notes[i].Description = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Description", Global.Notes[i].Description));

                        Global.Notes[i].NotesID = Global.Notes[0].NotesID;

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", Global.Notes[i].NotesID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (i + 1)));
                        ENQ();
                    }
                }
                else
                {
                    // No existing row was found. The reader is closed before anything else,
                    // because the command is reused right after.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // Load and connect-back writes may not create records. They disconnect and
                    // throw, and the method's own outer catch logs the exception. The two messages
                    // differ only by from_who. A customer write falls through to create a full new
                    // set of rows.
                    if(from_who != logclass.LOAD_PASSIVE)
                    {
                        if (source_form != logclass.WRITE_FROM_CUSTOMER)
                        {
                            Disconnect();
                            throw new Exception("Error Attempting To Create A New Record During Active Callback or Load!");
                        }
                    }
                    else
                    {
                        if (source_form != logclass.WRITE_FROM_CUSTOMER)
                        {
                            Disconnect();
                            throw new Exception("Error Attempting To Create A New Customer Record During Callback/Load Access!");
                        }
                  
                    }

                    // The customer INSERT and a SELECT of SCOPE_IDENTITY() run as one batch.
                    // ExecuteScalar returns the first column of the first row, which is the new
                    // CustomerID of the row just inserted in this scope.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Customer VALUES (@Customer, " +
                        "@Location, @GroupName, @AccountNo, @Address, " +
                        "@Address2, @City, @State, @Zip, " +
                        "@Country, @Phone, @Fax, " +
                        "@ContactFirstName, @ContactLastName, @ContactPhone, " +
                        "@ContactPhoneExt, @ContactEmail, @EmailNotification, @EmailSubject, @EmailAttachment, @EmailMessage, @ContactTitle); " +
                        "SELECT CustomerID FROM Customer WHERE (CustomerID = SCOPE_IDENTITY())";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    if (Global.Customer.Customer == null) Global.Customer.Customer = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Customer", Global.Customer.Customer));
                    if (Global.Customer.Location == null) Global.Customer.Location = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Location", Global.Customer.Location));
                    if (Global.Customer.GroupName == null) Global.Customer.GroupName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", Global.Customer.GroupName));
                    if (Global.Customer.AccountNo == null) Global.Customer.AccountNo = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AccountNo", Global.Customer.AccountNo));
                    if (Global.Customer.Address == null) Global.Customer.Address = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address", Global.Customer.Address));
                    if (Global.Customer.Address2 == null) Global.Customer.Address2 = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Address2", Global.Customer.Address2));
                    if (Global.Customer.City == null) Global.Customer.City = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@City", Global.Customer.City));
                    if (Global.Customer.State == null) Global.Customer.State = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@State", Global.Customer.State));
                    if (Global.Customer.Zip == null) Global.Customer.Zip = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Zip", Global.Customer.Zip));
                    if (Global.Customer.Country == null) Global.Customer.Country = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Country", Global.Customer.Country));
                    if (Global.Customer.Phone == null) Global.Customer.Phone = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Phone", Global.Customer.Phone));
                    if (Global.Customer.Fax == null) Global.Customer.Fax = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Fax", Global.Customer.Fax));
                    if (Global.Customer.ContactFirstName == null) Global.Customer.ContactFirstName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactFirstName", Global.Customer.ContactFirstName));
                    if (Global.Customer.ContactLastName == null) Global.Customer.ContactLastName = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactLastName", Global.Customer.ContactLastName));
                    if (Global.Customer.ContactPhone == null) Global.Customer.ContactPhone = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhone", Global.Customer.ContactPhone));
                    if (Global.Customer.ContactPhoneExt == null) Global.Customer.ContactPhoneExt = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactPhoneExt", Global.Customer.ContactPhoneExt));
                    if (Global.Customer.ContactEmail == null) Global.Customer.ContactEmail = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactEmail", Global.Customer.ContactEmail));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailNotification", Global.Customer.EmailNotification));
                    if (Global.Customer.EmailSubject == null) Global.Customer.EmailSubject = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailSubject", Global.Customer.EmailSubject));
                    if (Global.Customer.EmailAttachment == null) Global.Customer.EmailAttachment = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailAttachment", Global.Customer.EmailAttachment));
                    if (Global.Customer.EmailMessage == null) Global.Customer.EmailMessage = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@EmailMessage", Global.Customer.EmailMessage));
                    if (Global.Customer.ContactTitle == null) Global.Customer.ContactTitle = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ContactTitle", Global.Customer.ContactTitle));

                    // If the customer insert fails, the error is logged and CustomerID keeps
                    // whatever value Global held. The Unit row inserted later uses that value.
                    try
                    {
                        Global.Customer.CustomerID = (Int32)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
                    }
                    catch (Exception err)
                    {
                        InsertLog("gen", err.ToString());
                        BrinoFen.logclass.FLELOGD("New Add Excpetion CustomerTable:" + Global.Unit.SerialNo + "  " + err.Message);
                    }

                    // New group IDs are taken as the highest existing ID plus one, or 1 for an
                    // empty table. Example: if the largest LibraryID is 41, the new library uses
                    // 42. Only the first row of the descending list is read.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LibraryID FROM Library ORDER BY LibraryID DESC";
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

                    // The library ID is saved in a local variable for the Unit row. The Unit
                    // insert binds this value rather than reading the array again.
                    int nLib = Global.Library[0].LibraryID;

                    // The activity ID comes from GetNewID(0). It is used only as the Unit row's
                    // ActivityID.
                    int nAct = GetNewID(0);

                    // Every library entry is inserted under the new ID with FileNumber defaulted
                    // to i + 1. Only null strings are replaced here; the update path's length cuts
                    // are not applied. This ENQ has no local try, so a failure ends the whole
                    // write through the outer catch.
                    for (int i = 0; i < Global.Library.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Library VALUES (@LibraryID, " +
                            "@FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.Library[i].LibraryID = Global.Library[0].LibraryID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", Global.Library[i].LibraryID));

                        if (Global.Library[i].FileNumber == 0)
                        {
                            Global.Library[i].FileNumber = Convert.ToInt16(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.Library[i].FileNumber));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.Library[i].ForceReload));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.Library[i].Keep));
                        if (Global.Library[i].FileID == null) Global.Library[i].FileID = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.Library[i].FileID));
                        if (Global.Library[i].Genre == null) Global.Library[i].Genre = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.Library[i].Genre));
                        if (Global.Library[i].FileName == null) Global.Library[i].FileName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.Library[i].FileName));
                        if (Global.Library[i].FilePath == null) Global.Library[i].FilePath = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.Library[i].FilePath));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.Library[i].FileSize));
                        ENQ();
                    }

                    // One schedule ID is allocated from the channel A table. Channel B reuses it
                    // below, so the Unit row can hold a single PlayScheduleID for both channels,
                    // matching how the update path reads ordinal 3 into both arrays.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayScheduleID FROM ChannelAPlaySchedule ORDER BY PlayScheduleID DESC";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Global.ChannelAPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        Global.ChannelAPlaySchedule[0].PlayScheduleID = 1;
                    }

                    // Every channel A schedule is inserted under the new ID, in array order. Each
                    // insert has its own try, so a failed row is logged and the loop moves on to
                    // the next entry.
                    for (int i = 0; i < Global.ChannelAPlaySchedule.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO ChannelAPlaySchedule VALUES (@PlayScheduleID, " +
                          "@PlayScheduleNumber, @Type, " +
                          "@DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, " +
                           "@StartMinutes, @StartSeconds, @StopMonth, @StopDay, @StopYear, @StopHours, " +
                           "@StopMinutes, @StopSeconds, @Repeat, @RepeatCount, @Interval, @Action)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.ChannelAPlaySchedule[i].PlayScheduleID = Global.ChannelAPlaySchedule[0].PlayScheduleID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelAPlaySchedule[i].PlayScheduleID));
                        if (Global.ChannelAPlaySchedule[i].PlayScheduleNumber == 0)
                        {
                            Global.ChannelAPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", Global.ChannelAPlaySchedule[i].PlayScheduleNumber));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlaySchedule[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", Global.ChannelAPlaySchedule[i].DayOfWeek));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", Global.ChannelAPlaySchedule[i].DayOfMonth));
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
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", (Int32)Global.ChannelAPlaySchedule[i].Interval));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Action", (Int32)Global.ChannelAPlaySchedule[i].Action));
                        try
                        {
                            ENQ();
                        }
                        catch (Exception err)
                        {
                            InsertLog("gen", err.ToString());
                            BrinoFen.logclass.FLELOGD("New Add Excpetion ChannelA Schedule:" + Global.Unit.SerialNo + "  " + err.Message);
                        }
                    }

                    // Channel B's group ID is copied from channel A before its rows are inserted.
                    // Without this, channel B rows would not be found by the shared PlayScheduleID
                    // stored in the Unit row.
                    Global.ChannelBPlaySchedule[0].PlayScheduleID = Global.ChannelAPlaySchedule[0].PlayScheduleID;

                    for (int i = 0; i < Global.ChannelBPlaySchedule.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO ChannelBPlaySchedule VALUES (@PlayScheduleID, " +
                            "@PlayScheduleNumber, @Type, " +
                            "@DayOfWeek, @DayOfMonth, @StartMonth, @StartDay, @StartYear, @StartHours, " +
                             "@StartMinutes, @StartSeconds, @StopMonth, @StopDay, @StopYear, @StopHours, " +
                             "@StopMinutes, @StopSeconds, @Repeat, @RepeatCount, @Interval, @Action)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.ChannelBPlaySchedule[i].PlayScheduleID = Global.ChannelBPlaySchedule[0].PlayScheduleID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelBPlaySchedule[i].PlayScheduleID));
                        if (Global.ChannelBPlaySchedule[i].PlayScheduleNumber == 0)
                        {
                            Global.ChannelBPlaySchedule[i].PlayScheduleNumber = Convert.ToByte(i + 1);
                        }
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
                        try
                        {
                            ENQ();
                        }
                        catch (Exception err)
                        {
                            BrinoFen.logclass.FLELOGD("New Add Excpetion ChannelB Schedule:" + Global.Unit.SerialNo + "  " + err.Message);
                        }

                    }

                    // Play list IDs follow the same highest-plus-one rule. Channel B again shares
                    // channel A's value, and the Unit row stores that single PlayListID.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayListID FROM ChannelAPlayList ORDER BY PlayListID DESC";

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

                    Global.ChannelBPlayList[0].PlayListID = Global.ChannelAPlayList[0].PlayListID;

                    // All channel A play lists are inserted, even those with empty names. This
                    // differs from the update path, which skips lists without a name.
                    for (int i = 0; i < Global.ChannelAPlayList.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO ChannelAPlayList VALUES (@PlayListID, " +
                            "@PlayListNumber, @PlayListName, @Type, @Entries)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[i].PlayListID));
                        if (Global.ChannelAPlayList[i].PlayListNumber == 0)
                        {
                            Global.ChannelAPlayList[i].PlayListNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelAPlayList[i].PlayListNumber));
                        if (Global.ChannelAPlayList[i].PlayListName == null) Global.ChannelAPlayList[i].PlayListName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelAPlayList[i].PlayListName));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelAPlayList[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelAPlayList[i].Entries));
                        try
                        {
                            ENQ();
                        }
                        catch (Exception err)
                        {
                            InsertLog("gen", err.ToString());
                            BrinoFen.logclass.FLELOGD("New Add Excpetion ChannelA PlayList:" + Global.Unit.SerialNo + "  " + err.Message);
                        }

                        // SetPlayLists runs for all four track kinds after each inserted list,
                        // even if that list's INSERT failed and was only logged.
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._1_TRACK, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._2_TRACK_ADVANCED, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass._2_TRACK_BASIC, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_A, logclass.MIXER, i, Global);
                    }
                    for (int i = 0; i < Global.ChannelBPlayList.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO ChannelBPlayList VALUES (@PlayListID, " +
                            "@PlayListNumber, @PlayListName, @Type, @Entries)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.ChannelBPlayList[i].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[i].PlayListID));
                        if (Global.ChannelBPlayList[i].PlayListNumber == 0)
                        {
                            Global.ChannelBPlayList[i].PlayListNumber = Convert.ToByte(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", Global.ChannelBPlayList[i].PlayListNumber));
                        if (Global.ChannelBPlayList[i].PlayListName == null) Global.ChannelBPlayList[i].PlayListName = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListName", Global.ChannelBPlayList[i].PlayListName));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Global.ChannelBPlayList[i].Type));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Entries", (short)Global.ChannelBPlayList[i].Entries));
                        try
                        {
                            ENQ();
                        }
                        catch (Exception err)
                        {
                            InsertLog("gen", err.ToString());
                            BrinoFen.logclass.FLELOGD("New Add Excpetion ChannelB PlayList:" + Global.Unit.SerialNo + "  " + err.Message);
                        }
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._1_TRACK, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._2_TRACK_ADVANCED, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass._2_TRACK_BASIC, i, Global);
                        SetPlayLists(source_form, logclass.CHANNEL_B, logclass.MIXER, i, Global);
                    }

                    // The notes group ID is allocated with the same highest-plus-one rule and
                    // stored in element 0. The Unit row binds it below.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT NotesID FROM Notes ORDER BY NotesID DESC";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Global.Notes[0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        Global.Notes[0].NotesID = 1;
                    }

                    // Each note is inserted under the new NotesID. The numbering and the pre-2008
                    // date rules are the same as on the update path, and each failed insert is
                    // logged without stopping the loop.
                    for (int i = 0; i < Global.Notes.Length; i++)
                    {

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Notes VALUES (@NotesID, " +
                            "@Number, @DateTime, @Logon, @Description)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                        Global.Notes[i].NotesID = Global.Notes[0].NotesID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", Global.Notes[i].NotesID));
                        if (Global.Notes[i].Number == 0)
                        {
                            Global.Notes[i].Number = Convert.ToInt16(i + 1);
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", Global.Notes[i].Number));
                        if (Global.Notes[i].DateTime.Year < 2008)
                        {
                            Global.Notes[i].DateTime = System.DateTime.Now;
                        }
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", Global.Notes[i].DateTime));
                        if (Global.Notes[i].Logon == null) Global.Notes[i].Logon = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Logon", Global.Notes[i].Logon));
                        if (Global.Notes[i].Description == null) Global.Notes[i].Description = "";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Description", Global.Notes[i].Description));
                        try
                        {
                            ENQ();
                        }
                        catch (Exception err)
                        {
                            InsertLog("gen", err.ToString());
                            BrinoFen.logclass.FLELOGD("New Add Excpetion Notes:" + Global.Unit.SerialNo + "  " + err.Message);
                        }
                    }

                    // The Unit INSERT lists no columns, so the order of the VALUES list must match
                    // the Unit table's column order. The trailing SELECT returns the new UnitID
                    // through SCOPE_IDENTITY().
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Unit VALUES (@CustomerID, " +
                        "@LibraryID, @PlayScheduleID, @PlayListID, @NotesID, @ActivityID, " +
                        "@IPAddress, @MACAddress, @UnitType, @SerialNo, @Memory, @Firmware, " +
                        "@UsedMemory, @AvailableMemory, @TotalMemory, @Password, " +
                        "@ChannelAAudioVolume, @ChannelABGMVolume, @ChannelBAudioVolume, " +
                        "@ChannelBBGMVolume, @FadeTime, @LocalVolumeEnabled, @TimeZone, " +
                        "@DaylightSavingTime, @DSTStartDate, @DSTStartTime, @DSTStopDate, " +
                        "@DSTStopTime, @NumberFiles, @Interval, @PlayOption, @ConnectBackDay, " +
                        "@ConnectBackStartTime, @ConnectBackStopTime, " +
                        "@ConnectBackRetries, @ConnectBackMinutes, @AudioTimeOut, " +
                        "@ConnectBackIPAddress1, @ConnectBackIPAddress2, @ConnectBackPort, " +
                        "@ChannelBStatus, @ChannelBSelection, @NumberChannelAPlaySchedules, " +
                        "@NumberChannelBPlaySchedules, @NumberChannelAPlayLists, " +
                        "@NumberChannelBPlayLists, @LCD1, @LCD2, @LCDMODE, @LOCKMODE, " +
                        "@UpdateFirmwareFile, @IPMODE, @SUBNET, @GATEWAY, @DNSMODE, @DNS1, " +
                        "@DNS2, @CBMODE1, @CBURL1, @CBMODE2, @CBURL2, @FadeAudioVolume, " +
                        "@LockNetwork, @ConnectBackPort2, @ForceReboot, @SelectedGenre); " +
                         "SELECT UnitID FROM Unit WHERE (UnitID = SCOPE_IDENTITY())";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    // The foreign keys bound here are the values set up above: the new or previous
                    // CustomerID, the saved library ID, channel A's schedule and list IDs (shared
                    // with channel B), the notes ID and the activity ID.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", nLib));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelAPlaySchedule[0].PlayScheduleID));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", Global.Notes[0].NotesID));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", nAct));

                    if (Global.Unit.MACAddress == null) Global.Unit.MACAddress = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MACAddress", Global.Unit.MACAddress));

                    // The same unit normalisation as on the update path applies. An empty type
                    // becomes "iLink", null strings become "", and the results are written back
                    // into Global.Unit.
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

                    // The loop-through flag is packed into bit 7 and the fade times into two
                    // four-bit fields, exactly as on the update path, so both paths store these
                    // columns in the same format.
                    byte gvol = Global.Unit.ChannelABGMVolume;
                    if (Global.Unit.LoopThrough)
                        gvol |= 128;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", gvol));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", Global.Unit.ChannelBAudioVolume));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", Global.Unit.ChannelBBGMVolume));

                    int fade = Global.Unit.FadeTimeOUT;
                    fade |= Global.Unit.FadeTimeIN << 4;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeTime", fade));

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

                    // Address 1 is defaulted to "" before IPValidate and address 2 after it. Both
                    // pass through IPValidate, and the results are stored back into Global.
                    if (Global.Unit.ConnectBackIPAddress1 == null) Global.Unit.ConnectBackIPAddress1 = "";
                    Global.Unit.ConnectBackIPAddress1 = IPValidate(Global.Unit.ConnectBackIPAddress1);
                    Global.Unit.ConnectBackIPAddress2 = IPValidate(Global.Unit.ConnectBackIPAddress2);
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress1", Global.Unit.ConnectBackIPAddress1));
                    if (Global.Unit.ConnectBackIPAddress2 == null) Global.Unit.ConnectBackIPAddress2 = "";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackIPAddress2", Global.Unit.ConnectBackIPAddress2));

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort",
                        (int)Global.Unit.ConnectBackPort));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPort2",
                        (int)Global.Unit.ConnectBackPort2));


                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBStatus", Global.Unit.ChannelBStatus));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBSelection", Global.Unit.ChannelBSelection));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlaySchedules", Global.Unit.NumberChannelAPlaySchedules));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlaySchedules", Global.Unit.NumberChannelBPlaySchedules));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelAPlayLists", Global.Unit.NumberChannelAPlayLists));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberChannelBPlayLists", Global.Unit.NumberChannelBPlayLists));
                    
                    // A new unit is saved with an empty UpdateFirmwareFile, whatever Global.Unit
                    // holds.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UpdateFirmwareFile", ""));
                    // The LCD text gets stricter cleanup than on the update path. Lines are first
                    // cut to 16 characters. A line starting with NUL is cleared. Otherwise any NUL
                    // becomes a space, and the line is trimmed and cut again. Example:
                    // "LOBBY\0\0\0" becomes "LOBBY   " and then "LOBBY".
                    if (Global.Unit.LCDLine1 == null) Global.Unit.LCDLine1 = "";
                    if (Global.Unit.LCDLine2 == null) Global.Unit.LCDLine2 = "";
                    if (Global.Unit.LCDLine1.Length > 16) Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Substring(0, 16);
                    if (Global.Unit.LCDLine2.Length > 16) Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Substring(0, 16);

                    if (Global.Unit.LCDLine1.StartsWith("\0", StringComparison.Ordinal)) Global.Unit.LCDLine1 = "";
                    else
                    {
                        Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Replace('\0', ' ');
                    }
                    if (Global.Unit.LCDLine2.StartsWith("\0", StringComparison.Ordinal))
                    {
                        Global.Unit.LCDLine2 = "";
                    }
                    else
                    {
                        Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Replace('\0', ' ');
                        
                    }

                    Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Trim();
                    Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Trim();

                    if (Global.Unit.LCDLine1.Length > 16) Global.Unit.LCDLine1 = Global.Unit.LCDLine1.Substring(0, 16);
                    if (Global.Unit.LCDLine2.Length > 16) Global.Unit.LCDLine2 = Global.Unit.LCDLine2.Substring(0, 16);

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD1", Global.Unit.LCDLine1));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCD2", Global.Unit.LCDLine2));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LCDMODE", Global.Unit.LCDMode));
                    
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LOCKMODE", Global.Unit.UserLock));

                    // A new unit starts with ForceReboot false and an empty SelectedGenre,
                    // whatever Global says.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReboot", false));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SelectedGenre", ""));
                    // InsertExtendedData runs in mode 1 just before execution, so anything it does
                    // to the command is part of this INSERT.
                    InsertExtendedData(1, Global, from_who);
                    try
                    {
                        // If the unit insert fails, the error is logged and Global.Unit.UnitID
                        // keeps its previous value. The proxy, stream, trigger and firmware writes
                        // below still run.
                        Global.Unit.UnitID = (Int32)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
                    }
                    catch (Exception err)
                    {
                        InsertLog("gen", err.ToString());
                        BrinoFen.logclass.FLELOGD("New Add Excpetion UnitTable:" + Global.Unit.SerialNo + "  " + err.Message);
                    }

                    // Only customer writes reach this branch, because the checks above throw for
                    // any other source. The proxy row here is therefore always type "CUSTOMER"
                    // with schedule 0. Firmware is never null at this point, since it was
                    // defaulted to "" above. An empty string fails to parse, and that is logged.
                    try
                    {
                        if (BrinoFen.logclass.IsTypeiLink(Global.Unit.SerialNo) &&
                            (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14M))
                        {
                            string proxy_type = "";
                            int proxy_sched = 0;

                            if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                                proxy_type = "CUSTOMER";

                            if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            {
                                proxy_type = "LOAD";
                                proxy_sched = Global.Schedule.ScheduleID;
                            }
                            if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            {
                                proxy_type = "CONNECTBACK";
                                proxy_sched = Global.Schedule.ScheduleID;
                            }

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Proxy WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", proxy_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", proxy_sched));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Proxy " +
                                "VALUES (@SerialNo, @Type, @ScheduleID, @Active, @Server, " +
                                "@Port, @Username, @Password)";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", proxy_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", proxy_sched));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Active", Convert.ToInt32(Global.Unit.ActivateProxy)));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Server", Global.Unit.ProxyServer));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Port", Global.Unit.ProxyPort));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Username", Global.Unit.ProxyUser));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Password", Global.Unit.ProxyPassword));
                            ENQ();
                        }
                    }
                    catch (Exception wr)
                    {
                        InsertLog("gen", wr.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "WriteProxy: " + wr.Message);
                    }

                    // The stream rows are written the same way as on the update path: the old rows
                    // are deleted, then all 20 slots are inserted with Channel 1 to 20.
                    try
                    {
                        if (BrinoFen.logclass.IsTypeiLink(Global.Unit.SerialNo) &&
                            (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14M))
                        {
                            string stream_type = "";
                            int stream_sched = 0;

                            if (source_form == BrinoFen.logclass.WRITE_FROM_CUSTOMER)
                                stream_type = "CUSTOMER";

                            if (source_form == BrinoFen.logclass.WRITE_FROM_LOADSCHEDULE)
                            {
                                stream_type = "LOAD";
                                stream_sched = Global.Schedule.ScheduleID;
                            }
                            if (source_form == BrinoFen.logclass.WRITE_FROM_CONNECTBACKSCHEDULE)
                            {
                                stream_type = "CONNECTBACK";
                                stream_sched = Global.Schedule.ScheduleID;
                            }

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iStream WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", stream_type));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", stream_sched));
                            ENQ();

                            for (int i = 0; i < 20; i++)
                            {
                                string stream = Global.Unit.GetStreamIps(i) + "," +
                                    Global.Unit.GetStreamNames(i);
                                if (stream == null) stream = "";
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iStream " +
                                    "VALUES (@SerialNo, @Stream, @Channel, @Type, @ScheduleID)";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Stream", stream));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", i + 1));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", stream_type));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", stream_sched));
                                if (stream.Length > 0)
                                {
                                    ENQ();
                                }
                            }
                        }

                        // On this path WriteTriggerLibrary runs inside the stream try block,
                        // always with schedule 0. A failure there is logged under the
                        // "WriteStream" label.
                        WriteTriggerLibrary(Global, source_form, 0);
                    }
                    catch (Exception wr)
                    {
                        InsertLog("gen", wr.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "WriteStream: " + wr.Message);
                    }
                    // WriteExtendedFW is outside the inner try blocks. If it throws, the outer
                    // catch handles it, and the Disconnect below is skipped.
                    WriteExtendedFW(Global);
                }
                // Both the update and insert paths for customer writes end here. The connection is
                // closed whatever the connect argument was.
                Disconnect();
            }
            catch (Exception err)
            {
                // The outer handler records the full exception through InsertLog and the message
                // with its stack trace through ErrorLog for this serial number. It then returns
                // normally without rethrowing.
                InsertLog("gen", err.ToString());
                logclass.ErrorLog(SerialNo, "WriteDatabase: " + err.Message + ", Stack:" + err.StackTrace);
            }
        }
    }
}
