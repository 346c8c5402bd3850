using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoFen
{
    /// <summary>
    /// Small progress window: a message and a bar. setit(text, value) shows value out of 100,
    /// setit(text, value, max) shows value out of max.
    /// </summary>
    public class StatusForm : Form
    {
        private Label label = new Label();
        private ProgressBar bar = new ProgressBar();

        public StatusForm()
        {
            Text = "Status";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 70);
            label.SetBounds(10, 8, 340, 20);
            bar.SetBounds(10, 34, 340, 22);
            Controls.Add(label);
            Controls.Add(bar);
        }

        public void setit(string text, int value, int max = 100)
        {
            label.Text = text;
            bar.Maximum = Math.Max(max, 1);
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
            Refresh();
        }
    }
}
