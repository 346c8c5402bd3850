using System;
using System.Windows.Forms;

namespace syneNex
{
    /// <summary>
    /// The choice box of Loads (kind 1), Connect-Backs (kind 4) and Delete of a load (kind 3) or
    /// a connect-back (kind 6). It shows itself from the constructor; ButtonID then holds the
    /// answer: 1 = create and open / delete this record, 2 = browse / delete all of its kind,
    /// 4 = create and stay (connect-backs only), 0 = cancelled.
    /// </summary>
    public class MyMessageBox : Form
    {
        /// <summary>
        /// This stays 0 when the box is closed without a button, such as from the title bar, and
        /// then means cancelled.
        /// </summary>
        public int ButtonID = 0;

        private Label MessageLabel;
        private FlowLayoutPanel ButtonPanel;

        public MyMessageBox(int kind, bool analog)
        {
            InitializeComponent();

            // Any other kind gets an empty message and only the Cancel button.
            switch (kind)
            {
                case 1:
                    this.Text = "Loads";
                    MessageLabel.Text = "Create a new Load for this unit, or browse the existing Loads?";
                    AddButton("Create Load", 1);
                    AddButton("Browse Loads", 2);
                    break;
                case 3:
                    this.Text = "Delete Load";
                    MessageLabel.Text = "Delete this Load record, or all Load records?";
                    AddButton("Delete This", 1);
                    AddButton("Delete All", 2);
                    break;
                case 4:
                    this.Text = "Connect-Backs";
                    MessageLabel.Text = "Create a new Connect-Back for this unit, or browse the existing Connect-Backs?";
                    // A doubled ampersand shows one "&". A single one would mark the next letter
                    // as the mnemonic.
                    AddButton("Create && Open", 1);
                    AddButton("Create Only", 4);
                    AddButton("Browse", 2);
                    break;
                case 6:
                    this.Text = "Delete Connect-Back";
                    MessageLabel.Text = "Delete this Connect-Back record, or all Connect-Back records?";
                    AddButton("Delete This", 1);
                    AddButton("Delete All", 2);
                    break;
            }
            AddButton("Cancel", 0);

            // ShowDialog blocks until the box closes, so ButtonID is already set when the
            // constructor returns.
            this.ShowDialog();
        }

        private void AddButton(string text, int id)
        {
            Button b = new Button();
            b.Name = "Button" + id;
            b.Size = new System.Drawing.Size(100, 26);
            b.Text = text;
            b.Tag = id;
            b.Click += new EventHandler(this.Answer_Click);
            ButtonPanel.Controls.Add(b);
            // Escape clicks this button, so ButtonID is set to 0 through Answer_Click.
            if (id == 0) this.CancelButton = b;
        }

        private void Answer_Click(object sender, EventArgs e)
        {
            // Tag holds the id boxed as an int by AddButton, so this cast must stay in step with
            // it.
            ButtonID = (int)((Button)sender).Tag;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.MessageLabel = new Label();
            this.ButtonPanel = new FlowLayoutPanel();
            this.SuspendLayout();

            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(420, 40);

            this.ButtonPanel.Location = new System.Drawing.Point(12, 60);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(430, 34);

            this.ClientSize = new System.Drawing.Size(450, 100);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.ButtonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
