/*
 * Drives the Channel A PlayScheduleControl the way the main window shows it and checks what it
 * writes into the shared Global. xUnit builds a fresh instance per test, so each test gets a new
 * shown form, control, Global and temp folder, and Dispose removes the form and the folder. The
 * constructor leaves every library slot as "----" and every play list name blank. Each test then
 * fills slots, calls Reset(global, 0) and fires private menu items, drag and drop, and grid events
 * through reflection. Click wraps each action in Dialogs and requires every queued answer to be
 * used with no unexpected dialog; DataChanged names collect in changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoFen;
using global::PlayScheduleTab;
using Xunit;

namespace Tests.PlayScheduleTab
{
    /// <summary>
    /// The Channel A tab as the main window holds it (form, tab control, tab page), loaded with
    /// Reset(Global, 0); every edit is read back from the Global the control writes.
    /// In the "Registry" collection with the other tests that answer modal dialogs, so that their
    /// answerers, which take any modal form, never meet these tests' dialogs.
    /// </summary>
    [Collection("Registry")]
    public class PlayScheduleControlTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly PlayScheduleControl control = new PlayScheduleControl();
        private readonly TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
        private readonly List<string> changes = new List<string>();
        /// <summary>
        /// A GUID in "N" format keeps each test's MP3 folder separate; Dispose deletes it
        /// recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pstab" + Guid.NewGuid().ToString("N"));

        public PlayScheduleControlTests()
        {
            Directory.CreateDirectory(dir);
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            TabPage page = new TabPage("Channel A");
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
            form.Controls.Add(tabs);
            form.Size = new Size(1000, 700);
            // Showing the form creates the window handles, which the tree node Bounds and
            // PointToScreen used by DropOnPlaylist depend on.
            form.Show();
            global.Unit.Firmware = "7.30";
            global.Unit.SerialNo = "L1234";
            // Three schedules and one play list already count as in use, so new entries land at
            // schedule index 3 and play list index 1.
            global.Unit.NumberChannelAPlaySchedules = 3;
            global.Unit.NumberChannelAPlayLists = 1;
            for (int i = 0; i < global.Library.Length; i++)
            {
                global.Library[i].FileID = "----";
                global.Library[i].FilePath = "----";
                global.Library[i].FileName = "----";
            }
            for (int i = 0; i < global.ChannelAPlayList.Length; i++)
                global.ChannelAPlayList[i].PlayListName = "";
            // Records each DataName so that tests can check which edit was reported last.
            control.DataChanged += (s, e) => changes.Add(e.DataName);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// slot is 0-based. The path is set but no file is written, which is what makes the
        /// sample-rate test report NoFilesOnDisk.
        /// </summary>
        private void SetFile(int slot, string id, string genre)
        {
            global.Library[slot].FileID = id;
            global.Library[slot].FileName = id + ".mp3";
            global.Library[slot].FilePath = Path.Combine(dir, id + ".mp3");
            global.Library[slot].Genre = genre;
        }

        private T Field<T>(string name)
        {
            return (T)typeof(PlayScheduleControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        /// <summary>
        /// Unanswered must be 0, so every expected dialog actually appeared. Disposing Dialogs
        /// stops and joins its watcher before the next step.
        /// </summary>
        private void Click(string menuItem, params object[] answers)
        {
            using (Dialogs dialogs = Dialogs.Answer(answers))
            {
                Field<ToolStripMenuItem>(menuItem).PerformClick();
                Assert.Equal(0, dialogs.Unanswered);
                Assert.Empty(dialogs.Unexpected);
            }
        }

        /// <summary>
        /// Looks up the protected OnX method whose single parameter is exactly the runtime type of
        /// args; for example, KeyEventArgs finds OnKeyUp(KeyEventArgs).
        /// </summary>
        private static void Raise(Control target, string onEvent, EventArgs args)
        {
            target.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(target, new object[] { args });
        }

        private TreeView Tree { get { return Field<TreeView>("PlaylistControl"); } }
        private DataGridView Grid { get { return Field<DataGridView>("ChannelPlayScheduleDataGrid"); } }
        private ListView Library { get { return Field<ListView>("LibraryControl"); } }

        /// <summary>
        /// DragEventArgs carries screen coordinates, so the point 5 px inside the node's left edge
        /// at half its height is converted to the screen. DragOver runs before DragDrop, as in a
        /// real drag. Each entry has the form "ID &lt;path&gt;".
        /// </summary>
        private void DropOnPlaylist(TreeNode node, params string[] entries)
        {
            Point p = Tree.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
            DataObject data = new DataObject(entries);
            Raise(Tree, "OnDragOver", new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Raise(Tree, "OnDragDrop", new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// Writes 20 copies of one 417-byte frame that starts with the four header bytes shown, so
        /// that TagLib can open the file. TagLib then stores the genre tag, which the control reads
        /// when it adds the file.
        /// </summary>
        private string Mp3(string name, string genre)
        {
            string path = Path.Combine(dir, name);
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x64;
            using (FileStream fs = File.Create(path))
                for (int i = 0; i < 20; i++)
                    fs.Write(frame, 0, frame.Length);
            TagLib.File tagged = TagLib.File.Create(path);
            tagged.Tag.Genres = new[] { genre };
            tagged.Save();
            return path;
        }

        [Fact]
        public void EditingAPlayListIsWrittenToGlobal()
        {
            SetFile(0, "A1", "Jazz");
            SetFile(2, "C3", "Rock");
            control.Reset(global, 0);

            // The new play list goes to index 1 and the play list count rises from 1 to 2.
            Click("addPlaylistToolStripMenuItem");
            TreeNode node = Tree.Nodes[0];
            Assert.Equal("New Playlist", global.ChannelAPlayList[1].PlayListName);
            Assert.Equal(2, global.Unit.NumberChannelAPlayLists);
            Assert.True(global.DirtyBits.ChannelAPlaylist);

            Tree.SelectedNode = node;
            Click("rename");
            // The text is typed with surrounding spaces; EndEdit(false) commits it and the
            // assertion expects it trimmed to "Morning".
            Tree.Controls.OfType<TextBox>().First().Text = " Morning ";
            node.EndEdit(false);
            Assert.Equal("Morning", global.ChannelAPlayList[1].PlayListName);
            Assert.Equal("Playlist Name", changes.Last());

            DropOnPlaylist(node, "A1 <" + global.Library[0].FilePath + ">", "C3 <" + global.Library[2].FilePath + ">");
            Assert.Equal(2, global.ChannelAPlayList[1].Entries);
            // Dropped slots are stored 1-based: library slot 0 (A1) becomes 1 and slot 2 (C3)
            // becomes 3.
            Assert.Equal(new ushort[] { 1, 3 }, global.ChannelAPlayList[1].PlaySlot.Take(2).ToArray());

            Tree.SelectedNode = node;
            // The delete asks for confirmation and is answered "Yes"; afterwards the count returns
            // to 1 and the name is cleared.
            Click("deleteToolStripMenuItem", "Yes");
            Assert.Empty(Tree.Nodes);
            Assert.Equal(1, global.Unit.NumberChannelAPlayLists);
            Assert.Equal("", global.ChannelAPlayList[1].PlayListName);
            // The Delete key in the empty tree has nothing to delete.
            Raise(Tree, "OnKeyUp", new KeyEventArgs(Keys.Delete));
        }

        [Fact]
        public void EditingAPlayScheduleIsWrittenAndValidated()
        {
            control.Reset(global, 0);

            Click("defaultplay");
            // The first default schedule takes index 3, after the three that are already counted.
            TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule s = global.ChannelAPlaySchedule[3];
            Assert.Equal(4, global.Unit.NumberChannelAPlaySchedules);
            Assert.Equal(3, s.Type);                                   // BGM
            Assert.True(s.Repeat);
            Assert.Equal(0, s.DayOfWeek);
            Assert.Equal(23, s.StopHours);
            // The default stop date is ten years from now, so the schedule is not in the past.
            Assert.Equal(DateTime.Now.AddYears(10).Year, s.StopYear);
            Assert.False(control.CheckPlayScheduleIsntPast());

            // A second all-day continuous schedule overlaps the first: saving stops on "Yes".
            Click("defaultplay");
            using (Dialogs dialogs = Dialogs.Answer("Yes"))
            {
                Assert.False(control.PreSave());
                Assert.Empty(dialogs.Unexpected);
            }
            // Row 0 is expected to be drawn purple after the overlap check.
            Assert.Equal(Color.Purple, Grid.Rows[0].DefaultCellStyle.ForeColor);

            // Change the stop date of the whole column to yesterday.
            DateTime yesterday = DateTime.Today.AddDays(-1);
            // Selects column 3 in both rows, then raises a cell click so that the multi-value edit
            // acts on that selection.
            Grid.ClearSelection();
            Grid.Rows[0].Cells[3].Selected = true;
            Grid.Rows[1].Cells[3].Selected = true;
            Raise(Grid, "OnCellClick", new DataGridViewCellEventArgs(3, 1));
            Click("editMultipleValuesToolStripMenuItem", (Action<Form>)(f =>
            {
                f.Controls.OfType<DateTimePicker>().First().Value = yesterday;
                Dialogs.Click(f, "OK");
            }));
            // Leaving the grid is what writes the edited values back into the Global.
            Raise(Grid, "OnLeave", EventArgs.Empty);
            Assert.Equal(yesterday.Day, global.ChannelAPlaySchedule[3].StopDay);
            Assert.Equal(yesterday.Day, global.ChannelAPlaySchedule[4].StopDay);
            Assert.Equal(yesterday.Month, global.ChannelAPlaySchedule[4].StopMonth);
            Assert.Equal(yesterday.Year, global.ChannelAPlaySchedule[4].StopYear);
            Assert.True(control.CheckPlayScheduleIsntPast());
            Assert.True(global.DirtyBits.ChannelAPlaySchedule);
        }

        [Fact]
        public void LibraryPaneFillsReplacesAndDeletesSlots()
        {
            // Each MP3 carries a different genre tag, so the library assertions can tell which
            // file filled a slot.
            string a = Mp3("alpha.mp3", "Jazz"), b = Mp3("beta.mp3", "Rock"), c = Mp3("gamma.mp3", "Blues");
            control.Reset(global, 0);

            Library.Items[0].Selected = true;
            Library.Items[1].Selected = true;
            // Two rows are selected and two files are chosen, so a lands in slot 0 and b in slot
            // 1, in order.
            Click("addFilesToSlotsToolStripMenuItem", (object)new[] { a, b });
            Assert.Equal(a, global.Library[0].FilePath);
            Assert.Equal("Jazz", global.Library[0].Genre);
            Assert.Equal(b, global.Library[1].FilePath);
            Assert.NotEqual("----", global.Library[1].FileID);
            Assert.True(global.DirtyBits.Library);

            Library.SelectedItems.Clear();
            Library.Items[1].Selected = true;
            // Replacing slot 1 also takes the genre from the new file's tag.
            Click("replaceFilesToolStripMenuItem", (object)new[] { c });
            Assert.Equal(c, global.Library[1].FilePath);
            Assert.Equal("Blues", global.Library[1].Genre);

            Library.SelectedItems.Clear();
            Library.Items[0].Selected = true;
            // Only slot 0 is cleared, and slot 1 keeps file c.
            Click("deleteFilesToolStripMenuItem");
            Assert.Equal("----", global.Library[0].FileID);
            Assert.Equal(c, global.Library[1].FilePath);
            Assert.Equal("Deleted Files", changes.Last());
        }

        [Fact]
        public void QuickPlayReplacesListsAndSchedulesWithOneContinuousList()
        {
            SetFile(0, "A1", "Jazz");
            SetFile(1, "B2", "Jazz");
            global.ChannelAPlayList[1].PlayListName = "Old";
            // The play list gets a 1000-slot array so that quick play has an existing list to
            // overwrite.
            global.ChannelAPlayList[1].PlaySlot = new ushort[1000];
            global.Unit.NumberChannelAPlayLists = 2;
            control.Reset(global, 0);

            // Answering "No" leaves play list 1 unchanged.
            Click("quickPlayShuffleToolStripMenuItem", "No");
            Assert.Equal("Old", global.ChannelAPlayList[1].PlayListName);

            Click("quickPlayShuffleToolStripMenuItem", "Yes");
            Assert.Equal("MOH Play List", global.ChannelAPlayList[1].PlayListName);
            Assert.Equal(2, global.ChannelAPlayList[1].Type);          // shuffled
            // Only the first Entries slots count; they hold slots 1 and 2 from the two files set
            // up above.
            Assert.Equal(new ushort[] { 1, 2 }, global.ChannelAPlayList[1].PlaySlot.Take(global.ChannelAPlayList[1].Entries).ToArray());
            Assert.Equal(4, global.Unit.NumberChannelAPlaySchedules);
            Assert.Equal(5002, global.ChannelAPlaySchedule[3].Action);
            Assert.True(global.ChannelAPlaySchedule[3].Repeat);
            Assert.Equal(23, global.ChannelAPlaySchedule[3].StopHours);
            Assert.Equal(59, global.ChannelAPlaySchedule[3].StopMinutes);

            // On save, a stream schedule without an address is dropped (stream 6 in schedule 5 here)...
            string mode = logclass.GlobalStreamMode;
            // Stream mode is switched on for this block and restored in finally.
            logclass.GlobalStreamMode = "STREAM";
            try
            {
                // Schedule 4 starts from schedule 3's values and then becomes a stream entry with
                // no address.
                global.ChannelAPlaySchedule[4] = global.ChannelAPlaySchedule[3];
                global.ChannelAPlaySchedule[4].Type = 105;
                global.ChannelAPlaySchedule[4].Action = 0;
                global.Unit.NumberChannelAPlaySchedules = 5;
                global.Unit.SetStreamNames(5, "Radio");
                global.Unit.SetStreamIps(5, "");
                control.Reset(global, 0);
                // The grid numbers streams from 1, so stream index 5 is shown as "Stream: 6 -
                // Radio".
                Assert.Equal("Stream: 6 - Radio", Grid.Rows[1].Cells[7].Value);
                // The check reports the dropped stream schedule once, answered "OK", and the count
                // falls from 5 to 4.
                using (Dialogs dialogs = Dialogs.Answer("OK"))
                {
                    control.CheckPlayScheduleValidity();
                    Assert.Empty(dialogs.Unexpected);
                }
                Assert.Equal(4, global.Unit.NumberChannelAPlaySchedules);
            }
            finally
            {
                logclass.GlobalStreamMode = mode;
            }
            // ... but a play list with a playable file stays, whatever files follow it.
            global.Library[1].FileID = null;
            // No answers are queued, so any dialog the check opened would end up in Unexpected.
            using (Dialogs dialogs = Dialogs.Answer())
            {
                control.CheckPlayScheduleValidity();
                Assert.Empty(dialogs.Unexpected);
            }
            Assert.Equal(4, global.Unit.NumberChannelAPlaySchedules);
        }

        [Fact]
        public void GenreMixTakesTurnsAcrossTheChosenGenres()
        {
            SetFile(0, "J1", "Jazz");
            SetFile(1, "J2", "Jazz");
            SetFile(2, "J3", "Jazz");
            SetFile(3, "R1", "Rock");
            control.Reset(global, 0);

            // The answer ticks every genre the dialog lists and then clicks OK.
            Click("genreMixToolStripMenuItem", (Action<Form>)(f =>
            {
                CheckedListBox list = f.Controls.OfType<CheckedListBox>().First();
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                Dialogs.Click(f, "OK");
            }));
            Assert.Equal("Mixed Genres #1", global.ChannelAPlayList[1].PlayListName);
            // Jazz holds slots 1–3 and Rock only slot 4, so the list alternates and reuses Rock's
            // single file: 1, 4, 2, 4, 3, 4.
            Assert.Equal(new ushort[] { 1, 4, 2, 4, 3, 4 },
                global.ChannelAPlayList[1].PlaySlot.Take(global.ChannelAPlayList[1].Entries).ToArray());
        }

        [Fact]
        public void TriggerLibrarySelectAllTakesEveryWSlot()
        {
            control.Reset(global, 0);
            // Builds the remote trigger pane, whose private controls are then read from
            // rtUserControl by reflection.
            control.ShowRemoteTrigger(false);
            UserControl rt = Field<UserControl>("rtUserControl");
            ListView list = (ListView)rt.GetType().GetField("RTLibraryControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rt);
            list.Items[5].Selected = true;
            ((ToolStripMenuItem)rt.GetType().GetField("selectAllToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rt)).PerformClick();
            // Select All is expected to select TRIGGER_FILES − 2 rows, whatever row was selected
            // before.
            Assert.Equal(TALVONIAStudioGlobal.TRIGGER_FILES - 2, list.SelectedItems.Count);
        }

        [Fact]
        public void SampleRatesReportEmptyMissingAndMatchingLibraries()
        {
            // An empty library gives NoFilesToCheck. One slot whose file is missing gives
            // NoFilesOnDisk. One real MP3 next to a missing file gives AllChecked, and two real
            // MP3s built from the same frame give AllMatch.
            Assert.Equal(PlayScheduleControl.FileSampleRateStatus.NoFilesToCheck, control.GetSampleRates(global));
            SetFile(0, "A1", "Jazz");
            Assert.Equal(PlayScheduleControl.FileSampleRateStatus.NoFilesOnDisk, control.GetSampleRates(global));
            global.Library[1].FileID = "B2";
            global.Library[1].FilePath = Mp3("b2.mp3", "Jazz");
            Assert.Equal(PlayScheduleControl.FileSampleRateStatus.AllChecked, control.GetSampleRates(global));
            global.Library[0].FilePath = Mp3("a1.mp3", "Jazz");
            Assert.Equal(PlayScheduleControl.FileSampleRateStatus.AllMatch, control.GetSampleRates(global));
        }
    }
}
