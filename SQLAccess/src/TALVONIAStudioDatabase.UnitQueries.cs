/*
 * Reads and updates unit, customer, schedule, stream and firmware records in a SQL Server database
 * for this partial class. Nearly every method works on the shared command and reader fields: it
 * calls Connect, and only goes on if that returns true. It then sets CommandText and parameters,
 * reads or runs the statement through ENQ, closes the reader and calls Disconnect. Results go back
 * through caller-supplied lists or class lists such as AllSerialNumbers, AllIDNumbers and
 * DatabaseList, or as counts and strings. Most failures are logged through InsertLog under "gen",
 * and the method returns a neutral value. GetStreams alone opens its own SqlConnection.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Brings the iLinkUsers table up to the full column set. It first tries to create the
        /// table with every column, then adds each later column one at a time. This way both a new
        /// database and an older table end up with the same columns.
        /// </summary>
        private void InsertiLinkUserTable()
        {
            // Each statement has its own try block on purpose. If the table already exists, the
            // CREATE fails and is logged, and the ALTERs still run. If a column already exists,
            // only that ALTER fails and the rest continue.
            try
            {
                // On a fresh database this creates every column at once, so all the ALTERs below
                // fail and are only logged.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE iLinkUsers (" + "UserID varchar(32)," + "UserPW varchar(32)," + "UserType int," + "UnitID varchar(32)," + "NumberOfSchedules int," + "NumberOfPlaylists int," + "UserGroup varchar(32)," + "Dirty int," + "Message varchar(256)," + "NumberOfSchedulesB int," + "NumberOfPlaylistsB int," + "BAudioVolume int" + ")";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                // The ALTERs follow the same order as the CREATE column list. A table made by an
                // older schema gains whichever columns it lacks.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add NumberofSchedules int";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add NumberofPlaylists int";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add UserGroup varchar(32)";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add Dirty int";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add Message varchar(256)";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add NumberofSchedulesB int";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add NumberofPlaylistsB int";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
            try
            {
                // Adding a NOT NULL column with a DEFAULT makes SQL Server fill existing rows with
                // 0, so older rows get a value.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE iLinkUsers add BAudioVolume int NOT NULL DEFAULT(0)";
                ENQ();
            }
            catch (Exception err) { InsertLog("gen", err.ToString()); Console.WriteLine(err.Message); }
        }

        /// <summary>
        /// For one unit, looks at channel A and channel B in turn. If exactly one play-schedule
        /// entry points at another customer stream, it is changed to the requested stream. The
        /// method returns a message naming each change. It returns "" when nothing changed, when
        /// the firmware is below 7.21, or when Connect fails.
        /// </summary>
        public string CheckCustomerStreams(int streama, int streamb, string SN, string fw)
        {
            string ret = "";
            string table = "";
            int stream = -1;

            if (Connect())
            {
                int alen = 0;
                int blen = 0;
                int id = 0;
                byte pno;
                byte ptype;
                // These hold the PlayScheduleNumbers to rewrite for channel A and channel B. alen
                // and blen count how many are filled.
                int[] pslist = new int[100];
                int[] pslistb = new int[100];
                bool aDone = false;
                bool bDone = false;

                // Units whose firmware is below 7.21 are left alone. The invariant culture makes
                // "7.3" parse with a dot as the decimal point, so 7.3 goes on and 7.2 returns
                // early.
                if (Convert.ToDecimal(fw, CultureInfo.InvariantCulture) < 7.21M) { Disconnect(); return ret; }

                // Turns the 1-based stream numbers into schedule Type codes. Stream 1 becomes 100
                // and stream 3 becomes 102. Later code subtracts 100 to get an index into
                // GetStreams and 99 to get the number back for display.
                streama += 99;
                streamb += 99;

                try
                {
                    // The unit's PlayScheduleID links it to its channel schedule rows. If no row
                    // matches, id stays 0.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayScheduleID FROM Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SN));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        id = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                catch (Exception err) { InsertLog("gen", err.ToString()); logclass.FLELOG(SN, "CheckCustomerStream1:" + err.Message); return ret; }

                try
                {
                    // The first pass reads ChannelAPlaySchedule against streama and fills pslist
                    // and alen. The second pass reads ChannelBPlaySchedule against streamb and
                    // fills pslistb and blen.
                    for (int wh = 0; wh < 2; wh++)
                    {
                        int mcount = 0;
                        table = "ChannelAPlaySchedule";
                        stream = streama;
                        if (wh == 1) { table = "ChannelBPlaySchedule"; stream = streamb; }

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayScheduleNumber, Type FROM " + table + " WHERE PlayScheduleID = @PID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PID", id));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            pno = TALVONIAStudioDatabaseSqlDataReader.GetByte(0);
                            ptype = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);

                            // Counts entries whose Type is from 100 to 119. When a channel has a
                            // second such entry, it is marked done, and the update pass skips it.
                            if (ptype > 99 && ptype < 120)
                            {
                                mcount++;

                                if (mcount > 1)
                                {
                                    if (wh == 0) { aDone = true; }
                                    else { bDone = true; }
                                }
                            }

                            // A candidate for rewriting has a Type from 100 to 109 that differs
                            // from the requested stream. An entry already on the requested stream
                            // is not collected.
                            if (ptype >= 100 && ptype <= 109 && ptype != stream)
                            {
                                if (wh == 0)
                                {
                                    pslist[alen] = pno;
                                    alen++;
                                }
                                else
                                {
                                    pslistb[blen] = pno;
                                    blen++;
                                }
                            }
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                }
                catch (Exception err) { InsertLog("gen", err.ToString()); logclass.FLELOG(SN, "CheckCustomerStream2:" + err.Message); return ret; }

                // Names of the customer streams, indexed by channel number minus one. The second
                // element of each slot is used as the label in the message.
                string[][] streams = GetStreams(SN);
                for (int wh = 0; wh < 2; wh++)
                {
                    bool skip = false;
                    int len = -1;

                    // A channel that has more than one entry in the 100 to 119 range gets no
                    // update.
                    if ((wh == 0 & aDone) || (wh == 1 & bDone)) { skip = true; }
                    else
                    {
                        // A channel is rewritten only when it has exactly one candidate. With
                        // none, or with two or more, it is skipped and adds nothing to the
                        // message.
                        if (wh == 0 && alen == 1)
                        {
                            len = alen;
                            // With streama 102 (stream 3), the label comes from streams[2][1] and
                            // the message reads "Updated Channel A Stream To: 3 - " followed by
                            // that label.
                            string application = streams[(streama - 100)][1];
                            // A missing name, or one still holding the "Channel #" placeholder, is
                            // replaced by the bare stream number in the message.
                            if (application == null || application.Contains("Channel #")) { application = (streama - 99).ToString(); }
                            ret = "Updated Channel A Stream To: " + (streama - 99).ToString() + " - " + application;
                            stream = streama;
                            table = "ChannelAPlaySchedule";
                        }
                        else if (wh == 1 && blen == 1)
                        {
                            len = blen;
                            string application = streams[(streamb - 100)][1];
                            if (application == null || application.Contains("Channel #")) { application = (streamb - 99).ToString(); }
                            table = "ChannelBPlaySchedule";
                            stream = streamb;
                            ret += ", Updated Channel B Stream To: " + (streamb - 99).ToString() + " - " + application;
                            // When channel A had no candidate, ret starts with ", ". Substring(2,
                            // ...) drops those first two characters so the message starts with
                            // "Updated Channel B".
                            if (alen == 0) { ret = ret.Substring(2, ret.Length - 2); }
                        }
                        else
                        {
                            skip = true;
                        }
                    }

                    if (!skip)
                    {
                        try
                        {
                            // len is 1 here, so exactly one UPDATE runs. It sets that schedule
                            // number's Type to the requested code.
                            for (int i = 0; i < len; i++)
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE " + table + " SET Type = @Type Where PlayScheduleID = @PID and PlayScheduleNumber = @PSN";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                // Passing an Int16 makes the parameter a smallint. Codes such as
                                // 100 to 119 fit easily.
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Convert.ToInt16(stream)));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PSN", (wh == 0) ? pslist[i] : pslistb[i]));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PID", id));
                                ENQ();
                            }
                        }
                        catch (Exception err) { InsertLog("gen", err.ToString()); logclass.FLELOG(SN, "CheckCustomerStream3:" + err.Message); return ret; }
                    }
                }

                // Reached after both channels have been handled. The catch blocks above return at
                // once instead.
                Disconnect();
            }

            return ret;
        }

        /// <summary>
        /// Returns 20 two-string slots filled from the unit's CUSTOMER rows in iStream. Slot n-1
        /// holds the two comma-separated parts of the Stream text for channel n. Slots for channels
        /// with no row keep null in both elements.
        /// </summary>
        public string[][] GetStreams(string serial)
        {
            string[][] ret = new string[20][];

            for (int i = 0; i < 20; i++)
            {
                ret[i] = new string[2];
            }

            // Uses a separate connection built from TALVONIAStudioRegistry.MakeConnectionString
            // rather than the shared command. Because of this, CheckCustomerStreams can call it
            // while its own connection is open. The using blocks close the connection when done.
            using (var con = new SqlConnection())
            {
                con.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(null);
                con.Open();
                using (var cmd = new SqlCommand())
                {
                    cmd.Connection = con;
                    cmd.CommandTimeout = 300;
                    cmd.CommandText = "SELECT [Stream], [Channel] FROM [iStream] WHERE [SerialNo] = @serial AND [Type] = 'CUSTOMER'";

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqlParameter("@serial", serial));

                    try
                    {
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // A Stream value of "a,b" gives "a" for element 0 and "b" for
                                // element 1.
                                string[] vals = rdr.GetString(0).Split(',');
                                // The Channel value is 1-based. Channel 3 writes to ret[2], so
                                // only channels 1 to 20 fit the array.
                                ret[rdr.GetInt32(1) - 1][0] = vals[0];
                                ret[rdr.GetInt32(1) - 1][1] = vals[1];
                            }
                        }
                    }
                    catch (Exception err1) { InsertLog("gen", err1.ToString()); MessageBox.Show(err1.Message.ToString()); }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the firmware text onto the unit's Unit row. It returns true after the update
        /// runs, and false when Connect fails or an exception is logged.
        /// </summary>
        public bool UpdateCustomerRecordFirmware(string SerialNo, string Firmware)
        {
            try
            {
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET Firmware = @Firmware WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Firmware", Firmware));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    ENQ();
                    Disconnect();
                    return true;
                }
                else { return false; }
            }
            catch (Exception err)
            {
                InsertLog("gen", err.ToString());
                Disconnect();
                logclass.FLELOG(SerialNo, "FW # Change :" + err.Message);
            }

            return false;
        }

        /// <summary>
        /// Refills DatabaseList with the name in the first column of each row returned by
        /// sp_databases. That system procedure lists the databases on the server.
        /// </summary>
        public void GetDatabaseList()
        {
            try
            {
                if (Connect())
                {
                    DatabaseList.Clear();
                    // Only this method sets CommandType to StoredProcedure. The other methods here
                    // assign CommandText without setting CommandType.
                    TALVONIAStudioDatabaseSqlCommand.CommandType = CommandType.StoredProcedure;
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "sp_databases";
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        DatabaseList.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Disconnect();
                }
            }
            catch (Exception err)
            {
                InsertLog("gen", err.ToString());
                Disconnect();
                // The error is logged and the connection closed, then the exception is passed on
                // to the caller.
                throw err;
            }
        }

        /// <summary>
        /// Returns the Firmware text from the unit's Unit row. It returns "" when there is no row
        /// or when reading fails, for example when the column is NULL and GetString throws.
        /// </summary>
        public string GetCustomerFirmware(string SerialNo)
        {
            string fw = "";

            try
            {
                Connect();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Firmware FROM Unit WHERE SerialNo = @SerialNo";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    fw = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
                Disconnect();
            }
            catch (Exception err)
            {
                InsertLog("gen", err.ToString());
                Disconnect();
                logclass.FLELOG(SerialNo, "ReadCustomerFW:" + err.Message);
                fw = "";
            }

            // Callers such as FindAllGroups test fw.Length, so the result is never returned as
            // null.
            if (fw == null) fw = "";
            return fw;
        }

        /// <summary>
        /// Clears and fills six parallel lists, one entry per unit in the chosen unit table. L1
        /// holds the serial, L2 the customer, L3 the account number, L4 the group name and L5 the
        /// schedule status. L6 holds a telephone number, but only for search modes 5 to 7. It
        /// returns the number of units, or 0 after an error.
        /// </summary>
        public int getSearchNeeds(
            System.Collections.ArrayList L1,
            System.Collections.ArrayList L2,
            System.Collections.ArrayList L3,
            System.Collections.ArrayList L4,
            System.Collections.ArrayList L5,
            System.Collections.ArrayList L6,
            int target,
            int search_mode)
        {
            string database_view_name = string.Empty;
            L1.Clear();
            L2.Clear();
            L3.Clear();
            L4.Clear();
            L5.Clear();
            L6.Clear();

            //SET UP VIEWS, THIS MUST BE UPDATED IF THE DATABASE CHANGES OR NEW TABLES ARE ADDED.
            if (target == 4) database_view_name = "ConnectBack";
            if (target == 3) database_view_name = "Load";

            try
            {
                if (Connect())
                {
                    System.Collections.ArrayList CustomerIDs = new System.Collections.ArrayList();
                    System.Collections.ArrayList connectbackLoadScheduleIDlist = new System.Collections.ArrayList(); //for connect back
                    // Target 3 selects CustomerID, SerialNo and LoadScheduleID from LoadUnit.
                    // Target 4 uses ConnectBackUnit the same way. Any other target reads only
                    // CustomerID and SerialNo from Unit.
                    if ((database_view_name == ""))
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID, SerialNo FROM " + database_view_name + "Unit";
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID, SerialNo, " + database_view_name + "ScheduleID FROM " + database_view_name + "Unit";
                    }
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        CustomerIDs.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                        L1.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(1));
                        if (database_view_name != "")
                        {
                            connectbackLoadScheduleIDlist.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(2));
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // Runs one Customer lookup per unit, in unit order. When the CustomerID
                    // matches one Customer row, L2, L3 and L4 stay aligned with L1.
                    for (int wloop = 0; wloop < CustomerIDs.Count; wloop++)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Customer, GroupName, AccountNo FROM Customer WHERE CustomerID = @CustomerID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", CustomerIDs[wloop]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            L2.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                            L4.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(1));
                            L3.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(2));
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }

                    //Get the Status of the load... only applies to those units.
                    if (database_view_name != "")
                    {
                        for (int wloop = 0; wloop < CustomerIDs.Count; wloop++)
                        {
                            // Looks up the status in the schedule table that matches the view,
                            // using the ScheduleID read for this unit. For target 3 that is
                            // LoadSchedule keyed by LoadScheduleID.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Status FROM " + database_view_name + "Schedule WHERE " + database_view_name + "ScheduleID = @ScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", connectbackLoadScheduleIDlist[wloop]));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            int count = 0;
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // An empty status also appends "No Schedule Entry" to L3.
                                if (TALVONIAStudioDatabaseSqlDataReader.GetString(0) == "")
                                {
                                    L3.Add("No Schedule Entry");
                                }

                                string tmp_str = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                // Status "Done" on schedule 42 becomes "Done-#42". This keeps the
                                // schedule ID next to the status for later use.
                                tmp_str = tmp_str + "-#" + connectbackLoadScheduleIDlist[wloop];
                                L5.Add(tmp_str);
                                count++;
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            // When the unit's schedule row is missing, L5 gets the marker "DELETE"
                            // in its place.
                            if (count == 0)
                            {
                                L5.Add("DELETE");
                            }

                        }
                    }
                    else
                    {
                        // For the plain Unit table there is no schedule, so L5 gets one empty
                        // entry per unit. This keeps it the same length as L1.
                        for (int wloop = 0; wloop < CustomerIDs.Count; wloop++)
                        {
                            L5.Add("");
                        }
                    }


                    //Get the phone number of 700
                    if (search_mode == 5 || search_mode == 6 || search_mode == 7)
                    {
                        // L6 gets one entry per serial in L1. The entry stays "" unless a lookup
                        // fills it.
                        for (int wloop = 0; wloop < L1.Count; wloop++)
                        {
                            L6.Add("");
                            // The TeLink700 lookup is skipped only when the serial contains all of
                            // "M", "S" and "K". Every other serial is looked up.
                            if (!(L1[wloop].ToString().Contains("M") && L1[wloop].ToString().Contains("S")) || !L1[wloop].ToString().Contains("K"))
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT TelephoneNo FROM TeLink700 WHERE UnitID = @UnitID";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", L1[wloop]));
                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    // If several TeLink700 rows match, the last one read supplies
                                    // the number.
                                    L6[wloop] = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                }
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                            }
                        }
                    }

                    //DISCONNECT FROM DATABASE
                    Disconnect();
                }
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                return 0;
            }

            // L1.Count is also returned when Connect fails, and it is 0 then because L1 was
            // cleared at the start.
            return L1.Count;
        }

        /// <summary>
        /// Fills Serials and GroupNames in step from the Unit and Customer join. Units set for
        /// night answer get "-N" added to their serial. Each distinct non-empty group then becomes
        /// one Group with a type code taken from its first unit. The groups are delivered through
        /// Groups.Groups.
        /// </summary>
        public int FindAllGroups(TALVONIAStudioGroups Groups, List<string> Serials, List<string> GroupNames)
        {
            int success = 0;
            ArrayList CustomerIds = new ArrayList();
            ArrayList UniqueGroups = new ArrayList();
            ArrayList GroupCheck = new ArrayList();
            Serials.Clear();
            GroupNames.Clear();
            List<TALVONIAStudioGroups.Group> list = new List<TALVONIAStudioGroups.Group>();

            int tmp_customerID = 0;
            string tmp_customerSN = "";
            string tmp_customerGroupN = "";

            try
            {
                if (Connect())
                {
                    //Query the Unit table for the CustomerID column and save it to an array list
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Unit.CustomerID, Unit.SerialNo, Customer.GroupName FROM Unit, Customer ";
                    TALVONIAStudioDatabaseSqlCommand.CommandText += "WHERE Customer.CustomerID = Unit.CustomerID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // A row that fails to read is logged and shown as a warning, and the loop
                        // goes on to the next row.
                        try
                        {
                            tmp_customerID = 0;
                            tmp_customerSN = "";
                            tmp_customerID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            tmp_customerSN = TALVONIAStudioDatabaseSqlDataReader.GetString(1);

                            Serials.Add(tmp_customerSN);
                            CustomerIds.Add(tmp_customerID);
                            tmp_customerGroupN = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                            GroupNames.Add(tmp_customerGroupN);
                        }
                        catch (Exception oExp)
                        {
                            InsertLog("gen", oExp.ToString());
                            string mess = "Database error in the Unit Table was found!\r\n";
                            mess = mess + "Problem with either CustomerID#" + Convert.ToString(tmp_customerID) + " or Serial Number " + tmp_customerSN + "\r\n";
                            mess += "TALVONIA will try to continue on";
                            MessageBox.Show(mess, "Warning");
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // These are TeLink700 units with NightAnswerEnabled true and AnswerMode 3.
                    // Each match is marked in Serials so the group pass below can test for the
                    // "-N" ending.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, NightAnswerEnabled, AnswerMode FROM TeLink700 WHERE (NightAnswerEnabled = @NightAnswerEnabled) AND (AnswerMode = @AnswerMode)";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NightAnswerEnabled", (bool)true));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@AnswerMode", (int)3));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        tmp_customerSN = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        // IndexOf finds the first exact match only. "K1234" becomes "K1234-N", and
                        // a later duplicate of that serial stays unmarked.
                        int cidx = Serials.IndexOf(tmp_customerSN);
                        if (cidx != -1)
                        {
                            if (Serials[cidx].ToString().Equals(tmp_customerSN) == true)
                            {
                                Serials[cidx] = Serials[cidx].ToString() + "-N";
                                Console.WriteLine(Serials[cidx]);
                            }
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    string GN = "";
                    string SN = "";
                    // Only the first unit seen in each group decides the group's type. Later units
                    // in the same group are skipped by UniqueGroups.
                    for (int wloop = 0; wloop < GroupNames.Count; wloop++)
                    {
                        GN = GroupNames[wloop].ToString();
                        if (!UniqueGroups.Contains(GN) & GN.Length > 0)
                        {
                            SN = Serials[wloop].ToString();
                            string FW = GetCustomerFirmware(SN);

                            TALVONIAStudioGroups.Group tmp;

                            // A night-answer unit gives its group the type "N", whatever its
                            // firmware.
                            if (SN.EndsWith("-N"))
                            {
                                tmp = new TALVONIAStudioGroups.Group(GN, "N");
                            }
                            else
                            {
                                if (SN.StartsWith("K") || SN.StartsWith("M") || SN.StartsWith("S"))
                                {
                                    string tp = SN.Substring(0, 1);
                                    // Serials starting with K, M or S get a 6 or 7 suffix from
                                    // their firmware, so 6.5 gives "K6" and 7.21 gives "K7". Empty
                                    // firmware text counts as below 7.
                                    if (FW.Length == 0 || Convert.ToDecimal(FW, CultureInfo.InvariantCulture) < 7)
                                    {
                                        tp += "6";
                                    }
                                    else
                                    {
                                        tp += "7";
                                    }
                                    tmp = new TALVONIAStudioGroups.Group(GN, tp);
                                }
                                else
                                {
                                    // Any other serial uses its first character as the type.
                                    // "T100" gives "T".
                                    tmp = new TALVONIAStudioGroups.Group(GN, SN.Substring(0, 1));
                                }
                            }
                            list.Add(tmp);
                            UniqueGroups.Add(GN);
                        }
                    }
                    Disconnect();
                }
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                logclass.FLELOG("DATABASE", "Error in finding groups->" + oExp.Message);
                success = 0;
            }
            // Groups.Groups is set even after an error, and then it holds the groups built before
            // the failure.
            Groups.Groups = list.ToArray();
            // success is 0 on every path, so callers get the groups through Groups rather than
            // through this value.
            return success;
        }

        /// <summary>
        /// Refills AllIDNumbers with every CustomerID in the named group. It then adds to
        /// AllSerialNumbers the first serial of each of those customers that
        /// logclass.AllowSpecialUnits accepts. It returns how many serials were added.
        /// </summary>
        public int GetAllSerialNumbersInGroup(string group)
        {
            try
            {
                AllSerialNumbers.Clear();
                AllIDNumbers.Clear();

                //ESTABLISH CONNECTION WITH DATABASE
                if (Connect())
                {
                    string SN = "";
                    int LIDN = 0;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Customer WHERE GroupName = @GroupName";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GroupName", group));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        //SIMPLY ADD UNIT ID
                        LIDN = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        AllIDNumbers.Add(LIDN);
                    }

                    TALVONIAStudioDatabaseSqlDataReader.Close();


                    //Get the serial numbers from the ID Numbers

                    LIDN = 0;
                    while (LIDN < AllIDNumbers.Count)
                    {
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM Unit WHERE CustomerID = @CustomerID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Convert.ToInt32(AllIDNumbers[LIDN].ToString())));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        // Only the first Unit row per customer is read. Other units belonging to
                        // that customer are not added.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            SN = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                            if (logclass.AllowSpecialUnits(SN))
                            {
                                AllSerialNumbers.Add(SN);
                            }
                        }

                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        LIDN++;
                    }
                    Disconnect();
                }
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                // The error is logged and the connection closed, then the exception goes back to
                // the caller.
                throw oExp;
            }

            return AllSerialNumbers.Count;
        }

        /// <summary>
        /// Fills Unit and Host in step with the UnitID and HostID of each LoadSchedule row whose
        /// Status equals the given value. It returns the number of pairs. Both lists are cleared
        /// only after Connect succeeds.
        /// </summary>
        public int GetLoadType(System.Collections.ArrayList Unit, System.Collections.ArrayList Host, string Status)
        {
            string tmp;
            string tmp2;
            int count = 0;
            try
            {
                if (Connect())
                {
                    Unit.Clear();
                    Host.Clear();

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    // An equality test against a NULL Status is never true in SQL, so rows with no
                    // status are not returned.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, HostID FROM LoadSchedule WHERE Status = @Status";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Status));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        tmp = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        tmp2 = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                        count++;
                        Unit.Add(tmp);
                        Host.Add(tmp2);
                    }

                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Disconnect();
                }

                return count;
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Console.WriteLine(oExp.Message);
                return 0;
            }
        }

        /// <summary>
        /// Works like GetLoadType but keeps rows whose Status differs from the given value. Rows
        /// with a NULL Status are left out here as well, since != with NULL is not true in SQL.
        /// </summary>
        public int GetNotLoadType(System.Collections.ArrayList Unit, System.Collections.ArrayList Host, string Status)
        {
            string tmp;
            string tmp2;
            int count = 0;

            try
            {
                // The lists are cleared before connecting, so a failed Connect leaves them empty
                // and returns 0.
                Unit.Clear();
                Host.Clear();

                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, HostID FROM LoadSchedule WHERE Status != @Status";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", Status));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        tmp = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        tmp2 = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                        count++;
                        Unit.Add(tmp);
                        Host.Add(tmp2);
                    }

                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Disconnect();
                }

                return count;
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                Console.WriteLine(oExp.Message);
                return 0;
            }
        }

        /// <summary>
        /// Refills AllSerialNumbers from the unit table chosen by type. Serials that
        /// logclass.AllowSpecialUnits rejects are dropped. It returns how many serials were kept.
        /// </summary>
        public int GetAllSerialNumbers(int type)
        {
            string SN;
            int loop = 0;

            //DON'T FORGET TO GET RID OF ANY OLD IDS
            AllSerialNumbers.Clear();
            AllIDNumbers.Clear();

            //ESTABLISH CONNECTION WITH DATABASE
            if (Connect())
            {
                // Types 1 and 2 both read Unit, type 3 reads LoadUnit and type 4 reads
                // ConnectBackUnit. Each query is sorted by its ID column.
                if (type == 1 || type == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNO FROM Unit ORDER BY UnitID";
                if (type == 3) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID, SerialNO FROM LoadUnit ORDER BY LoadUnitID";
                if (type == 4) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackUnitID, SerialNO FROM ConnectBackUnit ORDER BY ConnectBackUnitID";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    try
                    {
                        if (type == 1 || type == 2)
                        {
                            SN = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        }
                        else
                        {
                            // Only the LoadUnit and ConnectBackUnit reads supply an ID. The ID is
                            // kept in AllIDNumbers under the same filter, so for types 3 and 4 the
                            // two lists stay the same length.
                            int LIDN = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            SN = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            if (logclass.AllowSpecialUnits(SN))
                            {
                                AllIDNumbers.Add(LIDN);
                            }
                        }
                        //SIMPLY ADD UNIT ID
                        // A filtered serial is not counted, so the count is AllSerialNumbers.Count.
                        if (logclass.AllowSpecialUnits(SN))
                        {
                            AllSerialNumbers.Add(SN);
                            loop++;
                        }
                    }
                    catch (Exception oExp) { InsertLog("gen", oExp.ToString()); Console.WriteLine(oExp.Message); }
                }

                TALVONIAStudioDatabaseSqlDataReader.Close();
                Disconnect();
            }

            return loop;
        }

        /// <summary>
        /// Returns 1 when iLinkFirmware has any row for the unit. It returns 0 when there is none,
        /// when Connect fails or after an error.
        /// </summary>
        public int GetFirmwareState(string SerialNo)
        {
            try
            {

                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Firmware FROM iLinkFirmware WHERE UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        Disconnect();
                        return 1;
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        Disconnect();
                        return 0;
                    }
                }
                Disconnect();
                return 0;
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                return 0;
            }
        }

        /// <summary>
        /// Replaces the unit's iLinkFirmware entry. A State of 0 only removes the entry, and any
        /// other State inserts a new row with the given firmware.
        /// </summary>
        public void FirmwareUpdate(string SerialNo, string Firmware, int State)
        {
            try
            {
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Deleting first means this method leaves at most one row per unit.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iLinkFirmware WHERE UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                    ENQ();

                    // After a zero State the unit has no row, so GetFirmwareState returns 0 for
                    // it.
                    if (State == 0)
                    {
                        Disconnect();
                        return;
                    }

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iLinkFirmware (UnitID, Firmware, State) VALUES (@UnitID, @Firmware, @State)";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Firmware", Firmware));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@State", State));
                    ENQ();

                    Disconnect();
                }
            }
            catch (Exception oExp)
            {
                InsertLog("gen", oExp.ToString());
                Disconnect();
                logclass.FLELOG("DATABASE", oExp.Message);
            }
        }

    }
}
