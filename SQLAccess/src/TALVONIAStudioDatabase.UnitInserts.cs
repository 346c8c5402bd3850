using System;
using System.Globalization;
using System.Data.SqlClient;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Writes every entry of Global.Library as a row in one of three tables chosen by form: 1
        /// and 2 share Library, 3 uses LoadLibrary and 4 uses ConnectBackLibrary. With eraseit set,
        /// the rows for id are deleted first, so the inserts replace the stored set instead of
        /// adding to it.
        /// </summary>
        private void BuildLibrary(int form, TALVONIAStudioGlobal Global, bool eraseit, int id)
        {
            // An id of 0 skips both the delete and every insert.
            if (id == 0) return;

            if (eraseit)
            {
                // The delete is keyed on the id argument, while each insert below takes LibraryID
                // from its own entry, so the two need not match.
                if (form == 1 || form == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LIBRARY Where LibraryID = @LibraryID";
                if (form == 3) TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM LoadLibrary Where LoadLibraryID = @LibraryID";
                if (form == 4) TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM ConnectBackLibrary Where ConnectBackLibraryID = @LibraryID";
                // Each statement clears the shared command's parameters first so that none carry
                // over from earlier use.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", id));
                ENQ();
            }

            // An empty Library array still lets the delete run, which leaves the table with no
            // rows for that id.
            for (int i = 0; i < Global.Library.Length; i++)
            {
                if (form == 1 || form == 2) TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Library VALUES (@LibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";
                if (form == 3) TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO LoadLibrary VALUES (@LibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";
                if (form == 4) TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO ConnectBackLibrary VALUES (@LibraryID, @FileNumber, @FileID, @FileName, @FilePath, @FileSize, @ForceReload, @Genre, @Keep)";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LibraryID", Global.Library[i].LibraryID));
                // A FileNumber of 0 is replaced by the entry's 1-based position and written back
                // into Global. For example, i = 2 gives 3. Convert.ToInt16 throws an
                // OverflowException once i + 1 passes 32767.
                if (Global.Library[i].FileNumber == 0)
                {
                    Global.Library[i].FileNumber = Convert.ToInt16(i + 1);
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", Global.Library[i].FileNumber));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ForceReload", Global.Library[i].ForceReload));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Keep", Global.Library[i].Keep));
                // Null strings are set to "" on the entry itself, not only on the parameter, so
                // callers see the change afterwards.
                if (Global.Library[i].FileID == null)
                {
                    Global.Library[i].FileID = "";
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileID", Global.Library[i].FileID));
                if (Global.Library[i].FileName == null)
                {
                    Global.Library[i].FileName = "";
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileName", Global.Library[i].FileName));
                if (Global.Library[i].Genre == null)
                {
                    Global.Library[i].Genre = "";
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Genre", Global.Library[i].Genre));
                if (Global.Library[i].FilePath == null)
                {
                    Global.Library[i].FilePath = "";
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FilePath", Global.Library[i].FilePath));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileSize", Global.Library[i].FileSize));
                // One insert runs per entry, after its parameters are set and before the next pass
                // clears them.
                ENQ();
            }
        }

        private void InsertExtendedData(int mode, TALVONIAStudioGlobal Global, int from_who)
        {
            string value;
            int temp = 0;

            if (mode == 1 || mode == 2)
            {
                // A null Firmware string converts to 0, so it counts as older than 7.22. A string
                // that is not a number makes the conversion throw. Mode 2 resets the settings
                // whatever the firmware.
                if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7.22M || mode == 2)
                {
                    Global.Unit.AutoIP = true;
                    Global.Unit.SubnetMask = "0.0.0.0";
                    Global.Unit.DefaultGateway = "0.0.0.0";
                    Global.Unit.AutoDNS = true;
                    Global.Unit.PreferredDNS = "0.0.0.0";
                    Global.Unit.AlternateDNS = "0.0.0.0";
                    if (mode == 1)
                    {
                        Global.Unit.PreferredDNS = "8.8.8.8";
                        Global.Unit.AlternateDNS = "8.8.4.4";
                    }
                    Global.Unit.ConnectByIP1 = true;
                    Global.Unit.ConnectByIP2 = true;
                    Global.Unit.ConnectByDNS1Address = "";
                    Global.Unit.ConnectByDNS2Address = "";
                }
                // Modes 1 and 2 lock the network even when the firmware check skipped the reset.
                Global.Unit.LockNetwork = true;
            }

            // The stored modes are inverted flags: automatic or true becomes 0, and manual or
            // false becomes 1.
            if (Global.Unit.AutoIP) temp = 0; else temp = 1;
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IPMODE", temp));
            value = Global.Unit.IPAddress;
            if (value == null) value = "0.0.0.0";
            if (!(value.Length > 1)) value = "0.0.0.0";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IPAddress", value));
            value = Global.Unit.SubnetMask;
            if (value == null) value = "0.0.0.0";
            if (!(value.Length > 1)) value = "0.0.0.0";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SUBNET", value));
            value = Global.Unit.DefaultGateway;
            if (value == null) value = "0.0.0.0";
            if (!(value.Length > 1)) value = "0.0.0.0";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@GATEWAY", value));
            if (Global.Unit.AutoDNS) temp = 0; else temp = 1;
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DNSMODE", temp));
            value = Global.Unit.PreferredDNS;
            if (value == null) value = "0.0.0.0";
            if (!(value.Length > 1)) value = "0.0.0.0";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DNS1", value));
            value = Global.Unit.AlternateDNS;
            if (value == null) value = "0.0.0.0";
            if (!(value.Length > 1)) value = "0.0.0.0";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DNS2", value));
            if (mode == 3)
            {
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Global.Unit.SerialNo));
            }
            else
            {
                if (Global.Unit.ConnectByIP1) temp = 0; else temp = 1;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CBMODE1", temp));
                value = Global.Unit.ConnectByDNS1Address;
                if (value == null) value = "0.0.0.0";
                if (!(value.Length > 1)) value = "0.0.0.0";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CBURL1", value));
                if (Global.Unit.ConnectByIP2) temp = 0; else temp = 1;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CBMODE2", temp));
                value = Global.Unit.ConnectByDNS2Address;
                if (value == null) value = "0.0.0.0";
                if (!(value.Length > 1)) value = "0.0.0.0";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CBURL2", value));
                // FadeAudioVolume is sent as a plain int, with no range check.
                temp = Global.Unit.FadeAudioVolume;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FadeAudioVolume", temp));
                temp = 0;
                if (Global.Unit.LockNetwork) temp = 1;
                // When from_who is 1, @LockNetwork is sent as 1 whatever Global.Unit.LockNetwork
                // holds.
                if (from_who == 1 || from_who == 1)
                {
                    temp = 1;
                }
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LockNetwork", temp));
            }
        }
    }
}
