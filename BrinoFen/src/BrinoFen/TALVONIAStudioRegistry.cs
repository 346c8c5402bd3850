using System;
using Microsoft.Win32;

namespace BrinoFen
{
    /// <summary>
    /// The program's registry key (HKCU\Software\TALVONIA\TALVONIA Studio) and the SQL Server
    /// connection string built from its values: SQLServerName, SQLDatabaseName, Authentication
    /// (0 = Windows, 1 = SQL login with SQLLogin/SQLPassword).
    /// </summary>
    public class TALVONIAStudioRegistry
    {
        public RegistryKey Key = Registry.CurrentUser.CreateSubKey(getRegString(false));

        public TALVONIAStudioRegistry()
        {
            // First start: no values yet. Like Program.Main's SingleManagement, write the defaults
            // (SQL login; the activity kept for 30 days) that SQLAccess reads with a cast, so the
            // connection strings can be built, the settings dialog opens and records can be read.
            if (Key.GetValue("Authentication") == null)
                Key.SetValue("Authentication", 1);
            if (Key.GetValue("ActivityDays") == null)
                Key.SetValue("ActivityDays", 30);
        }

        public static string getRegString(bool wow6432Node)
        {
            return wow6432Node ? "Software\\Wow6432Node\\TALVONIA\\TALVONIA Studio" : "Software\\TALVONIA\\TALVONIA Studio";
        }

        public static string MakeConnectionString(string database = null)
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            string server = (string)key.GetValue("SQLServerName");
            if (database == null)
                database = (string)key.GetValue("SQLDatabaseName", logclass.Database);
            switch ((int)key.GetValue("Authentication"))
            {
                case 0:
                    return "Server = tcp:" + server + "; Database = " + database + "; Trusted_Connection = True";
                case 1:
                    return "Server = tcp:" + server + "; Database = " + database + "; User ID = " + (string)key.GetValue("SQLLogin")
                        + "; Password = " + (string)key.GetValue("SQLPassword") + "; Trusted_Connection = False";
            }
            return null;
        }

        public static void SetSearchType(byte type)
        {
            logclass.SearchType = type;
            new TALVONIAStudioRegistry().Key.SetValue("SearchType", (int)type);
        }
    }
}
