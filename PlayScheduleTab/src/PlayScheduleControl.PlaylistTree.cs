/*
 * Manages the playlist tree for one channel's play schedule: it builds, renames, reorders and
 * deletes playlists and their file entries, and keeps the schedule grid's action column in step.
 * Every playlist exists in two places, as a top-level tree node and as a "Play List: name" entry
 * in ChannelAPlayActionColumn, and grid rows refer to it through that entry in cell 7. Any
 * renaming, adding or removing therefore edits the node, the column items and the matching rows
 * together. Most edits then call SendDataChange and WriteDataToGlobal to push the tree into the
 * global data. PreSave runs the clean-up passes in a set order before schedules are validated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TreeViewDragDrop;
using BrinoFen;
using CustomControls;

namespace PlayScheduleTab
{
    public partial class PlayScheduleControl: BrinoFen.TALVONIAControlBase
      {

        #region Methods

        /// <summary>
        /// Serves two kinds of drag. With reorder set, a tree node is being moved inside the tree.
        /// Otherwise an item is dragged in from outside, and the top-level playlist under the
        /// cursor is highlighted as the drop target.
        /// </summary>
        private void PlaylistControl_DragOver(object sender, DragEventArgs e)
        {
            if (this.reorder)
            {
                Point pt = base.PointToClient(new Point(e.X, e.Y));
                // The drag image is placed relative to the tree, so the tree's offset inside this
                // control is subtracted from the control-relative point.
                DragHelper.ImageList_DragMove(pt.X - this.PlaylistControl.Left, pt.Y - this.PlaylistControl.Top);
                TreeNode node = this.PlaylistControl.GetNodeAt(this.PlaylistControl.PointToClient(new Point(e.X, e.Y)));
                if (node == null)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                    // Selection only changes when the cursor reaches a new node. The drag image is
                    // hidden while the selection repaints and shown again afterwards.
                    if (this.tempDropNode != node)
                    {
                        DragHelper.ImageList_DragShowNolock(false);
                        this.PlaylistControl.SelectedNode = node;
                        DragHelper.ImageList_DragShowNolock(true);
                        this.tempDropNode = node;
                    }
                    // Walks up from the target. If any ancestor's parent is the dragged node, the
                    // target lies inside the dragged node's subtree and the drop is refused.
                    for (TreeNode parent = node; parent.Parent != null; parent = parent.Parent)
                    {
                        if (parent.Parent == this.dragNode)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
            }
            else
            {
                Point ptTree = this.PlaylistControl.PointToClient(new Point(e.X, e.Y));
                TreeNode tn = this.PlaylistControl.GetNodeAt(ptTree);
                // Yellow nodes get no hover highlight. The same colour also blocks label edits and
                // shuffle changes elsewhere in this file.
                if ((tn != null) && (tn.BackColor != Color.Yellow))
                {
                    // A file entry under the cursor is mapped to its playlist, so only top-level
                    // nodes are ever highlighted.
                    if (tn.Parent != null)
                    {
                        tn = tn.Parent;
                    }
                    if (this.hoverNode == null)
                    {
                        tn.BackColor = Color.LightBlue;
                        tn.ForeColor = Color.White;
                        this.hoverNode = tn;
                    }
                    else if (this.hoverNode != tn)
                    {
                        this.hoverNode.BackColor = Color.White;
                        this.hoverNode.ForeColor = Color.Black;
                        tn.BackColor = Color.LightBlue;
                        tn.ForeColor = Color.White;
                        this.hoverNode = tn;
                    }
                    else if (this.hoverNode == tn)
                    {
                        tn.BackColor = Color.LightBlue;
                        tn.ForeColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the "add playlist by genre" submenu from scratch on each call, with one item
        /// per genre, so stale genres do not linger. Visibility is only ever set to true here. With
        /// no genres the submenu is left empty.
        /// </summary>
        private void AddGenrePlaylistOptions()
        {
            string[] existingGenres = this.GetAllGenres();
            this.addPlaylistByGenreToolStripMenuItem.DropDownItems.Clear();
            if (existingGenres.Length != 0)
            {
                this.addPlaylistByGenreToolStripMenuItem.Visible = true;
                foreach (string genre in existingGenres)
                {
                    ToolStripItem genreItem = this.addPlaylistByGenreToolStripMenuItem.DropDownItems.Add(genre);
                    genreItem.Click += new EventHandler(this.AddPlaylistByGenre_Click);
                }
            }
        }

        /// <summary>
        /// Creates a playlist named after the clicked genre and fills it with every library row
        /// whose column 6 text equals that genre. Nothing is added when AddPlaylist returns null
        /// because the playlist limit is reached.
        /// </summary>
        private void AddPlaylistByGenre_Click(object sender, EventArgs e)
        {
            ToolStripItem genreItem = sender as ToolStripItem;
            // For example, genre "Jazz" gives "Jazz Playlist", or "Jazz Playlist-2" once
            // fixup_playlist_name finds that name already taken.
            string newname = genreItem.Text + " Playlist";
            newname = this.fixup_playlist_name(newname, "");
            TreeNode node = this.AddPlaylist(newname, false);
            if (node != null)
            {
                foreach (ListViewItem item in this.LibraryControl.Items)
                {
                    if (item.SubItems[6].Text.Equals(genreItem.Text))
                    {
                        string id = item.SubItems[1].Text;
                        string fileid = item.SubItems[2].Text;
                        // An empty file id is stored as "----" so the node text keeps the "id
                        // <fileid>" shape that GetFileID parses back.
                        if (fileid.Length == 0)
                        {
                            fileid = "----";
                        }
                        // The node key is the library id and the text is, for example, "A12 <F7>",
                        // or "A12 <---->" when there is no file id.
                        TreeNode newNode = node.Nodes.Add(id, id + " <" + fileid + ">");
                        newNode.ImageIndex = 2;
                        newNode.SelectedImageIndex = 2;
                    }
                }
                // AddPlaylist has already reported the empty playlist. This second report and
                // write cover the children added afterwards.
                base.SendDataChange("Playlist Added", "", DataChangedValues.Playlist);
                this.WriteDataToGlobal();
            }
        }

        /// <summary>
        /// Enables only the menu items that fit what the cursor is over and what is selected.
        /// SettingContextMenu stays true during the work so that setting shuffle.Checked here does
        /// not run the write path in shuffle_CheckedChanged.
        /// </summary>
        private void PlaylistContextMenu_Opening(object sender, CancelEventArgs e)
        {
            this.SettingContextMenu = true;
            TreeNode tn = this.PlaylistControl.GetNodeAt(PlaylistControl.PointToClient(Cursor.Position));
            bool backgroundClicked = false;
            bool isChild = false;
            bool mixedTypes = false;
            if (tn != null)
            {
                // Going by the code, backgroundClicked is true when a node lies under the cursor
                // and false over empty space, and the branches below rely on that meaning.
                backgroundClicked = true;
                if (tn.Parent != null)
                {
                    isChild = true;
                }
                else
                {
                    isChild = false;
                }
                // A multi-selection that mixes playlists and file entries is marked as mixed, and
                // only Delete stays enabled for it.
                if (this.PlaylistControl.SelectedNodes.Count > 1)
                {
                	foreach (TreeNode node in this.PlaylistControl.SelectedNodes) {
                        if (isChild) {
                            if (node.Parent == null)
                            {
                                mixedTypes = true;
			                    break;
                            }
                        } else {
                            if (node.Parent != null)
                            {
                                mixedTypes = true;
			                    break;
                            }
                        }
                    }
                }
                // Without Ctrl or Shift held and with at most one selected node, a right-click
                // moves the selection to the clicked node so the menu acts on it.
                if ((this.PlaylistControl.SelectedNodes.Count < 2) && (((Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift))))
                {
                    this.PlaylistControl.SelectedNode = tn;
                }
            }
            else
            {
                backgroundClicked = false;
            }
            // Every item starts disabled and is switched on case by case below, so no state from
            // the previous opening carries over.
            this.shuffle.Enabled = false;
            this.rename.Enabled = false;
            this.playlistTopSeparator.Enabled = false;
            this.addPlaylistToolStripMenuItem.Enabled = false;
            this.addPlaylistByGenreToolStripMenuItem.Enabled = false;
            this.createMixListToolStripMenuItem.Enabled = false;
            this.genreMixToolStripMenuItem.Enabled = false;
            this.playlistSecondSeparator.Enabled = false;
            this.deleteToolStripMenuItem.Enabled = false;
            this.findToolStripMenuItem.Enabled = false;
            this.ApplyToSchToolStripMenuItem.Enabled = false;
            this.scanAndUpdateGenresToolStripMenuItem.Enabled = false;
            if (backgroundClicked)
            {
                this.deleteToolStripMenuItem.Enabled = true;
                if (!mixedTypes) {
                    if (isChild)
                    {
                        if (this.PlaylistControl.SelectedNodes.Count == 1)
                        {
                            this.playlistSecondSeparator.Enabled = true;
                            this.findToolStripMenuItem.Enabled = true;
                        }
                    }
                    else
                    {
                        this.shuffle.Enabled = true;
                        this.rename.Enabled = true;
                        this.playlistTopSeparator.Enabled = true;
                        // Shuffle's check mark is loaded from the node's PlaylistTag only for a
                        // single selection, since a multi-selection has no single value to show.
                        if (this.PlaylistControl.SelectedNodes.Count == 1)
                        {
                            PlaylistTag tag = (PlaylistTag)tn.Tag;
                            this.shuffle.Checked = tag.Shuffle;
                            this.createMixListToolStripMenuItem.Enabled = true;
                            // Applying to a schedule is offered only when the schedule grid has
                            // exactly one row.
                            if (this.ChannelPlayScheduleDataGrid.RowCount == 1)
                            {
                                this.playlistSecondSeparator.Enabled = true;
                                this.ApplyToSchToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Empty space offers only the create-style actions, and the genre submenu is
                // rebuilt each time the menu opens this way.
                this.AddGenrePlaylistOptions();
                this.addPlaylistToolStripMenuItem.Enabled = true;
                this.addPlaylistByGenreToolStripMenuItem.Enabled = true;
                this.genreMixToolStripMenuItem.Enabled = true;
                this.scanAndUpdateGenresToolStripMenuItem.Enabled = true;
            }
            this.SettingContextMenu = false;
        }

        private void shuffle_CheckedChanged(object sender, EventArgs e)
        {
            // On a yellow node the change is undone. The first event forces the box back to
            // unchecked and sets canceled, and the event raised by that assignment clears canceled
            // instead of looping.
            if (this.PlaylistControl.SelectedNode.BackColor == Color.Yellow)
            {
                if (!this.canceled)
                {
                    this.canceled = true;
                    this.shuffle.Checked = false;
                }
                else
                {
                    this.canceled = false;
                }
            }
            else
            {
                if (this.SettingContextMenu)
                {
                    return;
                }
                // Shuffle is stored only on playlist nodes. Image index 1 marks a shuffled
                // playlist and 0 a linear one, the same indices AddPlaylist uses.
                if (((this.PlaylistControl.SelectedNode != null) && (this.PlaylistControl.SelectedNode.Parent == null)))
                {
                    ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                    ((PlaylistTag)this.PlaylistControl.SelectedNode.Tag).Shuffle = tsmi.Checked;
                    this.PlaylistControl.SelectedNode.ImageIndex = tsmi.Checked ? 1 : 0;
                    this.PlaylistControl.SelectedNode.SelectedImageIndex = tsmi.Checked ? 1 : 0;
                }
                base.SendDataChange("Shuffle changed", "", DataChangedValues.Playlist);
                this.WriteDataToGlobal();
            }
        }

        /// <summary>
        /// Extracts the id used to find a library row from a node text of the form "id
        /// &lt;fileid&gt;". "Song &lt;F12&gt;" splits into "Song ", "F12" and "", giving "F12".
        /// "Song &lt;----&gt;" falls back to the part before the bracket, "Song". Text without
        /// '&lt;' is returned unchanged.
        /// </summary>
        private string GetFileID(string name)
        {
            if (!name.Contains<char>('<'))
            {
                return name;
            }
            string[] tmpid = name.Split(new char[] { '<', '>' });
            string fileid = tmpid[1];
            fileid = fileid.Trim();
            if (fileid.Contains("----"))
            {
                fileid = tmpid[0].Trim();
            }
            return fileid;
        }

        /// <summary>
        /// For a file entry, this selects its single library row and scrolls to it. For a playlist,
        /// it selects the library rows of all its entries. Rows that FindItemWithText cannot match
        /// are skipped.
        /// </summary>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LibraryControl.SelectedItems.Clear();
            TreeNode node = this.PlaylistControl.SelectedNode;
            if (node.Parent != null)
            {
                ListViewItem item = this.LibraryControl.FindItemWithText(this.GetFileID(node.Text));
                if (item != null)
                {
                    item.Selected = true;
                    this.LibraryControl.EnsureVisible(item.Index);
                    this.LibraryControl.Focus();
                }
            }
            else
            {
                foreach (TreeNode tn in node.Nodes)
                {
                    ListViewItem item = this.LibraryControl.FindItemWithText(this.GetFileID(tn.Text));
                    if (item != null)
                    {
                        item.Selected = true;
                    }
                }
                this.LibraryControl.Focus();
            }
        }

        
        /// <summary>
        /// A null label means the edit was cancelled, so nothing changes. An empty label, or one
        /// longer than 32 characters, falls back to LabelName, the text saved in BeforeLabelEdit.
        /// </summary>
        private void PlaylistControl_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                return;
            }
            string label = e.Label.Trim();
            if (label.Length == 0)
            {
                label = this.LabelName;
            }
            else if (label.Length > 32)
            {
                label = this.LabelName;
                MessageBox.Show("A playlist name must be less than 32 characters.");
            }
            else
                label = e.Label.Trim();
            // LabelEdit is switched off while the text is set in code and switched back on
            // afterwards.
            this.PlaylistControl.LabelEdit = false;
            // fixup_playlist_name gets the old name as the name to ignore, so keeping a playlist's
            // own name does not gain a "-n" suffix.
            if (label.Length >0)
            {
                label = this.fixup_playlist_name(label, this.LabelName);
            }
            // The raw edit is cancelled and the fixed-up label is written to the node instead, so
            // the tree shows the adjusted name and not the typed one.
            e.CancelEdit = true;
            e.Node.Text = label;
            Console.WriteLine(label);
            this.PlaylistControl.LabelEdit = true;
            // Grid rows that pointed at the old "Play List: " entry are moved to the new one, so
            // scheduled actions follow the rename.
            this.ChangePlayScheduleFileNames("Play List: " + this.LabelName, "Play List: " + label);
            base.SendDataChange("Playlist Name", "", DataChangedValues.Playlist);
            this.WriteDataToGlobal();
        }

        /// <summary>
        /// Renames one entry of the action column and keeps every grid row pointing at the same
        /// entry. First, each row's position in Items is recorded, with -1 when its value is
        /// missing.
        /// </summary>
        private void ChangePlayScheduleFileNames(string oldlabel, string newlabel)
        {
            List<int> tmp = new List<int>();
            int i;
            foreach (DataGridViewRow row in (IEnumerable)this.ChannelPlayScheduleDataGrid.Rows)
            {
                object val = row.Cells[7].Value;
                int j = this.ChannelAPlayActionColumn.Items.IndexOf(val);
                tmp.Add(j);
            }
            // The new label is inserted at the old label's position and the old one removed
            // afterwards, so every other entry keeps its index. With ["Play List: A", "File: x"],
            // inserting "Play List: B" at 0 and removing A leaves index 0 as B. A row that held
            // index 0 now gets B.
            i = ChannelAPlayActionColumn.Items.IndexOf(oldlabel);
            if (!(i< 0))
            {
                this.ChannelAPlayActionColumn.Items.Insert(i, newlabel);
                this.ChannelAPlayActionColumn.Items.Remove(oldlabel);
            }
            int j2 = 0;
            // Rows are matched to tmp by enumeration order, which is the same order as the first
            // pass. Rows recorded as -1 keep their value untouched.
            foreach (DataGridViewRow row in (IEnumerable) this.ChannelPlayScheduleDataGrid.Rows){
                if (!(tmp[j2]<0))
                {
                    object val = this.ChannelAPlayActionColumn.Items[tmp[j2]];
                    row.Cells[7].Value = val;
                }
                j2++;
            }
        }

        /// <summary>
        /// Yellow nodes cannot be renamed. For other nodes the current text is kept in LabelName so
        /// AfterLabelEdit can fall back to it and rename grid references.
        /// </summary>
        private void PlaylistControl_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.BackColor == Color.Yellow)
            {
                e.CancelEdit = true;
            }
            else
            {
                this.LabelName = e.Node.Text;
            }
        }

        /// <summary>
        /// Removes every grid row whose cell 7 text equals name. It iterates from the last row down
        /// so that RemoveAt does not shift rows not yet checked.
        /// </summary>
        private void DeleteScheduleNamed(string name)
        {
            int num = this.ChannelPlayScheduleDataGrid.Rows.Count;
            for (int i = num - 1; i >= 0; i--)
            {
                if (this.ChannelPlayScheduleDataGrid.Rows[i].Cells[7].Value.ToString().Equals(name))
                {
                    this.ChannelPlayScheduleDataGrid.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Deletes each playlist with no child nodes, along with its grid rows and its action
        /// column entry. The scan restarts at index 0 after each removal because the removal shifts
        /// the remaining nodes.
        /// </summary>
        private void RevokeEmptyPlayLists()
        {
            bool emptyListRemoved = false;
            int i = 0;
            while (i < this.PlaylistControl.Nodes.Count)
            {
                TreeNode node = (TreeNode)this.PlaylistControl.Nodes[i];
                if (node.GetNodeCount(true) == 0)
                {
                     this.PlaylistControl.SelectedNode = this.PlaylistControl.Nodes[i];
                     this.DeleteScheduleNamed("Play List: " + this.PlaylistControl.SelectedNode.Text);
                     this.ChannelAPlayActionColumn.Items.Remove("Play List: " + this.PlaylistControl.SelectedNode.Text);
                     this.PlaylistControl.Nodes.Remove(this.PlaylistControl.SelectedNode);
                     emptyListRemoved = true;
                     i = 0;
                     continue;
                }
                i++;
            }
            // DataDirty and a write happen only when at least one playlist was removed.
            if (emptyListRemoved)
            {
                this.DataDirty = true;
                this.WriteDataToGlobal();
            }
        }

        /// <summary>
        /// Deletes the selected playlists, or the selected file entries of one playlist, after a
        /// yes/no confirmation. A playlist whose text equals Global.Unit.SelectedGenre is never
        /// deleted, and an error dialog is shown instead.
        /// </summary>
        private void DeletePlaylistOrFile()
        {
            // Nothing to delete, e.g. in an empty tree.
            if (this.PlaylistControl.SelectedNode == null)
                return;
            bool multiselect = false;
            string str = "";
            bool changed = false;
            if (this.PlaylistControl.SelectedNode.Parent == null)
            {
                //playlist so reset schedule entry action
                //delete the playlist if not active
                str = "Are you sure you want to delete this playlist?";
                if (this.PlaylistControl.SelectedNodes.Count > 1)
                {
                    multiselect = true;
                    str = "Are you sure you want to delete these playlists?";
                }
                DialogResult result = MessageBox.Show(str, "Confirm Delete", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    bool nodeIsGenreError=false;
                    if (multiselect)
                    {
                        for (int i = 0; i < this.PlaylistControl.SelectedNodes.Count; i++)
                        {
                            if (((TreeNode)this.PlaylistControl.SelectedNodes[i]).Text == Global.Unit.SelectedGenre) {
                                nodeIsGenreError=true;
                            } else {
                                changed = true;
                                // TreeNode.ToString yields "TreeNode: " followed by the text. That
                                // prefix is ten characters, which Substring(10) strips to leave
                                // the playlist name.
                                string nodename = this.PlaylistControl.SelectedNodes[i].ToString();
                                nodename = nodename.Substring(10, nodename.Length - 10).Trim();
                                this.DeleteScheduleNamed("Play List: " + nodename);
                                this.ChannelAPlayActionColumn.Items.Remove("Play List: " + nodename);
                                TreeNode node = (TreeNode)this.PlaylistControl.SelectedNodes[i];
                                this.PlaylistControl.Nodes.Remove(node);
                            }
                        }
                    }
                    else
                    {
                        if (this.PlaylistControl.SelectedNode.Text == Global.Unit.SelectedGenre) {
                            nodeIsGenreError=true;
                        } else {
                            changed = true;
                            this.DeleteScheduleNamed("Play List: " + this.PlaylistControl.SelectedNode.Text);
                            this.ChannelAPlayActionColumn.Items.Remove("Play List: " + this.PlaylistControl.SelectedNode.Text);
                            this.PlaylistControl.Nodes.Remove(this.PlaylistControl.SelectedNode);
                        }
                    }
                    if (nodeIsGenreError) {
                        Form pErrorForm = new EventViewer(   "Playlist Delete Error",
                                                "One or more of the play lists you selected is a Genre PlayList. It cannot be delete while Genre Play is enabled.",
                                                "", this, 1, null);
                        pErrorForm.ShowDialog();
                        
                    }
                    
                }
            }
            else
            {
                // Playlist item so just delete the item
                List<int> nodes = new List<int>();
                // Finds the selected entry's playlist by matching text among top-level nodes. It
                // then collects the indexes of siblings painted with SystemColors.Highlight, which
                // is how this tree marks multi-selected children.
                foreach (TreeNode node in this.PlaylistControl.Nodes)
                {
                    if (node.Text == this.PlaylistControl.SelectedNode.Parent.Text)
                    {
                        //found the parent node
                        foreach (TreeNode childnode in node.Nodes)
                        {
                            if (childnode.BackColor == SystemColors.Highlight)
                            {
                                nodes.Add(childnode.Index);
                            }
                        }
                        break;
                    }
                }
                str = "Are you sure you want to delete this file from the playlist?";
                // With zero or one highlighted sibling, only SelectedNode is removed. Two or more
                // switches to index-based removal.
                if (nodes.Count > 1)
                {
                    multiselect = true;
                    str = "Are you sure you want to delete these files from the playlist?";
                }
                DialogResult result2 = MessageBox.Show(str, "Confirm Delete", MessageBoxButtons.YesNo);
                if (result2 == DialogResult.Yes)
                {
                    bool nodeIsGenreError=false;
                    // The genre check looks at the parent playlist, so no entry of the genre
                    // playlist can be removed.
                    if (this.PlaylistControl.SelectedNode.Parent.Text == Global.Unit.SelectedGenre) {
                        nodeIsGenreError=true;
                    } else {
                        changed = true;
                        if (multiselect)
                        {
                            //need to go in reverse because it changes the index
                            nodes.Reverse();
                            foreach (int remstr in nodes)
                            {
                                this.PlaylistControl.SelectedNode.Parent.Nodes.RemoveAt(remstr);
                            }
                        }
                        else
                        { 
                            TreeNode node = this.PlaylistControl.SelectedNode;
                            node.Parent.Nodes.Remove(node);
                        }
                    }
                    if (nodeIsGenreError) {
                        Form pErrorForm = new EventViewer(   "Playlist File Delete Error",
                                                "One or more of the play list file(s) you selected is a Genre PlayList File. It cannot be delete while Genre Play is enabled.",
                                                "", this, 1, null);
                        pErrorForm.ShowDialog();
                        
                    }
                }
            }
            // Only an actual removal is reported and written. A refusal or a "No" answer leaves
            // the global data alone.
            if (changed)
            { 
                base.SendDataChange("Delete from playlist", "", DataChangedValues.Playlist);
                this.WriteDataToGlobal();
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeletePlaylistOrFile();
        }

        
        /// <summary>
        /// The Delete key removes entries unless m_LockMode is LockAll.
        /// </summary>
        private void PlaylistControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && this.m_LockMode != LockValues.LockAll)
            {
                this.DeletePlaylistOrFile();
            }
        }

        /// <summary>
        /// Makes a playlist name unique among the stored playlists of the current channel. A "-n"
        /// suffix is added one higher than the largest existing suffix, but only when the exact
        /// name is already taken. With "New Playlist" and "New Playlist-2" stored, the result is
        /// "New Playlist-3". With only "New Playlist-2" stored, "New Playlist" comes back
        /// unchanged.
        /// </summary>
        private string fixup_playlist_name(string new_name, string existing_name)
        {
            int i;
            int k = 0;
            bool found = false;
            bool new_exists = false;
            int numberPlaylists = 0;
            TALVONIAStudioGlobal.TALVONIAStudioPlayList[] templist;
            // theChannel picks the list: 0 and 1 use the channel A and B playlists, 100 uses the
            // first user playlist set, and any other value uses the second. Each is paired with
            // the matching A or B count.
            if (this.theChannel == 0)
            {
                numberPlaylists = this.Global.Unit.NumberChannelAPlayLists;
                templist = this.Global.ChannelAPlayList;
            }
            else if (this.theChannel == 1)
            {
                numberPlaylists = this.Global.Unit.NumberChannelBPlayLists;
                templist = this.Global.ChannelBPlayList;
            }
            else if (this.theChannel == 100) {
                numberPlaylists = this.Global.Unit.NumberChannelAPlayLists;
                templist = this.Global.RemoteApp.UserPlaylists[0];
            }
            else {
                numberPlaylists = this.Global.Unit.NumberChannelBPlayLists;
                templist = this.Global.RemoteApp.UserPlaylists[1];
            }
            for (i = 0; i < numberPlaylists; i++)
            {
                string tmp = templist[i].PlayListName;

                if (tmp == null)
                {
                    continue;
                }
                // Contains is a substring test, so "My New Playlist" also counts as found, and the
                // name equal to existing_name is ignored.
                if (tmp.Contains(new_name) && !tmp.Equals(existing_name))
                {
                    found = true;
                    if (tmp.Equals(new_name))
                        new_exists = true;
                    if (tmp.Contains(new_name + "-"))
                    {
                        // The suffix is read by removing "name-" from the stored name. Text that
                        // does not convert to an integer, such as "My 4" from "My New Playlist-4",
                        // throws and is ignored, leaving k unchanged.
                        string case2index = tmp.Replace(new_name + "-", "");
                        try
                        {
                            int j = Convert.ToInt32(case2index);
                            if (j > k)
                                k = j;
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
            }
            if (new_exists && found)
            {
                new_name = new_name + "-" + Convert.ToString(k + 1);
            }
            return new_name;

        }

        private void addPlaylistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string new_name = "New Playlist";

            new_name = fixup_playlist_name(new_name, "");

            this.AddPlaylist(new_name, false);
        }

        /// <summary>
        /// Adds a top-level playlist node and its "Play List: " action entry, then reports the
        /// change and writes to the global data. It returns null without changes when the channel's
        /// limit is reached: MAX_USER_LISTS for channel 100, one for channel 101, MAX_LISTS
        /// otherwise.
        /// </summary>
        private TreeNode AddPlaylist(string newname, bool shuffle)
        {
            int maxnodes = BrinoFen.TALVONIAStudioGlobal.MAX_LISTS;
            if (theChannel == 100)
            {
                maxnodes = BrinoFen.TALVONIAStudioGlobal.MAX_USER_LISTS;
            }
            else if (theChannel == 101)
                maxnodes = 1;
            int nodes = this.PlaylistControl.Nodes.Count;
            if (nodes >= maxnodes)
            {
                MessageBox.Show("Only " + maxnodes.ToString() + " playlists are allowed.  Please delete one or more existing playlists before adding another.");
                return null;
            }
            int imageid = 3;
            TreeNode treeNode = this.PlaylistControl.Nodes.Add(newname);
            int imageindex = (shuffle) ? 1 : 0;
            treeNode.ImageIndex = imageindex;
            treeNode.SelectedImageIndex = imageindex;

            // The tag records shuffle state, which shuffle_CheckedChanged and the context menu
            // read back through PlaylistTag.
            treeNode.Tag = new PlaylistTag(imageid, shuffle);
            int j = 0;
            bool inserted = false;
            // The new entry goes just before the first "File: " entry so playlists stay grouped
            // ahead of files. It is appended when no file entry exists.
            foreach (object obj in this.ChannelAPlayActionColumn.Items)
            {
                string tmpstr = (string)obj;
                if (tmpstr.StartsWith("File: "))
                {
                    this.ChannelAPlayActionColumn.Items.Insert(j, "Play List: " + newname);
                    inserted = true;
                    break;
                }
                j++;
            }
            if (!inserted)
                this.ChannelAPlayActionColumn.Items.Add("Play List: " + newname);
            base.SendDataChange("Playlist Added", "", DataChangedValues.Playlist);
            this.WriteDataToGlobal();
            return treeNode;
        }

        private void quickPlayLinearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.QuickPlay(false);
        }

        private void quickPlayShuffleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.QuickPlay(true);
        }

        /// <summary>
        /// Adds an "H:M" time to a date. startdate 1 Jan with "14:30" gives 1 Jan 14:30. Parts that
        /// are not numbers make Convert.ToInt16 throw.
        /// </summary>
        private DateTime MakeTime(DateTime startdate, string time) {
            string[] sdt = time.Split(':');
            int hour = Convert.ToInt16(sdt[0]);
            int minute = Convert.ToInt16(sdt[1]);
            startdate = startdate.AddHours(hour);
            startdate = startdate.AddMinutes(minute);
            return startdate;
        }
        /// <summary>
        /// Turns a grid time cell into "H:M" text. A DateTime of 9:05 gives "9:5", which MakeTime
        /// reads back as 9 hours and 5 minutes. Values that are neither string nor DateTime throw.
        /// </summary>
        private string CreateTimeString(object time) {
            if (time is string)
                return (string)time;
            else if (time is DateTime)
            {
                DateTime dt = (DateTime)time;
                return dt.Hour.ToString() + ":" + dt.Minute.ToString();
            }
            
            throw new Exception ("Can't convert date to string.");
            
        }
        /// <summary>
        /// Compares every pair of grid rows whose cell 6 value is above zero. Two rows overlap when
        /// their day sets overlap, their daily time windows overlap, and their full start-to-end
        /// date ranges overlap.
        /// </summary>
        private bool CheckForScheduleOverlaps()
        {
            //Returns True if schedules do overlap, otherwise returns False
            
            
            if (CheckedCurrentSchedules)
                return false;

            // The flag is set before the scan, so while it stays true later calls return false
            // without checking again.
            CheckedCurrentSchedules=true;
             
            List<DataGridViewRow> rows =new List<DataGridViewRow>();
            foreach (DataGridViewRow dr in this.ChannelPlayScheduleDataGrid.Rows)
            {
                if (Convert.ToUInt16(dr.Cells[6].Value) > 0)
                    rows.Add(dr);
            }
            for (int x = 0; x < rows.Count - 1; x++)
            {
                //Scan schedule 1
                DateTime sd1 = Convert.ToDateTime(rows[x].Cells[1].Value).Date;
                string lt1 = CreateTimeString(rows[x].Cells[2].Value);
                sd1 = MakeTime (sd1 , lt1);
                DateTime ed1 = Convert.ToDateTime(rows[x].Cells[3].Value).Date;
                string et1 = CreateTimeString (rows[x].Cells[4].Value );
                ed1 = MakeTime (ed1, et1);
                string days1 = (string)rows[x].Cells[0].Value;
                
                for (int y = x + 1; y < rows.Count; y++)
                {
                    Console.WriteLine("Checking Rows " + x.ToString() + " " + y.ToString());
                    //Scan Schedule 2
                    DateTime sd2 = Convert.ToDateTime(rows[y].Cells[1].Value).Date;
                    string lt2 = CreateTimeString(rows[y].Cells[2].Value);
                    sd2 = MakeTime(sd2, lt2);
                    DateTime ed2 = Convert.ToDateTime(rows[y].Cells[3].Value).Date;
                    string et2 = CreateTimeString(rows[y].Cells[4].Value);
                    ed2 = MakeTime(ed2, et2);
                    string days2 = (string)rows[y].Cells[0].Value;
                    bool datesOverlap=DaysOverlap(days1,days2);
                    if (datesOverlap)  {
                        // Daily windows are compared on one fixed base date so that only the times
                        // of day matter. For example, 09:00–10:00 and 09:30–11:00 overlap no
                        // matter which dates the rows carry.
                        DateTime sun = new DateTime (1900,1,1);
                        bool TimePeriodOverlaps = TimePeriodOverlap (
                            MakeTime (sun, lt1),
                            MakeTime (sun, et1),
                            MakeTime (sun, lt2),
                            MakeTime (sun, et2));
                        if (TimePeriodOverlaps) {
                            bool fulldatesoverlap=TimePeriodOverlap(sd1,ed1,sd2,ed2);
                            if (fulldatesoverlap) {
                                return true;
                            }	
                        }
                    }
                }
            }
            return false;
            
        }
        /// <summary>
        /// Treats "All" as matching any day value. Each range, "Monday - Friday" or "Saturday -
        /// Sunday", matches its own single days. Any other unequal pair, such as "Monday - Friday"
        /// against "Saturday - Sunday", does not overlap.
        /// </summary>
        private bool DaysOverlap(string days1,string days2) {
            if (days1.Equals("All") || days2.Equals("All"))
	        return true;
            else if (days1.Equals(days2))
                return true;
            else {
                if (days1.Equals("Monday - Friday")) {
                    if (days2.Equals("Monday") ||
                        days2.Equals("Tuesday") ||
                        days2.Equals("Wednesday") ||
                        days2.Equals("Thursday") ||
                        days2.Equals("Friday"))

                        return true;
                }
                if (days2.Equals("Monday - Friday")) {
                    if (days1.Equals("Monday") ||
                        days1.Equals("Tuesday") ||
                        days1.Equals("Wednesday") ||
                        days1.Equals("Thursday") ||
                        days1.Equals("Friday"))
                        return true;
                }
                if (days1.Equals("Saturday - Sunday")) {
                    if (days2.Equals("Saturday") || days2.Equals("Sunday"))
                        return true;
                }
                if (days2.Equals("Saturday - Sunday")) {
                    if (days1.Equals("Saturday") ||
                        days1.Equals("Sunday"))
                        return true;
                }
                return false;
            }
	        
        }
        /// <summary>
        /// Intervals are treated as half-open, so touching ends do not overlap. 9:00–10:00 against
        /// 10:00–11:00 fails all three tests, while 8:00–12:00 against 9:00–10:00 is caught by the
        /// containment test.
        /// </summary>
        public bool TimePeriodOverlap(DateTime BS,DateTime BE,DateTime TS,DateTime TE) {
            //true if overlaps, false if not
            return ((TS >= BS && TS < BE) || (TE <= BE && TE > BS) || (TS<=BS && TE>=BE));
        }
        #endregion Methods 

        #region Properties

        private bool DataDirty { get; set; }

        #endregion Properties 

        #region Event Handlers

        /// <summary>
        /// Any data change event marks the control dirty, just as the clean-up passes below do when
        /// they remove something.
        /// </summary>
        private void PlayScheduleControl_DataChanged(object sender, DataChangedEventArgs e)
        {
            this.DataDirty = true;
        }

        /// <summary>
        /// Scans the stored schedules of the current channel. Playlist schedules whose playlists
        /// hold no playable file are removed, as are stream schedules whose stream has no valid
        /// address.
        /// </summary>
        public void CheckPlayScheduleValidity()
        {
            TALVONIAStudioGlobal.TALVONIAStudioPlayList[] tmplist;
            TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[] tmpsched;
            TALVONIAStudioGlobal.TALVONIAStudioLibrary[] tmplib;

            int numberlists, numberscheds;

            if (this.theChannel == 0)
            {
                tmplist = this.Global.ChannelAPlayList;
                tmpsched = this.Global.ChannelAPlaySchedule;
                numberlists = this.Global.Unit.NumberChannelAPlayLists;
                numberscheds = this.Global.Unit.NumberChannelAPlaySchedules;
                tmplib = this.Global.Library;
            }
            else if (this.theChannel == 1)
            {
                tmplist = this.Global.ChannelBPlayList;
                tmpsched = this.Global.ChannelBPlaySchedule;
                numberlists = this.Global.Unit.NumberChannelBPlayLists;
                numberscheds = this.Global.Unit.NumberChannelBPlaySchedules;
                tmplib = this.Global.Library;
            }
            else if (this.theChannel == 100)
            {
                tmplist = this.Global.RemoteApp.UserPlaylists[0];
                tmpsched = this.Global.RemoteApp.UserSchedules[0];
                numberlists = this.Global.Unit.NumberChannelAPlayLists;
                numberscheds = this.Global.Unit.NumberChannelAPlaySchedules;
                tmplib = this.Global.RemoteApp.UserLibrary;
            }
            else
            {
                tmplist = this.Global.RemoteApp.UserPlaylists[1];
                tmpsched = this.Global.RemoteApp.UserSchedules[1];
                numberlists = this.Global.Unit.NumberChannelAPlayLists;
                numberscheds = this.Global.Unit.NumberChannelAPlaySchedules;
                tmplib = this.Global.RemoteApp.UserLibrary;
            }
            List<int> schedulesToRemove = new List<int>();
            List<int> streamsWithoutUrls = new List<int>();
            // The scan starts at index 3, so the first three schedule entries are never examined.
            int i = 3;
            while (i < numberscheds)
            {
                ushort action = tmpsched[i].Action;
                ushort type = tmpsched[i].Type;
                // Action values above 5001 are treated as playlist references, with action - 5001
                // as the index into the playlist array.
                if (action > 5001)
                {
                    ushort numlists = tmplist[action - 5001].Entries;
                    if (numlists == 0)
                    {
                        schedulesToRemove.Add(i);
                    }
                    else
                    {
                        bool allemptyFileIds = true;
                        for (int j = 0; j < numlists; j++)
                        {
                            int item = tmplist[action - 5001].PlaySlot[j];
                            // The low 15 bits of a slot, minus one, give the library index. Slot
                            // 32773 gives 5 and then index 4. A slot whose low bits are zero gives
                            // -1 and is skipped.
                            int idx = (item & 32767) - 1;
                            if (idx > -1)
                            {
                                if (tmplib[idx].FileID == null)
                                {
                                    // A null FileID is not playable and leaves the flag as an
                                    // earlier entry set it.
                                    continue;
                                }
                                else if ((!tmplib[idx].FileID.Equals("----") || (tmplib[idx].FileID.Length == 0)))
                                {
                                    allemptyFileIds = false;
                                }
                            }
                        }
                        if (allemptyFileIds)
                        {
                            schedulesToRemove.Add(i);
                        }
                    }
                }
                else if ((type >= 100) && (type < 120))
                {
                    // At this point we know it is a stream
                    int tmpstreamid = type - 100;
                    string tmpurl = this.Global.Unit.GetStreamIps(tmpstreamid);
                    if (!base.IsValidStreamIP(ref tmpurl))
                    {
                        streamsWithoutUrls.Add(tmpstreamid);
                    }


                }
                i++;
            }
            // Removal happens only when allow_delete_schedules is set. Grid rows are found by the
            // "Play List: " label rebuilt from the stored playlist name. Resetting stays true for
            // the whole removal.
            if (schedulesToRemove.Count > 0 && this.allow_delete_schedules)
            {
                Resetting = true;
                MessageBox.Show("You have a schedule which contains no playable files.  This schedule will be automatically removed.");
                foreach (int remindex in schedulesToRemove)
                {
                    ushort playlist = tmpsched[remindex].Action;
                    string remitem = "Play List: " + tmplist[playlist - 5001].PlayListName;
                    this.DeleteScheduleNamed(remitem);
                }
                this.DataDirty = true;
                this.WriteDataToGlobal();
                Resetting = false;
            }
            // Stream removals are skipped when GlobalOpenForm is 6.
            if (streamsWithoutUrls.Count > 0 && BrinoFen.logclass.GlobalOpenForm != 6)
            {
                Resetting = true;
                MessageBox.Show("You have a stream scheduled which does not contain a valid url and port.  This schedule will be automatically removed.");
                foreach (int remindex in streamsWithoutUrls)
                {

                    // The row label is built as ResetStream builds it: the stream id plus one and
                    // the stream name at that id.
                    string remitem = "Stream: " + ( remindex + 1).ToString() + " - " + this.Global.Unit.GetStreamNames(remindex);
                    this.DeleteScheduleNamed(remitem);
                }
                this.DataDirty = true;
                this.WriteDataToGlobal();
                Resetting = false;
            }

        }

        #endregion Event Handlers 

        /// <summary>
        /// Runs the clean-up passes in order: commit any pending label edit, drop empty playlists,
        /// then drop unplayable schedules. The grid is then validated unless GlobalOpenForm is 1
        /// without a connection. It returns false only when the user chooses to stop and fix the
        /// reported errors.
        /// </summary>
        public override bool PreSave()
        {
            // Give the library focus so the last changes in the label were saved
            this.LibraryControl.Focus();
            // Remove empty play lists before saving
            this.RevokeEmptyPlayLists();
            // Check the play lists for empty items and remove from schedule if they are present
            this.CheckPlayScheduleValidity();

            
            if (BrinoFen.logclass.GlobalOpenForm != 1 || BrinoFen.logclass.connected) {
                string mflag = ScheduleValidator.ValidateSchedules(this.ChannelPlayScheduleDataGrid,true,true,true);
                if (mflag != "") {
                    DialogResult result = MessageBox.Show(mflag + " and should be fixed before saving. Would you like to stop and fix these errors now?",
                            "Schedule Error",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes) {
                        return false;
                    }
                }
            }
            return true;
            
        }
        public void SubFormSave(ref TALVONIAStudioGlobal xG) {
            this.SaveSubForms(ref xG);
        }
        /// <summary>
        /// Going by the code, this returns true as soon as any grid row is drawn with a red
        /// foreground, and false when none is.
        /// </summary>
        public bool CheckPlayScheduleIsntPast()
        {
            for (int i = 0; i < this.ChannelPlayScheduleDataGrid.Rows.Count; i++)
            {
                if (this.ChannelPlayScheduleDataGrid.Rows[i].DefaultCellStyle.ForeColor == Color.Red)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Prefers fullpath, trimmed, when it is non-null, non-empty and does not contain "----".
        /// Otherwise the trimmed fileid is returned.
        /// </summary>
        private string GetProperFileID(string fileid, string fullpath)
        {

            string tmpfileid="----";
            if (fullpath != null) {
                if (!fullpath.Contains("----") && fullpath.Length > 0) {
                    tmpfileid = fullpath.Trim();
                }
                else {
                    tmpfileid = fileid.Trim();
                }
            }
            else {
                tmpfileid = fileid.Trim();
            }
            return tmpfileid;
        }        
    }
}
