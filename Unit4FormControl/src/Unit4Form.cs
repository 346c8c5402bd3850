using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrinoFen;

namespace Unit4FormControl
{
    /// <summary>
    /// The Tel-A-Greeter tab: telephone number, password, greeting settings, the day and night
    /// transfer settings, and the day (Library[0]) and night (Library[1]) greeting messages.
    /// </summary>
    public class Unit4Form : TALVONIAControlBase
    {
        /// <summary>
        /// MainForm.MainLock's states: AllDisabled during a transfer, AllShow when browsing (only the
        /// telephone number and password editable), AllGreyEnabled when connected (all but the
        /// telephone number), AllEnabled and AllLocked (loads, connect-backs, groups) all editable.
        /// </summary>
        public enum LockValues { AllEnabled, AllDisabled, AllLocked, AllShow, AllGreyEnabled }

        public int search_mode = 0;
        private TALVONIAStudioGlobal mTotalGlobal;
        private string mResetPassword;
        private bool Resetting = false;
        private Label SerialNoLabel = new Label();
        private TextBox TelephoneNoText, PasswordText, DayMessageText, NightMessageText;
        private Button SetDayMessage, SetNightMessage;

        public Unit4Form()
        {
            Name = "Unit4Form";
            Size = new Size(720, 360);
            SerialNoLabel.SetBounds(10, 10, 300, 16);
            Controls.Add(SerialNoLabel);
            TelephoneNoText = Add(new TextBox(), "TelephoneNo", "Telephone No:", 10, 40);
            TelephoneNoText.MaxLength = 64;
            PasswordText = Add(new TextBox(), "Password", "Password:", 10, 70);
            PasswordText.MaxLength = 6;
            PasswordText.CharacterCasing = CharacterCasing.Upper;
            Add(Number(), "GreetingType", "Greeting Type:", 10, 100);
            Add(Number(), "TotalTime", "Total Time:", 10, 130);
            Add(Number(), "DayTransferOption", "Day Transfer Option:", 10, 170);
            Add(Number(), "DayRepeats", "Day Repeats:", 10, 200);
            Add(Number(), "DayTransferWait", "Day Transfer Wait:", 10, 230);
            Add(new CheckBox(), "DayBarge", "Day Barge:", 10, 260);
            Add(Number(), "NightTransferOption", "Night Transfer Option:", 360, 170);
            Add(Number(), "NightRepeats", "Night Repeats:", 360, 200);
            Add(Number(), "NightTransferWait", "Night Transfer Wait:", 360, 230);
            Add(new CheckBox(), "NightBarge", "Night Barge:", 360, 260);
            DayMessageText = Message("Day Message:", 40, out SetDayMessage, 0);
            NightMessageText = Message("Night Message:", 70, out SetNightMessage, 1);
        }

        private static NumericUpDown Number()
        {
            NumericUpDown n = new NumericUpDown();
            // The range is 0 to 9999, since the minimum stays at the default of 0.
            n.Maximum = 9999;
            return n;
        }

        private T Add<T>(T modifier, string name, string text, int x, int y) where T : Control
        {
            Label label = new Label();
            label.Text = text;
            // The label sits 3 pixels lower than its field so its text lines up with the field's
            // text.
            label.SetBounds(x, y + 3, 130, 16);
            modifier.Name = name;
            modifier.SetBounds(x + 135, y, 180, 20);
            Controls.Add(label);
            Controls.Add(modifier);
            CreateElement(modifier, label, name);
            // Each control type reports edits on its own event, so one handler serves all fields.
            // Anything not numeric or a check box reports through TextChanged.
            if (modifier is NumericUpDown) (modifier as NumericUpDown).ValueChanged += ValueChanged;
            else if (modifier is CheckBox) (modifier as CheckBox).CheckedChanged += ValueChanged;
            else modifier.TextChanged += ValueChanged;
            return modifier;
        }

        private TextBox Message(string text, int y, out Button set, int slot)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(360, y + 3, 90, 16);
            TextBox path = new TextBox();
            path.Name = slot == 0 ? "DayMessage" : "NightMessage";
            // Read-only, so the path changes only through SetMessage or Reset.
            path.ReadOnly = true;
            path.SetBounds(455, y, 200, 20);
            set = new Button();
            set.Text = "Set";
            set.SetBounds(660, y - 1, 45, 22);
            // The handler captures this call's slot, so each button writes only its own library
            // entry.
            set.Click += delegate { SetMessage(slot); };
            Controls.AddRange(new Control[] { label, path, set });
            return path;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (!Resetting)
                ValueChangedInternal(sender, e);
        }

        public void Reset(TALVONIAStudioGlobal global)
        {
            // Set before ValuesReset so that loading values into the controls does not reach
            // ValueChangedInternal as user edits. It is cleared only after both message paths are
            // shown.
            Resetting = true;
            mTotalGlobal = global;
            // Clears any pending password write. CheckPassword compares later edits against the
            // password captured here.
            global.Flags.Password = false;
            mResetPassword = global.Unit.Password;
            SerialNoLabel.Text = "Serial No: " + global.Unit.SerialNo + "    Firmware: " + global.Unit.Firmware;
            ValuesReset(global.Unit);
            DayMessageText.Text = MessageText(global.Library[0].FilePath);
            NightMessageText.Text = MessageText(global.Library[1].FilePath);
            Resetting = false;
        }

        private static string MessageText(string path)
        {
            // A null or empty path is shown as "NO-FILE".
            return string.IsNullOrEmpty(path) ? "NO-FILE" : path;
        }

        /// <summary>Picks an MP3 or WAV file for the day (0) or night (1) greeting.</summary>
        private void SetMessage(int slot)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "MPEG 3 Audio (*.mp3)|*.mp3|WAV Audio (*.wav)|*.wav";
            // A cancelled dialog or an empty file name leaves the library and its dirty bit
            // unchanged.
            if (dialog.ShowDialog() != DialogResult.OK || dialog.FileName.Length == 0) return;
            FileInfo file = new FileInfo(dialog.FileName);
            mTotalGlobal.Library[slot].FileSize = file.Length;
            mTotalGlobal.Library[slot].FileName = new FilenameHelp(mTotalGlobal.Library, null).GetShortFileName(file.FullName);
            mTotalGlobal.Library[slot].FilePath = file.FullName;
            mTotalGlobal.DirtyBits.Library = true;
            (slot == 0 ? DayMessageText : NightMessageText).Text = file.FullName;
            OnDataChanged(new DataChangedEventArgs(slot == 0 ? "DayMessage" : "NightMessage", file.FullName));
        }

        public void Lock(LockValues lockval)
        {
            // AllDisabled turns every field off, AllShow keeps only the telephone number and
            // password, and AllGreyEnabled keeps all but the telephone number. Any other state
            // enables every field.
            foreach (Control c in UIElementToName.Keys)
                c.Enabled = lockval != LockValues.AllDisabled
                    && (lockval != LockValues.AllShow || c == TelephoneNoText || c == PasswordText)
                    && (lockval != LockValues.AllGreyEnabled || c != TelephoneNoText);
            // The Set buttons are outside the loop and follow the same rule, so they are off in
            // AllDisabled and AllShow.
            SetDayMessage.Enabled = SetNightMessage.Enabled = lockval != LockValues.AllDisabled && lockval != LockValues.AllShow;
        }

        /// <summary>
        /// Called before an upload: a password that differs from the one loaded by Reset is
        /// flagged so the upload writes it to the unit.
        /// </summary>
        public void CheckPassword()
        {
            // Before the first Reset, mTotalGlobal is null and nothing is flagged. A password
            // equal to the loaded one leaves the flag as Reset set it.
            if (mTotalGlobal != null && mTotalGlobal.Unit.Password != mResetPassword)
                mTotalGlobal.Flags.Password = true;
        }
    }
}
