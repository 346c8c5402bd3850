using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Message window: title, message, optional details and an optional icon, centred on the
    /// owner's top-level control. buttons: 0 = none (a progress notice closed by the caller,
    /// whose line under the message is set through status), 1 = OK, 2 = Yes/No.
    /// </summary>
    public class EventViewer : Form
    {
        private Label statusLabel = new Label();

        public string status
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        public EventViewer(string title, string message, string details, Control owner, int buttons = 0, Icon icon = null)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Only the empty string picks the short layout; null details get the tall one and a
            // details box.
            ClientSize = new Size(420, details == "" ? 130 : 250);
            int left = 12;
            if (icon != null)
            {
                Icon = icon;
                Controls.Add(new PictureBox { Image = icon.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                // Text moves right of the 32-pixel icon (12 + 32 + 12 = 56), and its width shrinks
                // so the right edge stays at 408.
                left = 56;
            }
            Controls.Add(new Label { Text = message, Bounds = new Rectangle(left, 12, 408 - left, 48) });
            statusLabel.Bounds = new Rectangle(left, 62, 408 - left, 20);
            Controls.Add(statusLabel);
            if (details != "")
                Controls.Add(new TextBox { Text = details, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Bounds = new Rectangle(12, 86, 396, 120) });
            if (buttons == 1)
                AcceptButton = AddButton("OK", DialogResult.OK, 333);
            else if (buttons == 2)
            {
                // Enter answers Yes and Esc answers No.
                AcceptButton = AddButton("Yes", DialogResult.Yes, 252);
                CancelButton = AddButton("No", DialogResult.No, 333);
            }
            // Set after the size, so the centring uses the final window size.
            if (owner != null)
                QuickMethod.MiddleFormPoint(owner, this, false);
            else
                StartPosition = FormStartPosition.CenterScreen;
        }

        private Button AddButton(string text, DialogResult result, int x)
        {
            // Reads ClientSize, so it must run after the size is set: the buttons land at y 95
            // (short) or 215 (tall).
            Button b = new Button { Text = text, DialogResult = result, Bounds = new Rectangle(x, ClientSize.Height - 35, 75, 25) };
            Controls.Add(b);
            return b;
        }
    }
}
