/*
 * Manages genre playlists in a Windows Forms window. Each genre is a tab; the selected tab holds a
 * fixed-size ListView of file slots. The form reads and writes genres, slots, locks and default
 * flags through DatabaseMethods, and keeps file IDs in step through GenreFileIdCreator. A tab's
 * text doubles as its genre key, with " - ♫" appended when the genre is a default, so every
 * database call first strips that marker. After each change that subscribers may need to see, the
 * form raises RefreshRequired. The window docks through CustomDocking, undocks while the user
 * drags it and docks again when the title-bar mouse button is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


namespace GenrePlay
{
    public partial class GenrePlayForm : Form
    {
        /// <summary>
        /// Adds the extended style flag to the window parameters the base Form would use; the rest
        /// of the parameters are left unchanged.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED for flicker prevention.
                return cp;
            }
        }

        /// <summary>
        /// Win32 message for a left mouse button released over the non-client area, such as the
        /// title bar; WndProc watches for it to dock the window again.
        /// </summary>
        private const int WM_NCLBUTTONUP = 0xA2;
        /// <summary>
        /// Raised after genres, files or locks change. Most raises pass empty EventArgs; the
        /// delete-files raise passes null.
        /// </summary>
        public EventHandler RefreshRequired;

        public bool appChange = false;
        /// <summary>
        /// True while the user has pulled the window off its dock; it is set in LocationChanged and
        /// cleared on load and in WndProc.
        /// </summary>
        public bool DockOff = false;
        public GenrePlayForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a genre from the name entered in the dialog, stores it, and adds its tab.
        /// Nothing happens if the dialog is cancelled.
        /// </summary>
        private void AddToolStripButton_Click(object sender, EventArgs e)
        {
            CreateGenrePlaylist frm = new CreateGenrePlaylist(this, "", false);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                DatabaseMethods.AddGenre(frm.NewPlaylistName);
                bool defaultGenre = false;
                // Up to four genres are defaults. With 0 to 3 defaults the new genre becomes one
                // and its tab gets the marker; with 4 it is added as a plain genre.
                if (DatabaseMethods.getDefaultGenres().Count < 4)
                {
                    DatabaseMethods.SetGenreDefault(frm.NewPlaylistName, true);
                    defaultGenre = true;
                }
                GenerateTabPage(frm.NewPlaylistName, defaultGenre);
                // When this is the only tab, its slot list is built here directly.
                if (tabControl1.TabCount == 1)
                {
                    DoLibControl();
                }
                tabControl1.Refresh();
                if (RefreshRequired != null)
                {
                    RefreshRequired(this, new System.EventArgs());
                }                
            }
        }

        /// <summary>
        /// Adds a tab for a genre. The tab text is the genre name, plus the default marker when
        /// needed, e.g. "Rock" becomes "Rock - ♫". The page starts empty; DoLibControl fills it.
        /// </summary>
        private void GenerateTabPage(string text, bool defaultGenre)
        {
            if (defaultGenre)
            {
                text += " - ♫";
            }
            TabPage tab = new TabPage(text);
            tabControl1.TabPages.Add(tab);

            // Adding a tab means at least one exists, so the per-tab toolbar buttons are enabled
            // again after load may have disabled them.
            if (tabControl1.TabPages.Count > 0)
            {
                RenameToolStripButton.Enabled = true;
                DeleteToolStripButton.Enabled = true;
                setDefaultToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the slot ListView for a tab: one row per slot up to MAX_GENREPLAY_FILES, then
        /// writes each library file into the row for its slot. Sub-item 1 holds the slot number, 2
        /// the lock flag, 3 the ID, 4 the shown path; "----" marks an empty slot, and other methods
        /// test for it.
        /// </summary>
        private void AddLibControl(ref TabPage tab, List<GenrePlayLibFile> library)
        {
            ListView lv = new ListView();
            lv.Dock = DockStyle.Fill;
            lv.ContextMenuStrip = GenreLibraryContext;

            ColumnHeader colHead = new System.Windows.Forms.ColumnHeader();
            ColumnHeader colHead1 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader colHead2 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader colHead3 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader colHead4 = new System.Windows.Forms.ColumnHeader();
            lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            colHead,
            colHead1,
            colHead2,
            colHead3,
            colHead4});

            lv.Dock = System.Windows.Forms.DockStyle.Fill;
            lv.FullRowSelect = true;
            lv.Location = new System.Drawing.Point(3, 3);
            lv.Name = "GenreListView";
            lv.Size = new System.Drawing.Size(905, 691);
            lv.TabIndex = 1;
            lv.UseCompatibleStateImageBehavior = false;
            lv.View = System.Windows.Forms.View.Details;
            
            // The first column has width 0, so it stays hidden; the visible data starts at
            // sub-item 1.
            colHead.Text = "";
            colHead.Width = 0;
            colHead1.Text = "Slot";
            colHead1.Width = 31;
            colHead2.Text = "Lock";
            colHead2.Width = 38;
            colHead3.Text = "ID";
            colHead3.Width = 85;
            colHead4.Text = "Full Path";
            colHead4.Width = 360;

            // Each row starts empty, with lock "No" and "----" for ID and path. Rows below 50 get
            // a darker blue on even indexes and keep the light blue set by the constructor on odd
            // ones; from row 50 on they alternate LightBlue and White.
            for (int i = 0; i < BrinoFen.TALVONIAStudioGlobal.MAX_GENREPLAY_FILES; i++)
            {
                ListViewItem lvi = new ListViewItem(new string[] { "", (i + 1).ToString(), "No", "----", "----" }, -1, Color.Empty, Color.FromArgb(192, 192, 255), null);
                if (i < 50)
                {
                    if (i % 2 == 0)
                    {
                        lvi.BackColor = Color.FromArgb(128, 128, 255);
                    }
                }
                else
                {
                    if (i % 2 == 0)
                    {
                        lvi.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        lvi.BackColor = Color.White;
                    }
                }
                lv.Items.Add(lvi);
            }

            //fill data
            foreach (GenrePlayLibFile file in library)
            {
                // Slots are 1-based and rows 0-based: slot 1 goes to row 0. A slot outside 1 to
                // the row count throws here.
                int index = file.Slot - 1;
                lv.Items[index].SubItems[2].Text = file.Lock ? "Yes" : "No";
                lv.Items[index].SubItems[3].Text = file.ID;
                // Shown path format: "song.mp3 -> C:\Music\" for "C:\Music\song.mp3". ShownPath
                // turns it back into the full path.
                lv.Items[index].SubItems[4].Text = Path.GetFileName(file.Path) + " -> " + Path.GetDirectoryName(file.Path) + "\\";
            }

            tab.Controls.Add(lv);
        }

        /// <summary>
        /// Renames the selected genre. The dialog and the database get the name without the marker;
        /// the marker is put back on the tab when the genre was a default.
        /// </summary>
        private void RenameToolStripButton_Click(object sender, EventArgs e)
        {
            CreateGenrePlaylist frm = new CreateGenrePlaylist(this, tabControl1.SelectedTab.Text.Replace(" - ♫",""), true);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                DatabaseMethods.RenameGenre(tabControl1.SelectedTab.Text.Replace(" - ♫", ""), frm.NewPlaylistName);
                if (tabControl1.SelectedTab.Text.Contains(" - ♫"))
                {
                    frm.NewPlaylistName += " - ♫";
                }
                tabControl1.SelectedTab.Text = frm.NewPlaylistName;
                tabControl1.Refresh();
                if (RefreshRequired != null)
                {
                    RefreshRequired(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Deletes the selected genre from the database, clears its IDs in GenreFileIdCreator, and
        /// removes its tab.
        /// </summary>
        private void DeleteToolStripButton_Click(object sender, EventArgs e)
        {
            string genreID = tabControl1.SelectedTab.Text.Replace(" - ♫", "");

            DatabaseMethods.DeleteGenre(genreID);
            GenreFileIdCreator.RemoveGenre(genreID);

            tabControl1.TabPages.Remove(tabControl1.SelectedTab);
            tabControl1.Refresh();

            if (RefreshRequired != null)
            {
                RefreshRequired(this, new System.EventArgs());
            }

            // With no tabs left, the buttons that act on the selected tab are turned off.
            if (tabControl1.TabPages.Count == 0)
            {
                RenameToolStripButton.Enabled = false;
                DeleteToolStripButton.Enabled = false;
                setDefaultToolStripButton.Enabled = false;
            }
        }

        /// <summary>
        /// Docks the window with a fixed border, then creates tabs first for genres that have
        /// files, in library order, and then for genres with no files. Finally it builds the slot
        /// list for the selected tab.
        /// </summary>
        private void GenrePlayForm_Load(object sender, EventArgs e)
        {
            CustomControls.CustomDocking.DockControl(this, 8);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.DockOff = false;

            // Library keys are genre names; each value holds that genre's stored files.
            Dictionary<string, List<GenrePlayLibFile>> library = DatabaseMethods.GetGenreLibrary();

            List<string> defaults = DatabaseMethods.getDefaultGenres();
            if (library.Count > 0)
            {
                //generate genre library list
                foreach (KeyValuePair<string, List<GenrePlayLibFile>> row in library)
                {
                    GenerateTabPage(row.Key, defaults.Contains(row.Key));
                }
            }
            else
            {
                RenameToolStripButton.Enabled = false;
                DeleteToolStripButton.Enabled = false;
                setDefaultToolStripButton.Enabled = false;
            }
            //add non-file genres.
            List<string> genres = DatabaseMethods.GetGenres();
            // GetGenres also returns genres already in the library, so ContainsKey skips them and
            // no tab is created twice.
            foreach (string genre in genres)
            {
                if (!library.ContainsKey(genre))
                {
                    GenerateTabPage(genre, defaults.Contains(genre));
                }
            }
            // If no genre exists, the selected tab is null and DoLibControl does nothing.
            DoLibControl();
        }

        /// <summary>
        /// Loads the files of the selected tab's genre only and builds its ListView. A genre with
        /// no stored files gets an all-empty slot list.
        /// </summary>
        private void DoLibControl()
        {
            TabPage tab = tabControl1.SelectedTab;
            if (tab != null)
            {
                string genre = tab.Text.Replace(" - ♫", "");
                List<string> genres = new List<string>();
                genres.Add(genre);
                Dictionary<string, List<GenrePlayLibFile>> library = DatabaseMethods.GetGenreLibrary(genres);

                if (library.ContainsKey(genre))
                {
                    AddLibControl(ref tab, library[genre]);
                }
                else
                {
                    AddLibControl(ref tab, new List<GenrePlayLibFile>());
                }
            }
        }

        /// <summary>
        /// Undocks when the window moves while the left mouse button is held, unless CustomDocking
        /// reports the move as its own. The border then becomes sizable.
        /// </summary>
        private void GenrePlayForm_LocationChanged(object sender, EventArgs e)
        {
            if (!this.DockOff && !CustomControls.CustomDocking.AppChange)
            { //If user is moving the form detach it.
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    this.DockOff = true;
                    CustomControls.CustomDocking.UndockControl(this);
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                }
            }
        }
        
        /// <summary>
        /// Releasing the left button over the title bar docks the window again and resets it to a
        /// fixed border, so undocking lasts only for the drag.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCLBUTTONUP)
            {
                CustomControls.CustomDocking.DockControl(this, 8);
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.DockOff = false;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Marks the selected genre as a default. If four defaults already exist, TooManySelected
        /// asks which one to drop: that genre loses its flag and its tab marker, then the selected
        /// genre gains both. Cancelling leaves everything unchanged.
        /// </summary>
        private void setAsADefalutGenreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!tabControl1.SelectedTab.Text.Contains(" - ♫"))
            {
                List<string> defaults = DatabaseMethods.getDefaultGenres();
                // The selected tab has no marker in this branch, so its text is already the plain
                // genre name used below.
                if (defaults.Count == 4)
                {                    
                    TooManySelected frm = new TooManySelected("", this);
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        DatabaseMethods.SetGenreDefault(frm.RemoveDefaultGenreName, false);
                        foreach (TabPage tp in tabControl1.TabPages)
                        {
                            if (tp.Text == frm.RemoveDefaultGenreName + " - ♫")
                            {
                                tp.Text = tp.Text.Replace(" - ♫", "");
                            }
                        }
                        DatabaseMethods.SetGenreDefault(tabControl1.SelectedTab.Text, true);
                        tabControl1.SelectedTab.Text = tabControl1.SelectedTab.Text + " - ♫";
                        tabControl1.Refresh();
                    }
                }
                else
                {
                    DatabaseMethods.SetGenreDefault(tabControl1.SelectedTab.Text, true);
                    tabControl1.SelectedTab.Text = tabControl1.SelectedTab.Text + " - ♫";
                    tabControl1.Refresh();
                }
            }
            else
            {
                MessageBox.Show(tabControl1.SelectedTab.Text.Replace(" - ♫","") + " is already set as a default genre.", "Invalid Operation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fills slots from a file dialog. Manual mode applies when two or more rows are selected
        /// and all of them are empty: the dialog asks for exactly that many files and row N
        /// receives path N. Otherwise every empty slot can be filled: with slots 2 and 5 empty and
        /// one file chosen, the file goes to slot 2 and the loop stops.
        /// </summary>
        private void addFilesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool manualSelection = true;
            ListView lv = (ListView)tabControl1.SelectedTab.Controls[0];
            // A single selection, or a selection that includes a filled slot, falls back to
            // filling all empty slots.
            if (lv.SelectedItems.Count < 2)
            {
                manualSelection = false;
            }
            else
            {
                foreach (ListViewItem lvi in lv.SelectedItems)
                {
                    if (lvi.SubItems[3].Text != "----")
                    {
                        manualSelection = false;
                    }
                }
            }
            List<string> failedFiles = new List<string>();
            if (manualSelection)
            {
                CustomControls.TALVONIAOpenFileDialog openFile = new CustomControls.TALVONIAOpenFileDialog(lv.SelectedItems.Count, true);
                DialogResult dr = openFile.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    int i = 0;
                    // selectedPaths is indexed in step with the selected rows.
                    foreach (ListViewItem lvi in lv.SelectedItems)
                    {
                        if (!AddFile(lvi, openFile.selectedPaths[i]))
                        {
                            failedFiles.Add(openFile.selectedPaths[i]);
                        }
                        i++;
                    }
                    if (RefreshRequired != null)
                    {
                        RefreshRequired(this, new System.EventArgs());
                    }
                }
            }
            else
            {
                int count = 0;
                foreach (ListViewItem lvi in lv.Items)
                {
                    if (lvi.SubItems[3].Text == "----")
                    {
                        count++;
                    }
                }
                CustomControls.TALVONIAOpenFileDialog openFile = new CustomControls.TALVONIAOpenFileDialog(count, false);
                DialogResult dr = openFile.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    count = 0;
                    foreach (ListViewItem lvi in lv.Items)
                    {
                        if (lvi.SubItems[3].Text == "----")
                        {
                            // Stops once the chosen paths run out; any remaining empty slots stay
                            // empty.
                            if (count < openFile.selectedPaths.Count)
                            {
                                if (!AddFile(lvi, openFile.selectedPaths[count]))
                                {
                                    failedFiles.Add(openFile.selectedPaths[count]);
                                }
                                count++;
                            }
                            else { break; }
                        }
                    }
                    if (RefreshRequired != null)
                    {
                        RefreshRequired(this, new System.EventArgs());
                    }
                }
            }
            if (failedFiles.Count > 0)
            {
                // Builds the message with plural forms. For 3 failures "Could not add 3 file "
                // becomes "Could not add 3 files " by inserting "s" before the trailing space.
                string erroMsg = "Could not add " + failedFiles.Count.ToString() + " file ";
                if (failedFiles.Count > 1)
                {
                    erroMsg = erroMsg.Insert(erroMsg.Length - 1, "s");
                }
                erroMsg += "to this genre, ";
                if (failedFiles.Count > 1)
                {
                    erroMsg += "they are ";
                }
                else
                {
                    erroMsg += "it is ";
                }
                erroMsg += "already present and files must be unquie within a Genre.";
                string filesMsg = "";
                foreach (string filepath in failedFiles)
                {
                    filesMsg += filepath + ",\r\n";
                }
                // Removes the last comma so the list ends without a trailing separator.
                filesMsg = filesMsg.Remove(filesMsg.LastIndexOf(','), 1);
                CustomControls.EventViewer frm = new CustomControls.EventViewer("File Already Exists", erroMsg, filesMsg, this, 1, SystemIcons.Error);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Asks GenreFileIdCreator for an ID for the path within the current genre. "FE" means it
        /// was refused, and the caller reports the file as already present. On success the slot is
        /// saved and the row shows the ID and path.
        /// </summary>
        private bool AddFile(ListViewItem lvi, string path)
        {
            string id = GenreFileIdCreator.GetID(path, tabControl1.SelectedTab.Text.Replace(" - ♫", ""));
            if (id != "FE")
            {
                SaveFile(Convert.ToInt16(lvi.SubItems[1].Text), lvi.SubItems[2].Text, id, path);
                lvi.SubItems[3].Text = id;
                lvi.SubItems[4].Text = Path.GetFileName(path) + " -> " + Path.GetDirectoryName(path) + "\\";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves one slot for the selected genre, using the slot and lock values taken from the
        /// row's text.
        /// </summary>
        private void SaveFile(short _slot, string _lock, string _id, string _path)
        {
            string genre = tabControl1.SelectedTab.Text.Replace(" - ♫", "");
            DatabaseMethods.SaveFile(_slot, _lock, _id, _path,genre);
        }

        /// <summary>
        /// Clears the selected slots. With several rows selected, empty ones are skipped.
        /// RefreshRequired is raised even when nothing was removed.
        /// </summary>
        private void deleteFilesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ListView lv = (ListView)tabControl1.SelectedTab.Controls[0];
            if (lv.SelectedItems.Count == 1)
            {

                if (lv.SelectedItems[0].SubItems[3].Text != "")
                {
                    DeleteFile(lv.SelectedItems[0]);
                }
            }
            else
            {
                foreach (ListViewItem lvi in lv.SelectedItems)
                {
                    if (lvi.SubItems[3].Text != "----")
                    {
                        DeleteFile(lvi);
                    }
                }
            }
            if (RefreshRequired != null)
            {
                RefreshRequired(this, null);
            }
        }

        /// <summary>
        /// Deletes the stored file by its ID, drops the ID from the genre in GenreFileIdCreator,
        /// and resets the row to the empty-slot text.
        /// </summary>
        private void DeleteFile(ListViewItem lvi)
        {
            DatabaseMethods.DeleteFile(lvi.SubItems[3].Text);
            GenreFileIdCreator.RemoveID(lvi.SubItems[3].Text, tabControl1.SelectedTab.Text.Replace(" - ♫", ""));
            lvi.SubItems[2].Text = "No";
            lvi.SubItems[3].Text = "----";
            lvi.SubItems[4].Text = "----";
        }

        private void toggleLockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView selectedList = (ListView)tabControl1.SelectedTab.Controls[0];
            if (selectedList.SelectedItems.Count == 1)
            {
                SetLock(selectedList.SelectedItems[0]);
            }
            else
            {
                foreach (ListViewItem lvi in selectedList.SelectedItems)
                {
                    if (lvi.SubItems[3].Text != "----")
                    {
                        SetLock(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// Flips the lock between "Yes" and "No" on the row, then stores the new value for the
        /// row's ID.
        /// </summary>
        private void SetLock(ListViewItem lvi)
        {
            string changeTo = "Yes";
            if (lvi.SubItems[2].Text == "Yes")
            {
                changeTo = "No";
            }
            lvi.SubItems[2].Text = changeTo;
            DatabaseMethods.SetLock(changeTo, lvi.SubItems[3].Text);
        }

        /// <summary>
        /// Opens the first selected row's file with the shell's default handler; the context menu
        /// enables this item only when that file exists.
        /// </summary>
        private void playToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ListView lv = (ListView)tabControl1.SelectedTab.Controls[0];
            Process.Start(ShownPath(lv.SelectedItems[0].SubItems[4].Text));
        }

        // Column 4 shows a file as "name -> directory\"; this gives back the file's path.
        private static string ShownPath(string shown)
        {
            string[] parts = shown.Split(new string[] { " -> " }, StringSplitOptions.None);
            return Path.Combine(parts[1].Remove(parts[1].Length - 1), parts[0]);
        }

        /// <summary>
        /// On a right-click, selects the tab under the cursor so the tab menu acts on that genre
        /// and not on the one selected before.
        /// </summary>
        private void tabControl1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                for (int i = 0; i < this.tabControl1.TabCount; i++)
                {
                    if (this.tabControl1.GetTabRect(i).Contains(e.Location))
                    {
                        this.tabControl1.SelectTab(i);
                    }
                }
            }
        }

        private void GenreLibraryContext_Opening(object sender, CancelEventArgs e)
        {
            ListView lv = (ListView)tabControl1.SelectedTab.Controls[0];
            // Lock, delete and play are offered for a single row only when it holds a file. Play
            // also requires the file shown in column 4 to exist.
            if (lv.SelectedItems.Count == 1 && lv.SelectedItems[0].SubItems[3].Text != "----")
            {
                toggleLockToolStripMenuItem.Enabled = true;
                deleteFilesToolStripMenuItem1.Enabled = true;

                if (lv.SelectedItems[0].SubItems[4].Text != "----" && File.Exists(ShownPath(lv.SelectedItems[0].SubItems[4].Text)))
                {
                    playToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    playToolStripMenuItem1.Enabled = false;
                }
            }
            else if (lv.SelectedItems.Count > 1)
            {
                // Lock and delete are enabled if at least one selected row holds a file.
                bool temp = false;
                foreach(ListViewItem lvi in lv.SelectedItems)
                {
                    if (lvi.SubItems[3].Text != "----")
                    {
                        temp = true;
                        break;
                    }
                }
                toggleLockToolStripMenuItem.Enabled = temp;
                deleteFilesToolStripMenuItem1.Enabled = temp;
            }
            else
            {
                toggleLockToolStripMenuItem.Enabled = false;
                playToolStripMenuItem1.Enabled = false;
                deleteFilesToolStripMenuItem1.Enabled = false;
            }
        }

        /// <summary>
        /// Only the selected tab holds a ListView. Switching tabs clears every page and rebuilds
        /// the list for the new one from the database, so what a list shows always matches the
        /// stored data.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.TabCount > 0)
            {
                foreach (TabPage page in tabControl1.TabPages)
                {
                    if (page.Controls.Count > 0)
                    {
                        page.Controls.Clear();
                    }
                }
                DoLibControl();
            }
        }
    }
}
