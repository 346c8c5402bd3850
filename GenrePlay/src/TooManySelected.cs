using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GenrePlay
{
    /// <summary>
    /// Genre chooser shown when too many genres are default or enabled. With no serial it lists
    /// the default genres and answers the one to drop (RemoveDefaultGenreName); with a unit's
    /// serial it lists that unit's enabled genres and answers the one to force as selected
    /// (ForceSelectedGenre). OK returns DialogResult.OK.
    /// </summary>
    public class TooManySelected : Form
    {
        public string RemoveDefaultGenreName = "";
        public string ForceSelectedGenre = "";

        private string Serial;
        private Label InfoLabel;
        private ListBox GenreList;
        private Button OKButton;
        private Button CancelChoiceButton;

        public TooManySelected(string serial, Control owner)
        {
            Serial = serial;
            InitializeComponent();

            List<string> genres;
            // Only the empty string picks the default-genre mode; any other serial, null included,
            // takes the unit branch.
            if (Serial == "")
            {
                this.Text = "Too Many Default Genres";
                InfoLabel.Text = "Choose the default genre to remove:";
                genres = DatabaseMethods.getDefaultGenres();
            }
            else
            {
                this.Text = "Force Selected Genre";
                InfoLabel.Text = "Choose the genre to select on unit " + Serial + ":";
                genres = DatabaseMethods.getEnabledGenres(Serial);
            }
            GenreList.Items.AddRange(genres.ToArray());
            // Pre-selects the first genre so OK works at once; with an empty list nothing is
            // selected and only Cancel closes.
            if (GenreList.Items.Count > 0) GenreList.SelectedIndex = 0;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK and double-click do nothing and the dialog stays open.
            if (GenreList.SelectedItem == null) return;
            if (Serial == "")
                RemoveDefaultGenreName = GenreList.SelectedItem.ToString();
            else
                ForceSelectedGenre = GenreList.SelectedItem.ToString();
            // OKButton has no DialogResult of its own, so the answer is stored before this line
            // closes the form.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A double-click on the list runs the same handler as OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.InfoLabel = new Label();
            this.GenreList = new ListBox();
            this.OKButton = new Button();
            this.CancelChoiceButton = new Button();
            this.SuspendLayout();

            this.InfoLabel.Location = new System.Drawing.Point(12, 9);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(260, 20);

            this.GenreList.Location = new System.Drawing.Point(12, 32);
            this.GenreList.Name = "GenreList";
            this.GenreList.Size = new System.Drawing.Size(260, 160);
            this.GenreList.DoubleClick += new EventHandler(this.OKButton_Click);

            this.OKButton.Location = new System.Drawing.Point(116, 200);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);

            this.CancelChoiceButton.DialogResult = DialogResult.Cancel;
            this.CancelChoiceButton.Location = new System.Drawing.Point(197, 200);
            this.CancelChoiceButton.Name = "CancelChoiceButton";
            this.CancelChoiceButton.Size = new System.Drawing.Size(75, 26);
            this.CancelChoiceButton.Text = "Cancel";

            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelChoiceButton;
            this.ClientSize = new System.Drawing.Size(284, 238);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.GenreList);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelChoiceButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TooManySelected";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
