using System;
using System.Drawing;
using System.Windows.Forms;
using ActivityTab;
using BrinoFen;
using Xunit;

namespace Tests.Tabs
{
    public class ActivityTabTests
    {
        static TALVONIAStudioGlobal Record()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            string[] desc = { "New Customer Created", "Connect Failed", "Load Successful", "Saved Load" };
            // Four entries; Number counts from 1.
            g.Activity = new TALVONIAStudioGlobal.TALVONIAStudioActivity[desc.Length];
            for (int i = 0; i < desc.Length; i++)
            {
                g.Activity[i].Number = i + 1;
                // Minutes 0 to 3 keep the times distinct.
                g.Activity[i].DateTime = new DateTime(2024, 5, 1, 9, i, 0);
                g.Activity[i].Host = "HOST" + i;
                g.Activity[i].Type = "Load";
                // The third entry's 42 is shown in column 4 and sent as the schedule.
                g.Activity[i].ScheduleNo = 40 + i;
                g.Activity[i].Description = desc[i];
            }
            return g;
        }

        [Fact]
        public void Reset_lists_the_record_and_go_to_record_sends_schedule_and_type()
        {
            ActivityControl tab = new ActivityControl();
            tab.Reset(Record());
            ListView list = TabTestHelp.Find<ListView>(tab, "ActivityListView");
            Assert.Equal(4, list.Items.Count);
            Assert.Equal("HOST1", list.Items[1].SubItems[2].Text);
            Assert.Equal("42", list.Items[2].SubItems[4].Text);

            object[] sent = null;
            tab.ActivityEvent += (s, e) => sent = (object[])e.data;
            Form host = new Form();
            host.Controls.Add(tab);
            host.Show();
            list.Items[2].Selected = true;
            list.ContextMenuStrip.Items[0].PerformClick();
            host.Close();
            Assert.Equal(new object[] { 42, "Load" }, sent);
        }

        [Fact]
        public void Rows_alternate_steel_blue_successes_are_green_and_an_empty_log_shows_nothing()
        {
            ActivityControl tab = new ActivityControl();
            TALVONIAStudioGlobal g = Record();
            tab.Reset(g);
            ListView list = TabTestHelp.Find<ListView>(tab, "ActivityListView");
            Assert.Equal(SystemColors.Window, list.Items[0].BackColor);
            Assert.Equal(Color.LightSteelBlue, list.Items[1].BackColor);
            // The "Load Successful" row is green.
            Assert.Equal(Color.LightGreen, list.Items[2].BackColor);
            Assert.Equal(SystemColors.Window, list.Items[3].BackColor);

            // Number 0 on the first entry counts as an empty log, so nothing is listed even with
            // later entries set.
            g.Activity[0].Number = 0;
            tab.Reset(g);
            Assert.Empty(list.Items);
        }
    }
}
