/*
 * Integration tests that run TALVONIAStudioDatabase and SearchAssitant against the server named by
 * SqlServerStandIn.Shared, covering set-up, customer writes and reads, search lists, deletes,
 * activity archive, serial renames, integrity check and repair, and a copy into a second database.
 * DatabaseFixture writes the connection settings into the TALVONIAStudioRegistry key and runs
 * CreateDatabase once for the class. It also supplies helpers: Column for one-column queries,
 * AnswerBoxes to close modal dialogs, and NewCustomer and Read for records. Tests that change the
 * key's server or database name put it back in finally blocks with Point, and each test's
 * constructor points it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoFen;
using Microsoft.Win32;
using SQLAccess;
using Tests.Support;
using Xunit;

namespace Tests.SQLAccess
{
    /// <summary>
    /// Points the program's registry key at the SQL Server stand-in and sets the database up the
    /// way the settings dialog does (TALVONIAStudioDatabase.CreateDatabase).
    /// </summary>
    public class DatabaseFixture
    {
        /// <summary>
        /// Result of the one set-up call; the fixture asserts nothing itself, so a failed set-up
        /// shows only in the test that checks this field.
        /// </summary>
        public readonly bool Created;

        /// <summary>
        /// xUnit builds this once for DatabaseJobTests; the key is written before the first
        /// TALVONIAStudioDatabase is constructed and CreateDatabase runs.
        /// </summary>
        public DatabaseFixture()
        {
            Point(new TALVONIAStudioRegistry().Key, SqlServerStandIn.Shared.Server);
            Created = new TALVONIAStudioDatabase().CreateDatabase();
        }

        /// <summary>
        /// Writes the six connection values the tests rely on, with the database name from
        /// logclass.Database and ActivityDays 30; tests call it in finally blocks to undo their own
        /// changes to SQLServerName or SQLDatabaseName.
        /// </summary>
        public static void Point(RegistryKey key, string server)
        {
            key.SetValue("SQLServerName", server);
            key.SetValue("Authentication", 1);
            key.SetValue("SQLLogin", "sa");
            key.SetValue("SQLPassword", "studio");
            key.SetValue("SQLDatabaseName", logclass.Database);
            key.SetValue("ActivityDays", 30);
        }

        /// <summary>The first column of every row a query returns.</summary>
        public static List<object> Column(string query)
        {
            // Every caller selects one column, so Values.First is that column whatever the
            // dictionary's order; no rows give an empty list, and a result of any other type makes
            // the cast or Select throw, failing the test.
            return ((List<Dictionary<string, object>>)TALVONIAStudioDatabase.RunQueryExtended(query, null, null, true))
                .Select(row => row.Values.First()).ToList();
        }

        /// <summary>
        /// Runs an action that shows modal message boxes on this thread, answering each one; returns their caption
        /// and text.
        /// </summary>
        public static List<string> AnswerBoxes(Action action)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on this thread's message loop, and a modal dialog runs
            // its own loop, so ticks still arrive while the action is blocked showing a box;
            // disposing the timer after the action stops the ticks.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal forms owned by this thread are taken; ToArray copies them first
                    // because Close changes Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToArray())
                    {
                        // Each entry is the caption followed by the values of the form type's
                        // non-public instance string fields, all joined by '|', so a box captioned
                        // "Archive Complete" gives "Archive Complete|..." and can be matched with
                        // StartsWith or Contains.
                        shown.Add(f.Text + "|" + string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                        // Closing a modal form ends its dialog loop and returns control to the
                        // code that showed it, inside the action.
                        f.Close();
                    }
                };
                timer.Start();
                // Runs synchronously on this thread; if it shows no modal form, the list stays
                // empty, which tests use to assert that no box appeared.
                action();
            }
            return shown;
        }

        /// <summary>A new iLink customer record as the New Customer dialog writes it (manual mode).</summary>
        public static TALVONIAStudioGlobal NewCustomer(string serial, string customer)
        {
            // Fills the serial, firmware, customer name, an account number of "AC-" plus the
            // serial, the group and today's connect-back times; stored IDs are not on the returned
            // object, so callers that need them use Read.
            TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
            global.Unit.SerialNo = serial;
            global.Unit.Firmware = "7.01";
            global.Customer.Customer = customer;
            global.Customer.AccountNo = "AC-" + serial;
            global.Customer.GroupName = "North";
            global.Unit.ConnectBackStartTime = global.Unit.ConnectBackStopTime = DateTime.Today;
            // A unit id of -1 is used in these tests for a new record; updating an existing record
            // passes the id obtained from Read, as LcdLinesAreSavedWithTheUnit does.
            new TALVONIAStudioDatabase().WriteDatabase(serial, global, -1, logclass.WRITE_FROM_CUSTOMER, 0, true);
            return global;
        }

        public static TALVONIAStudioGlobal Read(string serial)
        {
            TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
            // Fails the calling test at once if ReadDatabase returns false; the other arguments
            // are passed as they stand.
            Assert.True(new TALVONIAStudioDatabase().ReadDatabase(serial, global, 0, 1, false, "", true));
            return global;
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, so the registry key these tests
    /// rewrite is not changed under them by another test in that collection.
    /// </summary>
    [Collection("Registry")]
    public class DatabaseJobTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture fixture;

        public DatabaseJobTests(DatabaseFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so every test starts from the fixture's
            // server and database name even if an earlier test left the key changed.
            DatabaseFixture.Point(new TALVONIAStudioRegistry().Key, SqlServerStandIn.Shared.Server);
        }

        [Fact]
        public void CreatesDatabaseFromInstallScriptAtRevision120()
        {
            // Revision 120 in SYSTEM is what the set-up leaves in place.
            Assert.True(fixture.Created);
            Assert.Equal(new object[] { 120 }, DatabaseFixture.Column("SELECT [REV] FROM [SYSTEM]"));
            // Every table of the shipped script is there.
            string script;
            // The install script is an embedded resource of the database assembly; only table
            // names written as CREATE TABLE [name] are collected by the regex.
            using (StreamReader r = new StreamReader(typeof(TALVONIAStudioDatabase).Assembly.GetManifestResourceStream("SQLAccess.Install.TALVONIAStudioDatabase.sql")))
                script = r.ReadToEnd();
            List<string> tables = System.Text.RegularExpressions.Regex.Matches(script, @"CREATE TABLE \[(\w+)\]").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
            // xUnit's Subset checks that the second set lies within the first: every table in the
            // script must exist, while extra tables in the database are allowed.
            Assert.Subset(new HashSet<object>(DatabaseFixture.Column("SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES]")), new HashSet<object>(tables));
            // Start-up finds nothing to upgrade, so no update box appears; a second set-up finds the database.
            Assert.Empty(DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().ValidateDB()));
            Assert.True(new TALVONIAStudioDatabase().CreateDatabase());
            // A second CreateDatabase must still leave exactly one Globals row, so running the
            // set-up again does not add another.
            Assert.Single(DatabaseFixture.Column("SELECT [LastActivityArchive] FROM [Globals]"));
        }

        [Fact]
        public void WritesCustomerWithUnitAndReadsItBack()
        {
            DatabaseFixture.NewCustomer("K5000001", "Harbour Cafe");
            Assert.True(new TALVONIAStudioDatabase().CheckIfCustomerRecordExists("K5000001"));

            TALVONIAStudioGlobal read = DatabaseFixture.Read("K5000001");
            Assert.Equal("Harbour Cafe", read.Customer.Customer);
            Assert.Equal("AC-K5000001", read.Customer.AccountNo);
            Assert.Equal("K5000001", read.Unit.SerialNo);
            Assert.Equal("7.01", read.Unit.Firmware);

            // A play list with files: its slots (four 252-parameter INSERTs) are stored and read back.
            read.ChannelAPlayList[0].PlayListName = "Lunch";
            // 1000 slots at 252 parameters per INSERT need four statements: three of 252 cover 756
            // slots and a fourth holds the last 244.
            read.ChannelAPlayList[0].Entries = 1000;
            read.ChannelAPlayList[0].PlaySlot = Enumerable.Range(1, 1000).Select(n => (ushort)n).ToArray();
            read.Unit.NumberChannelAPlayLists = 1;
            // Index 999 is the thousandth library file, the one the slot value 1000 refers to.
            read.Library[999].FileID = "F1000";
            new TALVONIAStudioDatabase().WriteDatabase("K5000001", read, -1, logclass.WRITE_FROM_CUSTOMER, 0, true);
            // xUnit compares the two arrays element by element, so every one of the 1000 slots
            // must round-trip in order.
            Assert.Equal(read.ChannelAPlayList[0].PlaySlot, DatabaseFixture.Read("K5000001").ChannelAPlayList[0].PlaySlot);

            // With a file missing from the middle of the library, the read fills only that gap: the last file stays.
            TALVONIAStudioDatabase.RunQueryExtended("DELETE FROM [Library] WHERE [LibraryID] = @LibraryID AND [FileNumber] = 5", null,
                new Dictionary<string, object> { { "@LibraryID", read.Library[0].LibraryID } }, false);
            // FileNumber 5 is library index 4; the read is expected to put "----" at that index
            // and keep later files where they were, so rows are placed by their number rather than
            // by their position in the result.
            TALVONIAStudioGlobal gap = DatabaseFixture.Read("K5000001");
            Assert.Equal("F1000", gap.Library[999].FileID);
            Assert.Equal("----", gap.Library[4].FileID);
        }

        [Fact]
        public void SearchListsFindTheUnit()
        {
            DatabaseFixture.NewCustomer("K5000002", "Quayside Books");
            // Static state; the value 1 is set here before the search lists are filled and is not
            // restored.
            logclass.GlobalOpenForm = 1;
            // The six lists are filled in parallel by index; l[0] holds serials and l[1] the
            // customer name at the same index.
            ArrayList[] l = { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
            new TALVONIAStudioDatabase().getSearchNeeds(l[0], l[1], l[2], l[3], l[4], l[5], 1, 4);
            Assert.Equal("Quayside Books", l[1][l[0].IndexOf("K5000002")]);

            // A serial that the unit mode leaves out is not counted.
            DatabaseFixture.NewCustomer("M5000002", "Riverside Stream");
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            // The count returned must match the list the call fills, and the M-prefixed serial
            // must be absent from that list under mode 1.
            Assert.Equal(db.GetAllSerialNumbers(1), db.AllSerialNumbers.Count);
            Assert.DoesNotContain("M5000002", db.AllSerialNumbers.Cast<string>());

            SearchAssitant.FillSearchItems(255);
            SearchValues sv = SearchAssitant.SearchItems.Single(s => s.SERIAL == "K5000002");
            // A main customer record has no schedule, so its search item carries -1 as its
            // schedule index.
            Assert.Equal(-1, sv.SCHEDULEINDEX);
            Assert.Equal("Quayside Books", TALVONIAStudioDatabase.ReadUnitData(sv).Customer.Customer);

            // SearchType is shared static state; it is saved and restored in finally so later
            // tests see the original value.
            byte saved = logclass.SearchType;
            try
            {
                // The search window, customer search: the filter matches the customer name, any case.
                logclass.SearchType = 0;
                // GeneralSearch refills the lists with the matches only, so l[0] ends holding just
                // this serial; the uppercase filter must still find the mixed-case name.
                int count = SearchAssitant.GeneralSearch(l[0], l[1], l[2], l[3], l[4], l[5], "QUAYSIDE", 1);
                Assert.Equal(1, count);
                Assert.Equal(new object[] { "K5000002" }, l[0].ToArray());
                // The account search does not look at the customer name.
                logclass.SearchType = 1;
                Assert.Equal(0, SearchAssitant.GeneralSearch(l[0], l[1], l[2], l[3], l[4], l[5], "QUAYSIDE", 1));

                // The quick search in the customer view.
                logclass.SearchType = 0;
                // Each quick-search result is the customer name and the serial joined by '|'.
                Assert.Contains("Quayside Books|K5000002", SearchAssitant.UniSearch("quay"));
            }
            finally
            {
                logclass.SearchType = saved;
            }
        }

        [Fact]
        public void AWebUsersSaveThatFailsKeepsWhatTheUnitHad()
        {
            // The remote session's COMMIT: a play list of the web user's unit.
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.RemoteApp.TargetUnit = "K5000020";
            g.RemoteApp.UserMessage = "Commited";
            g.Customer.GroupName = "North";
            // The play list sits at index 1 of the first user's lists, with an all-zero slot array
            // of the maximum size.
            g.RemoteApp.UserPlaylists[0][1].PlayListNumber = 1;
            g.RemoteApp.UserPlaylists[0][1].PlayListName = "Morning";
            g.RemoteApp.UserPlaylists[0][1].PlaySlot = new ushort[TALVONIAStudioGlobal.MAX_USER_SLOTS];
            Assert.True(new TALVONIAStudioDatabase().SaveUnit(g));

            // A name longer than its column fails its insert: the whole save is undone.
            g.RemoteApp.UserPlaylists[0][1].PlayListName = new string('x', 40);
            Assert.False(new TALVONIAStudioDatabase().SaveUnit(g));
            // Exactly one row with "Morning" means the failed second save neither renamed the row
            // nor added a partial one.
            Assert.Equal(new object[] { "Morning" }, DatabaseFixture.Column("SELECT [PlayListName] FROM [UserPlayList] WHERE [UnitID] = 'K5000020'"));
        }

        [Fact]
        public void SavesAndReadsHistory()
        {
            List<string> items = new List<string> { "K5000003 - Customer Record", "K5000004 - Load Record - Schedule #: 7" };
            TALVONIAStudioDatabase.SaveHistory(items);
            // The list read back must match item for item and in order.
            Assert.Equal(items, TALVONIAStudioDatabase.ReadHistory());
            TALVONIAStudioDatabase.SaveHistory(new List<string> { "K5000005 - Customer Record" });
            // The second save leaves only its own item, so SaveHistory replaces the stored history
            // rather than appending to it.
            Assert.Equal(new[] { "K5000005 - Customer Record" }, TALVONIAStudioDatabase.ReadHistory());
        }

        [Fact]
        public void CreatesLoadAndConnectBackFromUnitAndDeletesThem()
        {
            DatabaseFixture.NewCustomer("K5000006", "Mill Street Gym");
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();

            // As the search window's bulk actions do: read the unit, create the schedule, write the record.
            TALVONIAStudioGlobal load = DatabaseFixture.Read("K5000006");
            // The schedule is created on the unit just read; its id then becomes the unit id that
            // the following write uses, in the order the comment above gives, with write kinds 3
            // and 4 passed as they stand.
            db.CreateLoadDatabase("K5000006", load, DateTime.Now, DateTime.Now, "Not Scheduled", 1);
            load.Unit.UnitID = load.Schedule.ScheduleID;
            db.WriteDatabase("K5000006", load, load.Unit.UnitID, 3, 0, true);

            TALVONIAStudioGlobal cb = DatabaseFixture.Read("K5000006");
            db.CreateConnectBackDatabase("K5000006", cb, DateTime.Now, DateTime.Now, "Not Scheduled");
            cb.Unit.UnitID = cb.Schedule.ScheduleID;
            db.WriteDatabase("K5000006", cb, cb.Unit.UnitID, 4, 0, true);

            SearchAssitant.FillSearchItems(255);
            SearchValues l = SearchAssitant.LoadSearchItems.Single(s => s.SERIAL == "K5000006");
            SearchValues c = SearchAssitant.CBSearchItems.Single(s => s.SERIAL == "K5000006");
            // The connect-back search item's schedule index is the ConnectBackSchedule key, so its
            // status can be read back directly.
            Assert.Equal(new object[] { "Not Scheduled" }, DatabaseFixture.Column("SELECT [Status] FROM [ConnectBackSchedule] WHERE [ConnectBackScheduleID] = " + c.SCHEDULEINDEX));

            // Any box the deletes show is closed by AnswerBoxes; the asserts run inside the action
            // on the same thread, so a failure still fails the test.
            DatabaseFixture.AnswerBoxes(() =>
            {
                Assert.True(TALVONIAStudioDatabase.DeleteRecord(l.UNITINDEX, (int)DatabaseRecordType.LoadUnit));
                Assert.True(TALVONIAStudioDatabase.DeleteRecord(c.UNITINDEX, (int)DatabaseRecordType.ConnectBackUnit));
            });
            SearchAssitant.FillSearchItems(255);
            Assert.DoesNotContain(SearchAssitant.LoadSearchItems, s => s.SERIAL == "K5000006");
            Assert.DoesNotContain(SearchAssitant.CBSearchItems, s => s.SERIAL == "K5000006");
            // Deleting the connect-back unit also removes its schedule row, not only the search
            // item.
            Assert.Empty(DatabaseFixture.Column("SELECT [Status] FROM [ConnectBackSchedule] WHERE [ConnectBackScheduleID] = " + c.SCHEDULEINDEX));
            // The main record stays.
            Assert.True(db.CheckIfCustomerRecordExists("K5000006"));
        }

        [Fact]
        public void DeletesOnlyTheCompletedLoads()
        {
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            foreach (string sn in new[] { "K5000010", "K5000011" })
            {
                TALVONIAStudioGlobal g = DatabaseFixture.NewCustomer(sn, "Lock Keeper");
                // Reading into the object NewCustomer returned loads the stored ids before the
                // load schedule is created.
                db.ReadDatabase(sn, g, 0, 1, false, "", true);
                db.CreateLoadDatabase(sn, g, DateTime.Now, DateTime.Now, sn == "K5000010" ? "Completed" : "Pending", 1);
            }

            // Tools > Delete All Completed Loads.
            DatabaseFixture.AnswerBoxes(() => Assert.Equal(1, db.DeleteCompleteLoads(true)));
            Assert.Empty(DatabaseFixture.Column("SELECT [LoadUnitID] FROM [LoadUnit] WHERE [SerialNo] = 'K5000010'"));
            Assert.Equal(new object[] { "Pending" }, DatabaseFixture.Column("SELECT [Status] FROM [LoadSchedule] WHERE [UnitID] = 'K5000011'"));
            Assert.Single(DatabaseFixture.Column("SELECT [LoadUnitID] FROM [LoadUnit] WHERE [SerialNo] = 'K5000011'"));
        }

        [Fact]
        public void DeletesMainRecordWithItsRows()
        {
            TALVONIAStudioGlobal global = DatabaseFixture.NewCustomer("K5000007", "Old Pier Hotel");
            // The customer id is taken before the delete, since Read afterwards would fail its own
            // assert.
            int customerId = DatabaseFixture.Read("K5000007").Customer.CustomerID;
            DatabaseFixture.AnswerBoxes(() => Assert.True(TALVONIAStudioDatabase.DeleteRecord("K5000007", 1)));
            Assert.False(new TALVONIAStudioDatabase().CheckIfCustomerRecordExists("K5000007"));
            Assert.Empty(DatabaseFixture.Column("SELECT [Customer] FROM [Customer] WHERE [CustomerID] = " + customerId));
        }

        [Fact]
        public void ArchivesActivityLog()
        {
            TALVONIAStudioGlobal global = DatabaseFixture.NewCustomer("K5000008", "Canal Bakery");
            global = DatabaseFixture.Read("K5000008");
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            Assert.True(db.Connect());
            // The database calls here need an open connection between Connect and Disconnect; the
            // entry is three months old, past the 30 ActivityDays set by Point, and the ref
            // parameter brings back the new ActivityID.
            db.WriteActivityDatabaseManul("K5000008", "Connect", 0, "Old visit", ref global, DateTime.Now.AddMonths(-3));
            db.Disconnect();
            int activityId = global.Activity[0].ActivityID;

            string folder = Path.Combine(logclass.AppDIR, "activity_archive");
            // Earlier archive files for this serial are removed so that Single afterwards finds
            // only the file this run writes.
            if (Directory.Exists(folder))
                foreach (string old in Directory.GetFiles(folder, "ActivityLog_K5000008_*")) File.Delete(old);

            // The method group is passed as the Action; the archive reports through modal boxes
            // that AnswerBoxes closes and records.
            List<string> boxes = DatabaseFixture.AnswerBoxes(db.ArchiveActivity);

            Assert.Contains(boxes, b => b.StartsWith("Archive Complete|"));
            string file = Directory.GetFiles(folder, "ActivityLog_K5000008_*").Single();
            Assert.Contains("Old visit", File.ReadAllText(file));
            // The old entry is gone; an "Archive" entry points at the file.
            List<object> types = DatabaseFixture.Column("SELECT [Type] FROM [Activity] WHERE [ActivityID] = " + activityId);
            Assert.Contains("Archive", types);
            Assert.DoesNotContain("Connect", types);
        }

        [Fact]
        public void NewSerialMovesProxyGenrePlayAndPlayLogRows()
        {
            // Three statements in one RunQuery call put one row for the old serial into each of
            // the three tables that UpdateSerial is expected to rename.
            TALVONIAStudioDatabase.RunQuery("INSERT INTO [Proxy] ([SerialNo], [Type]) VALUES ('K5000010', 'CUSTOMER'); "
                + "INSERT INTO [GenrePlayUnit] ([Serial], [FirstLoad]) VALUES ('K5000010', 0); INSERT INTO [PlayLog] ([Serial]) VALUES ('K5000010')", null, false);
            Assert.True(TALVONIAStudioDatabase.UpdateSerial("K5000010", "K5000011"));
            Assert.Equal(new object[] { "CUSTOMER" }, DatabaseFixture.Column("SELECT [Type] FROM [Proxy] WHERE [SerialNo] = 'K5000011'"));
            Assert.Single(DatabaseFixture.Column("SELECT [Serial] FROM [GenrePlayUnit] WHERE [Serial] = 'K5000011'"));
            Assert.Single(DatabaseFixture.Column("SELECT [Serial] FROM [PlayLog] WHERE [Serial] = 'K5000011'"));
        }

        [Fact]
        public void LcdLinesAreSavedWithTheUnit()
        {
            TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
            global.Unit.SerialNo = "K5000012";
            global.Unit.Firmware = "7.30";
            global.Unit.LCDLine1 = "WELCOME";
            // A unit id of -1 creates the record; the second write passes the stored id so that
            // the same row is updated.
            new TALVONIAStudioDatabase().WriteDatabase("K5000012", global, -1, logclass.WRITE_FROM_CUSTOMER, 0, true);
            TALVONIAStudioGlobal read = DatabaseFixture.Read("K5000012");
            Assert.Equal("WELCOME", read.Unit.LCDLine1);

            read.Unit.LCDLine2 = "OPEN 9-5";
            new TALVONIAStudioDatabase().WriteDatabase("K5000012", read, read.Unit.UnitID, logclass.WRITE_FROM_CUSTOMER, 0, true);
            // A one-element result shows there is still a single Unit row for the serial and that
            // the second write kept LCD1.
            Assert.Equal(new object[] { "WELCOME" }, DatabaseFixture.Column("SELECT [LCD1] FROM [Unit] WHERE [SerialNo] = 'K5000012'"));
            Assert.Equal("OPEN 9-5", DatabaseFixture.Read("K5000012").Unit.LCDLine2);
        }

        [Fact]
        public void IntegrityCheckReportsNoProblems()
        {
            List<string> boxes = DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(0));
            // Mode 0 is the integrity check; it must show exactly one box, and that box must
            // report no problems.
            Assert.Single(boxes);
            Assert.Contains("NO PROBLEMS", boxes[0]);
        }

        [Fact]
        public void RepairRunsOnlyInSingleUserMode()
        {
            List<string> boxes = DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(1));
            // Without single user mode, Repair(1) must refuse with an explanation and never reach
            // its completion box.
            Assert.Contains(boxes, b => b.Contains("Database Repair") && b.Contains("single user mode"));
            Assert.DoesNotContain(boxes, b => b.Contains("Operation Complete"));
            try
            {
                Assert.True(TALVONIAStudioDatabase.RunQuery("ALTER DATABASE [" + logclass.Database + "] SET SINGLE_USER", null, false));
                // The completion box is expected to be the last one shown.
                Assert.Contains("Operation Complete", DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(1)).Last());
            }
            finally
            {
                // Runs whether or not the asserts pass, so later tests can connect to the database
                // again.
                TALVONIAStudioDatabase.RunQuery("ALTER DATABASE [" + logclass.Database + "] SET MULTI_USER", null, false);
            }
        }

        [Fact]
        public void IntegrityCheckReportsAMissingOrDamagedDatabase()
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            try
            {
                key.SetValue("SQLDatabaseName", "RepairMissing");
                // Naming a database that does not exist makes the check show a single box carrying
                // the server's "Cannot open database" text.
                Assert.Contains("Cannot open database \"RepairMissing\"", Assert.Single(DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(0))));

                // A database of its own, made by the set-up under the settings' name, with its Customer page damaged.
                key.SetValue("SQLDatabaseName", "RepairDamaged");
                Assert.True(new TALVONIAStudioDatabase().CreateDatabase());
                // This record goes into RepairDamaged because the key names that database at this
                // point.
                DatabaseFixture.NewCustomer("K5000009", "Broken Mill");
                // rootpage is the number of the first page of the Customer table in the database
                // file.
                long page = Convert.ToInt64(DatabaseFixture.Column("SELECT rootpage FROM sqlite_master WHERE name = 'Customer'")[0]);
                // Clearing the pools closes pooled connections so that the file is released before
                // it is edited.
                System.Data.SqlClient.SqlConnection.ClearAllPools();
                string file = Path.Combine(SqlServerStandIn.Shared.DataFolder, "RepairDamaged.sqlite");
                // Waits at most 100 times 50 ms, five seconds, for the -wal file to disappear, so
                // the edit lands in the main file; after five seconds it goes on anyway.
                for (int i = 0; i < 100 && File.Exists(file + "-wal"); i++) System.Threading.Thread.Sleep(50);
                using (FileStream f = new FileStream(file, FileMode.Open, FileAccess.ReadWrite))
                {
                    // The page header counts one row more than the page holds.
                    f.Position = (page - 1) * 4096 + 4;
                    int cells = f.ReadByte();
                    // ReadByte moved one byte past the count, so the position steps back before
                    // the write; a count of 255 wraps to 0 in the byte cast.
                    f.Position--;
                    f.WriteByte((byte)(cells + 1));
                }
                string box = Assert.Single(DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(0)));
                Assert.Contains("Integrity Check Errors", box);
                Assert.Contains("Table error", box);
            }
            finally
            {
                // Restores both the database name and the server, whichever step failed.
                DatabaseFixture.Point(key, SqlServerStandIn.Shared.Server);
            }
        }

        [Fact]
        public void RepairRemovesTheDuplicateAndKeepsTheOriginal()
        {
            DatabaseFixture.NewCustomer("K5000010", "First Mill");
            DatabaseFixture.NewCustomer("K5000011", "Second Mill");
            // The second unit row becomes a duplicate of the first.
            Assert.True(TALVONIAStudioDatabase.RunQuery("UPDATE [Unit] SET [SerialNo] = 'K5000010' WHERE [SerialNo] = 'K5000011'", null, false));
            // Mode 101 is expected to report the removed duplicate by its serial, keep the first
            // customer's record and delete the second one's Customer row.
            Assert.Contains(DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().Repair(101)), b => b.Contains("SN#-K5000010") && b.Contains("has been removed"));
            Assert.Single(DatabaseFixture.Column("SELECT [UnitID] FROM [Unit] WHERE [SerialNo] = 'K5000010'"));
            Assert.Equal("First Mill", DatabaseFixture.Read("K5000010").Customer.Customer);
            Assert.Empty(DatabaseFixture.Column("SELECT [CustomerID] FROM [Customer] WHERE [Customer] = 'Second Mill'"));
        }

        [Fact]
        public void ManualRestoreCopiesEveryRecordIntoTheSecondDatabase()
        {
            DatabaseFixture.NewCustomer("K5000012", "Copy Mill");
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            try
            {
                // The second database, made as the Settings dialog makes it: its name saved, then the set-up.
                key.SetValue("SQLDatabaseName", logclass.Database + "-new");
                Assert.True(new TALVONIAStudioDatabase().CreateDatabase());
                key.SetValue("SQLDatabaseName", logclass.Database);
                using (Form main = new Form())
                    Assert.Contains("Operation Complete!", DatabaseFixture.AnswerBoxes(() => new TALVONIAStudioDatabase().CopyRestoreManual(main)).Last());
                // Reading with the key set to the new name checks that the record arrived in the
                // copy.
                key.SetValue("SQLDatabaseName", logclass.Database + "-new");
                Assert.Equal("Copy Mill", DatabaseFixture.Read("K5000012").Customer.Customer);
            }
            finally
            {
                DatabaseFixture.Point(key, SqlServerStandIn.Shared.Server);
            }
            // Once the key is restored, the source still holds the record, so the copy leaves the
            // original in place.
            Assert.Equal("Copy Mill", DatabaseFixture.Read("K5000012").Customer.Customer);
        }

        [Fact]
        public void AnalogUnitKeepsItsGeneralNotes()
        {
            // Analog units keep their notes in GeneralNotes (WriteGeneralNotes / ReadGeneralNotes).
            TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
            global.Unit.SerialNo = "70050009";
            global.Notes[0].Logon = "desk";
            global.Notes[0].Description = "Line two is the fax";
            global.Notes[1].Logon = "desk";
            global.Notes[1].Description = "Closed Mondays";
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            db.WriteDatabase("70050009", global, -1, logclass.WRITE_FROM_CUSTOMER, 0, true);

            TALVONIAStudioGlobal read = new TALVONIAStudioGlobal();
            // ReadGeneralNotes runs between Connect and Disconnect, as the activity write does
            // above.
            Assert.True(db.Connect());
            db.ReadGeneralNotes("70050009", ref read);
            db.Disconnect();
            Assert.Equal(new[] { "Line two is the fax", "Closed Mondays" }, read.Notes.Take(2).Select(n => n.Description));
            // Notes are numbered from 1 in order, so the second note reads back as number 2.
            Assert.Equal((short)2, read.Notes[1].Number);
        }

        [Fact]
        public void RunQueryRunsEveryTablePieceOfAScript()
        {
            // The piece before GO has no CREATE TABLE; the second piece holds a commented-out DROP
            // and two statements, and both must run, so RqSecond ends up with the row 2.
            string script = "SELECT 1\r\nGO\r\nCREATE TABLE [RqFirst] ([A] int)\r\n-- Drop table\r\n-- DROP TABLE [RqSecond];\r\n"
                + "CREATE TABLE [RqSecond] ([B] int); INSERT INTO [RqSecond] VALUES (2)\r\n";
            try
            {
                Assert.True(TALVONIAStudioDatabase.RunQuery(script, "master", true));
                Assert.Equal(new object[] { 2 }, DatabaseFixture.Column("SELECT [B] FROM [RqSecond]"));
                // A script without GO, or a piece without CREATE TABLE, is refused.
                Assert.False(TALVONIAStudioDatabase.RunQuery("CREATE TABLE [RqThird] ([C] int)", "master", true));
                Assert.False(TALVONIAStudioDatabase.RunQuery("SELECT 1\r\nGO\r\nSELECT 2", "master", true));
            }
            finally
            {
                // Drops both tables whatever the asserts did, so the names stay free for later
                // runs.
                TALVONIAStudioDatabase.RunQuery("DROP TABLE [RqFirst]; DROP TABLE [RqSecond]", null, false);
            }
        }

        [Fact]
        public void SetUpFailsWithoutServer()
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            try
            {
                // A port nothing listens on.
                key.SetValue("SQLServerName", "127.0.0.1,1");
                bool created = true;
                // created starts as true, so a false result shows that CreateDatabase ran and
                // failed; any error box it shows is closed.
                DatabaseFixture.AnswerBoxes(() => created = new TALVONIAStudioDatabase().CreateDatabase());
                Assert.False(created);
            }
            finally
            {
                // Puts the real server name back so later tests connect again.
                DatabaseFixture.Point(key, SqlServerStandIn.Shared.Server);
            }
        }
    }
}
