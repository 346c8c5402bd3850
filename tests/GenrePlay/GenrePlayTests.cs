/*
 * Exercises genre play against a real database, with a GenrePlay window driven through reflection,
 * an in-process unit server and the file ID allocator. The class fixture runs once per class: it
 * writes the connection settings into the program's registry key, has SQLAccess create the
 * database, and makes a temp folder for generated .wav files. xUnit builds a new GenrePlayTests
 * per test, so its constructor re-points the registry and empties the three genre tables before
 * each test. Modal dialogs are answered on the UI thread by a WinForms timer, or by the Dialogs
 * helper from the PlaySchedule tests.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using GenrePlay;
using iLinkUnit;
using NetConnect;
using SQLAccess;
using Tests.Support;
using Xunit;

namespace Tests.GenrePlayTests
{
    /// <summary>
    /// Points the program's registry key at the SQL Server stand-in, lets SQLAccess create the
    /// database (its install script holds the GenrePlay tables) and empties those tables.
    /// </summary>
    public class GenreDatabaseFixture : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) gives each fixture its own folder.
        /// Dispose deletes the folder with everything the tests wrote into it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "gp-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Point must run before CreateDatabase because the database is created from the registry
        /// values it writes. The assertion stops the class at once if creation fails.
        /// </summary>
        public GenreDatabaseFixture()
        {
            Point();
            Assert.True(new TALVONIAStudioDatabase().CreateDatabase());
            Directory.CreateDirectory(Dir);
        }

        /// <summary>
        /// Static so that each test's constructor can rewrite the key before touching the database,
        /// whatever another class in the "Registry" collection left there. The database name comes
        /// from logclass.Database, so the database that is created and the connection string built
        /// later name the same database.
        /// </summary>
        public static void Point()
        {
            Microsoft.Win32.RegistryKey key = new TALVONIAStudioRegistry().Key;
            key.SetValue("SQLServerName", SqlServerStandIn.Shared.Server);
            key.SetValue("Authentication", 1);
            key.SetValue("SQLLogin", "sa");
            key.SetValue("SQLPassword", "studio");
            key.SetValue("SQLDatabaseName", logclass.Database);
        }

        /// <summary>Empties the genre library, the genre list and the units' genre settings.</summary>
        public static void Clear()
        {
            // Uses the connection string built from the values Point wrote, so Point has to run
            // first. The three DELETE statements go to the server as one batch on one open
            // connection.
            using (SqlConnection conn = new SqlConnection(TALVONIAStudioRegistry.MakeConnectionString()))
            using (SqlCommand comm = new SqlCommand("DELETE FROM [GenrePlayLibrary]; DELETE FROM [GenrePlayGenres]; DELETE FROM [GenrePlayUnit]", conn))
            {
                conn.Open();
                comm.ExecuteNonQuery();
            }
        }

        /// <summary>A playable PCM .wav file (TagLib reads it when the genres go to a unit).</summary>
        public string Wav(string name)
        {
            // Writes a standard 44-byte RIFF/WAVE header followed by 800 zero data bytes. The RIFF
            // size is 36 + 800 = 836, which is the file length minus the first 8 bytes. The fmt
            // chunk is 16 bytes long: format 1 (PCM), 1 channel, 8000 samples/s, byte rate 8000
            // (8000 × 1 channel × 1 byte), block align 1, 8 bits per sample. BinaryWriter writes
            // the ints and shorts little-endian and each ASCII char as one byte.
            string path = Path.Combine(Dir, name);
            byte[] pcm = new byte[800];
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + pcm.Length); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(pcm.Length); w.Write(pcm);
            }
            return path;
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Genre Play (jobs 59-60): the Genre Play window edits the genre library in the database, and
    /// an iLink unit with genre play on gets its genres on upload through DirectConnect.
    /// GenreFileIdCreator keeps its IDs in static lists for the whole run, so every test uses its
    /// own genre and file names.
    /// </summary>
    [Collection("Registry")]
    public class GenrePlayTests : IClassFixture<GenreDatabaseFixture>
    {
        readonly GenreDatabaseFixture db;

        /// <summary>
        /// xUnit constructs this class once per test, so Point and Clear run before every test and
        /// no test sees rows left by another.
        /// </summary>
        public GenrePlayTests(GenreDatabaseFixture db)
        {
            this.db = db;
            GenreDatabaseFixture.Point();
            GenreDatabaseFixture.Clear();
        }

        /// <summary>Runs action while answering each modal dialog of type T that it opens.</summary>
        static void Answer<T>(Action action, Action<T> answer) where T : Form
        {
            // The WinForms Timer ticks on the UI thread. When action opens a dialog with
            // ShowDialog, the modal loop keeps pumping messages, so Tick fires while the dialog is
            // up. The array is a snapshot because answering can close the form and change
            // OpenForms while it is being enumerated. A dialog that is still visible on a later
            // tick is answered again and counted again.
            int answered = 0;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (T f in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToArray())
                    {
                        answered++;
                        answer(f);
                    }
                };
                timer.Start();
                action();
            }
            // Exactly one answer is required. Zero means the dialog never became visible while
            // action ran; two means it was shown twice or stayed visible across two 50 ms ticks.
            Assert.Equal(1, answered);
        }

        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null, so
        /// the GetValue call throws NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
        }

        static ToolStripButton Button(GenrePlayForm form, string name)
        {
            return Field<ToolStripButton>(form, name);
        }

        /// <summary>
        /// The Add button opens a CreateGenrePlaylist dialog; the answer types the genre name into
        /// textBox1 and clicks button1.
        /// </summary>
        static void AddGenre(GenrePlayForm form, string name)
        {
            Answer<CreateGenrePlaylist>(() => Button(form, "AddToolStripButton").PerformClick(), d =>
            {
                Field<TextBox>(d, "textBox1").Text = name;
                Field<Button>(d, "button1").PerformClick();
            });
        }

        /// <summary>
        /// A genre with no saved files may be missing from the returned dictionary, so that case
        /// gives an empty list. The rows are sorted by Slot so that the assertions can compare them
        /// in slot order.
        /// </summary>
        static List<GenrePlayLibFile> Files(string genre)
        {
            Dictionary<string, List<GenrePlayLibFile>> lib = DatabaseMethods.GetGenreLibrary(new List<string> { genre });
            return lib.ContainsKey(genre) ? lib[genre].OrderBy(f => f.Slot).ToList() : new List<GenrePlayLibFile>();
        }

        [Fact]
        public void GenrePlayWindowCreatesAGenreAndFillsItsSlots()
        {
            // The two names differ only in case and punctuation, so they compete for the same
            // short ID; the second is expected to get the "~1" form.
            string one = db.Wav("Lounge Song.wav"), two = db.Wav("lounge-song.wav");
            using (GenrePlayForm form = new GenrePlayForm())
            {
                form.Show();
                AddGenre(form, "Lounge");
                TabControl tabs = Field<TabControl>(form, "tabControl1");
                Assert.Equal("Lounge - ♫", tabs.SelectedTab.Text);     // fewer than four defaults: a default
                Assert.Equal(new[] { "Lounge" }, DatabaseMethods.GetGenres());
                Assert.Equal(new[] { "Lounge" }, DatabaseMethods.getDefaultGenres());

                // The add-files command with the file picker's answer: each path goes to a slot.
                ListView lv = (ListView)tabs.SelectedTab.Controls[0];
                // The list shows one row for every slot up to the maximum, including empty ones.
                Assert.Equal(TALVONIAStudioGlobal.MAX_GENREPLAY_FILES, lv.Items.Count);
                // Calls the window's private AddFile with the target row and a path. Its bool
                // result tells whether the file was accepted.
                Func<int, string, bool> addFile = (slot, path) => (bool)typeof(GenrePlayForm).GetMethod("AddFile",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { lv.Items[slot], path });
                Assert.True(addFile(0, one));
                Assert.True(addFile(1, two));
                Assert.False(addFile(2, one));                             // a file is in a genre once
                // Sub-item 3 shows the ID. Row 2 still shows "----" because adding the same file
                // again was refused.
                Assert.Equal(new[] { "LOUNGESO", "LOUNGE~1", "----" }, lv.Items.Cast<ListViewItem>().Take(3).Select(i => i.SubItems[3].Text));

                List<GenrePlayLibFile> files = Files("Lounge");
                // Slots are stored 1-based: list row 0 is saved as slot 1 and row 1 as slot 2.
                Assert.Equal(new[] { 1, 2 }, files.Select(f => f.Slot));
                Assert.Equal(new[] { "LOUNGESO", "LOUNGE~1" }, files.Select(f => f.ID));
                Assert.Equal(new[] { one, two }, files.Select(f => f.Path));
                Assert.False(files[0].Lock);

                // Play is offered for a slot's file and starts it. Mono opens no other kind of file (its
                // xdg-open path never runs) but starts an executable one, so this file leaves a mark.
                string played = Path.Combine(db.Dir, "played"), script = Path.Combine(db.Dir, "Played Song.wav");
                // The script is given a .wav name so the slot accepts it, and it touches the
                // marker file when it runs. chmod makes it executable.
                File.WriteAllText(script, "#!/bin/sh\ntouch '" + played + "'\n");
                Process.Start("chmod", "+x '" + script + "'").WaitForExit();
                Assert.True(addFile(3, script));
                lv.Items[3].Selected = true;
                ContextMenuStrip menu = Field<ContextMenuStrip>(form, "GenreLibraryContext");
                // Calls the protected OnOpening directly so that the menu's Opening handler sets
                // which items are enabled for the selected row, without showing the menu.
                typeof(ToolStripDropDown).GetMethod("OnOpening", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, new object[] { new System.ComponentModel.CancelEventArgs() });
                ToolStripMenuItem play = Field<ToolStripMenuItem>(form, "playToolStripMenuItem1");
                Assert.True(play.Enabled);
                play.PerformClick();
                // The process starts asynchronously, so the test polls for the marker up to 50
                // times at 100 ms, about 5 s in all.
                for (int i = 0; i < 50 && !File.Exists(played); i++) System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(played));

                // Add Files with no slot chosen offers to fill the empty slots from the top.
                lv.SelectedItems.Clear();
                string title = null;
                // The Action<Form> answer records the dialog's title and then clicks Cancel, so no
                // files are chosen.
                using (Tests.PlayScheduleTab.Dialogs dialogs = Tests.PlayScheduleTab.Dialogs.Answer((Action<Form>)(f =>
                {
                    title = f.Text;
                    Tests.PlayScheduleTab.Dialogs.Click(f, "Cancel");
                })))
                    Field<ToolStripMenuItem>(form, "addFilesToolStripMenuItem1").PerformClick();
                // Rows 0, 1 and 3 are filled, so the title offers MAX_GENREPLAY_FILES − 3 files.
                // For example, a maximum of 100 would read "Select up to 97 file(s)".
                Assert.Equal("Select up to " + (TALVONIAStudioGlobal.MAX_GENREPLAY_FILES - 3) + " file(s)", title);
                form.Close();
            }
        }

        [Fact]
        public void SettingAFifthDefaultGenreDropsTheOneChosen()
        {
            // Blues, Folk, Jazz and Rock become defaults and Soul does not, so making Soul a
            // default would be the fifth.
            foreach (string g in new[] { "Blues", "Folk", "Jazz", "Rock", "Soul" })
            {
                DatabaseMethods.AddGenre(g);
                DatabaseMethods.SetGenreDefault(g, g != "Soul");
            }
            using (GenrePlayForm form = new GenrePlayForm())
            {
                form.Show();
                TabControl tabs = Field<TabControl>(form, "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Soul");
                // Setting Soul as a default opens TooManySelected, listing the four current
                // defaults. Choosing Jazz there makes Jazz lose its default.
                Answer<TooManySelected>(() => Button(form, "setDefaultToolStripButton").PerformClick(), d =>
                {
                    ListBox list = Field<ListBox>(d, "GenreList");
                    Assert.Equal(new[] { "Blues", "Folk", "Jazz", "Rock" }, list.Items.Cast<string>().OrderBy(s => s));
                    list.SelectedItem = "Jazz";
                    Field<Button>(d, "OKButton").PerformClick();
                });
                Assert.Equal(new[] { "Blues", "Folk", "Rock", "Soul" }, DatabaseMethods.getDefaultGenres().OrderBy(s => s));
                // Default tabs carry the " - ♫" suffix, so only Jazz appears without it.
                Assert.Equal(new[] { "Blues - ♫", "Folk - ♫", "Jazz", "Rock - ♫", "Soul - ♫" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text).OrderBy(s => s));
                form.Close();
            }
        }

        [Fact]
        public void EnabledGenrePlayIsUploadedToTheUnit()
        {
            const string serial = "K7000001";
            DatabaseMethods.AddGenre("Chill");
            DatabaseMethods.SetGenreDefault("Chill", true);
            DatabaseMethods.AddGenre("Dance");
            DatabaseMethods.SetGenreDefault("Dance", true);
            // GetID is called with the path of the .wav that Wav has just created, and the same
            // path is saved into slot 1 of each genre.
            DatabaseMethods.SaveFile(1, "No", GenreFileIdCreator.GetID(db.Wav("calm.wav"), "Chill"), Path.Combine(db.Dir, "calm.wav"), "Chill");
            DatabaseMethods.SaveFile(1, "No", GenreFileIdCreator.GetID(db.Wav("beat.wav"), "Dance"), Path.Combine(db.Dir, "beat.wav"), "Dance");

            // Enable Genre Play on the unit's record, as MainForm.EnableGenrePlayChecked does.
            using (GenrePlayTab tab = new GenrePlayTab())
            {
                tab.initGenrePlayTab(serial);
                tab.SetGenres();
            }
            DatabaseMethods.SetGenrePlayUnit(serial, true);
            DatabaseMethods.UpdateSelectedChange(serial, true);
            Assert.True(DatabaseMethods.IsGenrePlayEnabled(serial));
            Assert.Equal(new[] { "Chill", "Dance" }, DatabaseMethods.getEnabledGenres(serial).OrderBy(s => s));
            // Which of the two genres is selected is not fixed, so the later assertions work out
            // the other genre from this value.
            string selected = DatabaseMethods.GetSelectedGenre(serial);
            Assert.Contains(selected, new[] { "Chill", "Dance" });

            // Upload (MainForm.UploadToUnit): the unit gets the genres' files and the genre list.
            UnitServer unit = new UnitServer(0, serial, "TLKDIG", "7.36");
            unit.Start();
            // AppDIR is pointed at the temp folder for the upload and restored in finally, even
            // when an assertion fails. The unit server is stopped there as well.
            string appDir = logclass.AppDIR;
            logclass.AppDIR = db.Dir;
            try
            {
                // DirectConnect's constructor takes a navigator and two labels; fresh, unshown
                // ones are enough here.
                DirectConnect dc = new DirectConnect(new BindingNavigator(), new ToolStripLabel(), new ToolStripLabel());
                dc.Global.Unit.SerialNo = serial;
                dc.Global.Unit.IPAddress = "127.0.0.1";
                dc.Global.Unit.Password = "TLKDIG";
                dc.Global.Unit.FirmwareEX = "K-V7-36-U8";
                dc.com = 0;
                // On failure the assertion message carries DirectConnect's StatusMessage.
                Assert.True(dc.Connect(unit.Port), dc.StatusMessage);
                Assert.True(dc.ReadLibrary(false), dc.StatusMessage);

                Assert.True(UnitHandler.CheckGenrePlay(ref dc));
                Assert.True(UnitHandler.UpdateGenrePlay(ref dc), dc.StatusMessage);

                Assert.Equal(new[] { "CALM0000", "BEAT0000" }.OrderBy(s => s), unit.Library.Values.Select(f => f.FileID).OrderBy(s => s));
                string other = selected == "Chill" ? "Dance" : "Chill";
                // The first entry of the unit's genre list is skipped and blank entries are
                // ignored. The selected genre is expected with an "@" prefix: if "Dance" is
                // selected, the expected set is {"@Dance", "Chill"}.
                Assert.Equal(new[] { "@" + selected, other }.OrderBy(s => s), unit.Genres.Skip(1).Where(g => !string.IsNullOrEmpty(g)).OrderBy(s => s));
                Assert.False(DatabaseMethods.GetSelectedChange(serial));

                // The unit now reports the selected genre, so nothing is left to upload.
                Assert.Equal(selected, UnitHandler.GetSelectedGenre(ref dc));
                Assert.False(UnitHandler.CheckGenrePlay(ref dc));
                dc.Disconnect();
            }
            finally
            {
                logclass.AppDIR = appDir;
                unit.Stop();
            }
        }

        [Fact]
        public void GenrePlayNeedsFirmware7_36_U8AndALibraryWithFiles()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K7000002";
            g.Unit.FirmwareEX = "K-V7-36-U8";
            DatabaseMethods.AddGenre("Empty");
            Assert.False(GenrePlayGlobal.IsUnitGenrePlayCapable(g));       // no genre holds a file

            // The path is never created on disk: a library row in any genre is enough for the
            // capability check.
            DatabaseMethods.SaveFile(1, "No", "CAPAB000", Path.Combine(db.Dir, "capab.wav"), "Empty");
            Assert.True(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
            // Later or equal firmware passes: V7-36-U8 and V7-37-A0 pass, while V7-36-U7 and
            // V7-36-T9 fail.
            g.Unit.FirmwareEX = "K-V7-37-A0";
            Assert.True(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
            g.Unit.FirmwareEX = "K-V7-36-U7";
            Assert.False(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
            g.Unit.FirmwareEX = "K-V7-36-T9";
            Assert.False(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
            g.Unit.FirmwareEX = "----";                                     // never read from the unit
            Assert.False(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
            // The firmware alone would pass; the serial starting with "A" is what makes the check
            // fail.
            g.Unit.FirmwareEX = "K-V8-36-U8";
            g.Unit.SerialNo = "A7000002";                                   // iScent units never
            Assert.False(GenrePlayGlobal.IsUnitGenrePlayCapable(g));
        }

        [Fact]
        public void FileIdsAreFreedWhenAFileOrItsGenreIsRemoved()
        {
            // Spaces are dropped and letters upper-cased, giving an 8-character ID. A second name
            // that reduces to the same letters gets "TRACKO~1".
            Assert.Equal("TRACKONE", GenreFileIdCreator.GetID("/a/Track One.mp3", "ReuseA"));
            Assert.Equal("TRACKO~1", GenreFileIdCreator.GetID("/b/track-one.mp3", "ReuseA"));
            // Asking again for a path that is already in that genre returns "FE" instead of a new
            // ID.
            Assert.Equal("FE", GenreFileIdCreator.GetID("/a/Track One.mp3", "ReuseA"));
            // The genre is different, yet both short forms are still refused, so IDs are unique
            // across all genres and not only within one.
            string third = GenreFileIdCreator.GetID("/c/TRACK_ONE.wav", "ReuseB");    // both short forms taken
            Assert.StartsWith("TRAC", third);
            Assert.Equal(8, third.Length);
            Assert.NotEqual("TRACKO~1", third);

            // Deleting the file frees its ID and its path in that genre.
            GenreFileIdCreator.RemoveID("TRACKONE", "ReuseA");
            Assert.Equal("TRACKONE", GenreFileIdCreator.GetID("/a/Track One.mp3", "ReuseA"));

            // Deleting the genre frees all of its IDs.
            GenreFileIdCreator.RemoveGenre("ReuseA");
            Assert.Equal("TRACKONE", GenreFileIdCreator.GetID("/d/Track One.wav", "ReuseC"));
            Assert.Equal("TRACKO~1", GenreFileIdCreator.GetID("/e/Track One.wav", "ReuseC"));
        }
    }
}
