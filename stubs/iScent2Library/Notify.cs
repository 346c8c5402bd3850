// Stand-in for iScent2.Notify from the scent product library (outside code): a small
// non-modal window that shows the message set in msg.
using System.Windows.Forms;

namespace iScent2
{
    public class Notify : Form
    {
        public string msg;

        public Notify()
        {
            Text = "Notice";
            ClientSize = new System.Drawing.Size(320, 80);
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            Controls.Add(new Label { Text = msg, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            base.OnLoad(e);
        }
    }
}
