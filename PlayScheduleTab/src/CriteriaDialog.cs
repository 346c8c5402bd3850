using System.Drawing;
using System.Windows.Forms;

namespace PlayScheduleTab
{
    /// <summary>
    /// Asks how library rows are to be selected: by a text in the song name or by a genre.
    /// </summary>
    public class CriteriaDialog : Form
    {
        /// <summary>
        /// Public so the caller can read the choice after ShowDialog returns OK.
        /// </summary>
        public RadioButton songButton = new RadioButton();
        public TextBox songTextbox = new TextBox();
        public RadioButton genreButton = new RadioButton();
        /// <summary>
        /// No items are added here, so the list is empty unless it is filled before the dialog is
        /// shown.
        /// </summary>
        public ComboBox genreCombobox = new ComboBox();

        public CriteriaDialog()
        {
            Button ok = new Button(), cancel = new Button();
            songButton.Text = "Song name contains";
            // Both radio buttons sit directly on the form, so they form one group and checking one
            // unchecks the other. The song option is the default.
            songButton.Checked = true;
            songButton.SetBounds(12, 12, 140, 22);
            songTextbox.SetBounds(160, 12, 180, 22);
            genreButton.Text = "Genre";
            genreButton.SetBounds(12, 42, 140, 22);
            genreCombobox.SetBounds(160, 42, 180, 22);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(184, 80, 75, 25);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(265, 80, 75, 25);
            Controls.AddRange(new Control[] { songButton, songTextbox, genreButton, genreCombobox, ok, cancel });
            // Enter closes the dialog with OK, and Escape closes it with Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Select By Criteria";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(352, 116);
        }
    }
}
