using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using BrinoFen;

namespace syneNex
{
    /// <summary>
    /// The stored defaults for new iLink records, kept as strings under the "iLinkDefaults"
    /// subkey of the program's registry key, and the dialog of "Configure iLink default
    /// settings" that edits them. A value never saved takes the one the manual new-customer path
    /// writes (window 00:00-08:00, 99 retries, port 3002, A volume 53, day 10).
    /// </summary>
    public class iLinkDefaults : Form
    {
        /// <summary>
        /// Each public default_ field is matched by reflection to the entry in Names without its
        /// "default_" prefix, so renaming one without the other makes GetField return null and
        /// GetDefaults throw.
        /// </summary>
        public string default_connectbackday = "10";
        public DateTime default_cbstart;
        public DateTime default_cbstop;
        public string default_connectbackmins = "0";
        public string default_connectbackretry = "99";
        public string default_cb1 = "0.0.0.0";
        public string default_cb2 = "0.0.0.0";
        public string default_port = "3002";
        public string default_avol = "53";
        public string default_bvol = "0";
        public string default_abgmvol = "0";
        public string default_bbgmvol = "0";
        public string default_fade_out = "0";
        public string default_fade_in = "0";
        public string default_audiotimeout = "0";
        public string default_localvol = "False";
        public string default_timezone = "0";

        // The string defaults in dialog order, with their labels.
        private static readonly string[] Names = { "connectbackday", "connectbackmins", "connectbackretry", "cb1", "cb2", "port",
            "avol", "bvol", "abgmvol", "bbgmvol", "fade_in", "fade_out", "audiotimeout", "localvol", "timezone" };
        /// <summary>
        /// Labels, Names and Inputs are matched by index, so adding a setting means adding it at
        /// the same position in Names and Labels.
        /// </summary>
        private static readonly string[] Labels = { "Connect-Back Day", "Connect-Back Minutes", "Connect-Back Retries", "Connect-Back Server 1",
            "Connect-Back Server 2", "Connect-Back Port", "Channel A Volume", "Channel B Volume", "Channel A BGM Volume", "Channel B BGM Volume",
            "Fade In", "Fade Out", "Audio Time-Out", "Local Volume (True/False)", "Time Zone" };

        private TextBox[] Inputs;
        private DateTimePicker StartPicker;
        private DateTimePicker StopPicker;

        public iLinkDefaults()
        {
            InitializeComponent();
        }

        private static RegistryKey Key()
        {
            // CreateSubKey opens the subkey or creates it, so reading on a machine that never
            // saved defaults still gets a key.
            return new TALVONIAStudioRegistry().Key.CreateSubKey("iLinkDefaults");
        }

        public void GetDefaults()
        {
            RegistryKey key = Key();
            foreach (string name in Names)
            {
                // A registry value that is absent keeps the field's current value, so the field
                // initializers hold only until a value is saved.
                var field = GetType().GetField("default_" + name);
                field.SetValue(this, Convert.ToString(key.GetValue(name, field.GetValue(this))));
            }
            // A bare "HH:mm" parses to today's date at that time; only TimeOfDay is used later.
            default_cbstart = DateTime.Parse(Convert.ToString(key.GetValue("cbstart", "00:00")), CultureInfo.InvariantCulture);
            default_cbstop = DateTime.Parse(Convert.ToString(key.GetValue("cbstop", "08:00")), CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the stored defaults into a record, as a new iLink record gets them.</summary>
        public void RecallDefaults(TALVONIAStudioGlobal Global)
        {
            // Reads the registry again so a record gets defaults saved after this form was
            // created.
            GetDefaults();
            // Save stores typed text unchecked, so a non-numeric or out-of-range value appears
            // here as a FormatException or OverflowException; for example, avol "300" does not fit
            // a byte.
            Global.Unit.ConnectBackDay = Convert.ToInt16(default_connectbackday);
            Global.Unit.ConnectBackStartTime = default_cbstart;
            Global.Unit.ConnectBackStopTime = default_cbstop;
            Global.Unit.ConnectBackMins = Convert.ToInt16(default_connectbackmins);
            Global.Unit.ConnectBackRetries = Convert.ToInt16(default_connectbackretry);
            Global.Unit.ConnectBackIPAddress1 = default_cb1;
            Global.Unit.ConnectBackIPAddress2 = default_cb2;
            Global.Unit.ConnectBackPort = Convert.ToUInt16(default_port);
            Global.Unit.ChannelAAudioVolume = Convert.ToByte(default_avol);
            Global.Unit.ChannelBAudioVolume = Convert.ToByte(default_bvol);
            Global.Unit.ChannelABGMVolume = Convert.ToByte(default_abgmvol);
            Global.Unit.ChannelBBGMVolume = Convert.ToByte(default_bbgmvol);
            Global.Unit.FadeTimeOUT = Convert.ToByte(default_fade_out);
            Global.Unit.FadeTimeIN = Convert.ToByte(default_fade_in);
            Global.Unit.AudioTimeOut = Convert.ToInt16(default_audiotimeout);
            // Convert.ToBoolean accepts "True" or "False" in any case and throws on any other
            // text.
            Global.Unit.LocalVolumeEnabled = Convert.ToBoolean(default_localvol);
            Global.Unit.TimeZone = Convert.ToInt16(default_timezone);
        }

        private void iLinkDefaults_Load(object sender, EventArgs e)
        {
            GetDefaults();
            for (int i = 0; i < Names.Length; i++)
                Inputs[i].Text = (string)GetType().GetField("default_" + Names[i]).GetValue(this);
            // The picker Value must lie within MinDate and MaxDate, so the stored time is put on
            // today's date.
            StartPicker.Value = DateTime.Today + default_cbstart.TimeOfDay;
            StopPicker.Value = DateTime.Today + default_cbstop.TimeOfDay;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            RegistryKey key = Key();
            for (int i = 0; i < Names.Length; i++)
                key.SetValue(Names[i], Inputs[i].Text.Trim());
            // Written as invariant "HH:mm" so the DateTime.Parse in GetDefaults reads it back.
            key.SetValue("cbstart", StartPicker.Value.ToString("HH:mm", CultureInfo.InvariantCulture));
            key.SetValue("cbstop", StopPicker.Value.ToString("HH:mm", CultureInfo.InvariantCulture));
            // Setting DialogResult closes the modal dialog; Cancel closes it without writing.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Inputs = new TextBox[Names.Length];
            int y = 12;
            for (int i = 0; i < Names.Length; i++, y += 28)
            {
                this.Controls.Add(new Label { Location = new System.Drawing.Point(12, y + 3), Size = new System.Drawing.Size(170, 20), Text = Labels[i] + ":" });
                Inputs[i] = new TextBox { Location = new System.Drawing.Point(190, y), Name = Names[i] + "Text", Size = new System.Drawing.Size(150, 22), TabIndex = i };
                this.Controls.Add(Inputs[i]);
            }
            this.StartPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Name = "StartPicker" };
            this.StopPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Name = "StopPicker" };
            DateTimePicker[] pickers = { StartPicker, StopPicker };
            string[] pickerLabels = { "Connect-Back Start Time:", "Connect-Back Stop Time:" };
            for (int i = 0; i < 2; i++, y += 28)
            {
                this.Controls.Add(new Label { Location = new System.Drawing.Point(12, y + 3), Size = new System.Drawing.Size(170, 20), Text = pickerLabels[i] });
                pickers[i].Location = new System.Drawing.Point(190, y);
                pickers[i].Size = new System.Drawing.Size(150, 22);
                this.Controls.Add(pickers[i]);
            }

            Button save = new Button { Location = new System.Drawing.Point(184, y + 8), Name = "SaveButton", Size = new System.Drawing.Size(75, 26), Text = "Save" };
            save.Click += new EventHandler(this.SaveButton_Click);
            Button cancel = new Button { DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(265, y + 8), Name = "CancelDefaultsButton", Size = new System.Drawing.Size(75, 26), Text = "Cancel" };
            this.Controls.Add(save);
            this.Controls.Add(cancel);

            this.AcceptButton = save;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(352, y + 46);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iLinkDefaults";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "iLink Default Settings";
            this.Load += new EventHandler(this.iLinkDefaults_Load);
            this.ResumeLayout(false);
        }
    }
}
