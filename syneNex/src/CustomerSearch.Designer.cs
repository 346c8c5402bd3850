namespace syneNex
{
    partial class CustomerSearch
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerSearch));
            this.QueryResultsDataGrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvisibleSerialNumberColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createConnectBackForSelectedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.createLoadBacksForSelectedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSelectedRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterString = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.teleRadioButton = new System.Windows.Forms.RadioButton();
            this.cutomerRadioButton = new System.Windows.Forms.RadioButton();
            this.accountRadioButton = new System.Windows.Forms.RadioButton();
            this.groupRadioButton = new System.Windows.Forms.RadioButton();
            this.serialRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbsRadioButton = new System.Windows.Forms.RadioButton();
            this.loadsRadioButton = new System.Windows.Forms.RadioButton();
            this.mainRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progress = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultsDataGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // QueryResultsDataGrid
            // 
            this.QueryResultsDataGrid.AllowUserToAddRows = false;
            this.QueryResultsDataGrid.AllowUserToDeleteRows = false;
            this.QueryResultsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.QueryResultsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.InvisibleSerialNumberColumn4});
            this.QueryResultsDataGrid.ContextMenuStrip = this.contextMenuStrip1;
            this.QueryResultsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QueryResultsDataGrid.Location = new System.Drawing.Point(0, 128);
            this.QueryResultsDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.QueryResultsDataGrid.Name = "QueryResultsDataGrid";
            this.QueryResultsDataGrid.ReadOnly = true;
            this.QueryResultsDataGrid.RowHeadersVisible = false;
            this.QueryResultsDataGrid.RowTemplate.Height = 24;
            this.QueryResultsDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.QueryResultsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.QueryResultsDataGrid.Size = new System.Drawing.Size(386, 534);
            this.QueryResultsDataGrid.TabIndex = 3;
            this.QueryResultsDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellClick);
            this.QueryResultsDataGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.QueryResultsDataGrid_CellMouseClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            // 
            // InvisibleSerialNumberColumn4
            // 
            this.InvisibleSerialNumberColumn4.HeaderText = "InvisibleSerialNumberColumn";
            this.InvisibleSerialNumberColumn4.Name = "InvisibleSerialNumberColumn4";
            this.InvisibleSerialNumberColumn4.ReadOnly = true;
            this.InvisibleSerialNumberColumn4.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createConnectBackForSelectedItemsToolStripMenuItem,
            this.toolStripSeparator1,
            this.createLoadBacksForSelectedItemsToolStripMenuItem,
            this.toolStripSeparator2,
            this.deleteSelectedRecordsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(289, 82);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // createConnectBackForSelectedItemsToolStripMenuItem
            // 
            this.createConnectBackForSelectedItemsToolStripMenuItem.Name = "createConnectBackForSelectedItemsToolStripMenuItem";
            this.createConnectBackForSelectedItemsToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.createConnectBackForSelectedItemsToolStripMenuItem.Text = "Create Connect-Backs for Selected Items";
            this.createConnectBackForSelectedItemsToolStripMenuItem.Click += new System.EventHandler(this.createConnectBackForSelectedItemsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(285, 6);
            // 
            // createLoadBacksForSelectedItemsToolStripMenuItem
            // 
            this.createLoadBacksForSelectedItemsToolStripMenuItem.Name = "createLoadBacksForSelectedItemsToolStripMenuItem";
            this.createLoadBacksForSelectedItemsToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.createLoadBacksForSelectedItemsToolStripMenuItem.Text = "Create Loads for Selected Items";
            this.createLoadBacksForSelectedItemsToolStripMenuItem.Click += new System.EventHandler(this.createLoadBacksForSelectedItemsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(285, 6);
            // 
            // deleteSelectedRecordsToolStripMenuItem
            // 
            this.deleteSelectedRecordsToolStripMenuItem.Name = "deleteSelectedRecordsToolStripMenuItem";
            this.deleteSelectedRecordsToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.deleteSelectedRecordsToolStripMenuItem.Text = "Delete Selected Records";
            this.deleteSelectedRecordsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedRecordsToolStripMenuItem_Click);
            // 
            // filterString
            // 
            this.filterString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterString.Location = new System.Drawing.Point(11, 15);
            this.filterString.Margin = new System.Windows.Forms.Padding(2);
            this.filterString.MaxLength = 64;
            this.filterString.Name = "filterString";
            this.filterString.Size = new System.Drawing.Size(364, 20);
            this.filterString.TabIndex = 1;
            this.filterString.TextChanged += new System.EventHandler(this.filterString_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox2.Controls.Add(this.teleRadioButton);
            this.groupBox2.Controls.Add(this.cutomerRadioButton);
            this.groupBox2.Controls.Add(this.accountRadioButton);
            this.groupBox2.Controls.Add(this.groupRadioButton);
            this.groupBox2.Controls.Add(this.serialRadioButton);
            this.groupBox2.Location = new System.Drawing.Point(0, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(386, 40);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Search Type:";
            // 
            // teleRadioButton
            // 
            this.teleRadioButton.AutoSize = true;
            this.teleRadioButton.Location = new System.Drawing.Point(290, 17);
            this.teleRadioButton.Name = "teleRadioButton";
            this.teleRadioButton.Size = new System.Drawing.Size(93, 17);
            this.teleRadioButton.TabIndex = 4;
            this.teleRadioButton.Text = "Telephone No";
            this.teleRadioButton.UseVisualStyleBackColor = true;
            this.teleRadioButton.CheckedChanged += new System.EventHandler(this.teleRadioButton_CheckedChanged);
            // 
            // cutomerRadioButton
            // 
            this.cutomerRadioButton.AutoSize = true;
            this.cutomerRadioButton.Location = new System.Drawing.Point(67, 17);
            this.cutomerRadioButton.Name = "cutomerRadioButton";
            this.cutomerRadioButton.Size = new System.Drawing.Size(69, 17);
            this.cutomerRadioButton.TabIndex = 3;
            this.cutomerRadioButton.Text = "Customer";
            this.cutomerRadioButton.UseVisualStyleBackColor = true;
            this.cutomerRadioButton.CheckedChanged += new System.EventHandler(this.cutomerRadioButton_CheckedChanged);
            // 
            // accountRadioButton
            // 
            this.accountRadioButton.AutoSize = true;
            this.accountRadioButton.Location = new System.Drawing.Point(142, 17);
            this.accountRadioButton.Name = "accountRadioButton";
            this.accountRadioButton.Size = new System.Drawing.Size(82, 17);
            this.accountRadioButton.TabIndex = 2;
            this.accountRadioButton.Text = "Account No";
            this.accountRadioButton.UseVisualStyleBackColor = true;
            this.accountRadioButton.CheckedChanged += new System.EventHandler(this.accountRadioButton_CheckedChanged);
            // 
            // groupRadioButton
            // 
            this.groupRadioButton.AutoSize = true;
            this.groupRadioButton.Location = new System.Drawing.Point(230, 17);
            this.groupRadioButton.Name = "groupRadioButton";
            this.groupRadioButton.Size = new System.Drawing.Size(54, 17);
            this.groupRadioButton.TabIndex = 1;
            this.groupRadioButton.Text = "Group";
            this.groupRadioButton.UseVisualStyleBackColor = true;
            this.groupRadioButton.CheckedChanged += new System.EventHandler(this.groupRadioButton_CheckedChanged);
            // 
            // serialRadioButton
            // 
            this.serialRadioButton.AutoSize = true;
            this.serialRadioButton.Location = new System.Drawing.Point(10, 17);
            this.serialRadioButton.Name = "serialRadioButton";
            this.serialRadioButton.Size = new System.Drawing.Size(51, 17);
            this.serialRadioButton.TabIndex = 0;
            this.serialRadioButton.Text = "Serial";
            this.serialRadioButton.UseVisualStyleBackColor = true;
            this.serialRadioButton.CheckedChanged += new System.EventHandler(this.serialRadioButton_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox3.Controls.Add(this.cbsRadioButton);
            this.groupBox3.Controls.Add(this.loadsRadioButton);
            this.groupBox3.Controls.Add(this.mainRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(386, 40);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Record Type:";
            // 
            // cbsRadioButton
            // 
            this.cbsRadioButton.AutoSize = true;
            this.cbsRadioButton.Location = new System.Drawing.Point(126, 17);
            this.cbsRadioButton.Name = "cbsRadioButton";
            this.cbsRadioButton.Size = new System.Drawing.Size(98, 17);
            this.cbsRadioButton.TabIndex = 6;
            this.cbsRadioButton.Text = "Connect-Backs";
            this.cbsRadioButton.UseVisualStyleBackColor = true;
            this.cbsRadioButton.CheckedChanged += new System.EventHandler(this.cbsRadioButton_CheckedChanged);
            // 
            // loadsRadioButton
            // 
            this.loadsRadioButton.AutoSize = true;
            this.loadsRadioButton.Location = new System.Drawing.Point(258, 17);
            this.loadsRadioButton.Name = "loadsRadioButton";
            this.loadsRadioButton.Size = new System.Drawing.Size(54, 17);
            this.loadsRadioButton.TabIndex = 5;
            this.loadsRadioButton.Text = "Loads";
            this.loadsRadioButton.UseVisualStyleBackColor = true;
            this.loadsRadioButton.CheckedChanged += new System.EventHandler(this.loadsRadioButton_CheckedChanged);
            // 
            // mainRadioButton
            // 
            this.mainRadioButton.AutoSize = true;
            this.mainRadioButton.Location = new System.Drawing.Point(46, 17);
            this.mainRadioButton.Name = "mainRadioButton";
            this.mainRadioButton.Size = new System.Drawing.Size(48, 17);
            this.mainRadioButton.TabIndex = 4;
            this.mainRadioButton.Text = "Main";
            this.mainRadioButton.UseVisualStyleBackColor = true;
            this.mainRadioButton.CheckedChanged += new System.EventHandler(this.mainRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.filterString);
            this.groupBox1.Location = new System.Drawing.Point(0, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 43);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Enter Filter String:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 128);
            this.panel1.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Column3";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "InvisibleSerialNumberColumn";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // progress
            // 
            this.progress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progress.Location = new System.Drawing.Point(0, 639);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(386, 23);
            this.progress.TabIndex = 7;
            this.progress.Visible = false;
            // 
            // CustomerSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 662);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.QueryResultsDataGrid);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(402, 700);
            this.Name = "CustomerSearch";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record Search";
            this.Load += new System.EventHandler(this.CustomerSearch_Load);
            this.ResizeEnd += new System.EventHandler(this.CustomerSearch_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.CustomerSearch_LocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultsDataGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView QueryResultsDataGrid;
        public System.Windows.Forms.TextBox filterString;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvisibleSerialNumberColumn4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem createConnectBackForSelectedItemsToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton cutomerRadioButton;
        private System.Windows.Forms.RadioButton accountRadioButton;
        private System.Windows.Forms.RadioButton groupRadioButton;
        private System.Windows.Forms.RadioButton serialRadioButton;
        private System.Windows.Forms.RadioButton teleRadioButton;
        private System.Windows.Forms.ToolStripMenuItem createLoadBacksForSelectedItemsToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton cbsRadioButton;
        private System.Windows.Forms.RadioButton loadsRadioButton;
        private System.Windows.Forms.RadioButton mainRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedRecordsToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progress;
    }
}
