/*
 * Keeps the program's settings in static fields and stores them in the file QeR34Y6i1 next to the
 * executable, one value per line in the order given by Identifiers. GetSettings and SaveSetting
 * both call CheckSettingsFile first, which moves the values of an older QeR34Y6i file into the
 * line file if that file exists, or else creates the line file from the current field values.
 * GetSettings loads every field and reports whether the database settings are complete, and
 * MakeSQLConnectionString builds a SQL Server connection string from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace BrinoFen {
    public static class Settings
    {
        /// <summary>
        /// Folder of the running assembly, taken from its CodeBase URI as a local path; both
        /// settings files are read and written here.
        /// </summary>
        private static string AppDIR = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        /// <summary>
        /// Root of the drive that holds the system folder, for example C:\.
        /// </summary>
        public static string RootDir = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar);

        public static int Port = 3003;
        public static Int16 MaxConnections = 100;
        public static string UserLibDIR = "";
        public static bool SQLAuth = true;
        public static string Server = "";
        public static string DB = "";
        public static string User = "";
        public static string Pass = "";

        /// <summary>
        /// Set by SaveSetting after each write so other code can tell that a stored setting
        /// changed.
        /// </summary>
        public static bool ChangeMade = false;

        /// <summary>
        /// Reads the eight lines by position; a missing line or a number or boolean that does not
        /// convert throws. An empty library folder is replaced by a userlib folder under AppDIR and
        /// written back. Returns false when server or database is empty, or when SQL authentication
        /// is on and user or password is empty.
        /// </summary>
        public static bool GetSettings()
        {
            CheckSettingsFile();
            string[] fileStrings = File.ReadAllLines(AppDIR + "\\QeR34Y6i1");
            
            Port = Convert.ToInt32(fileStrings[0]);
            MaxConnections = Convert.ToInt16(fileStrings[1]);

            string temp = fileStrings[2];

            if(temp == "")
            {
                UserLibDIR = AppDIR + "\\userlib";
                SaveSetting(Identifiers.UserLibDIR,UserLibDIR);
            }
            else
            {
                UserLibDIR = temp;
            }    
            
            SQLAuth = Convert.ToBoolean(fileStrings[3]);
            Server = fileStrings[4];
            DB = fileStrings[5];
            User = fileStrings[6];
            Pass = fileStrings[7];

            if (!((Server != "") && (DB != "")) || (SQLAuth && ((User == "") || (Pass == ""))))
            {
                return false;
            }
            return true;
        }

        public static void CheckSettingsFile()
        {
            List<string> converted = null;
            // The older file holds all settings in one text; each value is the text between the
            // first and second occurrence of its own control character, taken in Identifiers
            // order. The old file is then deleted, so this conversion runs only once.
            if (File.Exists(AppDIR + "\\QeR34Y6i"))
            {
                string fileContents = File.ReadAllText(AppDIR + "\\QeR34Y6i");
                converted = new List<string>();
                converted.Add(fileContents.Split('\u0007')[1]);
                converted.Add(fileContents.Split('\u0008')[1]);
                converted.Add(fileContents.Split('\u000E')[1]);
                converted.Add(fileContents.Split('\u000B')[1]);
                converted.Add(fileContents.Split('\u000C')[1]);
                converted.Add(fileContents.Split('\u000F')[1]);
                converted.Add(fileContents.Split('\u0010')[1]);
                converted.Add(fileContents.Split('\u0011')[1]);
                File.Delete(AppDIR + "\\QeR34Y6i");
            }

            // The line file is written only when it is absent, so existing values are never
            // overwritten here; empty User and Pass fields get defaults before the field values
            // are used.
            if (!File.Exists(AppDIR + "\\QeR34Y6i1"))
            {
                if (User == "") { User = "sa"; }
                if (Pass == "") { Pass = "YOUR_PASSWORD"; }

                List<string> toWrite;
                if (converted == null)
                {
                    toWrite = new List<string>()
                    { 
                        Port.ToString(),
                        MaxConnections.ToString(),
                        UserLibDIR,
                        SQLAuth.ToString(),
                        Server,
                        DB,
                        User,
                        Pass
                    };
                }
                else
                {
                    toWrite = converted;
                }
                File.WriteAllLines(AppDIR + "\\QeR34Y6i1", toWrite.ToArray());
            }
        }

        /// <summary>
        /// Rewrites the whole file with one line replaced; setting is the line index from
        /// Identifiers, so Identifiers.UserLibDIR (2) replaces the third line. Only the file
        /// changes, not the matching static field.
        /// </summary>
        public static void SaveSetting(int setting, string value)
        {
            CheckSettingsFile();
            string[] fileStrings = File.ReadAllLines(AppDIR + "\\QeR34Y6i1");

            fileStrings[setting] = value;

            File.Delete(AppDIR + "\\QeR34Y6i1");
            File.WriteAllLines(AppDIR + "\\QeR34Y6i1", fileStrings);

            ChangeMade = true;
        }

        /// <summary>
        /// Type 0 names the database in the string; any other type leaves it out, for example
        /// Server = tcp:host; Trusted_Connection = True with Windows authentication. When the
        /// settings are incomplete, by the same test as GetSettings, the result comes from
        /// TALVONIAStudioRegistry.MakeConnectionString(null).
        /// </summary>
        public static string MakeSQLConnectionString(byte type = 0)
        {
            if ((Server == "") || (DB == "") || (SQLAuth && ((User == "") || (Pass == ""))))

                {
                return TALVONIAStudioRegistry.MakeConnectionString(null);

                }

            if (type == 0)
            {
            
                if (SQLAuth)
                {
                    return "Server = tcp:" + Server + "; Database = " + DB + "; User ID = " + User + "; Password = " + Pass + "; Trusted_Connection = False";
                }
                else
                {
                    return "Server = tcp:" + Server + "; Database = " + DB + "; Trusted_Connection = True";
                }        
            }
            else 
            {
                if (SQLAuth)
                {

                    return "Server = tcp:" + Server + "; User ID = " + User + "; Password = " + Pass + "; Trusted_Connection = False";
                }
                else
                {
                    return "Server = tcp:" + Server + "; Trusted_Connection = True";
                }    
            }
           
        }
    }
   

}
