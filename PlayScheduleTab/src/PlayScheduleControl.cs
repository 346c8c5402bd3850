/*
 * Defines a WinForms user control for editing one channel of a unit's play data: a schedule grid,
 * a tree of playlists and a list of library files. ResetPlaylistAndLibrary fills the library list
 * and the playlist tree from the global arrays, mapping each playlist slot number to a library
 * row. SetChannel stores the channel in theChannel, which later decides the library size used, the
 * interval minimum and whether MarkRedRows runs, so it should be called before a reset. Lock
 * enables or greys out editing, ShowRemoteTrigger swaps the library list for the trigger panel,
 * and GetSampleRates and FillInGenre read audio files with TagLib.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using BrinoFen;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace PlayScheduleTab
{
    public partial class PlayScheduleControl : TALVONIAControlBase
    {
        #region Members
        private bool enable_debugging = false; // Turns on the debug window and output
        /// <summary>
        /// Working copy of the unit data; the constructor fills it with sample entries only in test
        /// mode.
        /// </summary>
        private TALVONIAStudioGlobal Global = new TALVONIAStudioGlobal();    // Local copy of the data
        bool CleanupPlaylists = false;  // Used to track if file entrie sneed cleanup to keep active
        /// <summary>
        /// Created in the constructor and set as LibraryControl's ListViewItemSorter, so library
        /// rows follow its ordering.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private bool allow_stream = false; // defaults to not allowing streaming
        bool Resetting = false; // <--- Always FALSE, its a gimmic to stop all the updates to the ctl while performing a reset
        public int from_who = 0; // 0 = FTP, 1 = WAN
        bool Locking = false; // Used to prevent false value change triggers while re-locking controls
        private bool allow_delete_schedules = true;
        public WebPlayScheduleDefaults WebDefaults;
        /// <summary>
        /// One flag per library row, filled by MarkRedRows when its init argument is true; cleared
        /// by InitRedRows. Row indexes must stay below 1100.
        /// </summary>
        private bool[] the_red_rows = new bool[1100];
        bool reorder = false;

        private TreeNode dragNode = null;
        private TreeNode tempDropNode = null;
        private TreeNode hoverNode;

        private bool no_bgm = false;
        private CriteriaDialog criteriaDialog;
        /// <summary>
        /// Minimum schedule interval applied to ChannelAIntervalColumn when SetChannel selects
        /// channel 100 or 101.
        /// </summary>
        private int web_min_interval = 10;
        public bool red_allow = false;

        /// <summary>
        /// Running item count for the FillInGenre progress form; it is reset to zero at the start
        /// of each scan.
        /// </summary>
        private int GenreScanIndex = 0;

        /// <summary>
        /// Trigger panel that the constructor places in splitContainer2.Panel2 at the library's
        /// position, hidden until ShowRemoteTrigger shows it.
        /// </summary>
        private rtUserControl rtUserControl = new rtUserControl();

        /// <summary>
        /// Channel chosen by SetChannel; 0 and 1 are the A and B channels, and 100 and 101 select
        /// the remote user library and playlists.
        /// </summary>
        private int theChannel = 0;

        private bool canceled = false;
        private string LabelName = "";
        private bool CheckedCurrentSchedules = false;
        private List<bool> m_expansions = new List<bool>();
        private int topnodeindex = 0;
        #endregion

        #region Controls
        private IContainer components = null;
        private DataGridView ChannelPlayScheduleDataGrid;
        private ContextMenuStrip schedulestrip;
        private ToolStripMenuItem defaultplay;
        private ToolStripMenuItem deleteSelectedPlayScheduleToolStripMenuItem;
        private CalendarColumn calendarColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private CalendarColumn calendarColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private SplitContainer splitContainer1;
        private TimeColumn timeColumn1;
        private TimeColumn timeColumn2;
        private SplitContainer splitContainer2;
        private TreeViewMS.TreeViewMS PlaylistControl;
        private ColumnHeader filenameColumn;
        private ColumnHeader idColumn;
        private Label label1;
        private ContextMenuStrip PlaylistContextMenu;
        private ToolStripMenuItem addPlaylistToolStripMenuItem;
        private CalendarColumn calendarColumn3;
        private TimeColumn timeColumn3;
        private CalendarColumn calendarColumn4;
        private TimeColumn timeColumn4;
        private CalendarColumn calendarColumn5;
        private TimeColumn timeColumn5;
        private CalendarColumn calendarColumn6;
        private TimeColumn timeColumn6;
        private ToolStripMenuItem shuffle;
        private ToolStripMenuItem findToolStripMenuItem;
        private ColumnHeader fullpathColumn;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem quickPlayLinearToolStripMenuItem;
        private ToolStripMenuItem quickPlayShuffleToolStripMenuItem;
        private Panel ChannelAPlaySchedulePanel;
        private ImageList imageList1;
        private ContextMenuStrip LibraryContextMenu;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem selectByCriteriaToolStripMenuItem;
        private ToolStripMenuItem addPlaylistByGenreToolStripMenuItem;
        private ToolStripMenuItem oneToolStripMenuItem;
        private ColumnHeader slotColumn;
        private ColumnHeader forceColumn;
        private ToolStripMenuItem addFilesToolStripMenuItem;
        private ToolStripMenuItem deleteFilesToolStripMenuItem;
        private ToolStripMenuItem toggleForceReloadToolStripMenuItem;
        private ToolStripMenuItem playToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private OpenFileDialog OpenFileDialog;
        private ColumnHeader filesizeColumn;
        private ToolStripSeparator playlistTopSeparator;
        private ToolStripSeparator playlistSecondSeparator;
        private ToolStripMenuItem rename;
        private ToolStripMenuItem replaceFilesToolStripMenuItem;
        private ToolStripMenuItem addFilesToSlotsToolStripMenuItem;
        private DataGridViewComboBoxColumn ChannelADayColumn;
        private CalendarColumn ChannelAStartDateColumn;
        private TimeColumn ChannelAStartTimeColumn;
        private CalendarColumn ChannelAStopDateColumn;
        private TimeColumn ChannelAStopTimeColumn;
        private DataGridViewComboBoxColumn ChannelARepeatCountColumn;
        /// <summary>
        /// SetChannel raises this column's Minimum to web_min_interval for channels 100 and 101.
        /// </summary>
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn ChannelAIntervalColumn;
        private DataGridViewComboBoxColumn ChannelAPlayActionColumn;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem editMultipleValuesToolStripMenuItem;
        private ToolStripMenuItem createMixListToolStripMenuItem;
        private ToolStripMenuItem playlist1ToolStripMenuItem;
        private ImageList imageListTreeView;
        private ImageList imageListDrag;
        private Timer timer;
        private ColumnHeader genreColumn;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem scanAndUpdateGenresToolStripMenuItem;
        private GroupBox debugTrace;
        private ListBox debuglist;
        private Button cleardebug;
        private ToolStripMenuItem showDebugToolStripMenuItem;
        private ColumnHeader preserveColumn;
        private ToolStripMenuItem toggleLockAudioToolStripMenuItem;
        private ListView LibraryControl;
        private ToolStripMenuItem genreMixToolStripMenuItem;
        private ToolStripMenuItem ApplyToSchToolStripMenuItem;
        private TabControl LibraryTabs;
        private TabPage LibraryTab;
        private ContextMenuStrip GenrePlayToolStripContext;
        private ToolStripMenuItem addGenreToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ContextMenuStrip GenreLibraryContext;
        private ToolStripMenuItem addFilesToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem deleteFilesToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toggleLockToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem playToolStripMenuItem1;
        #endregion

        #region PlaySchedule Mode

        public enum PlayScheduleMode
        {
            TALVONIAStudio,
            RemoteTrigger
        }
        #endregion

        #region Properties
        /// <summary>
        /// Auto-property; the constructor sets it to TALVONIAStudio.
        /// </summary>
        public PlayScheduleMode Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Channels 100 and 101 set no_bgm, raise the interval column minimum (10 by default) and
        /// hide the trigger panel; any other channel only clears no_bgm and leaves the minimum as
        /// it was.
        /// </summary>
        public void SetChannel(int channel)
        {
            theChannel = channel;

            if (theChannel == 100 || theChannel == 101)
            {
                no_bgm = true;
                ChannelAIntervalColumn.Minimum = (decimal)web_min_interval;
                rtUserControl.Visible = false;
            }
            else
            {
                no_bgm = false;
            }
        }

        /// <summary>
        /// With remove true the library view is always restored. With remove false the call
        /// toggles: a visible library is replaced by the trigger panel, which then slides in;
        /// otherwise the library comes back. UI work is marshalled with Invoke when called off the
        /// UI thread.
        /// </summary>
        public void ShowRemoteTrigger(bool remove)
        {
            if (remove)
            {
                // These visibility and text changes run on the calling thread; only the AutoScroll
                // change below is marshalled.
                LibraryControl.Visible = true;
                LibraryTab.Text = "Library";

                rtUserControl.Visible = false;

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.splitContainer2.Panel2.AutoScroll = true;
                    }));
                }
                else
                {
                    this.splitContainer2.Panel2.AutoScroll = true;
                }
            }
            else
            {
                if (LibraryControl.Visible == true)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            LibraryControl.Visible = false;
                            LibraryTab.Text = "Trigger Library";

                            rtUserControl.Visible = true;

                            // Panel scrolling is turned off while the trigger panel is shown and
                            // turned back on whenever the library returns.
                            this.splitContainer2.Panel2.AutoScroll = false;
                        }));
                    }
                    else
                    {
                        LibraryControl.Visible = false;
                        LibraryTab.Text = "Trigger Library";

                        rtUserControl.Visible = true;

                        this.splitContainer2.Panel2.AutoScroll = false;
                    }

                    // Slides the panel in from the right edge in 20-pixel steps; for a width of 95
                    // it moves to 95, 75, 55, 35 and 15, and the final step below pins it at 0.
                    for (int x = this.splitContainer1.Panel2.Width; x > 0; x -= 20)
                    {
                        if (this.InvokeRequired)
                        {
                            // Invoke waits for the delegate to finish, so the captured x is still
                            // the current step when the lambda runs.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                rtUserControl.Location = new Point(x, 13);
                                // DoEvents lets the form repaint between steps so the move can be
                                // seen.
                                Application.DoEvents();
                            }));
                        }
                        else
                        {
                            rtUserControl.Location = new Point(x, 13);
                            Application.DoEvents();
                        }
                    }

                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            // The loop stops above 0, so this sets the final left edge that
                            // matches the library's original position.
                            rtUserControl.Location = new Point(0, 13);
                        }));
                    }
                    else
                    {
                        rtUserControl.Location = new Point(0, 13);
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            LibraryControl.Visible = true;
                            LibraryTab.Text = "Library";

                            rtUserControl.Visible = false;

                            this.splitContainer2.Panel2.AutoScroll = true;
                        }));
                    }
                    else
                    {
                        LibraryControl.Visible = true;
                        LibraryTab.Text = "Library";

                        rtUserControl.Visible = false;

                        this.splitContainer2.Panel2.AutoScroll = true;
                    }
                }
            }
        }
        #endregion
        //============================================================================================================
        #region Database Implementation

        public PlayScheduleControl()
        {
            // The trigger panel is added to the same panel as the library at the same point, so
            // the two views share one area and only one is visible at a time.
            InitializeComponent();

            splitContainer2.Panel2.Controls.Add(rtUserControl);
            rtUserControl.Location = new Point(0, 13);
            LibraryControl.Visible = true;
            rtUserControl.Visible = false;

            debugTrace.Visible = false;
            // Moves the stop-time column to display position 3, which changes its on-screen place
            // without changing its index in the column collection.
            ChannelAStopTimeColumn.DisplayIndex = 3;

            Mode = PlayScheduleMode.TALVONIAStudio;

            // Subscribes the control to its own DataChanged event.
            DataChanged += new EventHandler<DataChangedEventArgs>(PlayScheduleControl_DataChanged);

            criteriaDialog = new CriteriaDialog();

            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            LibraryControl.ListViewItemSorter = lvwColumnSorter;

            // The debug menu entry is shown only when enable_debugging is set in code.
            if (enable_debugging)
                showDebugToolStripMenuItem.Visible = true;
            else
                showDebugToolStripMenuItem.Visible = false;
            //Debug ONLY!!!
            if (TestMode)
            {
                // Test mode fills the first 100 user library entries with numbered placeholder
                // files under the music folder, sets the play schedule counts and firmware,
                // unlocks editing and resets from this sample data.
                for (int x = 0; x < 100; x++)
                {
                    Global.RemoteApp.UserLibrary[x].FileID = x.ToString();
                    Global.RemoteApp.UserLibrary[x].FileName = x.ToString() + ".mp3";
                    Global.RemoteApp.UserLibrary[x].ForceReload = false;
                    Global.RemoteApp.UserLibrary[x].Keep = false;
                    Global.RemoteApp.UserLibrary[x].FileSize = 54321;
                    Global.RemoteApp.UserLibrary[x].FilePath = logclass.RootDir + "music\\" + x.ToString() + ".mp3";
                }
                Global.Unit.NumberChannelAPlaySchedules = 3;
                Global.Unit.NumberChannelBPlaySchedules = 3;
                Global.Unit.Firmware = "6.7";

                Lock(LockValues.LockNone);
                Reset(Global, 0);
                // Cleared again after the reset so the test data does not start flagged for
                // playlist cleanup.
                CleanupPlaylists = false;
            }
        }

        /// <summary>
        /// Greys out or restores the two visible tree levels (playlists and their files) and turns
        /// label editing, used for renaming, off or on to match.
        /// </summary>
        private void SetPlaylistEnabled(bool enabled)
        {
            Color color;
            if (!enabled)
            {
                color = SystemColors.GrayText;
                PlaylistControl.LabelEdit = false;
            }
            else
            {
                color = SystemColors.WindowText;
                PlaylistControl.LabelEdit = true;
            }
            foreach (TreeNode node1 in PlaylistControl.Nodes)
            {
                node1.ForeColor = color;
                foreach (TreeNode node2 in node1.Nodes)
                    node2.ForeColor = color;
            }
        }

        #region Lock
        private bool SettingContextMenu = false;
        private LockValues m_LockMode = LockValues.LockNone;
        /// <summary>
        /// Only LockAll and LockNone change the controls; any other mode is stored in m_LockMode
        /// and nothing else changes. Locking is true while the changes run so that value-change
        /// handlers can ignore them.
        /// </summary>
        public void Lock(LockValues mode)
        {
            bool calledByLock = false;
            // calledByLock is set only when the stored serial number matches the current unit's,
            // so a repeated mode is skipped only for the same unit and is re-applied after a unit
            // change.
            if ((Global != null) && mCurrentSerialNo.Equals(Global.Unit.SerialNo))
            {
                calledByLock = true;
                mCurrentSerialNo = Global.Unit.SerialNo;
            }
            if ((mode == m_LockMode) && calledByLock)
                return;

            m_LockMode = mode;
            Locking = true;

            if (mode == LockValues.LockAll)
            {
                schedulestrip.Enabled = false;
                this.ChannelPlayScheduleDataGrid.ReadOnly = true;
                SetPlaylistEnabled(false);
                // The library list is not disabled, only drawn in grey; its menu items are
                // switched off one by one below.
                this.LibraryControl.ForeColor = System.Drawing.SystemColors.GrayText;
                this.PlaylistContextMenu.Enabled = false;
                this.PlaylistControl.LabelEdit = false;
                this.addFilesToolStripMenuItem.Enabled = false;
                this.addFilesToSlotsToolStripMenuItem.Enabled = false;
                this.deleteFilesToolStripMenuItem.Enabled = false;
                this.toggleForceReloadToolStripMenuItem.Enabled = false;
                this.selectAllToolStripMenuItem.Enabled = false;
                this.selectByCriteriaToolStripMenuItem.Enabled = false;
                this.replaceFilesToolStripMenuItem.Enabled = false;
                // The trigger panel follows the same lock state as the rest of the control.
                rtUserControl.EnableState(false);
            }
            if (mode == LockValues.LockNone)
            {
                schedulestrip.Enabled = true;
                this.ChannelPlayScheduleDataGrid.ReadOnly = false;
                SetPlaylistEnabled(true);
                this.LibraryControl.ForeColor = System.Drawing.SystemColors.WindowText;
                this.PlaylistContextMenu.Enabled = true;
                this.PlaylistControl.LabelEdit = true;
                this.addFilesToolStripMenuItem.Enabled = true;
                this.addFilesToSlotsToolStripMenuItem.Enabled = true;
                this.deleteFilesToolStripMenuItem.Enabled = true;
                this.toggleForceReloadToolStripMenuItem.Enabled = true;
                this.toggleLockAudioToolStripMenuItem.Enabled = true;
                this.selectAllToolStripMenuItem.Enabled = true;
                this.selectByCriteriaToolStripMenuItem.Enabled = true;
                this.replaceFilesToolStripMenuItem.Enabled = true;
                rtUserControl.EnableState(true);
            }
            Locking = false;
        }
        #endregion
        #region SetCellDayOfWeek
        /// <summary>
        /// Writes the day text for one schedule entry into the grid. Index 3 maps to grid row 0, so
        /// the grid starts at the fourth schedule element. Entries of type 0 leave the cell as it
        /// is.
        /// </summary>
        private void SetCellDayOfWeek(TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[] schedule, int Index, DataGridView grid)
        {
            byte Btype = schedule[Index].Type;              // Type: 0 = Unused, 1 = Day Of week (1 = Sunday), 2 = Day of Month (18 = 18th day)
            byte Bdow = schedule[Index].DayOfWeek;        // Day below reflects values 0-9 for all/sun/mon/tues/wed/thurs/fri/sat/mon-fri/sat-sun
            byte Bdom = schedule[Index].DayOfMonth;       // DOM reflects values 10 - 41 for the 1st through the 31st
            if (schedule[Index].Type != 0)
            {
                string DayString;
                // A day of month of 0 means the day-of-week value selects the label. Days 1 to 31
                // use offset 9; for example, day 18 reads DayLabels[27]. A value of 32 reads
                // DayLabels[41], and any higher value clears the text.
                if (Bdom == 0)
                    DayString = DayLabels[(int)Bdow];
                else if (Bdom <= 31)
                    DayString = DayLabels[Bdom + 9];
                else if (Bdom == 32)
                    DayString = DayLabels[Bdom + 9];
                else
                    DayString = "";
                grid.Rows[Index - 3].Cells[0].Value = DayString;
            }
        }
        #endregion
        #region ArrayFuntions
        /// <summary>
        /// Checks to see if files in the library are available and of the same sample rate on the client side
        /// </summary>
        /// <param name="xGlobal"></param>
        /// <returns></returns>
        public FileSampleRateStatus GetSampleRates(TALVONIAStudioGlobal xGlobal)
        { 
            // Library entries are checked in order. aoKB stays true only if every used entry's
            // file exists, oKB becomes true once any file exists, and sampleRate keeps the first
            // rate read for comparison.
            TALVONIAStudioGlobal.TALVONIAStudioLibrary[] Library = xGlobal.Library;

            bool aoKB = true;
            bool oKB = false;
            int sampleRate = -1;
            bool sameSampleRate = true;
            bool empty = true;

            foreach (TALVONIAStudioGlobal.TALVONIAStudioLibrary library in Library)
            {
                #region Check For Empty Files
                // Entries with a null, empty or "----" FileID count as unused slots and are
                // ignored by all of the flags.
                if (library.FileID == null)
                    continue;
                if (library.FileID.Length == 0 || library.FileID.Equals("----"))
                    continue;
                #endregion

                empty = false; // not an empty library file

                if (System.IO.File.Exists(library.FilePath))
                {
                    oKB = true;
                    #region Check Sample Rates
                    try
                    {
                        // The first file read sets the reference rate; any later file with a
                        // different rate clears sameSampleRate, so rates 44100, 44100 and 48000
                        // give a different-rate result.
                        var file = TagLib.File.Create(library.FilePath);
                        if (sampleRate == -1)
                            sampleRate = file.Properties.AudioSampleRate;
                        else if (sampleRate != file.Properties.AudioSampleRate)
                        {
                            sameSampleRate = false;
                        }
                    }
                    catch (Exception) // either the file is corrupt or of a bad type
                    {
                        // A single unreadable file ends the whole scan at once with the error
                        // status, even if other files were fine.
                        return FileSampleRateStatus.ErrorOccurredReadingSampleRates;
                    }
                    #endregion

                }
                else
                {
                    aoKB = false;
                }
            }
            // Statuses are checked in priority order: no used entries, then no used file on disk,
            // then the four combinations of all-present and same-rate. For example, two present
            // files at 44100 and 48000 plus one missing file give NotAllOnDisk_DifferentRate.
            if (empty)
                return FileSampleRateStatus.LibraryEmpty;
            else if (!oKB) // Nothing on the disk
                return FileSampleRateStatus.NoFilesOnDisk;
            else if (aoKB == true && sameSampleRate == true) // everything on the disk, with all the same sample rate
                return FileSampleRateStatus.AllOnDisk_SameRate;
            else if (aoKB == true && sameSampleRate == false) // everything on the disk, without all the same sample rate
                return FileSampleRateStatus.AllOnDisk_DifferentRate;
            else if (aoKB == false && sameSampleRate == true) // not everything on the disk, with all the same sample rate
                return FileSampleRateStatus.NotAllOnDisk_SameRate;
            else if (aoKB == false && sameSampleRate == false) // not everything on the disk, without all the same sample rate
                return FileSampleRateStatus.NotAllOnDisk_DifferentRate;
            else
                return FileSampleRateStatus.ErrorOccurredReadingSampleRates;
        }
        #endregion

        /// <summary>
        /// Fills the genre column (subitem 6) of each library row from the first genre tag in its
        /// file and shows progress in a StatusForm as it goes. Rows without a readable file are set
        /// to "Unknown", and placeholder rows keep their text.
        /// </summary>
        private void FillInGenre()
        {
            StatusForm s = new StatusForm();
            GenreScanIndex = 0;
            s.Show();

            foreach (ListViewItem item in LibraryControl.Items)
            {
                GenreScanIndex++;
                string tmpStr = "Scanning Library Item# " + Convert.ToString(GenreScanIndex);
                s.setit(tmpStr, GenreScanIndex, LibraryControl.Items.Count);

                #region SetGenres
                // Subitem 2 holds the path, the layout set by ResetPlaylistAndLibrary; placeholder
                // rows hold "----" there and are skipped by the dash check.
                string filepath = item.SubItems[2].Text; // Get the filepath

                if (filepath == null)
                    continue;

                // Check for blank or nonexistent file paths
                if (filepath.StartsWith("-") || filepath.Length == 0)
                {
                    continue;
                }
                if (System.IO.File.Exists(item.SubItems[2].Text))
                {
                    try
                    {
                        var file = TagLib.File.Create(filepath);
                        // Only the first genre tag is used; a file with no genre tags, an
                        // unreadable file or a missing file all give "Unknown".
                        if (file.Tag.Genres.Length > 0)
                        {
                            string genre = file.Tag.Genres[0];
                            item.SubItems[6].Text = genre;
                        }
                        else
                        {
                            item.SubItems[6].Text = "Unknown";
                        }
                        
                    }
                    catch (Exception)
                    {
                        item.SubItems[6].Text = "Unknown";
                    }
                }
                else
                {
                    item.SubItems[6].Text = "Unknown";
                }
                #endregion
            }
            s.Close();
        }

        /// <summary>
        /// Each line always goes to the on-screen debug list. The shared SPDEBUG dictionary groups
        /// lines under one key per unit serial and channel, and a list is created the first time a
        /// key is used.
        /// </summary>
        private void AddDebug(string txt)
        {
            debuglist.Items.Add(txt);
            // While Tools > SP Debug is on, the line is also kept for the spDebug window, under the unit and channel.
            if (logclass.SPDEBUG != null)
            {
                string key = Global.Unit.SerialNo + " - Channel " + theChannel;
                if (!logclass.SPDEBUG.ContainsKey(key))
                    logclass.SPDEBUG.Add(key, new List<string>());
                logclass.SPDEBUG[key].Add(txt);
            }
        }
        /// <summary>
        /// Rebuilds the library list and the playlist tree for channel 0, 1, 100 or another value
        /// (treated as 101). Library rows keep their array positions, so row n shows slot n+1.
        /// Playlist children are resolved through their slot numbers into Library.
        /// </summary>
        private void ResetPlaylistAndLibrary(TALVONIAStudioGlobal xGlobal, int channel)
        {
            bool modified = false;
            string modify = "";

            TALVONIAStudioGlobal.TALVONIAStudioLibrary[] Library = xGlobal.Library;
            TALVONIAStudioGlobal.TALVONIAStudioPlayList[] Playlist;
            int noOfPlayList = 0;

            //This function gets called when the unit gets added to the PlaylistScheduler tree
            //The slot (size) is different per unit.
            //xGlobal.Unit.NumberChannelAPlayLists will change based on the slot

            if (channel == 0)
            {
                Playlist = xGlobal.ChannelAPlayList;
                noOfPlayList = xGlobal.Unit.NumberChannelAPlayLists;
                // A stored count above MAX_LISTS is replaced by a count of the named playlists,
                // and that count is written back as a byte into the unit record.
                if (noOfPlayList > TALVONIAStudioGlobal.MAX_LISTS)
                {
                    noOfPlayList = GetPlayListCount(0, xGlobal); //Count the playlists
                    xGlobal.Unit.NumberChannelAPlayLists = (byte)noOfPlayList;
                }
            }
            else if (channel == 1)
            {
                Playlist = xGlobal.ChannelBPlayList;
                noOfPlayList = xGlobal.Unit.NumberChannelBPlayLists;
                if (noOfPlayList > TALVONIAStudioGlobal.MAX_LISTS)
                {
                    noOfPlayList = GetPlayListCount(1, xGlobal); //Count the playlists
                    xGlobal.Unit.NumberChannelBPlayLists = (byte)noOfPlayList;
                }
            }
            else if (channel == 100) //From RT Tab
            {
                // RemoteCom cannot use HardCoded 180 anymore
                Library = xGlobal.RemoteApp.UserLibrary;
                // Remote channels take both the library and the playlist array from RemoteApp, but
                // they still use the unit's channel A or B playlist count.
                Playlist = xGlobal.RemoteApp.UserPlaylists[0];
                noOfPlayList = xGlobal.Unit.NumberChannelAPlayLists;
            }
            else
            {
                Library = xGlobal.RemoteApp.UserLibrary;
                Playlist = xGlobal.RemoteApp.UserPlaylists[1];
                noOfPlayList = xGlobal.Unit.NumberChannelBPlayLists;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    LibraryControl.Focus();
                }));
            }
            else
                LibraryControl.Focus();

            int alloc_size = TALVONIAStudioGlobal.MAX_FILES;
            // The row buffer size depends on theChannel from SetChannel, not on the channel
            // argument, so both should name the same channel.
            if (theChannel == 100 || theChannel == 101) alloc_size = TALVONIAStudioGlobal.MAX_USER_FILES;
           
            ListViewItem[] items = new ListViewItem[alloc_size];
            LibraryControl.Items.Clear();

            // Rows are filled by library index and stop at the buffer size, so library entries
            // beyond alloc_size are not shown.
            for (int libindex = 0; libindex < Library.Length; libindex++)
            {
                if (libindex >= items.Length) break;

                var item_to_remove = Library[libindex];
                if (item_to_remove.FileID == null)
                {
                    item_to_remove.FileID = "----";
                }
                bool remove = false;

                // Unused slots become placeholder rows of "----" with only the slot number filled
                // in, keeping the same eight-column layout as real files.
                if ((item_to_remove.FileID.Length == 0 || item_to_remove.FileID.Equals("----")) && !remove)
                {
                    var item = new ListViewItem("----");
                    items[libindex] = item;
                    string[] other = { "----", "----", (libindex + 1).ToString(), "----", "----", "----", "----" };
                    item.SubItems.AddRange(other);
                }
                else
                {
                    var item = new ListViewItem(item_to_remove.FileName);
                    items[libindex] = item;

                    // Subitem order is: ID 1, path 2, slot 3, force reload 4, size 5, genre 6,
                    // keep 7; FillInGenre and SetAlternatingRowColors read this order by index.
                    item.SubItems.Add(item_to_remove.FileID);
                    item.SubItems.Add(item_to_remove.FilePath);
                    item.SubItems.Add((libindex + 1).ToString());
                    item.SubItems.Add((item_to_remove.ForceReload) ? "Yes" : "No");
                    item.SubItems.Add(item_to_remove.FileSize.ToString());
                    item.SubItems.Add(item_to_remove.Genre);
                    item.SubItems.Add((item_to_remove.Keep) ? "Yes" : "No");
                }
            }
            // The whole buffer is added in one call, and then the row colours are set by the keep
            // flag and position.
            LibraryControl.Items.AddRange(items);
            SetAlternatingRowColors(LibraryControl, Color.White, Color.LightBlue);

            AddDebug("Clearing Playlist Nodes");
            PlaylistControl.Nodes.Clear();
            // Element 0 is skipped, since the counts include one extra for the library, so only
            // playlists 1 to count-1 become tree nodes.
            for (int x = 1; x < noOfPlayList; x++)
            {
                AddDebug("In Playlist " + x + "-->" + Playlist[x].PlayListName);
                TALVONIAStudioGlobal.TALVONIAStudioPlayList xplayList = Playlist[x];
                TreeNode TreeNode;
                bool IsMixList;

                // A playlist with no name gets its own index as its name, for example "3". That
                // name is written into the channel's array and into the local copy.
                if (xplayList.PlayListName.Length == 0)
                {
                    string temp_name = x.ToString();
                    TreeNode = PlaylistControl.Nodes.Add(temp_name, temp_name);

                    //write back the new name
                    if (channel == 0)
                    {
                        xGlobal.ChannelAPlayList[x].PlayListName = temp_name;
                    }
                    else if (channel == 1)
                    {
                        xGlobal.ChannelBPlayList[x].PlayListName = temp_name;
                    }
                    else if (channel == 100)
                    {
                        xGlobal.RemoteApp.UserPlaylists[0][x].PlayListName = temp_name;
                    }
                    else if (channel == 101)
                    {
                        xGlobal.RemoteApp.UserPlaylists[1][x].PlayListName = temp_name;
                    }

                    xplayList.PlayListName = temp_name;
                }
                else
                    TreeNode = PlaylistControl.Nodes.Add(xplayList.PlayListName, xplayList.PlayListName);

                // Type 2 marks a mix list: it uses image 1 instead of 0, and the flag is stored
                // with the playlist index in the node's tag.
                IsMixList = (xplayList.Type == 2);
                TreeNode.Tag = new PlaylistTag(x, IsMixList);
                if (IsMixList)
                {
                    TreeNode.ImageIndex = 1;
                    TreeNode.SelectedImageIndex = 1;
                }
                else
                {
                    TreeNode.ImageIndex = 0;
                    TreeNode.SelectedImageIndex = 0;
                }

                // A playlist claiming more than MAX_FILES entries is cut to MAX_FILES and
                // recorded; if several are cut, only the last name is reported.
                if (xplayList.Entries > Convert.ToUInt16(TALVONIAStudioGlobal.MAX_FILES))
                {
                    xplayList.Entries = Convert.ToUInt16(TALVONIAStudioGlobal.MAX_FILES);
                    modified = true;
                    modify = xplayList.PlayListName;
                }
                // A missing slot array is created empty, so the entry loop below reads zeros, and
                // those are skipped as slot -1.
                if (xplayList.PlaySlot == null)
                {
                    xplayList.PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_FILES];
                }
                for (int playindex = 0; playindex < xplayList.Entries; playindex++)
                {
                    AddDebug("Entry[" + playindex.ToString() + "] --> " + xplayList.PlaySlot[playindex].ToString());
                    // Keeps the low 15 bits and converts the 1-based slot to a library index; for
                    // example, 0x8005 gives 5, which is index 4, and a stored 0 gives -1.
                    int slot_to_map = (xplayList.PlaySlot[playindex] & 0x7fff) - 1; // get rid of '1' from older code, can't "++"" because we still need the original value
                    AddDebug("Maps To Slot -> " + slot_to_map.ToString());

                    if (slot_to_map < 0 || slot_to_map >= Library.Length) continue;

                    // Library is indexed with the mapped slot; slots outside the library are
                    // skipped above.
                    string fileid = Library[slot_to_map].FileID; // Assigned FileID to Library Entry
                    AddDebug("Which Maps To Library -> " + fileid);
                    if (fileid == null) fileid = "";
                    if (fileid.Length == 0)
                    {
                        fileid = "----";
                    }
                    // Unused library slots show as "Empty Slot n" using the 1-based slot number.
                    if (fileid.Equals("----"))
                        fileid = "Empty Slot " + (slot_to_map+1).ToString();

                    TreeNode node;
                    string filestring = Library[slot_to_map].FilePath; // Assigned Filepath to Library Entry
                    if (filestring == null) filestring = "";
                    if (filestring.Length == 0)
                    {
                        filestring = "----";
                    }

                    if (filestring.Length > 0)
                    {
                        // Each child node is keyed by file ID and labelled "ID <path>", with
                        // "----" standing in for a missing path.
                        node = TreeNode.Nodes.Add(fileid, fileid + " <" + filestring + ">");
                    }
                    else
                        node = TreeNode.Nodes.Add(fileid, fileid);
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
            }
            if (modified)
            {
                // Marks the data as changed before warning, so the shortened playlist counts as
                // unsaved.
                base.ValueChangedInternal(null, new EventArgs());
                MessageBox.Show("PlayList: '" + modify + "' lists over " + TALVONIAStudioGlobal.MAX_FILES + " entries, the extras have been removed. Be sure to save this record before continuing!");
            }
        }

        /// <summary>
        /// Counts the playlist elements whose name is not the empty string across the whole array
        /// (a null name also counts) and adds one for the library. Names "", "A", "B" and "" give
        /// 3. Any channel other than 1 counts channel A.
        /// </summary>
        public int GetPlayListCount(int channel, TALVONIAStudioGlobal xGlobal)
        {
            TALVONIAStudioGlobal.TALVONIAStudioPlayList[] Playlist = xGlobal.ChannelAPlayList;
            if (channel == 1)
            {
                Playlist = xGlobal.ChannelBPlayList;
            }
            int theCount = 0;
            foreach (TALVONIAStudioGlobal.TALVONIAStudioPlayList l in Playlist)
            {
                if (l.PlayListName != "")
                {
                    theCount += 1;
                }
            }
            return theCount + 1; //add 1 because it is an 0 based array and we need to add the library.
        }

        public void SetAlternatingRowColors(ListView lst, Color color1, Color color2)
        {
            foreach (ListViewItem item in lst.Items)
            {
                // Subitem 7 is the keep column; its ToString text contains the subitem's text, so
                // kept rows turn yellow whatever their position.
                string Test1 = item.SubItems[7].ToString().ToLower();
                if (Test1.Contains("yes"))
                {
                    item.BackColor = Color.Yellow;
                    continue;
                }
                // Other rows alternate by display index, so the pattern follows the current sort
                // order, and a yellow row still uses up its index.
                if (item.Index % 2 == 0)
                    item.BackColor = color1;
                else
                    item.BackColor = color2;
            }
        }

        public void InitRedRows()
        {
            for (int x = 0; x < the_red_rows.Length; x++) the_red_rows[x] = false;
        }

        /// <summary>
        /// Runs only when red_allow is set and the channel is 100. It paints the rows flagged in
        /// missing red and, when init is true, copies the flags into the_red_rows. missing must
        /// have an entry for every row index.
        /// </summary>
        public void MarkRedRows(bool[] missing, bool init)
        {
            if (!red_allow) return; // Do not allow this function to run if its not requested
            if (theChannel == 100)
            {
                foreach (ListViewItem item in LibraryControl.Items)
                {
                    if (missing[item.Index]) item.BackColor = Color.Red;
                    if (init) the_red_rows[item.Index] = missing[item.Index];
                }
            }
        }

        //==================================================
        #region Clean Up Code
        /// <summary>
        /// Clears the dirty flag when the control is cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            DataDirty = false;
        }
        #endregion

        #region PlayScheduleDayOfSchedule
        /// <summary>
        /// Rebuilds the day choices in a fixed order: index 0 "All", 1 to 7 the weekdays, 8 and 9
        /// the weekday and weekend groups, 10 to 40 days 1 to 31. SetCellDayOfWeek uses the same
        /// offset of 9 for days of the month.
        /// </summary>
        public void ResetPsDayOptions(TALVONIAStudioGlobal xGlobal)
        {
            ChannelADayColumn.Items.Clear();
            ChannelADayColumn.Items.Add("All");
            ChannelADayColumn.Items.Add("Sunday");
            ChannelADayColumn.Items.Add("Monday");
            ChannelADayColumn.Items.Add("Tuesday");
            ChannelADayColumn.Items.Add("Wednesday");
            ChannelADayColumn.Items.Add("Thursday");
            ChannelADayColumn.Items.Add("Friday");
            ChannelADayColumn.Items.Add("Saturday");
            ChannelADayColumn.Items.Add("Mon - Fri");
            ChannelADayColumn.Items.Add("Sat - Sun");
            ChannelADayColumn.Items.Add("1st Day");
            ChannelADayColumn.Items.Add("2nd Day");
            ChannelADayColumn.Items.Add("3rd Day");
            ChannelADayColumn.Items.Add("4th Day");
            ChannelADayColumn.Items.Add("5th Day");
            ChannelADayColumn.Items.Add("6th Day");
            ChannelADayColumn.Items.Add("7th Day");
            ChannelADayColumn.Items.Add("8th Day");
            ChannelADayColumn.Items.Add("9th Day");
            ChannelADayColumn.Items.Add("10th Day");
            ChannelADayColumn.Items.Add("11th Day");
            ChannelADayColumn.Items.Add("12th Day");
            ChannelADayColumn.Items.Add("13th Day");
            ChannelADayColumn.Items.Add("14th Day");
            ChannelADayColumn.Items.Add("15th Day");
            ChannelADayColumn.Items.Add("16th Day");
            ChannelADayColumn.Items.Add("17th Day");
            ChannelADayColumn.Items.Add("18th Day");
            ChannelADayColumn.Items.Add("19th Day");
            ChannelADayColumn.Items.Add("20th Day");
            ChannelADayColumn.Items.Add("21st Day");
            ChannelADayColumn.Items.Add("22nd Day");
            ChannelADayColumn.Items.Add("23rd Day");
            ChannelADayColumn.Items.Add("24th Day");
            ChannelADayColumn.Items.Add("25th Day");
            ChannelADayColumn.Items.Add("26th Day");
            ChannelADayColumn.Items.Add("27th Day");
            ChannelADayColumn.Items.Add("28th Day");
            ChannelADayColumn.Items.Add("29th Day");
            ChannelADayColumn.Items.Add("30th Day");
            ChannelADayColumn.Items.Add("31st Day");
            
            // "Failover" is appended at index 41 only outside the web app, when the firmware text
            // is non-empty, parses as at least 7.23 in invariant culture and allow_stream is set.
            // Text that is not a number makes Convert.ToDecimal throw.
            if (!BrinoFen.logclass.WebApp)
            {
                //PS2 Option Before Setup and Backup - "Failover"
                if(xGlobal.Unit.Firmware.Length>0)
                  if (Convert.ToDecimal(xGlobal.Unit.Firmware, System.Globalization.CultureInfo.InvariantCulture) >= (decimal)7.23 && allow_stream)
                  {
                      ChannelADayColumn.Items.Add("Failover");
                  }
            }
        }
        #endregion 
        #endregion
    }
}
