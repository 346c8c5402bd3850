/*
 * Removes stored load data from a SQL Server database, either for the unit and schedule held in a
 * global state object or across every load table at once. All statements go through one shared
 * command object and, for the single lookup, one shared reader, so each step resets the command
 * text and parameters before calling ENQ. Analog units take a short path of three deletes keyed by
 * schedule, while other units first read their linked IDs from LoadUnit and then delete from each
 * table by those IDs. Connection opening and closing is left to the caller unless asked for, and
 * any failure is logged, cleans up the connection it owns and is rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BrinoFen;
using System.Security.Cryptography;
using System.IO;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// DeleteAll chooses between wiping all load tables and removing one unit's rows; connect
        /// says whether this call opens and closes the connection itself or runs on one the caller
        /// already has open. If connect is true and Connect() returns false, nothing is deleted and
        /// no error is raised.
        /// </summary>
        public void DeleteLoadDatabase(bool DeleteAll, ref TALVONIAStudioGlobal Global, bool connect)
		{
            // Everything after this point, including the connect attempt, the lookup and each
            // delete, shares one handler, so a failure at any step stops the remaining deletes and
            // earlier ones stay done.
            try
			{
                // With connect false the short-circuit skips Connect() entirely, so the caller
                // must have opened the connection beforehand.
                if (!connect || Connect())
                {
                    if (!DeleteAll)
                    {
                        // Analog units store load rows under the schedule ID only, so this path
                        // relies on Global.Schedule.ScheduleID being set by the caller and never
                        // reads LoadUnit first.
                        if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                        {
                            // Only TeLink700 rows whose RecordType is 1 are removed; the bulk path
                            // further down uses the same filter.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM TeLink700 WHERE LoadScheduleID = @LoadScheduleID and RecordType = @RecordType";
                            // Parameters are cleared before each new statement because the command
                            // object is shared, and a leftover parameter from an earlier step
                            // would otherwise go out with the next query.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                            // The int 1 binds to the SqlParameter(string, object) overload; a
                            // literal 0 here would instead convert to SqlDbType and pick the type
                            // overload, leaving the value unset.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", 1));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadUnit WHERE LoadScheduleID = @LoadScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadSchedule WHERE LoadScheduleID = @LoadScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                            ENQ();

                            // This early return skips the shared disconnect at the end of the try
                            // block, so the connection must be closed here when this call opened
                            // it.
                            if (connect)
                            {
                                Disconnect();
                            }

                            return;
                        }

                        // The iStream and Proxy deletes use the schedule ID as passed in by the
                        // caller, before the LoadUnit lookup below can overwrite it. Parameters
                        // are added in a different order from the SQL text, which is fine because
                        // SqlClient binds them by name.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iStream WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                        Object strType = "LOAD";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", Global.Schedule.ScheduleID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", strType));
                        ENQ();

                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Proxy WHERE SerialNo = @SerialNo AND Type = @Type AND ScheduleID = @ScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                        strType = "LOAD";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", Global.Schedule.ScheduleID));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", strType));
                        ENQ();

                        // Fetches the IDs that link this serial number's LoadUnit row to its
                        // library, play schedule, play list and schedule rows; only the first
                        // matching row is used.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT LoadUnitID, CustomerID, LoadLibraryID, LoadPlayScheduleID, LoadPlayListID, LoadScheduleID FROM LoadUnit WHERE SerialNo = @SerialNo";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
                        // The result is stored in the shared reader field, which must be closed
                        // before any other command runs on the same connection.
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        // When the serial number has no LoadUnit row, none of the per-ID deletes
                        // run and only the iStream and Proxy rows removed above are gone.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            // These assignments write into the caller's Global object, so after
                            // the call it holds the IDs read from the database rather than the
                            // ones it came in with.
                            Global.Unit.UnitID                          = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            Global.Customer.CustomerID                  = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                            Global.Library[0].LibraryID                 = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                            // Column 3 fills both channel A and channel B play schedule IDs, and
                            // column 4 below fills both play list IDs, so both channels' tables
                            // are later deleted with the same ID.
                            Global.ChannelAPlaySchedule[0].PlayScheduleID    = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                            Global.ChannelBPlaySchedule[0].PlayScheduleID    = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                            Global.ChannelAPlayList[0].PlayListID            = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                            Global.ChannelBPlayList[0].PlayListID            = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                            // Overwriting ScheduleID means the LoadSchedule delete at the end of
                            // this block uses the schedule linked to the unit, which may differ
                            // from the one used for iStream and Proxy above.
                            Global.Schedule.ScheduleID                  = (int)TALVONIAStudioDatabaseSqlDataReader.GetInt32(5);
                            // The reader is closed before the first ENQ because an open reader on
                            // the connection would block the next command; the second Close after
                            // this block is harmless on an already closed reader.
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            // The LoadUnit row can be removed first because every ID needed for
                            // the remaining deletes was already copied into Global.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadUnit WHERE LoadUnitID = @LoadUnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadUnitID", Global.Unit.UnitID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadLibrary WHERE LoadLibraryID = @LoadLibraryID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadLibraryID", Global.Library[0].LibraryID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlaySchedule WHERE LoadPlayScheduleID = @LoadPlayScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelAPlaySchedule[0].PlayScheduleID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlaySchedule WHERE LoadPlayScheduleID = @LoadPlayScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", Global.ChannelBPlaySchedule[0].PlayScheduleID));
                            ENQ();

                            // The base play list table and its four numbered variants are each
                            // cleared with the same LoadPlayListID, first for channel A and then
                            // for channel B.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList1 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList2 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList3 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList4 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelAPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList1 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList2 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList3 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[0].PlayListID));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList4 WHERE LoadPlayListID = @LoadPlayListID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayListID", Global.ChannelBPlayList[0].PlayListID));
                            ENQ();

                            // Uses the schedule ID read from LoadUnit, not the caller's original
                            // value.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadSchedule WHERE LoadScheduleID = @LoadScheduleID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadScheduleID", Global.Schedule.ScheduleID));
                            ENQ();
                        }
                        // Reached whether or not a LoadUnit row was found, so the reader is always
                        // closed on this path before the connection is released.
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    else
                    {
                        // The bulk path shows a status form and passes each step a label, a step
                        // number and the total of 17 before running that step's delete.
                        StatusForm      status = new StatusForm();
                        status.Show();
                        status.setit("Deleting LoadUnit",1,17);
                        // Statements without a WHERE clause empty the whole table, so every unit's
                        // load rows are lost, not only those of Global.Unit.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadUnit";
                        ENQ();
                        status.setit("Deleting LoadLibrary", 2,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadLibrary";
                        ENQ();
                        status.setit("Deleting ChannelA Schedule", 3,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlaySchedule";
                        ENQ();
                        status.setit("Deleting ChannelB Schedule", 4,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlaySchedule";
                        ENQ();
                        status.setit("Deleting ChannelA Playlist", 5,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList";
                        ENQ();
                        status.setit("Deleting ChannelA Playlist", 6,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList1";
                        ENQ();
                        status.setit("Deleting ChannelA Playlist", 7,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList2";
                        ENQ();
                        status.setit("Deleting ChannelA Playlist", 8,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList3";
                        ENQ();
                        status.setit("Deleting ChannelA Playlist", 9,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelAPlayList4";
                        ENQ();
                        status.setit("Deleting ChannelB Playlist", 10,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList";
                        ENQ();
                        status.setit("Deleting ChannelB Playlist", 11,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList1";
                        ENQ();
                        status.setit("Deleting ChannelB Playlist", 12,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList2";
                        ENQ();
                        status.setit("Deleting ChannelB Playlist", 13,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList3";
                        ENQ();
                        status.setit("Deleting ChannelB Playlist", 14,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadChannelBPlayList4";
                        ENQ();
                        status.setit("Deleting LoadSchedule", 15,17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadSchedule";
                        ENQ();
                        status.setit("Deleting TELink 700 Loads", 16, 17);
                        // Unlike the tables above, TeLink700 is only filtered down to RecordType 1
                        // rows, so other record types remain.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM TeLink700 WHERE RecordType = @RecordType";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordType", 1));
                        ENQ();
                        status.setit("Deleting Stream Data", 17, 17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM iStream WHERE Type = @Type";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // Only iStream and Proxy rows with Type "LOAD" are removed; the same value
                        // is passed to both statements.
                        object strType = "LOAD";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", strType));
                        ENQ();
                        // Stream and proxy deletes both report step 17, so the counter stays at 17
                        // for the last two steps.
                        status.setit("Deleting Proxy Data", 17, 17);
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Proxy WHERE Type = @Type";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", strType));
                        ENQ();
                        // The status form is closed only after every delete succeeds.
                        status.Close();
                    }

                    // Disconnects only when this call opened the connection, so a caller passing
                    // connect false keeps its connection open for further work.
                    if (connect)
                    {
                        Disconnect();
                    }
                }
	        }
	        catch (Exception ex)
	        {
                // Logs the full exception text under "gen", releases a connection this call
                // opened, and then rethrows so the caller still sees the failure.
                InsertLog("gen", ex.ToString());
                if (connect)
                {
                    Disconnect();
                }
	            throw ex;
	        }
		}
	}
}
