using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoFen;

namespace syneNex
{
    /// <summary>
    /// The schedule and play-list debug window: the capture in logclass.SPDEBUG, one node per key
    /// with its lines beneath. Refresh re-reads the capture; CloseThis closes the window when SP
    /// debug is turned off.
    /// </summary>
    public class spDebug : Form
    {
        private TreeView DebugTree;
        private Button RefreshButton;

        public spDebug()
        {
            InitializeComponent();
            FillTree();
        }

        private void FillTree()
        {
            // Suspends redrawing while nodes are added, and EndUpdate redraws once.
            DebugTree.BeginUpdate();
            // Cleared first so that Refresh replaces the tree and does not append to it.
            DebugTree.Nodes.Clear();
            // With no capture the tree is left empty.
            if (logclass.SPDEBUG != null)
            {
                foreach (KeyValuePair<string, List<string>> entry in logclass.SPDEBUG)
                {
                    TreeNode node = DebugTree.Nodes.Add(entry.Key);
                    foreach (string line in entry.Value)
                        node.Nodes.Add(line);
                }
            }
            DebugTree.EndUpdate();
        }

        public void CloseThis()
        {
            // A call after the window is already disposed does nothing.
            if (!this.IsDisposed) this.Close();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            FillTree();
        }

        private void InitializeComponent()
        {
            this.DebugTree = new TreeView();
            this.RefreshButton = new Button();
            this.SuspendLayout();

            this.DebugTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DebugTree.Location = new System.Drawing.Point(12, 12);
            this.DebugTree.Name = "DebugTree";
            this.DebugTree.Size = new System.Drawing.Size(560, 400);

            this.RefreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.RefreshButton.Location = new System.Drawing.Point(497, 420);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(75, 26);
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.Click += new EventHandler(this.RefreshButton_Click);

            this.ClientSize = new System.Drawing.Size(584, 456);
            this.Controls.Add(this.DebugTree);
            this.Controls.Add(this.RefreshButton);
            this.Name = "spDebug";
            this.Text = "SP Debug";
            this.ResumeLayout(false);
        }
    }
}
