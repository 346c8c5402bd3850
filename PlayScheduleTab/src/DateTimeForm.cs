using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlayScheduleTab
{
    /// <summary>
    /// Picks one date or time for several schedule cells at once.
    /// </summary>
    public class DateTimeForm : Form
    {
        /// <summary>
        /// Format and CustomFormat, set before showing, decide whether a date or a time is picked.
        /// Date holds the result.
        /// </summary>
        private readonly DateTimePicker picker = new DateTimePicker();

        public DateTimeForm()
        {
            Button ok = new Button(), cancel = new Button();
            picker.SetBounds(12, 12, 200, 22);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(56, 46, 75, 25);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(137, 46, 75, 25);
            Controls.AddRange(new Control[] { picker, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(224, 82);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public DateTimePickerFormat Format
        {
            get { return picker.Format; }
            set
            {
                picker.Format = value;
                // Custom and Time get spin arrows instead of the calendar drop-down, which can
                // only pick a date.
                picker.ShowUpDown = value == DateTimePickerFormat.Custom || value == DateTimePickerFormat.Time;
            }
        }

        /// <summary>
        /// The picker uses this pattern only while Format is Custom.
        /// </summary>
        public string CustomFormat
        {
            get { return picker.CustomFormat; }
            set { picker.CustomFormat = value; }
        }

        public DateTime Date
        {
            get { return picker.Value; }
            // The picker throws ArgumentOutOfRangeException for a value outside its
            // MinDate..MaxDate range.
            set { picker.Value = value; }
        }
    }
}
