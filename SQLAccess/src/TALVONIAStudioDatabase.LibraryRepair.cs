/*
 * Scans every unit's library for more than 1000 entries, then either reports those units or
 * deletes the entries past that limit. LibraryRepair first reads each Unit row's serial number and
 * LibraryID into parallel arrays and closes that reader. It then counts each unit's Library rows
 * with a second query on the same shared command and reader. Messages build up in one text
 * summary, which is shown in a message box at the end, and Disconnect runs on both the normal and
 * the error path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace SQLAccess
{
    // TALVONIA SQL DATABASE CLASS
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// When fix is true, libraries over the limit are trimmed; when false, they are only
        /// listed. Nothing runs if Connect returns false.
        /// </summary>
        public void LibraryRepair(bool fix)
        {
            try
            {
                if (Connect())
                {
                    string FinalOutput = "";
                    int Index1;
                    string DatabaseName = (string)Registry.Key.GetValue("SQLDatabaseName");
                    BrinoFen.TALVONIAStudioGlobal Global = new BrinoFen.TALVONIAStudioGlobal();
                    int TotalCount = 0;
                    int ArraySerialNumberCount = 0;
                    // These arrays hold at most maxarray units, and TotalCount indexes them in
                    // read order. A Unit table with more rows than that throws, and the catch
                    // below logs and rethrows the error.
                    string[] ArraySerialNumber = new string[maxarray];
                    int[] ArrayFileCount = new int[maxarray];
                    int[] ArrayLibraryID = new int[maxarray];
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo,LibraryID FROM Unit";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader(); while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        ArraySerialNumber[TotalCount] = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        ArrayLibraryID[TotalCount] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                        TotalCount++;
                    }
                    // The reader must be closed before the shared command is reused for the
                    // per-unit queries below.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    for (Index1 = 0; Index1 < TotalCount; Index1++)
                    {
                        // This is reset for each unit so the count covers only this LibraryID's
                        // Library rows.
                        ArraySerialNumberCount = 0;
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT FileNumber FROM Library WHERE LibraryID=@LibraryID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", ArrayLibraryID[Index1]));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader(); while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            ArrayFileCount[TotalCount] = TALVONIAStudioDatabaseSqlDataReader.GetInt16(0);
                            ArraySerialNumberCount++;
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        if (fix)
                        {
                            if (ArraySerialNumberCount > 1000)
                            {
                                // Deletes FileNumber 1001 through count+9 for this library. For
                                // 1005 rows that is 1001 to 1014, which makes 14 DELETE commands,
                                // each run through ENQ.
                                for (int Index2 = 1001; Index2 < ArraySerialNumberCount + 10; Index2++)
                                {
                                    TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Library WHERE FileNumber=@FileNumber AND LibraryID=@LibraryID";
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Index2));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", ArrayLibraryID[Index1]));
                                    ENQ();
                                }
                                FinalOutput += "Serial Number" + ArraySerialNumber[Index1] + " has been corrected...\r\n";
                            }
                        }
                        else
                        {
                            // Report mode lists only units over 1000 rows and makes no changes.
                            if (ArraySerialNumberCount > 1000)
                            {
                                FinalOutput += "PlayListID=" + Convert.ToString(ArrayLibraryID[Index1]) + " For Serial Number " + ArraySerialNumber[Index1] + " has " + Convert.ToString(ArraySerialNumberCount) + " files...\r\n";
                            }
                        }
                    }   // Index1 Loop...
                    // An empty summary means no unit went over 1000 rows, in either mode.
                    if (FinalOutput.Length == 0)
                        FinalOutput = "No Problems Found";
                    MessageBox.Show(FinalOutput);
                    Disconnect();
                }
            }
            catch (Exception Exc)
            {
                // The error is logged and the connection closed before the exception goes back to
                // the caller.
                InsertLog("gen", Exc.ToString());
                Disconnect();
                throw Exc;
            }
        }
    }
};
// End of namespace SQLAccess
