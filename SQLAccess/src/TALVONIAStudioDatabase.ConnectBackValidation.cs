/*
 * Looks up unit firmware file names and checks connect-back library data, using one shared SQL
 * command and data reader that every method here reuses. WhatIsFirmwareFile opens its own
 * connection, reads one column for a serial number, and returns an empty string if it cannot.
 * ValidateConnectBackLibrary connects, collects each distinct library ID and counts that library's
 * rows. It then finds ConnectBackUnit rows tied to libraries whose count is not 1000, deletes them
 * through DeleteRecord, and lists them in a message box. For each deleted unit it calls
 * FindConnectBackScheduleDate, which depends on that connection already being open. Because the
 * command is shared, each query clears its parameters first, and most queries close the previous
 * reader first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using CustomControls;            //required for events and dialogs
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        #region Firmware Processing
        #region READ Firmware
        /// <summary>
        /// WhatIsFirmwareFile will take a serial number, and query the database to figure out what firmware file the
        /// unit should have. 
        /// </summary>
        /// <param name="SerialNo">The serial number of the unit</param>
        /// <returns></returns>
        public string WhatIsFirmwareFile(string SerialNo)
        {
            // The empty string is the result when Connect fails, when no Unit row matches, and
            // when any exception is caught.
            string FirmwareFile = "";
            try
            {
                //The the firmware file path for that serial number
                if (Connect())
                {
                    // This reuses the shared command object, so its text and parameters from any
                    // earlier query are replaced here.
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT UpdateFirmwareFile FROM Unit WHERE SerialNo = @SerialNo";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();  // remove any existing parameters
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(
                        new SqlParameter("@SerialNo", SerialNo));

                    // Only the first matching row is read. If several Unit rows share the serial
                    // number, the rest are ignored.
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // A NULL UpdateFirmwareFile makes GetString throw. The catch block then
                        // logs the exception and returns an empty string.
                        FirmwareFile = (string)TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    }
                }
                // Disconnect runs even when Connect returned false, so every successful path ends
                // disconnected.
                Disconnect();
            }

            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Disconnect();
                FirmwareFile = "";
                System.Console.WriteLine(ex.Message);
            }

            // The shared reader is closed here on both the normal and the exception path, after
            // the try/catch.
            if (TALVONIAStudioDatabaseSqlDataReader != null)
                TALVONIAStudioDatabaseSqlDataReader.Close();
            return FirmwareFile;

        }
        #endregion
        #endregion

         #region Validators
        /// <summary>
        ///  Finds the Scheduled date for the given ConnectBackScheduleID and returns the
        ///  value as string
        /// </summary>
        /// <param name="ConnectBackScheduleID"></param>
        /// <returns></returns>
        public string FindConnectBackScheduleDate(int ConnectBackScheduleID)
        {
            // Any reader left open on the shared command is closed first, because a connection
            // allows only one open data reader at a time unless multiple result sets are enabled.
            // This method does not call Connect itself, so the caller must already hold an open
            // connection.
            CloseTheReader();
            // "????" is returned when no schedule row matches the ID or when reading the row
            // throws.
            string Date = "????"; ;
            TALVONIAStudioDatabaseSqlCommand.CommandText =
                "SELECT RunDate, RunTime FROM ConnectBackSchedule WHERE ConnectBackScheduleID = @ConnectBackScheduleID";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackScheduleID", ConnectBackScheduleID));
            // ExecuteReader runs before the try block, so an exception from executing the query
            // reaches the caller instead of being logged here.
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            try
            {
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    DateTime RunDate;
                    DateTime RunTime;
                    RunDate = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(0);
                    RunTime = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(1);
                    // Only RunDate is formatted into the result, using the current culture's
                    // default DateTime format. RunTime is read but does not appear in the string.
                    Date = RunDate.ToString();
                }
            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                string MessageText = "LibraryError:" + ex.Message;
            }
            // The reader is closed before returning so that the caller's next query on the shared
            // command can open its own reader.
            CloseTheReader();
            return Date;
        }

        /// <summary>
        /// Verifies the CBLib for all ConnectBackUnit records.
        /// If a library does not hold exactly 1000 records, the ConnectBackUnit records using it will be deleted.
        /// </summary>
        /// <param name="show"></param>
        /// <param name="main"></param>
        /// <returns></returns>
        public bool ValidateConnectBackLibrary(bool show, Control main)
        {
            // IsValid is not changed anywhere below, so the method returns true on every path that
            // reaches the return.
            bool IsValid = true;

            if (Connect())
            {
                List<int> ConnectBackLibraryIDList = new List<int>();       // Complete list of CBLibIDs
                List<int> CorruptConnectBackLibraryIDList = new List<int>();  // Will be a list of these corrupted IDs
                List<string> BadIdSerials = new List<string>();              // Serial Numbers for Corrupted IDs
                List<int> ConnectBackIDs = new List<int>();                   // ConnectBackIDs for subsequent deletion

                int ConnectBackLibraryID = 0;
                int ConnectBackLibraryCount = 0;
                string MessageText = "";
                string Serial;
                // This collects both the error messages and the removed-unit descriptions, and its
                // count decides which message box is shown at the end.
                List<string> BadConnectBacks = new List<string>();

                // The progress window is created here but is only shown once the ID list has been
                // read.
                EventViewer evLoadScheduleDeleteForm = new EventViewer("Connect-Back Library Validator",
                                                                    "Validating Connect-Back Library records please wait...",
                                                                    "",
                                                                    main);

                CloseTheReader();
                TALVONIAStudioDatabaseSqlCommand.CommandText =
                    "SELECT DISTINCT ConnectBackLibraryID FROM ConnectBackLibrary";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                // DISTINCT gives each library ID once, so every library is counted exactly once in
                // the loop below.
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                try
                {
                    // Generate a complete list of ConnectBackLibraryIDs
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        ConnectBackLibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        ConnectBackLibraryIDList.Add(ConnectBackLibraryID);
                    }
                }
                catch (Exception ex)
                {
                    InsertLog("gen", ex.ToString());
                    // A failure while listing IDs is recorded in BadConnectBacks, which later
                    // shows it under the "Records removed" heading.
                    MessageText = "LibraryError:" + ex.Message;
                    BadConnectBacks.Add(MessageText);
                }

                evLoadScheduleDeleteForm.Show();
                evLoadScheduleDeleteForm.Focus();

                // loop through each ConnectBackLibrary ID
                for (int libindex = 0; libindex < ConnectBackLibraryIDList.Count; libindex++)
                {
                    CloseTheReader();
                    TALVONIAStudioDatabaseSqlCommand.CommandText =
                        "SELECT COUNT(*) FROM ConnectBackLibrary WHERE ConnectBackLibraryID=@ConnectBackLibraryID";

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    ConnectBackLibraryID = ConnectBackLibraryIDList[libindex];
                    MessageText = "Scanning ConnectBackLibraryID = " + ConnectBackLibraryID.ToString();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID", ConnectBackLibraryID));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    try
                    {
                        ConnectBackLibraryCount = 0;
                        // COUNT(*) always returns one row. The reset to 0 just above means a
                        // library that cannot be read is counted as 0 and treated as corrupt.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            ConnectBackLibraryCount = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                        // If the record count is not 1000, add the ID to our bad list
                        if (ConnectBackLibraryCount != 1000)
                        {
                            CorruptConnectBackLibraryIDList.Add(ConnectBackLibraryID);
                        }

                    }
                    catch (Exception ex)
                    {
                        InsertLog("gen", ex.ToString());
                        MessageText = "LibraryError:" + ex.Message;
                        BadConnectBacks.Add(MessageText);
                    }
                } // end searching library

                CloseTheReader();

                // If we have any bad IDs, we have to find the ConnectBackUnit Ids and delete them...
                if (CorruptConnectBackLibraryIDList.Count > 0)
                {
                    Serial = "";
                    for (int index = 0; index < CorruptConnectBackLibraryIDList.Count; index++)
                    {
                        CloseTheReader();
                        TALVONIAStudioDatabaseSqlCommand.CommandText =
                            "SELECT ConnectBackUnitID, SerialNo FROM ConnectBackUnit WHERE ConnectBackLibraryID=@ConnectBackLibraryID";

                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        ConnectBackLibraryID = CorruptConnectBackLibraryIDList[index];
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackLibraryID", ConnectBackLibraryID));
                        // This runs one query per corrupt library, gathering every ConnectBackUnit
                        // row that uses that library.
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        try
                        {
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                // Column 0 is ConnectBackUnitID, so from here on the variable
                                // ConnectBackLibraryID and the ConnectBackIDs list hold unit IDs,
                                // not library IDs.
                                ConnectBackLibraryID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                MessageText = "Locating Invalid ConnectBackLibraryId= " + ConnectBackLibraryID.ToString();
                                Serial = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                ConnectBackIDs.Add(ConnectBackLibraryID);
                                // ConnectBackIDs and BadIdSerials are filled together, so the same
                                // index in each refers to the same unit row.
                                BadIdSerials.Add(Serial);
                            }
                        }
                        catch (Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            MessageText = "LibraryError:" + ex.Message;
                            BadConnectBacks.Add(MessageText);
                        }
                    }
                    // The reader must be closed before the delete loop, because
                    // FindConnectBackScheduleDate and DeleteRecord issue their own commands.
                    CloseTheReader();
                    //Now we can actually delete them
                    for (int index = 0; index < ConnectBackIDs.Count; index++)
                    {
                        try
                        {
                            BrinoFen.TALVONIAStudioGlobal TalvoniaGbl = new BrinoFen.TALVONIAStudioGlobal();
                            ConnectBackLibraryID = ConnectBackIDs[index];
                            MessageText = "Revoking Invalid ConnectBackRecords= " + ConnectBackLibraryID.ToString();
                            // The schedule date is read before DeleteRecord runs. It is looked up
                            // using the unit ID as the ConnectBackScheduleID, and "????" comes
                            // back if no schedule row matches.
                            string SchedDate = FindConnectBackScheduleDate(ConnectBackLibraryID);
                            DeleteRecord(ConnectBackLibraryID, 4, false);
                            // Each entry ends with ", ", which the message-building loop below
                            // trims from the last entry only.
                            MessageText = "Serial#" + BadIdSerials[index] + "(Scheduled for " + SchedDate + "), ";
                            BadConnectBacks.Add(MessageText);
                        }
                        catch (Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            MessageText = "LibraryError:" + ex.Message;
                            BadConnectBacks.Add(MessageText);
                        }
                    }
                }
                // The progress window is closed before any message box appears.
                evLoadScheduleDeleteForm.Close();
                // If we removed anything tell the user!
                if (BadConnectBacks.Count > 0)
                {
                    string FinalMessageText = "";
                    FinalMessageText += "Records removed due to Library corruption: \r\n";
                    // For example, with the entries "Serial#A(Scheduled for X), " and
                    // "Serial#B(Scheduled for Y), ", the first keeps its comma and the second
                    // loses its last two characters. This also trims the final two characters of a
                    // last entry that is an error message.
                    for (int index = 0; index < BadConnectBacks.Count; index++)
                    {
                        if (index == (BadConnectBacks.Count - 1))
                        {
                            FinalMessageText = FinalMessageText + BadConnectBacks[index].Remove((BadConnectBacks[index].Length) - 2, 2) + "\r\n";
                        }
                        else
                        {
                            FinalMessageText = FinalMessageText + BadConnectBacks[index] + "\r\n";
                        }
                    }
                    FinalMessageText += "\r\n You will have to recreate the Connect-Back records for these units...";
                    MessageBox.Show(FinalMessageText, "Removed ConnectBack Records:");                    
                }
                // Otherwise tell the user no errors
                else
                {
                    // The show flag only silences the message when nothing was found. Removals and
                    // errors are always reported.
                    if (show)
                    {
                        MessageBox.Show("No validation errors", "ConnectBack Error Report!");
                    }
                }
            } Disconnect();
            // The Disconnect call just above runs whether or not Connect succeeded.
            return IsValid;
        }


        #endregion

    } // End TALVONIAStudioDatabase
}
