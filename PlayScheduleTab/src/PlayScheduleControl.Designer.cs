namespace PlayScheduleTab
{
    partial class PlayScheduleControl
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ChannelPlayScheduleDataGrid = new System.Windows.Forms.DataGridView();
            this.schedulestrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.defaultplay = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedPlayScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.editMultipleValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickPlayLinearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickPlayShuffleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarColumn1 = new CalendarColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.calendarColumn2 = new CalendarColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.timeColumn1 = new TimeColumn();
            this.timeColumn2 = new TimeColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.PlaylistControl = new TreeViewMS.TreeViewMS();
            this.filenameColumn = new System.Windows.Forms.ColumnHeader();
            this.idColumn = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.PlaylistContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPlaylistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarColumn3 = new CalendarColumn();
            this.timeColumn3 = new TimeColumn();
            this.calendarColumn4 = new CalendarColumn();
            this.timeColumn4 = new TimeColumn();
            this.calendarColumn5 = new CalendarColumn();
            this.timeColumn5 = new TimeColumn();
            this.calendarColumn6 = new CalendarColumn();
            this.timeColumn6 = new TimeColumn();
            this.shuffle = new System.Windows.Forms.ToolStripMenuItem();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullpathColumn = new System.Windows.Forms.ColumnHeader();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChannelAPlaySchedulePanel = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.LibraryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectByCriteriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPlaylistByGenreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slotColumn = new System.Windows.Forms.ColumnHeader();
            this.forceColumn = new System.Windows.Forms.ColumnHeader();
            this.addFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleForceReloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.filesizeColumn = new System.Windows.Forms.ColumnHeader();
            this.playlistTopSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.playlistSecondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.rename = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilesToSlotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChannelADayColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ChannelAStartDateColumn = new CalendarColumn();
            this.ChannelAStartTimeColumn = new TimeColumn();
            this.ChannelAStopDateColumn = new CalendarColumn();
            this.ChannelAStopTimeColumn = new TimeColumn();
            this.ChannelARepeatCountColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ChannelAIntervalColumn = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.ChannelAPlayActionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.createMixListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playlist1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.genreColumn = new System.Windows.Forms.ColumnHeader();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.scanAndUpdateGenresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTrace = new System.Windows.Forms.GroupBox();
            this.debuglist = new System.Windows.Forms.ListBox();
            this.cleardebug = new System.Windows.Forms.Button();
            this.preserveColumn = new System.Windows.Forms.ColumnHeader();
            this.toggleLockAudioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LibraryControl = new System.Windows.Forms.ListView();
            this.genreMixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ApplyToSchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LibraryTabs = new System.Windows.Forms.TabControl();
            this.LibraryTab = new System.Windows.Forms.TabPage();
            this.GenrePlayToolStripContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGenreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.GenreLibraryContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteFilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleLockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.playToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelPlayScheduleDataGrid)).BeginInit();
            this.schedulestrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.PlaylistContextMenu.SuspendLayout();
            this.ChannelAPlaySchedulePanel.SuspendLayout();
            this.LibraryContextMenu.SuspendLayout();
            this.debugTrace.SuspendLayout();
            this.LibraryTabs.SuspendLayout();
            this.GenrePlayToolStripContext.SuspendLayout();
            this.GenreLibraryContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelPlayScheduleDataGrid
            // 
            this.ChannelPlayScheduleDataGrid.AllowUserToAddRows = false;
            this.ChannelPlayScheduleDataGrid.AllowUserToDeleteRows = false;
            this.ChannelPlayScheduleDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ChannelADayColumn,
            this.ChannelAStartDateColumn,
            this.ChannelAStartTimeColumn,
            this.ChannelAStopDateColumn,
            this.ChannelAStopTimeColumn,
            this.ChannelARepeatCountColumn,
            this.ChannelAIntervalColumn,
            this.ChannelAPlayActionColumn});
            this.ChannelPlayScheduleDataGrid.ContextMenuStrip = this.schedulestrip;
            this.ChannelPlayScheduleDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelPlayScheduleDataGrid.Name = "ChannelPlayScheduleDataGrid";
            this.ChannelPlayScheduleDataGrid.TabIndex = 0;
            this.ChannelPlayScheduleDataGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ChannelPlayScheduleDataGrid_CellBeginEdit);
            this.ChannelPlayScheduleDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ChannelPlayScheduleDataGrid_CellClick);
            this.ChannelPlayScheduleDataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ChannelPlayScheduleDataGrid_CellEndEdit);
            this.ChannelPlayScheduleDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ChannelPlayScheduleDataGrid_DataError);
            this.ChannelPlayScheduleDataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ChannelPlayScheduleDataGrid_EditingControlShowing);
            this.ChannelPlayScheduleDataGrid.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ChannelPlayScheduleDataGrid_RowHeaderMouseClick);
            this.ChannelPlayScheduleDataGrid.Enter += new System.EventHandler(this.ChannelPlayScheduleDataGrid_Enter);
            this.ChannelPlayScheduleDataGrid.Leave += new System.EventHandler(this.ChannelPlayScheduleDataGrid_Leave);
            // 
            // ChannelADayColumn
            // 
            this.ChannelADayColumn.HeaderText = "Day";
            this.ChannelADayColumn.Name = "ChannelADayColumn";
            this.ChannelADayColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAStartDateColumn
            // 
            this.ChannelAStartDateColumn.HeaderText = "Start Date";
            this.ChannelAStartDateColumn.Name = "ChannelAStartDateColumn";
            this.ChannelAStartDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAStartTimeColumn
            // 
            this.ChannelAStartTimeColumn.HeaderText = "Start Time";
            this.ChannelAStartTimeColumn.Name = "ChannelAStartTimeColumn";
            this.ChannelAStartTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAStopDateColumn
            // 
            this.ChannelAStopDateColumn.HeaderText = "Stop Date";
            this.ChannelAStopDateColumn.Name = "ChannelAStopDateColumn";
            this.ChannelAStopDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAStopTimeColumn
            // 
            this.ChannelAStopTimeColumn.HeaderText = "Stop Time";
            this.ChannelAStopTimeColumn.Name = "ChannelAStopTimeColumn";
            this.ChannelAStopTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelARepeatCountColumn
            // 
            this.ChannelARepeatCountColumn.HeaderText = "Repeat";
            this.ChannelARepeatCountColumn.Items.AddRange(new object[] { "Continuous", "Play Once" });
            for (int count = 1; count <= 99; count++)
                this.ChannelARepeatCountColumn.Items.Add(count.ToString());
            this.ChannelARepeatCountColumn.Name = "ChannelARepeatCountColumn";
            this.ChannelARepeatCountColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAIntervalColumn
            // 
            this.ChannelAIntervalColumn.HeaderText = "Interval";
            this.ChannelAIntervalColumn.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.ChannelAIntervalColumn.Name = "ChannelAIntervalColumn";
            this.ChannelAIntervalColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChannelAPlayActionColumn
            // 
            this.ChannelAPlayActionColumn.HeaderText = "Play Action";
            this.ChannelAPlayActionColumn.Name = "ChannelAPlayActionColumn";
            this.ChannelAPlayActionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ChannelAPlayActionColumn.Width = 250;
            // 
            // schedulestrip
            // 
            this.schedulestrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultplay,
            this.deleteSelectedPlayScheduleToolStripMenuItem,
            this.toolStripSeparator4,
            this.editMultipleValuesToolStripMenuItem,
            this.quickPlayLinearToolStripMenuItem,
            this.quickPlayShuffleToolStripMenuItem,
            this.showDebugToolStripMenuItem});
            this.schedulestrip.Name = "schedulestrip";
            this.schedulestrip.Opening += new System.ComponentModel.CancelEventHandler(this.schedulestrip_Opening);
            // 
            // defaultplay
            // 
            this.defaultplay.Name = "defaultplay";
            this.defaultplay.Text = "Add Play Schedule";
            this.defaultplay.Click += new System.EventHandler(this.defaultplay_Click);
            // 
            // deleteSelectedPlayScheduleToolStripMenuItem
            // 
            this.deleteSelectedPlayScheduleToolStripMenuItem.Name = "deleteSelectedPlayScheduleToolStripMenuItem";
            this.deleteSelectedPlayScheduleToolStripMenuItem.Text = "Delete Selected Play Schedule";
            this.deleteSelectedPlayScheduleToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedPlayScheduleToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // editMultipleValuesToolStripMenuItem
            // 
            this.editMultipleValuesToolStripMenuItem.Enabled = false;
            this.editMultipleValuesToolStripMenuItem.Name = "editMultipleValuesToolStripMenuItem";
            this.editMultipleValuesToolStripMenuItem.Text = "Edit Multiple Values";
            this.editMultipleValuesToolStripMenuItem.Click += new System.EventHandler(this.editMultipleValuesToolStripMenuItem_Click);
            // 
            // quickPlayLinearToolStripMenuItem
            // 
            this.quickPlayLinearToolStripMenuItem.Name = "quickPlayLinearToolStripMenuItem";
            this.quickPlayLinearToolStripMenuItem.Text = "Quick Play (Linear)";
            this.quickPlayLinearToolStripMenuItem.Click += new System.EventHandler(this.quickPlayLinearToolStripMenuItem_Click);
            // 
            // quickPlayShuffleToolStripMenuItem
            // 
            this.quickPlayShuffleToolStripMenuItem.Name = "quickPlayShuffleToolStripMenuItem";
            this.quickPlayShuffleToolStripMenuItem.Text = "Quick Play (Shuffle)";
            this.quickPlayShuffleToolStripMenuItem.Click += new System.EventHandler(this.quickPlayShuffleToolStripMenuItem_Click);
            // 
            // showDebugToolStripMenuItem
            // 
            this.showDebugToolStripMenuItem.Name = "showDebugToolStripMenuItem";
            this.showDebugToolStripMenuItem.Text = "Show Debug";
            this.showDebugToolStripMenuItem.Click += new System.EventHandler(this.showDebugToolStripMenuItem_Click);
            // 
            // calendarColumn1 .. 6, timeColumn1 .. 6, dataGridViewTextBoxColumn1 .. 2 (not in the grid)
            // 
            this.calendarColumn1.HeaderText = "Start Date";
            this.calendarColumn2.HeaderText = "Stop Date";
            this.calendarColumn3.HeaderText = "Start Date";
            this.calendarColumn4.HeaderText = "Stop Date";
            this.calendarColumn5.HeaderText = "Start Date";
            this.calendarColumn6.HeaderText = "Stop Date";
            this.timeColumn1.HeaderText = "Start Time";
            this.timeColumn2.HeaderText = "Stop Time";
            this.timeColumn3.HeaderText = "Start Time";
            this.timeColumn4.HeaderText = "Stop Time";
            this.timeColumn5.HeaderText = "Start Time";
            this.timeColumn6.HeaderText = "Stop Time";
            this.dataGridViewTextBoxColumn1.HeaderText = "Start Time";
            this.dataGridViewTextBoxColumn2.HeaderText = "Stop Time";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.ChannelAPlaySchedulePanel);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(900, 600);
            this.splitContainer1.SplitterDistance = 220;
            this.splitContainer1.TabIndex = 0;
            // 
            // ChannelAPlaySchedulePanel
            // 
            this.ChannelAPlaySchedulePanel.Controls.Add(this.ChannelPlayScheduleDataGrid);
            this.ChannelAPlaySchedulePanel.Controls.Add(this.debugTrace);
            this.ChannelAPlaySchedulePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelAPlaySchedulePanel.Name = "ChannelAPlaySchedulePanel";
            this.ChannelAPlaySchedulePanel.TabIndex = 0;
            // 
            // debugTrace
            // 
            this.debugTrace.Controls.Add(this.debuglist);
            this.debugTrace.Controls.Add(this.cleardebug);
            this.debugTrace.Dock = System.Windows.Forms.DockStyle.Right;
            this.debugTrace.Name = "debugTrace";
            this.debugTrace.Size = new System.Drawing.Size(250, 220);
            this.debugTrace.TabIndex = 1;
            this.debugTrace.TabStop = false;
            this.debugTrace.Text = "Debug";
            // 
            // debuglist
            // 
            this.debuglist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debuglist.Name = "debuglist";
            this.debuglist.TabIndex = 0;
            // 
            // cleardebug
            // 
            this.cleardebug.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cleardebug.Name = "cleardebug";
            this.cleardebug.TabIndex = 1;
            this.cleardebug.Text = "Clear";
            this.cleardebug.Click += new System.EventHandler(this.cleardebug_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.PlaylistControl);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.LibraryControl);
            this.splitContainer2.Panel2.Controls.Add(this.LibraryTabs);
            this.splitContainer2.Panel2.Resize += new System.EventHandler(this.splitContainer2_Panel2_Resize);
            this.splitContainer2.Size = new System.Drawing.Size(900, 376);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Play Lists";
            // 
            // PlaylistControl
            // 
            this.PlaylistControl.AllowDrop = true;
            this.PlaylistControl.ContextMenuStrip = this.PlaylistContextMenu;
            this.PlaylistControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlaylistControl.HideSelection = false;
            this.PlaylistControl.ImageList = this.imageListTreeView;
            this.PlaylistControl.LabelEdit = true;
            this.PlaylistControl.Name = "PlaylistControl";
            this.PlaylistControl.ShowNodeToolTips = true;
            this.PlaylistControl.TabIndex = 1;
            this.PlaylistControl.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.PlaylistControl_AfterLabelEdit);
            this.PlaylistControl.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.PlaylistControl_BeforeLabelEdit);
            this.PlaylistControl.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.PlaylistControl_ItemDrag);
            this.PlaylistControl.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.PlaylistControl_NodeMouseHover);
            this.PlaylistControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.PlaylistControl_DragDrop);
            this.PlaylistControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.PlaylistControl_DragEnter);
            this.PlaylistControl.DragLeave += new System.EventHandler(this.PlaylistControl_DragLeave);
            this.PlaylistControl.DragOver += new System.Windows.Forms.DragEventHandler(this.PlaylistControl_DragOver);
            this.PlaylistControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PlaylistControl_KeyUp);
            // 
            // PlaylistContextMenu
            // 
            this.PlaylistContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlaylistToolStripMenuItem,
            this.addPlaylistByGenreToolStripMenuItem,
            this.genreMixToolStripMenuItem,
            this.createMixListToolStripMenuItem,
            this.playlistTopSeparator,
            this.rename,
            this.shuffle,
            this.playlistSecondSeparator,
            this.findToolStripMenuItem,
            this.ApplyToSchToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator5,
            this.scanAndUpdateGenresToolStripMenuItem});
            this.PlaylistContextMenu.Name = "PlaylistContextMenu";
            this.PlaylistContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PlaylistContextMenu_Opening);
            // 
            // addPlaylistToolStripMenuItem
            // 
            this.addPlaylistToolStripMenuItem.Name = "addPlaylistToolStripMenuItem";
            this.addPlaylistToolStripMenuItem.Text = "Add Playlist";
            this.addPlaylistToolStripMenuItem.Click += new System.EventHandler(this.addPlaylistToolStripMenuItem_Click);
            // 
            // addPlaylistByGenreToolStripMenuItem
            // 
            this.addPlaylistByGenreToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oneToolStripMenuItem});
            this.addPlaylistByGenreToolStripMenuItem.Name = "addPlaylistByGenreToolStripMenuItem";
            this.addPlaylistByGenreToolStripMenuItem.Text = "Add Playlist By Genre";
            // 
            // oneToolStripMenuItem
            // 
            this.oneToolStripMenuItem.Name = "oneToolStripMenuItem";
            this.oneToolStripMenuItem.Text = "one";
            // 
            // genreMixToolStripMenuItem
            // 
            this.genreMixToolStripMenuItem.Name = "genreMixToolStripMenuItem";
            this.genreMixToolStripMenuItem.Text = "Genre Mix...";
            this.genreMixToolStripMenuItem.Click += new System.EventHandler(this.genreMixToolStripMenuItem_Click);
            // 
            // createMixListToolStripMenuItem
            // 
            this.createMixListToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playlist1ToolStripMenuItem});
            this.createMixListToolStripMenuItem.Name = "createMixListToolStripMenuItem";
            this.createMixListToolStripMenuItem.Text = "Create Mix List With";
            this.createMixListToolStripMenuItem.DropDownOpening += new System.EventHandler(this.createMixListToolStripMenuItem_DropDownOpening);
            // 
            // playlist1ToolStripMenuItem
            // 
            this.playlist1ToolStripMenuItem.Name = "playlist1ToolStripMenuItem";
            this.playlist1ToolStripMenuItem.Text = "Playlist1";
            // 
            // playlistTopSeparator
            // 
            this.playlistTopSeparator.Name = "playlistTopSeparator";
            // 
            // rename
            // 
            this.rename.Name = "rename";
            this.rename.Text = "Rename";
            this.rename.Click += new System.EventHandler(this.rename_Click);
            // 
            // shuffle
            // 
            this.shuffle.CheckOnClick = true;
            this.shuffle.Name = "shuffle";
            this.shuffle.Text = "Shuffle";
            this.shuffle.CheckedChanged += new System.EventHandler(this.shuffle_CheckedChanged);
            // 
            // playlistSecondSeparator
            // 
            this.playlistSecondSeparator.Name = "playlistSecondSeparator";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Text = "Find In Library";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // ApplyToSchToolStripMenuItem
            // 
            this.ApplyToSchToolStripMenuItem.Name = "ApplyToSchToolStripMenuItem";
            this.ApplyToSchToolStripMenuItem.Text = "Apply To Schedule";
            this.ApplyToSchToolStripMenuItem.Click += new System.EventHandler(this.ApplyToSchToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // scanAndUpdateGenresToolStripMenuItem
            // 
            this.scanAndUpdateGenresToolStripMenuItem.Name = "scanAndUpdateGenresToolStripMenuItem";
            this.scanAndUpdateGenresToolStripMenuItem.Text = "Scan And Update Genres";
            this.scanAndUpdateGenresToolStripMenuItem.Click += new System.EventHandler(this.scanAndUpdateGenresToolStripMenuItem_Click);
            // 
            // LibraryTabs
            // 
            this.LibraryTabs.Controls.Add(this.LibraryTab);
            this.LibraryTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.LibraryTabs.Name = "LibraryTabs";
            this.LibraryTabs.SelectedIndex = 0;
            this.LibraryTabs.Size = new System.Drawing.Size(596, 22);
            this.LibraryTabs.TabIndex = 0;
            // 
            // LibraryTab
            // 
            this.LibraryTab.Name = "LibraryTab";
            this.LibraryTab.TabIndex = 0;
            this.LibraryTab.Text = "Library";
            // 
            // LibraryControl
            // 
            this.LibraryControl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.filenameColumn,
            this.idColumn,
            this.fullpathColumn,
            this.slotColumn,
            this.forceColumn,
            this.filesizeColumn,
            this.genreColumn,
            this.preserveColumn});
            this.LibraryControl.ContextMenuStrip = this.LibraryContextMenu;
            this.LibraryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LibraryControl.FullRowSelect = true;
            this.LibraryControl.HideSelection = false;
            this.LibraryControl.Name = "LibraryControl";
            this.LibraryControl.TabIndex = 1;
            this.LibraryControl.UseCompatibleStateImageBehavior = false;
            this.LibraryControl.View = System.Windows.Forms.View.Details;
            this.LibraryControl.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LibraryControl_ItemDrag);
            // 
            // library columns
            // 
            this.filenameColumn.Text = "Filename";
            this.filenameColumn.Width = 140;
            this.idColumn.Text = "ID";
            this.idColumn.Width = 80;
            this.fullpathColumn.Text = "Full Path";
            this.fullpathColumn.Width = 220;
            this.slotColumn.Text = "Slot";
            this.slotColumn.Width = 44;
            this.forceColumn.Text = "Force";
            this.forceColumn.Width = 50;
            this.filesizeColumn.Text = "File Size";
            this.filesizeColumn.Width = 80;
            this.genreColumn.Text = "Genre";
            this.genreColumn.Width = 90;
            this.preserveColumn.Text = "Lock";
            this.preserveColumn.Width = 50;
            // 
            // LibraryContextMenu
            // 
            this.LibraryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem,
            this.addFilesToSlotsToolStripMenuItem,
            this.deleteFilesToolStripMenuItem,
            this.replaceFilesToolStripMenuItem,
            this.toolStripSeparator1,
            this.toggleForceReloadToolStripMenuItem,
            this.toggleLockAudioToolStripMenuItem,
            this.toolStripSeparator2,
            this.selectAllToolStripMenuItem,
            this.selectByCriteriaToolStripMenuItem,
            this.toolStripSeparator3,
            this.playToolStripMenuItem});
            this.LibraryContextMenu.Name = "LibraryContextMenu";
            // 
            // addFilesToolStripMenuItem
            // 
            this.addFilesToolStripMenuItem.Name = "addFilesToolStripMenuItem";
            this.addFilesToolStripMenuItem.Text = "Add Files";
            this.addFilesToolStripMenuItem.Click += new System.EventHandler(this.addFilesToolStripMenuItem_Click);
            // 
            // addFilesToSlotsToolStripMenuItem
            // 
            this.addFilesToSlotsToolStripMenuItem.Name = "addFilesToSlotsToolStripMenuItem";
            this.addFilesToSlotsToolStripMenuItem.Text = "Add Files to Slots";
            this.addFilesToSlotsToolStripMenuItem.Click += new System.EventHandler(this.addFilesToSlotsToolStripMenuItem_Click);
            // 
            // deleteFilesToolStripMenuItem
            // 
            this.deleteFilesToolStripMenuItem.Name = "deleteFilesToolStripMenuItem";
            this.deleteFilesToolStripMenuItem.Text = "Delete Files";
            this.deleteFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteFilesToolStripMenuItem_Click);
            // 
            // replaceFilesToolStripMenuItem
            // 
            this.replaceFilesToolStripMenuItem.Name = "replaceFilesToolStripMenuItem";
            this.replaceFilesToolStripMenuItem.Text = "Replace Files";
            this.replaceFilesToolStripMenuItem.Click += new System.EventHandler(this.replaceFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toggleForceReloadToolStripMenuItem
            // 
            this.toggleForceReloadToolStripMenuItem.Name = "toggleForceReloadToolStripMenuItem";
            this.toggleForceReloadToolStripMenuItem.Text = "Toggle Force Reload";
            this.toggleForceReloadToolStripMenuItem.Click += new System.EventHandler(this.toggleForceReloadToolStripMenuItem_Click);
            // 
            // toggleLockAudioToolStripMenuItem
            // 
            this.toggleLockAudioToolStripMenuItem.Name = "toggleLockAudioToolStripMenuItem";
            this.toggleLockAudioToolStripMenuItem.Text = "Toggle Lock Audio";
            this.toggleLockAudioToolStripMenuItem.Click += new System.EventHandler(this.toggleLockAudioToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // selectByCriteriaToolStripMenuItem
            // 
            this.selectByCriteriaToolStripMenuItem.Name = "selectByCriteriaToolStripMenuItem";
            this.selectByCriteriaToolStripMenuItem.Text = "Select By Criteria...";
            this.selectByCriteriaToolStripMenuItem.Click += new System.EventHandler(this.selectByCriteriaToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Text = "Play";
            this.playToolStripMenuItem.Click += new System.EventHandler(this.playToolStripMenuItem_Click);
            // 
            // GenrePlayToolStripContext
            // 
            this.GenrePlayToolStripContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGenreToolStripMenuItem,
            this.toolStripSeparator6,
            this.deleteToolStripMenuItem1});
            this.GenrePlayToolStripContext.Name = "GenrePlayToolStripContext";
            this.addGenreToolStripMenuItem.Name = "addGenreToolStripMenuItem";
            this.addGenreToolStripMenuItem.Text = "Add Genre";
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Text = "Delete";
            // 
            // GenreLibraryContext
            // 
            this.GenreLibraryContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem1,
            this.toolStripSeparator9,
            this.deleteFilesToolStripMenuItem1,
            this.toolStripSeparator10,
            this.toggleLockToolStripMenuItem,
            this.toolStripSeparator11,
            this.playToolStripMenuItem1});
            this.GenreLibraryContext.Name = "GenreLibraryContext";
            this.addFilesToolStripMenuItem1.Name = "addFilesToolStripMenuItem1";
            this.addFilesToolStripMenuItem1.Text = "Add Files";
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.deleteFilesToolStripMenuItem1.Name = "deleteFilesToolStripMenuItem1";
            this.deleteFilesToolStripMenuItem1.Text = "Delete Files";
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toggleLockToolStripMenuItem.Name = "toggleLockToolStripMenuItem";
            this.toggleLockToolStripMenuItem.Text = "Toggle Lock";
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.playToolStripMenuItem1.Name = "playToolStripMenuItem1";
            this.playToolStripMenuItem1.Text = "Play";
            // 
            // imageList1, imageListTreeView (0 play list, 1 shuffled play list, 2 file), imageListDrag
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeView.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListTreeView.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListTreeView.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.Multiselect = true;
            // 
            // PlayScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PlayScheduleControl";
            this.Size = new System.Drawing.Size(900, 600);
            this.Resize += new System.EventHandler(this.PlayScheduleControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ChannelPlayScheduleDataGrid)).EndInit();
            this.schedulestrip.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.PlaylistContextMenu.ResumeLayout(false);
            this.ChannelAPlaySchedulePanel.ResumeLayout(false);
            this.LibraryContextMenu.ResumeLayout(false);
            this.debugTrace.ResumeLayout(false);
            this.LibraryTabs.ResumeLayout(false);
            this.GenrePlayToolStripContext.ResumeLayout(false);
            this.GenreLibraryContext.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
