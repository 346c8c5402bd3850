/*
 * Reads and writes the GenrePlay genre list, the per-genre file library and the per-serial unit
 * settings in a SQL Server database. Every public method builds a SQL string that uses positional
 * parameters named @obj1, @obj2 and so on, and passes it with a list of values to one of two
 * private helpers. ExecuteSqlCommand runs statements that return nothing, and ExecuteSqlRead
 * returns a single value, a row array or a list of these. Each helper call opens and closes its
 * own connection, so methods that issue several statements do so without a shared transaction.
 * Database errors are shown in a message box and are not passed back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using BrinoFen;
using System.Linq;

namespace GenrePlay
{
    public static class DatabaseMethods
    {
        private static void ExecuteSqlCommand(string command, List<object> parameters)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                    conn.Open();
                    using (SqlCommand comm = new SqlCommand())
                    {
                        comm.Connection = conn;
                        // Allows a statement up to 300 seconds before it times out.
                        comm.CommandTimeout = 300;
                        comm.CommandText = command;
                        int i = 1;
                        foreach (object o in parameters)
                        {
                            // The parameter name comes from the element's position in the list, so
                            // the SQL text must use @objN for the Nth value. For example, the list
                            // { newName, org } binds @obj1 to newName and @obj2 to org.
                            comm.Parameters.Add(new SqlParameter("@obj" + i.ToString(), o));
                            i++;
                        }
                        comm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs a query and shapes its result by column count. With readOne it returns the first
        /// row's value when there is one column, an object array when there are several, and null
        /// when there is no row. Otherwise it returns a List&lt;object&gt; with one such entry per
        /// row, which is empty when nothing matches. On any exception it shows the message and
        /// returns null.
        /// </summary>
        private static object ExecuteSqlRead(string command, List<object> parameters, bool readOne)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    conn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString();
                    conn.Open();
                    using (SqlCommand comm = new SqlCommand())
                    {
                        comm.Connection = conn;
                        comm.CommandTimeout = 300;
                        comm.CommandText = command;
                        int i = 1;
                        foreach (object o in parameters)
                        {
                            comm.Parameters.Add(new SqlParameter("@obj" + i.ToString(), o));
                            i++;
                        }
                        // Returning from inside the using blocks still disposes the reader,
                        // command and connection.
                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            if (readOne)
                            {
                                if (reader.Read())
                                {
                                    int fields = reader.FieldCount;
                                    if (fields == 1)
                                    {
                                        // A single-column query such as SELECT COUNT(*) yields the
                                        // bare value, so the caller can pass it straight to
                                        // Convert.
                                        return reader.GetValue(0);
                                    }
                                    else if (fields > 0)
                                    {
                                        object[] values = new object[reader.FieldCount];
                                        reader.GetValues(values);
                                        return values;
                                    }
                                    else { return null; }
                                }
                                else { return null; }
                            }
                            else
                            {
                                List<object> retList = new List<object>();

                                while (reader.Read())
                                {
                                    int fields = reader.FieldCount;
                                    if (fields == 1)
                                    {
                                        retList.Add(reader.GetValue(0));
                                    }
                                    else if (fields > 1)
                                    {
                                        object[] values = new object[reader.FieldCount];
                                        reader.GetValues(values);
                                        retList.Add(values);
                                    }
                                    else { retList.Add(null); }
                                }
                                return retList;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return null;
            }
        }

        #region Add Genre
        /// <summary>
        /// Inserts a new genre row with its default flag set to false. The values are matched to
        /// the table's columns by position, because the INSERT names no columns.
        /// </summary>
        public static void AddGenre(string genreName)
        {
            string sqlComm = "INSERT INTO [GenrePlayGenres] VALUES (@obj1, @obj2)";
            List<object> parameters = new List<object>() { genreName, false };
            ExecuteSqlCommand(sqlComm, parameters);
        }
        #endregion

        #region Rename Genre
        public static void RenameGenre(string org, string newName)
        {
            string sqlComm = "UPDATE [GenrePlayGenres] SET [GenreName] = @obj1 WHERE [GenreName] = @obj2";
            List<object> parameters = new List<object>() { newName, org };
            ExecuteSqlCommand(sqlComm, parameters);

            sqlComm = "UPDATE [GenrePlayLibrary] SET [GenreName] = @obj1 WHERE [GenreName] = @obj2";
            ExecuteSqlCommand(sqlComm, parameters);

            sqlComm = "UPDATE [GenrePlayUnit] SET [SelectedGenre] = @obj1 WHERE [SelectedGenre] = @obj2";
            ExecuteSqlCommand(sqlComm, parameters);

            //enabled genres is a string ie. Genre1,Genre2,Genre3,New Genre
            //need to get rows that enabled genre contains the genre name then update the whole string
            sqlComm = "SELECT DISTINCT [EnabledGenres] FROM [GenrePlayUnit] WHERE [EnabledGenres] LIKE @obj1";
            // LIKE with the name wrapped in % matches any EnabledGenres value that contains the
            // old name anywhere in the string. DISTINCT means each different string is fetched
            // once.
            object[] enabledGenreStrings = ((List<object>)ExecuteSqlRead(sqlComm, new List<object>() { "%" + org + "%" }, false)).ToArray();
            List<string> activeStrings = new List<string>(Array.ConvertAll(enabledGenreStrings, x => x.ToString()));

            foreach (string s in activeStrings)
            {
                sqlComm = "UPDATE [GenrePlayUnit] SET [EnabledGenres] = @obj2 WHERE [EnabledGenres] = @obj1";
                // Here @obj1 is the current whole string and @obj2 its replacement, so every unit
                // holding exactly that string is updated together. string.Replace changes every
                // occurrence of the old name, so "Pop,Rock" renamed from Rock to Metal becomes
                // "Pop,Metal".
                ExecuteSqlCommand(sqlComm, new List<object>() { s, s.Replace(org, newName) });
            }
        }
        #endregion 

        #region Set Genre Default
        public static void SetGenreDefault(string Genre, bool isDefault)
        {
            string sqlComm = "UPDATE [GenrePlayGenres] SET [DefaultGenre] = @obj1 WHERE [GenreName] = @obj2";
            List<object> parms = new List<object>() { isDefault, Genre };
            ExecuteSqlCommand(sqlComm, parms);
        }
        #endregion 

        #region Genre Play Enabled?
        /// <summary>
        /// Reads the FirstLoad column for the serial. If no row is found, the read returns null and
        /// Convert.ToBoolean turns that into false.
        /// </summary>
        public static bool IsGenrePlayEnabled(string serial)
        {
            string sqlComm = "SELECT [FirstLoad] FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            return Convert.ToBoolean(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true));
        }
        #endregion 

        #region Get Genre Play IDs
        /// <summary>
        /// Each library row's ID is converted with ToString, and the IDs come back in whatever
        /// order the server returns them.
        /// </summary>
        public static List<string> GetGenrePlayIDs()
        {
            //returns a List of all the IDs stored in the database
            List<string> Ids = new List<string>();
            string sqlComm = "SELECT [ID] FROM [GenrePlayLibrary]";
            Ids.AddRange(Array.ConvertAll(((List<object>)ExecuteSqlRead(sqlComm, new List<object>(), false)).ToArray(), x => x.ToString()));
            return Ids;
        }
        #endregion 

        #region Update Genre Library
        /// <summary>
        /// Syncs one slot of a genre's library. A file whose ID and Path are both "----" means the
        /// slot should be emptied, so its row is deleted. Otherwise the row is updated if it
        /// already exists, or inserted if it does not. Convert.ToInt16 throws if the slot does not
        /// fit in a short, and that exception is not caught here.
        /// </summary>
        public static void UpdateGenreLibrary(string genre, GenrePlayLibFile file)
        {
            string sqlComm = "";
            if (file.ID == "----" && file.Path == "----")
            {
                sqlComm = "DELETE FROM [GenrePlayLibrary] WHERE [GenreName] = @obj1 AND [Slot] = @obj2";
                ExecuteSqlCommand(sqlComm, new List<object>() { genre, Convert.ToInt16(file.Slot) });
            }
            else
            {
                bool newSlot = false;
                
                sqlComm = "SELECT COUNT(*) FROM [GenrePlayLibrary] WHERE [GenreName] = @obj1 AND [Slot] = @obj2";
                // COUNT(*) comes back as a single value, so zero rows for this genre and slot give
                // 0 and lead to the insert branch.
                int result = Convert.ToInt32(ExecuteSqlRead(sqlComm, new List<object>() { genre, Convert.ToInt16(file.Slot) }, true));
                if (result < 1) { newSlot = true; }

                if (!newSlot)
                {
                    // This parameter list and the one used for the insert share the same order, so
                    // @obj1 is the slot and @obj2 the genre, matching this WHERE clause.
                    sqlComm = "UPDATE [GenrePlayLibrary] SET [Lock] = @obj3, [ID] = @obj4 , [FullPath] = @obj5 WHERE [GenreName] = @obj2 AND [Slot] = @obj1";
                    ExecuteSqlCommand(sqlComm, new List<object>() {Convert.ToInt16(file.Slot), genre, file.Lock, file.ID, file.Path });
                }
                else if (newSlot)
                {
                    sqlComm = "INSERT INTO [GenrePlayLibrary] VALUES (@obj1, @obj2, @obj3, @obj4, @obj5)";
                    ExecuteSqlCommand(sqlComm, new List<object>() { Convert.ToInt16(file.Slot), genre, file.Lock, file.ID, file.Path });
                }
            }
        }
        #endregion 

        #region Get Genres
        /// <summary>
        /// Returns every genre name in server order. The list is empty when the table has no rows.
        /// </summary>
        public static List<string> GetGenres()
        {
            //This returns a list of genres from the db
            List<string> ret = new List<string>();
            string sqlComm = "SELECT [GenreName] FROM [GenrePlayGenres]";
            ret.AddRange(Array.ConvertAll(((List<object>)ExecuteSqlRead(sqlComm, new List<object>(), false)).ToArray(), x => x.ToString()));
            return ret;
        }
        #endregion

        #region Get Genre Library
        /// <summary>
        /// Groups all library rows into a dictionary keyed by genre name, and creates each genre's
        /// list when its first row is seen. A genre with no rows gets no key. The row is read by
        /// column index from SELECT *, so the table's column order matters.
        /// </summary>
        public static Dictionary<string, List<GenrePlayLibFile>> GetGenreLibrary()
        {
            //This gets genre library from db and returns a dictionary of the Genre and its library
            Dictionary<string, List<GenrePlayLibFile>> ret = new Dictionary<string, List<GenrePlayLibFile>>();
            string sqlComm = "SELECT * FROM [GenrePlayLibrary]";
            List<object> readFromDb = (List<object>)ExecuteSqlRead(sqlComm, new List<object>(), false);
            foreach (object o in readFromDb)
            {
                object[] thisRow = (object[])o;
                // The genre is taken from the fifth column of the row.
                string genre = Convert.ToString(thisRow[4]);
                bool lock_ = true;
                // Only the exact string "No" gives an unlocked file, and any other Lock value,
                // including an empty one, counts as locked.
                if (Convert.ToString(thisRow[1]) == "No") { lock_ = false; }
                // Columns 0, 2 and 3 are passed to the GenrePlayLibFile constructor, with the
                // first converted to an int.
                GenrePlayLibFile thisFile = new GenrePlayLibFile(Convert.ToInt32(thisRow[0]), lock_, Convert.ToString(thisRow[2]), Convert.ToString(thisRow[3]));
                if (ret.ContainsKey(genre))
                {
                    ret[genre].Add(thisFile);
                }
                else
                {
                    ret.Add(genre, new List<GenrePlayLibFile> { thisFile });
                }
            }
            return ret;
        }
        #endregion

        #region Get Genre Library
        /// <summary>
        /// Works like the overload above but runs one query for each name in enabled, so genres
        /// that are not listed are left out. A name listed twice has its files appended twice under
        /// the same key, and a listed genre with no rows gets no key.
        /// </summary>
        public static Dictionary<string, List<GenrePlayLibFile>> GetGenreLibrary(List<string> enabled)
        {
            //This gets genre library from db and returns a dictionary of the Genre an its library

            Dictionary<string, List<GenrePlayLibFile>> ret = new Dictionary<string, List<GenrePlayLibFile>>();
            
            foreach (string genre in enabled)
            {
                string sqlComm = "SELECT * FROM [GenrePlayLibrary] WHERE [GenreName] = @obj1";
                List<object> readFromDb = (List<object>)ExecuteSqlRead(sqlComm, new List<object>() {genre}, false);
                foreach (object o in readFromDb)
                {
                    object[] thisRow = (object[])o;
                    string genreN = Convert.ToString(thisRow[4]);
                    bool lock_ = true;
                    if (Convert.ToString(thisRow[1]) == "No") { lock_ = false; }
                    GenrePlayLibFile thisFile = new GenrePlayLibFile(Convert.ToInt32(thisRow[0]), lock_, Convert.ToString(thisRow[2]), Convert.ToString(thisRow[3]));
                    if (ret.ContainsKey(genreN))
                    {
                        ret[genreN].Add(thisFile);
                    }
                    else
                    {
                        ret.Add(genreN, new List<GenrePlayLibFile> { thisFile });
                    }
                }
            }
            return ret;
        }
        #endregion

        #region Delete Genre
        /// <summary>
        /// Deletes the genre's library rows and its genre row, then fixes up each unit whose
        /// EnabledGenres contains the name. A unit left with nothing after the split is deleted.
        /// Otherwise its string is rewritten, and if the unit had the deleted genre selected, the
        /// first remaining genre is selected and ForceSelectedChange is set.
        /// </summary>
        public static void DeleteGenre(string genre)
        {
            //Attempt to delete the Genre from the db, when deleting this Genre, the Genre needs to be removed from each serial
            string sqlComm = "DELETE FROM [GenrePlayLibrary] WHERE [GenreName] = @obj1";
            ExecuteSqlCommand(sqlComm, new List<object>() { genre });

            sqlComm = "DELETE FROM [GenrePlayGenres] WHERE [GenreName] = @obj1";
            ExecuteSqlCommand(sqlComm, new List<object>() { genre });

            //Update all units
            sqlComm = "SELECT [Serial], [SelectedGenre], [EnabledGenres], [ForceSelectedChange] FROM [GenrePlayUnit] WHERE [EnabledGenres] LIKE @obj1";
            List<object> getAll = (List<object>)ExecuteSqlRead(sqlComm, new List<object>() { "%" + genre + "%" }, false);
            if (getAll.Count != 0)
            {
                foreach (object o in getAll)
                {
                    object[] row = (object[])o;
                    string Serial = (string)row[0];
                    string Sel = (string)row[1];
                    // Only the text "genre," is removed. For example, "Rock,Jazz," with Rock
                    // deleted becomes "Jazz,".
                    string Enabled = ((string)row[2]).Replace(genre + ",", "");
                    bool forceC = (bool)row[3];

                    List<string> enList = new List<string>(Enabled.Split(new char[] { ',' }));
                    // Split keeps empty pieces, so "Jazz," splits into two pieces and is kept,
                    // while "Rock," with Rock deleted becomes "" and splits into one piece, which
                    // deletes the unit row.
                    if (enList.Count == 1)
                    {
                        sqlComm = "DELETE FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
                        ExecuteSqlCommand(sqlComm, new List<object>() { Serial });
                    }
                    else
                    {
                        if (Sel == genre)
                        {
                            // The replacement selection is simply the first piece of the remaining
                            // list.
                            Sel = enList[0];
                            forceC = true;
                        }
                        sqlComm = "UPDATE [GenrePlayUnit] SET [SelectedGenre] = @obj1, [EnabledGenres] = @obj2, [ForceSelectedChange] = @obj3 WHERE [Serial] = @obj4";
                        // The parameter order here is selection, enabled string, force flag and
                        // serial, matching @obj1 to @obj4.
                        ExecuteSqlCommand(sqlComm, new List<object>() { Sel, Enabled, forceC, Serial });
                    }
                }
            }
        }
        #endregion

        #region Update Selected Genre
        public static void UpdateSelectedGenre(string serial, string SelectedGenre)
        {
            //Updates the selected genre on the db
            string sqlComm = "UPDATE [GenrePlayUnit] SET [SelectedGenre] = @obj2 WHERE [Serial] = @obj1";
            ExecuteSqlCommand(sqlComm, new List<object>() { serial, SelectedGenre });
        }
        #endregion

        #region Update Selected Change
        public static void UpdateSelectedChange(string serial, bool Force)
        {
            string sqlComm = "UPDATE [GenrePlayUnit] SET [ForceSelectedChange] = @obj2 WHERE [Serial] = @obj1";
            ExecuteSqlCommand(sqlComm, new List<object>() { serial, Force });
        }
        #endregion

        #region Get Selected Change
        /// <summary>
        /// Returns false when the serial has no row, because Convert.ToBoolean turns a null result
        /// into false.
        /// </summary>
        public static bool GetSelectedChange(string serial)
        {
            string sqlComm = "SELECT [ForceSelectedChange] FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            return Convert.ToBoolean(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true));
        }
        #endregion

        #region Get Default Genres
        /// <summary>
        /// Finds genres whose DefaultGenre column equals true, which is passed as a bool parameter.
        /// </summary>
        public static List<string> getDefaultGenres()
        {
            //Looks up db for Default Genres and returns as list of string
            List<string> ret = new List<string>();
            string sqlComm = "SELECT [GenreName] FROM [GenrePlayGenres] WHERE [DefaultGenre] = @obj1";
            ret.AddRange(Array.ConvertAll(((List<object>)ExecuteSqlRead(sqlComm, new List<object>() { true }, false)).ToArray(), x => x.ToString()));
            return ret;
        }
        #endregion

        #region Get Enabled Genres
        /// <summary>
        /// Splits the unit's comma-separated EnabledGenres into names. For example, "Rock,Jazz,"
        /// has its trailing comma trimmed and becomes [Rock, Jazz]. A missing row reads as null,
        /// and Convert.ToString makes that an empty string, which splits into [""], so Remove("")
        /// leaves an empty list. Remove deletes only the first empty entry.
        /// </summary>
        public static List<string> getEnabledGenres(string serial)
        {
            //Reads the db for enabled genres
            List<string> ret = new List<string>();
            string sqlComm = "SELECT [EnabledGenres] FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            ret.AddRange(Convert.ToString(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true)).TrimEnd(new char[] {','}).Split(new char[]{','}));
            ret.Remove("");
            return ret;
        }
        #endregion

        #region Write Enabled Genres
        public static void writeEndabledGenres(string serial, List<string> endabledGenres)
        {
            //Writes the given enabled geres to the db for the selected serial
            string sqlComm = "UPDATE [GenrePlayUnit] SET [EnabledGenres] = @obj1 WHERE [Serial] = @obj2";
            // The list is turned into one string by
            // GenrePlayGlobal.ConvertListToEnabledGenreString before it is stored.
            ExecuteSqlCommand(sqlComm, new List<object>() { GenrePlayGlobal.ConvertListToEnabledGenreString(endabledGenres), serial });
        }
        #endregion

        #region Get Selected Genre
        public static string GetSelectedGenre(string serial)
        {
            string sqlComm = "SELECT [SelectedGenre] FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            // If no row is found, this returns an empty string, because Convert.ToString turns
            // null into "".
            return Convert.ToString(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true));
        }
        #endregion

        #region Genre Play Unit Exists
        public static bool GenrePlayUnitExists(string serial)
        {
            //Reads the db to find whether the GenrePlay version of that serial exsists
            string sqlComm = "SELECT COUNT(*) FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            // Any nonzero count converts to true, and zero converts to false.
            return Convert.ToBoolean(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true));
        }
        #endregion

        #region Set Genre Play Enabled
        /// <summary>
        /// When turning a unit on, a serial with no row is inserted with the first default genre
        /// selected and all default genres enabled. Both of its flag columns are set to true. An
        /// existing row only has FirstLoad set to true, and its genres are left as they are.
        /// Turning a unit off only clears FirstLoad, which changes nothing if the serial has no
        /// row.
        /// </summary>
        public static void SetGenrePlayUnit(string serial, bool ON)
        {
            if (ON)
            {

                List<string> defaulGenres = DatabaseMethods.getDefaultGenres();
                string selG = "";
                string enabG = "";
                // With no default genres, the unit is created with an empty selection and an empty
                // enabled string.
                if (defaulGenres.Count > 0)
                {
                    selG = defaulGenres[0];
                    enabG = GenrePlayGlobal.ConvertListToEnabledGenreString(defaulGenres);
                }

                if (!GenrePlayUnitExists(serial))
                {
                    //adds serial the db.
                    string sqlComm = "INSERT INTO [GenrePlayUnit] VALUES (@obj1, @obj2, @obj3, @obj4, @obj5)";
                    ExecuteSqlCommand(sqlComm, new List<object>() { serial, selG, enabG, true, true });
                }
                else
                {
                    //updates serial to the db
                    string sqlComm = "UPDATE [GenrePlayUnit] SET [FirstLoad] =  @obj1 WHERE [Serial] = @obj2";
                    ExecuteSqlCommand(sqlComm, new List<object>() { true, serial });
                }
            }
            else
            {
                //updates serial
                string sqlComm = "UPDATE [GenrePlayUnit] SET [FirstLoad] =  @obj1 WHERE [Serial] = @obj2";
                ExecuteSqlCommand(sqlComm, new List<object>() { false, serial });
            }
        }
        #endregion

        #region Set Enabled Genres
        /// <summary>
        /// Stores the given string unchanged, without the list-to-string conversion that
        /// writeEndabledGenres uses.
        /// </summary>
        public static void SetEnabledGenres(string serial, string genres)
        {
            //Sets Enabled Genres
            string sqlComm = "UPDATE [GenrePlayUnit] SET [EnabledGenres] = @obj1 WHERE [Serial] = @obj2";
            ExecuteSqlCommand(sqlComm, new List<object>() { genres, serial });
        }
        #endregion

        #region Save File
        /// <summary>
        /// Inserts a new library row with values in the order slot, lock, ID, path and genre, which
        /// is the column layout GetGenreLibrary reads by index. It does not check whether the slot
        /// is already filled.
        /// </summary>
        public static void SaveFile(short _slot, String _lock, String _id, String _path, String _genre)
        {
            //Saves given file information to selected slot for selected genre in database
            string sqlComm = "INSERT INTO [GenrePlayLibrary] VALUES (@obj1, @obj2, @obj3, @obj4, @obj5)";
            ExecuteSqlCommand(sqlComm, new List<object>() { _slot, _lock, _id, _path, _genre });
        }
        #endregion

        #region Delete file
        public static void DeleteFile(string id)
        {
            //Deletes the file based off of the ID
            string sqlComm = "DELETE FROM [GenrePlayLibrary] WHERE [ID] = @obj1";
            // Deletes every library row with this ID, in every genre.
            ExecuteSqlCommand(sqlComm, new List<object>() { id });
        }
        #endregion

        #region Set lock
        public static void SetLock(string toLock, string id)
        {
            //Sets the Lock to toLock based off the given ID
            string sqlComm = "UPDATE [GenrePlayLibrary] SET [Lock] = @obj1 WHERE [ID] = @obj2";
            // Lock is stored as a string, and GetGenreLibrary treats only "No" as unlocked.
            ExecuteSqlCommand(sqlComm, new List<object>() { toLock, id });
        }
        #endregion

        #region First Load Completed
        public static bool FirstLoadCompleted(string serial)
        {
            //Reads the database to find out if the first load is completed
            string sqlComm = "SELECT [FirstLoad] FROM [GenrePlayUnit] WHERE [Serial] = @obj1";
            // Reads the same FirstLoad column as IsGenrePlayEnabled, and returns false when there
            // is no row.
            return Convert.ToBoolean(ExecuteSqlRead(sqlComm, new List<object>() { serial }, true));
        }
        #endregion
    }
}
