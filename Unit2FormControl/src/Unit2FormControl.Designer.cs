using Unit2FormControl;
namespace Unit2FormControl
{
    partial class Unit2FormControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unit2FormControl));
            this.panel700night = new System.Windows.Forms.Panel();
            this.NightAnswerScheduleLabel = new System.Windows.Forms.Label();
            this.NightAnswerOnRingUpDown = new System.Windows.Forms.NumericUpDown();
            this.NightMessageLengthCombo = new System.Windows.Forms.ComboBox();
            this.NightAnswerModeCombo = new System.Windows.Forms.ComboBox();
            this.NightMessageText = new System.Windows.Forms.TextBox();
            this.NightAudioVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.NightAnswerCallCountText = new System.Windows.Forms.TextBox();
            this.NightAnswerScheduleSundayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleMondayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleSundayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleMondayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleSaturdayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleTuesdayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleSaturdayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleTuesdayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleFridayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleWednesdayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleThursdayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleWednesdayOnPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleThursdayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.NightAnswerScheduleFridayOffPicker = new System.Windows.Forms.DateTimePicker();
            this.ResetCallCountButton = new System.Windows.Forms.Button();
            this.NightMessageLengthLabel = new System.Windows.Forms.Label();
            this.NightAnswerModeLabel = new System.Windows.Forms.Label();
            this.ForceReloadNightMessage = new System.Windows.Forms.CheckBox();
            this.setnightmessage = new System.Windows.Forms.Button();
            this.NightMessageLabel = new System.Windows.Forms.Label();
            this.label700night = new System.Windows.Forms.Label();
            this.NightAnswerScheduleSaturdayLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleFridayLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleThursdayLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleWednesdayLabel = new System.Windows.Forms.Label();
            this.NightAudioVolumeLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleTuesdayLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleMondayLabel = new System.Windows.Forms.Label();
            this.NightAnswerOnRingLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleSundayLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleOnLabel = new System.Windows.Forms.Label();
            this.NightAnswerCallCountLabel = new System.Windows.Forms.Label();
            this.NightAnswerScheduleOffLabel = new System.Windows.Forms.Label();
            this.SampleRateLabel = new System.Windows.Forms.Label();
            this.SampleRateCombo = new System.Windows.Forms.ComboBox();
            this.AnswerModeLabel = new System.Windows.Forms.Label();
            this.AnswerModeCombo = new System.Windows.Forms.ComboBox();
            this.ForceReloadMessage = new System.Windows.Forms.CheckBox();
            this.DayMessageLabel = new System.Windows.Forms.Label();
            this.DayMessageText = new System.Windows.Forms.TextBox();
            this.setdaymessage = new System.Windows.Forms.Button();
            this.AnswerOnRingLabel = new System.Windows.Forms.Label();
            this.TimeZone2Label = new System.Windows.Forms.Label();
            this.TimeZone2Combo = new System.Windows.Forms.ComboBox();
            this.SuperG3FaxCheck = new System.Windows.Forms.CheckBox();
            this.UnitMemory2Label = new System.Windows.Forms.Label();
            this.FirmwareVersion2Label = new System.Windows.Forms.Label();
            this.SerialNo2Label = new System.Windows.Forms.Label();
            this.UnitType2Label = new System.Windows.Forms.Label();
            this.Password2Label = new System.Windows.Forms.Label();
            this.Password2Text = new System.Windows.Forms.TextBox();
            this.LocalVolumeEnable2Check = new System.Windows.Forms.CheckBox();
            this.AudioVolumeLabel = new System.Windows.Forms.Label();
            this.AudioVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.UnitTelephoneNoLabel = new System.Windows.Forms.Label();
            this.UnitTelephoneNoText = new System.Windows.Forms.TextBox();
            this.AnswerOnRingUpDown = new System.Windows.Forms.NumericUpDown();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sncopy = new System.Windows.Forms.Button();
            this.noteIndecator = new System.Windows.Forms.Button();
            this.panel700night.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NightAnswerOnRingUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NightAudioVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnswerOnRingUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panel700night
            // 
            this.panel700night.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel700night.Controls.Add(this.NightAnswerScheduleLabel);
            this.panel700night.Controls.Add(this.NightAnswerOnRingUpDown);
            this.panel700night.Controls.Add(this.NightMessageLengthCombo);
            this.panel700night.Controls.Add(this.NightAnswerModeCombo);
            this.panel700night.Controls.Add(this.NightMessageText);
            this.panel700night.Controls.Add(this.NightAudioVolumeTrackBar);
            this.panel700night.Controls.Add(this.NightAnswerCallCountText);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSundayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleMondayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSundayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleMondayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSaturdayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleTuesdayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSaturdayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleTuesdayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleFridayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleWednesdayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleThursdayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleWednesdayOnPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleThursdayOffPicker);
            this.panel700night.Controls.Add(this.NightAnswerScheduleFridayOffPicker);
            this.panel700night.Controls.Add(this.ResetCallCountButton);
            this.panel700night.Controls.Add(this.NightMessageLengthLabel);
            this.panel700night.Controls.Add(this.NightAnswerModeLabel);
            this.panel700night.Controls.Add(this.ForceReloadNightMessage);
            this.panel700night.Controls.Add(this.setnightmessage);
            this.panel700night.Controls.Add(this.NightMessageLabel);
            this.panel700night.Controls.Add(this.label700night);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSaturdayLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleFridayLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleThursdayLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleWednesdayLabel);
            this.panel700night.Controls.Add(this.NightAudioVolumeLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleTuesdayLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleMondayLabel);
            this.panel700night.Controls.Add(this.NightAnswerOnRingLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleSundayLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleOnLabel);
            this.panel700night.Controls.Add(this.NightAnswerCallCountLabel);
            this.panel700night.Controls.Add(this.NightAnswerScheduleOffLabel);
            this.panel700night.Location = new System.Drawing.Point(220, 228);
            this.panel700night.Name = "panel700night";
            this.panel700night.Size = new System.Drawing.Size(675, 231);
            this.panel700night.TabIndex = 262;
            // 
            // NightAnswerScheduleLabel
            // 
            this.NightAnswerScheduleLabel.AutoSize = true;
            this.NightAnswerScheduleLabel.Location = new System.Drawing.Point(296, 141);
            this.NightAnswerScheduleLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleLabel.Name = "NightAnswerScheduleLabel";
            this.NightAnswerScheduleLabel.Size = new System.Drawing.Size(121, 13);
            this.NightAnswerScheduleLabel.TabIndex = 224;
            this.NightAnswerScheduleLabel.Text = "Night Answer Schedule:";
            // 
            // NightAnswerOnRingUpDown
            // 
            this.NightAnswerOnRingUpDown.Location = new System.Drawing.Point(559, 50);
            this.NightAnswerOnRingUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.NightAnswerOnRingUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.NightAnswerOnRingUpDown.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NightAnswerOnRingUpDown.Name = "NightAnswerOnRingUpDown";
            this.NightAnswerOnRingUpDown.Size = new System.Drawing.Size(83, 20);
            this.NightAnswerOnRingUpDown.TabIndex = 419;
            this.NightAnswerOnRingUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NightAnswerOnRingUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightMessageLengthCombo
            // 
            this.NightMessageLengthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NightMessageLengthCombo.FormattingEnabled = true;
            this.NightMessageLengthCombo.Items.AddRange(new object[] {
            "15 seconds",
            "30 seconds",
            "45 seconds",
            "60 seconds"});
            this.NightMessageLengthCombo.Location = new System.Drawing.Point(146, 50);
            this.NightMessageLengthCombo.Margin = new System.Windows.Forms.Padding(0);
            this.NightMessageLengthCombo.Name = "NightMessageLengthCombo";
            this.NightMessageLengthCombo.Size = new System.Drawing.Size(188, 21);
            this.NightMessageLengthCombo.TabIndex = 245;
            this.NightMessageLengthCombo.SelectedIndexChanged += new System.EventHandler(this.NightMessageLengthCombo_SelectedIndexChanged);
            this.NightMessageLengthCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightAnswerModeCombo
            // 
            this.NightAnswerModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NightAnswerModeCombo.FormattingEnabled = true;
            this.NightAnswerModeCombo.Items.AddRange(new object[] {
            "Off",
            "On",
            "Scheduled"});
            this.NightAnswerModeCombo.Location = new System.Drawing.Point(363, 50);
            this.NightAnswerModeCombo.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerModeCombo.Name = "NightAnswerModeCombo";
            this.NightAnswerModeCombo.Size = new System.Drawing.Size(188, 21);
            this.NightAnswerModeCombo.TabIndex = 243;
            this.NightAnswerModeCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightMessageText
            // 
            this.NightMessageText.Location = new System.Drawing.Point(62, 107);
            this.NightMessageText.Margin = new System.Windows.Forms.Padding(0);
            this.NightMessageText.MaxLength = 24;
            this.NightMessageText.Name = "NightMessageText";
            this.NightMessageText.ReadOnly = true;
            this.NightMessageText.Size = new System.Drawing.Size(272, 20);
            this.NightMessageText.TabIndex = 232;
            this.NightMessageText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightAudioVolumeTrackBar
            // 
            this.NightAudioVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.NightAudioVolumeTrackBar.Location = new System.Drawing.Point(363, 106);
            this.NightAudioVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.NightAudioVolumeTrackBar.Maximum = 15;
            this.NightAudioVolumeTrackBar.Name = "NightAudioVolumeTrackBar";
            this.NightAudioVolumeTrackBar.Size = new System.Drawing.Size(188, 45);
            this.NightAudioVolumeTrackBar.TabIndex = 186;
            this.NightAudioVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightAnswerCallCountText
            // 
            this.NightAnswerCallCountText.Location = new System.Drawing.Point(19, 50);
            this.NightAnswerCallCountText.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerCallCountText.MaxLength = 4;
            this.NightAnswerCallCountText.Name = "NightAnswerCallCountText";
            this.NightAnswerCallCountText.ReadOnly = true;
            this.NightAnswerCallCountText.Size = new System.Drawing.Size(84, 20);
            this.NightAnswerCallCountText.TabIndex = 188;
            this.NightAnswerCallCountText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NightAnswerScheduleSundayOnPicker
            // 
            this.NightAnswerScheduleSundayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleSundayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleSundayOnPicker.Location = new System.Drawing.Point(49, 204);
            this.NightAnswerScheduleSundayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSundayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOnPicker.Name = "NightAnswerScheduleSundayOnPicker";
            this.NightAnswerScheduleSundayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleSundayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleSundayOnPicker.TabIndex = 191;
            this.NightAnswerScheduleSundayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleMondayOffPicker
            // 
            this.NightAnswerScheduleMondayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleMondayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleMondayOffPicker.Location = new System.Drawing.Point(134, 179);
            this.NightAnswerScheduleMondayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleMondayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOffPicker.Name = "NightAnswerScheduleMondayOffPicker";
            this.NightAnswerScheduleMondayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleMondayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleMondayOffPicker.TabIndex = 192;
            this.NightAnswerScheduleMondayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleSundayOffPicker
            // 
            this.NightAnswerScheduleSundayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleSundayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleSundayOffPicker.Location = new System.Drawing.Point(49, 179);
            this.NightAnswerScheduleSundayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSundayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOffPicker.Name = "NightAnswerScheduleSundayOffPicker";
            this.NightAnswerScheduleSundayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleSundayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleSundayOffPicker.TabIndex = 190;
            this.NightAnswerScheduleSundayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSundayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleMondayOnPicker
            // 
            this.NightAnswerScheduleMondayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleMondayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleMondayOnPicker.Location = new System.Drawing.Point(134, 204);
            this.NightAnswerScheduleMondayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleMondayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOnPicker.Name = "NightAnswerScheduleMondayOnPicker";
            this.NightAnswerScheduleMondayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleMondayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleMondayOnPicker.TabIndex = 193;
            this.NightAnswerScheduleMondayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleMondayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleSaturdayOnPicker
            // 
            this.NightAnswerScheduleSaturdayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleSaturdayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleSaturdayOnPicker.Location = new System.Drawing.Point(559, 204);
            this.NightAnswerScheduleSaturdayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSaturdayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOnPicker.Name = "NightAnswerScheduleSaturdayOnPicker";
            this.NightAnswerScheduleSaturdayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleSaturdayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleSaturdayOnPicker.TabIndex = 203;
            this.NightAnswerScheduleSaturdayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleTuesdayOffPicker
            // 
            this.NightAnswerScheduleTuesdayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleTuesdayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleTuesdayOffPicker.Location = new System.Drawing.Point(219, 179);
            this.NightAnswerScheduleTuesdayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleTuesdayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOffPicker.Name = "NightAnswerScheduleTuesdayOffPicker";
            this.NightAnswerScheduleTuesdayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleTuesdayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleTuesdayOffPicker.TabIndex = 194;
            this.NightAnswerScheduleTuesdayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleSaturdayOffPicker
            // 
            this.NightAnswerScheduleSaturdayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleSaturdayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleSaturdayOffPicker.Location = new System.Drawing.Point(559, 179);
            this.NightAnswerScheduleSaturdayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSaturdayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOffPicker.Name = "NightAnswerScheduleSaturdayOffPicker";
            this.NightAnswerScheduleSaturdayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleSaturdayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleSaturdayOffPicker.TabIndex = 202;
            this.NightAnswerScheduleSaturdayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleSaturdayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleTuesdayOnPicker
            // 
            this.NightAnswerScheduleTuesdayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleTuesdayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleTuesdayOnPicker.Location = new System.Drawing.Point(219, 204);
            this.NightAnswerScheduleTuesdayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleTuesdayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOnPicker.Name = "NightAnswerScheduleTuesdayOnPicker";
            this.NightAnswerScheduleTuesdayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleTuesdayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleTuesdayOnPicker.TabIndex = 195;
            this.NightAnswerScheduleTuesdayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleTuesdayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleFridayOnPicker
            // 
            this.NightAnswerScheduleFridayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleFridayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleFridayOnPicker.Location = new System.Drawing.Point(474, 204);
            this.NightAnswerScheduleFridayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleFridayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOnPicker.Name = "NightAnswerScheduleFridayOnPicker";
            this.NightAnswerScheduleFridayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleFridayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleFridayOnPicker.TabIndex = 201;
            this.NightAnswerScheduleFridayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleWednesdayOffPicker
            // 
            this.NightAnswerScheduleWednesdayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleWednesdayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleWednesdayOffPicker.Location = new System.Drawing.Point(304, 179);
            this.NightAnswerScheduleWednesdayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleWednesdayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOffPicker.Name = "NightAnswerScheduleWednesdayOffPicker";
            this.NightAnswerScheduleWednesdayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleWednesdayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleWednesdayOffPicker.TabIndex = 196;
            this.NightAnswerScheduleWednesdayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleThursdayOnPicker
            // 
            this.NightAnswerScheduleThursdayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleThursdayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleThursdayOnPicker.Location = new System.Drawing.Point(389, 204);
            this.NightAnswerScheduleThursdayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleThursdayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOnPicker.Name = "NightAnswerScheduleThursdayOnPicker";
            this.NightAnswerScheduleThursdayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleThursdayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleThursdayOnPicker.TabIndex = 199;
            this.NightAnswerScheduleThursdayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleWednesdayOnPicker
            // 
            this.NightAnswerScheduleWednesdayOnPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleWednesdayOnPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleWednesdayOnPicker.Location = new System.Drawing.Point(304, 204);
            this.NightAnswerScheduleWednesdayOnPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleWednesdayOnPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOnPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOnPicker.Name = "NightAnswerScheduleWednesdayOnPicker";
            this.NightAnswerScheduleWednesdayOnPicker.ShowUpDown = true;
            this.NightAnswerScheduleWednesdayOnPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleWednesdayOnPicker.TabIndex = 197;
            this.NightAnswerScheduleWednesdayOnPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleWednesdayOnPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleThursdayOffPicker
            // 
            this.NightAnswerScheduleThursdayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleThursdayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleThursdayOffPicker.Location = new System.Drawing.Point(389, 179);
            this.NightAnswerScheduleThursdayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleThursdayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOffPicker.Name = "NightAnswerScheduleThursdayOffPicker";
            this.NightAnswerScheduleThursdayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleThursdayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleThursdayOffPicker.TabIndex = 198;
            this.NightAnswerScheduleThursdayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleThursdayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // NightAnswerScheduleFridayOffPicker
            // 
            this.NightAnswerScheduleFridayOffPicker.CustomFormat = "hh:mm tt";
            this.NightAnswerScheduleFridayOffPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.NightAnswerScheduleFridayOffPicker.Location = new System.Drawing.Point(474, 179);
            this.NightAnswerScheduleFridayOffPicker.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleFridayOffPicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOffPicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOffPicker.Name = "NightAnswerScheduleFridayOffPicker";
            this.NightAnswerScheduleFridayOffPicker.ShowUpDown = true;
            this.NightAnswerScheduleFridayOffPicker.Size = new System.Drawing.Size(68, 20);
            this.NightAnswerScheduleFridayOffPicker.TabIndex = 200;
            this.NightAnswerScheduleFridayOffPicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.NightAnswerScheduleFridayOffPicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // ResetCallCountButton
            // 
            this.ResetCallCountButton.AutoSize = true;
            this.ResetCallCountButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetCallCountButton.Image")));
            this.ResetCallCountButton.Location = new System.Drawing.Point(104, 49);
            this.ResetCallCountButton.Margin = new System.Windows.Forms.Padding(0);
            this.ResetCallCountButton.Name = "ResetCallCountButton";
            this.ResetCallCountButton.Size = new System.Drawing.Size(22, 22);
            this.ResetCallCountButton.TabIndex = 419;
            this.ResetCallCountButton.UseVisualStyleBackColor = true;
            // 
            // NightMessageLengthLabel
            // 
            this.NightMessageLengthLabel.AutoSize = true;
            this.NightMessageLengthLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.NightMessageLengthLabel.Location = new System.Drawing.Point(151, 34);
            this.NightMessageLengthLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightMessageLengthLabel.Name = "NightMessageLengthLabel";
            this.NightMessageLengthLabel.Size = new System.Drawing.Size(131, 13);
            this.NightMessageLengthLabel.TabIndex = 246;
            this.NightMessageLengthLabel.Text = "Night Message Length (s):";
            // 
            // NightAnswerModeLabel
            // 
            this.NightAnswerModeLabel.AutoSize = true;
            this.NightAnswerModeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.NightAnswerModeLabel.Location = new System.Drawing.Point(366, 34);
            this.NightAnswerModeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerModeLabel.Name = "NightAnswerModeLabel";
            this.NightAnswerModeLabel.Size = new System.Drawing.Size(75, 13);
            this.NightAnswerModeLabel.TabIndex = 244;
            this.NightAnswerModeLabel.Text = "Answer Mode:";
            // 
            // ForceReloadNightMessage
            // 
            this.ForceReloadNightMessage.AutoSize = true;
            this.ForceReloadNightMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadNightMessage.Location = new System.Drawing.Point(243, 90);
            this.ForceReloadNightMessage.Margin = new System.Windows.Forms.Padding(0);
            this.ForceReloadNightMessage.Name = "ForceReloadNightMessage";
            this.ForceReloadNightMessage.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadNightMessage.TabIndex = 234;
            this.ForceReloadNightMessage.Text = "Force Reload";
            this.ForceReloadNightMessage.UseVisualStyleBackColor = true;
            this.ForceReloadNightMessage.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // setnightmessage
            // 
            this.setnightmessage.AutoSize = true;
            this.setnightmessage.Image = ((System.Drawing.Image)(resources.GetObject("setnightmessage.Image")));
            this.setnightmessage.Location = new System.Drawing.Point(19, 88);
            this.setnightmessage.Margin = new System.Windows.Forms.Padding(0);
            this.setnightmessage.Name = "setnightmessage";
            this.setnightmessage.Size = new System.Drawing.Size(40, 40);
            this.setnightmessage.TabIndex = 232;
            this.setnightmessage.UseVisualStyleBackColor = true;
            this.setnightmessage.Click += new System.EventHandler(this.setnightmessage_Click);
            // 
            // NightMessageLabel
            // 
            this.NightMessageLabel.AutoSize = true;
            this.NightMessageLabel.Location = new System.Drawing.Point(62, 90);
            this.NightMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightMessageLabel.Name = "NightMessageLabel";
            this.NightMessageLabel.Size = new System.Drawing.Size(118, 13);
            this.NightMessageLabel.TabIndex = 233;
            this.NightMessageLabel.Text = "Current Night Message:";
            // 
            // label700night
            // 
            this.label700night.AutoSize = true;
            this.label700night.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label700night.Location = new System.Drawing.Point(219, 12);
            this.label700night.Name = "label700night";
            this.label700night.Size = new System.Drawing.Size(218, 13);
            this.label700night.TabIndex = 228;
            this.label700night.Text = "Night Answer Scheduling and Options:";
            // 
            // NightAnswerScheduleSaturdayLabel
            // 
            this.NightAnswerScheduleSaturdayLabel.AutoSize = true;
            this.NightAnswerScheduleSaturdayLabel.Location = new System.Drawing.Point(563, 164);
            this.NightAnswerScheduleSaturdayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSaturdayLabel.Name = "NightAnswerScheduleSaturdayLabel";
            this.NightAnswerScheduleSaturdayLabel.Size = new System.Drawing.Size(49, 13);
            this.NightAnswerScheduleSaturdayLabel.TabIndex = 223;
            this.NightAnswerScheduleSaturdayLabel.Text = "Saturday";
            // 
            // NightAnswerScheduleFridayLabel
            // 
            this.NightAnswerScheduleFridayLabel.AutoSize = true;
            this.NightAnswerScheduleFridayLabel.Location = new System.Drawing.Point(483, 164);
            this.NightAnswerScheduleFridayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleFridayLabel.Name = "NightAnswerScheduleFridayLabel";
            this.NightAnswerScheduleFridayLabel.Size = new System.Drawing.Size(35, 13);
            this.NightAnswerScheduleFridayLabel.TabIndex = 222;
            this.NightAnswerScheduleFridayLabel.Text = "Friday";
            // 
            // NightAnswerScheduleThursdayLabel
            // 
            this.NightAnswerScheduleThursdayLabel.AutoSize = true;
            this.NightAnswerScheduleThursdayLabel.Location = new System.Drawing.Point(394, 164);
            this.NightAnswerScheduleThursdayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleThursdayLabel.Name = "NightAnswerScheduleThursdayLabel";
            this.NightAnswerScheduleThursdayLabel.Size = new System.Drawing.Size(51, 13);
            this.NightAnswerScheduleThursdayLabel.TabIndex = 221;
            this.NightAnswerScheduleThursdayLabel.Text = "Thursday";
            // 
            // NightAnswerScheduleWednesdayLabel
            // 
            this.NightAnswerScheduleWednesdayLabel.AutoSize = true;
            this.NightAnswerScheduleWednesdayLabel.Location = new System.Drawing.Point(304, 164);
            this.NightAnswerScheduleWednesdayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleWednesdayLabel.Name = "NightAnswerScheduleWednesdayLabel";
            this.NightAnswerScheduleWednesdayLabel.Size = new System.Drawing.Size(64, 13);
            this.NightAnswerScheduleWednesdayLabel.TabIndex = 220;
            this.NightAnswerScheduleWednesdayLabel.Text = "Wednesday";
            // 
            // NightAudioVolumeLabel
            // 
            this.NightAudioVolumeLabel.AutoSize = true;
            this.NightAudioVolumeLabel.Location = new System.Drawing.Point(367, 89);
            this.NightAudioVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAudioVolumeLabel.Name = "NightAudioVolumeLabel";
            this.NightAudioVolumeLabel.Size = new System.Drawing.Size(112, 13);
            this.NightAudioVolumeLabel.TabIndex = 214;
            this.NightAudioVolumeLabel.Text = "Night Audio Volume: 0";
            // 
            // NightAnswerScheduleTuesdayLabel
            // 
            this.NightAnswerScheduleTuesdayLabel.AutoSize = true;
            this.NightAnswerScheduleTuesdayLabel.Location = new System.Drawing.Point(225, 164);
            this.NightAnswerScheduleTuesdayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleTuesdayLabel.Name = "NightAnswerScheduleTuesdayLabel";
            this.NightAnswerScheduleTuesdayLabel.Size = new System.Drawing.Size(48, 13);
            this.NightAnswerScheduleTuesdayLabel.TabIndex = 219;
            this.NightAnswerScheduleTuesdayLabel.Text = "Tuesday";
            // 
            // NightAnswerScheduleMondayLabel
            // 
            this.NightAnswerScheduleMondayLabel.AutoSize = true;
            this.NightAnswerScheduleMondayLabel.Location = new System.Drawing.Point(140, 164);
            this.NightAnswerScheduleMondayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleMondayLabel.Name = "NightAnswerScheduleMondayLabel";
            this.NightAnswerScheduleMondayLabel.Size = new System.Drawing.Size(45, 13);
            this.NightAnswerScheduleMondayLabel.TabIndex = 218;
            this.NightAnswerScheduleMondayLabel.Text = "Monday";
            // 
            // NightAnswerOnRingLabel
            // 
            this.NightAnswerOnRingLabel.AutoSize = true;
            this.NightAnswerOnRingLabel.Location = new System.Drawing.Point(557, 33);
            this.NightAnswerOnRingLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerOnRingLabel.Name = "NightAnswerOnRingLabel";
            this.NightAnswerOnRingLabel.Size = new System.Drawing.Size(87, 13);
            this.NightAnswerOnRingLabel.TabIndex = 212;
            this.NightAnswerOnRingLabel.Text = "Answer On Ring:";
            // 
            // NightAnswerScheduleSundayLabel
            // 
            this.NightAnswerScheduleSundayLabel.AutoSize = true;
            this.NightAnswerScheduleSundayLabel.Location = new System.Drawing.Point(57, 164);
            this.NightAnswerScheduleSundayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleSundayLabel.Name = "NightAnswerScheduleSundayLabel";
            this.NightAnswerScheduleSundayLabel.Size = new System.Drawing.Size(43, 13);
            this.NightAnswerScheduleSundayLabel.TabIndex = 217;
            this.NightAnswerScheduleSundayLabel.Text = "Sunday";
            // 
            // NightAnswerScheduleOnLabel
            // 
            this.NightAnswerScheduleOnLabel.AutoSize = true;
            this.NightAnswerScheduleOnLabel.Location = new System.Drawing.Point(24, 206);
            this.NightAnswerScheduleOnLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleOnLabel.Name = "NightAnswerScheduleOnLabel";
            this.NightAnswerScheduleOnLabel.Size = new System.Drawing.Size(21, 13);
            this.NightAnswerScheduleOnLabel.TabIndex = 216;
            this.NightAnswerScheduleOnLabel.Text = "On";
            // 
            // NightAnswerCallCountLabel
            // 
            this.NightAnswerCallCountLabel.AutoSize = true;
            this.NightAnswerCallCountLabel.Location = new System.Drawing.Point(21, 34);
            this.NightAnswerCallCountLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerCallCountLabel.Name = "NightAnswerCallCountLabel";
            this.NightAnswerCallCountLabel.Size = new System.Drawing.Size(58, 13);
            this.NightAnswerCallCountLabel.TabIndex = 213;
            this.NightAnswerCallCountLabel.Text = "Call Count:";
            // 
            // NightAnswerScheduleOffLabel
            // 
            this.NightAnswerScheduleOffLabel.AutoSize = true;
            this.NightAnswerScheduleOffLabel.Location = new System.Drawing.Point(24, 182);
            this.NightAnswerScheduleOffLabel.Margin = new System.Windows.Forms.Padding(0);
            this.NightAnswerScheduleOffLabel.Name = "NightAnswerScheduleOffLabel";
            this.NightAnswerScheduleOffLabel.Size = new System.Drawing.Size(21, 13);
            this.NightAnswerScheduleOffLabel.TabIndex = 215;
            this.NightAnswerScheduleOffLabel.Text = "Off";
            // 
            // SampleRateLabel
            // 
            this.SampleRateLabel.AutoSize = true;
            this.SampleRateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SampleRateLabel.Location = new System.Drawing.Point(586, 56);
            this.SampleRateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SampleRateLabel.Name = "SampleRateLabel";
            this.SampleRateLabel.Size = new System.Drawing.Size(71, 13);
            this.SampleRateLabel.TabIndex = 270;
            this.SampleRateLabel.Text = "Sample Rate:";
            // 
            // SampleRateCombo
            // 
            this.SampleRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SampleRateCombo.FormattingEnabled = true;
            this.SampleRateCombo.Items.AddRange(new object[] {
            "34Kbps",
            "69Kbps",
            "96Kbps"});
            this.SampleRateCombo.Location = new System.Drawing.Point(586, 73);
            this.SampleRateCombo.Margin = new System.Windows.Forms.Padding(0);
            this.SampleRateCombo.Name = "SampleRateCombo";
            this.SampleRateCombo.Size = new System.Drawing.Size(188, 21);
            this.SampleRateCombo.TabIndex = 269;
            this.SampleRateCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AnswerModeLabel
            // 
            this.AnswerModeLabel.AutoSize = true;
            this.AnswerModeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AnswerModeLabel.Location = new System.Drawing.Point(586, 11);
            this.AnswerModeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AnswerModeLabel.Name = "AnswerModeLabel";
            this.AnswerModeLabel.Size = new System.Drawing.Size(75, 13);
            this.AnswerModeLabel.TabIndex = 268;
            this.AnswerModeLabel.Text = "Answer Mode:";
            // 
            // AnswerModeCombo
            // 
            this.AnswerModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnswerModeCombo.FormattingEnabled = true;
            this.AnswerModeCombo.Items.AddRange(new object[] {
            "Normal",
            "Fax Share",
            "Night Mode"});
            this.AnswerModeCombo.Location = new System.Drawing.Point(586, 27);
            this.AnswerModeCombo.Margin = new System.Windows.Forms.Padding(0);
            this.AnswerModeCombo.Name = "AnswerModeCombo";
            this.AnswerModeCombo.Size = new System.Drawing.Size(188, 21);
            this.AnswerModeCombo.TabIndex = 267;
            this.AnswerModeCombo.SelectedIndexChanged += new System.EventHandler(this.AnswerModeCombo_SelectedIndexChanged);
            this.AnswerModeCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadMessage
            // 
            this.ForceReloadMessage.AutoSize = true;
            this.ForceReloadMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadMessage.Location = new System.Drawing.Point(786, 149);
            this.ForceReloadMessage.Margin = new System.Windows.Forms.Padding(0);
            this.ForceReloadMessage.Name = "ForceReloadMessage";
            this.ForceReloadMessage.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadMessage.TabIndex = 266;
            this.ForceReloadMessage.Text = "Force Reload";
            this.ForceReloadMessage.UseVisualStyleBackColor = true;
            this.ForceReloadMessage.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // DayMessageLabel
            // 
            this.DayMessageLabel.AutoSize = true;
            this.DayMessageLabel.Location = new System.Drawing.Point(287, 153);
            this.DayMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DayMessageLabel.Name = "DayMessageLabel";
            this.DayMessageLabel.Size = new System.Drawing.Size(53, 13);
            this.DayMessageLabel.TabIndex = 265;
            this.DayMessageLabel.Text = "Message:";
            // 
            // DayMessageText
            // 
            this.DayMessageText.Location = new System.Drawing.Point(287, 170);
            this.DayMessageText.Margin = new System.Windows.Forms.Padding(0);
            this.DayMessageText.MaxLength = 24;
            this.DayMessageText.Name = "DayMessageText";
            this.DayMessageText.ReadOnly = true;
            this.DayMessageText.Size = new System.Drawing.Size(590, 20);
            this.DayMessageText.TabIndex = 264;
            this.DayMessageText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // setdaymessage
            // 
            this.setdaymessage.AutoSize = true;
            this.setdaymessage.Image = ((System.Drawing.Image)(resources.GetObject("setdaymessage.Image")));
            this.setdaymessage.Location = new System.Drawing.Point(244, 150);
            this.setdaymessage.Margin = new System.Windows.Forms.Padding(0);
            this.setdaymessage.Name = "setdaymessage";
            this.setdaymessage.Size = new System.Drawing.Size(40, 40);
            this.setdaymessage.TabIndex = 263;
            this.setdaymessage.UseVisualStyleBackColor = true;
            this.setdaymessage.Click += new System.EventHandler(this.setdaymessage_Click);
            // 
            // AnswerOnRingLabel
            // 
            this.AnswerOnRingLabel.AutoSize = true;
            this.AnswerOnRingLabel.Location = new System.Drawing.Point(777, 11);
            this.AnswerOnRingLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AnswerOnRingLabel.Name = "AnswerOnRingLabel";
            this.AnswerOnRingLabel.Size = new System.Drawing.Size(87, 13);
            this.AnswerOnRingLabel.TabIndex = 261;
            this.AnswerOnRingLabel.Text = "Answer On Ring:";
            // 
            // TimeZone2Label
            // 
            this.TimeZone2Label.AutoSize = true;
            this.TimeZone2Label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TimeZone2Label.Location = new System.Drawing.Point(244, 11);
            this.TimeZone2Label.Margin = new System.Windows.Forms.Padding(0);
            this.TimeZone2Label.Name = "TimeZone2Label";
            this.TimeZone2Label.Size = new System.Drawing.Size(61, 13);
            this.TimeZone2Label.TabIndex = 260;
            this.TimeZone2Label.Text = "Time Zone:";
            // 
            // TimeZone2Combo
            // 
            this.TimeZone2Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeZone2Combo.FormattingEnabled = true;
            this.TimeZone2Combo.Items.AddRange(new object[] {
            "(UTC-05:00) Eastern Time (US & Canada)",
            "(UTC-06:00) Central Time (US & Canada)",
            "(UTC-07:00) Mountain Time (US & Canada)",
            "(UTC-08:00) Pacific Time (US & Canada)"});
            this.TimeZone2Combo.Location = new System.Drawing.Point(244, 27);
            this.TimeZone2Combo.Margin = new System.Windows.Forms.Padding(0);
            this.TimeZone2Combo.Name = "TimeZone2Combo";
            this.TimeZone2Combo.Size = new System.Drawing.Size(311, 21);
            this.TimeZone2Combo.TabIndex = 258;
            this.TimeZone2Combo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SuperG3FaxCheck
            // 
            this.SuperG3FaxCheck.AutoSize = true;
            this.SuperG3FaxCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SuperG3FaxCheck.Location = new System.Drawing.Point(786, 76);
            this.SuperG3FaxCheck.Margin = new System.Windows.Forms.Padding(0);
            this.SuperG3FaxCheck.Name = "SuperG3FaxCheck";
            this.SuperG3FaxCheck.Size = new System.Drawing.Size(91, 17);
            this.SuperG3FaxCheck.TabIndex = 247;
            this.SuperG3FaxCheck.Text = "Super G3 Fax";
            this.SuperG3FaxCheck.UseVisualStyleBackColor = true;
            this.SuperG3FaxCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // UnitMemory2Label
            // 
            this.UnitMemory2Label.AutoSize = true;
            this.UnitMemory2Label.Location = new System.Drawing.Point(10, 192);
            this.UnitMemory2Label.Margin = new System.Windows.Forms.Padding(0);
            this.UnitMemory2Label.Name = "UnitMemory2Label";
            this.UnitMemory2Label.Size = new System.Drawing.Size(69, 13);
            this.UnitMemory2Label.TabIndex = 257;
            this.UnitMemory2Label.Text = "Unit Memory:";
            // 
            // FirmwareVersion2Label
            // 
            this.FirmwareVersion2Label.AutoSize = true;
            this.FirmwareVersion2Label.Location = new System.Drawing.Point(10, 164);
            this.FirmwareVersion2Label.Margin = new System.Windows.Forms.Padding(0);
            this.FirmwareVersion2Label.Name = "FirmwareVersion2Label";
            this.FirmwareVersion2Label.Size = new System.Drawing.Size(90, 13);
            this.FirmwareVersion2Label.TabIndex = 256;
            this.FirmwareVersion2Label.Text = "Firmware Version:";
            // 
            // SerialNo2Label
            // 
            this.SerialNo2Label.AutoSize = true;
            this.SerialNo2Label.Location = new System.Drawing.Point(10, 137);
            this.SerialNo2Label.Margin = new System.Windows.Forms.Padding(0);
            this.SerialNo2Label.Name = "SerialNo2Label";
            this.SerialNo2Label.Size = new System.Drawing.Size(53, 13);
            this.SerialNo2Label.TabIndex = 255;
            this.SerialNo2Label.Text = "Serial No:";
            // 
            // UnitType2Label
            // 
            this.UnitType2Label.AutoSize = true;
            this.UnitType2Label.Location = new System.Drawing.Point(10, 110);
            this.UnitType2Label.Margin = new System.Windows.Forms.Padding(0);
            this.UnitType2Label.Name = "UnitType2Label";
            this.UnitType2Label.Size = new System.Drawing.Size(56, 13);
            this.UnitType2Label.TabIndex = 254;
            this.UnitType2Label.Text = "Unit Type:";
            // 
            // Password2Label
            // 
            this.Password2Label.AutoSize = true;
            this.Password2Label.Location = new System.Drawing.Point(12, 57);
            this.Password2Label.Margin = new System.Windows.Forms.Padding(0);
            this.Password2Label.Name = "Password2Label";
            this.Password2Label.Size = new System.Drawing.Size(56, 13);
            this.Password2Label.TabIndex = 253;
            this.Password2Label.Text = "Password:";
            // 
            // Password2Text
            // 
            this.Password2Text.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Password2Text.Location = new System.Drawing.Point(12, 73);
            this.Password2Text.Margin = new System.Windows.Forms.Padding(0);
            this.Password2Text.MaxLength = 6;
            this.Password2Text.Name = "Password2Text";
            this.Password2Text.Size = new System.Drawing.Size(130, 20);
            this.Password2Text.TabIndex = 245;
            this.Password2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LocalVolumeEnable2Check
            // 
            this.LocalVolumeEnable2Check.AutoSize = true;
            this.LocalVolumeEnable2Check.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LocalVolumeEnable2Check.Location = new System.Drawing.Point(459, 74);
            this.LocalVolumeEnable2Check.Margin = new System.Windows.Forms.Padding(0);
            this.LocalVolumeEnable2Check.Name = "LocalVolumeEnable2Check";
            this.LocalVolumeEnable2Check.Size = new System.Drawing.Size(90, 17);
            this.LocalVolumeEnable2Check.TabIndex = 250;
            this.LocalVolumeEnable2Check.Text = "Local Volume";
            this.LocalVolumeEnable2Check.UseVisualStyleBackColor = true;
            this.LocalVolumeEnable2Check.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AudioVolumeLabel
            // 
            this.AudioVolumeLabel.AutoSize = true;
            this.AudioVolumeLabel.Location = new System.Drawing.Point(263, 56);
            this.AudioVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AudioVolumeLabel.Name = "AudioVolumeLabel";
            this.AudioVolumeLabel.Size = new System.Drawing.Size(84, 13);
            this.AudioVolumeLabel.TabIndex = 252;
            this.AudioVolumeLabel.Text = "Audio Volume: 0";
            // 
            // AudioVolumeTrackBar
            // 
            this.AudioVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.AudioVolumeTrackBar.Location = new System.Drawing.Point(259, 74);
            this.AudioVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.AudioVolumeTrackBar.Maximum = 15;
            this.AudioVolumeTrackBar.Name = "AudioVolumeTrackBar";
            this.AudioVolumeTrackBar.Size = new System.Drawing.Size(191, 45);
            this.AudioVolumeTrackBar.TabIndex = 246;
            this.AudioVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // UnitTelephoneNoLabel
            // 
            this.UnitTelephoneNoLabel.AutoSize = true;
            this.UnitTelephoneNoLabel.Location = new System.Drawing.Point(10, 11);
            this.UnitTelephoneNoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitTelephoneNoLabel.Name = "UnitTelephoneNoLabel";
            this.UnitTelephoneNoLabel.Size = new System.Drawing.Size(100, 13);
            this.UnitTelephoneNoLabel.TabIndex = 244;
            this.UnitTelephoneNoLabel.Text = "Unit Telephone No:";
            // 
            // UnitTelephoneNoText
            // 
            this.UnitTelephoneNoText.Location = new System.Drawing.Point(10, 28);
            this.UnitTelephoneNoText.Margin = new System.Windows.Forms.Padding(0);
            this.UnitTelephoneNoText.MaxLength = 64;
            this.UnitTelephoneNoText.Name = "UnitTelephoneNoText";
            this.UnitTelephoneNoText.Size = new System.Drawing.Size(158, 20);
            this.UnitTelephoneNoText.TabIndex = 243;
            this.UnitTelephoneNoText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AnswerOnRingUpDown
            // 
            this.AnswerOnRingUpDown.Location = new System.Drawing.Point(779, 28);
            this.AnswerOnRingUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.AnswerOnRingUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.AnswerOnRingUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.AnswerOnRingUpDown.Name = "AnswerOnRingUpDown";
            this.AnswerOnRingUpDown.Size = new System.Drawing.Size(83, 20);
            this.AnswerOnRingUpDown.TabIndex = 418;
            this.AnswerOnRingUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.AnswerOnRingUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.FileName = "OpenFileDialog";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "delete ns_16x16.ico");
            // 
            // sncopy
            // 
            this.sncopy.Image = ((System.Drawing.Image)(resources.GetObject("sncopy.Image")));
            this.sncopy.Location = new System.Drawing.Point(144, 131);
            this.sncopy.Name = "sncopy";
            this.sncopy.Size = new System.Drawing.Size(24, 24);
            this.sncopy.TabIndex = 421;
            this.sncopy.UseVisualStyleBackColor = true;
            this.sncopy.Click += new System.EventHandler(this.sncopy_Click);
            // 
            // noteIndecator
            // 
            this.noteIndecator.Image = ((System.Drawing.Image)(resources.GetObject("noteIndecator.Image")));
            this.noteIndecator.Location = new System.Drawing.Point(171, 24);
            this.noteIndecator.Name = "noteIndecator";
            this.noteIndecator.Size = new System.Drawing.Size(24, 24);
            this.noteIndecator.TabIndex = 422;
            this.noteIndecator.UseVisualStyleBackColor = true;
            this.noteIndecator.Visible = false;
            this.noteIndecator.Click += new System.EventHandler(this.noteIndecator_Click);
            // 
            // Unit2FormControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DayMessageText);
            this.Controls.Add(this.SampleRateCombo);
            this.Controls.Add(this.AnswerModeCombo);
            this.Controls.Add(this.TimeZone2Combo);
            this.Controls.Add(this.Password2Text);
            this.Controls.Add(this.AudioVolumeTrackBar);
            this.Controls.Add(this.UnitTelephoneNoText);
            this.Controls.Add(this.noteIndecator);
            this.Controls.Add(this.sncopy);
            this.Controls.Add(this.AnswerOnRingUpDown);
            this.Controls.Add(this.panel700night);
            this.Controls.Add(this.SampleRateLabel);
            this.Controls.Add(this.AnswerModeLabel);
            this.Controls.Add(this.ForceReloadMessage);
            this.Controls.Add(this.DayMessageLabel);
            this.Controls.Add(this.setdaymessage);
            this.Controls.Add(this.AnswerOnRingLabel);
            this.Controls.Add(this.TimeZone2Label);
            this.Controls.Add(this.SuperG3FaxCheck);
            this.Controls.Add(this.UnitMemory2Label);
            this.Controls.Add(this.FirmwareVersion2Label);
            this.Controls.Add(this.SerialNo2Label);
            this.Controls.Add(this.UnitType2Label);
            this.Controls.Add(this.Password2Label);
            this.Controls.Add(this.LocalVolumeEnable2Check);
            this.Controls.Add(this.AudioVolumeLabel);
            this.Controls.Add(this.UnitTelephoneNoLabel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Unit2FormControl";
            this.Size = new System.Drawing.Size(918, 486);
            this.panel700night.ResumeLayout(false);
            this.panel700night.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NightAnswerOnRingUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NightAudioVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnswerOnRingUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel panel700night;
        private System.Windows.Forms.Label NightMessageLengthLabel;
        private System.Windows.Forms.ComboBox NightMessageLengthCombo;
        private System.Windows.Forms.Label NightAnswerModeLabel;
        private System.Windows.Forms.CheckBox ForceReloadNightMessage;
        private System.Windows.Forms.ComboBox NightAnswerModeCombo;
        private System.Windows.Forms.Button setnightmessage;
        private System.Windows.Forms.Label NightMessageLabel;
        private System.Windows.Forms.TextBox NightMessageText;
        private System.Windows.Forms.Label label700night;
        private System.Windows.Forms.Label NightAnswerScheduleLabel;
        private System.Windows.Forms.Label NightAnswerScheduleSaturdayLabel;
        private System.Windows.Forms.Label NightAnswerScheduleFridayLabel;
        private System.Windows.Forms.TrackBar NightAudioVolumeTrackBar;
        private System.Windows.Forms.Label NightAnswerScheduleThursdayLabel;
        private System.Windows.Forms.Label NightAnswerScheduleWednesdayLabel;
        private System.Windows.Forms.Label NightAudioVolumeLabel;
        private System.Windows.Forms.Label NightAnswerScheduleTuesdayLabel;
        private System.Windows.Forms.Label NightAnswerScheduleMondayLabel;
        private System.Windows.Forms.Label NightAnswerOnRingLabel;
        private System.Windows.Forms.Label NightAnswerScheduleSundayLabel;
        private System.Windows.Forms.TextBox NightAnswerCallCountText;
        private System.Windows.Forms.Label NightAnswerScheduleOnLabel;
        private System.Windows.Forms.Label NightAnswerCallCountLabel;
        private System.Windows.Forms.Label NightAnswerScheduleOffLabel;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleSundayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleMondayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleSundayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleMondayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleSaturdayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleTuesdayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleSaturdayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleTuesdayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleFridayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleWednesdayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleThursdayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleWednesdayOnPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleThursdayOffPicker;
        private System.Windows.Forms.DateTimePicker NightAnswerScheduleFridayOffPicker;
        private System.Windows.Forms.Label SampleRateLabel;
        private System.Windows.Forms.ComboBox SampleRateCombo;
        private System.Windows.Forms.Label AnswerModeLabel;
        private System.Windows.Forms.ComboBox AnswerModeCombo;
        private System.Windows.Forms.CheckBox ForceReloadMessage;
        private System.Windows.Forms.Label DayMessageLabel;
        private System.Windows.Forms.TextBox DayMessageText;
        private System.Windows.Forms.Button setdaymessage;
        private System.Windows.Forms.Label AnswerOnRingLabel;
        private System.Windows.Forms.Label TimeZone2Label;
        private System.Windows.Forms.ComboBox TimeZone2Combo;
        private System.Windows.Forms.CheckBox SuperG3FaxCheck;
        private System.Windows.Forms.Label UnitMemory2Label;
        private System.Windows.Forms.Label FirmwareVersion2Label;
        private System.Windows.Forms.Label SerialNo2Label;
        private System.Windows.Forms.Label UnitType2Label;
        private System.Windows.Forms.Label Password2Label;
        private System.Windows.Forms.TextBox Password2Text;
        private System.Windows.Forms.CheckBox LocalVolumeEnable2Check;
        private System.Windows.Forms.Label AudioVolumeLabel;
        private System.Windows.Forms.TrackBar AudioVolumeTrackBar;
        private System.Windows.Forms.Label UnitTelephoneNoLabel;
        private System.Windows.Forms.TextBox UnitTelephoneNoText;
        private System.Windows.Forms.NumericUpDown NightAnswerOnRingUpDown;
        private System.Windows.Forms.NumericUpDown AnswerOnRingUpDown;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button ResetCallCountButton;
        private System.Windows.Forms.Button sncopy;
        private System.Windows.Forms.Button noteIndecator;
    }
}
