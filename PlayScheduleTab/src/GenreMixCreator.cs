using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PlayScheduleTab
{
    /// <summary>
    /// Lets the user tick the genres to mix into one play list. The dialog is centred on the
    /// window area given by location and size; on OK selectedGenres holds the ticked genres.
    /// </summary>
    public class GenreMixCreator : Form
    {
        public List<string> selectedGenres = new List<string>();
        private readonly CheckedListBox genreList = new CheckedListBox();

        public GenreMixCreator(List<string> genres, Point location, Size size)
        {
            Button ok = new Button(), cancel = new Button();
            genreList.CheckOnClick = true;
            genreList.Items.AddRange(genres.ToArray());
            genreList.SetBounds(12, 12, 240, 200);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(96, 222, 75, 25);
            ok.Click += (s, e) =>
            {
                foreach (object genre in genreList.CheckedItems)
                    selectedGenres.Add((string)genre);
            };
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(177, 222, 75, 25);
            Controls.AddRange(new Control[] { genreList, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Genre Mix";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(264, 258);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(location.X + (size.Width - Width) / 2, location.Y + (size.Height - Height) / 2);
        }
    }
}
