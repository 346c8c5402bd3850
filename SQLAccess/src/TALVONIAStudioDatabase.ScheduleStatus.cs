/*
 * Resets, assigns and reads schedule rows and related priority and default-settings rows in the
 * studio database. Every method shares one command object and one data reader held as fields, so
 * each step sets CommandText, clears and refills Parameters, and closes the reader before the next
 * command runs. Writes go through ENQ, which logs and retries a non-query on that shared command.
 * Most public methods open with Connect and close with Disconnect; SetUnitStatus instead expects
 * the caller to have the connection open already, and Get700Priority does so when its connect flag
 * is false. Network-unit schedules move from Pending to Net Assigned in AssignNETTelink, then to
 * Active in SearchForNETTelink.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Text;
using BrinoFen;
using iScent2;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Runs ScheduleCleanup on both tables and returns the combined number of rows moved back
        /// to Pending; for example 2 connect-back rows and 3 play rows give 5 and a popup reading
        /// "Restored 5 Records back to Pending".
        /// </summary>
        public int CleanSchedules()
        {
            Notify notify = new Notify();
            string msg;
            int total = 0;
            int total1 = 0;
            int total2 = 0;

            // Each call opens and closes its own connection, so the two cleanups run one after the
            // other, not inside one transaction.
            total1 = ScheduleCleanup(0);		// Connectback
            total2 = ScheduleCleanup(1);		// Play schedules
            total = total1 + total2;
            // The popup appears only when at least one row was restored; when both counts are 0
            // nothing is shown and 0 is returned.
            if (total1 > 0 || total2 > 0)
            {
                msg = "Restored " + Convert.ToString(total) + " Records back to Pending";
                notify.msg = msg;
                notify.Show();
            }
            return total;
        }

        /// <summary>
        /// Finds rows left in the Active state and sets each one back to Pending, returning how
        /// many IDs it read; any table value other than 0 selects LoadSchedule. Errors are logged
        /// under "gen", the connection is closed and the exception is thrown again.
        /// </summary>
        public int ScheduleCleanup(int table)
        {
            // if table is 0 clean up Connectback, otherwise clean up play schedules

            string finalstatus;
            int totalrecords = 0;
            int records = 0;

            try
            {
                // If Connect fails, no query runs and totalrecords is still 0, so the method
                // returns 0 after Disconnect.
                if (Connect() == true)
                {
                    if (table == 0)
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT(ConnectBackScheduleID) FROM ConnectBackSchedule";
                    else
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT(LoadScheduleID) FROM LoadSchedule";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                    {
                        // The total row count of the table, whatever the status, is used only to
                        // size the ID array and to leave early when the table is empty.
                        records = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        if (records == 0)
                        {
                            Disconnect();
                            return 0;
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();	// Note: Must close before the next read.

                    finalstatus = "Active";

                    int i;
                    // The array holds one slot per row in the table, and the Active rows read next
                    // are a subset of that count.
                    int[] IDs = new int[records];

                    // In Progress (Active) states are possibles if the server crashed mid-play.
                    if (table == 0)
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT ConnectBackScheduleID FROM ConnectBackSchedule WHERE Status = @Status";
                    else
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadScheduleID FROM LoadSchedule WHERE Status = @Status";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", finalstatus));


                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    i = 0;
                    // Application.DoEvents lets the Windows Forms message loop run while rows are
                    // read, so the UI keeps responding during long scans.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        IDs[i] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        totalrecords++;
                        // totalrecords is raised before this check and i after it, so reading
                        // stops once 1025 rows have been taken, and that many IDs are reset in
                        // this call.
                        if (totalrecords > 1024)
                            break;
                        i++;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();	// Note: Must close before the next read.
                    if (totalrecords == 0)
                    {
                        Disconnect();
                        return 0;
                    }

                    // One UPDATE is issued per ID through ENQ, so a failure on one row is logged
                    // and retried there and does not stop the rows after it.
                    if (table == 0)
                    {
                        for (i = 0; i < totalrecords; i++)
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE ConnectBackSchedule SET Status='Pending' WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            records = IDs[i];
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID", records));
                            ENQ();
                        }
                    }
                    else
                    {
                        for (i = 0; i < totalrecords; i++)
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE LoadSchedule SET Status='Pending' WHERE LoadScheduleID = @LoadScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            records = IDs[i];
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", records));
                            ENQ();
                        }
                    }
                }
                Disconnect();
                return totalrecords;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Runs the command currently set up in the shared command object as a non-query, so
        /// callers must set CommandText and Parameters first. Errors from the command are caught
        /// here and never reach the caller.
        /// </summary>
        private void ENQ()
        {
            int tries;

            // Up to 10 attempts are made, 100 ms apart. After the last failure the error is only
            // logged and is not thrown; enqFailed is set, which only SaveUnit reads.
            tries = 10;

            while (true)
            {
                try
                {
                    // The SQL text is logged before every attempt, so a retried command shows up
                    // in the log once per try.
                    BrinoFen.logclass.FLELOG("DATABASE", TALVONIAStudioDatabaseSqlCommand.CommandText);
                    TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
                }
                catch (Exception er)
                {
                    BrinoFen.logclass.FLELOG("DATABASE", er.Message); ;

                    // While the updating field is true the first failure ends the loop at once
                    // with no retry.
                    if (updating == true)
                    {
                        enqFailed = true;
                        break;
                    }
                    tries--;
                    if (tries > 0)
                    {
                        System.Threading.Thread.Sleep(100);
                        // The message is matched in lower case; when the connection has dropped,
                        // Connect is called before the next try so the retry can succeed.
                        if (er.Message.ToLower().Contains("requires an active and open connection") == true)
                        {
                            Connect();
                        }
                        continue;
                    }
                    // Reached only when the retry count runs out; the loop then leaves through the
                    // break below.
                    enqFailed = true;
                }
                break;
            }
        }

        /// <summary>
        /// Returns true if any LoadSchedule row is Pending and due now for a UnitID that starts
        /// with 8, 7, 5 or 9. Errors are logged, the connection closed and the exception thrown
        /// again.
        /// </summary>
        public bool PendingTeLinks()
        {
            try
            {
                bool active = false;

                if (Connect() == true)
                {
                    string unitid = "8%"; // TeLink old.
                    string status = "Pending";
                    int loops = 4;
                    // Each of the four passes runs the same query with a different LIKE prefix
                    // chosen by the index; active stays true once any pass finds a row.
                    for (int i = 0; i < loops; i++)
                    {
                        // RunDate and RunTime are both compared with the same current DateTime
                        // value.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadScheduleID From LoadSchedule WHERE UnitID Like @UnitID AND RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        if (i == 0)
                            unitid = "8%";
                        if (i == 1)
                            unitid = "7%";
                        if (i == 2)
                            unitid = "5%";
                        if (i == 3)
                            unitid = "9%";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unitid));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", status));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDateTime", DateTime.Now));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        // Only whether a first row exists matters; the IDs themselves are not
                        // read.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            active = true;
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                }
                Disconnect();
                return active;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// With usepriority true it returns the LoadPriority stored for LoadID, or 0 if there is no
        /// row; otherwise it returns how many TeLink700 rows have a LoadPriority equal to priority.
        /// With connect false it uses the connection already open and never calls Disconnect.
        /// </summary>
        public int Get700Priority(int LoadID, int priority, bool usepriority, bool connect)
        {
            try
            {
                int count = 0;

                // When connect is false Connect is not called and the query runs on whatever
                // connection the caller holds.
                if (connect == false || (connect == true && Connect() == true))
                {
                    // The raw stored value is returned, so for an activated load with priority 3
                    // it yields 259, not 3.
                    if (usepriority == true)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadPriority From TeLink700 where LoadScheduleID=@LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", LoadID));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            count = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        if (connect == true)
                        {
                            Disconnect();
                        }
                        return count;
                    }

                    // Matches the whole stored value, so a row that has been activated with
                    // priority 3 (stored as 259) is not counted when priority is 3.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT COUNT(*) From TeLink700 where LoadPriority=@LoadPriority";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPriority", priority));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                    {
                        count = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    if (connect == true)
                    {
                        Disconnect();
                    }
                    return count;
                }
                else
                {
                    // Reached only when connect is true and Connect failed; 0 is returned.
                    if (connect == true)
                        Disconnect();
                    return count;
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                if (connect == true)
                    Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Reads the stored LoadPriority for LoadID and writes it back with the active bit set or
        /// cleared; nothing is written if there is no row. This method has no catch block, so a
        /// database error propagates straight to the caller.
        /// </summary>
        public void Set700Priority(int LoadID, bool activate)
        {
            // Bit 8 marks the load as active; the low 4 bits hold the priority.
            bool connected = false;

            if (Connect() == true)
            {
                connected = true;
                TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadPriority FROM TeLink700 WHERE LoadScheduleID=@LoadScheduleID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", LoadID));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                {
                    int loadpriority = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    // Example: a stored 3 becomes 3 | 256 = 259 when activated, and 259 & 15 = 3
                    // when deactivated; masking with 15 also clears every bit above the lowest
                    // four.
                    if (activate == true)
                        loadpriority = loadpriority | 256;
                    else
                        loadpriority = loadpriority & 15;
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE TeLink700 SET LoadPriority = @LoadPriority WHERE LoadScheduleID=@LoadScheduleID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", LoadID));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPriority", loadpriority));
                    ENQ();
                }
                else
                    TALVONIAStudioDatabaseSqlDataReader.Close();
            }
            // Disconnect is called only when Connect succeeded.
            if (connected == true)
                Disconnect();
        }

        /// <summary>
        /// Updates one schedule row's status through ENQ on the connection that is already open;
        /// this method neither connects nor disconnects.
        /// </summary>
        public void SetUnitStatus(int LoadID, string status, int type, int attemps)
        {
            // Type 4 writes to ConnectBackSchedule and also stores the attempt count; any other
            // type writes LoadSchedule and ignores attemps.
            if (type == 4)
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE ConnectBackSchedule SET Status = @Status, Attempts = @Attempts WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", status));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Attempts", attemps));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID", LoadID));
                ENQ();
            }
            else
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE LoadSchedule SET Status = @Status WHERE LoadScheduleID = @LoadScheduleID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", status));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", LoadID));
                ENQ();
            }
        }

        /// <summary>
        /// Claims the newest due Pending play schedule for the unit with this MAC by setting it to
        /// Net Assigned with HostID = mac, so SearchForNETTelink can later find it by the same MAC.
        /// Returns 0 when it completes; errors are logged, the connection closed and the exception
        /// thrown again.
        /// </summary>
        public int AssignNETTelink(string mac)
        {
            // DNA handler give me the MAC-ID of the incoming telink, this is backed up by the schedule stamp.
            try
            {
                if (Connect() == true)
                {
                    string SerialNo;

                    ArrayList schedules = new ArrayList();

                    // Look for a pending schedule.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadScheduleID FROM LoadSchedule WHERE RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status ORDER BY RunDate DESC, RunTime DESC";
                    // Rows are ordered newest first, so schedules[0] is the most recent due
                    // Pending schedule.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDateTime", DateTime.Now));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Pending"));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        schedules.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                    }

                    // Only the first ID is claimed; any other due Pending rows stay Pending.
                    if (schedules.Count > 0)
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // Get the TeLink SN for info.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The serial number is read into a local only for information and is not
                        // used in the update below.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[0]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // Set the schedule to NetAssigned with the HostID. Keeps other TeLinks from getting this schedule.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE LoadSchedule SET Status = @Status, HostID = @HostID WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Net Assigned"));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@HostID", mac));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[0]));
                        ENQ();
                    }
                    // When no schedule was found the reader from the scan is still open and is
                    // closed here; when one was found it was already closed, and a second Close
                    // has no effect.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                Disconnect();
                // The return value is 0 whether or not a schedule was assigned, so callers cannot
                // tell the two apart from it.
                return 0;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Takes the newest due Net Assigned schedule whose HostID equals mac, sets it to Active,
        /// and expires other schedules from the same list whose unit shares its serial number.
        /// Returns that schedule's LoadUnitID and passes the serial number back through SerialNo,
        /// or returns 0 when nothing matches.
        /// </summary>
        public int SearchForNETTelink(ref string SerialNo, string mac)
        {
            try
            {
                if (Connect() == true)
                {
                    int id = 0;
                    ArrayList schedules = new ArrayList();

                    // Look for a pending schedule.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadScheduleID FROM LoadSchedule WHERE RunDate <= @NowDateTime AND RunTime <= @NowDateTime AND Status = @Status AND HostID = @HostID ORDER BY RunDate DESC, RunTime DESC";
                    // Same filter as AssignNETTelink but on the Net Assigned status and this MAC,
                    // newest first, so it finds the row that method claimed.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NowDateTime", DateTime.Now));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Net Assigned"));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@HostID", mac));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        schedules.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
                    }

                    // Only schedules[0] becomes the primary schedule; the rest of the list is used
                    // only for the expiry pass further down.
                    if (schedules.Count > 0)
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // Get the TeLink SN for info.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[0]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            // SerialNo is written through the ref parameter here and written again
                            // from the second LoadUnit read below.
                            SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // Set the schedules now to active.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE LoadSchedule SET Status = @Status WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Active"));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[0]));
                        // The primary schedule is set to Active before the duplicates are expired.
                        ENQ();

                        // Get the data from the primary schedule. There will be others with the same TeLink SN. We will need to get some data to invalidate them.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadUnitID, SerialNo FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[0]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                        {
                            // id is the LoadUnitID of the primary schedule, and it is the value
                            // the method returns.
                            id = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            // The count sizes the array filled by the next query, which reads the
                            // same rows by serial number.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT Count(LoadScheduleID) FROM LoadUnit WHERE SerialNo = @SerialNo";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                            {
                                // The array length comes from the COUNT result, and the loop below
                                // fills it with the schedule ID of every LoadUnit row carrying
                                // this serial number.
                                int[] ids = new int[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                                TALVONIAStudioDatabaseSqlCommand.CommandText = @"SELECT LoadScheduleID FROM LoadUnit WHERE SerialNo = @SerialNo";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                int i = 0;
                                while (TALVONIAStudioDatabaseSqlDataReader.Read() == true)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    ids[i++] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                }
                                TALVONIAStudioDatabaseSqlDataReader.Close();

                                // Now remove any schedule that also matches the SN so the TeLink doesn't play it over our new schedule.
                                for (int j = 1; j < schedules.Count; j++)
                                {
                                    // j starts at 1, so the primary schedule is never expired;
                                    // only other Net Assigned schedules for this MAC that also
                                    // appear in ids are. Example: schedules [42, 37, 30] and ids
                                    // [42, 30, 15] set only 30 to Expired.
                                    System.Windows.Forms.Application.DoEvents();
                                    for (i = 0; i < ids.Length; i++)
                                    {
                                        System.Windows.Forms.Application.DoEvents();
                                        if ((int)schedules[j] == ids[i])
                                        {
                                            TALVONIAStudioDatabaseSqlCommand.CommandText = @"UPDATE LoadSchedule SET Status = @Status WHERE LoadScheduleID = @LoadScheduleID";
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Expired"));
                                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", schedules[j]));
                                            ENQ();
                                        }
                                    }
                                }
                                Disconnect();
                                // Returns from inside the nested checks only after the expiry pass
                                // has run; if any of the LoadUnit reads finds no row, control
                                // falls through to return 0.
                                return id;
                            }
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
            // Reached when Connect failed, no Net Assigned schedule matched, or a LoadUnit lookup
            // returned no row; 0 is returned in each case.
            Disconnect();
            return 0;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }
        /// <summary>
        /// Loads the schedule defaults saved for user, falls back to FactoryDefault() when the user
        /// has no row, and returns null on any error without logging it.
        /// </summary>
        public WebPlayScheduleDefaults GetWebSchDefaults(string user)
        {
            // If Connect fails, this freshly constructed object is returned as it is, without
            // factory defaults applied.
            WebPlayScheduleDefaults defaults = new WebPlayScheduleDefaults();

            try
            {
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [DayOfWeek], [DayOfMonth], [TimeDiff], [DiffType], [StartHours], [StartMinutes], [StopHours], [StopMinutes], [Repeat], [RepeatCount], [Interval] FROM [WebSchDefaults] WHERE [User] = @User";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@User", user));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    int read = 0;
                    // If several rows match the user, each one overwrites the fields and the last
                    // row read wins.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // The typed getters need the column types to match exactly (tinyint for
                        // GetByte, smallint for GetInt16, bit for GetBoolean); a mismatch throws
                        // InvalidCastException, which sends the method to the catch and a null
                        // result.
                        defaults.DayOfWeek = TALVONIAStudioDatabaseSqlDataReader.GetByte(0);
                        defaults.DayOfMonth = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                        defaults.TimeDiff = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                        defaults.DiffType = TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                        defaults.StartHours = TALVONIAStudioDatabaseSqlDataReader.GetInt16(4);
                        defaults.StartMinutes = TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                        defaults.StopHours = TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                        defaults.StopMinutes = TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                        defaults.Repeat = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(8);
                        defaults.RepeatCount = TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                        defaults.Interval = TALVONIAStudioDatabaseSqlDataReader.GetInt32(10);
                        read = 1;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // read stays 0 only when no row matched, so factory values are used just for
                    // users who have never saved defaults.
                    if (read == 0)
                        defaults = defaults.FactoryDefault();
                    Disconnect();
                }
                return defaults;
            }
            catch
            {
                // Any exception, including a failed Disconnect inside the try, ends here and
                // returns null.
                Disconnect();
                return null;
            }

        }

        /// <summary>
        /// Inserts or updates the single defaults row for user and returns true once the write has
        /// been issued, false if Connect fails or an exception is thrown.
        /// </summary>
        public bool SaveWebSchDefaults(string user, WebPlayScheduleDefaults defaults)
        {
            try
            {
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT(*) FROM [WebSchDefaults] WHERE [User] = @User";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@User", user));
                    // count starts at -1, so only a COUNT result of exactly 0 selects the INSERT;
                    // any other value, including a read that returns no row, selects the UPDATE.
                    int count = -1;
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        count = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    if (count == 0)
                    {
                        // VALUES lists no column names, so the parameters must follow the table's
                        // column order, with User first.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO WebSchDefaults VALUES (@User, @DayOfWeek, @DayOfMonth, @TimeDiff, @DiffType, @StartHours, @StartMinutes, @StopHours, @StopMinutes, @Repeat, @RepeatCount, @Interval)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE [WebSchDefaults] SET [DayOfWeek] = @DayOfWeek, [DayOfMonth] = @DayOfMonth, [TimeDiff] = @TimeDiff, [DiffType] = @DiffType, [StartHours] = @StartHours, [StartMinutes] = @StartMinutes, [StopHours] = @StopHours, [StopMinutes] = @StopMinutes, [Repeat] = @Repeat, [RepeatCount] = @RepeatCount, [Interval] = @Interval WHERE [User] = @User";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    }
                    // Both statements use the same parameter names, so one set of parameters added
                    // after the text is chosen serves either one.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@User", user));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfWeek", defaults.DayOfWeek));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DayOfMonth", defaults.DayOfMonth));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TimeDiff", defaults.TimeDiff));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DiffType", defaults.DiffType));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartHours", defaults.StartHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StartMinutes", defaults.StartMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopHours", defaults.StopHours));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@StopMinutes", defaults.StopMinutes));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Repeat", defaults.Repeat));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RepeatCount", defaults.RepeatCount));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Interval", defaults.Interval));
                    // ENQ handles failures itself and does not throw for them, so the true
                    // returned next means the command was issued, not that it succeeded.
                    ENQ();
                    Disconnect();
                    return true;
                }
                else
                {
                    // Disconnect is called even though Connect did not succeed.
                    Disconnect();
                    return false;
                }
            }
            catch
            {
                Disconnect();
                return false;
            }
        }

    }
}
