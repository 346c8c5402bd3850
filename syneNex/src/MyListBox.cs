using System;
using System.Windows.Forms;
using BrinoFen;

namespace syneNex
{
    /// <summary>
    /// The "clean registry of TCA modems" dialog. It hosts RegHelper's list box: Search runs
    /// RegHelper.Find over every hive for the text given (the known modems' device instances
    /// are filled in) and lists each key, value and data found; Delete removes what was found,
    /// listing each deletion.
    /// </summary>
    public class MyListBox : Form
    {
        private TextBox FindText;
        private Button SearchButton;
        private Button DeleteButton;

        public MyListBox()
        {
            InitializeComponent();

            // DoList creates the list box only on its first call, so every dialog reuses the same
            // instance; it is added here and must be removed again on close.
            RegHelper.DoList(true);
            this.Controls.Add(RegHelper.m_box);
            RegHelper.m_box.Visible = true;

            // The first modem with a device instance fills the search text. If none has one, the
            // box stays empty until text is typed.
            foreach (TALVONIAModems.CaldaTixModems modem in TALVONIAModems.Modems)
            {
                if (!string.IsNullOrEmpty(modem.ModemInstance))
                {
                    FindText.Text = modem.ModemInstance;
                    break;
                }
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            // An empty search text is contained in every string, so it would match every key,
            // value and data in the registry.
            if (FindText.Text.Trim() == "") return;
            this.Cursor = Cursors.WaitCursor;
            RegHelper.m_box.Items.Clear();
            RegHelper.Find(FindText.Text.Trim(), false);
            RegHelper.m_box.Items.Add("Search complete.");
            // Deleting does not clear the found list, so Delete stays off after use until a new
            // search refills the list.
            DeleteButton.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // DeleteRegItems clears the list box first, so the deletion lines replace the search
            // results.
            RegHelper.DeleteRegItems();
            RegHelper.m_box.Items.Add("Registry clean complete.");
            DeleteButton.Enabled = false;
            this.Cursor = Cursors.Default;
        }

        private void MyListBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The list box is RegHelper's own and outlives this dialog.
            this.Controls.Remove(RegHelper.m_box);
        }

        private void InitializeComponent()
        {
            this.FindText = new TextBox();
            this.SearchButton = new Button();
            this.DeleteButton = new Button();
            this.SuspendLayout();

            this.FindText.Location = new System.Drawing.Point(8, 618);
            this.FindText.Name = "FindText";
            this.FindText.Size = new System.Drawing.Size(560, 22);

            this.SearchButton.Location = new System.Drawing.Point(576, 616);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(112, 26);
            this.SearchButton.Text = "Search";
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);

            this.DeleteButton.Enabled = false;
            this.DeleteButton.Location = new System.Drawing.Point(696, 616);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(112, 26);
            this.DeleteButton.Text = "Delete Found";
            this.DeleteButton.Click += new EventHandler(this.DeleteButton_Click);

            this.ClientSize = new System.Drawing.Size(816, 652);
            this.Controls.Add(this.FindText);
            this.Controls.Add(this.SearchButton);
            this.Controls.Add(this.DeleteButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MyListBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Clean Registry of TCA Modems";
            this.FormClosed += new FormClosedEventHandler(this.MyListBox_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
