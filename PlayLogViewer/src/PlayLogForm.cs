using System;
using System.Windows.Forms;
using BrinoFen;

namespace PlayLogViewer
{
    /// <summary>
    /// Lists one unit's PlayLog rows, oldest first, and removes the selected ones from the table.
    /// FilesRemoved tells the caller that rows were removed, so it reloads the unit.
    /// </summary>
    public class PlayLogForm : Form
    {
        private string serial;
        private ListView playLogList;
        private Button removeButton;
        private Button closeButton;

        public bool FilesRemoved { get; private set; }

        public PlayLogForm(string serial)
        {
            this.serial = serial;
            InitializeComponent();
            LoadPlayLog();
        }

        private void InitializeComponent()
        {
            playLogList = new ListView();
            removeButton = new Button();
            closeButton = new Button();
            SuspendLayout();

            playLogList.View = View.Details;
            playLogList.FullRowSelect = true;
            playLogList.MultiSelect = true;
            playLogList.Location = new System.Drawing.Point(12, 12);
            playLogList.Size = new System.Drawing.Size(760, 400);
            playLogList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            playLogList.Columns.Add("Date Played", 140);
            playLogList.Columns.Add("Channel", 60);
            playLogList.Columns.Add("Slot", 50);
            playLogList.Columns.Add("File ID", 70);
            playLogList.Columns.Add("Type", 70);
            playLogList.Columns.Add("File Path", 360);

            removeButton.Text = "Remove";
            removeButton.Location = new System.Drawing.Point(616, 424);
            removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            removeButton.Click += new EventHandler(removeButton_Click);

            closeButton.Text = "Close";
            closeButton.Location = new System.Drawing.Point(697, 424);
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.OK;

            ClientSize = new System.Drawing.Size(784, 459);
            Controls.Add(playLogList);
            Controls.Add(removeButton);
            Controls.Add(closeButton);
            CancelButton = closeButton;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Play Log: " + serial;
            ResumeLayout(false);
        }

        private void LoadPlayLog()
        {
            // Cleared first so that a reload after removal does not list rows twice.
            playLogList.Items.Clear();
            foreach (PlayLogItem item in DatabaseMethods.GetPlayLog(serial))
            {
                ListViewItem row = new ListViewItem(new string[] { item.DateTimePlayed.ToString(), item.Channel, item.Slot.ToString(), item.FileID, item.Type, item.FilePath });
                // Keeps the loaded item, so removal matches the stored values rather than the
                // displayed text.
                row.Tag = item;
                playLogList.Items.Add(row);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (playLogList.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem row in playLogList.SelectedItems)
            {
                DatabaseMethods.RemoveFromPlayLog(serial, (PlayLogItem)row.Tag);
            }
            FilesRemoved = true;
            // Reloaded only after the loop, because clearing the list inside it would change
            // SelectedItems while it is being enumerated.
            LoadPlayLog();
        }
    }
}
