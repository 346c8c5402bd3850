using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoFen;
using SQLAccess;

namespace syneNex
{
    /// <summary>
    /// Group chooser of Groups mode. It lists the customer groups that FindAllGroups reads, with
    /// the kind of unit each holds. pick answers the chosen group's GroupMode: 0 = iLink (group
    /// types K/M/S), 1 = TELink (8, 7), 2 = TELink night answer (N), 3 = large TELink 5, 4 =
    /// large TELink 9; -1 when nothing is chosen. stream and stream_retain apply to iLink groups.
    /// </summary>
    public class GroupPick : Form
    {
        public int pick = -1;
        public bool stream = false;
        public bool stream_retain = false;

        private List<int> Modes = new List<int>();
        private Label InfoLabel;
        private ListBox GroupList;
        private CheckBox StreamCheck;
        private CheckBox RetainCheck;
        private Button OKButton;
        private Button CancelPickButton;

        public GroupPick()
        {
            InitializeComponent();

            TALVONIAStudioGroups groups = new TALVONIAStudioGroups();
            new TALVONIAStudioDatabase().FindAllGroups(groups, new List<string>(), new List<string>());
            string[] kinds = { "iLink", "TELink", "TELink Night Answer", "Large TELink (5)", "Large TELink (9)" };
            if (groups.Groups != null)
            {
                foreach (TALVONIAStudioGroups.Group g in groups.Groups)
                {
                    int mode = GroupMode(g.Type);
                    if (mode < 0) continue;
                    Modes.Add(mode);
                    GroupList.Items.Add(g.Name + "  -  " + kinds[mode]);
                }
            }
        }

        private static int GroupMode(string type)
        {
            if (type.StartsWith("K") || type.StartsWith("M") || type.StartsWith("S")) return 0;
            switch (type)
            {
                case "8":
                case "7": return 1;
                case "N": return 2;
                case "5": return 3;
                case "9": return 4;
            }
            return -1;
        }

        private void GroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool ilink = GroupList.SelectedIndex >= 0 && Modes[GroupList.SelectedIndex] == 0;
            StreamCheck.Enabled = ilink;
            RetainCheck.Enabled = ilink;
            if (!ilink)
            {
                StreamCheck.Checked = false;
                RetainCheck.Checked = false;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (GroupList.SelectedIndex < 0) return;
            pick = Modes[GroupList.SelectedIndex];
            stream = StreamCheck.Checked;
            stream_retain = RetainCheck.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.InfoLabel = new Label();
            this.GroupList = new ListBox();
            this.StreamCheck = new CheckBox();
            this.RetainCheck = new CheckBox();
            this.OKButton = new Button();
            this.CancelPickButton = new Button();
            this.SuspendLayout();

            this.InfoLabel.Location = new System.Drawing.Point(12, 9);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(300, 20);
            this.InfoLabel.Text = "Choose the group to program:";

            this.GroupList.Location = new System.Drawing.Point(12, 32);
            this.GroupList.Name = "GroupList";
            this.GroupList.Size = new System.Drawing.Size(300, 160);
            this.GroupList.SelectedIndexChanged += new EventHandler(this.GroupList_SelectedIndexChanged);
            this.GroupList.DoubleClick += new EventHandler(this.OKButton_Click);

            this.StreamCheck.Enabled = false;
            this.StreamCheck.Location = new System.Drawing.Point(12, 198);
            this.StreamCheck.Name = "StreamCheck";
            this.StreamCheck.Size = new System.Drawing.Size(300, 22);
            this.StreamCheck.Text = "Stream group";

            this.RetainCheck.Enabled = false;
            this.RetainCheck.Location = new System.Drawing.Point(12, 222);
            this.RetainCheck.Name = "RetainCheck";
            this.RetainCheck.Size = new System.Drawing.Size(300, 22);
            this.RetainCheck.Text = "Retain each unit's streams";

            this.OKButton.Location = new System.Drawing.Point(156, 252);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);

            this.CancelPickButton.DialogResult = DialogResult.Cancel;
            this.CancelPickButton.Location = new System.Drawing.Point(237, 252);
            this.CancelPickButton.Name = "CancelPickButton";
            this.CancelPickButton.Size = new System.Drawing.Size(75, 26);
            this.CancelPickButton.Text = "Cancel";

            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelPickButton;
            this.ClientSize = new System.Drawing.Size(324, 290);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.GroupList);
            this.Controls.Add(this.StreamCheck);
            this.Controls.Add(this.RetainCheck);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelPickButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupPick";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Groups";
            this.ResumeLayout(false);
        }
    }
}
