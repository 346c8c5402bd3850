/*
 * Wraps SQL Server access for the application. The constructor builds a main connection string and
 * a "-new" temp connection string from registry values. Instance methods share one connection, one
 * command and one reader field: Connect or ConnectTempNew opens the connection, each method clears
 * the command's parameters, sets its text, reads or calls ENQ to write, closes the reader, then
 * calls Disconnect. The static methods open their own short-lived connection instead and dispose
 * it through using blocks. Higher-level routines search units, copy records from the main database
 * into the temp one, and archive per-unit activity logs to text files before trimming them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;

namespace SQLAccess {
    public partial class TALVONIAStudioDatabase {
        /// Open and Close database connection and
        /// reads/writes to data base

        #region Global Variables
        public string ConnectionString, tConnectionString;
        #endregion

        #region Database Variables
        /// <summary>
        /// Shared by every instance method. Connect and ConnectTempNew choose the database by
        /// setting its ConnectionString before opening, so this object can have only one of main or
        /// temp open at a time.
        /// </summary>
        public SqlConnection TALVONIAStudioDatabaseSqlConnection = new SqlConnection();
        /// <summary>
        /// Holds the reader most recently produced by the shared command. A SqlConnection allows
        /// one open reader by default, so each method closes it before running the next command.
        /// Connect and Disconnect also close a leftover one.
        /// </summary>
        private SqlDataReader TALVONIAStudioDatabaseSqlDataReader;
        /// <summary>
        /// The constructor reads the server, authentication mode, database name, login and password
        /// through this wrapper's Key.
        /// </summary>
        private BrinoFen.TALVONIAStudioRegistry Registry = new BrinoFen.TALVONIAStudioRegistry();
        /// <summary>
        /// Reused for every instance query. Parameters stay attached between executions, so each
        /// caller clears them before setting new CommandText; otherwise a stale parameter would be
        /// sent along with the new query.
        /// </summary>
        private SqlCommand TALVONIAStudioDatabaseSqlCommand = new SqlCommand();
        #endregion

        #region Database
        /// <summary>
        /// Creates the connection strings for the main and the temp database
        /// from the registry settings
        /// </summary>
        public TALVONIAStudioDatabase() {
            // Registry values are cast directly. A missing Authentication value unboxes null to
            // int below and throws, so construction fails.
            string server = (string)Registry.Key.GetValue("SQLServerName");
            // Only 0 and 1 are handled. Any other value leaves both strings null, so a later
            // Connect cannot open the connection, sets the link-error flag and returns false.
            switch((int)Registry.Key.GetValue("Authentication")) {
                case 0: //Windows Authentication
                    // Example: server "srv1" and database "Main" give "Server = tcp:srv1; Database
                    // = Main; Trusted_Connection = True". The tcp: prefix makes the client use
                    // TCP. The temp string is identical except that the database becomes
                    // "Main-new".
                    ConnectionString = "Server = tcp:" + server + "; Database = " +
                (string)Registry.Key.GetValue("SQLDatabaseName") + "; Trusted_Connection = True";
                    // new connection string
                    tConnectionString = "Server = tcp:" + server + "; Database = " +
                    (string)Registry.Key.GetValue("SQLDatabaseName") + "-new; Trusted_Connection = True";
                    break;
                case 1: //SQL Server Authentication
                    // Same layout as the Windows case, but the login and password read from the
                    // registry are embedded in both strings and trusted authentication is turned
                    // off.
                    ConnectionString = "Server = tcp:" + server + "; Database = " +
                (string)Registry.Key.GetValue("SQLDatabaseName") + "; User ID = " + (string)Registry.Key.GetValue("SQLLogin")
                    + "; Password = " + (string)Registry.Key.GetValue("SQLPassword") + "; Trusted_Connection = False";

                    tConnectionString = "Server = tcp:" + server + "; Database = " +
                 (string)Registry.Key.GetValue("SQLDatabaseName") + "-new; User ID = " + (string)Registry.Key.GetValue("SQLLogin")
                    + "; Password = " + (string)Registry.Key.GetValue("SQLPassword") + "; Trusted_Connection = False";
                    break;
            }
        }

        /// <summary>
        /// Closes the SQLReader in case it's being used by another function
        /// </summary>
        public void CloseTheReader() {
            // Closing a reader that is already closed has no effect. A null reader is skipped. Any
            // failure is written to both logs and not thrown, so callers carry on.
            try {
                if(TALVONIAStudioDatabaseSqlDataReader != null) {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
            } catch(Exception e) {
                InsertLog("gen", e.ToString());
                BrinoFen.logclass.FLELOG("DATABASE", "InCloseTheReader:" + e.Message);
            }
        }

        /// <summary>
        /// Takes a list of serial numbers and replaces the database
        /// SQL table "History" with the info
        /// </summary>
        /// <param name="items">Items to store</param>
        public static void SaveHistory(List<string> items) {
            // The DELETE and the inserts are not wrapped in a transaction. If an insert fails, the
            // table keeps only the rows inserted before it, and the exception goes to the caller.
            try {
                using(SqlConnection con = new SqlConnection()) {
                    con.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                    con.Open();
                    using(SqlCommand cmd = new SqlCommand()) {
                        cmd.Connection = con;
                        cmd.CommandTimeout = 300; // 5 minutes
                        // Clearing the table first makes it hold exactly the given list
                        // afterwards. An empty list leaves History empty.
                        cmd.CommandText = "DELETE FROM [History]";
                        cmd.ExecuteNonQuery();
                        foreach(string item in items) {
                            // Clearing once per item keeps exactly one @Item parameter on the
                            // command; adding a second one with the same name would make the
                            // execution fail.
                            cmd.Parameters.Clear();
                            // The INSERT has no column list, so History must take exactly one
                            // value per row.
                            cmd.CommandText = "INSERT INTO [History] VALUES (@Item)";
                            cmd.Parameters.Add(new SqlParameter("@Item", item));
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            } catch(Exception ex) {
                // forward the exception to the inbound method
                throw ex;
            }
        }

        /// <summary>
        /// Gets a list of serial numbers from the database SQL table called "History"
        /// </summary>
        /// <returns>The stored items</returns>
        public static List<string> ReadHistory() {
            // The SELECT has no ORDER BY, so rows come back in whatever order the server returns
            // them, not necessarily the order SaveHistory inserted them.
            List<string> rv = new List<string>();
            try {
                using(SqlConnection con = new SqlConnection()) {
                    con.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                    con.Open();
                    using(SqlCommand cmd = new SqlCommand()) {
                        cmd.Connection = con;
                        cmd.CommandTimeout = 300; // 5 minutes
                        cmd.CommandText = "SELECT * FROM [History]";
                        using(SqlDataReader sdr = cmd.ExecuteReader()) {
                            while(sdr.Read()) {
                                // The first column must be a non-null string. A NULL or a
                                // different type throws, and the exception is rethrown to the
                                // caller.
                                rv.Add(sdr.GetString(0));
                            }
                        }
                    }
                }
            } catch(Exception ex) {
                // forward the exception to the inbound method
                throw ex;
            }
            // An empty table yields an empty list, never null.
            return rv;
        }

        /// <summary>
        /// Read by index in UniSearch together with AllIDNumbers: entry i of each belongs to the
        /// same unit. AllIDNumbers therefore needs at least as many entries as this list.
        /// </summary>
        public ArrayList AllSerialNumbers = new ArrayList();
        public ArrayList DatabaseList = new ArrayList(); //Added 10.11.2011
        public ArrayList AllIDNumbers = new ArrayList();
        public bool Force700Update = false;
        public bool Force700UpdateCustomer = false;
        private bool updating = false;
        // Set by ENQ when a write fails for good; SaveUnit clears it and rolls back on it.
        private bool enqFailed = false;
        private string evMsg = "";

        /// <summary>
        /// Return a list of serial numbers from the Database SQL tables that 
        /// match the search text
        /// </summary>
        /// <param name="text">Search text</param>
        /// <param name="openForm">Form the search is made for</param>
        /// <returns>The matching entries</returns>
        public List<string> UniSearch(string text, byte openForm) {
            // Each result is a string. Depending on the search type and openForm, it is a bare
            // serial or "text|value", where value is a serial, an ID or a schedule ID.
            List<string> rv = new List<string>();
            try {
                // If the connection cannot be opened, an empty list comes back with no exception.
                // Connect has already set the link-error flag.
                if(Connect()) {
                    // clear the command
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Wrapping the text in % turns LIKE into a substring match: "smi" becomes
                    // "%smi%" and matches "Smith". A % or _ typed by the user keeps its wildcard
                    // meaning.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@text", "%" + text + "%"));
                    // get the search type from global static
                    switch(BrinoFen.logclass.SearchType) {
                        case 0: // customer search
                            // The COLLATE clause makes the match case-insensitive whatever the
                            // column's own collation is. Column 1, the customer ID, feeds the
                            // second lookup for the unit serial below.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [Customer], [CustomerID] FROM [Customer] WHERE [Customer] LIKE "
                                + "@text" + " COLLATE SQL_Latin1_General_CP1_CI_AS";
                            break;
                        case 1: // acct no search
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [AccountNo], [CustomerID] FROM [Customer] WHERE [AccountNo] LIKE "
                                + "@text" + " COLLATE SQL_Latin1_General_CP1_CI_AS";
                            break;
                        case 2: // serial no search	
                            // Serial search never queries the database: it scans the in-memory
                            // lists with a case-insensitive Contains. The rv.Contains checks make
                            // the scan quadratic on large lists.
                            for(int i = 0; i < AllSerialNumbers.Count; i++) {
                                if(AllSerialNumbers[i].ToString().ToLower().Contains(text.ToLower())) {
                                    // When openForm is 1 the result is the bare serial; otherwise
                                    // it is "serial|id", built from the parallel entry in
                                    // AllIDNumbers.
                                    if(openForm != 1) {
                                        if(!rv.Contains(AllSerialNumbers[i].ToString() + "|" + AllIDNumbers[i].ToString())) {
                                            rv.Add(AllSerialNumbers[i].ToString() + "|" + AllIDNumbers[i].ToString());
                                        }
                                    } else {
                                        if(!rv.Contains(AllSerialNumbers[i].ToString())) {
                                            rv.Add(AllSerialNumbers[i].ToString());
                                        }
                                    }
                                }
                            }
                            break;
                        case 3: // 700's telephone number
                            // Phone search returns the phone number and the UnitID directly. Both
                            // columns are read as strings and need no second query.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [TelephoneNo], [UnitID] FROM [TeLink700] WHERE [TelephoneNo] LIKE "
                                + "@text" + " COLLATE SQL_Latin1_General_CP1_CI_AS";
                            break;
                        case 4: // group name search
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [GroupName], [CustomerID] FROM [Customer] WHERE [GroupName] LIKE "
                                + "@text" + " COLLATE SQL_Latin1_General_CP1_CI_AS";
                            break;
                    }
                    // sent command to database
                    string title = "", serial = "";
                    List<string> ids = new List<string>();
                    List<string> titles = new List<string>();
                    // Type 2 already filled rv from memory. Skipping the reader also leaves ids
                    // empty, so the per-customer phase below does not run either.
                    if(BrinoFen.logclass.SearchType != 2) {
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        // read the results
                        while(TALVONIAStudioDatabaseSqlDataReader.Read()) //now we have all the ids, just need to get the serial numbers
                        {
                            // Phone results go straight into rv as "phone|unit". Every other type
                            // only collects title and customer ID here, and these are resolved
                            // once the reader is closed.
                            if(BrinoFen.logclass.SearchType == 3) // 700's are a little different
                            {
                                // add serial number to list
                                title = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                serial = TALVONIAStudioDatabaseSqlDataReader.GetString(1);
                                if(!rv.Contains(title + "|" + serial)) {
                                    rv.Add(title + "|" + serial);
                                }
                            } else {
                                //need to store these in separate lists so we don't have the DataReader open for too long
                                //seemed to be causing problems on larger systems since you can't open and close it again
                                //while another table is read
                                titles.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                                // CustomerID must be an int column; GetInt32 throws otherwise. The
                                // ID is stored as text so the same list can later hold serials.
                                ids.Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(1).ToString());
                            }
                        }
                        //Close it now that we no longer need it to be open
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    // Runs only for the customer, account and group searches that returned rows.
                    if(ids.Count > 0) {
                        //now we want to match up all the SerialNos to the IDs from our temp lists above
                        for(int i = 0; i < ids.Count; i++) {
                            //Clear the command parameters and 
                            //Execute another sql command while the other DataReader is closed. Why do this? Other
                            //problems reported with the DataReader being open for too long especially on 
                            //larger systems.
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // Only the first row is read, because the code uses if rather than
                            // while. A customer with several units contributes one serial. A
                            // customer with none adds nothing, and ids[i] keeps the customer ID.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [SerialNo] FROM [Unit] WHERE [CustomerID] = @CustomerID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@CustomerID", ids[i]));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                                serial = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                title = titles[i];
                                // openForm 1 yields "title|serial". Any other form overwrites
                                // ids[i] with the serial, so the schedule lookup below can match
                                // on it while titles[i] stays aligned.
                                if(openForm == 1) {
                                    if(!rv.Contains(title + "|" + serial)) {
                                        rv.Add(title + "|" + serial);
                                    }
                                } else {
                                    ids[i] = serial; //reuse that list to hold serial rather than ID for LoadUnit procedure
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                        }
                        // For every form other than 1, the results carry schedule IDs instead of
                        // serials, one entry per schedule of the customer's unit.
                        if(openForm != 1) {
                            string serial2 = "";
                            string tableName, fieldName;
                            // Form 3 reads LoadUnit.LoadScheduleID; any other value reads
                            // ConnectBackUnit.ConnectBackScheduleID. The table and column names
                            // come only from these fixed literals.
                            if(openForm == 3) {
                                tableName = "LoadUnit";
                                fieldName = "LoadSchedule";
                            } else {
                                tableName = "ConnectBackUnit";
                                fieldName = "ConnectBackSchedule";
                            }
                            //one more little trick for open LoadUnit, we don't want to repeatedly use the SQL
                            //command for every schedule, especially if there are hundreds of them, and since
                            //there's no telling which rows will be what, loading them all into memory works
                            //faster
                            Dictionary<string, List<int>> scheds = new Dictionary<string, List<int>>();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            // Example: openForm 3 gives "SELECT [SerialNo], [LoadScheduleID] FROM
                            // [LoadUnit]". The whole table is read once instead of once per
                            // customer.
                            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [SerialNo], [" + fieldName + "ID] FROM [" + tableName + "]";
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            // Builds a map from serial to all its schedule IDs in a single pass. A
                            // serial that appears on several rows collects every ID.
                            while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                                string s = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                                if(!scheds.ContainsKey(s)) {
                                    scheds.Add(s, new List<int> { TALVONIAStudioDatabaseSqlDataReader.GetInt32(1) });
                                } else {
                                    scheds[s].Add(TALVONIAStudioDatabaseSqlDataReader.GetInt32(1));
                                }
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();
                            // Example: customer "North Branch" whose unit has schedules 4 and 9
                            // yields "North Branch|4" and "North Branch|9". Customers whose serial
                            // has no schedules add nothing.
                            for(int i = 0; i < ids.Count; i++) {
                                if(scheds.ContainsKey(ids[i])) {
                                    foreach(int id in scheds[ids[i]]) {
                                        if(!rv.Contains(titles[i] + "|" + id.ToString())) {
                                            rv.Add(titles[i] + "|" + id.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The exception path below also calls Disconnect before rethrowing, so the
                    // shared connection is closed on either exit.
                    Disconnect();
                }
            } catch(Exception ex) {
                Disconnect();
                // rethrow the exception
                throw ex;
            }
            return rv;
        }

        private const int maxarray = 32768;

        /// <summary>
        /// Marks the unit's pending connect-backs "Redundant Record", the status that Tools ▸
        /// Delete Redundant Connect-Backs (DeleteCompleteCallback type 1) looks for. The caller
        /// then saves the connect-back being scheduled as Pending again.
        /// </summary>
        public void CheckForRedundentCBRecords(string serial, byte type, int fromCon) {
            // A single UPDATE moves every row for the unit whose status is Pending to "Redundant
            // Record". Rows in any other state are untouched. If Connect fails, nothing happens
            // and the caller gets no error.
            if(Connect() == true) {
                TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE [ConnectBackSchedule] SET [Status] = @Status WHERE [UnitID] = @UnitID AND [Status] = @Pending";
                TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Status", "Redundant Record"));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", serial));
                TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Pending", "Pending"));
                // ENQ is called with the command already fully prepared, and Disconnect follows
                // whatever its outcome.
                ENQ();
                Disconnect();
            }
        }

        /// <summary>
        /// Returns the PlayLog flag stored for the serial. No row, a connection failure or any
        /// other error all give false, because exceptions are swallowed. A false result therefore
        /// cannot distinguish "off" from "could not read".
        /// </summary>
        public static bool GetPlayLogInfo(string serial) {
            try {
                using(SqlConnection sqlConnect = new SqlConnection()) {
                    sqlConnect.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                    sqlConnect.Open();
                    using(SqlCommand sqlCmd = new SqlCommand()) {
                        sqlCmd.Connection = sqlConnect;
                        sqlCmd.CommandTimeout = 300; // 5 minutes
                        sqlCmd.Parameters.Clear();
                        sqlCmd.CommandText = "SELECT [PlayLog] FROM [Logging] WHERE [SerialNo] = @serial";
                        sqlCmd.Parameters.Add(new SqlParameter("@serial", serial));
                        using(SqlDataReader sdr = sqlCmd.ExecuteReader()) {
                            if(sdr.Read()) {
                                // Returning from inside the using blocks still disposes the
                                // reader, the command and the connection.
                                return sdr.GetBoolean(0);
                            }
                        }
                    }
                }
            } catch(Exception) {
            }
            return false;
        }

        /// <summary>
        /// Deletes then inserts, so the serial ends up with exactly one Logging row holding the new
        /// flag. Any failure returns false; if the insert fails after the delete, the serial is
        /// left with no row, because no transaction is used.
        /// </summary>
        public static bool AddModifyLogging(string serial, bool ON) {
            try {
                using(SqlConnection sqlConnect = new SqlConnection()) {
                    sqlConnect.ConnectionString = BrinoFen.TALVONIAStudioRegistry.MakeConnectionString(null);
                    sqlConnect.Open();
                    using(SqlCommand sqlCmd = new SqlCommand()) {
                        sqlCmd.Connection = sqlConnect;
                        sqlCmd.CommandTimeout = 300; // 5 minutes
                        sqlCmd.Parameters.Clear();
                        sqlCmd.CommandText = "DELETE FROM [Logging] WHERE [SerialNo] = @serial";
                        sqlCmd.Parameters.Add(new SqlParameter("@serial", serial));
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "INSERT INTO [Logging] VALUES (@serial, @on)";
                        // @serial is still attached from the DELETE and is reused, so only @on is
                        // added. Clearing the parameters here would leave @serial undefined in the
                        // INSERT.
                        sqlCmd.Parameters.Add(new SqlParameter("@on", ON));
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            } catch(Exception) {
                return false;
            }
            return true;
        }

        //Connect connection
        public bool Connect() {
            try {
                // An open connection is reused as is, whichever database it points at. A
                // connection opened by ConnectTempNew therefore stays on the temp database if
                // Connect is called before Disconnect.
                if(TALVONIAStudioDatabaseSqlConnection.State == ConnectionState.Open) {
                    return true;
                }
                // A connection string can only be changed while the connection is closed, which is
                // why it is set after the state check.
                TALVONIAStudioDatabaseSqlConnection.ConnectionString = ConnectionString;
                if(TALVONIAStudioDatabaseSqlDataReader != null) {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                }
                TALVONIAStudioDatabaseSqlConnection.Open();
                TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300; // 5 minutes
                // This global flag is cleared on every successful open and set on every failure,
                // so it reflects only the most recent attempt.
                BrinoFen.constants.database_link_error = false;

                return true;
            } catch(Exception ex) {
                InsertLog("gen", ex.ToString());
                // something went wrong
                BrinoFen.constants.database_link_error = true;
                Console.WriteLine(ex.Message);

                return false;
            }
        }

        //Disconnect connection
        public void Disconnect() {
            // Clears the reader field so Connect and CloseTheReader skip it next time. Closing an
            // already closed connection has no effect, so this can be called repeatedly.
            try {
                if(TALVONIAStudioDatabaseSqlDataReader != null) {
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    TALVONIAStudioDatabaseSqlDataReader = null;
                }
                TALVONIAStudioDatabaseSqlConnection.Close();
            } catch(Exception ex) {
                InsertLog("gen", ex.ToString());
                BrinoFen.logclass.FLELOG("DATABASE", ex.Message);
            }
        }

        /// <summary>
        /// Unlike Connect, this returns false when the connection is already open, even though it
        /// stays usable. It does not close a leftover reader. It returns true only when it opened
        /// the temp database itself.
        /// </summary>
        public bool ConnectTempNew() {
            try {
                if(TALVONIAStudioDatabaseSqlConnection.State != ConnectionState.Open) {
                    TALVONIAStudioDatabaseSqlConnection.ConnectionString = tConnectionString;
                    TALVONIAStudioDatabaseSqlConnection.Open();
                    TALVONIAStudioDatabaseSqlCommand.Connection = TALVONIAStudioDatabaseSqlConnection;
                    TALVONIAStudioDatabaseSqlCommand.CommandTimeout = 300;
                    BrinoFen.constants.database_link_error = false;
                    return true;
                }
            } catch(Exception ex) {
                InsertLog("gen", ex.ToString());
                // something went wrong
                BrinoFen.constants.database_link_error = true;
                Console.WriteLine(ex.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds records in the temp database: it calls FullDelete while connected there, then
        /// reads each serial through two separate global objects, writes the unit into temp,
        /// replays its activity entries and appends a Restore entry. Progress and errors go to a
        /// status form. The return values of the ConnectTempNew calls are not checked.
        /// </summary>
        public void CopyRestoreManual(Control main) {
            BrinoFen.StatusForm form = new BrinoFen.StatusForm();
            form.Show();
            BrinoFen.TALVONIAStudioGlobal mainGlobal = new BrinoFen.TALVONIAStudioGlobal();
            BrinoFen.TALVONIAStudioGlobal tempGlobal = new BrinoFen.TALVONIAStudioGlobal();
            string serial;
            //first we need to connect to the temp database
            ConnectTempNew();
            FullDelete(main, false);
            //then get all the serial numbers (from the main database: close the temp one first)
            Disconnect();
            GetAllSerialNumbers(1);
            for(int i = 0; i < AllSerialNumbers.Count; i++) {
                bool good = true;
                serial = AllSerialNumbers[i].ToString();
                form.setit("Reading Serial Number " + serial, i, AllSerialNumbers.Count);
                try {
                    //we want TWO sets of global backups: one for the main and one for the temp (new so we can copy it back)
                    string backup = "";
                    // Both reads receive identical arguments apart from the target object. good
                    // reflects only the second call, and an exception from either marks the serial
                    // as failed.
                    good = ReadDatabase(serial, mainGlobal, i, 1, false, backup, true);
                    good = ReadDatabase(serial, tempGlobal, i, 1, false, backup, true);
                } catch(Exception ex) {
                    InsertLog("gen", ex.ToString());
                    good = false;
                    form.setit("Read Exception: " + serial + " : " + ex.Message, i, AllSerialNumbers.Count);
                }
                if(good) {
                    form.setit("Creating New Entry Serial Number " + serial, i, AllSerialNumbers.Count);
                    //then load the previously saved information into the temp database
                    ConnectTempNew();

                    try {
                        // An existing record is skipped rather than overwritten. The two-second
                        // pause blocks the calling thread so the message stays readable on the
                        // status form.
                        if(CheckIfCustomerRecordExists(serial)) {
                            form.setit("Serial Number " + serial + " Already Exists?!?!", i, AllSerialNumbers.Count);
                            Thread.Sleep(2000); //sleep in case there's a bad record they'll want to fix it
                            continue; //continue incase there's another record to fix in there
                        }
                        // The check and the write each close the connection: open the temp one again.
                        ConnectTempNew();
                        // The unit is written from tempGlobal, while the activity entries below
                        // are replayed from mainGlobal.
                        WriteDatabase(serial, tempGlobal, -1, 1, 0, false);
                        ConnectTempNew();
                        // The scan stops at the first entry whose Description is null, so entries
                        // must be packed from index 0. Each remaining entry is written with its
                        // original DateTime, followed by one Restore entry.
                        for(int j = 0; j < mainGlobal.Activity.Length; j++) {
                            if(mainGlobal.Activity[j].Description == null) {
                                break;
                            }
                            WriteActivityDatabaseManul(serial, mainGlobal.Activity[j].Type, mainGlobal.Activity[j].Number, mainGlobal.Activity[j].Description, ref mainGlobal, mainGlobal.Activity[j].DateTime);
                        }
                        WriteActivityDatabase(serial, "Restore", 0, "Restored Customer Record", ref mainGlobal, false, false);
                    } catch(Exception ex) {
                        InsertLog("gen", ex.ToString());
                        form.setit("Read Exception: " + serial + " : " + ex.Message, i, AllSerialNumbers.Count);
                    }
                    // Closing here lets the next iteration's reads use the main database rather
                    // than temp.
                    Disconnect(); // the next record is read from the main database
                }
            }
            Disconnect();
            form.Close();
            // Shown even when some serials failed. Those failures appear only on the status form
            // and in the log.
            MessageBox.Show("Operation Complete!");
        }

        #endregion

        /// <summary>
        /// If sent "true", marks the record as having been fixed in case of issue with that unit
        /// If sent "false", reads from the database whether it has been fixed
        /// </summary>
        /// <param name="save">true to mark the record, false to read it</param>
        /// <param name="serial">unit id</param>
        /// <returns>the stored flag when reading, otherwise false</returns>
        public bool WebLibFix(bool save, string serial) {
            // Any exception disconnects and is rethrown. If Connect fails, false comes back
            // without an error.
            try {
                if(Connect()) {
                    if(!save) {
                        bool ret = false;
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [LibFixed] FROM [iLinkUsers] WHERE [UnitID] = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", serial));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        // If several rows match, the last one's value wins. No row leaves ret
                        // false.
                        while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                            ret = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(0);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                        Disconnect();
                        return ret;
                    } else {
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        // The literal '1' is converted by SQL Server when the column is bit. This
                        // branch always returns false, so the return value is meaningful only when
                        // reading.
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE [iLinkUsers] SET [LibFixed] = '1' WHERE [UnitID] = @UnitID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", serial));
                        ENQ();
                        Disconnect();
                        return false;
                    }
                }
                return false;
            } catch(Exception ex) {
                Disconnect();
                throw ex;
            }
        }

        /// <summary>
        /// Collects every serial from Unit and ScentUnit and counts all activity rows. For each
        /// unit it writes its activity rows to a text file, deletes the older ones, and inserts an
        /// "Archive" entry pointing at the file. It then recounts and reports the before and after
        /// totals.
        /// </summary>
        public void ArchiveActivity() {
            int id = -1;
            int i = 0;
            int tmp = 0;
            string log;
            string data;
            long total = 0;
            string directory = "NONE";
            long prep = 0;

            ArrayList UnitlistIDs = new ArrayList();

            try {
                if(Connect()) {
                    //Get all of the unit IDs.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // Serials from both tables go into one list. A leading 'A' later selects the
                    // ScentUnit and ScentActivity tables instead of Unit and Activity.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM Unit";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        UnitlistIDs.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT SerialNo FROM ScentUnit";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        UnitlistIDs.Add(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    // Returns while still connected, and the next Connect reuses that open
                    // connection.
                    if(UnitlistIDs.Count == 0) {
                        MessageBox.Show("Nothing to Archive", "No Logs");
                        return;
                    }

                    //Create a directory for the backup files.
                    directory = BrinoFen.logclass.AppDIR + "\\activity_archive\\";

                    if(!Directory.Exists(directory)) {
                        Directory.CreateDirectory(directory);
                    }

                    //We have some unit IDs so we'll do this the long long way.
                    BrinoFen.StatusForm StatForm = new BrinoFen.StatusForm();
                    StatForm.Show();

                    //Get the current count of logs.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // COUNT returns an int, which GetInt32 reads. prep holds the starting total
                    // across both activity tables.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT (Number) FROM Activity";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    total = 0;
                    if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        prep = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();


                    //Get the current count of 700 logs
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT ([RecordIndex]) FROM [ScentActivity]";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        prep = prep + TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();


                    for(i = 0; i < UnitlistIDs.Count; i++) {
                        // Empty serials are skipped, since indexing [0] on an empty string would
                        // throw.
                        if((string)UnitlistIDs[i] != "") {
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            if(((string)UnitlistIDs[i])[0] == 'A') //this is an AX100 activity log id
                            {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT [RecordIndex] FROM [ScentUnit] Where [SerialNo] = @SerialNo";
                            } else {
                                TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT ActivityID FROM Unit Where SerialNo = @SerialNo";
                            }
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", Convert.ToString(UnitlistIDs[i])));
                            TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                            if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                                // id starts at -1, so nothing is archived until some unit returns
                                // an ID row.
                                id = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            }
                            TALVONIAStudioDatabaseSqlDataReader.Close();

                            if(id >= 0) {
                                string filepath;
                                // The current date-time text follows the current culture.
                                // Replacing '/', '\\', ':' and spaces with underscores makes a
                                // valid Windows file name, such as "ActivityLog_B123_<time>.txt".
                                filepath = "ActivityLog_" + Convert.ToString(UnitlistIDs[i]) + "_" + Convert.ToString(DateTime.Now) + ".txt";
                                filepath = filepath.Replace("/", "_");
                                filepath = filepath.Replace("\\", "_");
                                filepath = filepath.Replace(":", "_");
                                filepath = filepath.Replace(" ", "_");

                                bool correct = true;
                                FileStream file = default(FileStream);
                                TextWriter writer = null;
                                try {
                                    // FileMode.Create overwrites an existing file. If the file
                                    // cannot be opened, that unit is skipped entirely: no rows are
                                    // deleted and no archive entry is written.
                                    file = new FileStream(directory + filepath, FileMode.Create, FileAccess.ReadWrite);
                                    writer = new StreamWriter(file);
                                } catch(Exception) {
                                    correct = false;
                                }

                                if(correct) {
                                    StatForm.setit("Archiving Activity Log :" + Convert.ToString(UnitlistIDs[i]), i, UnitlistIDs.Count);
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    if(((string)UnitlistIDs[i])[0] == 'A') {
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * FROM [ScentActivity] Where [RecordIndex] = @ActivityID";
                                    } else {
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * FROM Activity Where ActivityID = @ActivityID";
                                    }
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", id));
                                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                    while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                                        // Each line is "Unit:serial" followed by comma-separated
                                        // fields. Commas inside a value are not escaped.
                                        log = "Unit:" + UnitlistIDs[i];

                                        // Following the column order of the ScentActivity insert
                                        // below (DateTime, Host, Type, Activity, RecordIndex,
                                        // ScheduleNo), columns 0 to 3 and 5 are written and
                                        // RecordIndex is skipped. Each of these columns must hold
                                        // the type its getter expects.
                                        if(((string)UnitlistIDs[i])[0] == 'A') {
                                            //ok this is the 700 version
                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(0));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(1));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(2));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(3));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetInt32(5));
                                            log = log + "," + data;
                                        } else {
                                            //AlphaNumeric
                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetDateTime(2));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(3));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(4));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetInt32(5));
                                            log = log + "," + data;

                                            data = Convert.ToString(TALVONIAStudioDatabaseSqlDataReader.GetString(6));
                                            log = log + "," + data;
                                        }
                                        writer.WriteLine(log);
                                    }
                                    TALVONIAStudioDatabaseSqlDataReader.Close();
                                    // Closing the writer flushes buffered lines to the file before
                                    // the stream is closed.
                                    writer.Close();
                                    file.Close();

                                    if(((string)UnitlistIDs[i])[0] == 'A') {
                                        // For 'A' units, every row dated before now is removed,
                                        // with the text [Date] parsed by CONVERT under the server
                                        // session's date format. Other units lose only rows older
                                        // than one month. @DateTime is supplied to both
                                        // statements.
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM [ScentActivity] WHERE [RecordIndex] = @ActivityID AND CONVERT(DATETIME, [Date]) < GETDATE()";
                                    } else {
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "DELETE FROM Activity WHERE ActivityID = @ActivityID and DateTime < @DateTime";
                                    }
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", id));
                                    DateTime time = new DateTime();
                                    time = DateTime.Now;
                                    // AddMonths(-1) keeps the time of day and, when needed, clamps
                                    // the day to the end of the shorter month.
                                    time = time.AddMonths(-1);
                                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", time));
                                    ENQ();

                                    if(((string)UnitlistIDs[i])[0] != 'A') {
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Number FROM Activity Where ActivityID = @ActivityID";
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", id));
                                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                                        // The next Number is the highest remaining Number plus
                                        // one. Remaining Numbers 3, 7 and 5 give 8; an empty log
                                        // gives 1.
                                        tmp = 0;
                                        while(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                                            int tmp1 = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                                            if(tmp1 > tmp) tmp = tmp1;
                                        }
                                        tmp = tmp + 1;
                                        TALVONIAStudioDatabaseSqlDataReader.Close();
                                    }

                                    if(((string)UnitlistIDs[i])[0] == 'A') {
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO [ScentActivity] VALUES (@DateTime, @Host, @Type, @Activity, @RecordIndex, @ScheduleNo)";
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@RecordIndex", id));
                                        // The scent table stores its date as text in the
                                        // MM/dd/yyyy HH:mm:ss (24-hour) format.
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", String.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now)));
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Host", System.Net.Dns.GetHostName()));
                                        data = "Archive";
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", data));
                                        int no = 0;
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleNo", no));
                                        data = directory + filepath;
                                        data = data.Trim();
                                        // The path is capped at 255 characters. A longer one loses
                                        // its end, so the stored entry no longer names the full
                                        // file.
                                        if(data.Length > 255) data = data.Substring(0, 255);
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Activity", data));
                                    } else {
                                        TALVONIAStudioDatabaseSqlCommand.CommandText = "INSERT INTO Activity VALUES (@ActivityID, @Number, @DateTime, @Host, @Type, @ScheduleNo, @Description)";
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ActivityID", id));
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Number", tmp));
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@DateTime", DateTime.Now));
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Host", System.Net.Dns.GetHostName()));
                                        data = "Archive";
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Type", data));
                                        int no = 0;
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleNo", no));
                                        data = directory + filepath;
                                        data = data.Trim();
                                        if(data.Length > 255) data = data.Substring(0, 255);
                                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Description", data));
                                    }
                                    // Writes one Archive entry per unit that got a file, pointing
                                    // at the file just created.
                                    ENQ();
                                }
                            }
                        }
                    }

                    //Get the current count of logs.
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT (Number) FROM Activity";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // Recounting both tables gives the figure shown next to prep. Example: prep
                    // 1200 and total 300 report "Started with 1200 Records" and "Reduced to 300
                    // Records".
                    total = 0;
                    if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        total = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    //Get the current count of 700 logs
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT COUNT ([RecordIndex]) FROM [ScentActivity]";

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    if(TALVONIAStudioDatabaseSqlDataReader.Read()) {
                        total = total + TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    MessageBox.Show("Archive Operations Complete\r\nResults are in " + directory + "\r\nStarted with " + Convert.ToString(prep) + " Records\r\nReduced to " + Convert.ToString(total) + " Records", "Archive Complete");
                    StatForm.Close();
                    Disconnect();
                }
            } catch(Exception ex) {
                // Any failure is logged and the connection closed, but the status form opened
                // above stays on screen, and the caller sees no exception.
                InsertLog("gen", ex.ToString());
                Console.WriteLine(ex.Message);
                Disconnect();
            }
        }
    }
}
