/*
 * Keeps the program's shared static settings and flags, and provides helpers that classify unit
 * serial numbers by their leading character, parse and compare firmware version strings and file
 * names, reset schedule entries, and write log files under the system drive root. Many helpers
 * read the shared fields instead of taking parameters: SelectUnitMode decides whether serials
 * starting with "M" or "S" are accepted, and the bits of active switch the two text logs on or
 * off. Setting either unit password property can clear useMainPass, and nothing here sets it back
 * to true.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using static BrinoFen.TALVONIAStudioGlobal;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;


namespace BrinoFen
{
    public class logclass
    {
        /// <summary>
        /// Read once, when the class is first used; when the registry value is absent, GetValue
        /// returns the "" default, so IDCode is "".
        /// </summary>
        public static string IDCode = Convert.ToString(new TALVONIAStudioRegistry().Key.GetValue("IDCode", ""));
        public static byte SearchType = 2;
        public static string ScentAlertInterval = "";
        public static string GlobalStreamMode;
        public static int GlobalGroupMode = -1;
        public static string GlobalGroupType = "";
        public static bool ForceAnalogLoad = false;
        public static byte SCHEDULE_TYPE_REVOKE = 255;
        public static byte UnitPermissions = 1;

        static public int remoteslaves = 0;
        static public string hostid = "";
        static public bool net_mode = false;
        static public bool net_server = false;
        static public int active = 0;
        static public bool RefreshCustomer = false;
        static public bool FirstTCA = true;
        /// <summary>
        /// Created with an initial count of 0 and a maximum of 1, so the first WaitOne blocks until
        /// some caller releases it, and releasing it twice without a wait in between throws.
        /// </summary>
        static public System.Threading.Semaphore TCALock = new System.Threading.Semaphore(0, 1);
        static public bool WebApp = false;
        static public byte GlobalOpenForm = 0;
        static public string SelectUnitMode = "";
        static public int AllowGroupFirmwareUpdates = 0;
        static public string userLibDIR = "";
        static public string WatchUnit = null;
        static public bool WPDEBUG = false;

        /// <summary>
        /// The setter tests both stored passwords before the new value is stored. Example: starting
        /// from "NONE"/"NONE", setting Default to "abc" leaves useMainPass true; after Previous is
        /// also set, the next set of either property turns it false.
        /// </summary>
        static public string DefaultUnitPassword
        {
            get
            {
                return _DefaultUnitPassword;
            }
            set
            {
                if ((logclass._DefaultUnitPassword != "NONE") && (logclass._PreviousUnitPassword != "NONE"))
                {
                    useMainPass = false;
                }
                logclass._DefaultUnitPassword = value;
            }
        }
        /// <summary>
        /// Shares the same rule as DefaultUnitPassword, so the order in which the two passwords are
        /// assigned decides when useMainPass is cleared.
        /// </summary>
        static public string PreviousUnitPassword
        {
            get
            {
                return _PreviousUnitPassword;
            }
            set
            {
                if ((logclass._DefaultUnitPassword != "NONE") && (logclass._PreviousUnitPassword != "NONE"))
                {
                    useMainPass = false;
                }
                logclass._PreviousUnitPassword = value;
            }
        }
        /// <summary>
        /// "NONE" marks a password that has not been set; the two setters compare against this
        /// exact text.
        /// </summary>
        static private string _DefaultUnitPassword = "NONE";
        static public string _PreviousUnitPassword = "NONE";
        static public string PCUser = Environment.MachineName;
        /// <summary>
        /// The drive root of the system folder, ending in a separator ("/" under Mono). The log paths
        /// below append file names with no separator and rely on that trailing separator.
        /// </summary>
        static public string RootDir = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar);
        /// <summary>
        /// Folder of the running assembly: its CodeBase URI is turned into a local path and the
        /// file name is stripped.
        /// </summary>
        static public string AppDIR = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        static public string AutoFixSerial = "";
        static public bool StartInScent = false;
        static public byte StayConnectedAlwayChecked = (byte)0;
        static public bool disconnect = false;
        static public bool connected = false;
        static public bool UploadDownload = false;
        static public string WinVer = "Win7";
        static public bool StreamChanged = false;
        static public bool firmwareChanged = false;
        static public bool BConfigPause = false;
        static public bool LibraryWritePause = false;
        static public bool useMainPass = true;
        static public bool LogErrors = false;
        static public bool LogIncommingConnections = false;
        static public int MaximumPendingInboundConnections = 300;
        static public int InboundThreadSleep = 250;
        static public System.Collections.Generic.Dictionary<string, List<string>> SPDEBUG = null;
        static public bool sendToWeb = false;
        static public string Database = "TALVONIAStudioDatabase";
        // WriteDatabase source forms (the SetPlayLists form numbers) and callers.
        public const int WRITE_FROM_CUSTOMER = 1, WRITE_FROM_SCHEDULE = 2, WRITE_FROM_LOADSCHEDULE = 3, WRITE_FROM_CONNECTBACKSCHEDULE = 4;
        public const int LOAD_PASSIVE = 0, LOAD_ACTIVE = 1;
        // SetPlayLists channel and list (quarter) numbers.
        public const int CHANNEL_A = 0, CHANNEL_B = 1;
        public const int _1_TRACK = 1, _2_TRACK_ADVANCED = 2, _2_TRACK_BASIC = 3, MIXER = 4;
        static public string client_id = "";
        /// <summary>
        /// Used for its letter order only: a firmware revision letter ranks by its index here, and
        /// a character not found gets -1.
        /// </summary>
        static private string alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// True when the unit's firmware is at least major 7, build 36, revision R6 (see
        /// CheckExtFirmware). Serials starting with "A" are not excluded here.
        /// </summary>
        static public bool IsUnitForceRebootCapable(TALVONIAStudioGlobal unitGlobal)
        {
            return CheckExtFirmware(7, 36, 'R', 6, true, unitGlobal);
        }
        /// <summary>
        /// FirmwareEX is split on '-'; the second character of field 1 is the major digit, field 2
        /// an integer build, and field 3 a letter followed by a digit. The fields are compared in
        /// that order, and the method returns true when the firmware is equal to or newer than the
        /// threshold. Example with threshold 7, 36, 'R', 6: fields "V7", "37", "A0" give true,
        /// because build 37 beats 36; fields "V7", "36", "R5" give false, because 5 &lt; 6. A field
        /// that is too short or not numeric throws, and the catch turns that into false.
        /// </summary>
        static public bool CheckExtFirmware(int chkInt1, int chkInt2, Char ChkLett, int chkInt3, bool iScentAllowed, TALVONIAStudioGlobal unitGlobal)
        {
            bool aReturn = false;
            if ((iScentAllowed == false) && (unitGlobal.Unit.SerialNo.StartsWith("A")))
            {
                return false;
            };

            //Check for firmware existance
            if ((unitGlobal.Unit.FirmwareEX.Contains("-") == false) || (unitGlobal.Unit.FirmwareEX == "----"))
            {
                return false;
            }
            else
            {
                string[] FirmOut = unitGlobal.Unit.FirmwareEX.Split(new char[] { '-' });

                try
                {
                    if (Convert.ToInt32(FirmOut[1][1].ToString()) > chkInt1)
                    {
                        aReturn = true;
                    }
                    else if (Convert.ToInt32(FirmOut[1][1].ToString()) == chkInt1)
                    {
                        if (Convert.ToInt32(FirmOut[2]) > chkInt2)
                        {
                            aReturn = true;
                        }
                        else if (Convert.ToInt32(FirmOut[2]) == chkInt2)
                        {
                            if (alpha.IndexOf(FirmOut[3][0]) > alpha.IndexOf(ChkLett))
                            {
                                aReturn = true;
                            }
                            else if (alpha.IndexOf(FirmOut[3][0]) == alpha.IndexOf(ChkLett))
                            {
                                if (Convert.ToInt32(FirmOut[3][1].ToString()) >= chkInt3)
                                {
                                    aReturn = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                return aReturn;
            }
        }
        static public void writeWPDEBUG(string unit, string line)
        {
            if (Directory.Exists(Path.GetPathRoot(Environment.SystemDirectory)) == false)
            {
            }
        }
        /// <summary>
        /// Keeps only printable ASCII (space through '~'). Tabs, line breaks and every non-ASCII
        /// character are dropped, for example "a\tb" becomes "ab".
        /// </summary>
        static public string StripNonAscii(string fx)
        {
            string fixedString = "";
            for (int i = 0; i < fx.Length; i++)
            {
                char c = fx[i];
                if (c >= 32 && c <= 126)
                {
                    fixedString = fixedString + c.ToString();
                }
            }
            return fixedString;
        }

        /// <summary>
        /// Resets the entry at index i in the caller's array: every field becomes 0 and Repeat
        /// becomes false. Other entries are not touched, and an i outside the array throws.
        /// </summary>
        static public void ClearExtraSchedules(int i, TALVONIAStudioPlaySchedule[] scheduleArray)
        {

            scheduleArray[i].PlayScheduleID = 0;
            scheduleArray[i].PlayScheduleNumber = 0;
            scheduleArray[i].Type = 0;
            scheduleArray[i].DayOfWeek = 0;
            scheduleArray[i].DayOfMonth = 0;
            scheduleArray[i].StartMonth = 0;
            scheduleArray[i].StartDay = 0;
            scheduleArray[i].StartYear = 0;
            scheduleArray[i].StartHours = 0;
            scheduleArray[i].StartMinutes = 0;
            scheduleArray[i].StartSeconds = 0;
            scheduleArray[i].StopMonth = 0;
            scheduleArray[i].StopDay = 0;
            scheduleArray[i].StopYear = 0;
            scheduleArray[i].StopHours = 0;
            scheduleArray[i].StopMinutes = 0;
            scheduleArray[i].StopSeconds = 0;
            scheduleArray[i].Repeat = false;
            scheduleArray[i].RepeatCount = 0;
            scheduleArray[i].Interval = 0;
            scheduleArray[i].Action = 0;

        }

        /// <summary>
        /// A null mode is stored back as "NONE", so this call also changes GlobalStreamMode. Any
        /// mode containing "NONE" blocks streaming; any other text, even "", allows it.
        /// </summary>
        public static bool AllowStream()
        {
            bool returnResult = false;
            if (GlobalStreamMode == null) GlobalStreamMode = "NONE";
            if (GlobalStreamMode.Contains("NONE") == true) returnResult = false; else returnResult = true;
            return returnResult;

        }
        /// <summary>
        /// Follows the same rule as IsTypeiLink, so the result also depends on SelectUnitMode.
        /// </summary>
        static public bool UnitAllowsFirmwareUpdate(String sn)
        {
            if (logclass.IsTypeiLink(sn) == true)
            { return true; }
            else
            { return false; }
        }

        /// <summary>
        /// Gathers every digit in the file name (without extension), takes the three digits that
        /// start at the first '7', and puts a dot after the first of them. Example: "fw2_7315"
        /// gives digits "27315", which become "731" and then 7.31. If there is no '7', or fewer
        /// than three digits follow it, Substring throws.
        /// </summary>
        static public decimal GetFirmwareVerFromPath(String path)
        {
            string foundfirmver = "";
            string filn = Path.GetFileNameWithoutExtension(path);
            for (int i = 0; i < filn.Length; i++)
            {
                Char c = filn[i];
                if (Char.IsNumber(c))
                {
                    foundfirmver = foundfirmver + c.ToString();
                }
            }
            foundfirmver = foundfirmver.Substring(foundfirmver.IndexOf('7'), 3);
            foundfirmver = foundfirmver.Insert(1, ".");
            return Convert.ToDecimal(foundfirmver, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Version 7.32 splits firmware into two groups that do not mix: the unit's version and the
        /// file's version must both be below 7.32 or both at or above it. Example: unit "7.35" with
        /// file 7.31 shows the first message and returns false. The unit version is parsed with the
        /// invariant culture, so it must use a dot.
        /// </summary>
        static public bool CheckFirmwareVerFromPath(String path, String firmware)
        {
            decimal firm = GetFirmwareVerFromPath(path);

            if ((Convert.ToDecimal(firmware, CultureInfo.InvariantCulture) >= 7.32m) && (firm < 7.32m))
            {
                System.Windows.Forms.MessageBox.Show("You have chosen a version of firmware that is not compatible with your unit. Select a firmware greater than or equal to v7.32 and try agin...");
                return false;
            }
            else if ((Convert.ToDecimal(firmware, CultureInfo.InvariantCulture) < 7.32m) && (firm >= 7.32m))
            {
                System.Windows.Forms.MessageBox.Show("You have chosen a version of firmware that is not compatible with your unit. Select a firmware less than or equal to v7.31 and try agin...");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Firmware version fw 7 or higher expects a .TAR file, and lower versions expect .BIN; the
        /// extension is the text after the last dot and is compared case-insensitively. Example:
        /// "pkg.v7.tar" with fw "7.10" passes. fw is parsed before name is checked, so a bad fw
        /// throws even when name is null. With msg false the method fails without showing any
        /// dialog.
        /// </summary>
        static public bool ValidateFirmwareName(String name, String fw, bool msg)
        {
            bool ISNEW = false;
            if (Convert.ToDecimal(fw, CultureInfo.InvariantCulture) >= 7m) ISNEW = true; else ISNEW = false;
            if (name == null) return false;
            if (name.Length == 0) return false;
            name = name.Trim();
            if (name.Length > 256)
            {
                if (msg)
                    MessageBox.Show("Firmware File <" + name + "> has a filename/pathname that is too long.\r\n", "File Path Error", MessageBoxButtons.OK);
                return false;
            }
            string[] split = name.Split(new Char[] { '.' });
            if (split.Length <= 1)
            {
                if (msg)
                    MessageBox.Show("Firmware File <" + name + "> has a invalid name or type.\r\n", "Firmware Error", MessageBoxButtons.OK);
                return false;
            }
            string ext = split[split.Length - 1];
            if (ISNEW)
            {

                if (ext.ToUpper().Equals("TAR") == false)
                {
                    if (msg)
                        MessageBox.Show("Firmware File <" + name + "> has a invalid name or type.\r\n", "Firmware Error", MessageBoxButtons.OK);
                    return false;
                }
            }
            else
            {

                if (ext.ToUpper().Equals("BIN") == false)
                {
                    if (msg)
                        MessageBox.Show("Firmware File <" + name + "> has a invalid name or type.\r\n", "Firmware Error", MessageBoxButtons.OK);
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Serials starting with "M" or "S" are rejected unless SelectUnitMode contains "MSTREAM"
        /// or "SSTREAM" in turn; every other serial is allowed.
        /// </summary>
        static public bool AllowSpecialUnits(String sn)
        {
            bool allow = true;
            //check if m-stream and only if so are we in mstream mode
            if (sn.StartsWith("M") == true)
            {
                if (SelectUnitMode.Contains("MSTREAM") == false) allow = false;
            }

            if (sn.StartsWith("S") == true)
            {
                if (SelectUnitMode.Contains("SSTREAM") == false) allow = false;
            }
            return allow;
        }
        static public bool WebAppIsTypeiLink(String sn)
        {
            return localIsTypeiLink(sn, true);
        }
        static public bool IsTypeiLink(String sn)
        {
            return localIsTypeiLink(sn, false);
        }
        /// <summary>
        /// Only 8-character serials can pass. With nummatch set, characters 2 to 8 must all be
        /// digits. A leading "K" always passes, while "M" and "S" pass only in the matching
        /// SelectUnitMode. Example: "M1234567" with an empty mode gives false. Exceptions inside
        /// the try, such as a null SelectUnitMode, are logged through FLELOG and give false.
        /// </summary>
        static private bool localIsTypeiLink(String sn, bool nummatch)
        {
            int l = sn.Length;
            if (l != 8)
                return false;
            try
            {
                bool check = true;
                if (nummatch)
                {
                    for (int i = 1; i < l; i++)
                    {
                        if ((sn[i] >= '0') && (sn[i] <= '9'))
                            check = true;
                        else
                            check = false;
                        if (check == false)
                            return false;
                    }
                }
                if (sn.StartsWith("K") == true)
                {
                    return true;
                }
                if (SelectUnitMode.Contains("MSTREAM"))
                {
                    if (sn.StartsWith("M") == true)
                    {
                        return true;
                    }
                }
                if (SelectUnitMode.Contains("SSTREAM"))
                {
                    if (sn.StartsWith("S") == true)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                FLELOG(sn, ex.Message);
            }
            return false;
        }
        /// <summary>
        /// The checks run in order and a later match replaces an earlier one; with no match the
        /// result is "??????". For serials starting with '7' or '8', night picks the "an" name.
        /// </summary>
        static public string TypeString(String sn, bool night)
        {
            string result = "??????";
            if (sn.StartsWith("T") == true)
            {
                result = "Tel-A-Greeter";
            }
            if (IsTypeiLink(sn) == true)
            {
                result = "iLink";
            }
            if ((sn.StartsWith("8")) || (sn.StartsWith("7")))
            {
                if (night)
                    result = "TELink 700an";
                else
                    result = "TELink 700a";
            }
            else if (sn.StartsWith("5"))
            {
                result = "TELink 750a";
            }
            else if (sn.StartsWith("9"))
            {
                result = "TELink 1200a";
            }
            return result;
        }
        /// <summary>
        /// Valid means an analog prefix ('7', '8', '5' or '9') or the iLink rule of IsTypeiLink.
        /// </summary>
        static public bool IsUnitValid(String sn)
        {
            if (IsUnitAnalog(sn) == true) return true;
            if (IsUnitiLink(sn) == true) return true;
            return false;
        }
        /// <summary>
        /// Exceptions such as a null serial are swallowed and give false.
        /// </summary>
        static public bool IsUnitiLink(String sn)
        {
            try
            {
                if (sn.StartsWith("8") == true) return false;
                if (IsTypeiLink(sn)) return true;
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// The large analog models are the ones whose serial starts with '5' or '9'.
        /// </summary>
        static public bool IsUnitLargeAnalog(String sn)
        {
            try
            {
                if (sn == null) return false;
                if (sn.StartsWith("5") == true)
                    return true;
                if (sn.StartsWith("9") == true)
                    return true;
            }
            catch (Exception)
            { }
            return false;
        }


        static public bool IsUnitGreeter(String sn)
        {
            try
            {
                if (sn == null) return false;
                if (sn.StartsWith("T") == true) return true;
            }
            catch (Exception)
            { }
            return false;
        }
        /// <summary>
        /// Requires an iLink serial and a FirmwareEX of exactly six dash-separated fields, where
        /// the sixth field is "1" and the fifth is not "4". Example: "a-b-c-d-2-1" gives true, and
        /// "a-b-c-d-4-1" gives false.
        /// </summary>
        static public bool IsUnitRFCapable(TALVONIAStudioGlobal Global)
        {
            bool returnResult = false;


            if (IsUnitiLink(Global.Unit.SerialNo) == false)
                return false;

            if (Global.Unit.FirmwareEX.Length > 0)
            {
                if (Global.Unit.FirmwareEX.Contains("----") == false)
                {
                    string[] FirmOut = Global.Unit.FirmwareEX.Split(new char[] { '-' });
                    if (FirmOut.Length == 6)
                    {
                        if (FirmOut[5].Trim().Equals("1")) returnResult = true;
                    }

                    if (returnResult == true)
                    {
                        if (FirmOut[4].Trim().Equals("4")) returnResult = false;
                    }
                }
            }
            return returnResult;
        }
        /// <summary>
        /// Only the first character is checked against '7', '8', 'K', 'S' and 'M'. An empty text
        /// throws.
        /// </summary>
        static public bool IsValidUnitPrefix(String text)
        {
            String prefixes = "78KSM";
            return prefixes.Contains(text[0].ToString());
        }
        static public bool IsUnitAnalog(String sn)
        {
            try
            {
                if (sn == null) return false;
                if (sn.StartsWith("7") == true)
                    return true;
                if (sn.StartsWith("8") == true)
                    return true;
                if (IsUnitLargeAnalog(sn) == true)
                    return true;
            }
            catch (Exception)
            { }
            return false;
        }
        /// <summary>
        /// Runs only when bit 2 of active is set, and appends one line stamped with the time of day
        /// (no date) to data_log.txt at the drive root. Write errors are ignored.
        /// </summary>
        static public void FLELOGD(String txt)
        {
            if ((active & 2) == 0) return;
            TextWriter file;
            string s;
            System.DateTime now = System.DateTime.Now;
            try
            {
                object mylock = new object();
                lock (mylock)
                {
                    file = new StreamWriter(logclass.RootDir + "data_log.txt", true);
                    s = now.TimeOfDay.ToString() + ":<" + txt + ">";
                    file.WriteLine(s);
                    file.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Empties RootDir\temp\talvonia but keeps the folder itself. The first failure silently
        /// ends the cleanup.
        /// </summary>
        static public void CleanTempFiles()
        {
            try
            {
                string path = logclass.RootDir + "temp\\talvonia";
                DirectoryInfo di = new DirectoryInfo(path);

                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    dir.Delete(true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same pattern as FLELOGD, but switched by bit 1 of active and writing to trace_log.txt
        /// with the unit serial in the line. For example, active = 3 turns on both logs.
        /// </summary>
        static public void FLELOG(String sn, String txt)
        {
            if ((active & 1) == 0) return;
            TextWriter file;
            string s;
            System.DateTime now = System.DateTime.Now;
            try
            {
                object mylock = new object();
                lock (mylock)
                {
                    file = new StreamWriter(logclass.RootDir + "trace_log.txt", true);
                    s = now.TimeOfDay.ToString() + "Unit-->" + sn + ":<" + txt + ">";
                    file.WriteLine(s);
                    file.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes each error to its own file in the iConnectErrors folder, named from the current
        /// time with spaces, '/' and ':' replaced so the name is a legal file name. If that name
        /// already exists, it waits one second and builds the name again, while DoEvents keeps the
        /// window responsive during the wait. If the write fails, a message box shows the exception
        /// together with the original text.
        /// </summary>
        static public void ErrorLog(String sn, String txt)
        {
            try
            {
                string fname;
                System.DateTime now = System.DateTime.Now;
                fname = now.ToString();
                fname = fname.Replace(' ', '_');
                fname = fname.Replace('/', '-');
                fname = fname.Replace(':', '-');
                if (Directory.Exists(logclass.RootDir + "iConnectErrors") == false)
                {
                    Directory.CreateDirectory(logclass.RootDir + "iConnectErrors");
                }

                while (File.Exists(logclass.RootDir + "iConnectErrors\\" + fname + ".txt") == true)
                {
                    System.Threading.Thread.Sleep(1000);
                    now = System.DateTime.Now;
                    fname = now.ToString();
                    fname = fname.Replace(' ', '_');
                    fname = fname.Replace('/', '-');
                    fname = fname.Replace(':', '-');
                    System.Windows.Forms.Application.DoEvents();
                }

                File.WriteAllText(logclass.RootDir + "iConnectErrors\\" + fname + ".txt", "Unit: " + sn + ", message: " + txt);
            }
            catch (Exception e)
            {
                MessageBox.Show("error write to error log: " + e.ToString() + " org message: Unit: " + sn + ", message: " + txt);
            }
        }
    }
}
