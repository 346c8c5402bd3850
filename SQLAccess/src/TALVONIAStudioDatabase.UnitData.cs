/*
 * Reads one unit's stored configuration from SQL Server into a single TALVONIAStudioGlobal,
 * filling it section by section over one shared SqlConnection and SqlCommand. The unit row is read
 * first. Its SerialNo and Firmware then decide which dependent reads run: schedule or activity,
 * the logging flag, stream and proxy settings, the extended firmware version and the analog
 * [TeLink700] row. Customer, notes, library, play-schedule and play-list sections follow, and the
 * last three run only for iLink-type serials. logclass.GlobalOpenForm picks the table prefix and,
 * for some steps, the query itself. The command's parameters are cleared between sections so each
 * query binds only its own values.
 */
using System;
using System.Collections.Generic;
using BrinoFen;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using CustomControls;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Builds one TALVONIAStudioGlobal from the database, using the indexes in sv. Sections
        /// whose index is -1 are skipped and keep the defaults from the constructor. Every query
        /// shares one connection and one command, and the command has a 300-second timeout.
        /// </summary>
        public static BrinoFen.TALVONIAStudioGlobal ReadUnitData(SearchValues sv)
        {
            // Each section below overwrites only the properties whose columns it finds. A missing
            // row or column therefore leaves the constructor's value in place, and the returned
            // object does not show whether a value was stored or defaulted.
            TALVONIAStudioGlobal db = new TALVONIAStudioGlobal();

            // The using blocks close the connection and dispose the command on every exit path,
            // including an exception thrown by any Convert call or array store below. Such an
            // exception propagates out of ReadUnitData, so no partly filled object is returned.
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(null);
                conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandTimeout = 300;

                    // stbl maps logclass.GlobalOpenForm to a table-name prefix. Forms 0, 1 and 2
                    // use the base tables, 3 uses the Load tables and 4 the ConnectBack tables.
                    // For form 3 the unit query reads [LoadUnit] filtered on [LoadUnitID]. A
                    // GlobalOpenForm outside 0..4 throws IndexOutOfRangeException on the first
                    // lookup.
                    string[] stbl = { "", "", "", "Load", "ConnectBack" };

                    // The eight indexes are copied into locals. SelectedSchedule can then be
                    // adjusted for the stream step (set to 0 for form 1) without changing sv.
                    int SelectedUnit = sv.UNITINDEX;
                    int SelectedCustomer = sv.CUSTOMERINDEX;
                    int SelectedNote = sv.NOTESINDEX;
                    int SelectedLibrary = sv.LIBRARYINDEX;
                    int SelectedPlaySchedule = sv.PLAYSCHEDULEINDEX;
                    int SelectedPlayList = sv.PLAYLISTINDEX;
                    int SelectedActivity = sv.ACTIVITYINDEX;
                    int SelectedSchedule = sv.SCHEDULEINDEX;
                    // Parameters are cleared before each section so a parameter name is never
                    // bound twice on the shared command, and each query carries only the values it
                    // names.
                    cmd.Parameters.Clear();
                    // When the unit index is -1, the whole unit branch is skipped: no schedule,
                    // activity, logging, stream, proxy or TeLink700 data is read. The later notes,
                    // library and play sections then test the constructor's default SerialNo.
                    if (SelectedUnit != -1)
                    {
                        // UnitID is set from the index before the query runs, so it holds the
                        // requested ID even when no matching row exists.
                        db.Unit.UnitID = SelectedUnit;
                        // The filter value is parameterized. Only the table and column names are
                        // built, and they come from the fixed stbl prefixes.
                        cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + "Unit]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "UnitID]" + " = @UnitID";
                        cmd.Parameters.Add(new SqlParameter("@UnitID", SelectedUnit));
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first row is read. The column loop dispatches on column
                            // name, so column order does not matter here, and columns with no
                            // matching case are ignored.
                            if (reader.Read())
                            {
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    // A NULL column arrives as DBNull.Value. Its ToString gives an
                                    // empty string, while the Convert.ToInt16, ToInt32, ToByte,
                                    // ToBoolean and ToDateTime calls throw InvalidCastException
                                    // for it.
                                    object value = reader.GetValue(i);

                                    switch (reader.GetName(i))
                                    {

                                        case "ConnectBackScheduleID":
                                            db.Unit.ConnectBackScheduleID = Convert.ToInt32(value);
                                            break;

                                        case "IPAddress":
                                            db.Unit.IPAddress = value.ToString();
                                            break;

                                        case "MACAddress":
                                            db.Unit.MACAddress = value.ToString();
                                            break;

                                        // A type string that mentions both "Standard" and "iLink"
                                        // is collapsed to plain "iLink", so "iLink Standard"
                                        // becomes "iLink". Other strings are kept exactly as read.
                                        case "UnitType":
                                            db.Unit.UnitType = value.ToString();
                                            if (db.Unit.UnitType != null)
                                            {
                                                if (db.Unit.UnitType.Contains("Standard") && db.Unit.UnitType.Contains("iLink"))
                                                {
                                                    db.Unit.UnitType = "iLink";
                                                }
                                            }

                                            break;

                                        case "SerialNo":
                                            db.Unit.SerialNo = value.ToString();
                                            break;

                                        case "Memory":
                                            db.Unit.Memory = Convert.ToInt16(value);
                                            break;

                                        case "Firmware":
                                            db.Unit.Firmware = value.ToString();
                                            break;

                                        case "UsedMemory":
                                            db.Unit.UsedMemory = Convert.ToInt64(value);
                                            break;

                                        case "AvailableMemory":
                                            db.Unit.AvailableMemory = Convert.ToInt64(value);
                                            break;

                                        case "TotalMemory":
                                            db.Unit.TotalMemory = Convert.ToInt64(value);
                                            break;

                                        case "Password":
                                            db.Unit.Password = value.ToString();
                                            break;

                                        case "ChannelAAudioVolume":
                                            db.Unit.ChannelAAudioVolume = Convert.ToByte(value);
                                            break;

                                        // Bit 7 of the stored BGM volume byte carries the
                                        // loop-through flag, and only the low seven bits are the
                                        // volume. For example, 133 (0x85) sets LoopThrough to true
                                        // and leaves ChannelABGMVolume at 5, while 5 sets
                                        // LoopThrough to false and stays 5. Channel B's BGM byte
                                        // is not split this way.
                                        case "ChannelABGMVolume":
                                            db.Unit.ChannelABGMVolume = Convert.ToByte(value);
                                            if (128 == (db.Unit.ChannelABGMVolume & 128))
                                            {
                                                db.Unit.LoopThrough = true;
                                                db.Unit.ChannelABGMVolume &= 127;
                                            }
                                            else
                                            {
                                                db.Unit.LoopThrough = false;
                                            }
                                            break;

                                        case "ChannelBAudioVolume":
                                            db.Unit.ChannelBAudioVolume = Convert.ToByte(value);
                                            break;

                                        case "ChannelBBGMVolume":
                                            db.Unit.ChannelBBGMVolume = Convert.ToByte(value);
                                            break;

                                        // One byte packs both fade times: the low nibble is the
                                        // fade-out time and the high nibble the fade-in time, each
                                        // 0..15. For example, 0x3A (58) gives FadeTimeOUT 10 and
                                        // FadeTimeIN 3.
                                        case "FadeTime":
                                            byte fadetime = Convert.ToByte(value);
                                            db.Unit.FadeTimeOUT = Convert.ToByte(fadetime & 0x0f);
                                            db.Unit.FadeTimeIN = Convert.ToByte((fadetime & 0xf0) >> 4);
                                            break;

                                        case "LocalVolumeEnabled":
                                            db.Unit.LocalVolumeEnabled = Convert.ToBoolean(value);
                                            break;

                                        // For analog units, the TeLink700 step below overwrites
                                        // this value with its own TimeZone mapping.
                                        case "TimeZone":
                                            db.Unit.TimeZone = Convert.ToInt16(value);
                                            break;


                                        case "DaylightSavingTime":
                                            db.Unit.DaylightSavingTime = Convert.ToBoolean(value);
                                            break;

                                        case "DSTStartDate":
                                            db.Unit.DSTStartDate = Convert.ToDateTime(value);
                                            break;

                                        case "DSTStartTime":
                                            db.Unit.DSTStartTime = Convert.ToDateTime(value);
                                            break;

                                        case "DSTStopDate":
                                            db.Unit.DSTStopDate = Convert.ToDateTime(value);
                                            break;

                                        case "DSTStopTime":
                                            db.Unit.DSTStopTime = Convert.ToDateTime(value);
                                            break;

                                        case "NumberFiles":
                                            db.Unit.NumberFiles = Convert.ToInt16(value);
                                            break;

                                        case "Interval":
                                            db.Unit.Interval = Convert.ToInt16(value);
                                            break;

                                        case "PlayOption":
                                            db.Unit.PlayOption = Convert.ToInt16(value);
                                            break;

                                        case "ConnectBackDay":
                                            db.Unit.ConnectBackDay = Convert.ToInt16(value);
                                            break;

                                        case "ConnectBackStartTime":
                                            db.Unit.ConnectBackStartTime = Convert.ToDateTime(value);
                                            break;

                                        case "ConnectBackStopTime":
                                            db.Unit.ConnectBackStopTime = Convert.ToDateTime(value);
                                            break;

                                        case "ConnectBackRetries":
                                            db.Unit.ConnectBackRetries = Convert.ToInt16(value);
                                            break;

                                        // The column is named ConnectBackMinutes but fills the
                                        // ConnectBackMins property.
                                        case "ConnectBackMinutes":
                                            db.Unit.ConnectBackMins = Convert.ToInt16(value);

                                            break;

                                        case "AudioTimeOut":
                                            db.Unit.AudioTimeOut = Convert.ToInt16(value);
                                            break;

                                        case "ConnectBackIPAddress1":
                                            db.Unit.ConnectBackIPAddress1 = value.ToString();
                                            break;

                                        case "ConnectBackIPAddress2":
                                            db.Unit.ConnectBackIPAddress2 = value.ToString();
                                            break;

                                        // Convert.ToUInt16 throws OverflowException for a negative
                                        // port value or one above 65535; ConnectBackPort2 below
                                        // follows the same rule.
                                        case "ConnectBackPort":
                                            db.Unit.ConnectBackPort = Convert.ToUInt16(value);
                                            break;

                                        case "ChannelBStatus":
                                            db.Unit.ChannelBStatus = Convert.ToBoolean(value);
                                            break;

                                        case "ChannelBSelection":
                                            db.Unit.ChannelBSelection = Convert.ToInt16(value);
                                            break;

                                        case "NumberChannelAPlaySchedules":
                                            db.Unit.NumberChannelAPlaySchedules = Convert.ToByte(value);
                                            break;

                                        case "NumberChannelBPlaySchedules":
                                            db.Unit.NumberChannelBPlaySchedules = Convert.ToByte(value);
                                            break;

                                        case "NumberChannelAPlayLists":
                                            db.Unit.NumberChannelAPlayLists = Convert.ToByte(value);
                                            break;

                                        case "NumberChannelBPlayLists":
                                            db.Unit.NumberChannelBPlayLists = Convert.ToByte(value);
                                            break;

                                        // The LCD and lock columns map to differently named
                                        // properties: LCD1 and LCD2 fill LCDLine1 and LCDLine2,
                                        // LCDMODE fills LCDMode and LOCKMODE fills UserLock.
                                        case "LCD1":
                                            db.Unit.LCDLine1 = value.ToString();
                                            break;

                                        case "LCD2":
                                            db.Unit.LCDLine2 = value.ToString();
                                            break;

                                        case "LCDMODE":
                                            db.Unit.LCDMode = Convert.ToInt32(value);
                                            break;

                                        case "LOCKMODE":
                                            db.Unit.UserLock = Convert.ToInt32(value);
                                            break;

                                        case "UpdateFirmwareFile":
                                            db.Unit.UpdateFirmwareFile = value.ToString();
                                            break;

                                        // IPMODE is inverted into a flag: 0 means AutoIP is true,
                                        // and any other value, such as 1, means false. DNSMODE,
                                        // CBMODE1 and CBMODE2 below follow the same 0-is-true
                                        // rule.
                                        case "IPMODE":
                                            int tmpip = Convert.ToInt32(value);
                                            if (tmpip == 0) db.Unit.AutoIP = true; else db.Unit.AutoIP = false;

                                            break;

                                        case "SUBNET":
                                            string tmpsubnet = value.ToString();
                                            if (tmpsubnet == null) tmpsubnet = "0.0.0.0";
                                            if (!(tmpsubnet.Length > 1)) tmpsubnet = "0.0.0.0";
                                            db.Unit.SubnetMask = tmpsubnet;
                                            break;

                                        case "GATEWAY":
                                            string tmpgateway = value.ToString();
                                            if (tmpgateway == null) tmpgateway = "0.0.0.0";
                                            if (!(tmpgateway.Length > 1)) tmpgateway = "0.0.0.0";
                                            db.Unit.DefaultGateway = tmpgateway;
                                            break;

                                        case "DNSMODE":
                                            int tmpdns = Convert.ToInt32(value);
                                            if (tmpdns == 0) db.Unit.AutoDNS = true; else db.Unit.AutoDNS = false;
                                            break;

                                        case "DNS1":
                                            string tmpdns1 = value.ToString();
                                            if (tmpdns1 == null) tmpdns1 = "0.0.0.0";
                                            if (!(tmpdns1.Length > 1)) tmpdns1 = "0.0.0.0";
                                            db.Unit.PreferredDNS = tmpdns1;
                                            break;

                                        case "DNS2":
                                            string tmpdns2 = value.ToString();
                                            if (tmpdns2 == null) tmpdns2 = "0.0.0.0";
                                            if (!(tmpdns2.Length > 1)) tmpdns2 = "0.0.0.0";
                                            db.Unit.AlternateDNS = tmpdns2;
                                            break;

                                        case "CBMODE1":

                                            int cbm1 = Convert.ToInt32(value);
                                            if (cbm1 == 0) db.Unit.ConnectByIP1 = true; else db.Unit.ConnectByIP1 = false;
                                            break;

                                        // CBURL1 is stored as text in ConnectByDNS1Address, with
                                        // the same two-character minimum as SUBNET. It is kept
                                        // whatever CBMODE1 says.
                                        case "CBURL1":
                                            string cbu1 = value.ToString();
                                            if (cbu1 == null) cbu1 = "0.0.0.0";
                                            if (!(cbu1.Length > 1)) cbu1 = "0.0.0.0";
                                            db.Unit.ConnectByDNS1Address = cbu1;
                                            break;

                                        case "CBMODE2":
                                            int cbm2 = Convert.ToInt32(value);
                                            if (cbm2 == 0) db.Unit.ConnectByIP2 = true; else db.Unit.ConnectByIP2 = false;

                                            break;

                                        case "CBURL2":
                                            string cbu2 = value.ToString();
                                            if (cbu2 == null) cbu2 = "0.0.0.0";
                                            if (!(cbu2.Length > 1)) cbu2 = "0.0.0.0";
                                            db.Unit.ConnectByDNS2Address = cbu2;
                                            break;

                                        // FadeAudioVolume is read as Int32 and narrowed to a byte,
                                        // so a stored value outside 0..255 throws
                                        // OverflowException.
                                        case "FadeAudioVolume":
                                            int tmpfadeAudioVolume = Convert.ToInt32(value);
                                            db.Unit.FadeAudioVolume = Convert.ToByte(tmpfadeAudioVolume);
                                            break;

                                        // LockNetwork uses the opposite sense from the mode
                                        // columns: any non-zero value, such as 1 or 2, means true,
                                        // and only 0 means false.
                                        case "LockNetwork":
                                            int tmplocknet = Convert.ToInt32(value);
                                            if (tmplocknet != 0)
                                                db.Unit.LockNetwork = true;
                                            else
                                                db.Unit.LockNetwork = false;
                                            break;

                                        case "ConnectBackPort2":
                                            db.Unit.ConnectBackPort2 = Convert.ToUInt16(value);
                                            break;

                                        case "ForceReboot":
                                            db.Unit.ForceRebootUnit = Convert.ToBoolean(value);
                                            break;

                                        case "SelectedGenre":
                                            db.Unit.SelectedGenre = Convert.ToString(value);
                                            break;
                                    }
                                }

                                // After the column loop, missing LCD lines become empty strings,
                                // and an empty or missing unit type defaults to "iLink". This runs
                                // only when a unit row was read.
                                if (db.Unit.LCDLine1 == null) db.Unit.LCDLine1 = "";
                                if (db.Unit.LCDLine2 == null) db.Unit.LCDLine2 = "";
                                if (db.Unit.UnitType == null || db.Unit.UnitType == "")
                                {
                                    db.Unit.UnitType = "iLink";
                                }
                            }
                        }
                        // Clears @UnitID so the schedule or activity query below binds only its
                        // own parameter.
                        cmd.Parameters.Clear();
                        // Form 1 reads the unit's activity log instead of a schedule. Every other
                        // form reads a single schedule row from the prefixed Schedule table.
                        if (logclass.GlobalOpenForm != 1)
                        {
                            // The schedule query runs whatever SelectedSchedule holds, because
                            // only the unit index guards this branch. With -1 it matches whatever
                            // row, if any, has that ScheduleID.
                            cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + "Schedule]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "ScheduleID]" + " = @ScheduleID";
                            cmd.Parameters.Add(new SqlParameter("@ScheduleID", SelectedSchedule));
                            using (SqlDataReader reader1 = cmd.ExecuteReader())
                            {
                                if (reader1.Read())
                                {
                                    // ScheduleID is stored only when a row is found. The TeLink700
                                    // step, which appends db.Schedule.ScheduleID for form 3,
                                    // therefore uses the constructor's value when no row matched.
                                    db.Schedule.ScheduleID = SelectedSchedule;
                                    for (int j = 0; j < reader1.FieldCount; j++)
                                    {
                                        object value = reader1.GetValue(j);

                                        switch (reader1.GetName(j))
                                        {
                                            case "RunDate":
                                                db.Schedule.RunDate = Convert.ToDateTime(value);
                                                break;

                                            case "RunTime":
                                                db.Schedule.RunTime = Convert.ToDateTime(value);
                                                break;

                                            case "Status":
                                                db.Schedule.Status = value.ToString();
                                                break;

                                            case "Attempts":
                                                db.Schedule.Attempts = Convert.ToByte(value);
                                                break;

                                            case "CreatedBy":
                                                db.Schedule.CreatedBy = value.ToString();
                                                break;

                                            case "CreatedOn":
                                                db.Schedule.CreatedOn = Convert.ToDateTime(value);
                                                break;

                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // All activity rows for the ID are collected, oldest first by
                            // [DateTime], and then become db.Activity, replacing the constructor's
                            // array. No matching rows gives an empty array.
                            List<TALVONIAStudioGlobal.TALVONIAStudioActivity> AL = new List<TALVONIAStudioGlobal.TALVONIAStudioActivity>();
                            cmd.CommandText = "Select * FROM [Activity]" + " WHERE [ActivityID]" + " = @ActivityID" + " ORDER BY [DateTime] ASC";
                            cmd.Parameters.Add(new SqlParameter("@ActivityID", SelectedActivity));
                            using (SqlDataReader reader1 = cmd.ExecuteReader())
                            {
                                while (reader1.Read())
                                {
                                    TALVONIAStudioGlobal.TALVONIAStudioActivity ca = new TALVONIAStudioGlobal.TALVONIAStudioActivity();
                                    // Each activity entry is stamped with the requested ActivityID
                                    // rather than a value read from the row.
                                    ca.ActivityID = SelectedActivity;
                                    for (int j = 0; j < reader1.FieldCount; j++)
                                    {
                                        object value = reader1.GetValue(j);

                                        switch (reader1.GetName(j))
                                        {
                                            case "Number":
                                                ca.Number = Convert.ToInt32(value);
                                                break;

                                            case "DateTime":
                                                ca.DateTime = Convert.ToDateTime(value);
                                                break;

                                            case "Host":
                                                ca.Host = value.ToString();
                                                break;

                                            case "Type":
                                                ca.Type = value.ToString();
                                                break;

                                            case "ScheduleNo":
                                                ca.ScheduleNo = Convert.ToInt32(value);
                                                break;

                                            case "Description":
                                                ca.Description = value.ToString();
                                                break;

                                        }
                                    }
                                    AL.Add(ca);
                                }
                            }

                            db.Activity = AL.ToArray();
                        }
                        cmd.Parameters.Clear();
                        // The logging flag is looked up by the serial number loaded in the unit
                        // step, so it depends on that step having filled SerialNo.
                        cmd.CommandText = "Select [PlayLog] FROM [Logging]" + " WHERE [SerialNo]" + " = @Serial";
                        cmd.Parameters.Add(new SqlParameter("@Serial", db.Unit.SerialNo));
                        using (SqlDataReader reader2 = cmd.ExecuteReader())
                        {
                            // pl stays false when no Logging row exists or when its first column,
                            // PlayLog, is false. Only a true value enables PlayLogEnabled.
                            bool pl = false;
                            if (reader2.Read())
                            {
                                if (reader2.GetBoolean(0))
                                {
                                    pl = true;
                                }
                            }
                            db.Unit.PlayLogEnabled = pl;
                        }

                        cmd.Parameters.Clear();

                        // Stream and proxy settings are read only for serials that
                        // logclass.IsTypeiLink accepts and firmware 7.14 or later. Firmware is
                        // parsed with the invariant culture, so "7.2" reads as 7.20 and passes,
                        // while "7.1" fails. A null firmware parses as 0, and non-numeric text
                        // makes Convert.ToDecimal throw FormatException. The && means the parse
                        // happens only after the type test passes.
                        if (logclass.IsTypeiLink(db.Unit.SerialNo) && Convert.ToDecimal(db.Unit.Firmware, CultureInfo.InvariantCulture) >= (decimal)7.14)
                        {
                            // streamTable gives the [Type] value for each open form. Form 1 uses
                            // "CUSTOMER", 3 uses "LOAD" and 4 uses "CONNECTBACK", while forms 0
                            // and 2 use an empty string.
                            string[] streamTable = { "", "CUSTOMER", "", "LOAD", "CONNECTBACK" };

                            // For form 1, an unset schedule index of -1 is replaced with 0, so the
                            // stream and proxy lookups match rows stored with ScheduleID 0.
                            if (logclass.GlobalOpenForm == 1 && SelectedSchedule == -1)
                            {
                                SelectedSchedule = 0;
                            }

                            // The three parameters added below stay on the command for the Proxy
                            // and UnitExtended queries that follow. They are cleared only after
                            // those queries run.
                            cmd.CommandText = "Select * FROM [iStream]" + " WHERE [SerialNo] = @SerialNo" + " AND [ScheduleID] = @ScheduleID" + " AND [Type] = @Type";

                            cmd.Parameters.Add(new SqlParameter("@SerialNo", db.Unit.SerialNo));
                            cmd.Parameters.Add(new SqlParameter("@ScheduleID", SelectedSchedule));
                            cmd.Parameters.Add(new SqlParameter("@Type", streamTable[(int)logclass.GlobalOpenForm]));
                            using (SqlDataReader reader3 = cmd.ExecuteReader())
                            {
                                while (reader3.Read())
                                {
                                    // Columns are read by position here, not by name. Index 1 must
                                    // hold the "address,name" text and index 2 the 1-based channel
                                    // number.
                                    object[] tmp = new object[reader3.FieldCount];
                                    reader3.GetValues(tmp);

                                    if (tmp != null)
                                    {
                                        // tmp[1].ToString turns a NULL into "", which takes the
                                        // NONE:NONE branch below.
                                        string _ip = tmp[1].ToString();
                                        int _port = Convert.ToInt32(tmp[2]);

                                        // A value such as "host:port, Lobby" splits at the comma
                                        // into address "host:port" and name "Lobby", and both are
                                        // trimmed. Text without a comma becomes the address with
                                        // an empty name. An empty value or a lone comma marks the
                                        // channel as unset.
                                        if (_ip != null && _ip != "" && _ip != ",")
                                        {
                                            string[] iplist = new string[2];

                                            if (_ip.Contains(","))
                                            {
                                                // Split returns more than two parts when the text
                                                // has several commas. Only the first two are used,
                                                // so anything after the second comma is dropped.
                                                iplist = (_ip.Split(','));
                                            }
                                            else
                                            {
                                                iplist[0] = _ip;
                                                iplist[1] = "";
                                            }

                                            iplist[1] = iplist[1].Trim();
                                            iplist[0] = iplist[0].Trim();


                                            // The channel number is converted to a 0-based slot,
                                            // so channel 1 writes slot 0. A channel number of 0
                                            // gives -1, which is passed to SetStreamIps as is.
                                            db.Unit.SetStreamIps(Convert.ToInt32(tmp[2]) - 1, iplist[0].Trim());
                                            db.Unit.SetStreamNames(Convert.ToInt32(tmp[2]) - 1, iplist[1].Trim());
                                        }
                                        else
                                        {
                                            // An unset channel gets the placeholder address
                                            // "NONE:NONE" and a generated name, so channel 3 is
                                            // named "Channel #3".
                                            db.Unit.SetStreamIps(Convert.ToInt32(tmp[2]) - 1, "NONE:NONE");
                                            db.Unit.SetStreamNames(Convert.ToInt32(tmp[2]) - 1, "Channel #" + Convert.ToInt32(tmp[2]).ToString());
                                        }
                                    }
                                }

                            }


                            // The proxy query reuses the @SerialNo, @ScheduleID and @Type values
                            // still bound from the iStream query, so both queries match the same
                            // unit, schedule and form type.
                            cmd.CommandText = "Select * FROM [Proxy]" + " WHERE [SerialNo] = @SerialNo" + " AND [ScheduleID] = @ScheduleID" + " AND [Type] = @Type";

                            using (SqlDataReader reader4 = cmd.ExecuteReader())
                            {
                                // Only the first proxy row is read, and Port is kept as text
                                // rather than parsed.
                                if (reader4.Read())
                                {
                                    for (int j = 0; j < reader4.FieldCount; j++)
                                    {
                                        object value = reader4.GetValue(j);

                                        switch (reader4.GetName(j))
                                        {
                                            case "Active":
                                                db.Unit.ActivateProxy = Convert.ToBoolean(value);
                                                break;

                                            case "Server":
                                                db.Unit.ProxyServer = value.ToString();
                                                break;

                                            case "Port":
                                                db.Unit.ProxyPort = value.ToString();
                                                break;

                                            case "UserName":
                                                db.Unit.ProxyUser = value.ToString();
                                                break;

                                            case "Password":
                                                db.Unit.ProxyPassword = value.ToString();
                                                break;
                                        }
                                    }
                                }
                            }
                        }

                        // The extended version is read only for serials accepted by
                        // logclass.IsUnitiLink with firmware 7.23 or later. It uses the same
                        // invariant-culture parse as the stream check.
                        if (logclass.IsUnitiLink(db.Unit.SerialNo) && Convert.ToDecimal(db.Unit.Firmware, CultureInfo.InvariantCulture) >= (decimal)7.23)
                        {
                            // No parameters are cleared before this query, so @SerialNo is the
                            // value bound for the iStream step above.
                            cmd.CommandText = "SELECT [Version] FROM [UnitExtended] WHERE SerialNo = @SerialNo";

                            using (SqlDataReader reader5 = cmd.ExecuteReader())
                            {
                                if (reader5.Read())
                                {
                                    // The first column is read as a string and passed through
                                    // logclass.StripNonAscii before it is stored in FirmwareEX.
                                    db.Unit.FirmwareEX = logclass.StripNonAscii(reader5.GetString(0));
                                }
                            }
                        }



                        // Clears the stream and proxy parameters before the TeLink700 query adds
                        // @UnitID and @RecordType.
                        cmd.Parameters.Clear();


                        // For units that logclass.IsUnitAnalog accepts, one [TeLink700] row fills
                        // unit, schedule, customer and library fields at once.
                        if (logclass.IsUnitAnalog(db.Unit.SerialNo))
                        {
                            // The row key depends on the form. Normally UnitID is the serial and
                            // RecordType is 0. For form 3, RecordType is 1 and "-L" plus the
                            // schedule ID is appended, so serial "A100" with schedule 12 looks up
                            // "A100-L12".
                            int RecordType = 0;
                            string UnitID = db.Unit.SerialNo;
                            if (logclass.GlobalOpenForm == 3)
                            {
                                RecordType = 1;
                                UnitID += "-L" + db.Schedule.ScheduleID.ToString();
                            }
                            cmd.CommandText = "SELECT * FROM [TeLink700] WHERE (UnitID = @UnitID AND RecordType = @RecordType)";
                            cmd.Parameters.Add(new SqlParameter("@UnitID", UnitID));
                            cmd.Parameters.Add(new SqlParameter("@RecordType", RecordType));
                            using (SqlDataReader reader5 = cmd.ExecuteReader())
                            {
                                if (reader5.Read())
                                {
                                    // filedata is a one-bit mask that walks through
                                    // db.Unit.ForceLoad. It starts at bit 0 and shifts left after
                                    // each plain file-name column, so the n-th file-name column
                                    // seen is tied to bit n-1.
                                    long filedata = 0x01;
                                    for (int j = 0; j < reader5.FieldCount; j++)
                                    {
                                        object value = reader5.GetValue(j);
                                        string PropName = reader5.GetName(j);
                                        switch (PropName)
                                        {
                                            case "TelephoneNo":
                                                db.Unit.TelephoneNo = value.ToString();
                                                break;
                                            case "CallOnScheduleEnabled":
                                                db.Unit.CallOnScheduleEnabled = Convert.ToBoolean(value);
                                                break;
                                            case "CallOnDemandEnabled":
                                                db.Unit.CallOnDemandEnabled = Convert.ToBoolean(value);
                                                break;
                                            case "FaxShareEnabled":
                                                db.Unit.FaxShareEnabled = Convert.ToBoolean(value);
                                                break;
                                            case "NightAnswerEnabled":
                                                db.Unit.NightAnswerEnabled = Convert.ToBoolean(value);
                                                break;
                                            case "CallOnSchedule":
                                                db.Unit.CallOnSchedule = Convert.ToBoolean(value);
                                                break;
                                            case "CallOnDemand":
                                                db.Unit.CallOnDemand = Convert.ToBoolean(value);
                                                break;
                                            // LocalVolume and AudioVolume overwrite the
                                            // LocalVolumeEnabled and ChannelAAudioVolume values
                                            // read from the unit row, so for analog units the
                                            // TeLink700 values win.
                                            case "LocalVolume":
                                                db.Unit.LocalVolumeEnabled = Convert.ToBoolean(value);
                                                break;
                                            case "AudioVolume":
                                                db.Unit.ChannelAAudioVolume = Convert.ToByte(value);
                                                break;
                                            case "AnswerMode":
                                                db.Unit.AnswerMode = Convert.ToInt32(value);
                                                break;

                                            case "SuperG3Fax":
                                                db.Unit.SuperG3Fax = Convert.ToBoolean(value);
                                                break;
                                            case "SampleRate":
                                                db.Unit.SampleRate = Convert.ToInt32(value);
                                                break;
                                            case "AnswerOnRing":
                                                db.Unit.AnswerOnRing = Convert.ToInt32(value);
                                                break;
                                            case "NumberOfMessages":
                                                db.Unit.NumberOfMessages = Convert.ToInt32(value);
                                                break;
                                            case "CallBackDate":
                                                db.Unit.CallBackDate = Convert.ToDateTime(value);
                                                break;
                                            case "CallBackTime":
                                                db.Unit.CallBackTime = Convert.ToDateTime(value);
                                                break;
                                            case "CallBackRetries":
                                                db.Unit.CallBackRetries = Convert.ToInt32(value);
                                                break;
                                            case "CallBackNumber":
                                                db.Unit.CallBackNumber = value.ToString();
                                                break;
                                            case "NightAnswerMode":
                                                db.Unit.NightAnswerMode = Convert.ToInt32(value);
                                                break;
                                            case "NightMessageLength":
                                                db.Unit.NightMessageLength = Convert.ToInt32(value);
                                                break;
                                            case "NightAudioVolume":
                                                db.Unit.NightAudioVolume = Convert.ToInt32(value);
                                                break;
                                            case "NightAnswerOnRing":
                                                db.Unit.NightAnswerOnRing = Convert.ToInt32(value);
                                                break;
                                            case "NightAnswerCallCount":
                                                db.Unit.NightAnswerCallCount = Convert.ToInt16(value);
                                                break;
                                            case "NightAnswerScheduleSundayOff":
                                                db.Unit.NightAnswerScheduleSundayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleSundayOn":
                                                db.Unit.NightAnswerScheduleSundayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleMondayOff":
                                                db.Unit.NightAnswerScheduleMondayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleMondayOn":
                                                db.Unit.NightAnswerScheduleMondayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleTuesdayOff":
                                                db.Unit.NightAnswerScheduleTuesdayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleTuesdayOn":
                                                db.Unit.NightAnswerScheduleTuesdayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleWednesdayOff":
                                                db.Unit.NightAnswerScheduleWednesdayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleWednesdayOn":
                                                db.Unit.NightAnswerScheduleWednesdayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleThursdayOff":
                                                db.Unit.NightAnswerScheduleThursdayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleThursdayOn":
                                                db.Unit.NightAnswerScheduleThursdayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleFridayOff":
                                                db.Unit.NightAnswerScheduleFridayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleFridayOn":
                                                db.Unit.NightAnswerScheduleFridayOn = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleSaturdayOff":
                                                db.Unit.NightAnswerScheduleSaturdayOff = Convert.ToDateTime(value);
                                                break;
                                            case "NightAnswerScheduleSaturdayOn":
                                                db.Unit.NightAnswerScheduleSaturdayOn = Convert.ToDateTime(value);
                                                break;

                                            // Only the low four bits of LoadPriority are kept;
                                            // 0x23 (35) stores 3.
                                            case "LoadPriority":
                                                db.Schedule.LoadPriority = Convert.ToInt32(value) & 0x0F;
                                                break;

                                            // This GroupName is replaced later if the customer
                                            // section reads a row with a GroupName column, because
                                            // that section runs after this one.
                                            case "GroupName":
                                                db.Customer.GroupName = value.ToString();
                                                break;

                                            // TimeZone starts at the character code of 'E' (69).
                                            // The stored value replaces it only when it equals the
                                            // code of 'C', 'M', 'P' or 'E'; 0x270F and every other
                                            // number keep 69. For example, 77 ('M') stores 77, and
                                            // 5 stores 69.
                                            case "TimeZone":
                                                db.Unit.TimeZone = Convert.ToInt16('E');
                                                int TZ1 = Convert.ToInt32(value);
                                                if (TZ1 != 0x270F)
                                                {
                                                    switch (TZ1)
                                                    {
                                                        case 'C':
                                                        case 'M':
                                                        case 'P':
                                                        case 'E':
                                                            db.Unit.TimeZone = Convert.ToInt16(TZ1);
                                                            break;

                                                    }
                                                }
                                                break;

                                            // MessageInterval fills the same Interval property as
                                            // the unit row's Interval column, overwriting it.
                                            case "MessageInterval":
                                                db.Unit.Interval = Convert.ToInt16(value);
                                                break;
                                            case "Ping":
                                                db.Unit.Ping = Convert.ToInt32(value);
                                                break;

                                            // ForceLoad is a bit field used by the file-name
                                            // columns below. It must appear before them in the
                                            // row, because each file-name column tests
                                            // db.Unit.ForceLoad as it stands when that column is
                                            // reached.
                                            case "ForceLoad":
                                                db.Unit.ForceLoad = Convert.ToInt32(value);
                                                break;

                                            case "GreetingType":
                                                db.Unit.GreetingType = Convert.ToInt32(value);
                                                break;
                                            case "TotalTime":
                                                db.Unit.TotalTime = Convert.ToInt32(value);
                                                break;
                                            case "DayTransferOption":
                                                db.Unit.DayTransferOption = Convert.ToInt32(value);
                                                break;
                                            case "DayRepeats":
                                                db.Unit.DayRepeats = Convert.ToInt32(value);
                                                break;
                                            case "DayBarge":
                                                db.Unit.DayBarge = Convert.ToBoolean(value);
                                                break;
                                            case "DayTransferWait":
                                                db.Unit.DayTransferWait = Convert.ToInt32(value);
                                                break;
                                            case "NightTransferOption":
                                                db.Unit.NightTransferOption = Convert.ToInt32(value);
                                                break;
                                            case "NightRepeats":
                                                db.Unit.NightRepeats = Convert.ToInt32(value);
                                                break;
                                            case "NightBarge":
                                                db.Unit.NightBarge = Convert.ToBoolean(value);
                                                break;
                                            case "NightTransferWait":
                                                db.Unit.NightTransferWait = Convert.ToInt32(value);
                                                break;
                                            case "BypassAnswerOnRing":
                                                db.Unit.BypassAnswerOnRing = Convert.ToInt32(value);
                                                break;

                                            // Any remaining column whose name contains "File"
                                            // addresses a library entry by the number after its
                                            // first four characters. "File3Path" gives index 2 for
                                            // FilePath, "File3Len" gives index 2 for FileSize, and
                                            // a plain "File3" gives index 2 for FileName. A name
                                            // whose remaining text is not a number after those
                                            // removals makes Convert.ToInt32 throw
                                            // FormatException.
                                            default:
                                                if (PropName.Contains("File"))
                                                {
                                                    if (PropName.Contains("Path"))
                                                    {
                                                        // The entries are written into whatever array
                                                        // db.Library holds at this point, which is the
                                                        // constructor's array, so the index must be below
                                                        // its length.
                                                        int FilePathIndex = Convert.ToInt32(PropName.Remove(0, 4).Replace("Path", "")) - 1;
                                                        db.Library[FilePathIndex].FilePath = value.ToString();
                                                    }
                                                    else if (PropName.Contains("Len"))
                                                    {
                                                        int FileLenIndex = Convert.ToInt32(PropName.Remove(0, 4).Replace("Len", "")) - 1;
                                                        db.Library[FileLenIndex].FileSize = Convert.ToInt64(value);
                                                    }
                                                    else
                                                    {
                                                        int FilenameIndex = Convert.ToInt32(PropName.Remove(0, 4)) - 1;
                                                        db.Library[FilenameIndex].FileName = value.ToString();

                                                        // ForceReload is true when the current mask bit is
                                                        // set in ForceLoad. With ForceLoad 5 (binary 101),
                                                        // the first and third file-name columns get
                                                        // ForceReload true and the second gets false.
                                                        bool forceLoaded = Convert.ToBoolean((filedata & db.Unit.ForceLoad));
                                                        if (forceLoaded)
                                                        {
                                                            db.Library[FilenameIndex].ForceReload = true;
                                                        }
                                                        else
                                                        {
                                                            db.Library[FilenameIndex].ForceReload = false;
                                                        }
                                                        // The mask advances only on file-name columns, so
                                                        // Path and Len columns between them do not use up
                                                        // bits.
                                                        filedata <<= 1;
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Clears whatever parameters the unit branch left bound before the customer
                    // query.
                    cmd.Parameters.Clear();
                    // The customer section does not depend on the unit branch and runs whenever
                    // its own index is set. Only the first matching row is read.
                    if (SelectedCustomer != -1)
                    {
                        // CustomerID is set before the query, so it holds the requested ID even
                        // when no row matches.
                        db.Customer.CustomerID = SelectedCustomer;
                        cmd.CommandText = "Select * FROM [Customer]" + " WHERE [CustomerID]" + " = @CustomerID";
                        cmd.Parameters.Add(new SqlParameter("@CustomerID", SelectedCustomer));
                        using (SqlDataReader reader6 = cmd.ExecuteReader())
                        {
                            if (reader6.Read())
                            {
                                for (int i = 0; i < reader6.FieldCount; i++)
                                {
                                    object value = reader6.GetValue(i);

                                    switch (reader6.GetName(i))
                                    {
                                        case "Customer":
                                            db.Customer.Customer = value.ToString();
                                            break;

                                        case "Location":
                                            db.Customer.Location = value.ToString();
                                            break;

                                        // This GroupName replaces any value the TeLink700 step
                                        // wrote.
                                        case "GroupName":
                                            db.Customer.GroupName = value.ToString();
                                            break;

                                        case "AccountNo":
                                            db.Customer.AccountNo = value.ToString();
                                            break;

                                        case "Address":
                                            db.Customer.Address = value.ToString();
                                            break;

                                        case "Address2":
                                            db.Customer.Address2 = value.ToString();
                                            break;

                                        case "City":
                                            db.Customer.City = value.ToString();
                                            break;

                                        case "State":
                                            db.Customer.State = value.ToString();
                                            break;

                                        case "Zip":
                                            db.Customer.Zip = value.ToString();
                                            break;

                                        case "Country":
                                            db.Customer.Country = value.ToString();
                                            break;

                                        case "Phone":
                                            db.Customer.Phone = value.ToString();
                                            break;

                                        case "Fax":
                                            db.Customer.Fax = value.ToString();
                                            break;

                                        case "ContactFirstName":
                                            db.Customer.ContactFirstName = value.ToString();
                                            break;

                                        case "ContactLastName":
                                            db.Customer.ContactLastName = value.ToString();
                                            break;

                                        case "ContactTitle":
                                            db.Customer.ContactTitle = value.ToString();
                                            break;

                                        case "ContactPhone":
                                            db.Customer.ContactPhone = value.ToString();
                                            break;

                                        case "ContactPhoneExt":
                                            db.Customer.ContactPhoneExt = value.ToString();
                                            break;

                                        case "ContactEmail":
                                            db.Customer.ContactEmail = value.ToString();
                                            break;

                                        // EmailNotification goes through Convert.ToBoolean, so a
                                        // NULL in that column throws InvalidCastException. The
                                        // text columns around it turn NULL into "".
                                        case "EmailNotification":
                                            db.Customer.EmailNotification = Convert.ToBoolean(value);
                                            break;

                                        case "EmailSubject":
                                            db.Customer.EmailSubject = value.ToString();
                                            break;

                                        case "EmailAttachment":
                                            db.Customer.EmailAttachment = value.ToString();
                                            break;

                                        case "EmailMessage":
                                            db.Customer.EmailMessage = value.ToString();
                                            break;

                                    }
                                }
                            }
                        }
                    }

                    cmd.Parameters.Clear();
                    // Notes are read into a fresh array of MAX_NOTES entries, replacing the
                    // constructor's array. Slots with no row stay at their default.
                    if (SelectedNote != -1)
                    {
                        db.Notes = new TALVONIAStudioGlobal.TALVONIAStudioNotes[TALVONIAStudioGlobal.MAX_NOTES];

                        // Non-analog units read [Notes] by the notes index. Analog units read
                        // [GeneralNotes] by serial number, and the notes index is then used only
                        // as the NotesID stamped on each entry.
                        if (!logclass.IsUnitAnalog(db.Unit.SerialNo))
                        {
                            cmd.CommandText = "Select * FROM [Notes]" + " WHERE [NotesID]" + " = @NotesID";
                            cmd.Parameters.Add(new SqlParameter("@NotesID", SelectedNote));
                        }
                        else
                        {
                            cmd.CommandText = "Select * FROM [GeneralNotes]" + " WHERE [IDCode]" + " = @IDCode";
                            cmd.Parameters.Add(new SqlParameter("@IDCode", db.Unit.SerialNo));
                        }

                        using (SqlDataReader reader7 = cmd.ExecuteReader())
                        {
                            int count = 0;
                            while (reader7.Read())
                            {
                                TALVONIAStudioGlobal.TALVONIAStudioNotes nr = new TALVONIAStudioGlobal.TALVONIAStudioNotes();
                                // Each note is stamped with the requested NotesID rather than a
                                // value from the row.
                                nr.NotesID = SelectedNote;
                                for (int j = 0; j < reader7.FieldCount; j++)
                                {
                                    object value = reader7.GetValue(j);

                                    // This test chooses the column mapping: for analog units,
                                    // Field1 fills Logon and Field2 fills Description.
                                    if (!logclass.IsUnitAnalog(db.Unit.SerialNo))
                                    {
                                        switch (reader7.GetName(j))
                                        {
                                            case "Number":
                                                nr.Number = Convert.ToInt16(value);
                                                break;

                                            case "DateTime":
                                                nr.DateTime = Convert.ToDateTime(value);
                                                break;

                                            case "Logon":
                                                nr.Logon = value.ToString();
                                                break;

                                            case "Description":
                                                nr.Description = value.ToString();
                                                break;

                                        }
                                    }
                                    else
                                    {
                                        switch (reader7.GetName(j))
                                        {
                                            case "Number":
                                                nr.Number = Convert.ToInt16(value);
                                                break;

                                            case "DateTime":
                                                nr.DateTime = Convert.ToDateTime(value);
                                                break;

                                            case "Field1":
                                                nr.Logon = value.ToString();
                                                break;

                                            case "Field2":
                                                nr.Description = value.ToString();
                                                break;

                                        }
                                    }
                                }
                                // Notes are placed by their Number, not by read order, so Number 1
                                // goes to index 0. Number must lie in 1..MAX_NOTES, including the
                                // default 0 when the column is absent, or the store throws
                                // IndexOutOfRangeException. A second row with the same Number
                                // overwrites the first.
                                db.Notes[nr.Number - 1] = nr;
                                count++;
                            }
                        }
                    }

                    cmd.Parameters.Clear();
                    // The library, play-schedule and play-list sections run only for serials that
                    // logclass.IsTypeiLink accepts, and each also needs its own index.
                    if (logclass.IsTypeiLink(db.Unit.SerialNo))
                    {
                        if (SelectedLibrary != -1)
                        {
                            // A new array of MAX_FILES entries replaces db.Library. Any file
                            // names, paths, sizes and force-reload flags the TeLink700 step wrote
                            // into the old array are discarded.
                            db.Library = new TALVONIAStudioGlobal.TALVONIAStudioLibrary[TALVONIAStudioGlobal.MAX_FILES];
                            // Uses the stbl prefix, so form 3 reads [LoadLibrary] filtered on
                            // [LoadLibraryID].
                            cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + "Library]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "LibraryID]" + " = @LibraryID";
                            cmd.Parameters.Add(new SqlParameter("@LibraryID", SelectedLibrary));
                            using (SqlDataReader reader8 = cmd.ExecuteReader())
                            {
                                int count = 0;
                                while (reader8.Read())
                                {
                                    TALVONIAStudioGlobal.TALVONIAStudioLibrary tmpl = new TALVONIAStudioGlobal.TALVONIAStudioLibrary();
                                    tmpl.LibraryID = SelectedLibrary;
                                    for (int j = 0; j < reader8.FieldCount; j++)
                                    {
                                        object value = reader8.GetValue(j);

                                        switch (reader8.GetName(j))
                                        {
                                            case "FileNumber":
                                                tmpl.FileNumber = Convert.ToInt16(value);
                                                break;

                                            case "FileID":
                                                tmpl.FileID = value.ToString();
                                                break;

                                            case "FileName":
                                                tmpl.FileName = value.ToString();
                                                break;

                                            case "FilePath":
                                                tmpl.FilePath = value.ToString();
                                                break;

                                            case "FileSize":
                                                tmpl.FileSize = Convert.ToInt64(value);
                                                break;

                                            case "ForceReload":
                                                tmpl.ForceReload = Convert.ToBoolean(value);
                                                break;

                                            case "Genre":
                                                tmpl.Genre = value.ToString();
                                                break;

                                            case "Keep":
                                                tmpl.Keep = Convert.ToBoolean(value);
                                                break;

                                        }
                                    }
                                    // Entries are stored in read order, not by FileNumber, and the
                                    // query has no ORDER BY, so each file's slot follows the order
                                    // the server returns rows. At most MAX_FILES rows fit before
                                    // the store throws IndexOutOfRangeException.
                                    db.Library[count] = tmpl;
                                    count++;
                                }
                            }
                        }
                    }

                    cmd.Parameters.Clear();

                    if (logclass.IsTypeiLink(db.Unit.SerialNo))
                    {
                        if (SelectedPlaySchedule != -1)
                        {
                            // One @PlayScheduleID parameter serves both channel queries in the
                            // loop, since only CommandText changes between them.
                            cmd.Parameters.Add(new SqlParameter("@PlayScheduleID", SelectedPlaySchedule));
                            // Both channel arrays hold MAX_SCHEDULES + 3 entries and are indexed
                            // by PlayScheduleNumber - 1.
                            db.ChannelAPlaySchedule = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[TALVONIAStudioGlobal.MAX_SCHEDULES + 3];
                            db.ChannelBPlaySchedule = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[TALVONIAStudioGlobal.MAX_SCHEDULES + 3];

                            string[] PS = { "ChannelAPlaySchedule", "ChannelBPlaySchedule" };
                            // x = 0 reads channel A's table and x = 1 reads channel B's. With form
                            // 3 the tables become [LoadChannelAPlaySchedule] and
                            // [LoadChannelBPlaySchedule], both filtered on the prefixed
                            // PlayScheduleID column.
                            for (int x = 0; x < 2; x++)
                            {
                                cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + PS[x] + "]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "PlayScheduleID]" + " = @PlayScheduleID";
                                using (SqlDataReader reader9 = cmd.ExecuteReader())
                                {
                                    while (reader9.Read())
                                    {
                                        TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule tmp = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule();

                                        for (int j = 0; j < reader9.FieldCount; j++)
                                        {
                                            tmp.PlayScheduleID = SelectedPlaySchedule;
                                            object value = reader9.GetValue(j);

                                            switch (reader9.GetName(j))
                                            {
                                                case "PlayScheduleNumber":
                                                    tmp.PlayScheduleNumber = Convert.ToByte(value);
                                                    break;

                                                case "Type":
                                                    tmp.Type = Convert.ToByte(value);
                                                    break;

                                                case "DayOfWeek":
                                                    tmp.DayOfWeek = Convert.ToByte(value);
                                                    break;

                                                case "DayOfMonth":
                                                    tmp.DayOfMonth = Convert.ToByte(value);
                                                    break;

                                                case "StartMonth":
                                                    // The month, day, hour, minute and second parts are
                                                    // signed bytes, so a stored value above 127 throws
                                                    // OverflowException. The year parts are Int16.
                                                    tmp.StartMonth = Convert.ToSByte(value);
                                                    break;

                                                case "StartDay":
                                                    tmp.StartDay = Convert.ToSByte(value);
                                                    break;

                                                case "StartYear":
                                                    tmp.StartYear = Convert.ToInt16(value);
                                                    break;

                                                case "StartHours":
                                                    tmp.StartHours = Convert.ToSByte(value);
                                                    break;

                                                case "StartMinutes":
                                                    tmp.StartMinutes = Convert.ToSByte(value);
                                                    break;

                                                case "StartSeconds":
                                                    tmp.StartSeconds = Convert.ToSByte(value);
                                                    break;

                                                case "StopMonth":
                                                    tmp.StopMonth = Convert.ToSByte(value);
                                                    break;

                                                case "StopDay":
                                                    tmp.StopDay = Convert.ToSByte(value);
                                                    break;

                                                case "StopYear":
                                                    tmp.StopYear = Convert.ToInt16(value);
                                                    break;

                                                case "StopHours":
                                                    tmp.StopHours = Convert.ToSByte(value);
                                                    break;

                                                case "StopMinutes":
                                                    tmp.StopMinutes = Convert.ToSByte(value);
                                                    break;

                                                case "StopSeconds":
                                                    tmp.StopSeconds = Convert.ToSByte(value);
                                                    break;

                                                case "Repeat":
                                                    tmp.Repeat = Convert.ToBoolean(value);
                                                    break;

                                                case "RepeatCount":
                                                    tmp.RepeatCount = Convert.ToUInt16(value);
                                                    break;

                                                case "Interval":
                                                    tmp.Interval = Convert.ToUInt16(value);
                                                    break;

                                                case "Action":
                                                    tmp.Action = Convert.ToUInt16(value);
                                                    break;
                                            }
                                        }
                                        // Only schedules numbered above 3 are kept. Rows numbered
                                        // 1 to 3 are read and dropped, leaving their array slots
                                        // at default. Schedule 4 goes to index 3, and the highest
                                        // number that fits is MAX_SCHEDULES + 3.
                                        if (tmp.PlayScheduleNumber > 3)
                                        {
                                            if (x == 0)
                                            {
                                                db.ChannelAPlaySchedule[tmp.PlayScheduleNumber - 1] = tmp;
                                            }
                                            else
                                            {
                                                db.ChannelBPlaySchedule[tmp.PlayScheduleNumber - 1] = tmp;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    cmd.Parameters.Clear();

                    if (logclass.IsTypeiLink(db.Unit.SerialNo))
                    {
                        if (SelectedPlayList != -1)
                        {
                            // The same @PlayListID parameter is shared by the header query and the
                            // four slot queries for both channels.
                            cmd.Parameters.Add(new SqlParameter("@PlayListID", SelectedPlayList));
                            // Both list arrays hold MAX_LISTS + 1 entries and are indexed by
                            // PlayListNumber - 1, so list 1 lands at index 0.
                            db.ChannelAPlayList = new TALVONIAStudioGlobal.TALVONIAStudioPlayList[TALVONIAStudioGlobal.MAX_LISTS + 1];
                            db.ChannelBPlayList = new TALVONIAStudioGlobal.TALVONIAStudioPlayList[TALVONIAStudioGlobal.MAX_LISTS + 1];
                            string[] PL = { "ChannelAPlayList", "ChannelBPlayList" };
                            for (int x = 0; x < 2; x++)
                            {
                                // The first query for each channel reads the list headers: number,
                                // name, type and entry count. It creates a new entry per row, and
                                // the slot tables below then fill in those entries.
                                cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + PL[x] + "]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "PlayListID]" + " = @PlayListID";
                                using (SqlDataReader reader10 = cmd.ExecuteReader())
                                {
                                    while (reader10.Read())
                                    {
                                        TALVONIAStudioGlobal.TALVONIAStudioPlayList tmpl = new TALVONIAStudioGlobal.TALVONIAStudioPlayList();
                                        tmpl.PlayListID = SelectedPlayList;
                                        for (int j = 0; j < reader10.FieldCount; j++)
                                        {
                                            object value = reader10.GetValue(j);

                                            switch (reader10.GetName(j))
                                            {
                                                case "PlayListNumber":
                                                    tmpl.PlayListNumber = Convert.ToByte(value);
                                                    break;

                                                case "PlayListName":
                                                    tmpl.PlayListName = value.ToString();
                                                    break;

                                                case "Type":
                                                    tmpl.Type = Convert.ToByte(value);
                                                    break;

                                                case "Entries":
                                                    tmpl.Entries = Convert.ToUInt16(value);
                                                    break;
                                            }
                                        }
                                        if (x == 0)
                                        {
                                            // A header row's PlayListNumber must be at least 1.
                                            // With the default of 0 the index would be -1, and the
                                            // store throws IndexOutOfRangeException.
                                            db.ChannelAPlayList[tmpl.PlayListNumber - 1] = tmpl;
                                        }
                                        else
                                        {
                                            db.ChannelBPlayList[tmpl.PlayListNumber - 1] = tmpl;
                                        }
                                    }
                                }
                                // Each channel's slots are spread over four tables with suffixes 1
                                // to 4, for example [ChannelAPlayList3]. Rows from all four are
                                // merged into the same list entries.
                                for (int cn = 0; cn < 4; cn++)
                                {
                                    cmd.CommandText = "Select * FROM [" + stbl[(int)logclass.GlobalOpenForm] + PL[x] + (cn + 1).ToString() + "]" + " WHERE [" + stbl[(int)logclass.GlobalOpenForm] + "PlayListID]" + " = @PlayListID";
                                    using (SqlDataReader reader11 = cmd.ExecuteReader())
                                    {
                                        while (reader11.Read())
                                        {
                                            TALVONIAStudioGlobal.TALVONIAStudioPlayList tmpl;
                                            // Column 1 of a slot row, read by position, is the
                                            // list number that selects the entry to update. Column
                                            // 0 is skipped, and slot columns start at position 2.
                                            byte pln = Convert.ToByte(reader11.GetValue(1));
                                            if (x == 0)
                                            {
                                                // The entry comes from the header pass above. A slot
                                                // row for a list number that had no header row
                                                // therefore finds only the array's default element.
                                                tmpl = db.ChannelAPlayList[pln - 1];
                                            }
                                            else
                                            {
                                                tmpl = db.ChannelBPlayList[pln - 1];
                                            }
                                            for (int j = 2; j < reader11.FieldCount; j++)
                                            {
                                                // The slot index comes from the column name, so
                                                // "PlaySlot17" gives index 16. Because the index is
                                                // parsed from the name, each of the four tables can
                                                // supply a different range of slots in the same
                                                // array, and every index must be below MAX_SLOTS.
                                                int index = Convert.ToInt32(reader11.GetName(j).Replace("PlaySlot", "")) - 1;
                                                // The slot array is created on the first slot column
                                                // seen for a list and then reused. Later tables add
                                                // to it rather than replace it.
                                                if (tmpl.PlaySlot == null)
                                                {
                                                    tmpl.PlaySlot = new ushort[TALVONIAStudioGlobal.MAX_SLOTS];
                                                }
                                                int LValue = Convert.ToInt32(reader11.GetValue(j));
                                                // Zero and negative stored values both become slot
                                                // value 0, and positive values must fit a ushort or
                                                // Convert.ToUInt16 throws OverflowException. For
                                                // example, -5 stores 0 and 42 stores 42.
                                                if (LValue > 0)
                                                {
                                                    tmpl.PlaySlot[index] = Convert.ToUInt16(LValue);
                                                }
                                                else
                                                {
                                                    tmpl.PlaySlot[index] = 0;
                                                }
                                            }
                                            // Writes the entry back at PlayListNumber - 1 so the
                                            // filled slot array is kept with the list in the
                                            // channel's array.
                                            if (x == 0)
                                            {
                                                db.ChannelAPlayList[tmpl.PlayListNumber - 1] = tmpl;
                                            }
                                            else
                                            {
                                                db.ChannelBPlayList[tmpl.PlayListNumber - 1] = tmpl;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The object is returned even when no unit row matched. In that case UnitID still
            // holds the requested index, and every other unit property keeps its constructor
            // value.
            return db;
        }
    }

}
