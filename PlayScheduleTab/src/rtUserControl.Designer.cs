namespace PlayScheduleTab
{
    partial class rtUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllByCriteriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleForceReloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.replaceFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilesToSlotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RTLibraryControl = new System.Windows.Forms.ListView();
            this.filenameColumn = new System.Windows.Forms.ColumnHeader();
            this.idColumn = new System.Windows.Forms.ColumnHeader();
            this.fullpathColumn = new System.Windows.Forms.ColumnHeader();
            this.slotColumn = new System.Windows.Forms.ColumnHeader();
            this.forceColumn = new System.Windows.Forms.ColumnHeader();
            this.filesizeColumn = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Remote Trigger Library";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(185, 6);
            // 
            // selectAllByCriteriaToolStripMenuItem
            // 
            this.selectAllByCriteriaToolStripMenuItem.Name = "selectAllByCriteriaToolStripMenuItem";
            this.selectAllByCriteriaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectAllByCriteriaToolStripMenuItem.Text = "Select All By Criteria...";
            this.selectAllByCriteriaToolStripMenuItem.Click += new System.EventHandler(this.selectAllByCriteriaToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(185, 6);
            // 
            // toggleForceReloadToolStripMenuItem
            // 
            this.toggleForceReloadToolStripMenuItem.Name = "toggleForceReloadToolStripMenuItem";
            this.toggleForceReloadToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.toggleForceReloadToolStripMenuItem.Text = "Toggle Force Reload";
            this.toggleForceReloadToolStripMenuItem.Click += new System.EventHandler(this.toggleForceReloadToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(185, 6);
            // 
            // replaceFilesToolStripMenuItem
            // 
            this.replaceFilesToolStripMenuItem.Name = "replaceFilesToolStripMenuItem";
            this.replaceFilesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.replaceFilesToolStripMenuItem.Text = "Replace Files";
            this.replaceFilesToolStripMenuItem.Click += new System.EventHandler(this.replaceFilesToolStripMenuItem_Click);
            // 
            // deleteFilesToolStripMenuItem
            // 
            this.deleteFilesToolStripMenuItem.Name = "deleteFilesToolStripMenuItem";
            this.deleteFilesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.deleteFilesToolStripMenuItem.Text = "Delete Files";
            this.deleteFilesToolStripMenuItem.Click += new System.EventHandler(this.deleteFilesToolStripMenuItem_Click);
            // 
            // addFilesToSlotsToolStripMenuItem
            // 
            this.addFilesToSlotsToolStripMenuItem.Name = "addFilesToSlotsToolStripMenuItem";
            this.addFilesToSlotsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.addFilesToSlotsToolStripMenuItem.Text = "Add Files to Slots";
            this.addFilesToSlotsToolStripMenuItem.Click += new System.EventHandler(this.addFilesToSlotsToolStripMenuItem_Click);
            // 
            // addFilesToolStripMenuItem
            // 
            this.addFilesToolStripMenuItem.Name = "addFilesToolStripMenuItem";
            this.addFilesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.addFilesToolStripMenuItem.Text = "Add Files";
            this.addFilesToolStripMenuItem.Click += new System.EventHandler(this.addFilesToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem,
            this.addFilesToSlotsToolStripMenuItem,
            this.deleteFilesToolStripMenuItem,
            this.replaceFilesToolStripMenuItem,
            this.toolStripSeparator2,
            this.toggleForceReloadToolStripMenuItem,
            this.toolStripSeparator3,
            this.selectAllToolStripMenuItem,
            this.selectAllByCriteriaToolStripMenuItem,
            this.toolStripSeparator4,
            this.playToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(189, 198);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.playToolStripMenuItem.Text = "Play";
            this.playToolStripMenuItem.Click += new System.EventHandler(this.playToolStripMenuItem_Click);
            // 
            // RTLibraryControl
            // 
            this.RTLibraryControl.AllowDrop = true;
            this.RTLibraryControl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.filenameColumn,
            this.idColumn,
            this.fullpathColumn,
            this.slotColumn,
            this.forceColumn,
            this.filesizeColumn});
            this.RTLibraryControl.ContextMenuStrip = this.contextMenuStrip1;
            this.RTLibraryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTLibraryControl.FullRowSelect = true;
            this.RTLibraryControl.Location = new System.Drawing.Point(0, 0);
            this.RTLibraryControl.Margin = new System.Windows.Forms.Padding(2);
            this.RTLibraryControl.Name = "RTLibraryControl";
            this.RTLibraryControl.Size = new System.Drawing.Size(674, 444);
            this.RTLibraryControl.TabIndex = 6;
            this.RTLibraryControl.UseCompatibleStateImageBehavior = false;
            this.RTLibraryControl.View = System.Windows.Forms.View.Details;
            // 
            // filenameColumn
            // 
            this.filenameColumn.DisplayIndex = 2;
            this.filenameColumn.Text = "Filename";
            this.filenameColumn.Width = 138;
            // 
            // idColumn
            // 
            this.idColumn.DisplayIndex = 3;
            this.idColumn.Text = "ID";
            this.idColumn.Width = 85;
            // 
            // fullpathColumn
            // 
            this.fullpathColumn.DisplayIndex = 4;
            this.fullpathColumn.Text = "Full Path";
            this.fullpathColumn.Width = 237;
            // 
            // slotColumn
            // 
            this.slotColumn.DisplayIndex = 0;
            this.slotColumn.Text = "Slot";
            this.slotColumn.Width = 44;
            // 
            // forceColumn
            // 
            this.forceColumn.DisplayIndex = 1;
            this.forceColumn.Text = "Force";
            this.forceColumn.Width = 50;
            // 
            // filesizeColumn
            // 
            this.filesizeColumn.Text = "File Size";
            this.filesizeColumn.Width = 100;
            // 
            // rtUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RTLibraryControl);
            this.Name = "rtUserControl";
            this.Size = new System.Drawing.Size(674, 444);
            this.Load += new System.EventHandler(this.rtLibrary_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem selectAllByCriteriaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toggleForceReloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem replaceFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFilesToSlotsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFilesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ListView RTLibraryControl;
        private System.Windows.Forms.ColumnHeader filenameColumn;
        private System.Windows.Forms.ColumnHeader idColumn;
        private System.Windows.Forms.ColumnHeader fullpathColumn;
        private System.Windows.Forms.ColumnHeader slotColumn;
        private System.Windows.Forms.ColumnHeader forceColumn;
        private System.Windows.Forms.ColumnHeader filesizeColumn;
    }
}
