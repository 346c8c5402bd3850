/*
 * Runs the user, unit and message queries of the TALVONIAStudioDatabase class against SQL Server
 * tables such as iLinkUsers, Unit, UserLibrary, UserPlayList, UserPlayListTable and UserSchedule.
 * It checks web logins against salted PBKDF2 hashes and rewrites plain-text passwords as hashes
 * after a successful login, lists a user's units, builds the admin view of units and their users,
 * and loads one unit's library, playlists and schedules into Global.RemoteApp. Every method shares
 * one command field and one reader field: it clears the parameters, sets the text, reads, and
 * closes the reader before the command is reused. Some methods call Connect and Disconnect
 * themselves, while ValidateUser, GetUnitList, GetAdmin and GetSerialNoViaAccountNumber run on
 * whatever connection is already open.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Net.NetworkInformation;

using BrinoFen;
using CustomControls;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        #region Users

        /// <summary>
        /// A web user's password as UserPW keeps it: an 8-byte salt and a 16-byte PBKDF2 key
        /// (SHA-256, 10000 rounds) of the password, 32 base64 characters, the column's width. The
        /// salt is the one in stored when that is such a hash, else a new random one.
        /// </summary>
        private static string HashPassword(string password, string stored)
        {
            byte[] salt = new byte[8];
            // When stored is already a hash, its first 8 decoded bytes are the salt. Reusing that
            // salt makes the same password produce the same 32-character string, so ValidateUser
            // can compare hashes with plain string equality.
            if (IsPasswordHash(stored))
                Array.Copy(Convert.FromBase64String(stored), salt, salt.Length);
            else
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                    random.GetBytes(salt);
            // The salt goes in front of the 16-byte key, and that order is the layout the
            // Array.Copy above depends on. 8 + 16 = 24 bytes is a multiple of 3, so the base64
            // text has no '=' padding.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(salt.Concat(key.GetBytes(16)).ToArray());
        }

        /// <summary>
        /// Tells a stored hash apart from a plain-text password by its shape alone. It must be
        /// exactly 32 characters from the base64 alphabet without '='. A null returns false, and so
        /// does any shorter or longer value. A plain-text password that happens to have this exact
        /// shape is also taken as a hash.
        /// </summary>
        private static bool IsPasswordHash(string stored)
        {
            return stored != null && Regex.IsMatch(stored, "^[A-Za-z0-9+/]{32}$");
        }

        /// <summary>
        /// Returns the user's UserType when the password matches, and -1 when there is no row, the
        /// password is wrong, or the query fails. Rows whose UserType is 0 are excluded.
        /// GetUnitList and GetAdmin use that type to tie a user to a unit, so those rows are never
        /// used for logins.
        /// </summary>
        public int ValidateUser(string user, string password)
        {
            try
            {
                int result = -1;
                int type = -1;

                int snType = 0;

                // The inner catch only logs and falls through to return result. If the hash update
                // below throws after a match, the user is still reported as validated.
                try
                {
                    //  Close the Reader
                    CloseTheReader();

                    //  Search for the User
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UserPW, UserType FROM iLinkUsers WHERE UserID = @UserID and UserType <> @SnType";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", user));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SnType", snType));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    string pw = null;
                    // Only the first matching row is checked, even if the UserID appears on
                    // several rows.
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        pw = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        type = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);

                        String message = "User:" + user + " --> type=" + Convert.ToString(type);
                        logclass.FLELOG("DATABASE", message);
                        // A password from before hashing is still in plain text.
                        if (IsPasswordHash(pw) ? HashPassword(password, pw) == pw : password.Equals(pw))
                        {
                            logclass.FLELOG("DATABASE", "VALIDATED!");
                            result = type;
                        }
                        else
                        {
                            logclass.FLELOG("DATABASE", "Deny Login");
                        }
                    }
                    // The reader is closed here because the shared command is reused for the
                    // UPDATE below.
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // ... and is stored hashed once it has been used.
                    if (result != -1 && !IsPasswordHash(pw))
                    {
                        // The WHERE clause also requires the old plain-text value. If the row
                        // changed after it was read, nothing is overwritten. Example: stored
                        // "abc", login with "abc": the result is the type, and UserPW becomes a
                        // 32-character salted hash. The next login then takes the hash branch
                        // above.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET UserPW = @UserPW WHERE UserID = @UserID and UserPW = @OldPW";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // Passing null forces a fresh random salt, because null never matches as a
                        // stored hash.
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", HashPassword(password, null)));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", user));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldPW", pw));
                        ENQ();
                    }
                }
                catch (Exception e)
                {
                    // Errors from the query path are only logged. The outer catch, which logs,
                    // disconnects and rethrows, is reached only by failures outside this block.
                    logclass.FLELOG("DATABASE", e.Message);
                }

                return result;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// Copies the UnitIDs of the user's UserType-0 rows in iLinkUsers into
        /// Global.RemoteApp.Units and sets UnitCount. It returns false on a query error and true
        /// otherwise.
        /// </summary>
        public bool GetUnitList(ref TALVONIAStudioGlobal Global)
        {
            try
            {
                int type = 0;
                String message;
                int cnt = 0;

                // UnitCount is reset first, so a failed query leaves it at 0 rather than at the
                // previous user's count.
                Global.RemoteApp.UnitCount = 0;

                try
                {
                    //  Close the Reader
                    CloseTheReader();

                    //  Search for the User
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID FROM iLinkUsers WHERE UserID = @UserID and UserType = @SnType";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", Global.RemoteApp.User));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SnType", type));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        String sn = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        // cnt is raised before it is used as an index, so the units land at index
                        // 1 upward and Units[0] is never written. Rows beyond the array are
                        // counted but not stored. Example: with Units.Length 5 and 6 rows,
                        // Units[1..4] are filled and UnitCount becomes 6.
                        cnt++;
                        if (cnt < Global.RemoteApp.Units.Length)
                        {
                            Global.RemoteApp.Units[cnt] = sn;
                        }
                        message = "Unit#" + Convert.ToString(cnt) + " SN=" + sn;
                        logclass.FLELOG("DATABASE", message);
                    }

                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                catch (Exception e)
                {
                    InsertLog("gen", e.ToString());
                    logclass.FLELOG("DATABASE", e.Message);
                    return false;
                }

                Global.RemoteApp.UnitCount = cnt;
                return true;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Fills the admin arrays in three passes. First it lists qualifying units in AdminUnits.
        /// Then it puts each assigned user in AdminUsers at the matching unit's index while
        /// collecting distinct user IDs. Last, it lists in AdminUnassignedUsers the users that have
        /// no UserType-0 row. Slot 0 of AdminUnits and AdminUnassignedUsers is never filled and
        /// keeps "----".
        /// </summary>
        public bool GetAdmin(ref TALVONIAStudioGlobal Global)
        {
            try
            {
                int i, j;

                int cnt = 0;
                int cnt2 = 0;
                bool found = false;
                String message;
                String sn, fw, userUnit, userEmail;
                int notfound = 0;

                // The distinct-user list is capped at the size of AdminUnassignedUsers. It is
                // filled with "" so that the Equals check below never meets a null.
                String[] userEmails = new String[Global.RemoteApp.AdminUnassignedUsers.Length];
                for (i = 0; i < userEmails.Length; i++)
                    userEmails[i] = "";

                Global.RemoteApp.AdminUnitCnt = 0;

                // AdminUsers is cleared by the AdminUnits length, so it must be at least as long.
                // "----" marks an empty entry.
                for (i = 0; i < Global.RemoteApp.AdminUnits.Length; i++)
                {
                    Global.RemoteApp.AdminUnits[i] = "----";
                    Global.RemoteApp.AdminUsers[i] = "----";
                }

                for (i = 0; i < Global.RemoteApp.AdminUnassignedUsers.Length; i++)
                {
                    Global.RemoteApp.AdminUnassignedUsers[i] = "----";
                }

                cnt2 = 0;

                // Any exception in the three passes lands in the catch at the end and stops the
                // remaining passes. Arrays filled so far keep their values, and the method still
                // returns true. For example, a Firmware value that does not parse as a decimal
                // ends the whole pass.
                try
                {

                        //  Close the Reader
                        CloseTheReader();

                        //  Get Unit List
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo,Firmware from Unit";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            sn = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                            fw = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                            // Only serial numbers that logclass.IsTypeiLink accepts, with firmware
                            // 6.56 or higher, are listed. The invariant culture makes "7.1" parse
                            // as 7.1 whatever the machine's locale.
                            if (logclass.IsTypeiLink(sn))
                            {
                                // if fw is 6.56 or later
                                if (Convert.ToDecimal(fw, CultureInfo.InvariantCulture) >= 6.56M)
                                {
                                    cnt2++;
                                    message = "Unit#" + Convert.ToString(cnt2) + " SN->" + sn;
                                    logclass.FLELOG("DATABASE", message);

                                    // Each entry reads like "SN,FW7.23". The user pass below finds
                                    // a unit by a substring match against this combined text.
                                    Global.RemoteApp.AdminUnits[cnt2] = sn + ",FW" + fw;
                                }
                            }
                        }

                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        Global.RemoteApp.AdminUnitCnt = cnt2;
                        cnt2 = 0;

                        // get all the users from the iLinkUsers table
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID,UserID,UserType from iLinkUsers";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        {
                            int cnt3 = 0;
                            while (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                userUnit = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                userEmail = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                int ut = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                                // Rows with UserType 5 take no part in unit mapping or user
                                // collection.
                                if (ut != 5)
                                {
                                    message = "Found Unit " + userUnit + " Assigned to User-->" + userEmail;
                                    logclass.FLELOG("DATABASE", message);
                                    found = false;
                                    for (i = 0; i < Global.RemoteApp.AdminUnits.Length; i++)
                                    {
                                        // The first AdminUnits entry that contains the UnitID
                                        // wins. UnitIDs containing "XXXX" never match and are only
                                        // counted as not found.
                                        if (Global.RemoteApp.AdminUnits[i].Contains(userUnit) && !userUnit.Contains("XXXX"))
                                        {
                                            message = "Unit Index is at " + Convert.ToString(i);
                                            logclass.FLELOG("DATABASE", message);
                                            Global.RemoteApp.AdminUsers[i] = userEmail;
                                            cnt3++;
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        notfound++;
                                        Console.WriteLine("No Map for Unit " + userUnit);
                                    }

                                    // collect each user only once
                                    bool found2 = false;
                                    for (j = 0; j < userEmails.Length; j++)
                                    {
                                        if (userEmails[j].Equals(userEmail))
                                        {
                                            found2 = true;
                                            break;
                                        }
                                    }
                                    // New distinct users are appended until the list is full.
                                    // After that, further users are dropped, and cnt never goes
                                    // past the array length.
                                    if (!found2 && cnt < userEmails.Length)
                                        userEmails[cnt++] = userEmail;
                                    if (!(cnt < userEmails.Length)) cnt = (int)userEmails.Length;
                                }
                            }

                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            // Starts at 1, so AdminUnassignedUsers[0] keeps "----".
                            int usercnt = 1;
                            for (i = 0; i < cnt; i++)
                            {
                                // A user counts as assigned when it has at least one UserType-0
                                // row. Users whose COUNT is 0 are added to the unassigned list.
                                int iLinkTypeSn = 0;

                                // Check if a user exists with a unit assignment
                                TALVONIAStudioDatabaseSqlCommand.CommandText =
                                    "SELECT COUNT(UnitID) FROM iLinkUsers Where (UserID = @UserID And UserType = @UserType)";
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", userEmails[i]));
                                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", iLinkTypeSn));
                                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                                {
                                    cnt2 = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                    if (cnt2 == 0)
                                    {
                                        Global.RemoteApp.AdminUnassignedUsers[usercnt++] = userEmails[i];
                                        // Once the list is full, usercnt stays on the last index.
                                        // Every later unassigned user then overwrites that slot.
                                        // Example: with length 4, users go to 1, 2 and 3, and the
                                        // rest all replace index 3.
                                        if (!(usercnt < Global.RemoteApp.AdminUnassignedUsers.Length)) usercnt = (int)Global.RemoteApp.AdminUnassignedUsers.Length - 1;
                                    }
                                }
                                TALVONIAStudioDatabaseSqlDataReader.Close();
                            }

                            Console.WriteLine("Found=" + Convert.ToString(cnt3));
                            Console.WriteLine("NotFound=" + Convert.ToString(notfound));
                        }
                    }
                catch (Exception e)
                {
                    InsertLog("gen", e.ToString());
                    Console.WriteLine(e.Message);
                }

                // Reached after both success and the inner catch. Only failures before the
                // queries, such as in the array resets, reach the outer catch and rethrow.
                return true;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Returns the UserGroup of the first iLinkUsers row for the unit, or "NONE". The result is
        /// "NONE" when the connection cannot be opened, no row exists, or the value is empty or
        /// contains "none" in any case. Example: "None yet" becomes "NONE".
        /// </summary>
        public string GetUnitUserGroup(string unit)
        {
            string nonegroup = "NONE";

            string sqlString;
            string group = "NONE";

            try
            {
                try
                {
                    if (Connect())
                    {
                        CloseTheReader();

                        sqlString = "SELECT UserGroup From iLinkUsers Where UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.CommandText = sqlString;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unit));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            // A NULL column makes GetString throw rather than return null. The
                            // catch below then turns it into "NONE".
                            group = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                            if (group == null) group = nonegroup;
                            if (group.Length == 0) group = nonegroup;
                            if (group.ToLower().Contains("none")) group = nonegroup;
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        // Disconnect runs only when Connect succeeded. The catch disconnects on
                        // every error.
                        Disconnect();
                    }
                }
                catch (Exception e)
                {
                    InsertLog("gen", e.ToString());
                    Disconnect();
                    return nonegroup;
                }
                return group;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }


        /// <summary>
        /// Returns the Dirty value of the first iLinkUsers row for Global.RemoteApp.TargetUnit. It
        /// returns -1 when Connect fails, no row matches, or the read throws.
        /// </summary>
        public int GetUserDirty(TALVONIAStudioGlobal Global)
        {
            int dirty = -1;

            string sqlString;

            try
            {
                try
                {
                    if (Connect())
                    {
                        CloseTheReader();

                        sqlString = "SELECT Dirty from iLinkUsers WHERE UnitID = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.CommandText = sqlString;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            dirty = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        Disconnect();
                    }

                }
                catch (Exception e)
                {
                    InsertLog("gen", e.ToString());
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    Disconnect();
                    return -1;
                }
                return dirty;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                throw e;
            }
        }

        /// <summary>
        /// True only when the first iLinkUsers row for this UnitID has a non-empty UserID. It
        /// returns false when there is no row or any error occurs. The result of Connect is not
        /// checked, so a failed connection surfaces as an exception and returns false.
        /// </summary>
        public bool IsUserUnit(string sn)
        {
            try
            {
                Connect();
                string uemail = "";

                String sqlString;

                CloseTheReader();
                sqlString = "SELECT UserID from iLinkUsers Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.CommandText = sqlString;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", sn));

                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    uemail = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                }
                CloseTheReader();

                if (uemail.Length > 0)
                {
                    Disconnect();
                    return true;
                }

                Disconnect();
                return false;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                CloseTheReader();
                return false;
            }
        }

        #endregion

        #region Unit

        /// <summary>
        /// Loads the target unit's library, both channels' playlists and schedules, and the
        /// per-unit counts, volume and message into Global.RemoteApp. It returns false at once when
        /// the unit has no user in iLinkUsers, and false after showing a message box on any
        /// uncaught error.
        /// </summary>
        public bool ReadUserUnit(TALVONIAStudioGlobal Global, string applyfw)
        {
            int i, j;
            int fileslot;
            int rc=0;

            String check;
            bool result;

            // IsUserUnit disconnects before returning, which is why the method connects again
            // further down.
            if (IsUserUnit(Global.RemoteApp.TargetUnit) == false) return false;
            try
            {
                // Close Any Open Readders
                CloseTheReader();

                // A non-empty applyfw leaves Global.Unit.Firmware as it already is. The firmware
                // rules below compare against whichever value is in place.
                if (applyfw.Length == 0)
                {
                   Global.Unit.Firmware=GetFwViaSerialNo(Global.RemoteApp.TargetUnit);
                   // The test is a substring match, so any firmware text containing "0.00", such
                   // as "10.00", is also replaced by 7.23.
                   if (Global.Unit.Firmware.Contains("0.00")) Global.Unit.Firmware = "7.23";    // default to new format
                }

                // Connect (Database) and Read Lists from the Database into User Unit ...
                Connect();

                // fileslot always equals i, and slot n is read from FileNumber n+1. Example:
                // UserLibrary[0] comes from FileNumber 1. A slot with no row keeps whatever values
                // it held before.
                fileslot = 0;
                for (i = 0; i < Global.RemoteApp.UserLibrary.Length; i++)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from UserLibrary Where FileNumber = @FileNumber and UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@FileNumber", fileslot+1));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Columns are read by position from SELECT *, so this mapping follows the
                        // table's column order. Column 0 is read but not used.
                        check = TALVONIAStudioDatabaseSqlDataReader.GetString(0);

                        Global.RemoteApp.UserLibrary[fileslot].FileNumber = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(1));
                        // FileNumber is clamped to the range 0..100.
                        if (Global.RemoteApp.UserLibrary[fileslot].FileNumber < 0) Global.RemoteApp.UserLibrary[fileslot].FileNumber = 0;
                        if (Global.RemoteApp.UserLibrary[fileslot].FileNumber > 100) Global.RemoteApp.UserLibrary[fileslot].FileNumber = 100;

                        Global.RemoteApp.UserLibrary[fileslot].FileID = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                        Global.RemoteApp.UserLibrary[fileslot].FileName = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                        Global.RemoteApp.UserLibrary[fileslot].FilePath = TALVONIAStudioDatabaseSqlDataReader.GetString(4);
                        Global.RemoteApp.UserLibrary[fileslot].FileSize = TALVONIAStudioDatabaseSqlDataReader.GetInt64(5);
                        Global.RemoteApp.UserLibrary[fileslot].ForceReload = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(6);
                        Global.RemoteApp.UserLibrary[fileslot].Magic = TALVONIAStudioDatabaseSqlDataReader.GetString(7);
                        // A NULL Genre becomes "----". The null check after it covers a reader
                        // that returns null instead.
                        if (TALVONIAStudioDatabaseSqlDataReader.IsDBNull(8))
                        {
                            Global.RemoteApp.UserLibrary[fileslot].Genre = "----";
                        }
                        else
                        {
                            Global.RemoteApp.UserLibrary[fileslot].Genre = TALVONIAStudioDatabaseSqlDataReader.GetString(8);
                        }
                        if (Global.RemoteApp.UserLibrary[fileslot].Genre == null) Global.RemoteApp.UserLibrary[fileslot].Genre = "";
                        Global.RemoteApp.UserLibrary[fileslot].Keep = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(9);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    fileslot++;
                }

                int slot = 0;
                // j is the channel, 0 or 1. Unlike the library, the query uses the zero-based loop
                // index i as PlayListNumber.
                for (j = 0; j < 2; j++)
                {
                    for (i = 0; i < Global.RemoteApp.UserPlaylists[j].Length; i++)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from UserPlayList Where PlayListNumber = @PlayListNumber and UnitID = @UnitID and Channel = @Channel";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", i));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", j));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                        bool validplaylist = false;
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            check=TALVONIAStudioDatabaseSqlDataReader.GetString(0);

                            slot = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                            // The row's own number picks the target slot, not i. Example: a stored
                            // number of 3 fills UserPlaylists[j][2]. A value below 1 skips the
                            // row, and then the slot table is not read either.
                            if (slot >= 1)
                            {
                                Global.RemoteApp.UserPlaylists[j][slot - 1].PlayListNumber = Convert.ToByte(slot);
                                Global.RemoteApp.UserPlaylists[j][slot - 1].PlayListName = TALVONIAStudioDatabaseSqlDataReader.GetString(2);
                                Global.RemoteApp.UserPlaylists[j][slot - 1].Type = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetInt32(3));
                                Global.RemoteApp.UserPlaylists[j][slot - 1].Entries = Convert.ToUInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(4));
                                validplaylist = true;
                            }
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();

                        if (validplaylist)
                        {
                            // The slot table is read only for a valid header. It is written to the
                            // same slot-1 entry chosen by that header.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from UserPlayListTable Where PlayListNumber = @PlayListNumber and UnitID = @UnitID and Channel = @Channel";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayListNumber", i));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", j));

                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if (TALVONIAStudioDatabaseSqlDataReader.Read())
                            {
                                check=TALVONIAStudioDatabaseSqlDataReader.GetString(0);

                                rc = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);

                                // make sure the PlaySlot is populated
                                if (Global.RemoteApp.UserPlaylists[j][slot-1].PlaySlot == null)
                                {
                                    Global.RemoteApp.UserPlaylists[j][slot-1].PlaySlot = new UInt16[100];
                                }

                                int numSlots = Global.RemoteApp.UserPlaylists[j][slot-1].PlaySlot.Length;

                                for (int p = 0; p < numSlots; p++)
                                {
                                    short readvalue = TALVONIAStudioDatabaseSqlDataReader.GetInt16(2 + p);
                                    if (readvalue < 0) readvalue = 0;
                                    if (readvalue > 100) readvalue = 100;
                                    Global.RemoteApp.UserPlaylists[j][slot-1].PlaySlot[p] = Convert.ToUInt16(readvalue);
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                    }
                }

                for (j = 0; j < 2; j++)
                {
                    // Schedules are stored at the loop index i itself, with no renumbering. A
                    // schedule with no row keeps its earlier values.
                    for (i = 0; i < Global.RemoteApp.UserSchedules[j].Length; i++)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from UserSchedule Where PlayScheduleNumber = @PlayScheduleNumber and UnitID = @UnitID and Channel = @Channel";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", i));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", j));

                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            check=TALVONIAStudioDatabaseSqlDataReader.GetString(0);

                            // Column positions 1 to 20 follow the UserSchedule column order. The
                            // narrowing conversions throw on values out of range, which ends the
                            // whole method through the outer catch.
                            Global.RemoteApp.UserSchedules[j][i].PlayScheduleNumber = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(1));
                            Global.RemoteApp.UserSchedules[j][i].Type = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(2));
                            Global.RemoteApp.UserSchedules[j][i].DayOfWeek = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(3));
                            Global.RemoteApp.UserSchedules[j][i].DayOfMonth = Convert.ToByte(TALVONIAStudioDatabaseSqlDataReader.GetByte(4));
                            Global.RemoteApp.UserSchedules[j][i].StartMonth = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(5));
                            Global.RemoteApp.UserSchedules[j][i].StartDay = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(6));
                            Global.RemoteApp.UserSchedules[j][i].StartYear = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(7));
                            Global.RemoteApp.UserSchedules[j][i].StartHours = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(8));
                            Global.RemoteApp.UserSchedules[j][i].StartMinutes = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(9));
                            Global.RemoteApp.UserSchedules[j][i].StartSeconds = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(10));
                            Global.RemoteApp.UserSchedules[j][i].StopMonth = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(11));
                            Global.RemoteApp.UserSchedules[j][i].StopDay = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(12));
                            Global.RemoteApp.UserSchedules[j][i].StopYear = Convert.ToInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(13));
                            Global.RemoteApp.UserSchedules[j][i].StopHours = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(14));
                            Global.RemoteApp.UserSchedules[j][i].StopMinutes = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(15));
                            Global.RemoteApp.UserSchedules[j][i].StopSeconds = Convert.ToSByte(TALVONIAStudioDatabaseSqlDataReader.GetInt16(16));
                            Global.RemoteApp.UserSchedules[j][i].Repeat = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                            Global.RemoteApp.UserSchedules[j][i].RepeatCount = Convert.ToUInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt16(18));
                            Global.RemoteApp.UserSchedules[j][i].Interval = Convert.ToUInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(19));
                            Global.RemoteApp.UserSchedules[j][i].Action = Convert.ToUInt16(TALVONIAStudioDatabaseSqlDataReader.GetInt32(20));

                            //  older firmware limits the interval ...
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7.23M)
                            {
                                if (Global.RemoteApp.UserSchedules[j][i].Interval > 9999)
                                    Global.RemoteApp.UserSchedules[j][i].Interval = 9999;
                            }
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                }

                // read the counts, volume and message from iLinkUsers

                try
                {
                    // The "B" columns fill index 1 of the count arrays, which is channel B. The
                    // plain columns fill index 0.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT NumberOfSchedules, NumberOfPlaylists, NumberOfSchedulesB, NumberOfPlaylistsB, BAudioVolume, Message from iLinkUsers Where UnitID = @UnitID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        Global.RemoteApp.NumberOfSchedules[0] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        Global.RemoteApp.NumberOfPlaylists[0] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(1);
                        Global.RemoteApp.NumberOfSchedules[1] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                        Global.RemoteApp.NumberOfPlaylists[1] = TALVONIAStudioDatabaseSqlDataReader.GetInt32(3);
                        Global.RemoteApp.BAudioVolume = TALVONIAStudioDatabaseSqlDataReader.GetInt32(4);
                        Global.RemoteApp.UserMessage = TALVONIAStudioDatabaseSqlDataReader.GetString(5);
                        if (Global.RemoteApp.UserMessage == null) Global.RemoteApp.UserMessage = "";

                        // Below firmware 7.23, each channel's schedule count is capped at 18.
                        if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7.23M)
                        {
                            for (int k = 0; k < 2; k++)
                            {
                                if (Global.RemoteApp.NumberOfSchedules[k] > 18)
                                    Global.RemoteApp.NumberOfSchedules[k] = 18;
                            }
                        }
                    }
                    else
                    {
                        // With no row, both channels' counts become 0, while BAudioVolume and
                        // UserMessage keep their earlier values.
                        for (int k = 0; k < 2; k++)
                        {
                            Global.RemoteApp.NumberOfSchedules[k] = 0;
                            Global.RemoteApp.NumberOfPlaylists[k] = 0;
                        }
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                catch (Exception e)
                {
                    // A failure here only zeroes the counts. The load still counts as successful
                    // and returns true.
                    InsertLog("gen", e.ToString());
                    for (int k = 0; k < 2; k++)
                    {
                        Global.RemoteApp.NumberOfSchedules[k] = 0;
                        Global.RemoteApp.NumberOfPlaylists[k] = 0;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }

                Disconnect();
                result = true;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());

                // The error is shown to the user as a message box titled with the exception
                // message, with the stack trace as its text.
                System.Windows.Forms.MessageBox.Show(e.StackTrace, e.Message);
                Disconnect();
                result = false;
            }
            return result;
        }

        #endregion

        #region CustomerTable
        /// <summary>
        /// Finds the Unit whose CustomerID belongs to the Customer with this AccountNo. It returns
        /// the first SerialNo, or "" when there is none. Nothing here connects or catches, so an
        /// open connection is needed and errors reach the caller.
        /// </summary>
        public String GetSerialNoViaAccountNumber(String accountID)
        {
            string result = "";

            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [SerialNo] FROM [Unit], [Customer] WHERE [Customer].[AccountNo] = @ACCID AND [Unit].[CustomerID] = [Customer].[CustomerID]";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ACCID", accountID));
            using (TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader())
            {
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    result = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                }
            }

            return result;
        }

        #endregion

        #region Message

        /// <summary>
        /// Sets MAGIC on the UserLibrary row for this unit and FileNumber. Here slot is the stored
        /// FileNumber, which ReadUserUnit keeps at array index + 1. It returns true whenever no
        /// exception escapes, whatever number of rows changed.
        /// </summary>
        public bool SetMessageMagic(string UnitSN, int slot, string newmagic)
        {
            try
            {
                // SqlParameter binds by name, so adding the parameters in a different order from
                // the SQL text is harmless.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE UserLibrary SET MAGIC = @MAGIC  WHERE UnitID = @UnitID and FileNumber = @Slot";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", UnitSN));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Slot", slot));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@MAGIC", newmagic));
                // The command is fully prepared before Connect, and ENQ then runs it on the new
                // connection.
                Connect();
                ENQ();
                Disconnect();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                Console.WriteLine(e.Message);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Writes Dirty to every iLinkUsers row of the target unit, while GetUserDirty reads back
        /// only the first row. It returns false and logs when the update throws.
        /// </summary>
        public bool SetUserDirty(TALVONIAStudioGlobal Global, int Dirty)
        {
            try
            {
                // Unlike SetMessageMagic, any open reader is closed before the shared command is
                // changed.
                CloseTheReader();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET Dirty = @Dirty Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", Global.RemoteApp.TargetUnit));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Dirty", Dirty));
                Connect();
                ENQ();
                Disconnect();
                return true;
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Disconnect();
                return false;
            }
        }
     }
}
