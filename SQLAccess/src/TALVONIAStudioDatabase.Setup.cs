using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BrinoFen;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// Creates the database from the install script shipped in this assembly (Install/TALVONIAStudioDatabase.sql,
        /// schema revision 120) when the server does not list the database named in the settings
        /// (SQLDatabaseName). The script builds the database under that name (the script's
        /// TALVONIAStudioDatabase, logclass.Database, is renamed), so a second database such as the
        /// restore's "-new" one can be made from the settings too. Returns true when the database was
        /// there or the script ran.
        /// </summary>
        public bool CreateDatabase()
        {
            // The database may not exist yet, so sp_databases and the script run on master.
            string connectionString = ConnectionString;
            ConnectionString = TALVONIAStudioRegistry.MakeConnectionString("master");
            try
            {
                GetDatabaseList();
            }
            finally
            {
                ConnectionString = connectionString;
                TALVONIAStudioDatabaseSqlCommand.CommandType = CommandType.Text;
            }
            if (DatabaseList.Contains((string)Registry.Key.GetValue("SQLDatabaseName")))
                return true;

            string script;
            using (Stream stream = typeof(TALVONIAStudioDatabase).Assembly.GetManifestResourceStream("SQLAccess.Install.TALVONIAStudioDatabase.sql"))
            using (StreamReader reader = new StreamReader(stream))
                script = reader.ReadToEnd().Replace("[" + logclass.Database + "]", "[" + (string)Registry.Key.GetValue("SQLDatabaseName") + "]");
            return RunQuery(script, "master", true);
        }

        /// <summary>
        /// Reads the general notes stored under this serial number into Global.Notes, in note
        /// number order: the counterpart of WriteGeneralNotes.
        /// </summary>
        public void ReadGeneralNotes(String SerialNo, ref TALVONIAStudioGlobal Global)
        {
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Number, DateTime, Field1, Field2 FROM GeneralNotes WHERE IDCode = @IDCode ORDER BY Number";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@IDCode", (object)SerialNo ?? DBNull.Value));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            for (int i = 0; i < Global.Notes.Length && TALVONIAStudioDatabaseSqlDataReader.Read(); i++)
            {
                Global.Notes[i].Number = TALVONIAStudioDatabaseSqlDataReader.GetInt16(0);
                Global.Notes[i].DateTime = TALVONIAStudioDatabaseSqlDataReader.GetDateTime(1);
                Global.Notes[i].Logon = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                Global.Notes[i].Description = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
            }
            TALVONIAStudioDatabaseSqlDataReader.Close();
        }

        /// <summary>
        /// Sets the Dirty flag on every iLinkUsers row of the group(s) the user belongs to.
        /// </summary>
        public bool UpdateUserDirtyByGroup(string user, int Dirty)
        {
            try
            {
                CloseTheReader();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET Dirty = @Dirty WHERE UserGroup IN (SELECT UserGroup FROM iLinkUsers WHERE UserID = @UserID)";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", user));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Dirty", Dirty));
                ENQ();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                return false;
            }
            return true;
        }
    }
}
