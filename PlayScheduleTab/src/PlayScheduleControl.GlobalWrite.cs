using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using static BrinoFen.TALVONIAStudioGlobal;

namespace BrinoFen.Structs.Enums { }

namespace PlayScheduleTab
{
    public partial class PlayScheduleControl : TALVONIAControlBase
    {
        /// <summary>
        /// AllEnabled and AllGreyEnable are the main window's names for LockNone and LockAll.
        /// </summary>
        public enum LockValues
        {
            LockNone,
            LockAll,
            AllEnabled = LockNone,
            AllGreyEnable = LockAll
        }

        /// <summary>
        /// The second set of names is the one the main window tests (Tools, Validate Library Files).
        /// </summary>
        public enum FileSampleRateStatus
        {
            LibraryEmpty,
            NoFilesOnDisk,
            AllOnDisk_SameRate,
            AllOnDisk_DifferentRate,
            NotAllOnDisk_SameRate,
            NotAllOnDisk_DifferentRate,
            ErrorOccurredReadingSampleRates,
            NoFilesToCheck = LibraryEmpty,
            AllMatch = AllOnDisk_SameRate,
            Mismatched = AllOnDisk_DifferentRate,
            AllChecked = NotAllOnDisk_SameRate,
            NotAllFilesChecked = NotAllOnDisk_DifferentRate,
            ErrorChecking = ErrorOccurredReadingSampleRates
        }

        private bool TestMode = false;

        /// <summary>The base class's SendDataChange also marks this channel's dirty bits.</summary>
        protected override void DataChangeSent(string action, string entry, DataChangedValues type)
        {
            SendDataChange(action, entry, type);
        }

        // Day cell texts by the schedule's day value: 0-9 day of week, 10-40 day of month 1-31,
        // 41 failover (day of month 32).
        private static readonly string[] DayLabels = {
            "All", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Mon - Fri", "Sat - Sun",
            "1st Day", "2nd Day", "3rd Day", "4th Day", "5th Day", "6th Day", "7th Day", "8th Day", "9th Day", "10th Day",
            "11th Day", "12th Day", "13th Day", "14th Day", "15th Day", "16th Day", "17th Day", "18th Day", "19th Day", "20th Day",
            "21st Day", "22nd Day", "23rd Day", "24th Day", "25th Day", "26th Day", "27th Day", "28th Day", "29th Day", "30th Day",
            "31st Day", "Failover" };

        /// <summary>
        /// Copies the play list tree and the schedule grid into this channel's arrays of Global:
        /// tree node n is play list n + 1 and grid row r is schedule r + 3, as Reset reads them.
        /// </summary>
        public void WriteDataToGlobal()
        {
            TALVONIAStudioPlaySchedule[] schedule;
            TALVONIAStudioPlayList[] playlist;
            TALVONIAStudioLibrary[] library = Global.Library;
            if (theChannel == 0)
            {
                schedule = Global.ChannelAPlaySchedule;
                playlist = Global.ChannelAPlayList;
            }
            else if (theChannel == 1)
            {
                schedule = Global.ChannelBPlaySchedule;
                playlist = Global.ChannelBPlayList;
            }
            else
            {
                // Channel 100 uses user set 0 and every other remote channel uses set 1. Play list
                // file nodes are then matched against the user library.
                int set = theChannel == 100 ? 0 : 1;
                schedule = Global.RemoteApp.UserSchedules[set];
                playlist = Global.RemoteApp.UserPlaylists[set];
                library = Global.RemoteApp.UserLibrary;
            }

            // A play list file node names its library entry as "id <path>"; the path, or the id
            // when there is no path, is matched as GetProperFileID gives it for the library.
            Dictionary<string, int> slots = new Dictionary<string, int>();
            for (int i = 0; i < library.Length; i++)
            {
                if (library[i].FileID == null || library[i].FileID.Equals("----") || library[i].FileID.Length == 0)
                    continue;
                string key = GetProperFileID(library[i].FileID, library[i].FilePath);
                // On duplicate keys the lowest library index wins.
                if (!slots.ContainsKey(key))
                    slots.Add(key, i);
            }

            // Play list 0 is never written here: tree node n goes to playlist[n + 1] with
            // PlayListNumber n + 2, and nodes past the end of the array are dropped.
            int lists = 1;
            foreach (TreeNode node in PlaylistControl.Nodes)
            {
                if (lists >= playlist.Length)
                    break;
                playlist[lists].PlayListNumber = (byte)(lists + 1);
                playlist[lists].PlayListName = node.Text;
                playlist[lists].Type = (byte)(((PlaylistTag)node.Tag).Shuffle ? 2 : 0);
                if (playlist[lists].PlaySlot == null)
                    playlist[lists].PlaySlot = new UInt16[MAX_FILES];
                UInt16 entries = 0;
                foreach (TreeNode file in node.Nodes)
                {
                    string key = GetFileID(file.Text);
                    int slot;
                    // A node whose id is not in the library keeps its place only as "Empty Slot
                    // n", which gives slot n - 1 and is stored as n. Any other unmatched node is
                    // dropped from the list.
                    if (!slots.TryGetValue(key, out slot))
                    {
                        if (!key.StartsWith("Empty Slot ") || !int.TryParse(key.Substring(11), out slot))
                            continue;
                        slot--;
                    }
                    // PlaySlot holds 1-based library slots. Entries beyond its length are dropped,
                    // so Entries never exceeds the array.
                    if (entries < playlist[lists].PlaySlot.Length)
                        playlist[lists].PlaySlot[entries++] = (UInt16)(slot + 1);
                }
                playlist[lists].Entries = entries;
                lists++;
            }
            // Unused play lists are emptied by name and count. Their PlaySlot contents stay but
            // are not read past Entries.
            for (int x = lists; x < playlist.Length; x++)
            {
                playlist[x].PlayListName = "";
                playlist[x].Entries = 0;
                playlist[x].Type = 0;
            }

            // Schedules 0-2 are left as they are. The first grid row becomes schedule 3, numbered
            // 4.
            int index = 3;
            foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.Rows)
            {
                if (index >= schedule.Length)
                    break;
                WriteSchedule(ref schedule[index], row, playlist, library);
                schedule[index].PlayScheduleNumber = (byte)(index + 1);
                // A schedule whose stop date and time have passed is marked red, which
                // CheckPlayScheduleIsntPast reports before a save or upload.
                DateTime stop, stopTime;
                // The date part of the stop date cell is combined with the time part of the stop
                // time cell. A row is only "past" when both parse.
                bool past = TryGetDate(row.Cells[3].Value, out stop) && TryGetDate(row.Cells[4].Value, out stopTime)
                    && stop.Date + stopTime.TimeOfDay < DateTime.Now;
                if (past)
                    row.DefaultCellStyle.ForeColor = Color.Red;
                else if (row.DefaultCellStyle.ForeColor == Color.Red)
                    row.DefaultCellStyle.ForeColor = Color.Empty;
                index++;
            }
            // Unused schedules keep their times, but type and action 0 leave them with nothing to
            // play.
            for (int x = index; x < schedule.Length; x++)
            {
                schedule[x].Type = 0;
                schedule[x].Action = 0;
            }

            // lists and index are one past the last entry written, so the counts include the
            // unwritten leading entries. For example, 3 tree nodes give 4 play lists and 2 grid
            // rows give 5 schedules. Channel 100 counts go to A and 101 to B.
            if (theChannel == 0 || theChannel == 100)
            {
                Global.Unit.NumberChannelAPlayLists = (byte)lists;
                Global.Unit.NumberChannelAPlaySchedules = (byte)index;
            }
            else
            {
                Global.Unit.NumberChannelBPlayLists = (byte)lists;
                Global.Unit.NumberChannelBPlaySchedules = (byte)index;
            }
        }

        private void WriteSchedule(ref TALVONIAStudioPlaySchedule s, DataGridViewRow row, TALVONIAStudioPlayList[] playlist, TALVONIAStudioLibrary[] library)
        {
            // An unknown label gives -1, which sets both day fields to 0, the same as "All". "1st
            // Day" (index 10) gives day of month 1 and "Failover" (41) gives 32.
            int day = Array.IndexOf(DayLabels, Convert.ToString(row.Cells[0].Value));
            s.DayOfWeek = (byte)(day >= 0 && day < 10 ? day : 0);
            s.DayOfMonth = (byte)(day >= 10 ? day - 9 : 0);

            DateTime date;
            bool set = TryGetDate(row.Cells[1].Value, out date);
            // -1 marks a date or time cell that is empty or does not parse. Seconds are always 0
            // because the grid keeps only hours and minutes.
            s.StartMonth = (sbyte)(set ? date.Month : -1);
            s.StartDay = (sbyte)(set ? date.Day : -1);
            s.StartYear = (Int16)(set ? date.Year : -1);
            set = TryGetDate(row.Cells[2].Value, out date);
            s.StartHours = (sbyte)(set ? date.Hour : -1);
            s.StartMinutes = (sbyte)(set ? date.Minute : -1);
            s.StartSeconds = 0;
            set = TryGetDate(row.Cells[3].Value, out date);
            s.StopMonth = (sbyte)(set ? date.Month : -1);
            s.StopDay = (sbyte)(set ? date.Day : -1);
            s.StopYear = (Int16)(set ? date.Year : -1);
            set = TryGetDate(row.Cells[4].Value, out date);
            s.StopHours = (sbyte)(set ? date.Hour : -1);
            s.StopMinutes = (sbyte)(set ? date.Minute : -1);
            s.StopSeconds = 0;

            string repeat = Convert.ToString(row.Cells[5].Value);
            UInt16 count;
            s.Repeat = repeat == "Continuous";
            // Text that is not a number, including "Continuous", gives a count of 0.
            s.RepeatCount = UInt16.TryParse(repeat, out count) ? count : (UInt16)0;
            // An empty cell gives 0. Text that is not a number from 0 to 65535 makes Convert
            // throw.
            s.Interval = Convert.ToUInt16(row.Cells[6].Value ?? 0);

            // Play action: "BGM" is type 3, a file or play list type 2 with the 1-based library
            // slot or 5001 + play list index as action, "Stream: n - name" type 99 + n.
            string action = Convert.ToString(row.Cells[7].Value);
            // Type and action are cleared first, so an action that matches nothing writes 0 and 0.
            s.Type = 0;
            s.Action = 0;
            // Convert.ToString gives an empty string for a null cell, so the StartsWith tests
            // below never see null.
            if (action == "BGM")
                s.Type = 3;
            else if (action.StartsWith("File: "))
            {
                string fileid = action.Substring(6);
                for (int i = 0; i < library.Length; i++)
                {
                    // This compares the raw FileID, not the GetProperFileID key used for play
                    // lists. The first matching slot wins.
                    if (library[i].FileID != null && library[i].FileID != "----" && library[i].FileID == fileid)
                    {
                        s.Type = 2;
                        s.Action = (UInt16)(i + 1);
                        break;
                    }
                }
            }
            else if (action.StartsWith("Play List: "))
            {
                string name = action.Substring(11);
                foreach (TreeNode node in PlaylistControl.Nodes)
                {
                    if (node.Text == name && node.Index + 1 < playlist.Length)
                    {
                        s.Type = 2;
                        // Node n is stored at playlist[n + 1], so the action is 5001 plus the play
                        // list index. Node 0 gives 5002. The length check matches the one that
                        // stops the tree copy, so a list that was never written is never named.
                        s.Action = (UInt16)(5001 + node.Index + 1);
                        break;
                    }
                }
            }
            else if (action.StartsWith("Stream: "))
            {
                int stream;
                // "Stream: 2 - News" gives "2" and type 101. If the number does not parse, the
                // type stays 0.
                if (int.TryParse(action.Substring(8).Split('-')[0].Trim(), out stream))
                    s.Type = (byte)(99 + stream);
            }
        }

        /// <summary>
        /// A value that is already a DateTime is taken as is. Anything else is parsed as text in
        /// the current culture, and null gives false.
        /// </summary>
        private static bool TryGetDate(object value, out DateTime date)
        {
            if (value is DateTime)
            {
                date = (DateTime)value;
                return true;
            }
            return DateTime.TryParse(Convert.ToString(value), out date);
        }

        /// <summary>
        /// Copies the library list into Global (the user library on channels 100 and 101); each
        /// row goes to the entry its slot column names.
        /// </summary>
        public void WriteLibraryToGlobal()
        {
            TALVONIAStudioLibrary[] library = (theChannel == 100 || theChannel == 101) ? Global.RemoteApp.UserLibrary : Global.Library;
            foreach (ListViewItem item in LibraryControl.Items)
            {
                int slot;
                // The slot column is 1-based. Rows whose slot is missing or outside the library
                // are skipped, and library entries with no row keep their old values.
                if (!int.TryParse(item.SubItems[3].Text, out slot) || slot < 1 || slot > library.Length)
                    continue;
                long size;
                // An unreadable size leaves size at 0.
                long.TryParse(item.SubItems[5].Text, out size);
                int i = slot - 1;
                library[i].FileNumber = (short)slot;
                library[i].FileName = item.Text;
                library[i].FileID = item.SubItems[1].Text;
                library[i].FilePath = item.SubItems[2].Text;
                // Force Reload needs exactly "yes", while Keep (the lock column) accepts any text
                // containing "yes", in any case.
                library[i].ForceReload = item.SubItems[4].Text.ToLower() == "yes";
                library[i].FileSize = size;
                library[i].Genre = item.SubItems[6].Text;
                library[i].Keep = item.SubItems[7].Text.ToLower().Contains("yes");
            }
        }

        public void RememberPlaylistExpansion()
        {
            m_expansions.Clear();
            foreach (TreeNode node in PlaylistControl.Nodes)
                m_expansions.Add(node.IsExpanded);
            // Expansion is stored by position, so it only fits if Reset rebuilds the play lists in
            // the same order.
            topnodeindex = PlaylistControl.TopNode == null ? 0 : PlaylistControl.TopNode.Index;
        }

        public void SetPlaylistExpansion()
        {
            for (int i = 0; i < m_expansions.Count && i < PlaylistControl.Nodes.Count; i++)
            {
                // This only expands. Nodes that were collapsed are left in whatever state Reset
                // gave them.
                if (m_expansions[i])
                    PlaylistControl.Nodes[i].Expand();
            }
            if (topnodeindex < PlaylistControl.Nodes.Count)
                PlaylistControl.TopNode = PlaylistControl.Nodes[topnodeindex];
        }

        /// <summary>
        /// The genres in the library's genre column, each once, sorted; empty slots are left out.
        /// </summary>
        private string[] GetAllGenres()
        {
            return LibraryControl.Items.Cast<ListViewItem>()
                .Select(item => item.SubItems[6].Text)
                .Where(genre => genre.Length > 0 && genre != "----")
                .Distinct().OrderBy(genre => genre).ToArray();
        }

        /// <summary>
        /// The remote trigger library is the sub-form whose data goes into the record on save.
        /// </summary>
        private void SaveSubForms(ref TALVONIAStudioGlobal xG)
        {
            rtUserControl.WriteLibrary(ref xG, theChannel);
        }

        private void rename_Click(object sender, EventArgs e)
        {
            // Only top-level nodes, which are play lists, can be renamed. File nodes cannot.
            if (PlaylistControl.SelectedNode != null && PlaylistControl.SelectedNode.Parent == null)
                PlaylistControl.SelectedNode.BeginEdit();
        }

        #region Library pane
        /// <summary>
        /// Puts the chosen MP3 files into the empty, unlocked slots from the first one on.
        /// </summary>
        private void addFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog.Filter = "MPEG 3 Audio (*.mp3)|*.mp3";
            OpenFileDialog.FileName = null;
            if (OpenFileDialog.ShowDialog() == DialogResult.Cancel)
                return;
            if (OpenFileDialog.FileNames.Any(s => !s.ToLower().EndsWith(".mp3")))
            {
                MessageBox.Show("Not all files are mp3 files.  Please select files again.");
                return;
            }
            FilenameHelp fh = new FilenameHelp(null, LibraryControl.Items);
            // next is not reset between files, so files fill free slots in ascending order. A slot
            // is free when its id is "----" and it is not locked.
            int next = 0;
            foreach (string name in OpenFileDialog.FileNames)
            {
                while (next < LibraryControl.Items.Count && (LibraryControl.Items[next].SubItems[1].Text != "----"
                    || LibraryControl.Items[next].SubItems[7].Text.ToLower().Contains("yes")))
                    next++;
                if (next >= LibraryControl.Items.Count)
                {
                    MessageBox.Show("There are no more empty slots in the library.");
                    break;
                }
                FileInfo info = new FileInfo(name);
                string short_filename = fh.GetShortFileName(info.FullName);
                // "FE" is the marker for a path and name already in the library. null skips the
                // file without a message.
                if (short_filename == "FE")
                {
                    MessageBox.Show("Could not add file: \"" + name + "\", a file with the same path and name already exists.");
                    continue;
                }
                if (short_filename == null)
                    continue;
                ListViewItem lvi = LibraryControl.Items[next];
                if (theChannel == 100 || theChannel == 101)
                    Global.RemoteApp.LibraryUploadNeeded[lvi.Index] = true;
                lvi.Text = info.Name;
                lvi.SubItems[1].Text = short_filename;
                lvi.SubItems[2].Text = info.FullName;
                lvi.SubItems[4].Text = "No";
                lvi.SubItems[5].Text = info.Length.ToString();
                try
                {
                    // The first tag genre is used. A file with no genre or an unreadable tag gets
                    // "Unknown".
                    string[] genres = TagLib.File.Create(info.FullName).Tag.Genres;
                    lvi.SubItems[6].Text = genres.Length != 0 ? genres[0] : "Unknown";
                }
                catch (Exception)
                {
                    lvi.SubItems[6].Text = "Unknown";
                }
                lvi.SubItems[7].Text = "No";
            }
            // This runs even when no file was added.
            LibraryChanged("Added Files To Library");
        }

        /// <summary>
        /// Empties the selected slots that are not locked; play lists then show them as empty slots.
        /// </summary>
        private void deleteFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in LibraryControl.SelectedItems)
            {
                if (lvi.SubItems[7].Text.ToLower().Contains("yes"))
                    continue;
                if (theChannel == 100 || theChannel == 101)
                    Global.RemoteApp.LibraryUploadNeeded[lvi.Index] = true;
                lvi.Text = "----";
                for (int i = 1; i < lvi.SubItems.Count; i++)
                {
                    // The slot column (3) is kept so WriteLibraryToGlobal can still map the
                    // emptied row to its library entry.
                    if (i != 3)
                        lvi.SubItems[i].Text = "----";
                }
            }
            LibraryChanged("Deleted Files");
        }

        private void LibraryChanged(string action)
        {
            // The steps depend on each other in this order. The library goes to Global before
            // Reset rebuilds from it. Expansion is saved before Reset and restored after. Play
            // lists and schedules are then rewritten against the new slot numbers before the
            // change is sent.
            WriteLibraryToGlobal();
            RememberPlaylistExpansion();
            Reset(Global, theChannel);
            SetPlaylistExpansion();
            DataDirty = true;
            WriteDataToGlobal();
            SendDataChange(action, "", DataChangedValues.Library);
            MarkRedRows(the_red_rows, false);
        }

        private void toggleForceReloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleLibraryColumn(4, "Force Reload");
        }

        private void toggleLockAudioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleLibraryColumn(7, "Lock Audio");
        }

        /// <summary>
        /// Flips the Yes/No column of the selected non-empty rows.
        /// </summary>
        private void ToggleLibraryColumn(int column, string action)
        {
            foreach (ListViewItem lvi in LibraryControl.SelectedItems)
            {
                // Empty slots are skipped so they never get a Yes/No value.
                if (lvi.SubItems[1].Text == "----")
                    continue;
                lvi.SubItems[column].Text = lvi.SubItems[column].Text.ToLower() == "yes" ? "No" : "Yes";
            }
            // No Reset is needed because slot numbers do not change.
            WriteLibraryToGlobal();
            SetAlternatingRowColors(LibraryControl, Color.White, Color.LightBlue);
            SendDataChange(action, "", DataChangedValues.Library);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in LibraryControl.Items)
                lvi.Selected = true;
        }

        private void selectByCriteriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            criteriaDialog.genreCombobox.Items.Clear();
            criteriaDialog.genreCombobox.Items.AddRange(GetAllGenres());
            if (criteriaDialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The selection is cleared before the empty-genre check, so that case ends with
            // nothing selected.
            LibraryControl.SelectedItems.Clear();
            string songs = criteriaDialog.songTextbox.Text;
            string genre = criteriaDialog.genreCombobox.Text;
            if (!criteriaDialog.songButton.Checked && genre.Length == 0)
                return;
            foreach (ListViewItem lvi in LibraryControl.Items)
            {
                if (lvi.SubItems[1].Text == "----")
                    continue;
                // Song text is matched case-sensitively anywhere in the name, and genre must match
                // exactly.
                if (criteriaDialog.songButton.Checked ? lvi.Text.Contains(songs) : lvi.SubItems[6].Text.Equals(genre))
                    lvi.Selected = true;
            }
        }

        /// <summary>
        /// Opens the first selected file that exists with the program the system has for it.
        /// </summary>
        private void playToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in LibraryControl.SelectedItems)
            {
                // Only the first selected file that exists on disk is opened.
                if (File.Exists(lvi.SubItems[2].Text))
                {
                    Process.Start(lvi.SubItems[2].Text);
                    break;
                }
            }
        }
        #endregion
    }
}
