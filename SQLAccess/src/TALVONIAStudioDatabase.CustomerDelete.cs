/*
 * Deletes and logs data for units in a SQL Server database through one shared command field and
 * one shared reader field of the partial class. Each step sets CommandText, clears and refills
 * Parameters, then either reads with ExecuteReader or hands the command to ENQ. Methods with a
 * connect flag call Connect first and Disconnect at the end when the flag is true; when it is
 * false, the caller must already have the connection open, as it must for
 * WriteActivityDatabaseManul and DeleteAllLoadsForTeLink. Readers are closed before the next
 * command is prepared, because the reader field is reused. FullDelete empties most tables while a
 * background thread shows progress, reading its messages from the shared evMsg field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Threading;
using BrinoFen;
namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        #region Connect functions

        /// <summary>
        /// Returns true only when Connect succeeds and the first Unit row found for the serial
        /// number equals SerialNo under string.Compare. It returns false when Connect fails or no
        /// row comes back, and it opens and closes its own connection on every path.
        /// </summary>
        public bool CheckIfCustomerRecordExists(string SerialNo)
        {
            try
            {
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // string.Compare is case-sensitive, so if the database matched the serial
                        // ignoring case, a stored "ab12" queried as "AB12" gives a nonzero result
                        // and the method returns false.
                        if (string.Compare(TALVONIAStudioDatabaseSqlDataReader.GetString(0), SerialNo) == 0)
                        {
                            // The reader is closed before Disconnect on this early return, as it
                            // is on the fall-through path below.
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            Disconnect();

                            return true;
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }

                // Reached both when no matching row was found and when Connect returned false.
                Disconnect();

                return false;
            }
            catch (Exception e)
            {
                // The full exception text goes to the "gen" log before the connection is dropped
                // and the same exception object is thrown again to the caller.
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Appends one Activity row for the unit like WriteActivityDatabase, but stamps it with the
        /// caller's date instead of the current time. It never connects or disconnects, so the
        /// caller must already have the connection open. If no Unit row has the serial number,
        /// nothing is inserted.
        /// </summary>
        public void WriteActivityDatabaseManul(string SerialNo, string ActivityType, int ActivityScheduleNo, string ActivityDescription, ref TALVONIAStudioGlobal Global, DateTime date)
        {
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID FROM Unit WHERE SerialNo = @SerialNo";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                // A one-element array serves as a scratch record; its fields are set directly on
                // the element, with no instance created.
                TALVONIAStudioGlobal.TALVONIAStudioActivity[] Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                TALVONIAStudioDatabaseSqlDataReader.Close();

                // Sorting descending puts the highest existing Number first, so only the first row
                // is read.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Number FROM Activity WHERE ActivityID = @ActivityID ORDER BY Number DESC";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    // The new entry takes the next number after the highest: with existing Numbers
                    // 1, 2 and 5, the first row is 5 and the new row gets 6.
                    Activity[0].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                else
                {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // A unit with no activity rows yet starts its numbering at 1.
                    Activity[0].Number = 1;
                }

                // The INSERT lists no column names, so the seven values must stay in the table's
                // column order.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Activity VALUES (@ActivityID, @Number, @DateTime, @Host, @Type, @ScheduleNo, @Description)";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", Activity[0].Number));
                Activity[0].DateTime = date;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", Activity[0].DateTime));
                // Records the name of the machine running this code as the host of the entry.
                Activity[0].Host = Dns.GetHostName();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Host", Activity[0].Host));
                Activity[0].Type = ActivityType;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Activity[0].Type));
                Activity[0].ScheduleNo = ActivityScheduleNo;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleNo", Activity[0].ScheduleNo));
                Activity[0].Description = ActivityDescription;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Description", Activity[0].Description));
                ENQ();
            }
            // Also covers the path where the Unit lookup found no row and its reader is still
            // open.
            TALVONIAStudioDatabaseSqlDataReader.Close();
        }

        /// <summary>
        /// Adds the next-numbered Activity row for a unit, stamped with the current local time,
        /// then optionally reloads activity into Global through ReadActivityDatabase. With connect
        /// true it opens and closes its own connection; with false it uses the caller's open
        /// connection and leaves it open. If Connect fails, nothing happens and no error is raised.
        /// </summary>
        public void WriteActivityDatabase(string SerialNo, string ActivityType, int ActivityScheduleNo, string ActivityDescription, ref TALVONIAStudioGlobal Global, bool ReadActivity, bool connect)
        {
            try
            {
                // With connect false, the short-circuit skips Connect; with it true, Connect must
                // succeed for any work to run.
                if (!connect || (connect && Connect()))
                {
                    // A reader left open on the shared field by an earlier call is closed first,
                    // so the connection is free for the lookup below.
                    if (TALVONIAStudioDatabaseSqlDataReader != null)
                    {
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID FROM Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        TALVONIAStudioGlobal.TALVONIAStudioActivity[] Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                        Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Number FROM Activity WHERE ActivityID = @ActivityID ORDER BY Number DESC";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            Activity[0].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0) + 1;
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        else
                        {
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            Activity[0].Number = 1;
                        }

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Activity VALUES (@ActivityID, @Number, @DateTime, @Host, @Type, @ScheduleNo, @Description)";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Activity[0].ActivityID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", Activity[0].Number));
                        // DateTime.Now is the local machine time, unlike the caller-supplied date
                        // used in WriteActivityDatabaseManul.
                        Activity[0].DateTime = DateTime.Now;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", Activity[0].DateTime));
                        Activity[0].Host = Dns.GetHostName();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Host", Activity[0].Host));
                        Activity[0].Type = ActivityType;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", Activity[0].Type));
                        Activity[0].ScheduleNo = ActivityScheduleNo;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleNo", Activity[0].ScheduleNo));
                        Activity[0].Description = ActivityDescription;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Description", Activity[0].Description));
                        ENQ();
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // The reload runs before Disconnect, so ReadActivityDatabase still has the
                    // open connection and sees the new row.
                    if (ReadActivity) ReadActivityDatabase(Global);


                    if (connect)
                    {
                        Disconnect();
                    }
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                // Only a connection this method opened is closed; a caller-owned connection stays
                // open for the caller to handle.
                if (connect)
                {
                    Disconnect();
                }
                throw e;
            }
        }

        /// <summary>
        /// Empties every table listed by INFORMATION_SCHEMA.TABLES except SYSTEM, Globals and
        /// ErrorLogging, while a background thread running runEV shows a progress window owned by
        /// main. evMsg carries the current step to that thread, and setting it to the empty string
        /// ends the window.
        /// </summary>
        public void FullDelete(Control main, bool connect)
        {
            try
            {
                if (!connect || (connect && Connect()))
                {
                    // evMsg is set non-empty before the thread starts, so runEV's polling loop
                    // does not end at once and close the window immediately.
                    evMsg = "Gathering Tables...";

                    Thread t = new Thread(new ParameterizedThreadStart(runEV));
                    // A background thread does not keep the process alive if the application exits
                    // while the window is up.
                    t.IsBackground = true;
                    t.Start(main);

                    // Table names are collected first and the reader closed, because each TRUNCATE
                    // below reuses the shared command while no reader is open.
                    List<string> Table = new List<string>();

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Table.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Application.DoEvents();

                    foreach (string s in Table)
                    {
                        // The comparison is exact and case-sensitive, so a table named "globals"
                        // would be truncated.
                        if (s != "SYSTEM" && s != "Globals" && s != "ErrorLogging")
                        {
                            evMsg = "Deleting " + s + " Table...";
                            // Brackets quote the name and any ] inside it is doubled, so a table
                            // named a]b becomes [a]]b].
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "TRUNCATE TABLE [" + s.Replace("]", "]]") + "]";
                            // Allows each TRUNCATE up to 600 seconds.
                            TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 600;
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            ENQ();
                        }
                    }

                    // Setting evMsg back to the empty string ends the loop in runEV, which then
                    // closes the progress window. Any path that leaves this method must clear it,
                    // or the window stays open.
                    evMsg = "";

                    if (connect)
                    {
                        Disconnect();
                    }
                }
            }
            catch (Exception e)
            {
                // Cleared first so the progress window closes even when a truncate fails.
                evMsg = "";
                InsertLog("gen", e.ToString());
                if (connect)
                {
                    Disconnect();
                }
                throw e;
            }
        }

        /// <summary>
        /// Runs on the thread FullDelete starts. It opens an EventViewer titled for the full
        /// delete, then copies evMsg into its status and pumps messages until evMsg becomes the
        /// empty string, and finally closes the window. Because it rereads evMsg on each pass,
        /// FullDelete's updates show up while the truncates run.
        /// </summary>
        private void runEV(object item)
        {
            // The owner control arrives as an object because ParameterizedThreadStart passes a
            // single object argument.
            CustomControls.EventViewer EV = new CustomControls.EventViewer("Database Full Delete", "Deleting Entire Database, please wait...", "", (Control)item);
            EV.Show();
            EV.Focus();
            Application.DoEvents();

            // The loop polls without waiting, pumping messages on each pass.
            while (evMsg != "")
            {
                EV.status = evMsg;
                Application.DoEvents();
            }

            EV.Close();
        }

        #region TeLink700 Support
        /// <summary>
        /// Deletes the load units of a unit and the load schedules they refer to
        /// </summary>
        /// <param name="SerialNo">SerialNo to delete</param>
        public void DeleteAllLoadsForTeLink(string SerialNo)
        {

            // The IDs must be read before the LoadUnit rows are deleted, since those rows are the
            // only link from the serial number to its load schedules.
            ArrayList loadScheduleID = new ArrayList();
            // Works on the caller's open connection; this method neither connects nor disconnects.
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadScheduleID FROM LoadUnit WHERE SerialNo = @SerialNo";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

            while (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                loadScheduleID.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(0));
            }

            TALVONIAStudioDatabaseSqlDataReader.Close();

            // Required to support TeLink700's delete
            if (loadScheduleID.Count > 0)
            {
                // The referencing LoadUnit rows go first, then the LoadSchedule rows they pointed
                // to.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadUnit Where SerialNo = @SerialNo";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                ENQ();

                for (int i = 0; i < loadScheduleID.Count; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadSchedule Where LoadScheduleId = @LoadScheduleId";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // ArrayList stores the IDs as objects, so each one is converted back to an
                    // int. If two load units shared a schedule, the second delete for that ID
                    // simply matches no row.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleId", Convert.ToInt32(loadScheduleID[i])));
                    ENQ();
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes a unit and the rows tied to it. It calls RemoveUnit, deletes the iStream, Proxy
        /// and GeneralNotes rows, and deletes TeLink data for analog units. It then deletes the
        /// Customer, Unit, Library, play schedule, play list, Notes and Activity rows found through
        /// the Unit row's IDs, and finally the unit's load units and connect-back units through
        /// DeleteRecord. The IDs it reads are written into the caller's Global, so Global changes
        /// even though the records are gone.
        /// </summary>
        public void DeleteCustomerDatabase(string SerialNo, ref TALVONIAStudioGlobal Global, bool connect)
        {
            try
            {
                if (!connect || (connect && Connect()))
                {
                    RemoveUnit(SerialNo, false);

                    // iStream and Proxy are deleted by Global.Unit.SerialNo rather than the
                    // SerialNo argument, so Global must already hold the unit being deleted for
                    // these rows to match.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iStream WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                    ENQ();

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Proxy WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                    ENQ();

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM GeneralNotes Where IDCode = @IDCode";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IDCode", SerialNo));
                    ENQ();

                    #region TeLink Analog

                    // Only units that logclass.IsUnitAnalog reports as analog have load and
                    // TeLink700 rows removed here; their load units are deleted through
                    // DeleteAllLoadsForTeLink before the TeLink700 row.
                    if (logclass.IsUnitAnalog(SerialNo))
                    {
                        DeleteAllLoadsForTeLink(SerialNo);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM TeLink700 Where UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SerialNo));
                        ENQ();
                    }

                    #endregion
                    // All seven IDs come from one Unit row and are copied into Global before the
                    // reader is closed, since the deletes below need the shared command free.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, CustomerID, LibraryID, PlayScheduleID, PlayListID, NotesID, ActivityID FROM Unit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Global.Unit.UnitID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.Customer.CustomerID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                        Global.Library[0].LibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                        // Channels A and B share one PlayScheduleID column, and likewise one
                        // PlayListID column below, so the same ID is deleted from both channel
                        // tables.
                        Global.ChannelAPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                        Global.ChannelBPlaySchedule[0].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                        Global.ChannelAPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                        Global.ChannelBPlayList[0].PlayListID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                        Global.Notes[0].NotesID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                        // Global.Activity is replaced with a new one-element array, dropping
                        // whatever activity list the caller held.
                        Global.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[1];
                        Global.Activity[0].ActivityID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(6);
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // If no Unit row matched, none of these deletes run, and the Customer and
                        // related rows stay.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Customer WHERE CustomerID = @CustomerID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", Global.Customer.CustomerID));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Unit WHERE UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.Unit.UnitID));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Library WHERE LibraryID = @LibraryID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", Global.Library[0].LibraryID));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlaySchedule WHERE PlayScheduleID = @PlayScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelAPlaySchedule[0].PlayScheduleID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlaySchedule WHERE PlayScheduleID = @PlayScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", Global.ChannelBPlaySchedule[0].PlayScheduleID));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));
                        ENQ();
                        // The numbered play list tables 1 to 4 are deleted by the same PlayListID
                        // as the base table.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList1 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList2 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList3 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelAPlayList4 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelAPlayList[0].PlayListID));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList1 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList2 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList3 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ChannelBPlayList4 WHERE PlayListID = @PlayListID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListID", Global.ChannelBPlayList[0].PlayListID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Notes WHERE NotesID = @NotesID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NotesID", Global.Notes[0].NotesID));
                        ENQ();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Activity WHERE ActivityID = @ActivityID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", Global.Activity[0].ActivityID));
                        ENQ();
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // COUNT always returns one row, so the branch below is always taken; a count
                    // of 0 gives an empty array and no deletions.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Count(LoadUnitID) FROM LoadUnit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // The count sizes the array that the next query fills: a count of 3 gives
                        // slots 0 to 2 for three LoadUnitIDs.
                        int[] LoadUnitIDs = new int[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID FROM LoadUnit WHERE SerialNo = @SerialNo";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        for (int i = 0; TALVONIAStudioDatabaseSqlDataReader.Read(); i++)
                        {
                            LoadUnitIDs[i] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                        // All IDs are read and the reader closed before any DeleteRecord call, so
                        // no reader is open on the connection while it runs.
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        for (int i = 0; i < LoadUnitIDs.Length; i++)
                        {
                            // Each load unit goes through DeleteRecord with the LoadUnit record
                            // type and false as its last argument, so how the row is removed
                            // depends on DeleteRecord.
                            DeleteRecord((object)LoadUnitIDs[i], (int)DatabaseRecordType.LoadUnit, false);
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // Connect-back units are counted, gathered and deleted the same way as the
                    // load units above.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Count(ConnectBackUnitID) FROM ConnectBackUnit WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        int[] CBUnitIDs = new int[TALVONIAStudioDatabaseSqlDataReader.GetInt32(0)];
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackUnitID FROM ConnectBackUnit WHERE SerialNo = @SerialNo";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        for (int i = 0; TALVONIAStudioDatabaseSqlDataReader.Read(); i++)
                        {
                            CBUnitIDs[i] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        for (int i = 0; i < CBUnitIDs.Length; i++)
                        {
                            DeleteRecord((object)CBUnitIDs[i], (int)DatabaseRecordType.ConnectBackUnit, false);
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // Only a connection opened here is closed; with connect false, the caller
                    // keeps it.
                    if (connect)
                    {
                        Disconnect();
                    }
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                if (connect)
                {
                    Disconnect();
                }
                throw e;
            }
        }
        #endregion
    }
}
