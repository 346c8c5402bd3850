/*
 * Brings the Studio SQL database up to the revision held in RevLevel (120). It reads REV from the
 * SYSTEM table and compares it with RevLevel. If REV is lower or could not be read, it shows a
 * StatusForm and runs, in ascending order, every revision step whose threshold is above the stored
 * value. The steps mix inline SQL, DBUpdateNN helpers on this class and static helpers on
 * iScent2Library.SQLCommands. All inline steps share one command field and one reader field, so
 * each sets CommandText, and clears Parameters where it needs to, before running; readers must be
 * closed before the next command runs. The method ends by rebuilding SYSTEM with the new revision
 * and disconnecting.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using BrinoFen;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace SQLAccess
{

	//*******************************************************************************************
	//* Name: TALVONIAStudioDatabase
	//*
	//* Provides the database interface between the TALVONIA Custom Control SW and the Studio Database
	//*******************************************************************************************
    public partial class TALVONIAStudioDatabase

    {
        //********************************************************************
        //* Procedure: ValidateDB
        //*
        //* Verifies if the current Database Rev Level is the same as the
        //* Current SW Revision level.  If not, update the database.
        //********************************************************************
        public void ValidateDB()

        {
            // The result of Connect gates everything. When it returns false, nothing else happens:
            // no revision check and no status form. On the up-to-date path Disconnect is called at
            // 65; after an upgrade it is called at 913.
            if (Connect())
            {
                // Loop index for the three-table volume fixup in the revision-63 step; it also
                // selects the progress label at 129-131.
                int i = 0;
                bool Valid = true;
                // -1 means no revision could be read. It survives when the SELECT throws or SYSTEM
                // has no rows. Because -1 is below every threshold, every `SQLRev < N` step then
                // runs.
                int SQLRev = -1;
                // Serves both as the target compared at 58 and as the value written into SYSTEM at
                // 893. Adding a revision means raising this value and adding a matching `if
                // (SQLRev < N)` block before the SYSTEM rewrite.
                int RevLevel = 120;
                // Created on every call, but shown only when an upgrade actually runs.
                StatusForm SForm = new StatusForm();

                // Sets the text of the shared command object; its Parameters collection is not
                // cleared here.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT REV FROM SYSTEM";
                try
                {
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    // If SYSTEM holds several rows, the loop keeps the REV of the last row read.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        SQLRev = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }

                    // An open SqlDataReader keeps the connection busy, so it must be closed before
                    // the shared command runs anything else.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                catch (System.Exception ex)
                {
                    // The failure is logged and printed, not rethrown. SQLRev stays -1, which
                    // sends control into the full upgrade path.
                    InsertLog("gen", ex.ToString());
                    System.Console.WriteLine(ex.Message);
                }

                // Example: a stored 115 is below 120, so Valid becomes false and the upgrade runs.
                // A stored 120 or higher leaves Valid true.
                if ((SQLRev == -1) || (SQLRev < RevLevel))
                {
                    Valid = false;
                }

                if (Valid)
                {
                    // The database is already current, so the only work left is to release the
                    // connection.
                    Disconnect();
                }
                else
                {
                    // Stays true for the whole upgrade. It is reset at 912 only when the method
                    // reaches its end normally.
                    updating = true;
                    // Fixed at 25 and never changed here. It is passed unchanged to
                    // DBUpdate44/45/62 and to the final setit call.
                    int percent = 25;
                    SForm.Show();

                    // Each step runs when the stored revision is below its threshold, so a
                    // database at 50 skips 44 and 45 and starts at 62. These three helpers are
                    // called again inside the revision-84 block at 235, so a database below 44
                    // passes through them twice.
                    if (SQLRev < 44)
                    {
                        DBUpdate44(ref SForm, percent);

                    }

                    if (SQLRev < 45)
                    {
                        DBUpdate45(ref SForm, percent);
                    }

                    if (SQLRev < 62)
                    {
                        DBUpdate62(ref SForm, percent);
                    }

                    // If updated to 63, then need to fixup volume levels because we are using a new DLL
                    if (SQLRev < 63)
                    {

                        // The same volume fixup is applied to three tables with identical columns:
                        // i = 0 is Unit, 1 is ConnectBackUnit, 2 is LoadUnit.
                        for (i = 0; i < 3; i++)
                        {
                            // Six parallel lists are indexed by row position x. Every row is read
                            // before any UPDATE runs, because the shared command cannot execute
                            // another statement while its reader is open.
                            ArrayList SerialNumbers = new ArrayList();
                            ArrayList Serverv = new ArrayList();
                            ArrayList AudioA = new ArrayList();
                            ArrayList BGMA = new ArrayList();
                            ArrayList AudioB = new ArrayList();
                            ArrayList BGMB = new ArrayList();

                            if (i == 0) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo, Firmware, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume FROM Unit ";
                            if (i == 1) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo, Firmware, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume FROM ConnectBackUnit";
                            if (i == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo, Firmware, ChannelAAudioVolume, ChannelABGMVolume, ChannelBAudioVolume, ChannelBBGMVolume FROM LoadUnit";
                            // Removes parameters left over from earlier work before the SELECT.
                            // The per-row UPDATE adds its own parameters at 156-160.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                string SerialNo = TALVONIAStudioDatabaseSqlDataReader.GetString(0).ToString();
                                string Firmware = TALVONIAStudioDatabaseSqlDataReader.GetString(1).ToString();

                                SerialNumbers.Add(SerialNo);
                                Serverv.Add(Firmware);
                                // SqlDataReader.GetByte does no type conversion, so these four
                                // volume columns must be tinyint for the reads to succeed.
                                AudioA.Add(TALVONIAStudioDatabaseSqlDataReader.GetByte(2));
                                BGMA.Add(TALVONIAStudioDatabaseSqlDataReader.GetByte(3));
                                AudioB.Add(TALVONIAStudioDatabaseSqlDataReader.GetByte(4));
                                BGMB.Add(TALVONIAStudioDatabaseSqlDataReader.GetByte(5));
                            }

                            TALVONIAStudioDatabaseSqlDataReader.Close();


                            // For an empty table this loop does nothing, and no UPDATE is issued.
                            for (int x = 0; x < SerialNumbers.Count; x++)
                            {
                                string S = SerialNumbers[x].ToString();
                                string f = Serverv[x].ToString();

                                if (i == 0) SForm.setit("Updating Unit Table", x, SerialNumbers.Count);
                                if (i == 1) SForm.setit("Updating ConnectBackUnit Table", x, SerialNumbers.Count);
                                if (i == 2) SForm.setit("Updating LoadUnit Table", x, SerialNumbers.Count);

                                // Only rows whose serial number is accepted by
                                // logclass.IsTypeiLink, and whose Firmware text parses to a
                                // decimal below 7, are rescaled. For example, "6.5" qualifies but
                                // "7.0" and "12" do not. The invariant culture reads a dot as the
                                // decimal separator whatever the machine's regional settings.
                                if ((logclass.IsTypeiLink(S)) && (Convert.ToDecimal(f, CultureInfo.InvariantCulture) < 7))
                                {
                                    byte volAudioA = Convert.ToByte(AudioA[x]);
                                    byte volBGMA = Convert.ToByte(BGMA[x]);
                                    byte volAudioB = Convert.ToByte(AudioB[x]);
                                    byte volBGMB = Convert.ToByte(BGMB[x]);

                                    System.Console.WriteLine("Fixup Volume for Unit " + S);
                                    // Rescales a 0-64 range to 0-100. For example, 32 becomes
                                    // 3200/64 = 50, 48 becomes 75 and 64 becomes 100.
                                    // Convert.ToByte rounds the double to the nearest whole
                                    // number, so 33 becomes 51.5625, stored as 52.
                                    volAudioA = Convert.ToByte((volAudioA * 100.0) / 64.0);
                                    volBGMA = Convert.ToByte((volBGMA * 100.0) / 64.0);
                                    volAudioB = Convert.ToByte((volAudioB * 100.0) / 64.0);
                                    volBGMB = Convert.ToByte((volBGMB * 100.0) / 64.0);
                                    // Stored values above 64 map past 100 and are clamped. For
                                    // example, 70 becomes 109.375, then 109, then 100.
                                    if (volAudioA > 100) volAudioA = 100;
                                    if (volBGMA > 100) volBGMA = 100;
                                    if (volAudioB > 100) volAudioB = 100;
                                    if (volBGMB > 100) volBGMB = 100;

                                    // Change to 0-100 Base from 0-64 base.

                                    if (i == 0) TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET ChannelAAudioVolume = @v1, ChannelABGMVolume = @v2, ChannelBAudioVolume = @v3, ChannelBBGMVolume = @v4 " + "WHERE SerialNo = @SerialNo";
                                    if (i == 1) TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackUnit SET ChannelAAudioVolume = @v1, ChannelABGMVolume = @v2, ChannelBAudioVolume = @v3, ChannelBBGMVolume = @v4 " + "WHERE SerialNo = @SerialNo";
                                    if (i == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE LoadUnit SET ChannelAAudioVolume = @v1, ChannelABGMVolume = @v2, ChannelBAudioVolume = @v3, ChannelBBGMVolume = @v4 " + "WHERE SerialNo = @SerialNo";
                                    // Only the table name comes from i. The new volumes and the
                                    // serial number are bound as parameters, and every row with
                                    // that SerialNo receives the same four values.
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@v1", volAudioA));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@v2", volBGMA));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@v3", volAudioB));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@v4", volBGMB));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", S));

                                    // ENQ is called with the UPDATE and its five parameters
                                    // prepared on the shared command. Nothing in this volume step
                                    // catches an exception.
                                    ENQ();
                                }
                            }
                        }
                    }

                    //***********************************************************************
                    //* Fixup the ConnectBack Table to add the UnitID Column
                    //***********************************************************************
                    if (SQLRev < 67)
                    {
                        // The ALTER has its own try so that, if adding UnitID fails (for example
                        // because the column exists), the error is logged and the backfill below
                        // still runs.
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackSchedule add UnitID varchar(32)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        // Look through all the ConnectBack reports and determine the ID of the unit and assign it to the new field UnitID
                        ArrayList SchIDList = new ArrayList();
                        // All schedule IDs are collected first and the reader is closed. Each ID
                        // then needs its own lookup and update on the same command.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ConnectBackScheduleID From ConnectBackSchedule";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            int CBID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            SchIDList.Add(CBID);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        string SN = "";
                        // With no ConnectBackSchedule rows there is nothing to backfill.
                        if (SchIDList.Count != 0)
                        {
                            for (int z = 0; z < SchIDList.Count; z++)
                            {
                                int ID = Convert.ToInt32(SchIDList[z].ToString());

                                // The schedule's own ID is matched against ConnectBackUnitID. Only
                                // the first matching row's SerialNo is used.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo From ConnectBackUnit Where ConnectBackUnitID = @cbid";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@cbid", ID));
                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                // Reset on each pass so a schedule with no matching unit does not
                                // inherit the previous schedule's serial number.
                                SN = "";
                                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    SN = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                }
                                TALVONIAStudioDatabaseSqlDataReader.Close();

                                // A schedule with no matching unit, or whose unit has an empty
                                // SerialNo, gets the eight-dash placeholder instead of an empty
                                // UnitID.
                                if (SN.Length == 0)
                                {
                                    SN = "--------";
                                }
                                try
                                {
                                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE ConnectBackSchedule SET UnitID = @UnitID Where ConnectBackScheduleID = @cbid";
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@cbid", ID));
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", SN));
                                    ENQ();
                                }
                                catch (System.Exception) { }
                            }
                        }
                    }
                    //***********************************************************************
                    //* Fixup the Library Table Fields to add the Keep, fade, and netlock Column
                    //***********************************************************************
                    if (SQLRev < 84)
                    {
                        // The 44, 45 and 62 helpers run again, with the same form and percent,
                        // before the Keep and unit columns are added.
                        DBUpdate44(ref SForm, percent);
                        DBUpdate45(ref SForm, percent);
                        DBUpdate62(ref SForm, percent);

                        // Each Keep column has its own try, so one table that already has Keep
                        // does not stop the others. NOT NULL with DEFAULT(0) makes SQL Server fill
                        // existing rows with 0.
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Library add Keep bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackLibrary add Keep bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadLibrary add Keep bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE UserLibrary add Keep bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }


                        // Table1 starts as "Unit" and is then set for each z: 0 is Unit, 1 is
                        // LoadUnit, 2 is ConnectBackUnit.
                        for (int z = 0; z < 3; z++)
                        {
                            string Table1 = "Unit";
                            if (z == 0) Table1 = "Unit";
                            if (z == 1) Table1 = "LoadUnit";
                            if (z == 2) Table1 = "ConnectBackUnit";

                            // Both ALTERs share one try. If FadeAudioVolume cannot be added to a
                            // table, LockNetwork is not attempted for that table. New rows default
                            // to FadeAudioVolume 0 and LockNetwork 1.
                            try
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE " + Table1 + " add FadeAudioVolume int NOT NULL DEFAULT(0)";
                                ENQ();

                                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE " + Table1 + " add LockNetwork int NOT NULL DEFAULT(1)";
                                ENQ();
                            }
                            catch (System.Exception ex)
                            {
                                InsertLog("gen", ex.ToString());
                                System.Console.WriteLine(ex.Message);
                            }
                        }

                    }

                    //***********************************************************************
                    //* Fixup the Unit Table to Drop unused ForceFullReload column
                    //***********************************************************************
                    if (SQLRev == 86)
                    {
                        // This test uses equality, not less-than. It runs only when the stored
                        // revision is exactly 86; any other old revision keeps ForceFullReload. A
                        // failure is logged but not printed to the console.
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit DROP COLUMN ForceFullReload";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    //***********************************************************************
                    //* Clear the UpdateFirmwareFile entries in the Unit Table
                    //***********************************************************************
                    if (SQLRev < 89)
                    {
                        try
                        {
                            // Blanks every non-empty UpdateFirmwareFile in Unit. Rows holding NULL
                            // are left alone, because NULL != '' is not true in SQL.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET UpdateFirmwareFile = '' WHERE UpdateFirmwareFile != ''";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 90)
                    {
                        //***********************************************************************
                        // Add Weekly Schedule Defaults Table
                        //***********************************************************************
                        try
                        {
                            // Looks up WebSchDefaults by name in INFORMATION_SCHEMA.TABLES. Any
                            // returned row means the table exists and the CREATE is skipped, so
                            // this step also works on a database that already has the table.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES] WHERE [TABLE_NAME] = 'WebSchDefaults'";

                            bool valid = true;
                            // The using block disposes the reader before the CREATE runs on the
                            // same command.
                            using (SqlDataReader reader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader())
                            {
                                // Check is the reader has any rows at all before starting to read.
                                if (reader.Read())
                                {
                                    valid = false;
                                }
                            }

                            if (valid)
                            {
                                // Every column is nullable, and the new table starts empty.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [WebSchDefaults](" +
                                    "[User] [varchar](32) NULL," +
                                    "[DayOfWeek] [tinyint] NULL, [DayOfMonth] [tinyint] NULL," +
                                    "[TimeDiff] [int] NULL, [DiffType] [tinyint] NULL," +
                                    "[StartHours] [smallint] NULL, [StartMinutes] [smallint] NULL," +
                                    "[StopHours] [smallint] NULL, [StopMinutes] [smallint] NULL," +
                                    "[Repeat] [bit] NULL, [RepeatCount] [smallint] NULL," +
                                    "[Interval] [int] NULL)";
                                ENQ();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }
                    if (SQLRev < 91)
                    {
                        //***********************************************************************
                        // Set LockNetworkChanges default
                        //***********************************************************************
                        try
                        {
                            // Sets LockNetwork to 1 on every Unit row whose value differs. The '1'
                            // literal is converted implicitly for the int column added at 296.
                            // LoadUnit and ConnectBackUnit are not touched.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET LockNetwork = '1' WHERE LockNetwork != '1'";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }
                    if (SQLRev < 92)
                    {
                        //***********************************************************************
                        // Add ConnectBackSchedule User
                        //***********************************************************************
                        try
                        {
                            // All four ALTERs share one try, so the first failure skips the rest.
                            // Because each column is NOT NULL with a default, existing rows
                            // receive HOST_NAME(), the connecting client's workstation name, and
                            // GETDATE() at the time of the ALTER.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [ConnectBackSchedule] ADD [CreatedBy] VARCHAR(50) DEFAULT HOST_NAME() NOT NULL";
                            ENQ();
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [ConnectBackSchedule] ADD [CreatedOn] DATETIME DEFAULT GETDATE() NOT NULL";
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [LoadSchedule] ADD [CreatedBy] VARCHAR(50) DEFAULT HOST_NAME() NOT NULL";
                            ENQ();
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [LoadSchedule] ADD [CreatedOn] DATETIME DEFAULT GETDATE() NOT NULL";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 94)
                    {
                        //***********************************************************************
                        //Add Scheduling Table to database
                        //***********************************************************************
                        try
                        {
                            // SQLCommands is built with null and asked to create its tables. A
                            // failure in CreateTables jumps to the catch and skips the
                            // UnitExtended rebuild below.
                            iScent2Library.SQLCommands SQLC = new iScent2Library.SQLCommands(null);
                            SQLC.CreateTables();
                            // Update UnitExtended table from using numeric version to alphanumeric
                            List<string[]> serialNumVersion = new List<string[]>();

                            // SELECT * relies on SerialNo being column 0 and the version being
                            // column 1. Column 1 is read with GetValue and Convert.ToString, so a
                            // numeric version is turned into text, e.g. 3 becomes "3", using the
                            // current culture.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "Select * FROM UnitExtended";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                serialNumVersion.Add(new string[2] { TALVONIAStudioDatabaseSqlDataReader.GetString(0), Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetValue(1)) });
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            // From this DROP onward, the only copy of the rows is
                            // serialNumVersion. If the CREATE or an INSERT throws, the catch logs
                            // the error and the rows not yet inserted are not written back.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DROP TABLE UnitExtended";
                            ENQ();

                            // The new schema stores Version as varchar(32), and both columns are
                            // NOT NULL.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE UnitExtended (SerialNo varchar(32) NOT NULL, Version varchar(32) NOT NULL);";
                            ENQ();

                            foreach (string[] serVer in serialNumVersion)
                            {
                                // Each saved pair gets its own INSERT with freshly cleared
                                // parameters, in the order the rows were read.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO UnitExtended (SerialNo, Version) VALUES (@SerialNo, @Version)";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", serVer[0]));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Version", serVer[1]));
                                ENQ();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 95)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 95 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // This revision is delegated to a static helper; any exception from it
                            // is logged, and the upgrade continues.
                            iScent2Library.SQLCommands.UpdateDBrev95();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 96)
                    {
                        //***********************************************************************
                        // Let the Studio/Server Connect to the Public IP Address assigned to the Unit
                        //***********************************************************************
                        try
                        {
                            // PublicIP is added with default 0. The revision-97 step below drops
                            // it again, so a database starting below 96 goes through both.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Unit] ADD [PublicIP] BIT DEFAULT '0' NOT NULL";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 97)
                    {
                        //***********************************************************************
                        // Drop PublicIP Table Entry
                        //***********************************************************************
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Unit] DROP COLUMN [PublicIP]";
                        // Will hold the name of the default constraint that blocks the drop. It
                        // stays empty when the first DROP COLUMN succeeds or the error text lacks
                        // the expected phrases.
                        string test = "";
                        try
                        {
                            // ExecuteNonQuery is called directly so the exception text reaches
                            // this catch for parsing. SQL Server refuses to drop a column that a
                            // default constraint depends on, and its message names that
                            // constraint.
                            TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            //Parse the name of the default constraint that needs to be dropped from the error message.
                            if (ex.ToString().Contains("The object '") && ex.ToString().Contains("' is dependent"))
                            {
                                // Takes the text between "The object '" and "' is dependent". For
                                // example, "...The object 'DF_X' is dependent on column..." yields
                                // "DF_X".
                                test = ex.ToString().Remove(0, ex.ToString().IndexOf("The object '") + "The object '".Length);
                                test = test.Substring(0, test.IndexOf("' is dependent"));
                            }
                        }

                        try
                        {
                            // Doubling ']' keeps the name valid inside brackets. If the first drop
                            // succeeded, test is empty, DROP CONSTRAINT [] fails and is logged,
                            // and the retry below is skipped.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Unit] DROP CONSTRAINT [" + test.Replace("]", "]]") + "]";
                            ENQ();
                            //Retry to drop the column that was causing issues.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE [Unit] DROP COLUMN [PublicIP]";
                            // Retries the column drop once the default constraint is gone.
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 98)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 98 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 98 is delegated to SQLCommands; any exception from it is
                            // logged, and the upgrade continues.
                            iScent2Library.SQLCommands.UpdateDBrev98();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 99)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 99 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 99 is delegated to SQLCommands; any exception from it is
                            // logged.
                            iScent2Library.SQLCommands.UpdateDBrev99();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 100)
                    {
                        //***********************************************************************
                        // Add ConnectBack Port 2 to Unit, ConnectBackUnit, and LoadUnit
                        //***********************************************************************
                        try
                        {
                            // Each of the three tables has its own try, so one failure does not
                            // block the others. Existing rows get port 0.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit ADD ConnectBackPort2 int NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit ADD ConnectBackPort2 int NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit ADD ConnectBackPort2 int NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 101)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 101 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 101 is delegated to SQLCommands; any exception from it is
                            // logged.
                            iScent2Library.SQLCommands.UpdateDBrev101();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 102)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 102 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 102 is delegated to SQLCommands; any exception from it is
                            // logged.
                            iScent2Library.SQLCommands.UpdateDBrev102();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 103)
                    {
                        //***********************************************************************
                        // Drop ConnectBackIPAddress 3 and 4
                        //***********************************************************************
                        string[] DropTab = new string[3] { "[Unit]", "[LoadUnit]", "[ConnectBackUnit]" };
                        // The two arrays give 3 × 2 = six table-and-column pairs. Each pair goes
                        // through the same drop, parse, drop-constraint and retry sequence as the
                        // revision-97 step.
                        string[] DropCB = new string[2] { "[ConnectBackIPAddress3]", "[ConnectBackIPAddress4]" };
                        for (int x = 0; x < 3; x++)
                        {
                            for (int y = 0; y < 2; y++)
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE " + DropTab[x] + " DROP COLUMN " + DropCB[y];
                                // Reset for each pair so a constraint name found for one pair is
                                // never reused for the next.
                                string test = "";
                                try
                                {
                                    TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    //Parse the name of the default constraint that needs to be dropped from the error message.
                                    InsertLog("gen", ex.ToString());
                                    // When the message says the column does not exist, test stays
                                    // empty. The following DROP CONSTRAINT [] then fails and is
                                    // logged, and that pair is left as it is.
                                    if (!ex.ToString().Contains("does not exist"))
                                    {
                                        test = ex.ToString().Remove(0, ex.ToString().IndexOf("The object '") + "The object '".Length);
                                        test = test.Substring(0, test.IndexOf("' is dependent"));
                                    }
                                }

                                try
                                {
                                    TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE " + DropTab[x] + " DROP CONSTRAINT [" + test.Replace("]", "]]") + "]";
                                    ENQ();
                                    //Retry to drop the column that was causing issues.
                                    TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE " + DropTab[x] + " DROP COLUMN " + DropCB[y];
                                    ENQ();
                                }
                                catch (System.Exception ex)
                                {
                                    InsertLog("gen", ex.ToString());
                                }
                            }
                        }
                    }

                    if (SQLRev < 104)
                    {
                        //***********************************************************************
                        // Add in the Playlog History into the database instead of a SQL/SDF file.
                        //***********************************************************************
                        try
                        {
                            // Creates a single-column History table. Parameters are cleared even
                            // though this statement uses none.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE History ([Item] varchar(250))";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 105)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 105 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 105 is delegated to SQLCommands; any exception from it is
                            // logged.
                            iScent2Library.SQLCommands.UpdateDBrev105();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 106)
                    {
                        //***********************************************************************
                        // Create the new Logging Table for front end choices to log in the SQL database.
                        //***********************************************************************
                        try
                        {
                            // Uses the same INFORMATION_SCHEMA existence check as the revision-90
                            // step, here for the Logging table.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES] WHERE [TABLE_NAME] = 'Logging'";
                            bool add = true;
                            using (SqlDataReader reader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader())
                            {
                                // Check is the reader has any rows at all before starting to read.
                                if (reader.Read())
                                {
                                    add = false;
                                }
                            }

                            if (add)
                            {
                                // Logging keys rows by an SerialNo of up to eight characters, with
                                // a PlayLog bit; both columns are required.
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [Logging] ([SerialNo] [varchar](8) NOT NULL, [PlayLog] [bit] NOT NULL)";
                                ENQ();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 107)
                    {
                        //***********************************************************************
                        // Already using the SQLCommands class to do revision 107 everywhere, so just use one.
                        //***********************************************************************
                        try
                        {
                            // Revision 107 is delegated to SQLCommands; any exception from it is
                            // logged.
                            iScent2Library.SQLCommands.UpdateDBrev107();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 108)
                    {
                        //***********************************************************************
                        // Add in Cron Job stuff.
                        //***********************************************************************
                        try
                        {
                            // All three statements share one try. If Globals already exists, the
                            // CREATE fails and the INSERT is skipped, but the DELETE of every
                            // ScentOilStats row has already run.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM [ScentOilStats]";
                            ENQ();
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [Globals] ([LastActivityArchive] datetime)";
                            ENQ();
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO [Globals] ([LastActivityArchive]) VALUES (@dateTime)";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // The seed value is local time 30 days before the upgrade runs, so
                            // Globals starts with exactly one row.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@dateTime", System.DateTime.Now.AddDays(-30)));
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 109)
                    {
                        // The helper calls from here to 862 have no try around them in this
                        // method. Anything they throw leaves ValidateDB at once: later steps and
                        // the SYSTEM rewrite are skipped, SForm stays open and updating stays
                        // true.
                        iScent2Library.SQLCommands.DBUpdate109();
                    }

                    if (SQLRev < 110)
                    {
                        // DBUpdate110 is a member of this class, unlike the neighbouring steps,
                        // which call SQLCommands.
                        DBUpdate110();
                    }

                    if (SQLRev < 111)
                    {
                        iScent2Library.SQLCommands.DBUpdate111();
                    }

                    if (SQLRev < 112)
                    {
                        iScent2Library.SQLCommands.DBUpdate112();
                    }

                    if (SQLRev < 113)
                    {
                        try
                        {
                            // ForceReboot is added to each of the three unit tables in its own
                            // try. DBUpdate113 then runs even if some of these ALTERs failed.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit ADD ForceReboot bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE LoadUnit ADD ForceReboot bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE ConnectBackUnit ADD ForceReboot bit NOT NULL DEFAULT(0)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        iScent2Library.SQLCommands.DBUpdate113();
                    }

                    if (SQLRev < 114)
                    {

                        //***********************************************************************
                        // Create the Genre Play Library Table
                        //***********************************************************************
                        try
                        {
                            //Create tables if anything is missing.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE [GenrePlayLibrary] ([Slot] smallint, [Lock] varchar(3), [ID] varchar(8), [FullPath] varchar(max), [GenreName] varchar(16))";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                        try
                        {
                            // SelectedGenre is added to Unit only, as NOT NULL with an
                            // empty-string default.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "ALTER TABLE Unit ADD [SelectedGenre] varchar(16) NOT NULL DEFAULT('')";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                        }
                    }

                    if (SQLRev < 115)
                    {
                        DBUpdate115();
                    }

                    // From here on, thresholds and method numbers are offset: below 117 runs
                    // DBUpdate116, below 118 runs DBUpdate117, and so on up to DBUpdate119. For
                    // example, a stored 116 runs DBUpdate116, 117, 118 and 119 but not
                    // DBUpdate115.
                    if (SQLRev < 117)
                    {
                        DBUpdate116();
                    }

                    if (SQLRev < 118)
                    {
                        DBUpdate117();
                    }

                    if (SQLRev < 119)
                    {
                        DBUpdate118();
                    }

                    if (SQLRev < 120)
                    {
                        DBUpdate119();
                    }

                    // Each inner step catches its own errors, so this outer catch is reached only
                    // if setit or the success MessageBox throws.
                    try
                    {
                        try
                        {
                            // The revision is stored by replacing the SYSTEM table rather than
                            // updating its row. Drop, create and insert each have their own try,
                            // and each logs and prints its failure.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DROP TABLE SYSTEM";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        // This is the two-argument overload of setit, passing the label and the
                        // fixed percent of 25.
                        SForm.setit("Updating Revision Level", percent);

                        try
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "CREATE TABLE SYSTEM (REV int)";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        try
                        {
                            // RevLevel is an int converted into the SQL text, giving for example
                            // "INSERT INTO SYSTEM (REV) VALUES (120)".
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO SYSTEM (REV) VALUES (" + Convert.ToString(RevLevel) + ")";
                            ENQ();
                        }
                        catch (System.Exception ex)
                        {
                            InsertLog("gen", ex.ToString());
                            System.Console.WriteLine(ex.Message);
                        }

                        // The inner catches do not stop this message, so it appears whenever setit
                        // returns, whatever the outcome of the three SYSTEM statements.
                        MessageBox.Show("SUCCESS: Database has been updated to Revision Level " + Convert.ToString(RevLevel), "SQL Database Update");
                    }
                    catch (System.Exception ex)
                    {
                        InsertLog("gen", ex.ToString());
                        System.Console.Write(ex.Message);
                        MessageBox.Show("FATAL ERROR: Could not Revup database to Revision " + Convert.ToString(RevLevel), "SQL Error");
                        // Returning here skips closing SForm, resetting updating and calling
                        // Disconnect.
                        return;
                    }
                    // On normal completion, the form is closed, the updating flag cleared and the
                    // connection released, in that order.
                    SForm.Close();
                    updating = false;
                    Disconnect();
                }
            }
        }
    }
}
