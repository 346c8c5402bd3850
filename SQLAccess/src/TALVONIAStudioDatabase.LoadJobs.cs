/*
 * Partial-class methods that pick a due load schedule, copy trigger-library and extended-firmware
 * rows between the database and a BrinoFen global object, purge finished loads and connect-back
 * records, and look up a unit's firmware or remote user. All of them share one SqlCommand field
 * and one SqlDataReader field of the class. Each query clears the parameters before adding its
 * own, and each reader is closed before the next ExecuteReader, since SqlClient allows only one
 * open reader per connection unless MARS is enabled. Methods that open a connection with Connect
 * call Disconnect before returning from a connected path and in their catch blocks.
 * WriteTriggerLibrary, ReadTriggerLibrary, WriteExtendedFW, ReadExtendedFW and
 * GetSerialNoViaCustomerID never connect, so their caller must already hold an open connection.
 * Writes are handed to ENQ once CommandText and parameters are set, and the trigger-library and
 * extended-firmware writers replace rows with a delete followed by inserts.
 */
namespace SQLAccess
{
    using System;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using BrinoFen;

    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Picks a due, Pending load schedule, returns an ID for it and writes the unit's serial
        /// number into SerialNo. It returns 0 when nothing qualifies. There are two routes. With
        /// allow_telink and a nonzero p1 or p2, it walks every due schedule looking for an analog
        /// unit whose Get700Priority result matches p2. Otherwise it takes the newest due schedule,
        /// marks it Active and expires older due schedules for the same serial number. The first
        /// route returns a LoadScheduleID and the second a LoadUnitID.
        /// </summary>
        public int SearchForValidLoadRecord(ref string SerialNo, int p2, int p1, bool allow_telink)
        {
            try
            {
                // When Connect fails, every query is skipped and the method returns 0.
                if (Connect() == true)
                {
                    // cpix2 holds the ID to return and stays 0 until a load unit row has been
                    // read.
                    int k, ch, cpix2 = 0;
                    // Collects due schedule IDs in query order, newest RunDate and RunTime first,
                    // so index 0 is always the most recent due schedule.
                    System.Collections.ArrayList Active = new System.Collections.ArrayList();
                    if (allow_telink == true)
                    {
                        logclass.FLELOGD("Searching for TeLink Load Records....");

                        // If p1 and p2 are both 0, or if this query finds no due schedule, control
                        // drops to the general query below instead.
                        if (p2 != 0 || p1 != 0)
                        {

                            // A schedule is due when both RunDate and RunTime are at or before the
                            // current local time; both columns are compared with the same
                            // DateTime.Now value.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadSchedule WHERE RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status ORDER BY RunDate DESC, RunTime DESC";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NowDateTime", System.DateTime.Now));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", "Pending"));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // DoEvents lets the Windows Forms message loop run while rows are
                                // read, so the UI keeps responding during long reads.
                                Application.DoEvents();
                                Active.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                            }
                            // The reader must be closed here, because the loop below runs new
                            // queries on the same command and connection.
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            string tmp2 = "Found " + System.Convert.ToString(Active.Count) + " Records...";
                            logclass.FLELOGD(tmp2);

                            if (Active.Count > 0)
                            {

                                for (k = 0; k < Active.Count; k++)
                                {
                                    // Only the first LoadUnit row of each schedule is read; any
                                    // further rows for the same schedule are ignored.
                                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID, SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LoadScheduleID", Active[k]));
                                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                    if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                                    {
                                        // In this route, the value returned is the schedule ID
                                        // from Active, not the LoadUnitID in column 0.
                                        cpix2 = (int)Active[k];
                                        SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                        TALVONIAStudioDatabaseSqlDataReader.Close();

                                        tmp2 = "#" + System.Convert.ToString(k) + " SN:" + SerialNo + " LoadID=" + System.Convert.ToString(cpix2);
                                        logclass.FLELOGD(tmp2);

                                        if (p1 == 0 && p2 == 0)
                                        {
                                            tmp2 = "Done with Load Check...";
                                            logclass.FLELOGD(tmp2);
                                            TALVONIAStudioDatabaseSqlDataReader.Close();
                                            Disconnect();
                                            return (cpix2);
                                        }
                                    }
                                    else
                                    {
                                        // A schedule with no LoadUnit row ends the whole search
                                        // with 0 instead of moving on to the next schedule.
                                        tmp2 = "All Done-5";
                                        logclass.FLELOGD(tmp2);
                                        tmp2 = "FINAL==>" + System.Convert.ToString(k) + " SN:" + SerialNo + " LoadID=" + System.Convert.ToString(cpix2);
                                        logclass.FLELOGD(tmp2);
                                        TALVONIAStudioDatabaseSqlDataReader.Close();
                                        Disconnect();
                                        return (0);
                                    }
                                    // Only analog units can be chosen here; for any other unit,
                                    // the loop moves on to the next schedule.
                                    if (logclass.IsUnitAnalog(SerialNo) == true)
                                    {
                                        // The result is compared with 2 when p2 is positive and
                                        // with 1 otherwise, so p2 selects the wanted priority. For
                                        // example, p2 = 1 with ch = 2 picks this schedule, while
                                        // p2 = 0 and p1 = 5 needs ch = 1.
                                        ch = Get700Priority(cpix2, 0, true, false);
                                        if (p2 > 0)
                                        {
                                            if (ch == 2)
                                            {
                                                // Before returning, the chosen ID is passed to
                                                // SetUnitStatus with "Active" and to Set700Priority;
                                                // the branch for ch == 1 below does the same.
                                                SetUnitStatus(cpix2, "Active", 3, -1);
                                                Set700Priority(cpix2, true);
                                                Disconnect();
                                                return (cpix2);
                                            }
                                        }
                                        else
                                        {
                                            if (ch == 1)
                                            {
                                                SetUnitStatus(cpix2, "Active", 3, -1);
                                                Set700Priority(cpix2, true);
                                                Disconnect();
                                                return (cpix2);
                                            }
                                        }
                                    }
                                }

                                // Reached when every due schedule was checked and none had an
                                // analog unit with the wanted priority.
                                tmp2 = "All Done-1??";
                                logclass.FLELOGD(tmp2);
                                Disconnect();
                                return (0);
                            }
                        }
                    }
                    // General route. Without allow_telink, only schedules whose UnitID starts with
                    // K, S or M are considered; with allow_telink, all due Pending schedules are.
                    if (allow_telink == false)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadSchedule WHERE RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status AND (UnitID LIKE @UnitID1 OR UnitID LIKE @UnitID2 OR UnitID LIKE @UnitID3) ORDER BY RunDate DESC, RunTime DESC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The trailing % makes each LIKE pattern a prefix match; for example,
                        // UnitID K12 matches @UnitID1.
                        string s1 = "K%";
                        string s2 = "S%";
                        string s3 = "M%";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NowDateTime", System.DateTime.Now));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", "Pending"));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnitID1", s1));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnitID2", s2));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnitID3", s3));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadSchedule WHERE RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status ORDER BY RunDate DESC, RunTime DESC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NowDateTime", System.DateTime.Now));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", "Pending"));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    }
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Application.DoEvents();
                        Active.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                    }

                    if (Active.Count > 0)
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        // Reads the serial number of the newest due schedule; it is read again
                        // further down, together with the LoadUnitID.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LoadScheduleID", Active[0]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // The newest due schedule is set to Active once ENQ runs this update,
                        // before its units are read. It therefore leaves the Pending set even if
                        // the later steps find no LoadUnit row.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadSchedule SET Status = @Status WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", "Active"));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LoadScheduleID", Active[0]));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID, SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LoadScheduleID", Active[0]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            cpix2 = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            // Counts every schedule that lists this serial number, so that lsis
                            // can be sized before their IDs are collected.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Count(LoadScheduleID) FROM LoadUnit WHERE SerialNo = @SerialNo";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", SerialNo));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                            {

                                int[] lsis = new int[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                                TALVONIAStudioDatabaseSqlDataReader.Close();

                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadUnit WHERE SerialNo = @SerialNo";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", SerialNo));
                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                                // z is the next free slot in lsis.
                                int z = 0;
                                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    Application.DoEvents();
                                    lsis[z] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                    z++;
                                }
                                TALVONIAStudioDatabaseSqlDataReader.Close();

                                // i starts at 1, so the schedule just activated is skipped. Every
                                // older due Pending schedule whose ID is also among this serial
                                // number's schedules is set to Expired. Example: Active = [42, 17,
                                // 9] and lsis = [17, 42] expires 17 only, and 9 stays Pending
                                // because it does not list this serial number.
                                for (int i = 1; i < Active.Count; i++)
                                {
                                    Application.DoEvents();
                                    for (int j = 0; j < lsis.Length; j++)
                                    {
                                        Application.DoEvents();
                                        if ((int)Active[i] == lsis[j])
                                        {
                                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadSchedule SET Status = @Status WHERE LoadScheduleID = @LoadScheduleID";
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", "Expired"));
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LoadScheduleID", Active[i]));
                                            ENQ();
                                        }
                                    }
                                }
                                Disconnect();
                                // Returns the LoadUnitID read from column 0, not the schedule ID.
                                return (cpix2);
                            }
                        }
                    }
                    // Reached when no schedule was due, when the chosen schedule has no LoadUnit
                    // row, or when the count query returned no row; the method then returns 0.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    
                }
                Disconnect();
                return (0);
            }
            catch (Exception e)
            {
                // Any failure is logged under "gen" and the connection is closed before the
                // exception is rethrown to the caller.
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Replaces the unit's stored trigger library of the given type with the entries in
        /// Global.TriggerLibrary. The delete matches only SerialNo and Type, so rows with any
        /// RecordID for that type are removed, while each new row carries recordid. It needs an
        /// open connection, because it does not call Connect, and it returns true on every path
        /// that does not throw.
        /// </summary>
        public bool WriteTriggerLibrary(BrinoFen.TALVONIAStudioGlobal Global, int type, int recordid)
        {
            bool result = true;

            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", type));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
            TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From TriggerLibrary Where SerialNo = @SerialNo AND Type = @Type";
            ENQ();

            int i;
            // Writes TRIGGER_FILES - 5 entries, indices 0 through TRIGGER_FILES - 6; the last five
            // entries of the array are not stored.
            for (i = 0; i < (BrinoFen.TALVONIAStudioGlobal.TRIGGER_FILES - 5); i++)
            {
                // The VALUES list is positional, so its order must match the table's column order;
                // ReadTriggerLibrary reads columns 0 to 7 from SELECT * in this same order.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO TriggerLibrary VALUES (@SerialNo, @Type, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @RecordID)";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", type));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileNumber", i));
                // Null or empty FileID, FileName and FilePath are replaced with "----" in Global
                // itself, not only in the parameter, so the caller's entries change too. Each null
                // check must come before its Length check, or Length would throw a
                // NullReferenceException.
                if (Global.TriggerLibrary[i].FileID == null) Global.TriggerLibrary[i].FileID = "----";
                if (Global.TriggerLibrary[i].FileID.Length == 0) Global.TriggerLibrary[i].FileID = "----";
                if (Global.TriggerLibrary[i].FileName == null) Global.TriggerLibrary[i].FileName = "----";
                if (Global.TriggerLibrary[i].FileName.Length == 0) Global.TriggerLibrary[i].FileName = "----";
                if (Global.TriggerLibrary[i].FilePath == null) Global.TriggerLibrary[i].FilePath = "----";
                if (Global.TriggerLibrary[i].FilePath.Length == 0) Global.TriggerLibrary[i].FilePath = "----";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileID", Global.TriggerLibrary[i].FileID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileName", Global.TriggerLibrary[i].FileName));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FilePath", Global.TriggerLibrary[i].FilePath));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileSize", Global.TriggerLibrary[i].FileSize));
                // ForceReload is stored as 1 or 0, and ReadTriggerLibrary turns it back into a
                // bool by comparing with 1.
                int f = 0;
                if (Global.TriggerLibrary[i].ForceReload) f = 1;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ForceReload", f));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecordID", recordid));
                ENQ();
            }

            return result;
        }

        /// <summary>
        /// Stores Global.Unit.FirmwareEX as the unit's single UnitExtended row, but only for iLink
        /// units whose Firmware is at least 7.23. It needs an open connection and returns true even
        /// when nothing is written.
        /// </summary>
        public bool WriteExtendedFW(BrinoFen.TALVONIAStudioGlobal Global)
        {
            if (logclass.IsUnitiLink(Global.Unit.SerialNo) == true)
            {
                string tmp1 = Global.Unit.Firmware;
                // Firmware is parsed as a decimal with the invariant culture, so a period is the
                // separator whatever the machine locale. "7.3" becomes 7.30 and passes, while
                // "7.2" fails. A string that is not a number throws FormatException here.
                if (Convert.ToDecimal(tmp1, CultureInfo.InvariantCulture) >= 7.23m)
                {
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
                    // Deleting first keeps a single UnitExtended row per serial number once the
                    // insert below runs.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UnitExtended Where SerialNo = @SerialNo";
                    ENQ();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UnitExtended VALUES (@SerialNo, @Version)";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Version", Global.Unit.FirmwareEX));
                    ENQ();
                }
            }
            return (true);
        }

        /// <summary>
        /// Performs the same write as WriteExtendedFW from plain strings, but opens and closes its
        /// own connection. It returns true only when the rows were written, and false when the unit
        /// is not iLink, the firmware is below 7.23 or Connect fails.
        /// </summary>
        public bool AltWriteExtendedFW(string serial, string firm, string firmEx)
        {
            if (logclass.IsUnitiLink(serial) == true)
            {
                string tmp1 = firm;
                if (Convert.ToDecimal(tmp1, CultureInfo.InvariantCulture) >= 7.23m)
                {
                    if (Connect() == true)
                    {
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", serial));
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From UnitExtended Where SerialNo = @SerialNo";
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UnitExtended VALUES (@SerialNo, @Version)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", serial));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Version", firmEx));
                        ENQ();
                        Disconnect();
                        return (true);
                    }
                }
            }
            return (false);
        }

        /// <summary>
        /// Loads Global.Unit.FirmwareEX from UnitExtended for iLink units at firmware 7.23 or
        /// later, and sets it to "----" for any other unit. It needs an open connection for the
        /// query and returns true on every path that does not throw.
        /// </summary>
        public bool ReadExtendedFW(BrinoFen.TALVONIAStudioGlobal Global)
        {
            bool result = false;
            if (logclass.IsUnitiLink(Global.Unit.SerialNo) == true)
            {
                string tmp1 = Global.Unit.Firmware;
                if (Convert.ToDecimal(tmp1, CultureInfo.InvariantCulture) >= 7.23m)
                {
                    result = true;
                }
            }

            if (result == false)
            {
                Global.Unit.FirmwareEX = "----";
                return (true);
            }

            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Version from UnitExtended Where SerialNo = @SerialNo";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            // A unit with no UnitExtended row keeps this "----" default.
            string version = "----";
            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                version = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
            }
            TALVONIAStudioDatabaseSqlDataReader.Close();
            // The stored version goes through StripNonAscii before it reaches Global.
            Global.Unit.FirmwareEX = logclass.StripNonAscii(version);

            return (true);
        }

        /// <summary>
        /// Fills Global.TriggerLibrary from the rows stored for a serial number, type and recordid.
        /// Every entry is reset to "----" and size 0 first, so slots without a row stay blank. It
        /// returns false when a row's FileNumber is TRIGGER_FILES or more, or when TRIGGER_FILES
        /// rows have been read, and reading stops there. It needs an open connection.
        /// </summary>
        public bool ReadTriggerLibrary(BrinoFen.TALVONIAStudioGlobal Global, int type, int recordid)
        {
            bool result = true;

            int x = 0;
            int i;
            for (i = 0; i < BrinoFen.TALVONIAStudioGlobal.TRIGGER_FILES; i++)
            {
                // Each slot's FileNumber is set to its own index, so a blank slot still reports
                // its position.
                Global.TriggerLibrary[i].FileNumber = Convert.ToInt16(i);
                Global.TriggerLibrary[i].FileID = "----";
                Global.TriggerLibrary[i].FileName = "----";
                Global.TriggerLibrary[i].FilePath = "----";
                Global.TriggerLibrary[i].FileSize = 0;
                Global.TriggerLibrary[i].ForceReload = false;
            }

            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from TriggerLibrary Where SerialNo = @SerialNo AND Type = @Type AND RecordID = @RecordID";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", Global.Unit.SerialNo));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", type));
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecordID", recordid));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            while (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                // Columns are read by position from SELECT *, in the same order as the INSERT in
                // WriteTriggerLibrary.
                string SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                int Type = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                int FileNumber = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                string FileID = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                string FileName = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                string FilePath = TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                Int64 FileSize = TALVONIAStudioDatabaseSqlDataReader.GetInt64(6);
                int ForceReload = TALVONIAStudioDatabaseSqlDataReader.GetInt32(7);

                // x counts the rows read, including the one that ends the loop.
                x++;
                // Rows are stored by their FileNumber, not by read order, so they may arrive in
                // any order.
                if (FileNumber < BrinoFen.TALVONIAStudioGlobal.TRIGGER_FILES)
                {
                    Global.TriggerLibrary[FileNumber].FileNumber = (short)FileNumber;
                    Global.TriggerLibrary[FileNumber].FileID = FileID;
                    Global.TriggerLibrary[FileNumber].FileName = FileName;
                    Global.TriggerLibrary[FileNumber].FilePath = FilePath;
                    Global.TriggerLibrary[FileNumber].FileSize = FileSize;
                    if (ForceReload == 1)
                        Global.TriggerLibrary[FileNumber].ForceReload = true;
                    else Global.TriggerLibrary[FileNumber].ForceReload = false;
                }
                else
                {
                    result = false;
                    break;
                }

                // The check runs after the row is stored. If TRIGGER_FILES were 20, the twentieth
                // row would be stored and the method would still return false. A library written
                // by WriteTriggerLibrary has TRIGGER_FILES - 5 rows per recordid and stays below
                // this limit.
                if (x >= BrinoFen.TALVONIAStudioGlobal.TRIGGER_FILES)
                {
                    result = false;
                    break;
                }
            }
            TALVONIAStudioDatabaseSqlDataReader.Close();

            return result;
        }

        /// <summary>
        /// Finds every load schedule with Status "Completed" and returns how many there are. Only
        /// when commit is true does it delete them, showing progress in a StatusForm; with commit
        /// false it only counts them and writes each ID to the console. Each schedule is removed
        /// through DeleteRecord, using its load unit's LoadUnitID and mode 3. On an error it logs,
        /// disconnects, shows the message and returns 0.
        /// </summary>
        public int DeleteCompleteLoads(bool commit)
        {
            int records = 0, i;
            string status, status2;
            int luid;
            string temp;
            int customerid = 0;
            BrinoFen.TALVONIAStudioGlobal Global = new BrinoFen.TALVONIAStudioGlobal();
            string msg;
            BrinoFen.StatusForm t = new BrinoFen.StatusForm();

            // luys holds the found schedule IDs in read order, and records is the number of slots
            // filled.
            int[] luys = new int[maxarray];

            try
            {
                if (Connect() == true)
                {
                    status = "Completed";
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID,Status FROM LoadSchedule WHERE Status = @Status";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", status));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        luid = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        status2 = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                        luys[records] = luid;

                        Console.WriteLine("LOADID=" + System.Convert.ToString(luid) + "   State=" + status2);
                        records++;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // The progress form is shown only when there is something to delete.
                    if (commit == true && records > 0)
                    {
                        t.Show();

                        for (i = 0; i < records; i++)
                        {
                            msg = "Deleting Loads";
                            t.setit(msg, (i + 1), records);
                            // The schedule's CustomerID leads to the unit's serial number through
                            // GetSerialNoViaCustomerID. A schedule with no LoadUnit row is skipped
                            // and left in place.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM LoadUnit WHERE LoadScheduleID = @id";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", luys[i]));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                            if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                            {
                                customerid = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                // The reader is closed here because GetSerialNoViaCustomerID and
                                // ExecuteScalar below reuse the same command.
                                TALVONIAStudioDatabaseSqlDataReader.Close();

                                temp = "";
                                temp = GetSerialNoViaCustomerID(customerid);
                                Console.Write("UnitID=" + System.Convert.ToString(customerid) + " SN=" + temp);

                                Global.Unit.SerialNo = temp;
                                Global.Schedule.ScheduleID = luys[i];
                                // Only this load goes, found by its own LoadUnitID.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID FROM LoadUnit WHERE LoadScheduleID = @id";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", luys[i]));
                                // ExecuteScalar returns the first column of the first row. A row
                                // exists here because the CustomerID query above found one for the
                                // same schedule.
                                Global.Unit.UnitID = (int)TALVONIAStudioDatabaseSqlCommand.ExecuteScalar();
                                DeleteRecord(Global.Unit.UnitID, 3, false);

                                Console.WriteLine("Delted!!!");
                            }
                            else
                            {
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                            }
                        }
                        t.Close();
                    }
                }
                Disconnect();
                return (records);
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            // Reached only after an exception, so a failed purge reports 0 records.
            return (0);
        }

        /// <summary>
        /// Returns the SerialNo of the first Unit row with this CustomerID, or null when there is
        /// none. It closes any open reader first and uses the caller's connection, so it can be
        /// called in the middle of another method's sequence of queries.
        /// </summary>
        public string GetSerialNoViaCustomerID(int CustomerID)
        {
            string SerialNo = null;
            CloseTheReader();

            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM Unit WHERE CustomerID = @CustomerID";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CustomerID", CustomerID));

            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
            }
            TALVONIAStudioDatabaseSqlDataReader.Close();

            return (SerialNo);
        }

        /// <summary>
        /// Counts connect-back units whose schedule has the status chosen by type, and with commit
        /// also deletes them. The result counts joined rows, one per ConnectBackUnit, not
        /// schedules. Each unit is removed through DeleteRecord with its ConnectBackUnitID and mode
        /// 4. Errors are logged and shown, and the method then returns 0.
        /// </summary>
        public int DeleteCompleteCallback(bool commit, byte type)
        {
            int records = 0, i;
            string status, status2;
            int cbid = 0;
            BrinoFen.TALVONIAStudioGlobal Global = new BrinoFen.TALVONIAStudioGlobal();
            string msg;
            BrinoFen.StatusForm t = new BrinoFen.StatusForm();
            List<int> list = new List<int>();

            try
            {
                if (Connect() == true)
                {
                    status = "";
                    // Types 1, 2 and 3 pick "Redundant Record", "Expired" and "Retries Expired";
                    // any other value, such as 0 or 9, falls through to "Completed".
                    switch (type)
                    {
                        case 1:
                            status = "Redundant Record";
                            break;
                        case 2:
                            status = "Expired";
                            break;
                        case 3:
                            status = "Retries Expired";
                            break;
                        default:
                            status = "Completed";
                            break;
                    }
                    // Column names without a table prefix, such as [Status] and
                    // [ConnectBackUnitID], must exist in only one of the two tables, or SQL Server
                    // rejects them as ambiguous.
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "SELECT [ConnectBackUnitID], [ConnectBackSchedule].[ConnectBackScheduleID], [Status] FROM [ConnectBackSchedule], [ConnectBackUnit] WHERE [Status] = @Status AND [ConnectBackUnit].[ConnectBackScheduleID] = [ConnectBackSchedule].[ConnectBackScheduleID]";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", status));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Unit IDs are collected first and deleted only after this reader is
                        // closed, since each delete needs the shared command while no reader is
                        // open.
                        list.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                        cbid = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                        status2 = TALVONIAStudioDatabaseSqlDataReader.GetString(2);

                        Console.WriteLine("CBID=" + System.Convert.ToString(cbid) + "   State=" + status2);
                        records++;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    if (commit == true)
                    {
                        // Unlike DeleteCompleteLoads, this method shows the progress form even
                        // when the list is empty.
                        t.Show();
                        i = 0;
                        foreach (int id in list)
                        {
                            // i is incremented before use, so the form shows positions 1 through
                            // records.
                            i++;
                            msg = "Deleting ConnectBacks";
                            if (commit == true) t.setit(msg, (i), records);
                            Console.Write("UnitID=" + System.Convert.ToString(id));

                            if (commit == true)
                            {
                                DeleteRecord(id, 4, false);
                                Console.WriteLine("Deleted!!!");
                            }
                        }
                        t.Close();
                    }
                }
                Disconnect();
                return (records);
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            return (0);
        }

        /// <summary>
        /// Returns the Firmware string stored for a serial number, or "0.00" when no row matches or
        /// Connect fails. When several Unit rows share the serial number, the last one read is
        /// returned, because the loop overwrites temp. Errors are logged, the connection is closed
        /// and the exception is rethrown.
        /// </summary>
        public string GetFwViaSerialNo(string sn)
        {
            string temp = "0.00";
            try
            {
                if (Connect() == true)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Firmware From Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerialNo", sn));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        temp = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Disconnect();
                }
                return (temp);
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Returns the UserID of the first iLinkUsers row whose UnitID equals the given serial
        /// number, or an empty string when none is found or Connect fails.
        /// </summary>
        public string FindRemoteUnitUser(string sn)
        {
            try
            {
                string re = "";
                if (Connect() == true)
                {
                    // Query errors are caught here and only reported on the console, so the method
                    // returns re instead of throwing; re stays empty unless the read succeeded
                    // before the error. The outer catch is left for Connect and Disconnect
                    // failures.
                    try
                    {
                        CloseTheReader();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UserID from iLinkUsers WHERE UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnitID", sn));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            re = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Error finding remote unit's user!");
                    }
                }
                Disconnect();
                return (re);
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }
    }
}
