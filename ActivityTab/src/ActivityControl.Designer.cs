using System;
using System.Collections.Generic;

namespace ActivityTab
{
    public partial class ActivityControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ActivityListView = new System.Windows.Forms.ListView();
            this.ActivityNumber = new System.Windows.Forms.ColumnHeader();
            this.ActivityDateTime = new System.Windows.Forms.ColumnHeader();
            this.ActivityHost = new System.Windows.Forms.ColumnHeader();
            this.ActivityType = new System.Windows.Forms.ColumnHeader();
            this.ActivityScheduleNo = new System.Windows.Forms.ColumnHeader();
            this.ActivityDescription = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.goToRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActivityListView
            // 
            this.ActivityListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ActivityListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ActivityNumber,
            this.ActivityDateTime,
            this.ActivityHost,
            this.ActivityType,
            this.ActivityScheduleNo,
            this.ActivityDescription});
            this.ActivityListView.ContextMenuStrip = this.contextMenuStrip1;
            this.ActivityListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActivityListView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ActivityListView.FullRowSelect = true;
            this.ActivityListView.Location = new System.Drawing.Point(0, 0);
            this.ActivityListView.Margin = new System.Windows.Forms.Padding(0);
            this.ActivityListView.MultiSelect = false;
            this.ActivityListView.Name = "ActivityListView";
            this.ActivityListView.Size = new System.Drawing.Size(1008, 601);
            this.ActivityListView.TabIndex = 1;
            this.ActivityListView.UseCompatibleStateImageBehavior = false;
            this.ActivityListView.View = System.Windows.Forms.View.Details;
            this.ActivityListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ActivityListView_MouseDown);
            // 
            // ActivityNumber
            // 
            this.ActivityNumber.Text = "";
            this.ActivityNumber.Width = 0;
            // 
            // ActivityDateTime
            // 
            this.ActivityDateTime.Text = "Date / Time";
            this.ActivityDateTime.Width = 140;
            // 
            // ActivityHost
            // 
            this.ActivityHost.Text = "Host";
            this.ActivityHost.Width = 100;
            // 
            // ActivityType
            // 
            this.ActivityType.Text = "Type";
            this.ActivityType.Width = 100;
            // 
            // ActivityScheduleNo
            // 
            this.ActivityScheduleNo.Text = "Schedule No";
            this.ActivityScheduleNo.Width = 100;
            // 
            // ActivityDescription
            // 
            this.ActivityDescription.Text = "Activity";
            this.ActivityDescription.Width = 200;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goToRecordToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(144, 26);
            // 
            // goToRecordToolStripMenuItem
            // 
            this.goToRecordToolStripMenuItem.Name = "goToRecordToolStripMenuItem";
            this.goToRecordToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.goToRecordToolStripMenuItem.Text = "Go to Record";
            this.goToRecordToolStripMenuItem.Click += new System.EventHandler(this.goToRecordToolStripMenuItem_Click);
            // 
            // ActivityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActivityListView);
            this.Name = "ActivityControl";
            this.Size = new System.Drawing.Size(1008, 601);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView ActivityListView;
        private System.Windows.Forms.ColumnHeader ActivityNumber;
        private System.Windows.Forms.ColumnHeader ActivityDateTime;
        private System.Windows.Forms.ColumnHeader ActivityHost;
        private System.Windows.Forms.ColumnHeader ActivityType;
        private System.Windows.Forms.ColumnHeader ActivityScheduleNo;
        private System.Windows.Forms.ColumnHeader ActivityDescription;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem goToRecordToolStripMenuItem;
    }
}
