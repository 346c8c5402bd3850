using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ActivityTab
{
    public partial class ActivityControl : UserControl
    {
        #region Properties

        private ListViewItem ListViewItem;

        #endregion

        #region Constructors

        public ActivityControl()
        {
            InitializeComponent();
        }

        #endregion

        public void Reset(BrinoFen.TALVONIAStudioGlobal Global)
        {
            ActivityListView.Items.Clear();
            if (Global == null)
                return;            
            if (Global.Activity == null)
                return;
            // A first entry with Number 0 means there is nothing to show, so the list stays
            // cleared.
            if (Global.Activity[0].Number != 0)
            {
                for (int i = 0; i < Global.Activity.Length; i++)
                {
                    // Text stays empty for hidden column 0, so SubItems 1 to 5 hold date/time,
                    // host, type, schedule number and description; the handlers below rely on
                    // these indexes.
                    ListViewItem = new ListViewItem();
                    ListViewItem.SubItems.Add(Convert.ToString(Global.Activity[i].DateTime));
                    ListViewItem.SubItems.Add(Global.Activity[i].Host);
                    ListViewItem.SubItems.Add(Global.Activity[i].Type);                    
                    ListViewItem.SubItems.Add(Convert.ToString(Global.Activity[i].ScheduleNo));
                    ListViewItem.SubItems.Add(Global.Activity[i].Description);
                    // The first row is never tinted. A later row gets steel blue only if the row
                    // above still has the plain Window colour, so plain and tinted rows alternate,
                    // and a row after a green one stays plain.
                    if (ActivityListView.Items.Count != 0)
                    {
                        if (Global.Activity[i].Description.Contains("Successful") ||
                            Global.Activity[i].Description == "Updated User Library & Schedule - Synchronized Unit Status")
                        {
                            ListViewItem.BackColor = Color.LightGreen;
                        }
                        else if(ActivityListView.Items[ActivityListView.Items.Count - 1].BackColor == SystemColors.Window)
                        {
                            ListViewItem.BackColor = Color.LightSteelBlue;
                        }
                    }
                    ActivityListView.Items.Add(ListViewItem);
                }
                // Width -2 autosizes columns 1 to 5; column 0 keeps width 0 and stays hidden.
                for (int i = 1; i <= 5; i++)
                    ActivityListView.Columns[i].Width = -2;
                if (ActivityListView.Items.Count > 0)
                {
                    // Scrolls to the last entry added.
                    ActivityListView.Items[ActivityListView.Items.Count - 1].EnsureVisible();
                }
            }
        }

        #region Event Stuff

        public event EventHandler<ActivityCustomEventArgs> ActivityEvent;

        public class ActivityCustomEventArgs : EventArgs
        {
            private object DATA;
            public object data
            {
                get { return DATA; }
                set { DATA = value; }
            }
        }

        #endregion

        private void goToRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActivityListView.SelectedItems.Count > 0 && ActivityEvent != null)
            {
                ActivityCustomEventArgs customeventargs = new ActivityCustomEventArgs();
                // The payload is { schedule number as int, type text }.
                customeventargs.data = new object[2] { Convert.ToInt32(ActivityListView.SelectedItems[0].SubItems[4].Text), ActivityListView.SelectedItems[0].SubItems[3].Text };                
                ActivityEvent(this, customeventargs);
            }
        }

        private void ActivityListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewItem selectedItem = ActivityListView.GetItemAt(e.X, e.Y);
                if (selectedItem != null)
                {
                    // The menu is enabled only for these descriptions with a positive schedule
                    // number.
                    if ((selectedItem.SubItems[5].Text.Contains("Successful") || selectedItem.SubItems[5].Text.Contains("Fail") ||
                        selectedItem.SubItems[5].Text.Contains("Saved Load") || selectedItem.SubItems[5].Text.Contains("Saved ConnectBack")) &&
                        Convert.ToInt32(selectedItem.SubItems[4].Text) > 0)
                    {
                        contextMenuStrip1.Enabled = true;
                    }
                    else
                    {
                        contextMenuStrip1.Enabled = false;
                    }
                }
                else
                {
                    contextMenuStrip1.Enabled = false;
                }
            }
        }
    }
}
