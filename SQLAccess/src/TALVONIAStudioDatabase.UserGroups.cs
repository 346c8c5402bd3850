/*
 * Reads and writes schedule, unit, customer and iLinkUsers account and group data in SQL Server.
 * Two styles are used side by side. The schedule and removal methods open their own SqlConnection
 * for each call and dispose it afterwards. The account and group methods build their statements in
 * the shared TALVONIAStudioDatabaseSqlCommand field, read through the shared
 * TALVONIAStudioDatabaseSqlDataReader field and hand writes to ENQ, so they close the reader
 * before reusing the command. A group name also serves as a UnitID and UserID, which is why
 * renaming or removing a group touches UserLibrary, UserPlayList, UserPlayListTable, UserSchedule
 * and iLinkUsers together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        /// <summary>
        /// The function updates the extra fields for the specified schedule.
        /// </summary>
        /// <param name="extra1">The value for extra1.</param>
        /// <param name="extra2">The value for extra2.</param>
        /// <param name="extra3">The value for extra3.</param>
        /// <param name="schID">The id of the schedule to update.</param>
        /// <param name="type">The type of the schedule.</param>
        public void UpdateExtraFields(string extra1, string extra2, string extra3, int schID, byte type)
        {
            // Each call opens its own connection instead of using the shared command field. The
            // using blocks dispose the command and the connection even when ExecuteNonQuery
            // throws.
            using (var TALVONIAStudioDatabaseSqlConnection = new SqlConnection())
            {
                TALVONIAStudioDatabaseSqlConnection.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                TALVONIAStudioDatabaseSqlConnection.Open();
                using (var TALVONIAStudioDatabaseSqlCommand = new SqlCommand())
                {
                    TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                    // A CommandTimeout of 300 gives the statement five minutes instead of the
                    // 30-second SqlCommand default.
                    TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;
                    // type indexes this array directly: 0 selects [ConnectBackSchedule] and 1
                    // selects [LoadSchedule]. Any other value throws IndexOutOfRangeException
                    // before any SQL is sent. ResetRecordsToPending and GetUnitIDFromSchID use a
                    // different mapping that tests type == 4.
                    var scheduleName = new[] { "[ConnectBackSchedule]", "[LoadSchedule]" };
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE " + scheduleName[type] +
                                                              " SET [ExtraInfo1] = @extra1, [ExtraInfo2] = @extra2, [ExtraInfo3] = @extra3";
                    // The key column is built by inserting "ID" before the closing bracket.
                    // "[LoadSchedule]" has length 14, so Insert(13, "ID") gives "[LoadScheduleID]"
                    // and the statement ends "WHERE [LoadScheduleID] = @id". Only table and column
                    // names come from the fixed array; all values stay parameterised.
                    TALVONIAStudioDatabaseSqlCommand.CommandText += " WHERE " + scheduleName[type].Insert(scheduleName[type].Length - 1, "ID") +
                                                               " = @id";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@extra1", extra1));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@extra2", extra2));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@extra3", extra3));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@id", schID));
                    // Every row whose ID equals schID is updated. When no row matches, nothing
                    // changes and no error is raised.
                    TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The function gets the extra fields of the speicifed schedule.
        /// </summary>
        /// <param name="schID">The id of the schedule.</param>
        /// <param name="type">The type of the schedule.</param>
        /// <returns></returns>
        public string[] GetExtraFields(int schID, byte type)
        {
            using (var TALVONIAStudioDatabaseSqlConnection = new SqlConnection())
            {
                TALVONIAStudioDatabaseSqlConnection.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                TALVONIAStudioDatabaseSqlConnection.Open();
                // Uses the same type-to-table mapping as UpdateExtraFields: 0 means
                // [ConnectBackSchedule], 1 means [LoadSchedule], and other values throw.
                var scheduleName = new[] { "[ConnectBackSchedule]", "[LoadSchedule]" };
                using (var TALVONIAStudioDatabaseSqlCommand = new SqlCommand())
                {
                    TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                    TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [ExtraInfo1], [ExtraInfo2], [ExtraInfo3] FROM " +
                                                              scheduleName[type];
                    TALVONIAStudioDatabaseSqlCommand.CommandText += " WHERE " +
                                                               scheduleName[type].Insert(scheduleName[type].Length - 1, "ID") + " = @id";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@id", schID));
                    using (var TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader())
                    {
                        // Only the first matching row is used. All three ExtraInfo columns must be
                        // non-NULL on that row, because GetString throws SqlNullValueException on
                        // a database NULL.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            // Returning from inside the using blocks still disposes the reader,
                            // the command and the connection.
                            return new[] { TALVONIAStudioDatabaseSqlDataReader.GetString(0), TALVONIAStudioDatabaseSqlDataReader.GetString(1), TALVONIAStudioDatabaseSqlDataReader.GetString(2) };
                        }
                    }
                }
            }
            // Returns null when no schedule row matched schID, so callers must check for null
            // before indexing the result.
            return null;
        }

        /// <summary>
        /// The function resets the status of all records back to 'Pending'
        /// </summary>
        /// <returns></returns>
        public static bool ResetRecordsToPending(byte type)
        {
            // Any failure, whether opening the connection or running the update, is logged through
            // InsertLog and reported as false rather than thrown.
            try
            {
                using (var TALVONIAStudioDatabaseSqlConnection = new SqlConnection())
                {
                    TALVONIAStudioDatabaseSqlConnection.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                    TALVONIAStudioDatabaseSqlConnection.Open();

                    using (var TALVONIAStudioDatabaseSqlCommand = new SqlCommand())
                    {
                        TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                        TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;

                        // Here type 4 selects [ConnectBackSchedule] and every other value selects
                        // [LoadSchedule]. This differs from the 0/1 array index used by
                        // UpdateExtraFields and GetExtraFields.
                        if (type == 4)
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE [ConnectBackSchedule] ";
                        }
                        else
                        {
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE [LoadSchedule] ";
                        }

                        TALVONIAStudioDatabaseSqlCommand.CommandText += "SET [Status] = 'Pending'";
                        TALVONIAStudioDatabaseSqlCommand.CommandText += "WHERE [Status] != 'Pending'";
                        // The update covers the whole chosen table; no schedule ID narrows it.
                        TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();

                        // Returns true only once ExecuteNonQuery has completed without throwing.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Gets the Unit ID for the specified Schedule ID
        /// </summary>
        /// <param name="schID">The ID of the schedule.</param>
        /// <param name="type">The type of the schedule.</param>
        /// <returns>The unit id for the specified schedule.</returns>
        public int GetUnitIDFromSchID(int schID, int type)
        {
            // -1 is the not-found result, returned when no unit row references schID. Exceptions
            // are not caught here and reach the caller.
            int unit_id = -1;

            using (var TALVONIAStudioDatabaseSqlConnection = new SqlConnection())
            {
                TALVONIAStudioDatabaseSqlConnection.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                TALVONIAStudioDatabaseSqlConnection.Open();

                using (var TALVONIAStudioDatabaseSqlCommand = new SqlCommand())
                {
                    TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                    TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;

                    // Follows the same type == 4 convention as ResetRecordsToPending: 4 reads
                    // [ConnectBackUnit] and anything else reads [LoadUnit].
                    if (type == 4)
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [ConnectBackUnitID] FROM [ConnectBackUnit] WHERE [ConnectBackScheduleID] = @id";
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [LoadUnitID] FROM [LoadUnit] WHERE [LoadScheduleID] = @id";
                    }

                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@id", schID));


                    using (var TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader())
                    {
                        // If several unit rows share the schedule ID, only the first row the
                        // reader returns is used.
                        if (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            unit_id = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        }
                    }
                }
            }

            return unit_id;
        }




        /// <summary>
        /// Doubles every single quote, so a'b becomes a''b. UnitAssign and AdminUser pass this
        /// doubled form on, both as parameter values and in log text.
        /// </summary>
        private string FixupSQLNames(string name)
        {
            // this fixes quotations so the db doesn't get confused on ' marks.
            string fixedname = name.Replace("'", "''");
            return fixedname;
        }


        /// <summary>
        /// Adds or removes an ordinary (type 0) iLinkUsers row linking a user name to a unit
        /// serial. Returns false only when either string is empty after quote doubling; otherwise
        /// it returns true once the command has been handed to ENQ. Unlike most shared-command
        /// methods here, it does not call CloseTheReader first.
        /// </summary>
        public bool UnitAssign(string user, string unit, bool delete)
        {

            // Unit to User assignment
            // user = name of User to whom the unit is to be assigned.
            // unit = serial number fopr unit being assigned.
            // delete = delete account assignment for the specified user only false = insert assignment

            int UserIsAdmin = 0;
            int Zero = 0;
            string ngroup = "NONE";

            // A null user throws NullReferenceException here, and a null unit throws at the length
            // test below. This method catches neither.
            user = FixupSQLNames(user);

            if (user.Length == 0 || unit.Length == 0) return false; // nothing to do

            if (delete == true)
            {
                String str = ("Delete Assignment for User:" + user + " To Unit:" + unit);
                BrinoFen.logclass.FLELOG("WEB_UNIT_ASSIGN", str);
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", user));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unit));
                // UserIsAdmin stays 0, so the delete removes only the type 0 row for this user and
                // unit pair. Admin rows with the same IDs are left in place.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", UserIsAdmin));
                TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From iLinkUsers Where UserID = @UserID AND UnitID = @UnitID AND UserType=@UserType";
                ENQ();
                return true;
            }
            else
            {
                String str = ("Adding Assignment for User:" + user + " To Unit:" + unit);
                BrinoFen.logclass.FLELOG("WEB_UNIT_ASSIGN", str);
                // The INSERT names no columns, so its twelve values must stay in the table's
                // column order. That order is UserID, UserPW, UserType, UnitID, the two schedule
                // and playlist counts, UserGroup, Dirty, Message, the two B counts and
                // BAudioVolume. AdminUser relies on the same order.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iLinkUsers VALUES (@UserID,@UserPW,@UserType,@UnitID,@NumberOfSchedules,@NumberOfPlaylists,@UserGroup,@Dirty,@Message,@NumberOfSchedulesB,@NumberOfPlaylistsB,@BAudioVolume)";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", user));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", user));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", UserIsAdmin));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unit));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedules", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylists", Zero));
                // New assignments start in group "NONE", the value that SetUnitGroup and
                // GetSerialGroups treat as meaning no group.
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", ngroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Dirty", Zero));
                // Message records the user name and the local time of assignment, written with
                // DateTime's current-culture formatting.
                String rmsg = ("Assigned to " + user + " " + DateTime.Now);
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Message", rmsg));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedulesB", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylistsB", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@BAudioVolume", Zero));
                ENQ();
                return true;
            }
        }

        /// <summary>
        /// Creates, updates or deletes an account in iLinkUsers keyed by name. With delete set,
        /// every row for that UserID is removed whatever its type. Otherwise a matching row with a
        /// non-zero type gets a new hashed password, plus type 129 when force_admininstrator is
        /// set. If no such row exists, a new row is inserted with type 128, or 129 when forced.
        /// Returns true on every path, including after an exception has been logged.
        /// </summary>
        public bool AdminUser(string name, string pwd, bool delete, bool force_admininstrator)
        {

            // given a user and password, create an admin account in the iLinkUsers table
            // or update an existing account; the password is stored hashed (HashPassword)

            int AdminLevel = 0;

            string UserID, UserPW;
            int UserType;
            string message;

            // "XXXX" is the UnitID value written into a newly inserted account row.
            string uid = "XXXX";
            bool Found = false;


            try
            {
                name = FixupSQLNames(name);

                // The select below reuses the shared command and reopens the shared reader, so any
                // reader still open is closed first.
                CloseTheReader();
                if (delete == true)
                {
                    BrinoFen.logclass.FLELOG("WEB_APP_SET_ADMIN", "Full Delete from iLinkUsers where User ID= " + name);
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "Delete From iLinkUsers Where UserID = @UserID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", name));
                    ENQ();
                    return true;
                }



                AdminLevel = 0;
                // AdminLevel is 0 at this point, so the query matches only rows for this name
                // whose UserType is non-zero. An ordinary type 0 row with the same UserID does not
                // count as Found, and a new admin row is inserted beside it.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * from iLinkUsers Where UserType <> @UserType and UserID = @UserID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", AdminLevel));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", name));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // The select parameter has already taken the value 0, so this 128 applies only to
                // the update and insert below.
                AdminLevel = 128;   // set standard admin level
                // Found becomes true if at least one row matches; several matching rows still just
                // set it to true.
                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    UserID = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    UserPW = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                    UserType = TALVONIAStudioDatabaseSqlDataReader.GetInt32(2);
                    message = TALVONIAStudioDatabaseSqlDataReader.GetString(3);
                    Found = true;
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();



                // Worked values: with force_admininstrator false an insert uses 128; with it true,
                // an insert or an update uses 129.
                if (force_admininstrator == true)
                {
                    AdminLevel = 129;   // set super admin level
                }


                if (Found == true)
                {
                    if (force_admininstrator == true)
                    {
                        // When forcing, an existing row is raised to 129 along with the new
                        // password. Without forcing, only the password changes and UserType keeps
                        // its stored value.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "Update iLinkUsers SET UserPW = @UserPW, UserType = @UserType from iLinkUsers Where UserID = @UserID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", name));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", HashPassword(pwd, null)));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", AdminLevel));
                    }
                    else
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "Update iLinkUsers SET UserPW = @UserPW from iLinkUsers Where UserID = @UserID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", name));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", HashPassword(pwd, null)));
                    }
                    // The update path returns here; the insert below runs only when no matching
                    // row was found.
                    ENQ();
                    return true;
                }
                int Zero = 0;
                string ngroup = "NONE";
                // Uses the same positional twelve-value INSERT as UnitAssign, so the value order
                // must match the table's column order.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO iLinkUsers VALUES (@UserID,@UserPW,@UserType,@UnitID,@NumberOfSchedules,@NumberOfPlaylists,@UserGroup,@Dirty,@Message,@NumberOfSchedulesB,@NumberOfPlaylistsB,@BAudioVolume)";

                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", name));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserPW", HashPassword(pwd, null)));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", AdminLevel));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", uid));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedules", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylists", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", ngroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Dirty", Zero));
                // ngroup is reused: UserGroup has already received "NONE", and the variable is
                // then emptied so the Message column gets an empty string.
                ngroup = "";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Message", ngroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfSchedulesB", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NumberOfPlaylistsB", Zero));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@BAudioVolume", Zero));
                ENQ();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
            }
            return true;
        }


        /// <summary>
        /// Returns false only when building or enqueuing the update throws; a group with no rows
        /// still returns true.
        /// </summary>
        public bool SetGroupDirty(BrinoFen.TALVONIAStudioGlobal Global, int Dirty)
        {
            // Sets the Dirty flag on all records of the group named in Global.RemoteApp.TargetUnit.



            try
            {
                // Closes any reader left open on the shared command before the command is reused.
                CloseTheReader();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET Dirty = @Dirty Where UserGroup = @UserGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", Global.RemoteApp.TargetUnit));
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


        /// <summary>
        /// Moves a unit to another group and returns 1, or 0 after logging an exception. The unit's
        /// current group is read first. When that is a real group with one or two iLinkUsers rows
        /// and the new group is "NONE", library, playlist and schedule rows are deleted. Only then
        /// is the unit's UserGroup changed.
        /// </summary>
        public int SetUnitGroup(string unit, string group)
        {
            // set group on selected unit
            try
            {
                // Stays empty if the unit has no iLinkUsers row.
                var old_group = "";

                CloseTheReader();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UserGroup From iLinkUsers Where UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unit));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                // Only the first row for this unit is read.
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    old_group = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    // Normalises the old group: null, empty, or any name containing "none" in any
                    // letter case becomes "NONE". For example, "None_2" becomes "NONE", so such
                    // units skip the cleanup branch.
                    if (old_group == null)
                        old_group = "NONE";

                    if (old_group.Length == 0)
                        old_group = "NONE";

                    if (old_group.ToLower().Contains("none"))
                        old_group = "NONE";
                }

                TALVONIAStudioDatabaseSqlDataReader.Close();
                if (!old_group.Equals("NONE"))
                {
                    // check to see if this is the last unit in the group, remove unused group data fo rthis group
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID From iLinkUsers Where UserGroup = @UserGroup";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", old_group));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    var Cnt = 0;
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        old_group = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        Cnt++;
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // Only counts of 1 or 2 lead to cleanup. A group with three or more rows keeps
                    // its data, since other units still reference it.
                    if (Cnt == 2 || Cnt == 1)
                    {
                        // at this point we have a group with 1 or 2 iLinkUsers records (old database)
                        // only remove data if this group is to be deleted / clear
                        if (group.Equals("NONE"))
                        {
                            // ok our job is to delete all records from the UserLibrary, UserPlayList,
                            // UseerPlayListTable, UserSchedule and iLinkUsers pertaining to this Unit/Group

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE from UserLibrary where UnitID = @UnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", old_group));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE from UserPlayList where UnitID = @UnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", old_group));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE from UserPlayListTable where UnitID = @UnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", old_group));
                            ENQ();

                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE from UserSchedule where UnitID = @UnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", old_group));
                            ENQ();

                            // This last delete requires UnitID and UserID to equal the same value,
                            // which matches an iLinkUsers row keyed by a group name in both
                            // columns.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE from iLinkUsers where UnitID = @UnitID and UserID = @UserID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", old_group));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", old_group));
                            ENQ();

                        }
                    }
                }
                // Closes any reader still open before the final update reuses the shared command.
                CloseTheReader();
                // Every iLinkUsers row with this UnitID is updated, so all user assignments of the
                // unit move to the new group together.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET UserGroup = @UserGroup WHERE UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", unit));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserGroup", group));
                ENQ();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Renames a group throughout the database and then renames its folder under userLibDIR.
        /// File logging is switched on for the duration and set back to 0 on every return path.
        /// Returns false if either name resolves outside the library folder, if any table update
        /// throws, or if the folder move fails.
        /// </summary>
        public bool RenameUserGroup(string oldgroup, string newgroup)
        {
            BrinoFen.logclass.active = 1;
            try
            {
                // Names longer than 32 characters are cut to 32 and then trimmed, so a
                // 40-character name whose 32nd character is a space ends up 31 characters long.
                // Names of 32 characters or fewer are not trimmed.
                if (newgroup.Length > 32) newgroup = newgroup.Substring(0, 32).Trim();
                BrinoFen.logclass.FLELOG("START GROUP RENAME:" + oldgroup + " to " + newgroup, "");

                // Both names are checked as folder names because the last step moves
                // userLibDIR\oldgroup to userLibDIR\newgroup.
                if (!IsInUserLibDir(oldgroup) || !IsInUserLibDir(newgroup))
                {
                    BrinoFen.logclass.FLELOG("GROUP RENAME:" + oldgroup + " to " + newgroup, "Group folder outside user library");
                    BrinoFen.logclass.active = 0;
                    return false;
                }

                // The WHERE clause demands an exact match on @OldGroup, so REPLACE turns the whole
                // value into @NewGroup. Rows that merely contain the old name as a substring are
                // not touched.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET UserGroup = REPLACE (UserGroup,@OldGroup,@NewGroup) WHERE UserGroup = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                // The group name also appears as UnitID in the library, playlist and schedule
                // tables, so each of them is rewritten the same way.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE UserLibrary SET UnitID = REPLACE (UnitID,@OldGroup,@NewGroup) WHERE UnitID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE UserPlayList SET UnitID = REPLACE (UnitID,@OldGroup,@NewGroup) WHERE UnitID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE UserPlayListTable SET UnitID = REPLACE (UnitID,@OldGroup,@NewGroup) WHERE UnitID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE UserSchedule SET UnitID = REPLACE (UnitID,@OldGroup,@NewGroup) WHERE UnitID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                // The last two updates rename iLinkUsers rows that hold the group name in UnitID
                // or UserID rather than in UserGroup.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET UnitID = REPLACE (UnitID,@OldGroup,@NewGroup) WHERE UnitID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE iLinkUsers SET UserID = REPLACE (UserID,@OldGroup,@NewGroup) WHERE UserID = @OldGroup";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@OldGroup", oldgroup));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@NewGroup", newgroup));
                ENQ();

            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
                BrinoFen.logclass.FLELOG("GROUP RENAME:" + oldgroup + " to " + newgroup, e.Message);
                BrinoFen.logclass.active = 0;
                return false;
            }
            // The folder is moved only after all seven table updates have succeeded. If the move
            // fails, the method returns false and the table updates stay as they are.
            try
            {
                string olddir = BrinoFen.logclass.userLibDIR + "\\" + oldgroup;
                string newdir = BrinoFen.logclass.userLibDIR + "\\" + newgroup;

                // Directory.Move throws if olddir does not exist or newdir already exists, and
                // that exception lands in the catch below.
                Directory.Move(olddir, newdir);
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
                BrinoFen.logclass.active = 0;
                return false;
            }
            BrinoFen.logclass.active = 0;
            BrinoFen.logclass.FLELOG("COMPLETED GROUP RENAME:" + oldgroup + " to " + newgroup, "");
            return true;
        }

        /// <summary>
        /// Keeps a group folder inside the user library. Path.GetFullPath resolves ".." segments.
        /// With userLibDIR "C:\Lib", group "A" gives "C:\Lib\A" and passes, "..\B" gives "C:\B" and
        /// fails, and "" gives "C:\Lib\", whose length equals the base, so it fails too. The prefix
        /// test ignores letter case.
        /// </summary>
        private static bool IsInUserLibDir(string group)
        {
            string baseDir = Path.GetFullPath(BrinoFen.logclass.userLibDIR + "\\");
            string dir = Path.GetFullPath(BrinoFen.logclass.userLibDIR + "\\" + group);
            return dir.Length > baseDir.Length && dir.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Fills AllUserFiles with every UserLibrary FileName, lower-cased and trimmed, skipping
        /// names that begin with "-". The list is cleared before the query runs, so earlier
        /// contents are lost even if the query throws. Exceptions are not caught here.
        /// </summary>
        public bool ReadAllUserFilesInLibrary(List<string> AllUserFiles)
        {
            bool success = false;

            CloseTheReader();
            AllUserFiles.Clear();

            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT FileName FROM UserLibrary";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            while (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                string fname = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                if (fname != null)
                {
                    // The "-" test is applied to the raw name before trimming, so " -x" with a
                    // leading space is kept and stored as "-x".
                    if (!fname.StartsWith("-")) AllUserFiles.Add(fname.ToLower().Trim());
                }
            }
            CloseTheReader();
            return success;
        }


        /// <summary>
        /// Returns the UserGroup of the first iLinkUsers row for serial sn. It returns "" both when
        /// no row matches and after an exception has been logged. Unlike GetSerialGroups, it does
        /// not map "none" values to "NONE".
        /// </summary>
        public string GetUserGroupdViaSerialNo(string sn)
        {
            string UserGroup = "";

            try
            {
                CloseTheReader();
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UserGroup FROM iLinkUsers WHERE UnitID = @UnitID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", sn));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    UserGroup = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
                UserGroup = "";
            }
            return UserGroup;
        }



        /// <summary>
        /// Finds the customer name for a unit serial in two steps: Unit.SerialNo yields CustomerID,
        /// then Customer yields the name. Returns "????" when the serial or customer is not found,
        /// and also when an exception is logged before a name was read.
        /// </summary>
        public string GetCustomerViaSerialNo(string sn)
        {
            string customer_name = "????";
            try
            {
                int CustomerIndex = -1;
                CloseTheReader();
                // A serial with a firmware suffix, such as "1234,FW2.1", is cut at its first comma
                // to "1234". Input without ",FW" is used whole, even if it contains other commas.
                if (sn.Contains(",FW"))
                {
                    string[] tok = sn.Split(',');
                    sn = tok[0];
                }
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Unit WHERE SerialNo = @SerialNo";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", sn));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    CustomerIndex = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
                // CustomerIndex stays -1 when no Unit row matches, so the second query is skipped.
                // A CustomerID of 0 is still looked up.
                if (CustomerIndex >= 0)
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Customer FROM Customer WHERE CustomerID = @CustomerID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", CustomerIndex));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        customer_name = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        if (customer_name == null) customer_name = "";
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                Console.WriteLine(e.Message);
            }
            return customer_name;
        }


        /// <summary>
        /// Performs the same two-step lookup as GetCustomerViaSerialNo but returns
        /// Customer.AccountNo, with "" when not found. It has no try/catch, so database errors
        /// reach the caller, and it does not strip a ",FW" suffix from sn.
        /// </summary>
        public string GetAccountViaSerialNo(string sn)
        {
            var CustomerIndex = -1;
            var account_number = "";
            CloseTheReader();
            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT CustomerID FROM Unit WHERE SerialNo = @SerialNo";
            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", sn));
            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
            if (TALVONIAStudioDatabaseSqlDataReader.Read())
            {
                CustomerIndex = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
            }
            TALVONIAStudioDatabaseSqlDataReader.Close();
            if (CustomerIndex >= 0)
            {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT AccountNo FROM Customer WHERE CustomerID = @CustomerID";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", CustomerIndex));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                if (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    account_number = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    if (account_number == null) account_number = "";
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }
            return account_number;
        }

        /// <summary>
        /// Fills the caller's parallel arrays with the units assigned to User and returns how many
        /// were found, or 0 after a logged exception. Group and Fw must be at least as long as
        /// Serial, and Serial must have room for every matching row. A row past the end throws
        /// IndexOutOfRangeException, which is caught and also gives 0.
        /// </summary>
        public int GetSerialGroups(string User, string[] Serial, string[] Group, string[] Fw)
        {
            int succss = 0;
            try
            {
                succss = 0;
                // Every slot is reset first, so unused entries read "----", "----" and "0.00"
                // after the call.
                for (; succss < Serial.Length; succss++)
                {
                    Serial[succss] = "----";
                    Group[succss] = "----";
                    Fw[succss] = "0.00";
                }
                succss = 0;
                CloseTheReader();
                // UserType 0 limits the result to ordinary unit assignments, the kind of row
                // UnitAssign writes.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, UserGroup From iLinkUsers Where UserID = @UserID and UserType = @UserType";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserID", User));
                int UserIsAdmin = 0;
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UserType", UserIsAdmin));
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    Serial[succss] = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    // NULL groups are caught with IsDBNull before GetString, which would otherwise
                    // throw. Null, empty and any name containing "none" in any letter case all
                    // become "NONE".
                    Group[succss] = TALVONIAStudioDatabaseSqlDataReader.IsDBNull(1) ? null : TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                    if (Group[succss] == null) Group[succss] = "NONE";
                    if (Group[succss].Length == 0) Group[succss] = "NONE";
                    if (Group[succss].ToLower().Contains("none")) Group[succss] = "NONE";
                    succss++;
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
                // Reads every Unit row and matches it against the collected serials. For each Unit
                // row, only the first slot whose serial contains SerialNo receives the firmware. A
                // Unit row with NULL SerialNo or Firmware makes GetString throw, ending the call
                // with 0.
                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo, Firmware From Unit";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                while (TALVONIAStudioDatabaseSqlDataReader.Read())
                {
                    string ss = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    string ff = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                    for (var II = 0; II < Serial.Length; II++)
                    {
                        // Contains is a substring test, so Unit serial "123" would also match a
                        // collected serial "A123" if that slot comes first.
                        if (Serial[II].Contains(ss))
                        {
                            Fw[II] = ff;
                            break;
                        }
                    }
                }
                TALVONIAStudioDatabaseSqlDataReader.Close();
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
                succss = 0;
            }

            return succss;
        }

        /// <summary>
        /// The function removes an unit/group.
        /// </summary>
        /// <param name="unitID">The id of the unit to remove.</param>
        /// <param name="isGroup">If the unit is being removed because it's part of a group.</param>
        private static void RemoveUnit(string unitID, bool isGroup)
        {
            // Deletes a unit's schedules, playlists, library entries and type 0 iLinkUsers rows,
            // each statement on its own connection through SendSQLCommand. The group name is read
            // before the deletes, because the row that links the unit to its group is removed. If
            // DoesGroupExist then reports the group gone, a second call with isGroup true removes
            // the group's own rows and stops further recursion. Exceptions are logged, not
            // rethrown, so deletes that already ran stay done.
            try
            {
                // The same SqlParameter object goes to all five statements. ToArray creates a new
                // array each time but not a new parameter, which works only because SendSQLCommand
                // clears each command's collection after executing.
                var parameters = new List<SqlParameter>
                {
                    new SqlParameter("@UnitID", unitID)
                };
                var groupName = GetGroup(unitID);
                SendSQLCommand("DELETE FROM [UserSchedule] WHERE [UnitID] = @UnitID", parameters.ToArray());
                SendSQLCommand("DELETE FROM [UserPlayListTable] WHERE [UnitID] = @UnitID", parameters.ToArray());
                SendSQLCommand("DELETE FROM [UserPlayList] WHERE [UnitID] = @UnitID", parameters.ToArray());
                SendSQLCommand("DELETE FROM [UserLibrary] WHERE [UnitID] = @UnitID", parameters.ToArray());
                // Only type 0 rows are deleted; admin rows with this UnitID are kept.
                SendSQLCommand("DELETE FROM [iLinkUsers] WHERE [UnitID] = @UnitID AND [UserType] = '0'", parameters.ToArray());

                // Remove group if this was just a unit
                if (DoesGroupExist(groupName) == false && !isGroup)
                {
                    RemoveUnit(groupName, true);
                }
            }
            catch (Exception e)
            {
                InsertLog("gen", e.ToString());
            }
        }

        /// <summary>
        /// Sends a SQL command.
        /// </summary>
        /// <param name="command">The SQL command.</param>
        /// <param name="paras">The parameters for the command.</param>
        private static void SendSQLCommand(string command, SqlParameter[] paras)
        {
            // Opens a fresh connection for every statement, with the connection string from
            // Settings.MakeSQLConnectionString(0) rather than the MakeConnectionString(null) used
            // by the schedule methods.
            using (var TALVONIAStudioDatabaseSqlConnection = new SqlConnection())
            {
                TALVONIAStudioDatabaseSqlConnection.ConnectionString = BrinoFen.Settings.MakeSQLConnectionString(0);
                TALVONIAStudioDatabaseSqlConnection.Open();

                using (var TALVONIAStudioDatabaseSqlCommand = new SqlCommand())
                {
                    TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                    TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;
                    TALVONIAStudioDatabaseSqlCommand.CommandText = command;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.AddRange(paras);
                    TALVONIAStudioDatabaseSqlCommand.ExecuteNonQuery();
                    // A SqlParameter can belong to only one SqlParameterCollection at a time. This
                    // Clear detaches the parameters so RemoveUnit can add the same objects to the
                    // next command; without it, the next AddRange throws ArgumentException.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                }
            }

            GC.Collect();
        }
    }
}
