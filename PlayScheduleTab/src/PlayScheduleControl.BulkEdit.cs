/*
 * Partial-class handlers of PlayScheduleControl for bulk editing. They swap or fill files in
 * selected library rows, change many schedule dates or times in one dialog, build mixed playlists
 * by interleaving two playlists or several genres, and drive the playlist drag image and some
 * small UI toggles. The library list view is used by fixed sub-item positions: 1 short name, 2
 * full path, 4 force-reload flag, 5 size, 6 genre and 7 lock. Handlers that change rows write the
 * library to Global and rebuild the views between RememberPlaylistExpansion and
 * SetPlaylistExpansion. They then send a data-change notice and re-apply red rows and selection,
 * in that order.
 */
#pragma warning disable CA1416 // Validate platform compatibility
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using TagLib.Mpeg;
using TreeViewMS;
using File = TagLib.File;
using static BrinoFen.TALVONIAStudioGlobal;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;


namespace PlayScheduleTab
{
    public partial class PlayScheduleControl : TALVONIAControlBase
    {
        /// <summary>
        /// Pairs the i-th file chosen in the dialog with the i-th selected library row and replaces
        /// that row's file, path, genre and size. The counts must match exactly, or nothing
        /// changes.
        /// </summary>
        private void replaceFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Row indices collected here are re-selected only after the views are rebuilt at the
            // end. Here that means only rows flagged for force reload.
            List<int> iToSelect = new List<int>();
            int nr_controls_selected = this.LibraryControl.SelectedItems.Count;

            OpenFileDialog.Filter = "MPEG 3 Audio (*.mp3)|*.mp3";
            // Clears the file name left over from any earlier use of the shared dialog.
            OpenFileDialog.FileName = null;

            DialogResult r = OpenFileDialog.ShowDialog();

            // A mismatch returns at once. The message is skipped when the user cancelled, since
            // cancelling needs no complaint.
            if (OpenFileDialog.FileNames.Length != nr_controls_selected)
            {
                if (r != DialogResult.Cancel)
                    MessageBox.Show("You have not selected the same amount of file(s) that you want to replace.");
                return;
            }

            foreach (string s in OpenFileDialog.FileNames)
            {
                // The extension is checked again, case-insensitively, because the dialog filter
                // does not stop a typed name. One bad file aborts the whole batch before any row
                // is touched.
                if (!s.ToLower().EndsWith(".mp3"))
                {
                    MessageBox.Show("Not all files are mp3 files.  Please select files again.");
                    return;
                }
            }

            int nr_new_files = OpenFileDialog.FileNames.Length;

            // The helper is given the current library rows. The code treats its "FE" result as
            // meaning the path is already in the library, as the message shown to the user says.
            FilenameHelp fh = new FilenameHelp(null, LibraryControl.Items);
            for (int i = 0; i < nr_new_files; i++)
            {
                FileInfo cur_file_info = new FileInfo(OpenFileDialog.FileNames[i]);
                string short_filename = fh.GetShortFileName(cur_file_info.FullName);

                if (short_filename == "FE")
                {
                    DialogResult forceReload = MessageBox.Show("Could not add file: \"" + OpenFileDialog.FileNames[i] + "\", a file with the same path and name already exists. Did you want to force reload the file?", "File Already Exists",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Hand);

                    if (forceReload == DialogResult.Yes)
                    {
                        // On Yes, the row that already holds this path is flagged for reload, not
                        // the selected row. The selected slot paired with this file keeps its old
                        // file.
                        foreach (ListViewItem item in this.LibraryControl.Items)
                        {
                            if (item.SubItems[2].Text == cur_file_info.FullName)
                            {
                                item.SubItems[4].Text = "Yes";  // force reload the file
                                iToSelect.Add(item.Index);
                                break;
                            }
                        }
                    }
                    continue;
                }

                // Selected rows are read by position, so row i always goes with dialog file i,
                // whatever order the dialog returns them in.
                ListViewItem lvi = this.LibraryControl.SelectedItems[i];

                // Case-insensitive substring test on the lock column. Any text containing "yes"
                // counts as locked, and such a row keeps its file.
                string locked = (this.LibraryControl.SelectedItems[i].SubItems[7].ToString()).ToLower();
                if (locked.Contains("yes")) // this one was locked, already skipped
                    continue;

                File tagLibfileForGenre;
                try
                {
                    // The file is opened before the row is changed. A file TagLib cannot read is
                    // reported and skipped with the row intact.
                    tagLibfileForGenre = TagLib.File.Create(cur_file_info.FullName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not read file: \"" + cur_file_info.FullName + "\".");
                    continue;
                }

                // See if this slot is shared, remote update...
                if (this.theChannel == 100 ||
                this.theChannel == 101)
                {
                    // The list view index is used directly as the index into LibraryUploadNeeded,
                    // so that array follows the same row order as the library view.
                    int controlIndex = lvi.Index;

                    Global.RemoteApp.LibraryUploadNeeded[controlIndex] = true;
                }

                #region 9.0.3 changes
                // This has to run before the short name is overwritten below, because it needs the
                // row's old name to find schedule entries and point them at the new one.
                ChangePlayScheduleFileNames("File: " + lvi.SubItems[1].Text, "File: " + short_filename);
                #endregion

                lvi.Text = cur_file_info.Name;
                lvi.SubItems[1].Text = short_filename;
                lvi.SubItems[2].Text = cur_file_info.FullName;
                // Only the first genre tag is kept. TagLib read the file before the row was
                // changed, so an unreadable file leaves the row untouched.

                if (tagLibfileForGenre.Tag.Genres.Length != 0)
                {
                    string genre = tagLibfileForGenre.Tag.Genres[0].ToString();
                    lvi.SubItems[6].Text = genre;

                }
                else
                {
                    lvi.SubItems[6].Text = "Unknown";

                }
                // A freshly replaced file starts with no force-reload request. The size column
                // holds the byte length from FileInfo.
                lvi.SubItems[4].Text = "No";
                lvi.SubItems[5].Text = cur_file_info.Length.ToString();


            }
            // Global is updated first so the rebuild below reads the new rows. Expansion is saved
            // before the reset and restored after it, because the reset rebuilds the playlist
            // tree.
            WriteLibraryToGlobal();
            SetAlternatingRowColors(this.LibraryControl, System.Drawing.Color.White, System.Drawing.Color.LightBlue);
            RememberPlaylistExpansion();
            ResetPlaylistAndLibrary(Global, theChannel);
            SetPlaylistExpansion();
            SendDataChange("Added Files To Library", "", DataChangedValues.Library);

            // The red marking is applied after the rebuild so it lands on the rebuilt rows.
            MarkRedRows(this.the_red_rows, false);

            // Indices collected during the loop are applied after everything is rebuilt, so the
            // force-reloaded rows end up selected.
            foreach (int controlIndex in iToSelect)
            {
                this.LibraryControl.Items[controlIndex].Selected = true;
            }
        }

        /// <summary>
        /// Fills selected empty library slots with chosen mp3 files, using the same pairing by
        /// position as the replace handler. Each selected row is validated before the dialog opens.
        /// </summary>
        private void addFilesToSlotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var skipped_libraries = new ArrayList();

            int nr_controls_selected = this.LibraryControl.SelectedItems.Count;
            for (int i = 0; i < nr_controls_selected; i++)
            {
                var lviFileID = this.LibraryControl.SelectedItems[i].SubItems[1].Text;
                Console.WriteLine(lviFileID);
                // An empty slot has "----" as its short name. Any filled row in the selection
                // cancels the whole operation.
                if (!lviFileID.Equals("----"))
                {
                    MessageBox.Show("You must only select empty slots for this functionality.");
                    return;
                }

                string locked = (this.LibraryControl.SelectedItems[i].SubItems[7].ToString()).ToLower();
                // A lock value containing "-" counts as not locked, even if it also contains
                // "yes". Only other values are tested for "yes".
                if (locked.Contains("-") == false)
                {
                    if (locked.Contains("yes"))
                    {
                        MessageBox.Show("You must only select slots that are not locked for this functionality.");
                        return;
                    }
                }
            }

            OpenFileDialog.Filter = "MPEG 3 Audio (*.mp3)|*.mp3";
            OpenFileDialog.FileName = null;

            DialogResult r = OpenFileDialog.ShowDialog();

            if (OpenFileDialog.FileNames.Length != nr_controls_selected)
            {
                if (r != DialogResult.Cancel)
                    MessageBox.Show("You have not selected the same amount of file(s) that you want to replace.");
                return;
            }

            foreach (string s in OpenFileDialog.FileNames)
            {
                if (!s.ToLower().EndsWith(".mp3"))
                {
                    MessageBox.Show("Not all files are mp3 files.  Please select files again.");
                    return;
                }
            }

            // Gathers the full path of every library row that is not an empty "----" slot.
            for (int i = 0; i < LibraryControl.Items.Count; i++)
            {
                string getEmptySlot = this.LibraryControl.Items[i].SubItems[2].Text.ToString();
                if (!getEmptySlot.Equals("----"))
                {
                    skipped_libraries.Add(this.LibraryControl.Items[i].SubItems[2].Text.ToString());
                }
            }

            List<int> iToSelect = new List<int>();
            int nr_new_files = OpenFileDialog.FileNames.Length;

            FilenameHelp fh = new FilenameHelp(null, LibraryControl.Items);
            for (int i = 0; i < nr_new_files; i++)
            {
                FileInfo cur_file_info = new FileInfo(OpenFileDialog.FileNames[i]);
                // The same "FE" duplicate handling as in the replace handler. A duplicate path
                // gets a force-reload offer, and its paired slot stays empty.
                string short_filename = fh.GetShortFileName(cur_file_info.FullName);

                if (short_filename == "FE")
                {
                    DialogResult forceReload = MessageBox.Show("Could not add file: \"" + OpenFileDialog.FileNames[i] + "\", a file with the same path and name already exists. Did you want to force reload the file?", "File Already Exists",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Hand);

                    if (forceReload == DialogResult.Yes)
                    {
                        foreach (ListViewItem item in this.LibraryControl.Items)
                        {
                            if (item.SubItems[2].Text == cur_file_info.FullName)
                            {
                                item.SubItems[4].Text = "Yes";  // force reload the file
                                iToSelect.Add(item.Index);
                                break;
                            }
                        }
                    }
                    continue;
                }

                // Rows are filled only when the helper returned a short name. A null result leaves
                // the paired slot unchanged.
                if (short_filename != null)
                {
                    ListViewItem lvi = this.LibraryControl.SelectedItems[i];
                    // See if this slot is shared, remote update...
                    if (this.theChannel == 100 ||
                    this.theChannel == 101)
                    {
                        int controlIndex = lvi.Index;

                        Global.RemoteApp.LibraryUploadNeeded[controlIndex] = true;
                    }


                    lvi.Text = cur_file_info.Name;
                    lvi.SubItems[1].Text = short_filename;
                    lvi.SubItems[2].Text = cur_file_info.FullName;
                    // Only the first genre tag is used. A file with no genre tags gets "Unknown".
                    File tagLibfileForGenre = TagLib.File.Create(cur_file_info.FullName);

                    if (tagLibfileForGenre.Tag.Genres.Length != 0)
                    {
                        string genre = tagLibfileForGenre.Tag.Genres[0].ToString();
                        lvi.SubItems[6].Text = genre;

                    }
                    else
                    {
                        lvi.SubItems[6].Text = "Unknown";

                    }
                    lvi.SubItems[4].Text = "No";
                    lvi.SubItems[5].Text = cur_file_info.Length.ToString();
                    // Unlike the replace handler, every newly filled row is queued for
                    // re-selection after the rebuild.
                    iToSelect.Add(lvi.Index);
                }
            }
            WriteLibraryToGlobal();
            SetAlternatingRowColors(this.LibraryControl, System.Drawing.Color.White, System.Drawing.Color.LightBlue);
            RememberPlaylistExpansion();
            // The rebuild uses Reset here. After it, the data is marked dirty and written to
            // Global before the change notice goes out.
            Reset(Global, theChannel);
            SetPlaylistExpansion();
            DataDirty = true;
            WriteDataToGlobal();
            
            SendDataChange("Added Files To Library", "", DataChangedValues.Library);

            MarkRedRows(this.the_red_rows, false);

            foreach (int controlIndex in iToSelect)
            {
                this.LibraryControl.Items[controlIndex].Selected = true;
            }
        }

        private void ChannelPlayScheduleDataGrid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In full lock mode a row-header click immediately drops the selection, so no rows can
            // be picked for editing.
            if (m_LockMode == LockValues.LockAll)
                ChannelPlayScheduleDataGrid.ClearSelection();
        }

        /// <summary>
        /// Shows the date/time picker at the mouse pointer and returns true only on OK. Only then
        /// is the ref date overwritten; on any other result it keeps its value.
        /// </summary>
        private bool ShowDateTime(DateTimePickerFormat format, ref DateTime startDate, string title)
        {
            // Commits any cell edit in progress so the grid value is not left half-typed while the
            // dialog is open.
            ChannelPlayScheduleDataGrid.EndEdit();
            DateTimeForm dtForm = new DateTimeForm();
            dtForm.StartPosition = FormStartPosition.Manual;
            // The dialog opens 120 pixels above the pointer, so it sits over the clicked area
            // rather than below it.
            dtForm.Location = new Point(Cursor.Position.X, Cursor.Position.Y - 120);
            dtForm.Title = title;

            dtForm.Format = format;
            // Custom format is used for the time columns and shows 24-hour hours and minutes only.
            // Short format is used for the date columns.
            if (format == DateTimePickerFormat.Custom)
                dtForm.CustomFormat = "HH:mm";
            dtForm.Date = startDate;

            System.Windows.Forms.DialogResult result = dtForm.ShowDialog(ChannelAPlaySchedulePanel);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                startDate = dtForm.Date;
                return true;
            }
            return false;
        }

        private void EnableMultipleValues(bool enabled)
        {
            this.editMultipleValuesToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Sets one picked date or time into many schedule cells. If exactly one whole column is
        /// selected, every row gets the value. Otherwise every selected cell does, using the first
        /// selected cell's column. Columns 1 and 3 are dates and 2 and 4 are times, and each
        /// changed row is recoloured to Highlight as a visible mark.
        /// </summary>
        private void editMultipleValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChannelPlayScheduleDataGrid.SelectedColumns.Count == 1)
            {
                int column = ChannelPlayScheduleDataGrid.SelectedColumns[0].Index;
                string title = "Change Start Date";

                // The title defaults to "Change Start Date" and is only changed for columns 1 to
                // 4.
                if (column == 1)
                    title = "Change Start Date";
                else if (column == 3)
                    title = "Change Stop Date";
                else if (column == 2)
                    title = "Change Start Time";
                else if (column == 4)
                    title = "Change Stop Time";

                if (column == 1 || column == 3)
                {
                    // The picker starts from row 0's value in this column. Convert.ToDateTime
                    // gives DateTime.MinValue for a null cell.
                    DateTime startDate = Convert.ToDateTime(ChannelPlayScheduleDataGrid.Rows[0].Cells[column].Value);

                    bool Changed = ShowDateTime(DateTimePickerFormat.Short, ref startDate, title);

                    if (!Changed)
                        return;

                    // The same DateTime is written to every row. Cancelling the dialog returns
                    // before any cell changes.
                    foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.Rows)
                    {
                        row.Cells[column].Value = startDate;
                    }
                    foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.Rows)
                    {
                        row.DefaultCellStyle.ForeColor = SystemColors.Highlight;
                    }
                    return;
                }

                else if (column == 2 || column == 4)
                {
                    // For the time columns the whole DateTime is stored. Its date part comes from
                    // row 0's cell, and the picker changes only hours and minutes.
                    DateTime startDate = Convert.ToDateTime(ChannelPlayScheduleDataGrid.Rows[0].Cells[column].Value);

                    bool Changed = ShowDateTime(DateTimePickerFormat.Custom, ref startDate, title);

                    if (!Changed)
                        return;

                    foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.Rows)
                    {
                        row.Cells[column].Value = startDate;
                    }
                    foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.Rows)
                    {
                        row.DefaultCellStyle.ForeColor = SystemColors.Highlight;
                    }
                    return;
                }
            }

            // Cell-selection path, also reached when a single selected column is not one of 1 to
            // 4. It relies on at least one selected cell, and CellClick enables the menu only when
            // every selected cell lies in one column from 1 to 4.
            int colIndex = ChannelPlayScheduleDataGrid.SelectedCells[0].ColumnIndex;

            string title2 = "Change Start Date";

            if (colIndex == 1)
                title2 = "Change Start Date";
            else if (colIndex == 3)
                title2 = "Change Stop Date";
            else if (colIndex == 2)
                title2 = "Change Start Time";
            else if (colIndex == 4)
                title2 = "Change Stop Time";

            if (colIndex == 1 || colIndex == 3)
            {
                DateTime startDate = Convert.ToDateTime(ChannelPlayScheduleDataGrid.SelectedCells[0].Value);

                bool Changed = ShowDateTime(DateTimePickerFormat.Short, ref startDate, title2);

                if (!Changed)
                    return;

                // Each selected cell gets the value, and its row is recoloured. A row is
                // recoloured once for each selected cell in it.
                for (int j = 0; j < ChannelPlayScheduleDataGrid.SelectedCells.Count; ++j)
                {
                    ChannelPlayScheduleDataGrid.SelectedCells[j].Value = startDate;
                    int row = ChannelPlayScheduleDataGrid.SelectedCells[j].RowIndex;
                    ChannelPlayScheduleDataGrid.Rows[row].DefaultCellStyle.ForeColor = SystemColors.Highlight;
                }
            }
            else if (colIndex == 2 || colIndex == 4)
            {
                DateTime startDate = Convert.ToDateTime(ChannelPlayScheduleDataGrid.SelectedCells[0].Value);

                bool Changed = ShowDateTime(DateTimePickerFormat.Custom, ref startDate, title2);

                if (!Changed)
                    return;

                for (int j = 0; j < ChannelPlayScheduleDataGrid.SelectedCells.Count; ++j)
                {
                    ChannelPlayScheduleDataGrid.SelectedCells[j].Value = startDate;
                    int row = ChannelPlayScheduleDataGrid.SelectedCells[j].RowIndex;
                    ChannelPlayScheduleDataGrid.Rows[row].DefaultCellStyle.ForeColor = SystemColors.Highlight;
                }
            }
        }

        /// <summary>
        /// Switches the grid's selection mode according to where the click landed, and enables the
        /// multiple-value menu only for selections it can handle.
        /// </summary>
        private void ChannelPlayScheduleDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A column-header click switches to column selection and selects the whole column. The
            // menu is enabled for columns 1 to 4 only.
            if (e.RowIndex == -1 && e.ColumnIndex > -1)
            {
                ChannelPlayScheduleDataGrid.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                ChannelPlayScheduleDataGrid.Columns[e.ColumnIndex].Selected = true;

                if (e.ColumnIndex > 0 && e.ColumnIndex <= 4)
                    EnableMultipleValues(true);
                else
                    EnableMultipleValues(false);

                ChannelPlayScheduleDataGrid.EndEdit();
                return;
            }
            else if (e.RowIndex > -1 && e.ColumnIndex == -1)
            {
                EnableMultipleValues(false);

                ChannelPlayScheduleDataGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                ChannelPlayScheduleDataGrid.Rows[e.RowIndex].Selected = true;

                ChannelPlayScheduleDataGrid.EndEdit();
                return;
            }
            else if (ChannelPlayScheduleDataGrid.SelectedCells.Count < 2)
            {
                EnableMultipleValues(false);
                return;
            }

            // All selected cells must share the first cell's column. For example, cells in columns
            // 2, 2 and 4 disable the menu.
            int colIndex = ChannelPlayScheduleDataGrid.SelectedCells[0].ColumnIndex;
            for (int j = 1; j < ChannelPlayScheduleDataGrid.SelectedCells.Count; ++j)
            {
                if (ChannelPlayScheduleDataGrid.SelectedCells[j].ColumnIndex != colIndex)
                {
                    EnableMultipleValues(false);
                    return;
                }
            }

            if (colIndex > 0 && colIndex <= 4)
            {
                EnableMultipleValues(true);
            }
        }

        /// <summary>
        /// Rebuilds the mix submenu with one entry per top-level playlist other than the selected
        /// one. Each entry keeps its playlist node in Tag for CreateMixList. With one playlist or
        /// none the submenu stays empty.
        /// </summary>
        private void AddMixListOptions(TreeNode selectedPlaylistNode)
        {
            this.createMixListToolStripMenuItem.DropDownItems.Clear();
            if (this.PlaylistControl.Nodes.Count<=1)
            {
                return;
            }
            
            foreach(TreeNode tempNode in PlaylistControl.Nodes)
            {
                if (tempNode == selectedPlaylistNode)  continue;
                ToolStripItem sample = createMixListToolStripMenuItem.DropDownItems.Add(tempNode.Text);
                sample.Tag = tempNode;
                sample.Click += CreateMixList;
            }
        }
        /// <summary>
        /// Finds the first top-level playlist whose text equals the name and returns its direct
        /// child count, or -1 if no playlist matches.
        /// </summary>
        private int GetPlayListSlotCount(string nodeName)
        {
            TreeNode orginalPlaylist = null;
            foreach(TreeNode node in PlaylistControl.Nodes)
            {
                if (node.Text == nodeName)
                {
                    orginalPlaylist = node;
                    break;
                }
            }
            if (orginalPlaylist == null)
                return -1;
            return orginalPlaylist.Nodes.Count;
        }

        /// <summary>
        /// Builds a new playlist that alternates songs from the selected playlist with songs from
        /// the one named by the clicked menu entry.
        /// </summary>
        private void CreateMixList(object sender, EventArgs e)
        {
            var newMix = (ToolStripItem)sender;
            var firstPlaylist = newMix.Text;
            string selectedPlaylist = PlaylistControl.SelectedNode.Text;
            // The limit is checked on the two playlists' slot counts added together. For example,
            // 60 and 50 slots give 110, and that total is compared with MAX_SLOTS.
            int totalCombined = GetPlayListSlotCount(firstPlaylist)
                + GetPlayListSlotCount(selectedPlaylist);
            if (MAX_SLOTS < totalCombined)
            {
                MessageBox.Show(
                    $"You can have a max" +
                    $" of {MAX_SLOTS} slots/" +
                    $" files per PlayList and are attempting" +
                    $" to mix together {totalCombined} slots/ files...",
                    "Slot Count Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            List<string> firstPlaylistSongs = GetAllSongsInPlaylist(PlaylistControl.SelectedNode);
            List<string> secondPlaylistSongs = GetAllSongsInPlaylist((TreeNode)newMix.Tag);
            // Both playlists must have songs. The second one is indexed cyclically below, and an
            // empty list there could not supply any.
            if (firstPlaylistSongs.Count == 0 ||
                secondPlaylistSongs.Count==0)
            {
                MessageBox.Show(
                    $"One of your selected playlists is empty." +
                    $" Unable to mix songs.");
                return;
            }
            string newTitle = selectedPlaylist + " mixed with " + firstPlaylist;
            // The generated name is cut to 32 characters before fixup_playlist_name adjusts it. If
            // AddPlaylist returns null, no mix is built.
            if (newTitle.Length > 32)
            {
                newTitle = newTitle.Substring(0, 32);
            }
            newTitle = fixup_playlist_name(newTitle, "");
            TreeNode newPlaylist = AddPlaylist(newTitle, false);
            if (newPlaylist == null) return;

            int j = 0;
            int k = 0;
            // Each song of the selected playlist is followed by the next song of the other
            // playlist, and the other list wraps around. For example, A,B,C mixed with X,Y gives
            // A,X,B,Y,C,X. MAX_FILES is checked once per pair, at the top of each pass.
            foreach (string firstSong in firstPlaylistSongs)
            {
                if (k >= (int)TALVONIAStudioGlobal.MAX_FILES)
                {
                    break;
                }
                string newSongTitle = "";
                // A song text of the form "ID <path>" gives its part before '<', trimmed, as the
                // node key. The full text stays as the displayed text, and text without both
                // brackets is used as the key unchanged.
                if (firstSong.Contains('<') && 
                    firstSong.Contains('>'))
                {
                    newSongTitle = firstSong.Substring(
                        0, firstSong.IndexOf('<')).Trim();
                }
                else
                {
                    newSongTitle = firstSong;
                }
                string newSongFullTitle = firstSong;
                TreeNode node = newPlaylist.Nodes.Add(
                    newSongTitle, newSongFullTitle);
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
                k++;
                string secondPlaylistSong = secondPlaylistSongs[j];
                if (secondPlaylistSong.Contains('<') &&
                    secondPlaylistSong.Contains('>'))
                {
                    newSongTitle = secondPlaylistSong.Substring(
                        0, secondPlaylistSong.IndexOf('<')).Trim();
                }
                else
                {
                    newSongTitle = secondPlaylistSong;
                }
                newSongFullTitle = secondPlaylistSong;
                node = newPlaylist.Nodes.Add(
                    newSongTitle, newSongFullTitle);
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
                k++;
                j++;
                // Wraps the index into the second playlist back to its first song once its end is
                // reached.
                if (j >= secondPlaylistSongs.Count)
                {
                    j = 0;
                    
                }
               
            }
            // Listeners are told about the new playlist before the data is written to Global.
            SendDataChange(
                    action: "Playlist Added",
                    entry: "",
                    type: PlayScheduleControl.DataChangedValues.Playlist);
            WriteDataToGlobal();


            

        }
        /// <summary>
        /// Returns the display text of each direct child of the playlist node, in tree order.
        /// </summary>
        private List<string> GetAllSongsInPlaylist(TreeNode playlist)
        {
            List<string> songNames = new List<string>();
            foreach (TreeNode playlistSong in playlist.Nodes)
            {
                songNames.Add(playlistSong.Text);
            }
            return songNames;
        }

        /// <summary>
        /// Starts a move drag of a playlist tree node, using a custom drag image of the node icon
        /// and its text. Does nothing in full lock mode.
        /// </summary>
        private void PlaylistControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (m_LockMode == LockValues.LockAll)
                return;

            // The dragged node and the reorder flag are stored in fields, so they remain set after
            // this handler returns.
            reorder = true;
            dragNode = (TreeNode)e.Item;
            PlaylistControl.SelectedNode = dragNode;

            imageListDrag.Images.Clear();

            // The image size follows the node width plus the tree indent and the node height, each
            // capped at 250 pixels.
            int ImageWidth = dragNode.Bounds.Size.Width + PlaylistControl.Indent;
            int ImageHeight = dragNode.Bounds.Height;
            if (ImageWidth > 250)
                ImageWidth = 250;

            if (ImageHeight > 250)
                ImageHeight = 250;

            imageListDrag.ImageSize = new Size(ImageWidth, ImageHeight);

            ImageWidth = dragNode.Bounds.Width + PlaylistControl.Indent;
            ImageHeight = dragNode.Bounds.Height;

            if (ImageWidth > 250)
                ImageWidth = 250;

            if (ImageHeight > 250)
                ImageHeight = 250;

            Bitmap bmp = new Bitmap(ImageWidth, ImageHeight);
            Graphics gfx = Graphics.FromImage(bmp);
            // Draws the first tree icon at the left and the node text starting at the indent, in
            // the tree's font and colour.
            gfx.DrawImage(imageListTreeView.Images[0], 0, 0);
            gfx.DrawString(dragNode.Text, this.PlaylistControl.Font, new SolidBrush(this.PlaylistControl.ForeColor), (float)PlaylistControl.Indent, 1.0f);
            imageListDrag.Images.Add(bmp);

            Point Pt = this.PlaylistControl.PointToClient(Control.MousePosition);
            // The hotspot is the pointer's offset inside the node, shifted by the indent, so the
            // image stays where it was grabbed.
            int DragPosition = Pt.X + PlaylistControl.Indent - dragNode.Bounds.Left;

            int x = Pt.Y - dragNode.Bounds.Top;

            if (TreeViewDragDrop.DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, DragPosition, x))
            {

                // DoDragDrop blocks until the drop or cancel finishes, so EndDrag runs only once
                // the drag is over.
                PlaylistControl.DoDragDrop(bmp, DragDropEffects.Move);

                TreeViewDragDrop.DragHelper.ImageList_EndDrag();
            }

        }

        /// <summary>
        /// When the pointer leaves the tree, the drag image is hidden and any light-blue drop
        /// highlight is removed.
        /// </summary>
        private void PlaylistControl_DragLeave(object sender, EventArgs e)
        {
            TreeViewDragDrop.DragHelper.ImageList_DragLeave(PlaylistControl.Handle);
            PlayListRemoveBlue();

        }

        private void PlayListRemoveBlue()
        {
            // Only top-level nodes are checked. Any node coloured LightBlue goes back to the
            // normal window colour.
            foreach (TreeNode node in PlaylistControl.Nodes)
            {
                if (node.BackColor == Color.LightBlue)
                {
                    node.BackColor = SystemColors.Window;
                }
            }

        }
        /// <summary>
        /// Runs only for channel 0. It polls the user control's change flag and clears the flag
        /// before notifying and writing the library, so each change is handled once.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (theChannel == 0)
            {
                if (rtUserControl.user_changed == true)
                {
                    rtUserControl.user_changed = false;
                    SendDataChange("Added Files To Library", "", DataChangedValues.Library);
                    rtUserControl.WriteLibrary(ref Global, theChannel);
                }
            }
        }

        private void scanAndUpdateGenresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Genres are filled in first, so the library written to Global and the notice sent
            // afterwards include them.
            FillInGenre();
            WriteLibraryToGlobal();
            SendDataChange("Added Files To Library", "", DataChangedValues.Library);
        }

        private void PlayScheduleControl_Resize(object sender, EventArgs e)
        {
        }

        private void splitContainer2_Panel2_Resize(object sender, EventArgs e)
        {
            Panel pan = (Panel)sender;
            
            // The child control gets the panel width and a height 13 pixels less, with 13 as the
            // minimum. A 200-pixel panel gives 187; a 20-pixel panel gives 7, raised to 13.
            int height = pan.Height - 13;
            
            if (height < 13)
                height = 13;
            this.rtUserControl.Size = new Size(pan.Width, height);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }
        

        private void showDebugToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Flips the debug trace between shown and hidden.
            if (debugTrace.Visible == true)
            {
                debugTrace.Visible = false;
            }
            else
            {

                debugTrace.Visible = true;
            }

        }

        private void cleardebug_Click(object sender, EventArgs e)
        {
            debuglist.Items.Clear();
        }


        private void PlaylistControl_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            if (e.Node.Parent == null) //Make sure that the selected node is not a child node
            {
                // The count is of direct children only, meaning the slots of that playlist.
                e.Node.ToolTipText = String.Format("Contains: {0} slots/ files", e.Node.Nodes.Count);
            }
        }

        /// <summary>
        /// Builds a "Mixed Genres #n" playlist by interleaving library songs from the genres the
        /// user picks. It refuses when the playlist limit is exceeded or fewer than two genres
        /// exist.
        /// </summary>
        private void genreMixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The counter starts at -1, so counter + 1 is the number of playlists with a non-empty
            // name on the current channel. Channel 0 uses list A and any other channel uses list
            // B.
            int playListCounter = -1;
            if (theChannel == 0)
            {
                foreach (var playList in Global.ChannelAPlayList)
                {
                    if (playList.PlayListName != "")
                    {
                        playListCounter++;
                    }

                }
            }
            else
            {
                foreach (var playList in Global.ChannelBPlayList)
                {
                    if (playList.PlayListName != "")
                    {
                        playListCounter++;
                    }

                }
            }
            if (playListCounter + 1 > BrinoFen.TALVONIAStudioGlobal.MAX_LISTS)
            {
                MessageBox.Show("Playlists count exceeds maximum of: '" + BrinoFen.TALVONIAStudioGlobal.MAX_LISTS.ToString() + "'");
                return;
            }
            var allGenres = GetAllGenres().ToList();
            if (allGenres.Count > 1)
            {
                // The picker is positioned from the location and size of the control three levels
                // up.
                using (GenreMixCreator genreMixCreator = new GenreMixCreator(allGenres, this.Parent.Parent.Parent.Location, this.Parent.Parent.Parent.Size))
                {
                    var result = genreMixCreator.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        allGenres = genreMixCreator.selectedGenres;
                        if (allGenres.Count > 0)
                        {
                            var allGenreSongs = new List<TALVONIAStudioLibrary[]>();
                            foreach (var genre in allGenres)
                            {
                                var genreSongs = new List<TALVONIAStudioLibrary>();
                                foreach (ListViewItem item in LibraryControl.Items)
                                {
                                    // Genre matching is by substring, so "Rock" also picks rows
                                    // tagged "Hard Rock". Each matching row is mapped to its
                                    // Global.Library entry by full path.
                                    if (item.SubItems[6].Text.Contains(genre))
                                    {
                                        foreach (TALVONIAStudioLibrary lib in Global.Library)
                                        {
                                            if (lib.FilePath == item.SubItems[2].Text)
                                            {
                                                bool found = false;
                                                // A song already taken by an earlier genre's list is
                                                // not added again. Each song goes only to the first
                                                // chosen genre it matches.
                                                foreach (var genreSongList in allGenreSongs)
                                                {
                                                    foreach (var escapedItems in genreSongList)
                                                    {
                                                        if (escapedItems.FilePath == lib.FilePath)
                                                        {
                                                            found = true;
                                                            break;
                                                        }
                                                    }
                                                    if (found)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (!found)
                                                {
                                                    genreSongs.Add(lib);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                allGenreSongs.Add(genreSongs.ToArray());
                            }
                            // Genres with no songs are dropped. The loop runs backwards so
                            // RemoveAt does not shift lists that have not been checked yet.
                            for (int genreListIndex = allGenreSongs.Count - 1; genreListIndex > -1; genreListIndex--)
                            {
                                if (allGenreSongs[genreListIndex].Length == 0)
                                {
                                    allGenreSongs.RemoveAt(genreListIndex);
                                }
                            }
                            int[] genreIndexes = new int[allGenreSongs.Count];
                            int largestListIndex = -1;
                            int largestListValue = -1;
                            // Finds the longest genre list. Because the test is a strict
                            // greater-than, the first list wins a tie.
                            for (int genreIndex = 0; genreIndex < allGenreSongs.Count; genreIndex++)
                            {
                                genreIndexes[genreIndex] = 0;
                                if (allGenreSongs[genreIndex].Length > largestListValue)
                                {
                                    largestListIndex = genreIndex;
                                    largestListValue = allGenreSongs[genreIndex].Length;
                                }
                            }
                            // Each round of the mix takes one song per list. If the longest list
                            // times the number of lists exceeds MAX_FILES, the longest list is cut
                            // to MAX_FILES divided by the list count (integer division).
                            if (allGenreSongs[largestListIndex].Length * allGenreSongs.Count >
                                TALVONIAStudioGlobal.MAX_FILES)
                            {
                                allGenreSongs[largestListIndex] =
                                    allGenreSongs[largestListIndex].Take((int)TALVONIAStudioGlobal.MAX_FILES / allGenreSongs.Count)
                                    .ToArray();
                            }
                            var mixedSongs = new List<TALVONIAStudioLibrary>();
                            // Each round adds the next song of the longest list, then one song
                            // from each other list, and the shorter lists wrap around. For
                            // example, A1..A3 mixed with B1,B2 gives A1,B1,A2,B2,A3,B1.
                            for (int songIndex = 0; songIndex < allGenreSongs[largestListIndex].Length; songIndex++)
                            {
                                mixedSongs.Add(allGenreSongs[largestListIndex][songIndex]);
                                for (int genreIndex = 0; genreIndex < allGenreSongs.Count; genreIndex++)
                                {
                                    if (genreIndex != largestListIndex)
                                    {
                                        mixedSongs.Add(allGenreSongs[genreIndex][genreIndexes[genreIndex]]);
                                        genreIndexes[genreIndex]++;
                                        if (genreIndexes[genreIndex] > allGenreSongs[genreIndex].Length - 1)
                                        {
                                            genreIndexes[genreIndex] = 0;
                                        }
                                    }
                                }
                            }
                            // A final cap keeps the mix within MAX_FILES songs.
                            if (mixedSongs.Count > TALVONIAStudioGlobal.MAX_FILES)
                            {
                                mixedSongs = mixedSongs.Take((int)TALVONIAStudioGlobal.MAX_FILES).ToList();
                            }

                            #region playlist name
                            // Numbering starts at 1 when no existing "Mixed Genres #" number is
                            // found.
                            int playlistNamesCounter = 1;
                            foreach (TreeNode playlist in PlaylistControl.Nodes)
                            {
                                if (playlist.Text.Contains("Mixed Genres #"))
                                {
                                    // Existing "Mixed Genres #n" names are parsed so the new one
                                    // takes the next number above the highest; a name with extra
                                    // text is not a number and is ignored.
                                    if (int.TryParse(playlist.Text.Replace("Mixed Genres #", ""), out int value) && playlistNamesCounter <= value)
                                    {
                                        playlistNamesCounter = value + 1;
                                    }
                                }
                            }
                            #endregion

                            // If AddPlaylist returns null, the method stops and no songs are
                            // added.
                            TreeNode nodePlaylist = AddPlaylist("Mixed Genres #" + playlistNamesCounter, false);
                            if (nodePlaylist == null) return;

                            #region setup playlist prettyification
                            int selectMusicIconIndex = 0;
                            // The new playlist gets icon 0, and its song nodes get icon 2.
                            nodePlaylist.ImageIndex = selectMusicIconIndex;
                            nodePlaylist.SelectedImageIndex = selectMusicIconIndex;
                            #endregion
                            var samples = mixedSongs.ToArray();
                            for (int slotNumber = 0; slotNumber < samples.Length; slotNumber++)
                            {
                                // On channel 101 only the first song is considered.
                                if (theChannel == 101 && slotNumber > 0)
                                {
                                    break;
                                }
                                string fileID = samples[slotNumber].FileID;
                                // Entries with no FileID or the "----" empty marker are skipped.
                                // Song text is "ID <path>", the form CreateMixList splits at '<',
                                // and an empty path is shown as "----".
                                if (fileID != null && fileID.Length > 0 && !fileID.Equals("----"))
                                {
                                    string filepath = samples[slotNumber].FilePath;
                                    if (filepath.Length == 0)
                                    {
                                        filepath = "----";
                                    }

                                    TreeNode node = nodePlaylist.Nodes.Add(fileID, fileID + " <" + filepath + ">");
                                    node.SelectedImageIndex = 2; //Change Icon
                                    node.ImageIndex = 2; //Change Icon
                                }
                            }
                            SendDataChange(
                                action: "Playlist Added",
                                entry: "",
                                type: PlayScheduleControl.DataChangedValues.Playlist);
                            WriteDataToGlobal();
                        }

                    }
                }
            }
            else
            {
                MessageBox.Show($"There are not enough genres to mix...");
            }
        }
        
        

        /// <summary>
        /// Unless the selected playlist node is highlighted yellow, writes "Play List: name" into
        /// column 7 of the first schedule row. It then calls the editing-control handler directly
        /// with that column's default style, as if the cell had been edited.
        /// </summary>
        private void ApplyToSchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PlaylistControl.SelectedNode.BackColor != Color.Yellow)
            {
                ChannelPlayScheduleDataGrid.Rows[0].Cells[7].Value = ("Play List: " + PlaylistControl.SelectedNode.Text);
                ChannelPlayScheduleDataGrid_EditingControlShowing(
                    sender: ChannelPlayScheduleDataGrid, 
                    e: new DataGridViewEditingControlShowingEventArgs(
                        ChannelPlayScheduleDataGrid,
                        ChannelPlayScheduleDataGrid.Columns[
                            ChannelPlayScheduleDataGrid.Rows[0].Cells[7].ColumnIndex
                            ].DefaultCellStyle
                        ));
            }
        }
    }
}
