/*
 * Loads one unit's full record from SQL Server into a shared TALVONIAStudioGlobal object. The form
 * code picks one of three parallel table sets: 1 reads the live Unit tables, found by serial
 * number; 3 reads the Load tables and 4 the ConnectBack tables, found by a direct ID or by an
 * index into AllIDNumbers. ReadDatabase runs a fixed chain of queries on the class's one shared
 * SqlCommand and SqlDataReader, in this order: unit key IDs, notes and activity IDs, customer,
 * unit settings, streams, proxy, library, both channels' play schedules and play lists, schedule,
 * notes and activity. Later steps rely on IDs that earlier steps stored in Global, and each reader
 * is closed before the next query runs on the shared command. Analog and Greeter units take a
 * shorter path and return early.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.ComponentModel;
using System.Net.Mail;
using System.Diagnostics;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Principal;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Fills Global in place from the database and returns false only when the unit's customer
        /// row is missing; every other return is true. form must be 1, 3 or 4, because only those
        /// values set query text on the shared command. record_index is either the row ID itself
        /// (direct_id true) or a position in AllIDNumbers, and it is used only for forms 3 and 4.
        /// When connect is true the method opens the connection itself and calls Disconnect before
        /// each return; when it is false the caller must already hold an open connection.
        /// </summary>
        public bool ReadDatabase(string SerialNo, TALVONIAStudioGlobal Global, int record_index, int form, bool direct_id,
            string status, bool connect)
        {
            // With connect false the short-circuit skips Connect() and works on the existing
            // connection. With connect true the body runs only when Connect() reports success.
            if (!connect || (connect && (Connect())))
            {
                // status starts empty here. The Channel B play-schedule overflow check further
                // down appends its message to it.
                status = "";
                // Global gets a fresh DirtyTracker before any field is overwritten, so the tracker
                // object held earlier is not carried into this load.
                Global.DirtyBits = new TALVONIAStudioGlobal.DirtyTracker();

                //Build Unit Data
                if (form == 3) // Load
                {
                    // Column order matters: the reads that follow take the unit ID from column 0,
                    // the customer from 1, the library from 2, the play schedule from 3, the play
                    // list from 4 and the schedule from 5. The ConnectBack query keeps the same
                    // order.
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT LoadUnitID, CustomerID, LoadLibraryID, LoadPlayScheduleID, LoadPlayListID, LoadScheduleID FROM LoadUnit WHERE LoadUnitID = @LoadUnitID";
                    // Parameters are cleared before each new query throughout the method. The
                    // shared command would otherwise still carry the previous query's parameters,
                    // and SQL Server rejects extra or duplicate names.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // With direct_id the caller's number is the LoadUnitID itself. Otherwise it is
                    // a position, and AllIDNumbers maps it to an ID; for example, record_index 2
                    // uses the third stored ID.
                    if (direct_id)
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", record_index));
                    else
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", AllIDNumbers[record_index]));
                }
                // Connect Back form: same six-column shape as the Load query, read from
                // ConnectBackUnit, so the same reads below fill Global for either table.
                if (form == 4) // Connect Back
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT ConnectBackUnitID, CustomerID, ConnectBackLibraryID, ConnectBackPlayScheduleID, ConnectBackPlayListID, ConnectBackScheduleID FROM ConnectBackUnit WHERE ConnectBackUnitID = @ConnectBackUnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Same choice as in the Load branch: a direct ConnectBackUnitID, or a position
                    // translated through AllIDNumbers.
                    if (direct_id)
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID", record_index));
                    else
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID",
                                                                            AllIDNumbers[record_index]));
                }
                //Customer
                if (form == 1) 
                {
                    // Customer form: the unit is looked up by serial number, and only five columns
                    // come back. There is no schedule column, which is why column 5 is read only
                    // for forms 3 and 4.
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT UnitID, CustomerID, LibraryID, PlayScheduleID, PlayListID FROM Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                }

                // Runs whichever key query the form selected. The reader is stored in the shared
                // field that every later step reuses.
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                // Everything from here to the end of the block needs the unit's key row. Without
                // one, the method goes straight to the closing steps and still returns true.
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    // For forms 3 and 4 this holds the LoadUnitID or ConnectBackUnitID rather than
                    // a Unit-table ID. The unit-settings query below passes it back under that
                    // form's parameter name.
                    Global.Unit.UnitID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    Global.Customer.CustomerID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                    // Library[0] only carries the library ID until the library step. That step
                    // binds this value as a parameter and then replaces the whole Library array.
                    Global.Library[0].LibraryID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                    // Both channels get the same play-schedule ID. The later Channel A and Channel
                    // B schedule queries bind this shared ID against their own channel's table.
                    Global.ChannelAPlaySchedule[0].PlayScheduleID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                    Global.ChannelBPlaySchedule[0].PlayScheduleID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                    // Both channels share one play-list ID as well. Play lists are told apart by
                    // PlayListNumber, and every list entry copies this ID from entry 0 when the
                    // lists are loaded.
                    Global.ChannelAPlayList[0].PlayListID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                    Global.ChannelBPlayList[0].PlayListID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                    // Only the Load and ConnectBack key queries return a sixth column. Reading
                    // column 5 for form 1 would throw, because the Unit query selects five
                    // columns.
                    if (form != 1)
                    {
                        Global.Schedule.ScheduleID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                        if (form == 4)
                        {
                            // For Connect Back the schedule ID is mirrored onto the unit, so
                            // Unit.ConnectBackScheduleID and Schedule.ScheduleID agree after the
                            // load.
                            Global.Unit.ConnectBackScheduleID = Global.Schedule.ScheduleID;
                        }
                    }
                    // The reader must be closed before the next ExecuteReader. SqlClient refuses a
                    // new reader on a connection while another one is still open.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Get Notes+Activity number
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT NotesID, ActivityID FROM Unit WHERE SerialNo = @SerialNo";
                    // Notes and activity IDs always come from the Unit table by the SerialNo
                    // argument, whatever the form, so a Load or ConnectBack record shows the live
                    // unit's notes and activity.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Only entry 0 gets the notes ID here. The notes step near the end copies
                        // it to every entry before querying each note number.
                        Global.Notes[0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        // Activity is reset to a single entry that holds just the ID. If the
                        // activity step later finds recent rows, it replaces this array with one
                        // sized to the row count.
                        Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                        Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Build Customer Data
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT Customer, Location, GroupName, AccountNo, Address, Address2, City, State, Zip, Country, Phone, Fax, ContactFirstName, ContactLastName, ContactPhone, ContactPhoneExt, ContactEmail, EmailNotification, EmailSubject, EmailAttachment, EmailMessage, ContactTitle FROM Customer WHERE CustomerID = @CustomerID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // The CustomerID comes from the key row read above. The customer step
                    // therefore depends on that earlier read having succeeded.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // GetString throws when a column holds NULL, so every selected customer
                        // text column must be non-null. If one is NULL the whole load stops with
                        // an exception rather than returning false.
                        Global.Customer.Customer = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        Global.Customer.Location = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                        Global.Customer.GroupName = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                        Global.Customer.AccountNo = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                        Global.Customer.Address = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                        Global.Customer.Address2 = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                        Global.Customer.City = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(6);
                        Global.Customer.State = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(7);
                        Global.Customer.Zip = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(8);
                        Global.Customer.Country = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(9);
                        Global.Customer.Phone = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(10);
                        Global.Customer.Fax = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(11);
                        Global.Customer.ContactFirstName = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(12);
                        Global.Customer.ContactLastName = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(13);
                        Global.Customer.ContactPhone = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(14);
                        Global.Customer.ContactPhoneExt = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(15);
                        Global.Customer.ContactEmail = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(16);
                        // EmailNotification is read as a bit column, while the neighbouring email
                        // fields are text.
                        Global.Customer.EmailNotification = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                        Global.Customer.EmailSubject = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(18);
                        Global.Customer.EmailAttachment = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(19);
                        Global.Customer.EmailMessage = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(20);
                        Global.Customer.ContactTitle = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(21);
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    else
                    {
                        // Missing customer row: this is the only false return. The reader is
                        // closed, and the connection is closed only if this call opened it.
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        if (connect)
                        {
                            Disconnect();
                        }
                        return false;
                    }

                    //Build Unit Data
                    if (form == 1) //Customer
                    {
                        // Unit settings for the customer form. The column order is shared with the
                        // Load and ConnectBack versions up to ForceReboot at position 58. Only
                        // this query adds SelectedGenre as column 59.
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT IPAddress, MACAddress, UnitType, SerialNo, Memory, Firmware, UsedMemory, AvailableMemory, TotalMemory, Password, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume, FadeTime, LocalVolumeEnabled, TimeZone, DaylightSavingTime, DSTStartDate, DSTStartTime, DSTStopDate, DSTStopTime, NumberFiles, Interval, PlayOption, ConnectBackDay, ConnectBackStartTime, ConnectBackStopTime, ConnectBackRetries, ConnectBackMinutes, AudioTimeOut, ConnectBackIPAddress1, ConnectBackIPAddress2, ConnectBackPort, ConnectBackPort2, ChannelBStatus, ChannelBSelection, NumberChannelAPlaySchedules, NumberChannelBPlaySchedules, NumberChannelAPlayLists, NumberChannelBPlayLists, UpdateFirmwareFile, LCD1, LCD2, LCDMODE, LOCKMODE, IPMODE, SUBNET, GATEWAY, DNSMODE, DNS1, DNS2, CBMODE1, CBURL1, CBMODE2, CBURL2, FadeAudioVolume, LockNetwork, ForceReboot, SelectedGenre FROM Unit WHERE UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // UnitID here is the Unit-table ID taken from the key row.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.UnitID));
                    }
                    if (form == 3) // Load
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT IPAddress, MACAddress, UnitType, SerialNo, Memory, Firmware, UsedMemory, AvailableMemory, TotalMemory, Password, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume, FadeTime, LocalVolumeEnabled, TimeZone, DaylightSavingTime, DSTStartDate, DSTStartTime, DSTStopDate, DSTStopTime, NumberFiles, Interval, PlayOption, ConnectBackDay, ConnectBackStartTime, ConnectBackStopTime, ConnectBackRetries, ConnectBackMinutes, AudioTimeOut, ConnectBackIPAddress1, ConnectBackIPAddress2, ConnectBackPort, ConnectBackPort2, ChannelBStatus, ChannelBSelection, NumberChannelAPlaySchedules, NumberChannelBPlaySchedules, NumberChannelAPlayLists, NumberChannelBPlayLists, UpdateFirmwareFile, LCD1, LCD2, LCDMODE, LOCKMODE, IPMODE, SUBNET, GATEWAY, DNSMODE, DNS1, DNS2, CBMODE1, CBURL1, CBMODE2, CBURL2, FadeAudioVolume, LockNetwork, ForceReboot FROM LoadUnit WHERE LoadUnitID = @LoadUnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The Load table is keyed by LoadUnitID, which was stored in Unit.UnitID
                        // by the key query, so the same Global field serves all three forms.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", Global.Unit.UnitID));
                    }
                    if (form == 4) // Connect Back
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT IPAddress, MACAddress, UnitType, SerialNo, Memory, Firmware, UsedMemory, AvailableMemory, TotalMemory, Password, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume, FadeTime, LocalVolumeEnabled, TimeZone, DaylightSavingTime, DSTStartDate, DSTStartTime, DSTStopDate, DSTStopTime, NumberFiles, Interval, PlayOption, ConnectBackDay, ConnectBackStartTime, ConnectBackStopTime, ConnectBackRetries, ConnectBackMinutes, AudioTimeOut, ConnectBackIPAddress1, ConnectBackIPAddress2, ConnectBackPort, ConnectBackPort2, ChannelBStatus, ChannelBSelection, NumberChannelAPlaySchedules, NumberChannelBPlaySchedules, NumberChannelAPlayLists, NumberChannelBPlayLists, UpdateFirmwareFile, LCD1, LCD2, LCDMODE, LOCKMODE, IPMODE, SUBNET, GATEWAY, DNSMODE, DNS1, DNS2, CBMODE1, CBURL1, CBMODE2, CBURL2, FadeAudioVolume, LockNetwork, ForceReboot FROM ConnectBackUnit WHERE ConnectBackUnitID = @ConnectBackUnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // Same as the Load branch: the ConnectBackUnitID travels in Unit.UnitID.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackUnitID", Global.Unit.UnitID));
                    }

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // The result of Read is not checked, so the settings row must exist. Without a
                    // current row the first Get call throws.
                    TALVONIAStudioDatabaseSqlDataReader.Read();
                    Global.Unit.IPAddress = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    Global.Unit.MACAddress = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                    Global.Unit.UnitType = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                    Global.Unit.SerialNo = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                    // Memory is a smallint column read as Int16. The three memory sizes that
                    // follow are bigint columns read as Int64.
                    Global.Unit.Memory = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(4);
                    Global.Unit.Firmware = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                    Global.Unit.UsedMemory = (long)TALVONIAStudioDatabaseSqlDataReader.GetInt64(6);
                    Global.Unit.AvailableMemory = (long)TALVONIAStudioDatabaseSqlDataReader.GetInt64(7);
                    Global.Unit.TotalMemory = (long)TALVONIAStudioDatabaseSqlDataReader.GetInt64(8);
                    Global.Unit.Password = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(9);
                    // Volumes are tinyint columns. Channel A's background volume also carries a
                    // flag in its top bit, which is split off below.
                    Global.Unit.ChannelAAudioVolume = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(10);
                    Global.Unit.ChannelABGMVolume = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(11);
                    // UnitType is normalized before the loop-through check. A stored type
                    // containing both "Standard" and "iLink" becomes plain "iLink".
                    if(Global.Unit.UnitType!=null)
                    {
                       // The single & evaluates both Contains calls. The result is the same as
                       // with && here, because UnitType is already known to be non-null.
                       if (Global.Unit.UnitType.Contains("Standard") &
                        Global.Unit.UnitType.Contains("iLink"))
                        {
                            //ilink
                            Global.Unit.UnitType = "iLink";
                        }    
                    }
                    
                    // Bit 7 of the stored background volume is the loop-through flag and bits 0–6
                    // are the volume. A stored 200 is 128 + 72, so LoopThrough is set and the
                    // volume becomes 72. A stored 40 leaves LoopThrough false and the volume 40.
                    if ((128) == (Global.Unit.ChannelABGMVolume & (128)))
                    {
                        Global.Unit.LoopThrough = true;
                        Global.Unit.ChannelABGMVolume &= (127);
                    }
                    else
                    {
                        Global.Unit.LoopThrough = false;
                    }
                    // Channel B's volumes are stored as plain bytes with no packed flag.
                    Global.Unit.ChannelBAudioVolume = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(12);
                    Global.Unit.ChannelBBGMVolume = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(13);
                    byte ctb;
                    // FadeTime packs two 4-bit values into one byte: the low nibble is the
                    // fade-out time and the high nibble the fade-in time.
                    ctb = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(14);
                    // Example: a stored 83 (0x53) gives 83 & 15 = 3 for fade-out, and (83 & 240)
                    // >> 4 = 80 >> 4 = 5 for fade-in. Each part therefore ranges from 0 to 15.
                    Global.Unit.FadeTimeOUT =
                        Convert.ToByte(ctb & (15));
                    Global.Unit.FadeTimeIN =
                        Convert.ToByte((ctb & (240)) >> (4));
                    Global.Unit.LocalVolumeEnabled = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(15);
                    Global.Unit.TimeZone = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                    Global.Unit.DaylightSavingTime = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                    // The daylight-saving start and stop dates and times are stored as separate
                    // datetime columns and copied unchanged.
                    Global.Unit.DSTStartDate = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(18);
                    Global.Unit.DSTStartTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(19);
                    Global.Unit.DSTStopDate = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(20);
                    Global.Unit.DSTStopTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(21);
                    Global.Unit.NumberFiles = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(22);
                    Global.Unit.Interval = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(23);
                    Global.Unit.PlayOption = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(24);
                    // These connect-back values are copied from the row here. They can be
                    // overwritten at the end of the method when Channel A's first schedule entry
                    // is a Day schedule.
                    Global.Unit.ConnectBackDay = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(25);
                    Global.Unit.ConnectBackStartTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(26);
                    Global.Unit.ConnectBackStopTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(27);
                    Global.Unit.ConnectBackRetries = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(28);
                    Global.Unit.ConnectBackMins = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(29);
                    Global.Unit.AudioTimeOut = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(30);
                    Global.Unit.ConnectBackIPAddress1 = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(31);
                    Global.Unit.ConnectBackIPAddress2 = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(32);
                    // Ports are stored as int and narrowed to ushort with an unchecked cast. A
                    // value from 0 to 65535 keeps its value; a larger one wraps.
                    Global.Unit.ConnectBackPort = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(33);
                    Global.Unit.ConnectBackPort2 = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(34);
                    Global.Unit.ChannelBStatus = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(35);
                    Global.Unit.ChannelBSelection = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(36);
                    // The four per-channel counts of schedules and play lists are tinyint columns
                    // read as bytes.
                    Global.Unit.NumberChannelAPlaySchedules = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(37);
                    Global.Unit.NumberChannelBPlaySchedules = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(38);
                    Global.Unit.NumberChannelAPlayLists = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(39);
                    Global.Unit.NumberChannelBPlayLists = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(40);
                    Global.Unit.UpdateFirmwareFile = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(41);
                    // LCD lines are read with GetString here and turned from null to an empty
                    // string further down.
                    Global.Unit.LCDLine1 = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(42);
                    Global.Unit.LCDLine2 = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(43);
                    Global.Unit.LCDMode = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(44);
                    Global.Unit.UserLock = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(45);
                    int iipl;
                    // The network mode columns follow one convention: 0 selects automatic
                    // addressing and any other value selects the manual addresses that follow.
                    // IPMODE 0 sets AutoIP, and 1 or 2 clear it.
                    iipl = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(46);
                    if (iipl == 0)
                    {
                        Global.Unit.AutoIP = true;
                    }
                    else
                    {
                        Global.Unit.AutoIP = false;
                    }
                    string tmpc = "";
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(47);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    Global.Unit.SubnetMask = tmpc;
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(48);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    // Same cleanup for the default gateway column.
                    Global.Unit.DefaultGateway = tmpc;
                    // DNSMODE follows the IPMODE convention: 0 means automatic DNS, so the two DNS
                    // addresses below apply only when it is nonzero.
                    iipl = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(49);
                    if (iipl == 0) Global.Unit.AutoDNS = true;
                    else Global.Unit.AutoDNS = false;
                    // Preferred and alternate DNS go through the same null and short-value
                    // replacement as the subnet mask.
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(50);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    Global.Unit.PreferredDNS = tmpc;
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(51);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    Global.Unit.AlternateDNS = tmpc;
                    // CBMODE1 uses the same zero-means-true convention, but here it sets
                    // ConnectByIP1. A nonzero value means the first connect-back target is reached
                    // through the URL or host name read next.
                    iipl = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(52);
                    if (iipl == 0) Global.Unit.ConnectByIP1 = true;
                    else Global.Unit.ConnectByIP1 = false;
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(53);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    Global.Unit.ConnectByDNS1Address = tmpc;
                    // The second connect-back target repeats the mode and address pair from
                    // columns 54 and 55.
                    iipl = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(54);
                    if (iipl == 0) Global.Unit.ConnectByIP2 = true;
                    else Global.Unit.ConnectByIP2 = false;
                    tmpc = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(55);
                    if (tmpc == null) tmpc = "0.0.0.0";
                    if (tmpc.Length <= 1) tmpc = "0.0.0.0";
                    Global.Unit.ConnectByDNS2Address = tmpc;
                    // FadeAudioVolume is stored as int. Convert.ToByte throws OverflowException
                    // for values outside 0–255, which would end the load.
                    int atmp = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(56);
                    Global.Unit.FadeAudioVolume = Convert.ToByte(atmp);
                    atmp = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(57);
                    // LockNetwork treats any nonzero value as locked, the opposite sense to the
                    // mode columns above, where 0 means true.
                    if (atmp != 0) Global.Unit.LockNetwork = true;
                    else Global.Unit.LockNetwork = false;
                    // ForceReboot is a bit column read directly into ForceRebootUnit.
                    Global.Unit.ForceRebootUnit = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(58);
                    // Only the customer-form query selects SelectedGenre. Reading column 59 for
                    // the Load or ConnectBack tables would throw.
                    if (form == 1)
                    {
                        Global.Unit.SelectedGenre = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(59);
                    }
                    // The LCD lines become empty strings rather than null, so later code can use
                    // Length on them.
                    if (Global.Unit.LCDLine1 == null) Global.Unit.LCDLine1 = "";
                    if (Global.Unit.LCDLine2 == null) Global.Unit.LCDLine2 = "";
                    // Closed before the stream and proxy queries reuse the shared command.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // An empty or missing unit type defaults to "iLink". This comes after the
                    // normalization above, so both paths end in the same spelling.
                    if (Global.Unit.UnitType == null || Global.Unit.UnitType == "")
                    {
                        Global.Unit.UnitType = "iLink";
                    }



                    // Stream loading sits in its own try block. An exception here, for example
                    // from parsing the firmware text, is logged and the rest of the record still
                    // loads.
                    try
                    {
                        // All twenty stream addresses are cleared first. A unit that fails the
                        // firmware check, or whose query throws, is left with empty streams rather
                        // than values from an earlier load.
                        Global.Unit.StreamIp1 = "";
                        Global.Unit.StreamIp2 = "";
                        Global.Unit.StreamIp3 = "";
                        Global.Unit.StreamIp4 = "";
                        Global.Unit.StreamIp5 = "";
                        Global.Unit.StreamIp6 = "";
                        Global.Unit.StreamIp7 = "";
                        Global.Unit.StreamIp8 = "";
                        Global.Unit.StreamIp9 = "";
                        Global.Unit.StreamIp10 = "";
                        Global.Unit.StreamIp11 = "";
                        Global.Unit.StreamIp12 = "";
                        Global.Unit.StreamIp13 = "";
                        Global.Unit.StreamIp14 = "";
                        Global.Unit.StreamIp15 = "";
                        Global.Unit.StreamIp16 = "";
                        Global.Unit.StreamIp17 = "";
                        Global.Unit.StreamIp18 = "";
                        Global.Unit.StreamIp19 = "";
                        Global.Unit.StreamIp20 = "";

                        // Streams are read only for iLink-type serials whose firmware is at least
                        // 7.14. new decimal(714,0,0,false,2) is 714 with two decimal places.
                        // Firmware "7.20" passes and "7.10" does not. The invariant culture makes
                        // "7.14" parse with a dot in any locale.
                        if (logclass.IsTypeiLink(Global.Unit.SerialNo) && 
                            (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= new decimal(714,0,0,false,2)))
                        {

                            // One iStream query per channel, twenty in all. ctt is the zero-based
                            // slot passed to SetStreamIps and SetStreamNames.
                            for (int ctt = 0; ctt < 20; ctt++)
                            {
                                string tt="";
                                int ssid=0;

                                // Stream rows are keyed by serial, channel, record type and
                                // schedule, so a Load or ConnectBack copy keeps its own streams
                                // apart from the live customer record.
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                           "SELECT Stream FROM iStream " +
                           "WHERE SerialNo = @SerialNo AND " +
                           "Channel = @Channel AND " +
                           "Type = @Type AND " +
                           "ScheduleID = @ScheduleID";

                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                                    new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                                // Channel numbers are stored from 1, so slot 0 reads channel 1 and
                                // slot 19 reads channel 20.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                                    new SqlParameter("@Channel", ctt + 1));
                                // For the customer form the type is "CUSTOMER" and ssid stays 0.
                                // Load and ConnectBack rows are also tied to the current schedule
                                // ID.
                                if (form == 1) tt = "CUSTOMER";
                                if (form == 3)
                                {
                                    tt = "LOAD";
                                    ssid = Global.Schedule.ScheduleID;
                                }
                                if (form == 4)
                                {
                                    tt = "CONNECTBACK";
                                    ssid = Global.Schedule.ScheduleID;
                                }
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                                   new SqlParameter("@Type", tt));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                                  new SqlParameter("@ScheduleID", ssid));

                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                // A row whose Stream value is NULL makes GetString throw. The
                                // catch below then ends the stream loop, and later channels keep
                                // their cleared values.
                                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    string str = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                    if (str != null)
                                    {
                                        string currentStreamName = "";
                                        string currentStreamValue = "";
                                        // A stored value may carry a name after a comma. For
                                        // "src,Lounge" the value is "src" and the name is
                                        // "Lounge". Without a comma the whole text is the value
                                        // and the name stays empty.
                                        if (str.Contains(","))
                                        {
                                            // Split gives every comma-separated part, but only the
                                            // first two are used. For "a,b,c" the value is "a" and
                                            // the name is "b".
                                            string[] currentStreams = str.Split(',');
                                            currentStreamName = currentStreams[1];
                                            currentStreamValue = currentStreams[0];

                                        }
                                        else
                                        {
                                            currentStreamValue = str;
                                        }
                                        // Both parts are trimmed, so "src , Lounge" stores "src"
                                        // and "Lounge".
                                        currentStreamValue = currentStreamValue.Trim();
                                        currentStreamName = currentStreamName.Trim();

                                        Global.Unit.SetStreamIps(ctt, currentStreamValue);
                                        Global.Unit.SetStreamNames(ctt, currentStreamName);
                                    }
                                }
                                else
                                {
                                    // When a channel has no row, the address slot gets "NONE:NONE"
                                    // and the name slot gets "Channel #" plus the one-based
                                    // channel, so slot 2 is named "Channel #3".
                                    string currentStreamName = "NONE:NONE";
                                    string currentStreamValue = "Channel #" + (ctt + 1);

                                    Global.Unit.SetStreamIps(ctt, currentStreamName);
                                    Global.Unit.SetStreamNames(ctt, currentStreamValue);
                                }
                                // Closed inside the loop, because each channel runs its own reader
                                // on the shared command.
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                            }
                        }
                    }
                    catch (Exception exe)
                    {
                        // Failures go to the database log in full and to the unit's file log as a
                        // short message. The stream slots already cleared or filled stay as they
                        // are.
                        InsertLog("gen", exe.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "Stream Read:" + exe.Message);
                    }

                    //proxy
                     try
                    {
                        // Proxy settings are reset to inactive and empty before the lookup. A unit
                        // that does not qualify, or has no proxy row, reads as having no proxy.
                        Global.Unit.ActivateProxy = false;
                        Global.Unit.ProxyServer = "";
                        Global.Unit.ProxyPort = "";
                        Global.Unit.ProxyUser = "";
                        Global.Unit.ProxyPassword = "";
                       

                            // t and ss play the same roles as the stream lookup's type and
                            // schedule values. ss stays 0 for the customer form.
                            string t= "";
                            int ss=0;

                            // Same gate as the streams: an iLink-type serial with firmware 7.14 or
                            // later.
                            if (logclass.IsTypeiLink(Global.Unit.SerialNo) && (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= new decimal(714,0,0,false,2)))
                            {

                            // One proxy row per serial, record type and schedule. Only the first
                            // row read is used.
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT Active, Server, Port, Username, Password FROM Proxy " +
                                "WHERE SerialNo = @SerialNo AND " +
                                "Type = @Type AND ScheduleID = @ScheduleID";

                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                                new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                            if (form == 1) t = "CUSTOMER";
                            if (form == 3)
                            {
                                t = "LOAD";
                                ss = Global.Schedule.ScheduleID;
                            }
                            if (form == 4)
                            {
                                t = "CONNECTBACK";
                                ss = Global.Schedule.ScheduleID;
                            }
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                               new SqlParameter("@Type", t));

                                // The schedule ID separates Load and ConnectBack proxy rows.
                                // Customer rows match on ScheduleID 0.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                              new SqlParameter("@ScheduleID", ss));

                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Active is an int column. Convert.ToBoolean maps 0 to false and
                                // any other value to true.
                                Global.Unit.ActivateProxy =
                                    Convert.ToBoolean(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));

                                // Server, port, user and password are all text columns. A NULL in
                                // any of them throws into the catch below, after ActivateProxy has
                                // already been set.
                                Global.Unit.ProxyServer = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                Global.Unit.ProxyPort = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                                Global.Unit.ProxyUser = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                                Global.Unit.ProxyPassword = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                            }
                            // Closed inside the gated block, before the catch, so the next step
                            // can run on the shared command.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                    }
                    catch (Exception exe)
                    {
                        // Proxy failures are logged with the same "Stream Read:" prefix as the
                        // stream step.
                        InsertLog("gen", exe.ToString());
                        logclass.FLELOG(Global.Unit.SerialNo, "Stream Read:" + exe.Message);
                    }

                    // ReadExtendedFW receives the partly built Global after streams and proxy are
                    // in place and before the library and schedules are read.
                    ReadExtendedFW(Global);

                    //Check if Analog or Greeter got integrity data
                    if (logclass.IsUnitAnalog(Global.Unit.SerialNo) || BrinoFen.logclass.IsUnitGreeter(SerialNo))
                    {
                        if (logclass.IsUnitAnalog(SerialNo) || BrinoFen.logclass.IsUnitGreeter(SerialNo))
                        {
                            if (form == 3)
                            {
                                // The third argument is 1 for the Load form and 0 for the others,
                                // so ReadTeLink700 receives which record set is being loaded.
                                ReadTeLink700(SerialNo, ref Global, 1);
                                ReadGeneralNotes(SerialNo, ref Global);
                            }
                            else
                            {
                                ReadTeLink700(SerialNo, ref Global, 0);
                                ReadGeneralNotes(SerialNo, ref Global);
                            }
                            // For the customer and Connect Back forms the Analog or Greeter load
                            // ends here with true. Only the Load form continues on to read its
                            // LoadSchedule row.
                            if (form != 3)
                            {
                                if (connect)
                                {
                                    Disconnect();
                                }
                                return true;
                            }
                        }
                        //Build Schedule
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT RunDate, RunTime, Status, Attempts, CreatedBy, CreatedOn FROM LoadSchedule WHERE LoadScheduleID = @LoadScheduleID";
                        // The schedule ID comes from the Load key row read at the start.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        // The result of Read is not checked. If the schedule row is missing, the
                        // first GetDateTime throws, and the catch below supplies placeholder
                        // values.
                        TALVONIAStudioDatabaseSqlDataReader.Read();
                        try
                        {
                            // All six schedule fields come from the one LoadSchedule row. A NULL
                            // in any of them also lands in the catch.
                            Global.Schedule.RunDate = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(0);
                            Global.Schedule.RunTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(1);
                            Global.Schedule.Status = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                            Global.Schedule.Attempts = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                            Global.Schedule.CreatedBy = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                            Global.Schedule.CreatedOn = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(5);
                        }
                        catch(Exception exc)
                       {
                           // The failure is logged, RunDate and RunTime become the current time,
                           // Status becomes "INVALID-ERROR" and Attempts becomes 0. A message box
                           // then asks the user to check the Load record. CreatedBy and CreatedOn
                           // keep whatever they held before.
                           InsertLog("gen", exc.ToString());
                           Global.Schedule.RunDate = System.DateTime.Now;
                           Global.Schedule.RunTime = System.DateTime.Now;
                           Global.Schedule.Status = "INVALID-ERROR";
                           Global.Schedule.Attempts = 0;
                           string msg = "Load Record for Unit "+Global.Unit.SerialNo+" might be damaged\r\n";
                           msg += "Please run the check and/or repair fragmentation process";
                           MessageBox.Show(msg, "ERROR");
                       }
                        // After the schedule read the Analog or Greeter load ends with true,
                        // disconnecting only if this call connected.
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        if (connect)
                        {
                            Disconnect();
                        }
                        return true;
                    }


                    //Build Library
                    if (form == 3) // Load
                    {
                        // Trigger libraries are read with the current schedule ID for Load and
                        // Connect Back, and with 0 for the customer form. The call comes before
                        // the command text is set, so the library query set here is the one
                        // executed next.
                        ReadTriggerLibrary(Global, form, Global.Schedule.ScheduleID);
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM LoadLibrary WHERE LoadLibraryID = @LoadLibraryID ORDER BY FileNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The parameter takes Library[0].LibraryID now. The array is replaced
                        // right after the query runs, so this is the last point where the key
                        // row's library ID can be read from it.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadLibraryID",
                                                                            Global.Library[0].LibraryID));
                    }
                    if (form == 4) // Connect Back
                    {
                        ReadTriggerLibrary(Global, form, Global.Schedule.ScheduleID);
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM ConnectBackLibrary WHERE ConnectBackLibraryID = @ConnectBackLibraryID ORDER BY FileNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID",
                                                                            Global.Library[0].LibraryID));
                    }
                    if (form == 1)
                    {
                        // The customer form passes schedule 0 to ReadTriggerLibrary, matching the
                        // zero schedule used for customer stream and proxy rows.
                        ReadTriggerLibrary(Global, form, 0);
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM Library WHERE LibraryID = @LibraryID ORDER BY FileNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID",
                                                                            Global.Library[0].LibraryID));
                    }
                    // Rows come back ordered by FileNumber, but placement uses each row's own
                    // FileNumber, so the order does not decide where a row lands.
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    // A fresh array of 1000 default entries. Every slot starts with FileNumber 0,
                    // and the filler below uses that to find slots no row has set.
                    Global.Library = new TALVONIAStudioGlobal.TALVONIAStudioLibrary[1000];
                    int lib_entry;

                    lib_entry = 0;
                    // libint2 ends up holding the library ID of the last row read, or 0 if there
                    // were none. That ID goes into every filled gap and is passed to BuildLibrary.
                    int libint2 = 0;
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        int i;
                        i = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        int ii=0;
                        // FileNumber is one-based and picks the slot: file 1 goes to slot 0 and
                        // file 1000 to slot 999. Stored file numbers must lie between 1 and 1000,
                        // or the index falls outside the array.
                        ii = TALVONIAStudioDatabaseSqlDataReader.GetInt16(1) - 1;
                        Global.Library[ii].LibraryID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        libint2 = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.Library[ii].FileNumber = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(1);
                        Global.Library[ii].FileID = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                        Global.Library[ii].FileName = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                        Global.Library[ii].FilePath = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                        Global.Library[ii].FileSize = (long)TALVONIAStudioDatabaseSqlDataReader.GetInt64(5);
                        Global.Library[ii].ForceReload = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(6);
                        // A NULL genre becomes "----", the same marker used for unset file IDs and
                        // for filler slots.
                        if (TALVONIAStudioDatabaseSqlDataReader.IsDBNull(7))
                        {
                            Global.Library[ii].Genre = "----";
                        }
                        else
                        {
                            (Global.Library[ii].Genre) = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(7);
                        }
                        // An empty FileID becomes "----". A null FileID is left alone because of
                        // the outer null test.
                        if(null!=Global.Library[ii].FileID)
                        if (Global.Library[ii].FileID.Length == 0)
                        {
                            Global.Library[ii].FileID = "----";
                        }
                        // Keep is read for rows only. Filler slots do not set it, so they keep the
                        // array's default of false.
                        Global.Library[ii].Keep = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(8);
                            // lib_entry counts rows, not the highest file number. The filler below
                            // fills only the slots that no row has set, so gaps in the stored
                            // file numbers are filled wherever they fall.
                            lib_entry = lib_entry + 1;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // The filler runs whenever fewer than 1000 rows were read. For rows with file
                    // numbers 1, 2 and 5, lib_entry is 3, and slots 2, 3 and 5 to 999 (file
                    // numbers 3, 4 and 6 to 1000) get placeholder entries.
                    if (lib_entry < 1000)
                    {
                        System.Console.WriteLine("Correcting missing library files!");
                        for (int i = 0; i < 1000; i++)
                        {
                            // A slot that a row has filled has a nonzero FileNumber and is
                            // skipped. Only untouched default slots are rewritten.
                            if (Global.Library[i].FileNumber != 0) continue;
                            // Each placeholder gets the library ID of the last row read, its
                            // one-based file number, "----" for file ID and genre, and empty name
                            // and path.
                            Global.Library[i].LibraryID = libint2;
                            Global.Library[i].FileNumber = (short)(i + 1);
                            Global.Library[i].FileID = "----";
                            Global.Library[i].FileName = "";
                            Global.Library[i].FilePath = "";
                            Global.Library[i].FileSize = 0;
                            Global.Library[i].ForceReload = false;
                            Global.Library[i].Genre = "----";
                        }
                        // After the gaps are filled, BuildLibrary is called with the form, Global,
                        // true and libint2, so it receives the completed 1000-entry library.
                        BuildLibrary(form, Global, true, libint2);
                    }




                    //Build Channel A Play Schedule
                    if (form == 3) // Load
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM LoadChannelAPlaySchedule WHERE LoadPlayScheduleID = @LoadPlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The Channel A schedule ID is the one the key row stored for both
                        // channels. The tables differ by form but share one column layout, read
                        // below.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID",
                                                                            Global.ChannelAPlaySchedule[0].
                                                                                PlayScheduleID));
                    }
                    if (form == 1)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM ChannelAPlaySchedule WHERE PlayScheduleID = @PlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID",
                                                                            Global.ChannelAPlaySchedule[0].
                                                                                PlayScheduleID));
                    }
                    if (form == 4) // Connect Back
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM ConnectBackChannelAPlaySchedule WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID",
                                                                            Global.ChannelAPlaySchedule[0].
                                                                                PlayScheduleID));
                    }

                    // Ct counts rows and is also the slot each row fills, so rows land in
                    // PlayScheduleNumber order from slot 0. This loop has no length check: it
                    // assumes the row count fits ChannelAPlaySchedule.
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    int Ct = 0;
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Each row overwrites the slot's PlayScheduleID with the row's own value.
                        // Slot 0 therefore keeps the shared ID as long as it has a row.
                        Global.ChannelAPlaySchedule[Ct].PlayScheduleID = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.ChannelAPlaySchedule[Ct].PlayScheduleNumber =
                            (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                        Global.ChannelAPlaySchedule[Ct].Type = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                        Global.ChannelAPlaySchedule[Ct].DayOfWeek = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                        Global.ChannelAPlaySchedule[Ct].DayOfMonth = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(4);
                        // Month, day, hour, minute and second are smallint columns narrowed to
                        // sbyte, which holds -128 to 127. Calendar and clock values all fit.
                        Global.ChannelAPlaySchedule[Ct].StartMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                        Global.ChannelAPlaySchedule[Ct].StartDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                        Global.ChannelAPlaySchedule[Ct].StartYear = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                        Global.ChannelAPlaySchedule[Ct].StartHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(8);
                        Global.ChannelAPlaySchedule[Ct].StartMinutes =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                        Global.ChannelAPlaySchedule[Ct].StartSeconds =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(10);
                        Global.ChannelAPlaySchedule[Ct].StopMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                        Global.ChannelAPlaySchedule[Ct].StopDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(12);
                        Global.ChannelAPlaySchedule[Ct].StopYear = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(13);
                        Global.ChannelAPlaySchedule[Ct].StopHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(14);
                        Global.ChannelAPlaySchedule[Ct].StopMinutes =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(15);
                        Global.ChannelAPlaySchedule[Ct].StopSeconds =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                        Global.ChannelAPlaySchedule[Ct].Repeat = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                        // RepeatCount comes from a smallint, and Interval and Action from int
                        // columns, all cast unchecked to ushort. A negative stored value would
                        // wrap to a large number.
                        Global.ChannelAPlaySchedule[Ct].RepeatCount =
                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(18);
                        Global.ChannelAPlaySchedule[Ct].Interval = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                        Global.ChannelAPlaySchedule[Ct].Action = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                        Ct = Ct + 1;
                    }
                    // Closed before the Channel B schedule query reuses the shared command.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Build Channel B Play Schedule
                    if (form == 3) // Load
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM LoadChannelBPlaySchedule WHERE LoadPlayScheduleID = @LoadPlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // Channel B binds the same shared schedule ID against the Channel B tables
                        // for the chosen form.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID",
                                                                            Global.ChannelBPlaySchedule[0].
                                                                                PlayScheduleID));
                    }
                    if (form == 1)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM ChannelBPlaySchedule WHERE PlayScheduleID = @PlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID",
                                                                            Global.ChannelBPlaySchedule[0].
                                                                                PlayScheduleID));
                    }
                    if (form == 4) // Connect Back
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT * FROM ConnectBackChannelBPlaySchedule WHERE ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID ORDER BY PlayScheduleNumber ASC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID",
                                                                            Global.ChannelBPlaySchedule[0].
                                                                                PlayScheduleID));
                    }

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // Ct2 is the slot index for Channel B rows, filled in PlayScheduleNumber order
                    // like Channel A.
                    int Ct2 = 0;
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Channel B checks the array bound. If ChannelBPlaySchedule holds N
                        // entries, row N + 1 stops the loop and adds a "may be corrupt" note
                        // naming entry 0's PlayScheduleID, instead of writing past the end.
                        if (Ct2 >= Global.ChannelBPlaySchedule.Length)
                        {
                            status += "ChannelB Play Schedule may be corrrupt (" + 
                                Global.ChannelBPlaySchedule[0].PlayScheduleID.ToString() + ")\r\n";
                            break;
                        }
                        Global.ChannelBPlaySchedule[Ct2].PlayScheduleID =
                            (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.ChannelBPlaySchedule[Ct2].PlayScheduleNumber =
                            (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                        Global.ChannelBPlaySchedule[Ct2].Type = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                        Global.ChannelBPlaySchedule[Ct2].DayOfWeek = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                        Global.ChannelBPlaySchedule[Ct2].DayOfMonth = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(4);
                        Global.ChannelBPlaySchedule[Ct2].StartMonth =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                        Global.ChannelBPlaySchedule[Ct2].StartDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                        Global.ChannelBPlaySchedule[Ct2].StartYear = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                        Global.ChannelBPlaySchedule[Ct2].StartHours =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(8);
                        Global.ChannelBPlaySchedule[Ct2].StartMinutes =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                        Global.ChannelBPlaySchedule[Ct2].StartSeconds =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(10);
                        Global.ChannelBPlaySchedule[Ct2].StopMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                        Global.ChannelBPlaySchedule[Ct2].StopDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(12);
                        Global.ChannelBPlaySchedule[Ct2].StopYear = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(13);
                        Global.ChannelBPlaySchedule[Ct2].StopHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(14);
                        Global.ChannelBPlaySchedule[Ct2].StopMinutes =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(15);
                        Global.ChannelBPlaySchedule[Ct2].StopSeconds =
                            (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                        Global.ChannelBPlaySchedule[Ct2].Repeat = (bool)TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                        Global.ChannelBPlaySchedule[Ct2].RepeatCount =
                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(18);
                        Global.ChannelBPlaySchedule[Ct2].Interval =
                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                        // The column mapping is the same as Channel A's, twenty-one columns from
                        // ID to Action.
                        Global.ChannelBPlaySchedule[Ct2].Action = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                        Ct2 = Ct2 + 1;
                    }
                    // Closed before the per-list Channel A play-list queries begin.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Build Channel A Play List
                    for (int i = 0; i < Global.ChannelAPlayList.Length; i++)
                    {
                        if (form == 1) // Customer
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM ChannelAPlayList WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // Every Channel A play list shares entry 0's PlayListID. Lists are
                            // told apart by PlayListNumber, which is the one-based index: entry 3
                            // queries number 4.
                            Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                Global.ChannelAPlayList[i].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                        }
                        if (form == 4) // Connect Back
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM ConnectBackChannelAPlayList WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                Global.ChannelAPlayList[i].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                        }
                        if (form == 3) // Load
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM LoadChannelAPlayList WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            Global.ChannelAPlayList[i].PlayListID = Global.ChannelAPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                Global.ChannelAPlayList[i].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                        }
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        // A header row supplies number, name, type and entry count. Without one,
                        // the entry keeps its earlier values and slot array, and the slot reads
                        // below depend on those.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            Global.ChannelAPlayList[i].PlayListNumber = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(0);
                            Global.ChannelAPlayList[i].PlayListName =
                                (string)TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            Global.ChannelAPlayList[i].Type = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                            Global.ChannelAPlayList[i].Entries =
                                (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(3);
                            // Each found header gets a new slot array of MAX_SLOTS. Slots from an
                            // earlier load of this entry are dropped before the four parts are
                            // read.
                            Global.ChannelAPlayList[i].PlaySlot = new ushort[TALVONIAStudioGlobal.MAX_SLOTS];
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        // A list that has entries but an empty name gets "PlayList #" plus its
                        // zero-based index. Entry 2, which is PlayListNumber 3, becomes "PlayList
                        // #2".
                        if(Global.ChannelAPlayList[i].PlayListName!=null)
                        if (Global.ChannelAPlayList[i].PlayListName.Length == 0 &&
                            Global.ChannelAPlayList[i].Entries > 0)
                        {
                            Global.ChannelAPlayList[i].PlayListName = "PlayList #" + Convert.ToString(i);
                        }
                        // Slot tables are read only for lists with a name or at least one entry.
                        // An empty, unnamed list skips all four slot queries.
                        if ((Global.ChannelAPlayList[i].PlayListName != null &&
                            Global.ChannelAPlayList[i].PlayListName.Length != 0) ||
                            Global.ChannelAPlayList[i].Entries != 0)
                        {
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelAPlayList1 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                // The slots are stored in four tables of 250 each. Part 1 holds
                                // slots 0–249, part 2 250–499, part 3 500–749 and part 4 750–999.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelAPlayList1 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelAPlayList1 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            // In each part table, columns 0 and 1 are the key columns, and the 250
                            // slot values start at column 2. Part 1 slot j is column j + 2, so
                            // slot 0 is column 2 and slot 249 is column 251.
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 1 has no try block. A NULL or missing slot column here
                                // throws out of ReadDatabase.
                                for (int j = 0; j < 250; j++)
                                {
                                    Global.ChannelAPlayList[i].PlaySlot[j] =
                                        (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j + 2));
                                }
                            }
                            // The reader is closed between parts, because every part query reuses
                            // the shared command.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelAPlayList2 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelAPlayList2 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelAPlayList2 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 2 maps slot j to column j − 250 + 2. Slot 260 reads column
                                // 12.
                                int j = 250;
                                while (j < 500)
                                {
                                    // A failed column read, such as a NULL that GetInt16 cannot
                                    // convert, is logged and stops this part. Slots from that
                                    // point to 499 keep their earlier values, zero in a freshly
                                    // allocated array.
                                    try
                                    {
                                        Global.ChannelAPlayList[i].PlaySlot[j] =
                                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 250 + 2));
                                    }
                                    catch (Exception exe)
                                    {
                                        InsertLog("gen", exe.ToString());
                                        System.Console.WriteLine(exe.Message);
                                        break;
                                    }
                                    j = j + 1;
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelAPlayList3 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelAPlayList3 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelAPlayList3 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 3 uses the same mapping shifted by 500: slot 510 reads
                                // column 12. It stops early on the first failed column read, as
                                // part 2 does.
                                int j = 500;
                                while (j < 750)
                                {
                                    try
                                    {
                                        Global.ChannelAPlayList[i].PlaySlot[j] =
                                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 500 + 2));
                                    }
                                    catch (Exception exe)
                                    {
                                        InsertLog("gen", exe.ToString());
                                        System.Console.WriteLine(exe.Message);
                                        break;
                                    }
                                    j = j + 1;
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelAPlayList4 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelAPlayList4 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelAPlayList4 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelAPlayList[i].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 4 covers slots 750–999 with column j − 750 + 2, so slot 999
                                // reads column 251.
                                int j = 750;
                                while (j < 1000)
                                {
                                    try
                                    {
                                        Global.ChannelAPlayList[i].PlaySlot[j] =
                                            (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 750 + 2));
                                    }
                                    catch (Exception exe)
                                    {
                                        InsertLog("gen", exe.ToString());
                                        System.Console.WriteLine(exe.Message);
                                        break;
                                    }
                                    j = j + 1;
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        else
                        {
                            // A list without name or entries reaches here with the header reader
                            // already closed. Calling Close again has no effect on SqlDataReader.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        // Slots at or past Entries are zeroed, so only the first Entries slots
                        // carry values. With Entries 3, slots 3–999 become 0 and slots 0–2 keep
                        // what was read.
                        for (int j = 0; j < 1000; j++)
                        {
                            if (j >= Global.ChannelAPlayList[i].Entries)
                            {
                                // If no header row was ever found for this entry, its slot array
                                // may still be null. It is created with 1000 slots here before the
                                // zeroing writes into it.
                                if (Global.ChannelAPlayList[i].PlaySlot == null)
                                {
                                    Global.ChannelAPlayList[i].PlaySlot = new ushort[1000];
                                }
                                Global.ChannelAPlayList[i].PlaySlot[j] = 0;
                            }
                        }
                    }

                    //Build Channel B Play List
                    int ii2;
                    ii2 = 0;

                    // Channel B walks its play lists with an explicit counter, so the missing-row
                    // branch can advance it and continue.
                    while (ii2 < Global.ChannelBPlayList.Length)
                    {
                        if (form == 3) // Load
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM LoadChannelBPlayList WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // Channel B lists share entry 0's PlayListID in the same way as
                            // Channel A, with PlayListNumber equal to the index plus one.
                            Global.ChannelBPlayList[ii2].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                Global.ChannelBPlayList[ii2].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                        }
                        if (form == 1) // Customer
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM ChannelBPlayList WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            Global.ChannelBPlayList[ii2].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                Global.ChannelBPlayList[ii2].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                        }
                        if (form == 4) // Connect Back
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT PlayListNumber, PlayListName, Type, Entries FROM ConnectBackChannelBPlayList WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            Global.ChannelBPlayList[ii2].PlayListID = Global.ChannelBPlayList[0].PlayListID;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                Global.ChannelBPlayList[ii2].
                                                                                    PlayListID));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                        }
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            Global.ChannelBPlayList[ii2].PlayListNumber =
                                (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(0);
                            Global.ChannelBPlayList[ii2].PlayListName =
                                (string)TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            Global.ChannelBPlayList[ii2].Type = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                            Global.ChannelBPlayList[ii2].Entries = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(3);
                            Global.ChannelBPlayList[ii2].PlaySlot = new ushort[TALVONIAStudioGlobal.MAX_SLOTS];
                            // Unlike Channel A, the reader is closed right after a successful
                            // header read, before the name default and slot queries.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        else
                        {
                            // With no header row, this Channel B entry is skipped entirely: no
                            // slot reads and no trailing zeroing. It keeps whatever it held before
                            // this load.
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            ii2 = ii2 + 1;
                            continue;
                        }
                        if(Global.ChannelBPlayList[ii2].PlayListName!=null)
                        if (Global.ChannelBPlayList[ii2].PlayListName.Length == 0 &&
                            Global.ChannelBPlayList[ii2].Entries > 0)
                        {
                            // Same default as Channel A: an empty name with entries becomes
                            // "PlayList #" plus the zero-based index.
                            Global.ChannelBPlayList[ii2].PlayListName = "PlayList #" + Convert.ToString(ii2);
                        }
                        if ((Global.ChannelBPlayList[ii2].PlayListName != null &&
                            Global.ChannelBPlayList[ii2].PlayListName.Length != 0) ||
                            Global.ChannelBPlayList[ii2].Entries != 0)
                        {
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelBPlayList1 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelBPlayList1 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelBPlayList1 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            // Channel B's part reads have no try blocks, so any slot column that
                            // fails to read throws out of the method. Channel A instead stops that
                            // part and continues.
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                for (int j = 0; j < 250; j++)
                                {
                                    Global.ChannelBPlayList[ii2].PlaySlot[j] =
                                        (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j + 2));
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelBPlayList2 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelBPlayList2 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelBPlayList2 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 2 for Channel B: slot j reads column j − 250 + 2, the same
                                // mapping as Channel A.
                                for (int j = 250; j < 500; j++)
                                {
                                    Global.ChannelBPlayList[ii2].PlaySlot[j] =
                                        (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 250 + 2));
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelBPlayList3 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelBPlayList3 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelBPlayList3 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 3 maps slot j to column j − 500 + 2.
                                for (int j = 500; j < 750; j++)
                                {
                                    Global.ChannelBPlayList[ii2].PlaySlot[j] =
                                        (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 500 + 2));
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            if (form == 3) // Load
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM LoadChannelBPlayList4 WHERE LoadPlayListID = @LoadPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 1) // Customer
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ChannelBPlayList4 WHERE PlayListID = @PlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            if (form == 4) // Connect Back
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT * FROM ConnectBackChannelBPlayList4 WHERE ConnectBackPlayListID = @ConnectBackPlayListID AND PlayListNumber = @Index";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayListID",
                                                                                    Global.ChannelBPlayList[ii2].
                                                                                        PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(ii2 + 1)));
                            }
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Part 4 maps slot j to column j − 750 + 2, ending at column 251
                                // for slot 999.
                                for (int j = 750; j < 1000; j++)
                                {
                                    Global.ChannelBPlayList[ii2].PlaySlot[j] =
                                        (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16((int)(j - 750 + 2));
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        else
                        {
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        // Same trailing zeroing as Channel A: slots from Entries to 999 are set to
                        // 0, and a missing array is created first.
                        for (int j = 0; j < 1000; j++)
                        {
                            if (j >= Global.ChannelBPlayList[ii2].Entries)
                            {
                                if (Global.ChannelBPlayList[ii2].PlaySlot == null)
                                {
                                    Global.ChannelBPlayList[ii2].PlaySlot = new ushort[1000];
                                }
                                Global.ChannelBPlayList[ii2].PlaySlot[j] = 0;
                            }
                        }
                        // The counter advances here for lists that had a header. The
                        // missing-header branch advances it itself before continuing.
                        ii2 = ii2 + 1;
                    }



                    // The schedule loop runs at most twice for Load and Connect Back. The first
                    // pass may create a missing schedule row, and the second pass reads it back.
                    // For the customer form it exits at once.
                    while (true)
                    {

                        //Build Schedule
                        if (form == 3) // Load
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                "SELECT RunDate, RunTime, Status, Attempts, CreatedBy, CreatedOn FROM LoadSchedule WHERE LoadScheduleID = @LoadScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // Schedule.ScheduleID came from the key row, or from a row created on
                            // an earlier pass of this loop.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID",
                                                                                Global.Schedule.ScheduleID));
                        }
                        if (form == 4) // Connect Back
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT RunDate, RunTime, Status, Attempts, CreatedBy, CreatedOn FROM ConnectBackSchedule WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID",
                                                                                Global.Schedule.ScheduleID));
                        }
                        // The single | evaluates both comparisons, which gives the same result as
                        // || here. Only Load and Connect Back run a schedule query.
                        if (form == 3 | form == 4)
                        {
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            // A found row fills all six schedule fields and leaves the loop at
                            // once. The reader stays open until it is closed just after the loop.
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                Global.Schedule.RunDate = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(0);
                                Global.Schedule.RunTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(1);
                                Global.Schedule.Status = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                                Global.Schedule.Attempts = (byte)TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                                Global.Schedule.CreatedBy = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                                Global.Schedule.CreatedOn = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(5);
                                break;
                            }
                            else
                            {
                                // No schedule row exists yet, so one is created. tt becomes "Load"
                                // or "ConnectBack" and picks both the table name and the ID column
                                // name.
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                                string tt = "ConnectBack";
                                if (form == 3) tt = "Load";
                                // The inserted row has ten values in table column order. The
                                // appended SELECT returns the new identity, read through
                                // SCOPE_IDENTITY, as the command's single result. With tt "Load"
                                // this inserts into LoadSchedule and selects LoadScheduleID.
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "INSERT INTO " + tt + "Schedule VALUES (@RunDate, @RunTime, @Status, @Attempts, @UnitID, @CreatedBy, @CreatedOn, @Extra1, @Extra2, @Extra3); SELECT " +
                                    tt + "ScheduleID FROM " + tt +
                                    "Schedule WHERE (" + tt + "ScheduleID = SCOPE_IDENTITY())";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunDate", DateTime.Now));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RunTime", DateTime.Now));
                                // The new schedule starts as "Not Scheduled" with zero attempts,
                                // dated now, and is created by the current PC user from
                                // logclass.PCUser.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Not Scheduled"));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", "0"));
                                // The @UnitID value bound here is the unit's serial number, taken
                                // from Global.Unit.SerialNo.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.SerialNo));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedBy", BrinoFen.logclass.PCUser));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CreatedOn", DateTime.Now));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra1", ""));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra2", ""));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Extra3", ""));
                                // ExecuteScalar returns the first column of the first row, which
                                // is the new ScheduleID. It is stored in Global, so the next pass
                                // of the loop queries that row.
                                Global.Schedule.ScheduleID = (int)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
                                // The text is built from tt. For "Load" it reads: UPDATE LoadUnit
                                // SET LoadScheduleID = @LoadScheduleID WHERE CustomerID =
                                // @CustomerID AND LoadLibraryID = @LoadLibraryID AND
                                // LoadPlayScheduleID = @LoadPlayScheduleID AND LoadPlayListID =
                                // @LoadPlayListID.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE " + tt +
                                                                         "Unit SET " + tt +
                                                                         "ScheduleID = @" + tt +
                                                                         "ScheduleID WHERE CustomerID = @CustomerID AND " + tt +
                                                                         "LibraryID = @" + tt +
                                                                         "LibraryID AND " + tt +
                                                                         "PlayScheduleID = @" + tt +
                                                                         "PlayScheduleID AND " + tt +
                                                                         "PlayListID = @" + tt + "PlayListID";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                                // The match values come from Library[0] as rebuilt by the library
                                // step, and from Channel A's schedule and play-list entry 0. All
                                // of these were loaded from the same unit row.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@"+tt+"LibraryID", Global.Library[0].LibraryID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + tt + "PlayScheduleID", Global.ChannelAPlaySchedule[0].PlayScheduleID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + tt + "PlayListID", Global.ChannelAPlayList[0].PlayListID));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@" + tt + "ScheduleID", Global.Schedule.ScheduleID));
                                // The UPDATE text and its parameters stay on the shared command
                                // when ENQ() is called. continue then repeats the loop, which
                                // re-sets the SELECT and reads the newly created schedule.
                                ENQ();
                                continue;
                            }
                        }
                        // Reached directly for the customer form, where neither schedule query
                        // applies.
                        break;
                    }
                    // Closes the reader left open by the successful schedule read. On the customer
                    // path it closes the already closed play-list reader.
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Build Notes
                    for (int i = 0; i < Global.Notes.Length; i++)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT Number, DateTime, Logon, Description FROM Notes WHERE NotesID = @NotesID AND Number = @Index";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // Every Notes entry takes the notes ID read from the Unit row, and entry i
                        // queries note number i + 1.
                        Global.Notes[i].NotesID = Global.Notes[0].NotesID;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", Global.Notes[i].NotesID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Index", (int)(i + 1)));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        // The result of Read is not checked, so each note number from 1 up to
                        // Notes.Length must have a row. A missing one makes GetInt16 throw.
                        TALVONIAStudioDatabaseSqlDataReader.Read();
                        Global.Notes[i].Number = (short)TALVONIAStudioDatabaseSqlDataReader.GetInt16(0);
                        Global.Notes[i].DateTime = (DateTime)TALVONIAStudioDatabaseSqlDataReader.GetDateTime(1);
                        Global.Notes[i].Logon = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                        Global.Notes[i].Description = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(3);

                        // Closed for each note, because the next note's query reuses the shared
                        // command.
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }

                    //Build Activity
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT Count(Number) FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days)";
                    // Only activity within the configured window counts. The day count is the
                    // ActivityDays registry value, so with 30, only entries at most 30 days before
                    // now are included.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", System.DateTime.Now));
                    // The registry value is unboxed straight to int, so ActivityDays must exist as
                    // an integer value under Registry.Key.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    // The detail query runs only when the count is positive. Otherwise Activity
                    // keeps the single ID-only entry set near the start.
                    if (TALVONIAStudioDatabaseSqlDataReader.Read() && TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) > 0)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT ActivityID, Number, DateTime, Host, Type, ScheduleNo, Description FROM Activity WHERE ActivityID = @ActivityID AND ((@NowDate - DateTime) <= @Days) ORDER BY DateTime ASC";
                        // The detail query repeats the count query's filter with the same
                        // parameters, ordered oldest first, so the rows match the counted set.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDate", System.DateTime.Now));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Days", (int)Registry.Key.GetValue("ActivityDays")));

                        // The array is sized from the count while the count reader is still on its
                        // row. That is why this line must come before the reader is closed.
                        Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];

                        // Closed only after the count has been used, and before the detail query
                        // runs on the shared command.
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        // Rows fill Activity in DateTime order from index 0. A count of 7 gives
                        // seven entries, with index 0 the oldest.
                        int i = 0;
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            Global.Activity[i].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            Global.Activity[i].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                            Global.Activity[i].DateTime = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(2);
                            Global.Activity[i].Host = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                            Global.Activity[i].Type = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                            Global.Activity[i].ScheduleNo = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                            Global.Activity[i].Description = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(6);
                            i = i + 1;
                        }
                    }
                    // Closes the detail reader, or the count reader when no recent activity was
                    // found.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }

                // Runs on every path through the block, including the one where no key row was
                // found and nothing else was read.
                TALVONIAStudioDatabaseSqlDataReader.Close();

                // When Channel A's first schedule entry is a Day schedule, the connect-back
                // settings are taken from it, replacing the values copied from the unit row.
                if (Global.ChannelAPlaySchedule[0].Type == (byte)TALVONIAStudioDatabaseSchedule.ScheduleType.Day)
                {
                    Global.Unit.ConnectBackDay = (short)Global.ChannelAPlaySchedule[0].DayOfWeek;
                    // The time is built as text "hours:minutes" and parsed. StartHours 8 and
                    // StartMinutes 30 give "8:30", which becomes today's date at 08:30. Seconds
                    // are dropped.
                    Global.Unit.ConnectBackStartTime = Convert.ToDateTime(Global.ChannelAPlaySchedule[0].StartHours + ":" + Global.ChannelAPlaySchedule[0].StartMinutes);
                    Global.Unit.ConnectBackStopTime = Convert.ToDateTime(Global.ChannelAPlaySchedule[0].StopHours + ":" + Global.ChannelAPlaySchedule[0].StopMinutes);
                    // RepeatCount becomes the retry count and Interval becomes the minutes between
                    // attempts. Convert.ToInt16 throws OverflowException for values above 32767.
                    Global.Unit.ConnectBackRetries = Convert.ToInt16(Global.ChannelAPlaySchedule[0].RepeatCount);
                    Global.Unit.ConnectBackMins = Convert.ToInt16(Global.ChannelAPlaySchedule[0].Interval);
                }
                // GetPlayLogInfo is asked for the unit's play-log setting by serial number. This
                // is the last value set inside the main block.
                Global.Unit.PlayLogEnabled = GetPlayLogInfo(Global.Unit.SerialNo);
            }
            // The connection is closed only if this call opened it. A caller that passed connect
            // false keeps its connection open.
            if (connect)
            {
                Disconnect();
            }
            return true;
        }
    }
}
