/*
 * Shows the trigger library as a ListView of fixed slots, two H rows followed by W rows, and lets
 * the user fill, empty, replace and flag them through a context menu or by dropping files. Reset
 * copies Global.TriggerLibrary into the rows and WriteLibrary copies them back by index, while
 * setDataBaseItems and retrieveChanges compare the rows with a separate database snapshot kept in
 * dbItems. Every file that enters a slot goes through addItems and makeListViewItem, which pick
 * the slot; rejected paths collect in four error lists until checkForErrors reports and empties
 * them. Edits set dirty and user_changed, which Dirty reads and can clear. The control can also be
 * widened by dragging with the mouse, or by an animation on a background thread that sets its
 * width through the width property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security;
using taglib = TagLib;
using System.Diagnostics;
using System.Threading;
using BrinoFen;

namespace PlayScheduleTab
{
    public partial class rtUserControl : UserControl
    {
        /// <summary>
        /// Gates dragDrop; it stays false until enableUserControls(true) sets it.
        /// </summary>
        private bool enableDragDrop;
        /// <summary>
        /// Either "asc" or "dec"; sortColumns flips it, and makeListViewItem reads it to decide
        /// which physical rows hold H1 and the lowest W slots.
        /// </summary>
        private string sorting = "asc";
        /// <summary>
        /// Built once in the constructor and reused for every Select All By Criteria, so its last
        /// entries remain between uses.
        /// </summary>
        private CriteriaDialog criteriaDialog;
        /// <summary>
        /// Database snapshot of rows, set by setDataBaseItems and replaced by retrieveChanges with
        /// the merged result.
        /// </summary>
        private ListViewItem[] dbItems;
        /// <summary>
        /// Created in rtLibrary_Load, so the menu handlers that show it need the Load event to have
        /// run first.
        /// </summary>
        private OpenFileDialog fileDia;
        /// <summary>
        /// Paths rejected because a row already holds the same file name; filled by
        /// makeListViewItem and drained by checkForErrors.
        /// </summary>
        private List<string> duplicates = new List<string>();
        /// <summary>
        /// Paths rejected because both H rows were occupied.
        /// </summary>
        private List<string> noHSlots = new List<string>();
        /// <summary>
        /// Paths rejected because no W row was empty.
        /// </summary>
        private List<string> noWSlots = new List<string>();
        /// <summary>
        /// Paths rejected by addItems for not having an .mp3 extension.
        /// </summary>
        private List<string> badPaths = new List<string>();
        Point mouse;
        /// <summary>
        /// Screen X of the cursor at the last drag step; mouseMove grows the width by how far the
        /// cursor has moved left of it.
        /// </summary>
        private int posX;
        /// <summary>
        /// True between a left-button press and its release on the control.
        /// </summary>
        private bool drag;
        /// <summary>
        /// Set by every editing handler and by addItems; read and optionally cleared through Dirty.
        /// </summary>
        private bool dirty = false;

        public bool rt_enable = false;
        /// <summary>
        /// Also set by edits but public; Dirty(true) and Reset clear it together with dirty.
        /// </summary>
        public bool user_changed = false;
        int theChannel = 0;

        public rtUserControl()
        {
            // Designer controls are created first so the rest of the constructor and the handlers
            // can reach them.
            InitializeComponent();
            criteriaDialog = new CriteriaDialog();

            this.MouseEnter +=new EventHandler(mouseEnter);
            this.MouseDown +=new MouseEventHandler(mouseDown);
            this.MouseMove +=new MouseEventHandler(mouseMove);
            this.MouseUp += new MouseEventHandler(mouseUp);
            this.MouseLeave += new EventHandler(mouseLeave);
        }

        /// <summary>
        /// Returns the dirty flag as it was before the call; passing true also clears dirty and
        /// user_changed, so a caller can read and acknowledge changes in one step.
        /// </summary>
        public bool Dirty(bool reset)
        {
            bool retVal = dirty;
            if (reset) { dirty = false;}
            if (reset) { user_changed = false; }
            return retVal;
        }

        /// <summary>
        /// Sets rt_enable and enables or disables the editing and selection menu items together;
        /// Play is left as it is, and unlike enableUserControls this does not touch drag-and-drop
        /// or text colours.
        /// </summary>
        public void EnableState(bool enable)
        {
            rt_enable = enable;
            addFilesToolStripMenuItem.Enabled = enable;
            addFilesToSlotsToolStripMenuItem.Enabled = enable;
            deleteFilesToolStripMenuItem.Enabled = enable;
            toggleForceReloadToolStripMenuItem.Enabled = enable;
            selectAllToolStripMenuItem.Enabled = enable;
            selectAllByCriteriaToolStripMenuItem.Enabled = enable;
            replaceFilesToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the rows from Global.TriggerLibrary only for channel 0; for any other channel
        /// it just records the channel and leaves the list untouched.
        /// </summary>
        public void Reset(TALVONIAStudioGlobal Global, int channel)
        {
            theChannel = channel;
            if (channel == 0)
            {
                // Clearing first means the list ends with exactly TRIGGER_FILES rows, one per
                // library entry in the same order, which WriteLibrary relies on when it writes
                // back by row index.
                RTLibraryControl.Items.Clear();
                dirty = false;
                user_changed = false;

                for (int i = 0; i < TALVONIAStudioGlobal.TRIGGER_FILES; i++)
                {
                    ListViewItem tempItem;
                    string force = "No";
                    if (Global.TriggerLibrary[i].ForceReload == true)
                    {
                        force = "Yes";
                    }
                    // Columns are filename, ID, full path, slot, force and size in that order, and
                    // every other method addresses them by these SubItems indexes. Entries 0 and 1
                    // become H1 and H2; from entry 2 the label is W plus i - 1, so entry 2 is W1
                    // and entry 5 is W4.
                    if (i == 0 || i == 1)
                    {
                        tempItem = new ListViewItem(new string[] { Global.TriggerLibrary[i].FileName,
                            Global.TriggerLibrary[i].FileID, Global.TriggerLibrary[i].FilePath, "H" + (i + 1).ToString(),
                            force, Global.TriggerLibrary[i].FileSize.ToString() });
                    }
                    else
                    {
                        tempItem = new ListViewItem(new string[] { Global.TriggerLibrary[i].FileName,
                            Global.TriggerLibrary[i].FileID, Global.TriggerLibrary[i].FilePath, "W" + (i-1).ToString(),
                            force,Global.TriggerLibrary[i].FileSize.ToString()});
                    }
                    // Even rows are white and odd rows light blue; the editing code copies
                    // BackColor onto replacement rows to keep this striping.
                    if (i % 2 == 0)
                    {
                        tempItem.BackColor = Color.White;
                    }
                    else
                    {
                        tempItem.BackColor = Color.LightBlue;
                    }
                    RTLibraryControl.Items.Add(tempItem);
                }
            }
        }

        private void rtLibrary_Load(object sender, EventArgs e)
        {
            // The shared dialog follows shortcuts to their targets and lists only MP3 files.
            fileDia = new OpenFileDialog();
            fileDia.DereferenceLinks = true;
            fileDia.Filter = "MP3 Files|*.mp3";
        }

        /// <summary>
        /// Setting the width from a non-UI thread is marshalled with Invoke, which waits until the
        /// UI thread has applied it, so openAni sees each step before its next check.
        /// </summary>
        public int width
        {
            get
            {
                return this.Width;
            }
            set
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        this.Width = value;
                    }));
                }
                else
                {
                    this.Width = value;
                }
            }
        }

        /// <summary>
        /// Shows or hides the control or its contents by name; every case acts only when
        /// InvokeRequired is true, so a call made on the UI thread does nothing. Unknown names are
        /// ignored.
        /// </summary>
        private void hideShow(string type)
        {
            switch (type)
            {
                case "hide":
                    if (this.InvokeRequired == true)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            this.Hide();
                        }));
                    }
                    break;
                case "show":
                    if (this.InvokeRequired == true)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            this.Show();
                        }));
                    }
                    break;
                case "hideCon":
                    if (this.InvokeRequired == true)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            RTLibraryControl.Hide();
                            label1.Hide();
                        }));
                    }
                    break;
                case "showCon":
                    if (this.InvokeRequired == true)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            RTLibraryControl.Show();
                            label1.Show();
                        }));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the background thread started by aniOpen: collapses the control, hides its
        /// contents, widens it in 5-pixel steps up to 624, then shows the contents again.
        /// </summary>
        private void openAni()
        {
            width = 0;
            hideShow("show");
            hideShow("hideCon");
            // The loop stops early if a step leaves the width unchanged, for example when a
            // MaximumSize set by mouseDown caps it below 624, which would otherwise keep the loop
            // running forever.
            while(this.Width < 624)
            {
                int before = this.Width;
                width += 5;
                if (this.Width == before) break;
            }
            hideShow("showCon");
            Thread.CurrentThread.Abort();
        }

        
        #region Events for Dragging Window 
        /// <summary>
        /// The whole control acts as a resize handle, so entering it switches to the horizontal
        /// resize cursor.
        /// </summary>
        private void mouseEnter(object sender, EventArgs e)
        {
            if (this.Cursor != Cursors.SizeWE)
            {
                this.Cursor = Cursors.SizeWE;
            }
        }

        private void mouseLeave(object sender, EventArgs e)
        {
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starting a drag records the cursor's screen X and clamps the width between the label
        /// width plus 5 and the parent's width; a height limit of 0 leaves the height
        /// unconstrained.
        /// </summary>
        private void mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                drag = true;
                posX = Cursor.Position.X;
                this.MaximumSize = new System.Drawing.Size(this.Parent.Width, 0);
                this.MinimumSize = new System.Drawing.Size((label1.Width+5), 0);
            }
        }

        private void mouseMove(object sender, MouseEventArgs e)
        {
            if (drag)
            {
                // Moving left widens the control: from a posX of 500 to a cursor at 480, the width
                // grows by 20. posX is then updated so each move applies only the new offset.
                this.Width = this.Width + (posX - Cursor.Position.X);
                posX = Cursor.Position.X;
                // Redraws the parent so it follows the new width while the drag is in progress.
                this.Parent.Refresh();
            }
        }

        private void mouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (drag)
                {
                    drag = false;
                }
            }
        }
        #endregion
        #region RT Library Current Items




        /// <summary>
        /// Overlays each database row onto the row with the same slot label, found by exact text
        /// search across all columns, and keeps the array in dbItems for retrieveChanges. A null or
        /// empty array leaves the rows as they are but still replaces dbItems.
        /// </summary>
        public void setDataBaseItems(ListViewItem[] items)
        {
            #region Compare RT library with database library and update them with database items
            dbItems = items;
            if (dbItems != null && dbItems.Count() != 0)
            {
                foreach (ListViewItem temp in dbItems)
                {
                    //Find index of item in rtlibrary in which matches it
                    int index = RTLibraryControl.FindItemWithText(temp.SubItems[3].Text, true, 0, false).Index;
                    // The clone takes the striping colour of the row it replaces, and cloning
                    // keeps the database array's own items out of this ListView.
                    temp.BackColor = RTLibraryControl.Items[index].BackColor;
                    RTLibraryControl.Items[index] = (ListViewItem)temp.Clone();
                }
            }
            #endregion
        }

        /// <summary>
        /// Compares every filled row with dbItems by slot label and returns the rows that are new
        /// or differ in any of the six columns. dbItems is then replaced with the merged result, so
        /// a second call straight after returns nothing unless rows changed in between. dbItems
        /// must have been set first.
        /// </summary>
        public ListViewItem[] retrieveChanges()
        {
            #region Retrive any User Changes to the RT Playscedule
            List<ListViewItem> curItems = new List<ListViewItem>();
            // A hidden ListView is used only for its FindItemWithText search over the snapshot,
            // and it is disposed before returning.
            ListView temp = new ListView();
            // Rows whose force column is "----" are empty slots and are skipped in the loop below,
            // so an emptied slot is neither returned nor merged.
            temp.Items.AddRange(dbItems);

            //Compare Items now to database items. Return any changes
            foreach (ListViewItem item in RTLibraryControl.Items)
            {
                //go through each and see if no longer empty and find matching item int database library
                if (item.SubItems[4].Text != "----")
                {
                    ListViewItem t = temp.FindItemWithText(item.SubItems[3].Text, true, 0, false);
                    //check to see of any differences and update the return item if needed
                    if (t != null)
                    {
                        if (item.SubItems[0].Text != t.SubItems[0].Text ||
                            item.SubItems[1].Text != t.SubItems[1].Text ||
                            item.SubItems[2].Text != t.SubItems[2].Text ||
                            item.SubItems[3].Text != t.SubItems[3].Text ||
                            item.SubItems[4].Text != t.SubItems[4].Text ||
                            item.SubItems[5].Text != t.SubItems[5].Text) 
                                {
                                    // The snapshot takes a clone, while the returned list holds
                                    // the live row itself.
                                    temp.Items[t.Index] = (ListViewItem)item.Clone();
                                    curItems.Add(item);
                                }
                    }
                    //If not found add it to the return list
                    else
                    {
                        temp.Items.Add((ListViewItem)item.Clone());
                        curItems.Add(item);
                    }
                }
            }

            // The merged snapshot becomes the new dbItems, including rows added for slots the
            // database lacked.
            ListViewItem[] update = new ListViewItem[temp.Items.Count];
            temp.Items.CopyTo(update, 0);
            dbItems = update;
            temp.Dispose();

            return curItems.ToArray();
            #endregion
        }
        #endregion

        /// <summary>
        /// Like EnableState, but it also gates drag-and-drop and greys out or restores the text of
        /// every row; it does not change rt_enable or the Play item.
        /// </summary>
        public void enableUserControls(bool value)
        {
            addFilesToolStripMenuItem.Enabled = value;
            addFilesToSlotsToolStripMenuItem.Enabled = value;
            deleteFilesToolStripMenuItem.Enabled = value;
            replaceFilesToolStripMenuItem.Enabled = value;
            toggleForceReloadToolStripMenuItem.Enabled = value;
            selectAllToolStripMenuItem.Enabled = value;
            selectAllByCriteriaToolStripMenuItem.Enabled = value;
            enableDragDrop = value;
            if (value == true)
            {
                foreach (ListViewItem item in RTLibraryControl.Items)
                {
                    item.ForeColor = SystemColors.WindowText;
                }
            }
            else
            {
                foreach (ListViewItem item in RTLibraryControl.Items)
                {
                    item.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// true animates the control open on a background thread; false collapses it to zero width
        /// and hides it right away.
        /// </summary>
        public void aniOpen(bool type)
        {
            if (type == true)
            {
                Thread temp = new Thread(openAni);
                // A background thread does not keep the process alive if the application exits
                // during the animation.
                temp.IsBackground = true;
                temp.Start();
            }
            else
            {
                width = 0;
                this.Hide();
            }
        }

        #region Context Menu Properties
        /// <summary>
        /// Empties each selected row to "----" placeholders but keeps its slot label and colour, so
        /// the row stays in place and can still be found by slot.
        /// </summary>
        private void deleteFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dirty = true;
            ListView.SelectedIndexCollection curIndices = RTLibraryControl.SelectedIndices;

            foreach (int item in curIndices)
            {
                ListViewItem temp = new ListViewItem(new string[] { "----", "----", "----", 
                    RTLibraryControl.Items[item].SubItems[3].Text, "----", "----" });
                temp.BackColor = RTLibraryControl.Items[item].BackColor;
                RTLibraryControl.Items[item] = temp;
            }
            user_changed = true;
        }

        /// <summary>
        /// Flips Yes and No in the force column of the selected rows; empty rows showing "----" are
        /// left alone, so WriteLibrary still reads them as no reload.
        /// </summary>
        private void toggleForceReloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dirty = true;
            ListView.SelectedIndexCollection curIndices = RTLibraryControl.SelectedIndices;

            foreach (int item in curIndices)
            {
                if (RTLibraryControl.Items[item].SubItems[4].Text != "----")
                {
                    if (RTLibraryControl.Items[item].SubItems[4].Text == "No")
                    {
                        RTLibraryControl.Items[item].SubItems[4].Text = "Yes";
                    }
                    else
                    {
                        RTLibraryControl.Items[item].SubItems[4].Text = "No";
                    }
                }
            }
            user_changed = true;
        }

        /// <summary>
        /// Selection follows returnMajority: when mostly H rows are selected, or on a tie including
        /// no selection, only the first two rows end up selected; otherwise every row from index 2
        /// on is added to the current selection without clearing it.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string majority = returnMajority();
            if (majority == "H")
            {
                RTLibraryControl.SelectedItems.Clear();
                RTLibraryControl.Items[0].Selected = true;
                RTLibraryControl.Items[1].Selected = true;
            }
            else
            {
                // Rows 2 onward are the W slots.
                for (int i = 2; i < RTLibraryControl.Items.Count; i++)
                {
                    RTLibraryControl.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Does nothing unless most selected rows are W. On OK it replaces the selection either
        /// with W rows whose filename contains the song text, where empty text matches every row,
        /// or with W rows whose slot column equals the genre text; an empty genre leaves nothing
        /// selected.
        /// </summary>
        private void selectAllByCriteriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string majority = returnMajority();
            if (majority == "W")
            {
                DialogResult results = criteriaDialog.ShowDialog(this);

                if (results == DialogResult.OK)
                {
                    RTLibraryControl.SelectedItems.Clear();
                    if (criteriaDialog.songButton.Checked == true)
                    {
                        string songs = criteriaDialog.songTextbox.Text;
                        foreach (ListViewItem item in RTLibraryControl.Items)
                        {
                            if (item.Index != 0 && item.Index != 1)
                            {
                                if (item.Text.Contains(songs))
                                    item.Selected = true;
                            }
                        }
                    }
                    else
                    {
                        string genre = criteriaDialog.genreCombobox.Text;
                        if (genre == null || genre.Length == 0) return;
                        foreach (ListViewItem item in RTLibraryControl.Items)
                        {
                            if (item.Index != 0 && item.Index != 1)
                            {
                                if (item.SubItems[3].Text.Equals(genre))
                                    item.Selected = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens only the first selected row whose path exists on disk, through Process.Start with
        /// the path as the file name, and then stops; rows whose files are missing are passed over.
        /// </summary>
        private void playToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in RTLibraryControl.SelectedItems)
            {
                string path = item.SubItems[2].Text;
                Process tempProcess = new Process();
                if (File.Exists(path))
                {
                    tempProcess.StartInfo.FileName = path;
                    tempProcess.Start();
                    break;
                }
            }
        }

        /// <summary>
        /// Fills selected empty slots with chosen files, one file per selected row in selection
        /// order. The dialog allows several files only when more than one row is selected, and
        /// nothing is added unless the file count equals the selected-row count.
        /// </summary>
        private void addFilesToSlotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection curIndices = RTLibraryControl.SelectedIndices;

            dirty = true;
            string majority = returnMajority();
            if (curIndices.Count > 1)
            {
                fileDia.Multiselect = true;
            }
            else
            {
                fileDia.Multiselect = false;
            }
            DialogResult results = fileDia.ShowDialog();
            switch (results)
            {
                case DialogResult.Cancel:
                    break;
                default:
                    if (curIndices.Count == fileDia.FileNames.Count())
                    {
                        int inc = 0;
                        foreach (int item in curIndices)
                        {
                            // A non-empty selected row brings up a message and uses up no file.
                            if (RTLibraryControl.Items[item].SubItems[4].Text == "----")
                            {
                                // Only rows in the majority group take a file; with two H rows and
                                // one W row selected, the W row is skipped and inc does not
                                // advance for it.
                                if (RTLibraryControl.Items[item].SubItems[3].Text.Remove(1) == majority)
                                {
                                    ListViewItem temp = RTLibraryControl.Items[item];
                                    // The row is blanked before the call so that
                                    // makeListViewItem's duplicate and free-slot checks see it as
                                    // free; the old row is kept in temp so it can be restored if
                                    // no item comes back.
                                    RTLibraryControl.Items[item] = new ListViewItem(new string[] {"----", "----", "----", RTLibraryControl.Items[item].SubItems[3].Text,"----","----" });
                                    // With autoAdd false, addItems returns the new row instead of
                                    // placing it, which leaves placement and error reporting to
                                    // this method.
                                    ListViewItem newItem = addItems(new String[] { fileDia.FileNames[inc] }, item, false);
                                    if (newItem != null)
                                    {
                                        newItem.BackColor = temp.BackColor;
                                        RTLibraryControl.Items[item] = newItem;
                                    }
                                    else
                                    {
                                        RTLibraryControl.Items[item] = temp;
                                    }
                                    inc++;
                                }
                            }
                            else
                            {
                                MessageBox.Show("You must only select empty slots for this functionality.");
                            }
                        }
                        // Reports and clears whatever makeListViewItem rejected during the loop.
                        checkForErrors();
                    }
                    else
                    {
                        MessageBox.Show("You have not selected the same amount of file that you want to replace.");
                    }
                    break;
            }
            user_changed = true;
        }

        /// <summary>
        /// Copies each row back into Global.TriggerLibrary, only for channel 0: row i is written to
        /// entry i with FileNumber i, so the row order must match the library order, as it does
        /// after Reset.
        /// </summary>
        public void WriteLibrary(ref TALVONIAStudioGlobal Global, int channel)
        {
            if (channel == 0)
            {
                for (int i = 0; i < RTLibraryControl.Items.Count; i++)
                {
                    Global.TriggerLibrary[i].FileNumber = (Int16)i;
                    Global.TriggerLibrary[i].FileName = RTLibraryControl.Items[i].SubItems[0].Text;
                    Global.TriggerLibrary[i].FileID = RTLibraryControl.Items[i].SubItems[1].Text;
                    Global.TriggerLibrary[i].FilePath = RTLibraryControl.Items[i].SubItems[2].Text;
                    // Force reload is true only for text containing Yes, so both "No" and "----"
                    // give false.
                    if (RTLibraryControl.Items[i].SubItems[4].Text.Contains("Yes"))
                    {
                        Global.TriggerLibrary[i].ForceReload = true;
                    }
                    else
                    {
                        Global.TriggerLibrary[i].ForceReload = false;
                    }
                    // Any hyphen, such as the "----" of an empty slot, gives a size of 0; other
                    // text is parsed as Int64, so "12345" becomes 12345, and text that fails to
                    // parse also gives 0.
                    if (RTLibraryControl.Items[i].SubItems[5].Text.Contains("-"))
                    {
                        Global.TriggerLibrary[i].FileSize = 0;
                    }
                    else
                    {
                        try
                        {
                            Global.TriggerLibrary[i].FileSize = Convert.ToInt64(RTLibraryControl.Items[i].SubItems[5].Text);
                        }
                        catch (Exception)
                        {
                            Global.TriggerLibrary[i].FileSize = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the chosen files, each to the first free slot of one type. The first selected row
        /// decides the type, H for rows 0 and 1 and W otherwise; with no selection, index 2 makes
        /// it W.
        /// </summary>
        private void addFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileDia.Multiselect = true;
            dirty = true;
            DialogResult results = fileDia.ShowDialog();
            if (results == DialogResult.Cancel) return;

            int index = 2;
            if (RTLibraryControl.SelectedItems.Count == 0)
                index = 2;
            else
            {
                index = RTLibraryControl.SelectedItems[0].Index;
            }
            // addItems places the rows itself and reports any rejected files.
            addItems(fileDia.FileNames, index, true);
            user_changed = true;
        }

        /// <summary>
        /// Same flow as Add Files to Slots, but occupied rows in the majority group are overwritten
        /// too; rows of the other group are skipped and use up no file.
        /// </summary>
        private void replaceFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection curIndices = RTLibraryControl.SelectedIndices;

            dirty = true;
            string majority = returnMajority();
            if (curIndices.Count > 1)
            {
                fileDia.Multiselect = true;
            }
            else
            {
                fileDia.Multiselect = false;
            }
            DialogResult results = fileDia.ShowDialog();
            switch (results)
            {
                case DialogResult.Cancel:
                    break;
                default:
                    if (curIndices.Count == fileDia.FileNames.Count())
                    {
                        int inc = 0;
                        foreach (int item in curIndices)
                        {
                            if (RTLibraryControl.Items[item].SubItems[3].Text.Remove(1) == majority)
                            {
                                ListViewItem temp = RTLibraryControl.Items[item];
                                // Blanking the row first means that choosing the same file again
                                // for this row is not rejected as a duplicate, and its slot counts
                                // as free.
                                RTLibraryControl.Items[item] = new ListViewItem(new string[] { "----", "----", "----", RTLibraryControl.Items[item].SubItems[3].Text, "----", "----"});
                                ListViewItem newItem = addItems(new String[] { fileDia.FileNames[inc] }, item, false);
                                if (newItem != null)
                                {
                                    newItem.BackColor = temp.BackColor;
                                    RTLibraryControl.Items[item] = newItem;
                                }
                                else
                                {
                                    RTLibraryControl.Items[item] = temp;
                                }
                                inc++;
                            }
                        }
                        checkForErrors();
                        
                    }
                    else
                    {
                        MessageBox.Show("You have not selected the same amount of file that you want to replace.");
                    }
                    break;
            }
            user_changed = true;
        }

        /// <summary>
        /// Only a click on the Slot column, index 3, reverses the order.
        /// </summary>
        private void rtColumnClicked(object sender, ColumnClickEventArgs e)
        {
            if(e.Column == 3)
            {
                sortColumns("Main");
            }
        }

        /// <summary>
        /// Reverses the row order: H1 and H2 swap and the rows from index 2 on are reversed, so
        /// with 130 rows, row 2 and row 129 trade places. The 130-row buffer matches the count the
        /// W-slot search in makeListViewItem walks. Both branches produce the same arrangement and
        /// differ only in the sorting value they store.
        /// </summary>
        private void sortColumns(string type)
        {
            ListViewItem[] sorted = new ListViewItem[130];
            ListViewItem[] temp = new ListViewItem[2];
            ListViewItem[] items = new ListViewItem[128];

            // Row 0 showing H1 means the list is in ascending order, so it is turned to
            // descending.
            if (RTLibraryControl.Items[0].SubItems[3].Text == "H1")
            {
                for (int i = 0; i < RTLibraryControl.Items.Count; i++)
                {
                    if (i == 0 || i == 1)
                    {
                        if (i == 1)
                        {
                            sorted[i] = (ListViewItem)RTLibraryControl.Items[0];
                        }
                        else
                        {
                            sorted[i] = (ListViewItem)RTLibraryControl.Items[1];
                        }
                    }
                    else
                    {
                        // sorted[2] takes the last row, and sorted[Count - 1] takes row 2.
                        sorted[i] = (ListViewItem)RTLibraryControl.Items[RTLibraryControl.Items.Count - 1 - (i - 2)];
                    }
                }
                sorting = "dec";
            }
            else
            {
                for (int i = 0; i < RTLibraryControl.Items.Count; i++)
                {
                    if (i == 0 || i == 1)
                    {
                        if (i == 1)
                        {
                            sorted[i] = (ListViewItem)RTLibraryControl.Items[0];
                        }
                        else
                        {
                            sorted[i] = (ListViewItem)RTLibraryControl.Items[1];
                        }
                    }
                    else
                    {
                        // The same reversal written from the source side: row i lands at position
                        // Count + 1 - i.
                        sorted[RTLibraryControl.Items.Count - 1 - (i - 2)] = RTLibraryControl.Items[i];
                    }
                }
                sorting = "asc";
            }

            // Clearing before AddRange removes the rows from this ListView so they can be added
            // back in the new order.
            RTLibraryControl.Items.Clear();
            RTLibraryControl.Items.AddRange(sorted);
        }

        private void rtClicked(object sender, EventArgs e)
        {
            mouse = RTLibraryControl.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
        }

        /// <summary>
        /// Only file drops are accepted, as a copy; for any other data the effect stays at none.
        /// </summary>
        private void dragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Adds dropped files the same way as Add Files, with the row under the drop point deciding
        /// H or W; drops outside any row, or while drag-and-drop is disabled, are ignored.
        /// </summary>
        private void dragDrop(object sender, DragEventArgs e)
        {
            if (enableDragDrop == true)
            {
                // e.X and e.Y are screen coordinates, so they are converted to client coordinates
                // before the hit test.
                Point pt = RTLibraryControl.PointToClient(new Point(e.X, e.Y));
                ListViewItem target = RTLibraryControl.GetItemAt(pt.X, pt.Y);
                if (target == null) return;
                int index = target.Index;
                string[] file = (string[])e.Data.GetData(DataFormats.FileDrop);
                addItems(file, index, true);
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// Central route for adding files. With autoAdd true, it checks each path for an .mp3
        /// extension, builds a row with makeListViewItem, writes it over the row with the matching
        /// slot label, reports errors and returns null. With autoAdd false, it builds a row for
        /// dirs[0] only, without the extension check or the error report, and returns it, possibly
        /// null, for the caller to place.
        /// </summary>
        private ListViewItem addItems(string[] dirs, int itemIndex, bool autoAdd)
        {
            //Ensure that the library is up to date
            TALVONIAStudioGlobal.TALVONIAStudioLibrary[] currentLibrary = new TALVONIAStudioGlobal.TALVONIAStudioLibrary[RTLibraryControl.Items.Count];
            int inc = 0;
            foreach (ListViewItem item in RTLibraryControl.Items)
            {
                if (item.SubItems[1].Text != "----" && item.SubItems[1].Text != "")
                {
                    currentLibrary[inc].FileID = item.SubItems[1].Text;
                    currentLibrary[inc].FilePath = item.SubItems[2].Text;
                    inc++;
                }
            }

            string type = string.Empty;

            dirty = true;

            // itemIndex only chooses the slot type; the actual slot comes from the search in
            // makeListViewItem.
            if (itemIndex == 0 || itemIndex == 1)
            {
                type = "H";
            }
            else
            {
                type = "W";
            }

            // The result of the helper's GetShortFileName becomes the ID column of each new row.
            FilenameHelp fnHelp = new FilenameHelp(null, RTLibraryControl.Items);
            if (autoAdd)
            {
                foreach (string path in dirs)
                {
                    string checkExt = System.IO.Path.GetExtension(path);
                    // The comparison ignores case, so .MP3 passes; other files are collected in
                    // badPaths and reported together after the loop.
                    if (!string.Equals(checkExt, ".mp3", StringComparison.OrdinalIgnoreCase))
                    {
                        badPaths.Add(path);
                        continue;
                    }

                    string name = fnHelp.GetShortFileName(path);

                    ListViewItem newItem = makeListViewItem(path, type, name);

                    if (newItem != null)
                    {
                        // The new row is written over the existing row with the same slot label
                        // and takes that row's colour.
                        int index = RTLibraryControl.FindItemWithText(newItem.SubItems[3].Text, true, 0, false).Index;
                        newItem.BackColor = RTLibraryControl.Items[index].BackColor;
                        RTLibraryControl.Items[index] = newItem;
                    }

                }
                checkForErrors();
            }
            else
            {
                // Only the first path is used in this mode.
                string newName = fnHelp.GetShortFileName(dirs[0]);

                ListViewItem temp = new ListViewItem();
                temp = makeListViewItem(dirs[0], type, newName);
                user_changed = true;
                return temp;
            }
            user_changed = true;
            return null;

        }

        /// <summary>
        /// Shows one message for each non-empty error list, in the order bad extensions,
        /// duplicates, missing H slots and missing W slots, and empties each list so the messages
        /// do not repeat on the next add.
        /// </summary>
        private void checkForErrors()
        {
            if (badPaths.Count >= 1)
            {
                MessageBox.Show("Not all files are mp3 files.  Please select files again.");
                badPaths.Clear();
            }
            if (duplicates.Count >= 1)
            {
                errorMessage(duplicates, "Duplicate Files Not Added", "D");
                duplicates.Clear();
            }
            if (noHSlots.Count >= 1)
            {
                errorMessage(noHSlots, "Not Enough Hard Wired Slots(H Slots) Available", null);
                noHSlots.Clear();
            }
            if (noWSlots.Count >= 1)
            {
                errorMessage(noWSlots, "Not Enough Wireless Slots(W Slots) Available", null);
                noWSlots.Clear();
            }
        }

        /// <summary>
        /// Builds one message listing the files; with a non-null type, each line also gives a name
        /// from the filename helper and the slot of the row that currently holds that file name, or
        /// nothing if there is none. It clears duplicates whichever list it was given.
        /// </summary>
        private void errorMessage(List<string> items, string title, string type)
        {
            FilenameHelp fnHelp = new FilenameHelp(null, RTLibraryControl.Items);
            string message = "The following files were not added to the libarary. \r\n";
            foreach (string File in items)
            {
                if (type != null)
                {
                    //Error      New Name   Current FileID       Slot#
                    string name = fnHelp.GetShortFileName(File);
                    // The occupying row is found by the bare file name, which is what the filename
                    // column holds.
                    ListViewItem existing = RTLibraryControl.FindItemWithText(System.IO.Path.GetFileName(File), true, 0, false);
                    string slot = existing != null ? existing.SubItems[3].Text : string.Empty;
                    message += "New name: " + File + " Current File ID: " + name + " Slot#: " + slot + "\r\n";
                }
                else
                {
                    message += "File: " + File + "\r\n";
                }
            }
            MessageBox.Show(message, title);
            duplicates.Clear();
        }

        /// <summary>
        /// Counts the selected rows by the first letter of their slot label; ties, including an
        /// empty selection at 0 to 0, give H.
        /// </summary>
        private string returnMajority()
        {
            ListView.SelectedIndexCollection curIndices = RTLibraryControl.SelectedIndices;
            int hCount = 0, wCount = 0;
            foreach (int item in curIndices)
            {
                // Remove(1) keeps only the first character, so H2 gives H and W17 gives W.
                if (RTLibraryControl.Items[item].SubItems[3].Text.Remove(1) == "H")
                {
                    hCount++;
                }
                else
                {
                    wCount++;
                }
            }
            if (hCount >= wCount)
            {
                return "H";
            }
            else if (hCount < wCount)
            {
                return "W";
            }
            return null;
        }

        /// <summary>
        /// Returns true when no row's filename column equals fileName, so true means the file may
        /// be added.
        /// </summary>
        private bool checkForDuplicates(string fileName)
        {
            foreach (ListViewItem item in RTLibraryControl.Items)
            {
                if (item.SubItems[0].Text == fileName)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a row for path in the first free slot of the given type, or returns null after
        /// recording the path in duplicates, noHSlots or noWSlots. New rows start with force set to
        /// No and the file's length as their size.
        /// </summary>
        private ListViewItem makeListViewItem(string path, string type, string id)
        {
            string filename = System.IO.Path.GetFileName(path);
            string fileid = id;
            string fullpath = path;
            string slotnum = string.Empty;
            string force = "No";

            // The size is read before the duplicate and slot checks, so FileInfo.Length runs for
            // every path, even one that is rejected afterwards.
            string filesize = new FileInfo(path).Length.ToString();

            if (checkForDuplicates(filename))
            {
                if (type == "H")
                {
                    // In ascending order row 0 is H1 and row 1 is H2; after a reverse the two
                    // swap, so the rows are checked in the other order to keep H1 filled first. An
                    // H row counts as free when its ID column is "----".
                    if (sorting == "asc")
                    {
                        if (RTLibraryControl.Items[0].SubItems[1].Text == "----")
                        {
                            slotnum = "H1";
                        }
                        else if (RTLibraryControl.Items[1].SubItems[1].Text == "----")
                        {
                            slotnum = "H2";
                        }
                        else
                        {
                            noHSlots.Add(path);
                            return null;
                        }
                    }
                    else
                    {
                        if (RTLibraryControl.Items[1].SubItems[1].Text == "----")
                        {
                            slotnum = "H1";
                        }
                        else if (RTLibraryControl.Items[0].SubItems[1].Text == "----")
                        {
                            slotnum = "H2";
                        }
                        else
                        {
                            noHSlots.Add(path);
                            return null;
                        }
                    }
                }
                else
                {
                    //This means we are actually looking for a(w) slot
                    bool fail = true; //add to fail list
                    // Walks physical rows 0 to 129 in ascending order, or 129 down to 0 after a
                    // reverse, so either way W slots are tried from W1 upward; H rows are skipped,
                    // and a W row is free when its filename column is "----".
                    for (int j = 0; j < 130; j++)
                    {
                        int newJ = 0;
                        if (sorting == "asc")
                        {
                            newJ = j;
                        }
                        else
                        {
                            newJ = 129 - j;
                        }
                        ListViewItem item = RTLibraryControl.Items[newJ];
                        //Time to iterate through the rest of our items to find an empty slot, starting at index 2
                        if (item.Index != 0 && item.Index != 1)
                        {
                            if (item.Index != 0 && item.Index != 1)
                            {
                                if (item.SubItems[0].Text == "----")
                                {
                                    //This means we find an empty slot, we will set the slotnumber to this empty index
                                    //and break the funciton and continue on with the path that the user wants to add
                                    slotnum = item.SubItems[3].Text;
                                    fail = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (sorting == "Dec")
                    {
                        sortColumns("temp");
                    }
                    if (fail == true)
                    {
                        noWSlots.Add(path);
                        return null;
                    }
                }
            }
            else
            {
                duplicates.Add(path);
                return null;
            }
            return new ListViewItem(new string[] { filename, fileid, fullpath,
                    slotnum, force, filesize });
        }

        #endregion
    }
}
