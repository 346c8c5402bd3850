using System;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using PlayLogViewer;
using Tests.Support;
using Xunit;

namespace Tests.PlayLogViewerTests
{
    /// <summary>
    /// Shares the registry with the other "Registry" tests, which must not run alongside it.
    /// </summary>
    [Collection("Registry")]
    public class PlayLogViewerTests
    {
        static readonly Random random = new Random();

        /// <summary>Points the program's registry settings at the SQL Server stand-in, makes sure
        /// the database exists and returns a serial that has no rows yet.</summary>
        static string UseStandIn()
        {
            Tests.SQLAccess.DatabaseFixture.Point(new TALVONIAStudioRegistry().Key, SqlServerStandIn.Shared.Server);
            new global::SQLAccess.TALVONIAStudioDatabase().CreateDatabase();
            // Random is not thread-safe, hence the lock; a fresh serial between K1000000 and
            // K9999998 keeps tests apart in the shared database.
            lock (random)
                return "K" + random.Next(1000000, 9999999);
        }

        static ListView List(PlayLogForm form)
        {
            return form.Controls.OfType<ListView>().Single();
        }

        [Fact]
        public void OnlyILinkUnitsOnFirmware7AndLaterKeepPlayLogs()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K1234567";
            g.Unit.Firmware = "7.14";
            Assert.True(PlayLogGlobal.isUnitPlayLogCapable(g));
            g.Unit.Firmware = "6.50";
            Assert.False(PlayLogGlobal.isUnitPlayLogCapable(g));
            g.Unit.Firmware = "";           // a unit never connected
            Assert.False(PlayLogGlobal.isUnitPlayLogCapable(g));
            g.Unit.SerialNo = "71234567";   // TELink 700a
            g.Unit.Firmware = "7.14";
            Assert.False(PlayLogGlobal.isUnitPlayLogCapable(g));
        }

        [Fact]
        public void LinesWrittenToThePlayLogAreTheRowsTheViewerLists()
        {
            string serial = UseStandIn();
            string other = UseStandIn();
            // The empty line must add no row, and the comma inside the last field must stay part
            // of the path.
            DatabaseMethods.WriteLinesToPlayLog(new[]
            {
                "12,F0000012,B,Audio,2024-03-05 10:20:30,C:\\Audio\\Ads, Spring.mp3",
                "",
                "3,F0000003,A,Audio,2024-03-05 09:00:00,C:\\Audio\\Welcome.mp3",
            }, serial);
            // Rows of another serial that the viewer must not list.
            DatabaseMethods.WriteLinesToPlayLog(new[] { "1,F0000001,A,Audio,2024-03-05 08:00:00,C:\\Audio\\Other.mp3" }, other);

            using (PlayLogForm form = new PlayLogForm(serial))
            {
                ListViewItem[] rows = List(form).Items.Cast<ListViewItem>().ToArray();
                Assert.Equal(2, rows.Length);
                PlayLogItem first = (PlayLogItem)rows[0].Tag, second = (PlayLogItem)rows[1].Tag;
                // The 09:00 row comes first although written second, so the viewer orders by time
                // played.
                Assert.Equal(new object[] { 3, "F0000003", "A", "Audio", new DateTime(2024, 3, 5, 9, 0, 0), "C:\\Audio\\Welcome.mp3" },
                    new object[] { first.Slot, first.FileID, first.Channel, first.Type, first.DateTimePlayed, first.FilePath });
                Assert.Equal(new object[] { 12, "F0000012", "B", "C:\\Audio\\Ads, Spring.mp3" },
                    new object[] { second.Slot, second.FileID, second.Channel, second.FilePath });
                Assert.False(form.FilesRemoved);
            }
        }

        [Fact]
        public void RemovingSelectedRowsDeletesThemAndReportsFilesRemoved()
        {
            string serial = UseStandIn();
            DatabaseMethods.WriteLinesToPlayLog(new[]
            {
                "1,F0000001,A,Audio,2024-03-05 08:00:00,C:\\Audio\\One.mp3",
                "2,F0000002,A,Audio,2024-03-05 08:05:00,C:\\Audio\\Two.mp3",
            }, serial);

            using (PlayLogForm form = new PlayLogForm(serial))
            {
                form.Show();                    // a button clicks only while it can be selected
                Button remove = form.Controls.OfType<Button>().Single(b => b.Text == "Remove");
                remove.PerformClick();          // nothing selected: nothing removed
                Assert.False(form.FilesRemoved);

                List(form).Items[0].Selected = true;
                remove.PerformClick();
                Assert.True(form.FilesRemoved);
                Assert.Equal("F0000002", ((PlayLogItem)List(form).Items.Cast<ListViewItem>().Single().Tag).FileID);
            }
            // The removal reaches the database, not just the list.
            Assert.Equal(new[] { "F0000002" }, DatabaseMethods.GetPlayLog(serial).Select(i => i.FileID).ToArray());
        }
    }
}
