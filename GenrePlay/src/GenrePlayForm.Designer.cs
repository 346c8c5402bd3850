namespace GenrePlay
{
    partial class GenrePlayForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenrePlayForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.GenreTabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.setAsADefalutGenreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GenreLibraryContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteFilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toggleLockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.playToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.AddToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.RenameToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setDefaultToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.GenreTabContextMenu.SuspendLayout();
            this.GenreLibraryContext.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.ContextMenuStrip = this.GenreTabContextMenu;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(543, 698);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseUp);
            // 
            // GenreTabContextMenu
            // 
            this.GenreTabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.toolStripSeparator4,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator5,
            this.setAsADefalutGenreToolStripMenuItem});
            this.GenreTabContextMenu.Name = "contextMenuStrip1";
            this.GenreTabContextMenu.Size = new System.Drawing.Size(189, 82);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = global::GenrePlay.Properties.Resources.rename;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.RenameToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(185, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::GenrePlay.Properties.Resources.delete_24x24;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(185, 6);
            // 
            // setAsADefalutGenreToolStripMenuItem
            // 
            this.setAsADefalutGenreToolStripMenuItem.Image = global::GenrePlay.Properties.Resources.Spell;
            this.setAsADefalutGenreToolStripMenuItem.Name = "setAsADefalutGenreToolStripMenuItem";
            this.setAsADefalutGenreToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.setAsADefalutGenreToolStripMenuItem.Text = "Set as a Defalut Genre";
            this.setAsADefalutGenreToolStripMenuItem.Click += new System.EventHandler(this.setAsADefalutGenreToolStripMenuItem_Click);
            // 
            // GenreLibraryContext
            // 
            this.GenreLibraryContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem1,
            this.toolStripSeparator6,
            this.deleteFilesToolStripMenuItem1,
            this.toolStripSeparator7,
            this.toggleLockToolStripMenuItem,
            this.toolStripSeparator8,
            this.playToolStripMenuItem1});
            this.GenreLibraryContext.Name = "GenreLibraryContext";
            this.GenreLibraryContext.Size = new System.Drawing.Size(142, 110);
            this.GenreLibraryContext.Opening += new System.ComponentModel.CancelEventHandler(this.GenreLibraryContext_Opening);
            // 
            // addFilesToolStripMenuItem1
            // 
            this.addFilesToolStripMenuItem1.Image = global::GenrePlay.Properties.Resources.write;
            this.addFilesToolStripMenuItem1.Name = "addFilesToolStripMenuItem1";
            this.addFilesToolStripMenuItem1.Size = new System.Drawing.Size(141, 22);
            this.addFilesToolStripMenuItem1.Text = "Add File(s)";
            this.addFilesToolStripMenuItem1.Click += new System.EventHandler(this.addFilesToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(138, 6);
            // 
            // deleteFilesToolStripMenuItem1
            // 
            this.deleteFilesToolStripMenuItem1.Image = global::GenrePlay.Properties.Resources.stop;
            this.deleteFilesToolStripMenuItem1.Name = "deleteFilesToolStripMenuItem1";
            this.deleteFilesToolStripMenuItem1.Size = new System.Drawing.Size(141, 22);
            this.deleteFilesToolStripMenuItem1.Text = "Delete File(s)";
            this.deleteFilesToolStripMenuItem1.Click += new System.EventHandler(this.deleteFilesToolStripMenuItem1_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(138, 6);
            // 
            // toggleLockToolStripMenuItem
            // 
            this.toggleLockToolStripMenuItem.Image = global::GenrePlay.Properties.Resources.lock1;
            this.toggleLockToolStripMenuItem.Name = "toggleLockToolStripMenuItem";
            this.toggleLockToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.toggleLockToolStripMenuItem.Text = "Toggle Lock";
            this.toggleLockToolStripMenuItem.Click += new System.EventHandler(this.toggleLockToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(138, 6);
            // 
            // playToolStripMenuItem1
            // 
            this.playToolStripMenuItem1.Image = global::GenrePlay.Properties.Resources.play;
            this.playToolStripMenuItem1.Name = "playToolStripMenuItem1";
            this.playToolStripMenuItem1.Size = new System.Drawing.Size(141, 22);
            this.playToolStripMenuItem1.Text = "Play";
            this.playToolStripMenuItem1.Click += new System.EventHandler(this.playToolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripButton,
            this.toolStripSeparator1,
            this.RenameToolStripButton,
            this.toolStripSeparator2,
            this.DeleteToolStripButton,
            this.toolStripSeparator3,
            this.setDefaultToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(543, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // AddToolStripButton
            // 
            this.AddToolStripButton.Image = global::GenrePlay.Properties.Resources.add_24x24;
            this.AddToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddToolStripButton.Name = "AddToolStripButton";
            this.AddToolStripButton.Size = new System.Drawing.Size(83, 22);
            this.AddToolStripButton.Text = "Add Genre";
            this.AddToolStripButton.Click += new System.EventHandler(this.AddToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // RenameToolStripButton
            // 
            this.RenameToolStripButton.Image = global::GenrePlay.Properties.Resources.rename;
            this.RenameToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RenameToolStripButton.Name = "RenameToolStripButton";
            this.RenameToolStripButton.Size = new System.Drawing.Size(70, 22);
            this.RenameToolStripButton.Text = "Rename";
            this.RenameToolStripButton.Click += new System.EventHandler(this.RenameToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // DeleteToolStripButton
            // 
            this.DeleteToolStripButton.Image = global::GenrePlay.Properties.Resources.delete_24x24;
            this.DeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteToolStripButton.Name = "DeleteToolStripButton";
            this.DeleteToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.DeleteToolStripButton.Text = "Delete";
            this.DeleteToolStripButton.Click += new System.EventHandler(this.DeleteToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // setDefaultToolStripButton
            // 
            this.setDefaultToolStripButton.Image = global::GenrePlay.Properties.Resources.Spell;
            this.setDefaultToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setDefaultToolStripButton.Name = "setDefaultToolStripButton";
            this.setDefaultToolStripButton.Size = new System.Drawing.Size(100, 22);
            this.setDefaultToolStripButton.Text = "Set As Default";
            this.setDefaultToolStripButton.Click += new System.EventHandler(this.setAsADefalutGenreToolStripMenuItem_Click);
            // 
            // GenrePlayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 723);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenrePlayForm";
            this.Text = "Genre Play Library";
            this.Load += new System.EventHandler(this.GenrePlayForm_Load);
            this.LocationChanged += new System.EventHandler(this.GenrePlayForm_LocationChanged);
            this.GenreTabContextMenu.ResumeLayout(false);
            this.GenreLibraryContext.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ContextMenuStrip GenreTabContextMenu;
        private System.Windows.Forms.ContextMenuStrip GenreLibraryContext;
        private System.Windows.Forms.ToolStripMenuItem addFilesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteFilesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toggleLockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton AddToolStripButton;
        private System.Windows.Forms.ToolStripButton RenameToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton DeleteToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem setAsADefalutGenreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton setDefaultToolStripButton;
    }
}
