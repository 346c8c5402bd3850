/*
 * Runs the RemoteSession and Scheduler example programs end to end against a test database.
 * RemoteSessionTests starts the session host on a background thread that accepts one connection on
 * a loopback listener; the test then acts as the client. Send writes one CRLF-terminated ASCII
 * line and reads one reply, and GetInfo keeps acknowledging replies until the completion line
 * arrives. Dispose closes the client, waits up to ten seconds for the host thread and deletes the
 * temporary user library. SchedulerTests creates due loads, runs one Scheduler pass and checks the
 * Status and HostID values left in LoadSchedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using SQLAccess;
using Tests.SQLAccess;
using Tests.Support;
using Xunit;

namespace Tests.Examples
{
    /// <summary>
    /// The remote-user session through the RemoteSession example's host on a free loopback
    /// port, the test playing the web app; the database is the SQL Server stand-in.
    /// </summary>
    [Collection("Registry")]
    public class RemoteSessionTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        /// <summary>
        /// A new temporary folder for each test instance, so one test's uploads never appear in
        /// another test's library.
        /// </summary>
        readonly string userlib = Path.Combine(Path.GetTempPath(), "userlib-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Port 0 lets the system pick a free port; Connect reads the chosen port back from
        /// LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Thread host;
        TcpClient client;
        NetworkStream stream;

        public RemoteSessionTests()
        {
            DatabaseFixture.Point(new TALVONIAStudioRegistry().Key, SqlServerStandIn.Shared.Server);
            logclass.userLibDIR = userlib;
            listener.Start();
            // The host accepts one socket and serves only that session, so a test that ends the
            // session can wait for this thread to finish.
            host = new Thread(() => global::RemoteSession.Program.Session(listener.AcceptSocket())) { IsBackground = true };
            host.Start();
        }

        public void Dispose()
        {
            if (client != null) client.Close();
            host.Join(10000);
            listener.Stop();
            if (Directory.Exists(userlib)) Directory.Delete(userlib, true);
        }

        // A web administrator, connected to the host.
        void Connect(string user)
        {
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            db.Connect();
            // Creates the user, with password "pw-" plus the name, before the socket opens, so the
            // first line sent can log on.
            db.AdminUser(user, "pw-" + user, false, true);
            db.Disconnect();
            // The 30-second receive timeout makes a silent host fail the test instead of hanging
            // it.
            client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) { ReceiveTimeout = 30000 };
            stream = client.GetStream();
        }

        // ... logged on, with one unit that has a customer record.
        void LogOn(string serial, string user)
        {
            DatabaseFixture.NewCustomer(serial, "Harbor Cafe");
            Connect(user);
            // The first line is the user and password separated by a pipe; ACK means the logon
            // succeeded.
            Assert.Equal("ACK", Send(user + "|pw-" + user));
            Assert.Equal("ACK", Send("INSERTUSERUNITS|" + user + "|" + serial));
        }

        string Send(string line)
        {
            Write(Encoding.ASCII.GetBytes(line + "\r\n"));
            return Read();
        }

        void Write(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        string Read()
        {
            byte[] buf = new byte[65536];
            // One Read returns whatever has arrived, up to 64 KiB, so each reply is expected to
            // arrive in a single read.
            int n = stream.Read(buf, 0, buf.Length);
            return Encoding.ASCII.GetString(buf, 0, n);
        }

        // GETINFO: every line is answered before the next comes; GETINFO_COMPLETE ends it.
        List<string> GetInfo(string serial)
        {
            List<string> lines = new List<string> { Send("GETINFO|" + serial) };
            while (!lines.Last().StartsWith("GETINFO_COMPLETE"))
            {
                // Each reply line is acknowledged with a bare ACK, sent without a line ending,
                // before the host sends the next one.
                Write(Encoding.ASCII.GetBytes("ACK"));
                lines.Add(Read());
            }
            return lines;
        }

        [Fact]
        public void GetInfoThenCommitOfAPlaylistIsReadBack()
        {
            LogOn("K7100001", "cafeadmin");
            List<string> info = GetInfo("K7100001");
            // A new unit is expected to list MAX_USER_FILES library lines and to end with a
            // completion line whose first two fields are 0.
            Assert.Equal(TALVONIAStudioGlobal.MAX_USER_FILES, info.Count(l => l.StartsWith("LIBRARY|K7100001|")));
            Assert.StartsWith("GETINFO_COMPLETE|0|0|Harbor Cafe|AC-K7100001|", info.Last());

            // The playlist header and two content entries are sent before COMMIT; the second
            // GetInfo below expects to read them back.
            Assert.Equal("ACK", Send("UPDATEPLAYLIST|K7100001|0|0|1|2|Morning|1|0"));
            Assert.Equal("ACK", Send("UPDATEPLAYLISTCONTENT|K7100001|0|0|0|3"));
            Assert.Equal("ACK", Send("UPDATEPLAYLISTCONTENT|K7100001|0|0|1|4"));
            Assert.Equal("ACK", Send("COMMIT|K7100001|1|0|North"));
            // An iLink unit's own record is marked for upload.
            Assert.Equal(new object[] { 1 }, DatabaseFixture.Column("SELECT [Dirty] FROM [iLinkUsers] WHERE [UnitID] = 'K7100001'"));

            info = GetInfo("K7100001");
            Assert.Contains(info, l => l.StartsWith("PLAYLIST|K7100001|0|0|") && l.EndsWith("|2|Morning|1|0"));
            Assert.Contains("PLAYLISTCONTENT|K7100001|0|0|0|3", info);
            Assert.Contains("PLAYLISTCONTENT|K7100001|0|0|1|4", info);
            // After the commit, the first field of the completion line changes from 0 to 1.
            Assert.StartsWith("GETINFO_COMPLETE|1|0|Harbor Cafe|", info.Last());
            // LOGOFF gets no reply, so it is written directly instead of through Send; the host
            // thread must then end within ten seconds.
            Write(Encoding.ASCII.GetBytes("LOGOFF\r\n"));
            Assert.True(host.Join(10000));
        }

        [Fact]
        public void SaveFileStoresTheUploadInTheUsersLibraryOnly()
        {
            LogOn("K7100002", "gymadmin");
            // 70000 bytes exceed the 65536-byte read buffer and are written in two chunks, so the
            // saved file only matches if the host collects bytes up to the length given in the
            // SAVEFILE line.
            byte[] file = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            Assert.Equal("ACK", Send("SAVEFILE|K7100002|jingle.mp3|" + file.Length));
            Write(file.Take(30000).ToArray());
            Write(file.Skip(30000).ToArray());
            // The upload's ACK comes only after all the bytes have been written.
            Assert.Equal("ACK", Read());
            Assert.Equal(file, File.ReadAllBytes(Path.Combine(userlib, "gymadmin", "jingle.mp3")));

            // A name that leaves the library folder is acknowledged but not written.
            Assert.Equal("ACK", Send("SAVEFILE|K7100002|..\\..\\escape.mp3|3"));
            Assert.Equal("TESTSEND", Send("SendTest"));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(userlib), "escape.mp3")));
        }

        [Fact]
        public void PasswordsAreKeptHashedAndAWrongOneIsRefused()
        {
            Connect("shopadmin");
            // Connect stored the user through AdminUser; the stored value must not contain the
            // plain password.
            Assert.DoesNotContain("pw-shopadmin", DatabaseFixture.Column("SELECT [UserPW] FROM [iLinkUsers] WHERE [UserID] = 'shopadmin'"));
            // A wrong password gets NAK and ends the session, which is why the host thread
            // finishes.
            Assert.Equal("NAK", Send("shopadmin|wrong"));
            Assert.True(host.Join(10000));

            // An administrator stored in plain text before still logs on, and is then stored hashed.
            TALVONIAStudioDatabase.RunQueryExtended("INSERT INTO [iLinkUsers] ([UserID], [UserPW], [UserType]) VALUES ('oldadmin', 'old-pw', 129)", null, null, false);
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            db.Connect();
            // 129 is the UserType inserted above, which ValidateUser returns on success; -1 means
            // the password was refused.
            Assert.Equal(129, db.ValidateUser("oldadmin", "old-pw"));
            Assert.DoesNotContain("old-pw", DatabaseFixture.Column("SELECT [UserPW] FROM [iLinkUsers] WHERE [UserID] = 'oldadmin'"));
            // Validating again after the rewrite shows that the stored value still matches the
            // same password.
            Assert.Equal(129, db.ValidateUser("oldadmin", "old-pw"));
            Assert.Equal(-1, db.ValidateUser("oldadmin", "wrong"));
            db.Disconnect();
        }

        [Fact]
        public void RenameGroupLeavesGroupsWithALongerName()
        {
            Connect("barsadmin");
            Assert.Equal("ACK", Send("barsadmin|pw-barsadmin"));
            // Barstow begins with Bars, so it shows whether the rename matches the whole group
            // name and not just its start.
            foreach (string group in new[] { "Bars", "Barstow" })
                TALVONIAStudioDatabase.RunQueryExtended("INSERT INTO [iLinkUsers] ([UserID], [UnitID], [UserGroup]) VALUES (@Group, @Group, @Group)",
                    null, new Dictionary<string, object> { { "@Group", group } }, false);
            // Creates the group's folder so the test can see the rename move it to Pubs.
            Directory.CreateDirectory(Path.Combine(userlib, "Bars"));
            Assert.Equal("ACK", Send("RENAMEGROUP|Bars|Pubs"));
            // The row that had UserID Bars is found as Pubs, so the rename changes UserID as well
            // as UserGroup; Barstow keeps both.
            Assert.Equal(new object[] { "Barstow", "Pubs" },
                DatabaseFixture.Column("SELECT [UserGroup] FROM [iLinkUsers] WHERE [UserID] IN ('Pubs', 'Barstow') ORDER BY [UserGroup]"));
            Assert.True(Directory.Exists(Path.Combine(userlib, "Pubs")));
        }
    }

    /// <summary>One pass of the Scheduler example over loads in the stand-in database.</summary>
    [Collection("Registry")]
    public class SchedulerTests : IClassFixture<DatabaseFixture>
    {
        public SchedulerTests()
        {
            // Points the registry key at the shared test server before any test in the class uses
            // the database.
            DatabaseFixture.Point(new TALVONIAStudioRegistry().Key, SqlServerStandIn.Shared.Server);
        }

        // A load scheduled for the unit, due at the given time (as the Loads editor creates one).
        static int Load(string serial, DateTime due)
        {
            // Every load needs a customer for its serial; CreateLoadDatabase schedules it as
            // Pending, with both times set to due.
            DatabaseFixture.NewCustomer(serial, "Dock " + serial);
            TALVONIAStudioGlobal g = DatabaseFixture.Read(serial);
            new TALVONIAStudioDatabase().CreateLoadDatabase(serial, g, due, due, "Pending", 0);
            // The returned ID is used below as the LoadScheduleID.
            return g.Schedule.ScheduleID;
        }

        static object Status(int schedule)
        {
            // Single fails the test unless exactly one row matches.
            return DatabaseFixture.Column("SELECT [Status] FROM [LoadSchedule] WHERE [LoadScheduleID] = " + schedule).Single();
        }

        [Fact]
        public void PendingLoadsAreFoundAndTheNetTeLinkGetsItsLoad()
        {
            // Both loads are already due: the first ten minutes ago, the second one minute ago.
            int ilink = Load("K7200001", DateTime.Now.AddMinutes(-10));
            int telink = Load("80072001", DateTime.Now.AddMinutes(-1));
            // The iLink load was interrupted mid-run: the start-up clean-up gives it back.
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            db.Connect();
            db.SetUnitStatus(ilink, "Active", 3, 0);
            db.Disconnect();

            // The pass returns its log lines in order: the restored count, whether TeLink loads
            // are due, then one line for each load it started, ending with that load's serial.
            string[] pass = global::Scheduler.Program.Pass(db, "0011223344AA");
            // Closes any notification windows the pass opened so they do not outlive the test.
            foreach (Form f in Application.OpenForms.OfType<iScent2.Notify>().ToArray()) f.Close();

            Assert.StartsWith("Restored to Pending: ", pass[0]);
            Assert.NotEqual("Restored to Pending: 0", pass[0]);
            Assert.Equal("TeLink loads due: True", pass[1]);
            Assert.EndsWith(" 80072001", pass[2]);
            Assert.EndsWith(" K7200001", pass[3]);
            Assert.Equal("Active", Status(telink));
            Assert.Equal("Active", Status(ilink));
            // The claimed load records the host ID that was passed to Pass.
            Assert.Equal(new object[] { "0011223344AA" }, DatabaseFixture.Column("SELECT [HostID] FROM [LoadSchedule] WHERE [LoadScheduleID] = " + telink));

            // A due load whose unit row is gone is still claimed by the calling TeLink, and found by it.
            int bare = Load("80072002", DateTime.Now.AddSeconds(-5));
            TALVONIAStudioDatabase.RunQueryExtended("DELETE FROM [LoadUnit] WHERE [LoadScheduleID] = " + bare, null, null, false);
            // With its LoadUnit row deleted, the load is still claimed: AssignNETTelink returns 0
            // and sets Net Assigned, then a search with the same host ID makes it Active.
            Assert.Equal(0, db.AssignNETTelink("0011223344BB"));
            Assert.Equal("Net Assigned", Status(bare));
            string serial = "";
            Assert.Equal(0, db.SearchForNETTelink(ref serial, "0011223344BB"));
            Assert.Equal("Active", Status(bare));
            // ... and so is an iLink's.
            bare = Load("K7200002", DateTime.Now.AddSeconds(-4));
            TALVONIAStudioDatabase.RunQueryExtended("DELETE FROM [LoadUnit] WHERE [LoadScheduleID] = " + bare, null, null, false);
            // SearchForValidLoadRecord also picks up a due load that has no LoadUnit row and makes
            // it Active.
            Assert.Equal(0, db.SearchForValidLoadRecord(ref serial, 0, 0, false));
            Assert.Equal("Active", Status(bare));
        }
    }
}
