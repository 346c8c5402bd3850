using System.Drawing;
using System.Windows.Forms;

namespace CustomerFormControl
{
    /// <summary>
    /// A small modal prompt for one line of text: OK returns DialogResult.OK and the text is
    /// read from textBox1.
    /// </summary>
    public class PopUpTextBox : Form
    {
        public TextBox textBox1 = new TextBox();

        public PopUpTextBox(string title, string prompt, int maxLength)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Fixed, non-resizable dialog that stays out of the taskbar.
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 90);
            Label label = new Label();
            label.Text = prompt;
            label.SetBounds(10, 10, 280, 16);
            // Caps what the user can type, so callers need no length check on textBox1.Text.
            textBox1.MaxLength = maxLength;
            textBox1.SetBounds(10, 30, 280, 20);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(134, 58, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(215, 58, 75, 23);
            // Enter presses OK and Esc presses Cancel; each button's DialogResult closes the modal
            // form.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, textBox1, ok, cancel });
        }
    }
}
