using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace syneNex
{
    /// <summary>
    /// Contact Support from the Help menu, centred over the main window. Send hands the subject
    /// and message to the mail program as a mailto: to the support address the Help menu's other
    /// items use, with the program version in the subject as they have it.
    /// </summary>
    public class ContactSupportForm : Form
    {
        private Label InfoLabel;
        private TextBox SubjectText;
        private TextBox MessageText;
        private Button SendButton;
        private Button CloseButton;

        public ContactSupportForm(Point location, Size size)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(location.X + (size.Width - this.Width) / 2, location.Y + (size.Height - this.Height) / 2);
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            var version = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0] as AssemblyFileVersionAttribute;
            System.Diagnostics.Process.Start("mailto:support@vendor.example?subject=" + Uri.EscapeDataString(SubjectText.Text + " - TALVONIA Studio v" + version.Version)
                + "&body=" + Uri.EscapeDataString(MessageText.Text));
            this.Close();
        }

        private void InitializeComponent()
        {
            this.InfoLabel = new Label();
            this.SubjectText = new TextBox();
            this.MessageText = new TextBox();
            this.SendButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();

            this.InfoLabel.Location = new Point(12, 9);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new Size(400, 20);
            this.InfoLabel.Text = "Support: support@vendor.example - subject and message:";

            this.SubjectText.Location = new Point(12, 32);
            this.SubjectText.Name = "SubjectText";
            this.SubjectText.Size = new Size(400, 22);

            this.MessageText.Location = new Point(12, 60);
            this.MessageText.Multiline = true;
            this.MessageText.Name = "MessageText";
            this.MessageText.ScrollBars = ScrollBars.Vertical;
            this.MessageText.Size = new Size(400, 180);

            this.SendButton.Location = new Point(256, 248);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new Size(75, 26);
            this.SendButton.Text = "Send";
            this.SendButton.Click += new EventHandler(this.SendButton_Click);

            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.Location = new Point(337, 248);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 26);
            this.CloseButton.Text = "Close";

            this.CancelButton = this.CloseButton;
            this.ClientSize = new Size(424, 286);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.SubjectText);
            this.Controls.Add(this.MessageText);
            this.Controls.Add(this.SendButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactSupportForm";
            this.ShowInTaskbar = false;
            this.Text = "Contact Support";
            this.ResumeLayout(false);
        }
    }
}
