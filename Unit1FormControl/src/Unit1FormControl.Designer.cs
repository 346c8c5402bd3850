using System;
using System.Windows.Forms;

namespace Unit1FormControl
{
    partial class Unit1FormControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unit1FormControl));
            this.BtoALoopModeCheck = new System.Windows.Forms.CheckBox();
            this.fadein5 = new System.Windows.Forms.Label();
            this.fadein0 = new System.Windows.Forms.Label();
            this.FadeInTimeLabel = new System.Windows.Forms.Label();
            this.FadeInTimeTrackbar = new System.Windows.Forms.TrackBar();
            this.UpdateFirmwareFile = new System.Windows.Forms.TextBox();
            this.TimeZoneCombo = new System.Windows.Forms.ComboBox();
            this.BMaxBGMLabel = new System.Windows.Forms.Label();
            this.BMaxVolumeLabel = new System.Windows.Forms.Label();
            this.TimeZoneLabel = new System.Windows.Forms.Label();
            this.BMinBGMLabel = new System.Windows.Forms.Label();
            this.BMinVolumeLabel = new System.Windows.Forms.Label();
            this.BBGMVolumeLabel = new System.Windows.Forms.Label();
            this.BAudioVolumeLabel = new System.Windows.Forms.Label();
            this.DSTCheck = new System.Windows.Forms.CheckBox();
            this.BBGMVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.BAudioVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.MaxFadeLabel = new System.Windows.Forms.Label();
            this.AMaxBGMLabel = new System.Windows.Forms.Label();
            this.AMaxVolumeLabel = new System.Windows.Forms.Label();
            this.ConnectBackPortLabel = new System.Windows.Forms.Label();
            this.MinFadeLabel = new System.Windows.Forms.Label();
            this.AMinBGMLabel = new System.Windows.Forms.Label();
            this.AMinVolumeLabel = new System.Windows.Forms.Label();
            this.AvailableMemoryLabel = new System.Windows.Forms.Label();
            this.ConnectBackDayLabel = new System.Windows.Forms.Label();
            this.AvailableMemoryProgressBar = new System.Windows.Forms.ProgressBar();
            this.ConnectBackDayCombo = new System.Windows.Forms.ComboBox();
            this.ConnectBackStartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ConnectBackStartTimeLabel = new System.Windows.Forms.Label();
            this.SerialNoLabel = new System.Windows.Forms.Label();
            this.UnitTypeLabel = new System.Windows.Forms.Label();
            this.ConnectBackStopTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ConnectBackStopTimeLabel = new System.Windows.Forms.Label();
            this.MACAddressLabel = new System.Windows.Forms.Label();
            this.UnitIPAddressLabel = new System.Windows.Forms.Label();
            this.ConnectBackRetriesLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordText = new System.Windows.Forms.TextBox();
            this.ConnectBackRetriesCombo = new System.Windows.Forms.ComboBox();
            this.FadeTimeLabel = new System.Windows.Forms.Label();
            this.ConnectBackMinsLabel = new System.Windows.Forms.Label();
            this.ABGMVolumeLabel = new System.Windows.Forms.Label();
            this.AAudioVolumeLabel = new System.Windows.Forms.Label();
            this.ConnectBackMinsCombo = new System.Windows.Forms.ComboBox();
            this.FadeTimeTrackBar = new System.Windows.Forms.TrackBar();
            this.AudioTimeOutLabel = new System.Windows.Forms.Label();
            this.ABGMVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.AudioTimeOutCombo = new System.Windows.Forms.ComboBox();
            this.AAudioVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.ConnectBackIP1Label = new System.Windows.Forms.Label();
            this.ConnectBackIP2Label = new System.Windows.Forms.Label();
            this.UnitTypeText = new System.Windows.Forms.Label();
            this.ConnectBackIP1Text = new IPAddressControlLib.IPAddressControl();
            this.ConnectBackIP2Text = new IPAddressControlLib.IPAddressControl();
            this.FirmwareFileLabel = new System.Windows.Forms.Label();
            this.LocalVolumeEnableCheck = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ConnectByDNS2Radio = new System.Windows.Forms.RadioButton();
            this.ConnectByIP2Radio = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ConnectByDNS1Radio = new System.Windows.Forms.RadioButton();
            this.ConnectByIP1Radio = new System.Windows.Forms.RadioButton();
            this.ConnectByDNS2Text = new System.Windows.Forms.TextBox();
            this.ConnectByDNS2Label = new System.Windows.Forms.Label();
            this.ConnectBackPort2Combo = new System.Windows.Forms.ComboBox();
            this.ConnectBackPort2Label = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ConnectByDNS1Text = new System.Windows.Forms.TextBox();
            this.ConnectByDNS1Label = new System.Windows.Forms.Label();
            this.ConnectBackPortCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MACAddressText = new System.Windows.Forms.TextBox();
            this.picture_lock = new System.Windows.Forms.PictureBox();
            this.picture_unlock = new System.Windows.Forms.PictureBox();
            this.advancedMode = new System.Windows.Forms.ComboBox();
            this.advancedModeLabel = new System.Windows.Forms.Label();
            this.Proxy = new System.Windows.Forms.GroupBox();
            this.ProxyPasswordText = new System.Windows.Forms.TextBox();
            this.ProxyPasswordLabel = new System.Windows.Forms.Label();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserText = new System.Windows.Forms.TextBox();
            this.activateProxy = new System.Windows.Forms.CheckBox();
            this.ProxyPortLabel = new System.Windows.Forms.Label();
            this.ProxyPortText = new System.Windows.Forms.TextBox();
            this.ProxyServerLabel = new System.Windows.Forms.Label();
            this.ProxyServerText = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.FadeVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.FadeVolumeLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.EnableGenrePlayCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gFirmComboBox = new System.Windows.Forms.ComboBox();
            this.sncopy = new System.Windows.Forms.Button();
            this.fw_warning = new System.Windows.Forms.Button();
            this.DisplaySerialNo = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.LockNetwork = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.ObtainDNSRadio = new System.Windows.Forms.RadioButton();
            this.UseDNSRadio = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ObtainIPRadio = new System.Windows.Forms.RadioButton();
            this.UseIPRadio = new System.Windows.Forms.RadioButton();
            this.AlternateDNSLabel = new System.Windows.Forms.Label();
            this.PreferredDNSLabel = new System.Windows.Forms.Label();
            this.SubnetMaskIPControl = new IPAddressControlLib.IPAddressControl();
            this.AlternateDNSIPControl = new IPAddressControlLib.IPAddressControl();
            this.DefaultGatewayIPControl = new IPAddressControlLib.IPAddressControl();
            this.PreferredDNSIPControl = new IPAddressControlLib.IPAddressControl();
            this.DefaultGatewayLabel = new System.Windows.Forms.Label();
            this.SubnetMaskLabel = new System.Windows.Forms.Label();
            this.UnitIPAddressText = new IPAddressControlLib.IPAddressControl();
            this.loggingGroupBox = new System.Windows.Forms.GroupBox();
            this.enablePlayLog = new System.Windows.Forms.CheckBox();
            this.proxyBox = new System.Windows.Forms.GroupBox();
            this.proxyStateButton = new System.Windows.Forms.Button();
            this.forceRebootChk = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.FadeInTimeTrackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBGMVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BAudioVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FadeTimeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABGMVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AAudioVolumeTrackBar)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_lock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_unlock)).BeginInit();
            this.Proxy.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FadeVolumeTrackBar)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.loggingGroupBox.SuspendLayout();
            this.proxyBox.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtoALoopModeCheck
            // 
            this.BtoALoopModeCheck.AutoSize = true;
            this.BtoALoopModeCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtoALoopModeCheck.Location = new System.Drawing.Point(159, 33);
            this.BtoALoopModeCheck.Margin = new System.Windows.Forms.Padding(0);
            this.BtoALoopModeCheck.Name = "BtoALoopModeCheck";
            this.BtoALoopModeCheck.Size = new System.Drawing.Size(81, 17);
            this.BtoALoopModeCheck.TabIndex = 205;
            this.BtoALoopModeCheck.Text = "Mixer Mode";
            this.BtoALoopModeCheck.UseVisualStyleBackColor = true;
            this.BtoALoopModeCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // fadein5
            // 
            this.fadein5.AutoSize = true;
            this.fadein5.Location = new System.Drawing.Point(358, 137);
            this.fadein5.Margin = new System.Windows.Forms.Padding(0);
            this.fadein5.Name = "fadein5";
            this.fadein5.Size = new System.Drawing.Size(13, 13);
            this.fadein5.TabIndex = 204;
            this.fadein5.Text = "5";
            // 
            // fadein0
            // 
            this.fadein0.AutoSize = true;
            this.fadein0.Location = new System.Drawing.Point(212, 137);
            this.fadein0.Margin = new System.Windows.Forms.Padding(0);
            this.fadein0.Name = "fadein0";
            this.fadein0.Size = new System.Drawing.Size(13, 13);
            this.fadein0.TabIndex = 203;
            this.fadein0.Text = "0";
            // 
            // FadeInTimeLabel
            // 
            this.FadeInTimeLabel.AutoSize = true;
            this.FadeInTimeLabel.Location = new System.Drawing.Point(212, 90);
            this.FadeInTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FadeInTimeLabel.Name = "FadeInTimeLabel";
            this.FadeInTimeLabel.Size = new System.Drawing.Size(92, 13);
            this.FadeInTimeLabel.TabIndex = 202;
            this.FadeInTimeLabel.Text = "Fade In Time: 0(s)";
            // 
            // FadeInTimeTrackbar
            // 
            this.FadeInTimeTrackbar.BackColor = System.Drawing.SystemColors.Window;
            this.FadeInTimeTrackbar.Location = new System.Drawing.Point(205, 108);
            this.FadeInTimeTrackbar.Margin = new System.Windows.Forms.Padding(0);
            this.FadeInTimeTrackbar.Maximum = 5;
            this.FadeInTimeTrackbar.Name = "FadeInTimeTrackbar";
            this.FadeInTimeTrackbar.Size = new System.Drawing.Size(172, 45);
            this.FadeInTimeTrackbar.TabIndex = 201;
            this.FadeInTimeTrackbar.Value = 1;
            this.FadeInTimeTrackbar.Scroll += new System.EventHandler(this.FadeTimeTrackBar_Scroll);
            this.FadeInTimeTrackbar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.FadeInTimeTrackbar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // UpdateFirmwareFile
            // 
            this.UpdateFirmwareFile.BackColor = System.Drawing.Color.White;
            this.UpdateFirmwareFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UpdateFirmwareFile.Location = new System.Drawing.Point(8, 14);
            this.UpdateFirmwareFile.Margin = new System.Windows.Forms.Padding(0);
            this.UpdateFirmwareFile.MaxLength = 256;
            this.UpdateFirmwareFile.Name = "UpdateFirmwareFile";
            this.UpdateFirmwareFile.ReadOnly = true;
            this.UpdateFirmwareFile.Size = new System.Drawing.Size(561, 20);
            this.UpdateFirmwareFile.TabIndex = 200;
            this.UpdateFirmwareFile.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // TimeZoneCombo
            // 
            this.TimeZoneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeZoneCombo.DropDownWidth = 250;
            this.TimeZoneCombo.FormattingEnabled = true;
            this.TimeZoneCombo.Location = new System.Drawing.Point(92, 71);
            this.TimeZoneCombo.Margin = new System.Windows.Forms.Padding(0);
            this.TimeZoneCombo.Name = "TimeZoneCombo";
            this.TimeZoneCombo.Size = new System.Drawing.Size(104, 21);
            this.TimeZoneCombo.TabIndex = 156;
            this.TimeZoneCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // BMaxBGMLabel
            // 
            this.BMaxBGMLabel.AutoSize = true;
            this.BMaxBGMLabel.Location = new System.Drawing.Point(550, 64);
            this.BMaxBGMLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BMaxBGMLabel.Name = "BMaxBGMLabel";
            this.BMaxBGMLabel.Size = new System.Drawing.Size(25, 13);
            this.BMaxBGMLabel.TabIndex = 199;
            this.BMaxBGMLabel.Text = "100";
            // 
            // BMaxVolumeLabel
            // 
            this.BMaxVolumeLabel.AutoSize = true;
            this.BMaxVolumeLabel.Location = new System.Drawing.Point(255, 64);
            this.BMaxVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BMaxVolumeLabel.Name = "BMaxVolumeLabel";
            this.BMaxVolumeLabel.Size = new System.Drawing.Size(25, 13);
            this.BMaxVolumeLabel.TabIndex = 198;
            this.BMaxVolumeLabel.Text = "100";
            // 
            // TimeZoneLabel
            // 
            this.TimeZoneLabel.AutoSize = true;
            this.TimeZoneLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TimeZoneLabel.Location = new System.Drawing.Point(29, 74);
            this.TimeZoneLabel.Margin = new System.Windows.Forms.Padding(0);
            this.TimeZoneLabel.Name = "TimeZoneLabel";
            this.TimeZoneLabel.Size = new System.Drawing.Size(61, 13);
            this.TimeZoneLabel.TabIndex = 168;
            this.TimeZoneLabel.Text = "Time Zone:";
            // 
            // BMinBGMLabel
            // 
            this.BMinBGMLabel.AutoSize = true;
            this.BMinBGMLabel.Location = new System.Drawing.Point(451, 64);
            this.BMinBGMLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BMinBGMLabel.Name = "BMinBGMLabel";
            this.BMinBGMLabel.Size = new System.Drawing.Size(13, 13);
            this.BMinBGMLabel.TabIndex = 197;
            this.BMinBGMLabel.Text = "0";
            // 
            // BMinVolumeLabel
            // 
            this.BMinVolumeLabel.AutoSize = true;
            this.BMinVolumeLabel.Location = new System.Drawing.Point(160, 64);
            this.BMinVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BMinVolumeLabel.Name = "BMinVolumeLabel";
            this.BMinVolumeLabel.Size = new System.Drawing.Size(13, 13);
            this.BMinVolumeLabel.TabIndex = 196;
            this.BMinVolumeLabel.Text = "0";
            // 
            // BBGMVolumeLabel
            // 
            this.BBGMVolumeLabel.AutoSize = true;
            this.BBGMVolumeLabel.Location = new System.Drawing.Point(450, 21);
            this.BBGMVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BBGMVolumeLabel.Name = "BBGMVolumeLabel";
            this.BBGMVolumeLabel.Size = new System.Drawing.Size(91, 13);
            this.BBGMVolumeLabel.TabIndex = 195;
            this.BBGMVolumeLabel.Text = "B BGM Volume: 0";
            // 
            // BAudioVolumeLabel
            // 
            this.BAudioVolumeLabel.AutoSize = true;
            this.BAudioVolumeLabel.Location = new System.Drawing.Point(162, 21);
            this.BAudioVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.BAudioVolumeLabel.Name = "BAudioVolumeLabel";
            this.BAudioVolumeLabel.Size = new System.Drawing.Size(94, 13);
            this.BAudioVolumeLabel.TabIndex = 194;
            this.BAudioVolumeLabel.Text = "B Audio Volume: 0";
            // 
            // DSTCheck
            // 
            this.DSTCheck.AutoSize = true;
            this.DSTCheck.Location = new System.Drawing.Point(209, 75);
            this.DSTCheck.Margin = new System.Windows.Forms.Padding(0);
            this.DSTCheck.Name = "DSTCheck";
            this.DSTCheck.Size = new System.Drawing.Size(48, 17);
            this.DSTCheck.TabIndex = 157;
            this.DSTCheck.Text = "DST";
            this.DSTCheck.UseVisualStyleBackColor = true;
            this.DSTCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // BBGMVolumeTrackBar
            // 
            this.BBGMVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.BBGMVolumeTrackBar.Location = new System.Drawing.Point(444, 36);
            this.BBGMVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.BBGMVolumeTrackBar.Maximum = 100;
            this.BBGMVolumeTrackBar.Name = "BBGMVolumeTrackBar";
            this.BBGMVolumeTrackBar.Size = new System.Drawing.Size(135, 45);
            this.BBGMVolumeTrackBar.SmallChange = 0;
            this.BBGMVolumeTrackBar.TabIndex = 151;
            this.BBGMVolumeTrackBar.Value = 60;
            this.BBGMVolumeTrackBar.Scroll += new System.EventHandler(this.TrackBar_Scroll);
            this.BBGMVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.BBGMVolumeTrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_KeyDown);
            this.BBGMVolumeTrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // BAudioVolumeTrackBar
            // 
            this.BAudioVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.BAudioVolumeTrackBar.Location = new System.Drawing.Point(155, 36);
            this.BAudioVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.BAudioVolumeTrackBar.Maximum = 100;
            this.BAudioVolumeTrackBar.Name = "BAudioVolumeTrackBar";
            this.BAudioVolumeTrackBar.Size = new System.Drawing.Size(135, 45);
            this.BAudioVolumeTrackBar.SmallChange = 0;
            this.BAudioVolumeTrackBar.TabIndex = 149;
            this.BAudioVolumeTrackBar.Value = 60;
            this.BAudioVolumeTrackBar.Scroll += new System.EventHandler(this.TrackBar_Scroll);
            this.BAudioVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.BAudioVolumeTrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_KeyDown);
            this.BAudioVolumeTrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // MaxFadeLabel
            // 
            this.MaxFadeLabel.AutoSize = true;
            this.MaxFadeLabel.Location = new System.Drawing.Point(165, 137);
            this.MaxFadeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.MaxFadeLabel.Name = "MaxFadeLabel";
            this.MaxFadeLabel.Size = new System.Drawing.Size(13, 13);
            this.MaxFadeLabel.TabIndex = 192;
            this.MaxFadeLabel.Text = "5";
            // 
            // AMaxBGMLabel
            // 
            this.AMaxBGMLabel.AutoSize = true;
            this.AMaxBGMLabel.Location = new System.Drawing.Point(405, 64);
            this.AMaxBGMLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AMaxBGMLabel.Name = "AMaxBGMLabel";
            this.AMaxBGMLabel.Size = new System.Drawing.Size(25, 13);
            this.AMaxBGMLabel.TabIndex = 191;
            this.AMaxBGMLabel.Text = "100";
            // 
            // AMaxVolumeLabel
            // 
            this.AMaxVolumeLabel.AutoSize = true;
            this.AMaxVolumeLabel.Location = new System.Drawing.Point(116, 64);
            this.AMaxVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AMaxVolumeLabel.Name = "AMaxVolumeLabel";
            this.AMaxVolumeLabel.Size = new System.Drawing.Size(25, 13);
            this.AMaxVolumeLabel.TabIndex = 190;
            this.AMaxVolumeLabel.Text = "100";
            // 
            // ConnectBackPortLabel
            // 
            this.ConnectBackPortLabel.AutoSize = true;
            this.ConnectBackPortLabel.Location = new System.Drawing.Point(48, 255);
            this.ConnectBackPortLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackPortLabel.Name = "ConnectBackPortLabel";
            this.ConnectBackPortLabel.Size = new System.Drawing.Size(109, 13);
            this.ConnectBackPortLabel.TabIndex = 193;
            this.ConnectBackPortLabel.Text = "Connect-Back Port 1:";
            // 
            // MinFadeLabel
            // 
            this.MinFadeLabel.AutoSize = true;
            this.MinFadeLabel.Location = new System.Drawing.Point(21, 137);
            this.MinFadeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.MinFadeLabel.Name = "MinFadeLabel";
            this.MinFadeLabel.Size = new System.Drawing.Size(13, 13);
            this.MinFadeLabel.TabIndex = 189;
            this.MinFadeLabel.Text = "0";
            // 
            // AMinBGMLabel
            // 
            this.AMinBGMLabel.AutoSize = true;
            this.AMinBGMLabel.Location = new System.Drawing.Point(307, 64);
            this.AMinBGMLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AMinBGMLabel.Name = "AMinBGMLabel";
            this.AMinBGMLabel.Size = new System.Drawing.Size(13, 13);
            this.AMinBGMLabel.TabIndex = 188;
            this.AMinBGMLabel.Text = "0";
            // 
            // AMinVolumeLabel
            // 
            this.AMinVolumeLabel.AutoSize = true;
            this.AMinVolumeLabel.Location = new System.Drawing.Point(20, 64);
            this.AMinVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AMinVolumeLabel.Name = "AMinVolumeLabel";
            this.AMinVolumeLabel.Size = new System.Drawing.Size(13, 13);
            this.AMinVolumeLabel.TabIndex = 187;
            this.AMinVolumeLabel.Text = "0";
            // 
            // AvailableMemoryLabel
            // 
            this.AvailableMemoryLabel.AutoSize = true;
            this.AvailableMemoryLabel.Location = new System.Drawing.Point(30, 162);
            this.AvailableMemoryLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AvailableMemoryLabel.Name = "AvailableMemoryLabel";
            this.AvailableMemoryLabel.Size = new System.Drawing.Size(84, 13);
            this.AvailableMemoryLabel.TabIndex = 186;
            this.AvailableMemoryLabel.Text = "Used (MB): XXX";
            this.AvailableMemoryLabel.Click += new System.EventHandler(this.AvailableMemoryLabel_Click);
            // 
            // ConnectBackDayLabel
            // 
            this.ConnectBackDayLabel.AutoSize = true;
            this.ConnectBackDayLabel.Location = new System.Drawing.Point(58, 25);
            this.ConnectBackDayLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackDayLabel.Name = "ConnectBackDayLabel";
            this.ConnectBackDayLabel.Size = new System.Drawing.Size(100, 13);
            this.ConnectBackDayLabel.TabIndex = 176;
            this.ConnectBackDayLabel.Text = "Connect-Back Day:";
            // 
            // AvailableMemoryProgressBar
            // 
            this.AvailableMemoryProgressBar.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.AvailableMemoryProgressBar.Location = new System.Drawing.Point(121, 164);
            this.AvailableMemoryProgressBar.Margin = new System.Windows.Forms.Padding(0);
            this.AvailableMemoryProgressBar.Name = "AvailableMemoryProgressBar";
            this.AvailableMemoryProgressBar.Size = new System.Drawing.Size(136, 10);
            this.AvailableMemoryProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.AvailableMemoryProgressBar.TabIndex = 185;
            this.AvailableMemoryProgressBar.Value = 50;
            this.AvailableMemoryProgressBar.Click += new System.EventHandler(this.AvailableMemoryProgressBar_Click);
            // 
            // ConnectBackDayCombo
            // 
            this.ConnectBackDayCombo.BackColor = System.Drawing.SystemColors.Window;
            this.ConnectBackDayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectBackDayCombo.FormattingEnabled = true;
            this.ConnectBackDayCombo.Items.AddRange(new object[] {
            "DAILY",
            "SUNDAY",
            "MONDAY",
            "TUESDAY",
            "WEDNESDAY",
            "THURSDAY",
            "FRIDAY",
            "SATURDAY",
            "M-F",
            "S&S",
            "NEVER"});
            this.ConnectBackDayCombo.Location = new System.Drawing.Point(166, 23);
            this.ConnectBackDayCombo.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackDayCombo.Name = "ConnectBackDayCombo";
            this.ConnectBackDayCombo.Size = new System.Drawing.Size(135, 21);
            this.ConnectBackDayCombo.TabIndex = 158;
            this.ConnectBackDayCombo.SelectedIndexChanged += new System.EventHandler(this.ConnectBackDayCombo_SelectedIndexChanged);
            // 
            // ConnectBackStartTimePicker
            // 
            this.ConnectBackStartTimePicker.CustomFormat = "hh:mm tt";
            this.ConnectBackStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ConnectBackStartTimePicker.Location = new System.Drawing.Point(166, 82);
            this.ConnectBackStartTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackStartTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.ConnectBackStartTimePicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.ConnectBackStartTimePicker.Name = "ConnectBackStartTimePicker";
            this.ConnectBackStartTimePicker.ShowUpDown = true;
            this.ConnectBackStartTimePicker.Size = new System.Drawing.Size(135, 20);
            this.ConnectBackStartTimePicker.TabIndex = 159;
            this.ConnectBackStartTimePicker.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.ConnectBackStartTimePicker.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectBackStartTimeLabel
            // 
            this.ConnectBackStartTimeLabel.AutoSize = true;
            this.ConnectBackStartTimeLabel.Location = new System.Drawing.Point(28, 85);
            this.ConnectBackStartTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackStartTimeLabel.Name = "ConnectBackStartTimeLabel";
            this.ConnectBackStartTimeLabel.Size = new System.Drawing.Size(129, 13);
            this.ConnectBackStartTimeLabel.TabIndex = 177;
            this.ConnectBackStartTimeLabel.Text = "Connect-Back Start Time:";
            // 
            // SerialNoLabel
            // 
            this.SerialNoLabel.AutoSize = true;
            this.SerialNoLabel.Location = new System.Drawing.Point(15, 131);
            this.SerialNoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SerialNoLabel.Name = "SerialNoLabel";
            this.SerialNoLabel.Size = new System.Drawing.Size(76, 13);
            this.SerialNoLabel.TabIndex = 173;
            this.SerialNoLabel.Text = "Serial Number:";
            // 
            // UnitTypeLabel
            // 
            this.UnitTypeLabel.AutoSize = true;
            this.UnitTypeLabel.Location = new System.Drawing.Point(5, 19);
            this.UnitTypeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitTypeLabel.Name = "UnitTypeLabel";
            this.UnitTypeLabel.Size = new System.Drawing.Size(85, 13);
            this.UnitTypeLabel.TabIndex = 172;
            this.UnitTypeLabel.Text = "Unit Type - Size:";
            // 
            // ConnectBackStopTimePicker
            // 
            this.ConnectBackStopTimePicker.CustomFormat = "hh:mm tt";
            this.ConnectBackStopTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ConnectBackStopTimePicker.Location = new System.Drawing.Point(166, 110);
            this.ConnectBackStopTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackStopTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.ConnectBackStopTimePicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.ConnectBackStopTimePicker.Name = "ConnectBackStopTimePicker";
            this.ConnectBackStopTimePicker.ShowUpDown = true;
            this.ConnectBackStopTimePicker.Size = new System.Drawing.Size(135, 20);
            this.ConnectBackStopTimePicker.TabIndex = 160;
            this.ConnectBackStopTimePicker.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.ConnectBackStopTimePicker.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectBackStopTimeLabel
            // 
            this.ConnectBackStopTimeLabel.AutoSize = true;
            this.ConnectBackStopTimeLabel.Location = new System.Drawing.Point(29, 111);
            this.ConnectBackStopTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackStopTimeLabel.Name = "ConnectBackStopTimeLabel";
            this.ConnectBackStopTimeLabel.Size = new System.Drawing.Size(129, 13);
            this.ConnectBackStopTimeLabel.TabIndex = 178;
            this.ConnectBackStopTimeLabel.Text = "Connect-Back Stop Time:";
            // 
            // MACAddressLabel
            // 
            this.MACAddressLabel.AutoSize = true;
            this.MACAddressLabel.Location = new System.Drawing.Point(16, 44);
            this.MACAddressLabel.Margin = new System.Windows.Forms.Padding(0);
            this.MACAddressLabel.Name = "MACAddressLabel";
            this.MACAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.MACAddressLabel.TabIndex = 171;
            this.MACAddressLabel.Text = "MAC Address:";
            // 
            // UnitIPAddressLabel
            // 
            this.UnitIPAddressLabel.AutoSize = true;
            this.UnitIPAddressLabel.Location = new System.Drawing.Point(48, 73);
            this.UnitIPAddressLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitIPAddressLabel.Name = "UnitIPAddressLabel";
            this.UnitIPAddressLabel.Size = new System.Drawing.Size(61, 13);
            this.UnitIPAddressLabel.TabIndex = 170;
            this.UnitIPAddressLabel.Text = "IP Address:";
            this.UnitIPAddressLabel.Click += new System.EventHandler(this.UnitIPAddressLabel_Click);
            // 
            // ConnectBackRetriesLabel
            // 
            this.ConnectBackRetriesLabel.AutoSize = true;
            this.ConnectBackRetriesLabel.Location = new System.Drawing.Point(44, 55);
            this.ConnectBackRetriesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackRetriesLabel.Name = "ConnectBackRetriesLabel";
            this.ConnectBackRetriesLabel.Size = new System.Drawing.Size(114, 13);
            this.ConnectBackRetriesLabel.TabIndex = 179;
            this.ConnectBackRetriesLabel.Text = "Connect-Back Retries:";
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(34, 102);
            this.PasswordLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.PasswordLabel.TabIndex = 169;
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordText
            // 
            this.PasswordText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PasswordText.Location = new System.Drawing.Point(92, 99);
            this.PasswordText.Margin = new System.Windows.Forms.Padding(0);
            this.PasswordText.MaxLength = 6;
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.Size = new System.Drawing.Size(168, 20);
            this.PasswordText.TabIndex = 147;
            this.PasswordText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectBackRetriesCombo
            // 
            this.ConnectBackRetriesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectBackRetriesCombo.FormattingEnabled = true;
            this.ConnectBackRetriesCombo.Location = new System.Drawing.Point(166, 53);
            this.ConnectBackRetriesCombo.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackRetriesCombo.Name = "ConnectBackRetriesCombo";
            this.ConnectBackRetriesCombo.Size = new System.Drawing.Size(135, 21);
            this.ConnectBackRetriesCombo.TabIndex = 161;
            this.ConnectBackRetriesCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FadeTimeLabel
            // 
            this.FadeTimeLabel.AutoSize = true;
            this.FadeTimeLabel.Location = new System.Drawing.Point(19, 90);
            this.FadeTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FadeTimeLabel.Name = "FadeTimeLabel";
            this.FadeTimeLabel.Size = new System.Drawing.Size(100, 13);
            this.FadeTimeLabel.TabIndex = 167;
            this.FadeTimeLabel.Text = "Fade Out Time: 0(s)";
            // 
            // ConnectBackMinsLabel
            // 
            this.ConnectBackMinsLabel.AutoSize = true;
            this.ConnectBackMinsLabel.Location = new System.Drawing.Point(56, 140);
            this.ConnectBackMinsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackMinsLabel.Name = "ConnectBackMinsLabel";
            this.ConnectBackMinsLabel.Size = new System.Drawing.Size(103, 13);
            this.ConnectBackMinsLabel.TabIndex = 180;
            this.ConnectBackMinsLabel.Text = "Connect-Back Mins:";
            // 
            // ABGMVolumeLabel
            // 
            this.ABGMVolumeLabel.AutoSize = true;
            this.ABGMVolumeLabel.Location = new System.Drawing.Point(305, 21);
            this.ABGMVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ABGMVolumeLabel.Name = "ABGMVolumeLabel";
            this.ABGMVolumeLabel.Size = new System.Drawing.Size(91, 13);
            this.ABGMVolumeLabel.TabIndex = 166;
            this.ABGMVolumeLabel.Text = "A BGM Volume: 0";
            // 
            // AAudioVolumeLabel
            // 
            this.AAudioVolumeLabel.AutoSize = true;
            this.AAudioVolumeLabel.Location = new System.Drawing.Point(16, 21);
            this.AAudioVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AAudioVolumeLabel.Name = "AAudioVolumeLabel";
            this.AAudioVolumeLabel.Size = new System.Drawing.Size(94, 13);
            this.AAudioVolumeLabel.TabIndex = 165;
            this.AAudioVolumeLabel.Text = "A Audio Volume: 0";
            // 
            // ConnectBackMinsCombo
            // 
            this.ConnectBackMinsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectBackMinsCombo.FormattingEnabled = true;
            this.ConnectBackMinsCombo.Location = new System.Drawing.Point(166, 138);
            this.ConnectBackMinsCombo.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackMinsCombo.Name = "ConnectBackMinsCombo";
            this.ConnectBackMinsCombo.Size = new System.Drawing.Size(135, 21);
            this.ConnectBackMinsCombo.TabIndex = 162;
            this.ConnectBackMinsCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FadeTimeTrackBar
            // 
            this.FadeTimeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.FadeTimeTrackBar.Location = new System.Drawing.Point(13, 108);
            this.FadeTimeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.FadeTimeTrackBar.Maximum = 5;
            this.FadeTimeTrackBar.Name = "FadeTimeTrackBar";
            this.FadeTimeTrackBar.Size = new System.Drawing.Size(172, 45);
            this.FadeTimeTrackBar.TabIndex = 152;
            this.FadeTimeTrackBar.Value = 1;
            this.FadeTimeTrackBar.Scroll += new System.EventHandler(this.FadeTimeTrackBar_Scroll);
            this.FadeTimeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.FadeTimeTrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // AudioTimeOutLabel
            // 
            this.AudioTimeOutLabel.AutoSize = true;
            this.AudioTimeOutLabel.Location = new System.Drawing.Point(678, 569);
            this.AudioTimeOutLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AudioTimeOutLabel.Name = "AudioTimeOutLabel";
            this.AudioTimeOutLabel.Size = new System.Drawing.Size(116, 13);
            this.AudioTimeOutLabel.TabIndex = 181;
            this.AudioTimeOutLabel.Text = "Audio Time Out (Days):";
            // 
            // ABGMVolumeTrackBar
            // 
            this.ABGMVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.ABGMVolumeTrackBar.Location = new System.Drawing.Point(299, 36);
            this.ABGMVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.ABGMVolumeTrackBar.Maximum = 100;
            this.ABGMVolumeTrackBar.Name = "ABGMVolumeTrackBar";
            this.ABGMVolumeTrackBar.Size = new System.Drawing.Size(135, 45);
            this.ABGMVolumeTrackBar.SmallChange = 0;
            this.ABGMVolumeTrackBar.TabIndex = 150;
            this.ABGMVolumeTrackBar.Value = 80;
            this.ABGMVolumeTrackBar.Scroll += new System.EventHandler(this.TrackBar_Scroll);
            this.ABGMVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.ABGMVolumeTrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_KeyDown);
            this.ABGMVolumeTrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // AudioTimeOutCombo
            // 
            this.AudioTimeOutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AudioTimeOutCombo.FormattingEnabled = true;
            this.AudioTimeOutCombo.Location = new System.Drawing.Point(753, 566);
            this.AudioTimeOutCombo.Margin = new System.Windows.Forms.Padding(0);
            this.AudioTimeOutCombo.Name = "AudioTimeOutCombo";
            this.AudioTimeOutCombo.Size = new System.Drawing.Size(41, 21);
            this.AudioTimeOutCombo.TabIndex = 163;
            this.AudioTimeOutCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AAudioVolumeTrackBar
            // 
            this.AAudioVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.AAudioVolumeTrackBar.Enabled = false;
            this.AAudioVolumeTrackBar.Location = new System.Drawing.Point(11, 36);
            this.AAudioVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.AAudioVolumeTrackBar.Maximum = 100;
            this.AAudioVolumeTrackBar.Name = "AAudioVolumeTrackBar";
            this.AAudioVolumeTrackBar.Size = new System.Drawing.Size(135, 45);
            this.AAudioVolumeTrackBar.SmallChange = 0;
            this.AAudioVolumeTrackBar.TabIndex = 148;
            this.AAudioVolumeTrackBar.Value = 80;
            this.AAudioVolumeTrackBar.Scroll += new System.EventHandler(this.TrackBar_Scroll);
            this.AAudioVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.AAudioVolumeTrackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_KeyDown);
            this.AAudioVolumeTrackBar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrackBar_KeyPress);
            // 
            // ConnectBackIP1Label
            // 
            this.ConnectBackIP1Label.AutoSize = true;
            this.ConnectBackIP1Label.Location = new System.Drawing.Point(16, 200);
            this.ConnectBackIP1Label.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackIP1Label.Name = "ConnectBackIP1Label";
            this.ConnectBackIP1Label.Size = new System.Drawing.Size(141, 13);
            this.ConnectBackIP1Label.TabIndex = 182;
            this.ConnectBackIP1Label.Text = "Connect-Back IP Address 1:";
            // 
            // ConnectBackIP2Label
            // 
            this.ConnectBackIP2Label.AutoSize = true;
            this.ConnectBackIP2Label.Location = new System.Drawing.Point(16, 338);
            this.ConnectBackIP2Label.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackIP2Label.Name = "ConnectBackIP2Label";
            this.ConnectBackIP2Label.Size = new System.Drawing.Size(141, 13);
            this.ConnectBackIP2Label.TabIndex = 183;
            this.ConnectBackIP2Label.Text = "Connect-Back IP Address 2:";
            // 
            // UnitTypeText
            // 
            this.UnitTypeText.AutoSize = true;
            this.UnitTypeText.BackColor = System.Drawing.SystemColors.Window;
            this.UnitTypeText.Location = new System.Drawing.Point(90, 19);
            this.UnitTypeText.Margin = new System.Windows.Forms.Padding(0);
            this.UnitTypeText.Name = "UnitTypeText";
            this.UnitTypeText.Size = new System.Drawing.Size(0, 13);
            this.UnitTypeText.TabIndex = 208;
            this.UnitTypeText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectBackIP1Text
            // 
            this.ConnectBackIP1Text.AllowInternalTab = false;
            this.ConnectBackIP1Text.AutoHeight = true;
            this.ConnectBackIP1Text.BackColor = System.Drawing.SystemColors.Window;
            this.ConnectBackIP1Text.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ConnectBackIP1Text.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ConnectBackIP1Text.Location = new System.Drawing.Point(167, 197);
            this.ConnectBackIP1Text.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ConnectBackIP1Text.MinimumSize = new System.Drawing.Size(87, 20);
            this.ConnectBackIP1Text.Name = "ConnectBackIP1Text";
            this.ConnectBackIP1Text.ReadOnly = false;
            this.ConnectBackIP1Text.Size = new System.Drawing.Size(130, 20);
            this.ConnectBackIP1Text.TabIndex = 217;
            this.ConnectBackIP1Text.Text = "...";
            this.ConnectBackIP1Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectBackIP2Text
            // 
            this.ConnectBackIP2Text.AllowInternalTab = false;
            this.ConnectBackIP2Text.AutoHeight = true;
            this.ConnectBackIP2Text.BackColor = System.Drawing.SystemColors.Window;
            this.ConnectBackIP2Text.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ConnectBackIP2Text.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ConnectBackIP2Text.Location = new System.Drawing.Point(165, 335);
            this.ConnectBackIP2Text.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ConnectBackIP2Text.MinimumSize = new System.Drawing.Size(87, 20);
            this.ConnectBackIP2Text.Name = "ConnectBackIP2Text";
            this.ConnectBackIP2Text.ReadOnly = false;
            this.ConnectBackIP2Text.Size = new System.Drawing.Size(136, 20);
            this.ConnectBackIP2Text.TabIndex = 220;
            this.ConnectBackIP2Text.Text = "...";
            this.ConnectBackIP2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FirmwareFileLabel
            // 
            this.FirmwareFileLabel.AutoSize = true;
            this.FirmwareFileLabel.BackColor = System.Drawing.SystemColors.Window;
            this.FirmwareFileLabel.Location = new System.Drawing.Point(8, 0);
            this.FirmwareFileLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FirmwareFileLabel.Name = "FirmwareFileLabel";
            this.FirmwareFileLabel.Size = new System.Drawing.Size(77, 13);
            this.FirmwareFileLabel.TabIndex = 220;
            this.FirmwareFileLabel.Text = "Firmware Path:";
            // 
            // LocalVolumeEnableCheck
            // 
            this.LocalVolumeEnableCheck.AutoSize = true;
            this.LocalVolumeEnableCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LocalVolumeEnableCheck.Location = new System.Drawing.Point(13, 33);
            this.LocalVolumeEnableCheck.Margin = new System.Windows.Forms.Padding(0);
            this.LocalVolumeEnableCheck.Name = "LocalVolumeEnableCheck";
            this.LocalVolumeEnableCheck.Size = new System.Drawing.Size(132, 17);
            this.LocalVolumeEnableCheck.TabIndex = 153;
            this.LocalVolumeEnableCheck.Text = "Local Volume Enabled";
            this.LocalVolumeEnableCheck.UseVisualStyleBackColor = true;
            this.LocalVolumeEnableCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.ConnectByDNS2Text);
            this.groupBox1.Controls.Add(this.ConnectByDNS2Label);
            this.groupBox1.Controls.Add(this.ConnectBackPort2Combo);
            this.groupBox1.Controls.Add(this.ConnectBackPort2Label);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.ConnectByDNS1Text);
            this.groupBox1.Controls.Add(this.ConnectByDNS1Label);
            this.groupBox1.Controls.Add(this.ConnectBackPortCombo);
            this.groupBox1.Controls.Add(this.ConnectBackDayCombo);
            this.groupBox1.Controls.Add(this.ConnectBackRetriesCombo);
            this.groupBox1.Controls.Add(this.ConnectBackIP2Text);
            this.groupBox1.Controls.Add(this.ConnectBackRetriesLabel);
            this.groupBox1.Controls.Add(this.ConnectBackIP1Text);
            this.groupBox1.Controls.Add(this.ConnectBackStopTimePicker);
            this.groupBox1.Controls.Add(this.ConnectBackStartTimePicker);
            this.groupBox1.Controls.Add(this.ConnectBackStartTimeLabel);
            this.groupBox1.Controls.Add(this.ConnectBackStopTimeLabel);
            this.groupBox1.Controls.Add(this.ConnectBackMinsCombo);
            this.groupBox1.Controls.Add(this.ConnectBackIP1Label);
            this.groupBox1.Controls.Add(this.ConnectBackIP2Label);
            this.groupBox1.Controls.Add(this.ConnectBackPortLabel);
            this.groupBox1.Controls.Add(this.ConnectBackDayLabel);
            this.groupBox1.Controls.Add(this.ConnectBackMinsLabel);
            this.groupBox1.Location = new System.Drawing.Point(629, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 424);
            this.groupBox1.TabIndex = 221;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connect-Back Settings";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ConnectByDNS2Radio);
            this.panel2.Controls.Add(this.ConnectByIP2Radio);
            this.panel2.Location = new System.Drawing.Point(20, 298);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(289, 25);
            this.panel2.TabIndex = 216;
            // 
            // ConnectByDNS2Radio
            // 
            this.ConnectByDNS2Radio.AutoSize = true;
            this.ConnectByDNS2Radio.Location = new System.Drawing.Point(144, 4);
            this.ConnectByDNS2Radio.Name = "ConnectByDNS2Radio";
            this.ConnectByDNS2Radio.Size = new System.Drawing.Size(133, 17);
            this.ConnectByDNS2Radio.TabIndex = 217;
            this.ConnectByDNS2Radio.TabStop = true;
            this.ConnectByDNS2Radio.Text = "Connect-Back by DNS";
            this.ConnectByDNS2Radio.UseVisualStyleBackColor = true;
            this.ConnectByDNS2Radio.CheckedChanged += new System.EventHandler(this.ConnectByDNS2Radio_CheckedChanged);
            // 
            // ConnectByIP2Radio
            // 
            this.ConnectByIP2Radio.AutoSize = true;
            this.ConnectByIP2Radio.Location = new System.Drawing.Point(9, 4);
            this.ConnectByIP2Radio.Name = "ConnectByIP2Radio";
            this.ConnectByIP2Radio.Size = new System.Drawing.Size(132, 17);
            this.ConnectByIP2Radio.TabIndex = 216;
            this.ConnectByIP2Radio.TabStop = true;
            this.ConnectByIP2Radio.Text = "Connect-Back by IP or";
            this.ConnectByIP2Radio.UseVisualStyleBackColor = true;
            this.ConnectByIP2Radio.CheckedChanged += new System.EventHandler(this.ConnectByIP2Radio_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ConnectByDNS1Radio);
            this.panel1.Controls.Add(this.ConnectByIP1Radio);
            this.panel1.Location = new System.Drawing.Point(21, 165);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 27);
            this.panel1.TabIndex = 261;
            // 
            // ConnectByDNS1Radio
            // 
            this.ConnectByDNS1Radio.AutoSize = true;
            this.ConnectByDNS1Radio.Location = new System.Drawing.Point(145, 6);
            this.ConnectByDNS1Radio.Name = "ConnectByDNS1Radio";
            this.ConnectByDNS1Radio.Size = new System.Drawing.Size(133, 17);
            this.ConnectByDNS1Radio.TabIndex = 215;
            this.ConnectByDNS1Radio.TabStop = true;
            this.ConnectByDNS1Radio.Text = "Connect-Back by DNS";
            this.ConnectByDNS1Radio.UseVisualStyleBackColor = true;
            this.ConnectByDNS1Radio.CheckedChanged += new System.EventHandler(this.ConnectByDNS1Radio_CheckedChanged);
            // 
            // ConnectByIP1Radio
            // 
            this.ConnectByIP1Radio.AutoSize = true;
            this.ConnectByIP1Radio.Location = new System.Drawing.Point(10, 6);
            this.ConnectByIP1Radio.Name = "ConnectByIP1Radio";
            this.ConnectByIP1Radio.Size = new System.Drawing.Size(132, 17);
            this.ConnectByIP1Radio.TabIndex = 214;
            this.ConnectByIP1Radio.TabStop = true;
            this.ConnectByIP1Radio.Text = "Connect-Back by IP or";
            this.ConnectByIP1Radio.UseVisualStyleBackColor = true;
            this.ConnectByIP1Radio.CheckedChanged += new System.EventHandler(this.ConnectByIP1Radio_CheckedChanged);
            // 
            // ConnectByDNS2Text
            // 
            this.ConnectByDNS2Text.Location = new System.Drawing.Point(164, 362);
            this.ConnectByDNS2Text.Name = "ConnectByDNS2Text";
            this.ConnectByDNS2Text.Size = new System.Drawing.Size(137, 20);
            this.ConnectByDNS2Text.TabIndex = 221;
            this.ConnectByDNS2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectByDNS2Label
            // 
            this.ConnectByDNS2Label.AutoSize = true;
            this.ConnectByDNS2Label.Location = new System.Drawing.Point(30, 365);
            this.ConnectByDNS2Label.Name = "ConnectByDNS2Label";
            this.ConnectByDNS2Label.Size = new System.Drawing.Size(127, 13);
            this.ConnectByDNS2Label.TabIndex = 259;
            this.ConnectByDNS2Label.Text = "Connect-Back by DNS 2:";
            // 
            // ConnectBackPort2Combo
            // 
            this.ConnectBackPort2Combo.FormattingEnabled = true;
            this.ConnectBackPort2Combo.Items.AddRange(new object[] {
            "80",
            "3002",
            "3018",
            "3020"});
            this.ConnectBackPort2Combo.Location = new System.Drawing.Point(163, 388);
            this.ConnectBackPort2Combo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ConnectBackPort2Combo.Name = "ConnectBackPort2Combo";
            this.ConnectBackPort2Combo.Size = new System.Drawing.Size(138, 21);
            this.ConnectBackPort2Combo.TabIndex = 223;
            this.ConnectBackPort2Combo.TextChanged += new System.EventHandler(this.ConnectBackPortCombo_TextChanged);
            // 
            // ConnectBackPort2Label
            // 
            this.ConnectBackPort2Label.AutoSize = true;
            this.ConnectBackPort2Label.Location = new System.Drawing.Point(48, 391);
            this.ConnectBackPort2Label.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectBackPort2Label.Name = "ConnectBackPort2Label";
            this.ConnectBackPort2Label.Size = new System.Drawing.Size(109, 13);
            this.ConnectBackPort2Label.TabIndex = 257;
            this.ConnectBackPort2Label.Text = "Connect-Back Port 2:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(98, 280);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(143, 13);
            this.label9.TabIndex = 254;
            this.label9.Text = "2nd Backup Server Location";
            // 
            // ConnectByDNS1Text
            // 
            this.ConnectByDNS1Text.Location = new System.Drawing.Point(166, 225);
            this.ConnectByDNS1Text.Name = "ConnectByDNS1Text";
            this.ConnectByDNS1Text.Size = new System.Drawing.Size(131, 20);
            this.ConnectByDNS1Text.TabIndex = 218;
            this.ConnectByDNS1Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ConnectByDNS1Label
            // 
            this.ConnectByDNS1Label.AutoSize = true;
            this.ConnectByDNS1Label.Location = new System.Drawing.Point(30, 228);
            this.ConnectByDNS1Label.Name = "ConnectByDNS1Label";
            this.ConnectByDNS1Label.Size = new System.Drawing.Size(130, 13);
            this.ConnectByDNS1Label.TabIndex = 252;
            this.ConnectByDNS1Label.Text = "Connect-Back by DNS 1: ";
            // 
            // ConnectBackPortCombo
            // 
            this.ConnectBackPortCombo.FormattingEnabled = true;
            this.ConnectBackPortCombo.Items.AddRange(new object[] {
            "80",
            "3002",
            "3018",
            "3020"});
            this.ConnectBackPortCombo.Location = new System.Drawing.Point(166, 252);
            this.ConnectBackPortCombo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ConnectBackPortCombo.Name = "ConnectBackPortCombo";
            this.ConnectBackPortCombo.Size = new System.Drawing.Size(131, 21);
            this.ConnectBackPortCombo.TabIndex = 219;
            this.ConnectBackPortCombo.TextChanged += new System.EventHandler(this.ConnectBackPortCombo_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(171, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 225;
            // 
            // MACAddressText
            // 
            this.MACAddressText.BackColor = System.Drawing.SystemColors.Window;
            this.MACAddressText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MACAddressText.Location = new System.Drawing.Point(92, 44);
            this.MACAddressText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MACAddressText.Name = "MACAddressText";
            this.MACAddressText.ReadOnly = true;
            this.MACAddressText.Size = new System.Drawing.Size(165, 13);
            this.MACAddressText.TabIndex = 227;
            // 
            // picture_lock
            // 
            this.picture_lock.Image = ((System.Drawing.Image)(resources.GetObject("picture_lock.Image")));
            this.picture_lock.Location = new System.Drawing.Point(240, 31);
            this.picture_lock.Name = "picture_lock";
            this.picture_lock.Size = new System.Drawing.Size(20, 20);
            this.picture_lock.TabIndex = 228;
            this.picture_lock.TabStop = false;
            this.picture_lock.Click += new System.EventHandler(this.picture_lock_Click);
            // 
            // picture_unlock
            // 
            this.picture_unlock.Image = ((System.Drawing.Image)(resources.GetObject("picture_unlock.Image")));
            this.picture_unlock.Location = new System.Drawing.Point(240, 35);
            this.picture_unlock.Name = "picture_unlock";
            this.picture_unlock.Size = new System.Drawing.Size(20, 20);
            this.picture_unlock.TabIndex = 229;
            this.picture_unlock.TabStop = false;
            this.picture_unlock.Click += new System.EventHandler(this.picture_unlock_Click);
            // 
            // advancedMode
            // 
            this.advancedMode.FormattingEnabled = true;
            this.advancedMode.Items.AddRange(new object[] {
            "None",
            "Simple Shuffle"});
            this.advancedMode.Location = new System.Drawing.Point(796, 566);
            this.advancedMode.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.advancedMode.Name = "advancedMode";
            this.advancedMode.Size = new System.Drawing.Size(106, 21);
            this.advancedMode.TabIndex = 231;
            // 
            // advancedModeLabel
            // 
            this.advancedModeLabel.AutoSize = true;
            this.advancedModeLabel.Location = new System.Drawing.Point(842, 574);
            this.advancedModeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.advancedModeLabel.Name = "advancedModeLabel";
            this.advancedModeLabel.Size = new System.Drawing.Size(86, 13);
            this.advancedModeLabel.TabIndex = 232;
            this.advancedModeLabel.Text = "Advanced Mode";
            // 
            // Proxy
            // 
            this.Proxy.Controls.Add(this.ProxyPasswordText);
            this.Proxy.Controls.Add(this.ProxyPasswordLabel);
            this.Proxy.Controls.Add(this.UserLabel);
            this.Proxy.Controls.Add(this.UserText);
            this.Proxy.Controls.Add(this.activateProxy);
            this.Proxy.Controls.Add(this.ProxyPortLabel);
            this.Proxy.Controls.Add(this.ProxyPortText);
            this.Proxy.Controls.Add(this.ProxyServerLabel);
            this.Proxy.Controls.Add(this.ProxyServerText);
            this.Proxy.Location = new System.Drawing.Point(25, 488);
            this.Proxy.Name = "Proxy";
            this.Proxy.Size = new System.Drawing.Size(919, 53);
            this.Proxy.TabIndex = 233;
            this.Proxy.TabStop = false;
            this.Proxy.Text = "Proxy Settings";
            this.Proxy.Visible = false;
            // 
            // ProxyPasswordText
            // 
            this.ProxyPasswordText.Location = new System.Drawing.Point(764, 17);
            this.ProxyPasswordText.MaxLength = 128;
            this.ProxyPasswordText.Name = "ProxyPasswordText";
            this.ProxyPasswordText.Size = new System.Drawing.Size(140, 20);
            this.ProxyPasswordText.TabIndex = 8;
            this.ProxyPasswordText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ProxyPasswordLabel
            // 
            this.ProxyPasswordLabel.AutoSize = true;
            this.ProxyPasswordLabel.Location = new System.Drawing.Point(703, 19);
            this.ProxyPasswordLabel.Name = "ProxyPasswordLabel";
            this.ProxyPasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.ProxyPasswordLabel.TabIndex = 7;
            this.ProxyPasswordLabel.Text = "Password:";
            // 
            // UserLabel
            // 
            this.UserLabel.AutoSize = true;
            this.UserLabel.Location = new System.Drawing.Point(500, 19);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(32, 13);
            this.UserLabel.TabIndex = 6;
            this.UserLabel.Text = "User:";
            // 
            // UserText
            // 
            this.UserText.Location = new System.Drawing.Point(538, 17);
            this.UserText.MaxLength = 128;
            this.UserText.Name = "UserText";
            this.UserText.Size = new System.Drawing.Size(153, 20);
            this.UserText.TabIndex = 5;
            this.UserText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // activateProxy
            // 
            this.activateProxy.AutoSize = true;
            this.activateProxy.Location = new System.Drawing.Point(8, 19);
            this.activateProxy.Name = "activateProxy";
            this.activateProxy.Size = new System.Drawing.Size(94, 17);
            this.activateProxy.TabIndex = 0;
            this.activateProxy.Text = "Activate Proxy";
            this.activateProxy.UseVisualStyleBackColor = true;
            this.activateProxy.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ProxyPortLabel
            // 
            this.ProxyPortLabel.AutoSize = true;
            this.ProxyPortLabel.Location = new System.Drawing.Point(353, 20);
            this.ProxyPortLabel.Name = "ProxyPortLabel";
            this.ProxyPortLabel.Size = new System.Drawing.Size(58, 13);
            this.ProxyPortLabel.TabIndex = 4;
            this.ProxyPortLabel.Text = "Proxy Port:";
            // 
            // ProxyPortText
            // 
            this.ProxyPortText.Location = new System.Drawing.Point(417, 17);
            this.ProxyPortText.MaxLength = 128;
            this.ProxyPortText.Name = "ProxyPortText";
            this.ProxyPortText.Size = new System.Drawing.Size(72, 20);
            this.ProxyPortText.TabIndex = 3;
            this.ProxyPortText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ProxyServerLabel
            // 
            this.ProxyServerLabel.AutoSize = true;
            this.ProxyServerLabel.Location = new System.Drawing.Point(115, 20);
            this.ProxyServerLabel.Name = "ProxyServerLabel";
            this.ProxyServerLabel.Size = new System.Drawing.Size(70, 13);
            this.ProxyServerLabel.TabIndex = 2;
            this.ProxyServerLabel.Text = "Proxy Server:";
            // 
            // ProxyServerText
            // 
            this.ProxyServerText.Location = new System.Drawing.Point(191, 17);
            this.ProxyServerText.MaxLength = 128;
            this.ProxyServerText.Name = "ProxyServerText";
            this.ProxyServerText.Size = new System.Drawing.Size(153, 20);
            this.ProxyServerText.TabIndex = 1;
            this.ProxyServerText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UpdateFirmwareFile);
            this.groupBox2.Controls.Add(this.FirmwareFileLabel);
            this.groupBox2.Location = new System.Drawing.Point(25, 441);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(576, 41);
            this.groupBox2.TabIndex = 234;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.FadeVolumeTrackBar);
            this.groupBox3.Controls.Add(this.FadeInTimeTrackbar);
            this.groupBox3.Controls.Add(this.BAudioVolumeTrackBar);
            this.groupBox3.Controls.Add(this.AAudioVolumeTrackBar);
            this.groupBox3.Controls.Add(this.ABGMVolumeTrackBar);
            this.groupBox3.Controls.Add(this.BBGMVolumeTrackBar);
            this.groupBox3.Controls.Add(this.FadeTimeTrackBar);
            this.groupBox3.Controls.Add(this.FadeVolumeLabel);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.AAudioVolumeLabel);
            this.groupBox3.Controls.Add(this.ABGMVolumeLabel);
            this.groupBox3.Controls.Add(this.FadeTimeLabel);
            this.groupBox3.Controls.Add(this.AMinVolumeLabel);
            this.groupBox3.Controls.Add(this.AMinBGMLabel);
            this.groupBox3.Controls.Add(this.MinFadeLabel);
            this.groupBox3.Controls.Add(this.AMaxVolumeLabel);
            this.groupBox3.Controls.Add(this.AMaxBGMLabel);
            this.groupBox3.Controls.Add(this.MaxFadeLabel);
            this.groupBox3.Controls.Add(this.BAudioVolumeLabel);
            this.groupBox3.Controls.Add(this.BBGMVolumeLabel);
            this.groupBox3.Controls.Add(this.fadein5);
            this.groupBox3.Controls.Add(this.BMinVolumeLabel);
            this.groupBox3.Controls.Add(this.fadein0);
            this.groupBox3.Controls.Add(this.BMinBGMLabel);
            this.groupBox3.Controls.Add(this.FadeInTimeLabel);
            this.groupBox3.Controls.Add(this.BMaxVolumeLabel);
            this.groupBox3.Controls.Add(this.BMaxBGMLabel);
            this.groupBox3.Location = new System.Drawing.Point(25, 273);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(592, 162);
            this.groupBox3.TabIndex = 235;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Volume Controls";
            // 
            // FadeVolumeTrackBar
            // 
            this.FadeVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.FadeVolumeTrackBar.Location = new System.Drawing.Point(407, 108);
            this.FadeVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.FadeVolumeTrackBar.Maximum = 100;
            this.FadeVolumeTrackBar.Name = "FadeVolumeTrackBar";
            this.FadeVolumeTrackBar.Size = new System.Drawing.Size(172, 45);
            this.FadeVolumeTrackBar.SmallChange = 0;
            this.FadeVolumeTrackBar.TabIndex = 205;
            this.FadeVolumeTrackBar.Value = 80;
            this.FadeVolumeTrackBar.Scroll += new System.EventHandler(this.FadeTimeTrackBar_Scroll);
            this.FadeVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FadeVolumeLabel
            // 
            this.FadeVolumeLabel.AutoSize = true;
            this.FadeVolumeLabel.Location = new System.Drawing.Point(414, 93);
            this.FadeVolumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FadeVolumeLabel.Name = "FadeVolumeLabel";
            this.FadeVolumeLabel.Size = new System.Drawing.Size(112, 13);
            this.FadeVolumeLabel.TabIndex = 206;
            this.FadeVolumeLabel.Text = "Mixed Fade Volume: 0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(414, 137);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 207;
            this.label3.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(547, 137);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 208;
            this.label4.Text = "100";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.EnableGenrePlayCheckBox);
            this.groupBox4.Controls.Add(this.LocalVolumeEnableCheck);
            this.groupBox4.Controls.Add(this.BtoALoopModeCheck);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.picture_lock);
            this.groupBox4.Controls.Add(this.picture_unlock);
            this.groupBox4.Location = new System.Drawing.Point(25, 215);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(271, 57);
            this.groupBox4.TabIndex = 236;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Options";
            this.groupBox4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBox4_MouseMove);
            // 
            // EnableGenrePlayCheckBox
            // 
            this.EnableGenrePlayCheckBox.AutoSize = true;
            this.EnableGenrePlayCheckBox.BackColor = System.Drawing.SystemColors.Window;
            this.EnableGenrePlayCheckBox.Location = new System.Drawing.Point(82, 12);
            this.EnableGenrePlayCheckBox.Name = "EnableGenrePlayCheckBox";
            this.EnableGenrePlayCheckBox.Size = new System.Drawing.Size(114, 17);
            this.EnableGenrePlayCheckBox.TabIndex = 230;
            this.EnableGenrePlayCheckBox.Text = "Enable Genre Play";
            this.EnableGenrePlayCheckBox.UseVisualStyleBackColor = false;
            this.EnableGenrePlayCheckBox.CheckedChanged += new System.EventHandler(this.EnableGenrePlayCheckBox_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gFirmComboBox);
            this.groupBox5.Controls.Add(this.sncopy);
            this.groupBox5.Controls.Add(this.fw_warning);
            this.groupBox5.Controls.Add(this.DisplaySerialNo);
            this.groupBox5.Controls.Add(this.UnitTypeLabel);
            this.groupBox5.Controls.Add(this.PasswordText);
            this.groupBox5.Controls.Add(this.PasswordLabel);
            this.groupBox5.Controls.Add(this.MACAddressLabel);
            this.groupBox5.Controls.Add(this.AvailableMemoryProgressBar);
            this.groupBox5.Controls.Add(this.AvailableMemoryLabel);
            this.groupBox5.Controls.Add(this.DSTCheck);
            this.groupBox5.Controls.Add(this.MACAddressText);
            this.groupBox5.Controls.Add(this.TimeZoneLabel);
            this.groupBox5.Controls.Add(this.SerialNoLabel);
            this.groupBox5.Controls.Add(this.TimeZoneCombo);
            this.groupBox5.Controls.Add(this.UnitTypeText);
            this.groupBox5.Location = new System.Drawing.Point(25, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(271, 198);
            this.groupBox5.TabIndex = 237;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Unit Information";
            this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
            // 
            // gFirmComboBox
            // 
            this.gFirmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gFirmComboBox.FormattingEnabled = true;
            this.gFirmComboBox.Location = new System.Drawing.Point(125, 16);
            this.gFirmComboBox.Name = "gFirmComboBox";
            this.gFirmComboBox.Size = new System.Drawing.Size(53, 21);
            this.gFirmComboBox.TabIndex = 231;
            this.gFirmComboBox.Visible = false;
            this.gFirmComboBox.SelectedIndexChanged += new System.EventHandler(this.gFirmComboBox_SelectedIndexChanged);
            // 
            // sncopy
            // 
            this.sncopy.Image = ((System.Drawing.Image)(resources.GetObject("sncopy.Image")));
            this.sncopy.Location = new System.Drawing.Point(190, 126);
            this.sncopy.Name = "sncopy";
            this.sncopy.Size = new System.Drawing.Size(24, 24);
            this.sncopy.TabIndex = 230;
            this.sncopy.UseVisualStyleBackColor = true;
            this.sncopy.Click += new System.EventHandler(this.sncopy_Click);
            // 
            // fw_warning
            // 
            this.fw_warning.Image = ((System.Drawing.Image)(resources.GetObject("fw_warning.Image")));
            this.fw_warning.Location = new System.Drawing.Point(226, 14);
            this.fw_warning.Name = "fw_warning";
            this.fw_warning.Size = new System.Drawing.Size(24, 24);
            this.fw_warning.TabIndex = 229;
            this.fw_warning.UseVisualStyleBackColor = true;
            this.fw_warning.Click += new System.EventHandler(this.fw_warning_Click);
            // 
            // DisplaySerialNo
            // 
            this.DisplaySerialNo.AutoSize = true;
            this.DisplaySerialNo.Location = new System.Drawing.Point(93, 132);
            this.DisplaySerialNo.Margin = new System.Windows.Forms.Padding(0);
            this.DisplaySerialNo.Name = "DisplaySerialNo";
            this.DisplaySerialNo.Size = new System.Drawing.Size(70, 13);
            this.DisplaySerialNo.TabIndex = 228;
            this.DisplaySerialNo.Text = "K########";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.LockNetwork);
            this.groupBox6.Controls.Add(this.panel4);
            this.groupBox6.Controls.Add(this.panel3);
            this.groupBox6.Controls.Add(this.UnitIPAddressLabel);
            this.groupBox6.Controls.Add(this.AlternateDNSLabel);
            this.groupBox6.Controls.Add(this.PreferredDNSLabel);
            this.groupBox6.Controls.Add(this.SubnetMaskIPControl);
            this.groupBox6.Controls.Add(this.AlternateDNSIPControl);
            this.groupBox6.Controls.Add(this.DefaultGatewayIPControl);
            this.groupBox6.Controls.Add(this.PreferredDNSIPControl);
            this.groupBox6.Controls.Add(this.DefaultGatewayLabel);
            this.groupBox6.Controls.Add(this.SubnetMaskLabel);
            this.groupBox6.Controls.Add(this.UnitIPAddressText);
            this.groupBox6.Location = new System.Drawing.Point(316, 11);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(301, 259);
            this.groupBox6.TabIndex = 249;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Unit Network Settings";
            // 
            // LockNetwork
            // 
            this.LockNetwork.FlatAppearance.BorderSize = 0;
            this.LockNetwork.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LockNetwork.ImageList = this.imageList1;
            this.LockNetwork.Location = new System.Drawing.Point(255, 12);
            this.LockNetwork.Name = "LockNetwork";
            this.LockNetwork.Size = new System.Drawing.Size(40, 40);
            this.LockNetwork.TabIndex = 255;
            this.LockNetwork.UseVisualStyleBackColor = true;
            this.LockNetwork.Click += new System.EventHandler(this.ValueChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "locked.png");
            this.imageList1.Images.SetKeyName(1, "unLocked.png");
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ObtainDNSRadio);
            this.panel4.Controls.Add(this.UseDNSRadio);
            this.panel4.Location = new System.Drawing.Point(6, 140);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(270, 50);
            this.panel4.TabIndex = 254;
            // 
            // ObtainDNSRadio
            // 
            this.ObtainDNSRadio.AutoSize = true;
            this.ObtainDNSRadio.Location = new System.Drawing.Point(9, 10);
            this.ObtainDNSRadio.Name = "ObtainDNSRadio";
            this.ObtainDNSRadio.Size = new System.Drawing.Size(218, 17);
            this.ObtainDNSRadio.TabIndex = 251;
            this.ObtainDNSRadio.TabStop = true;
            this.ObtainDNSRadio.Text = "Obtain DNS server address automatically";
            this.ObtainDNSRadio.UseVisualStyleBackColor = true;
            this.ObtainDNSRadio.CheckedChanged += new System.EventHandler(this.ObtainDNSChanged);
            // 
            // UseDNSRadio
            // 
            this.UseDNSRadio.AutoSize = true;
            this.UseDNSRadio.Location = new System.Drawing.Point(9, 33);
            this.UseDNSRadio.Name = "UseDNSRadio";
            this.UseDNSRadio.Size = new System.Drawing.Size(204, 17);
            this.UseDNSRadio.TabIndex = 252;
            this.UseDNSRadio.TabStop = true;
            this.UseDNSRadio.Text = "Use the following DNS server address";
            this.UseDNSRadio.UseVisualStyleBackColor = true;
            this.UseDNSRadio.CheckedChanged += new System.EventHandler(this.ObtainDNSChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ObtainIPRadio);
            this.panel3.Controls.Add(this.UseIPRadio);
            this.panel3.Location = new System.Drawing.Point(6, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(256, 47);
            this.panel3.TabIndex = 253;
            // 
            // ObtainIPRadio
            // 
            this.ObtainIPRadio.AutoSize = true;
            this.ObtainIPRadio.Location = new System.Drawing.Point(8, 4);
            this.ObtainIPRadio.Name = "ObtainIPRadio";
            this.ObtainIPRadio.Size = new System.Drawing.Size(227, 17);
            this.ObtainIPRadio.TabIndex = 249;
            this.ObtainIPRadio.TabStop = true;
            this.ObtainIPRadio.Text = "Obtain an IP address automatically (DHCP)";
            this.ObtainIPRadio.UseVisualStyleBackColor = true;
            this.ObtainIPRadio.CheckedChanged += new System.EventHandler(this.ObtainIPChanged);
            // 
            // UseIPRadio
            // 
            this.UseIPRadio.AutoSize = true;
            this.UseIPRadio.Location = new System.Drawing.Point(8, 27);
            this.UseIPRadio.Name = "UseIPRadio";
            this.UseIPRadio.Size = new System.Drawing.Size(206, 17);
            this.UseIPRadio.TabIndex = 250;
            this.UseIPRadio.TabStop = true;
            this.UseIPRadio.Text = "Use the following IP address (STATIC)";
            this.UseIPRadio.UseVisualStyleBackColor = true;
            this.UseIPRadio.CheckedChanged += new System.EventHandler(this.ObtainIPChanged);
            // 
            // AlternateDNSLabel
            // 
            this.AlternateDNSLabel.AutoSize = true;
            this.AlternateDNSLabel.Location = new System.Drawing.Point(32, 220);
            this.AlternateDNSLabel.Name = "AlternateDNSLabel";
            this.AlternateDNSLabel.Size = new System.Drawing.Size(78, 13);
            this.AlternateDNSLabel.TabIndex = 245;
            this.AlternateDNSLabel.Text = "Alternate DNS:";
            // 
            // PreferredDNSLabel
            // 
            this.PreferredDNSLabel.AutoSize = true;
            this.PreferredDNSLabel.Location = new System.Drawing.Point(31, 197);
            this.PreferredDNSLabel.Name = "PreferredDNSLabel";
            this.PreferredDNSLabel.Size = new System.Drawing.Size(79, 13);
            this.PreferredDNSLabel.TabIndex = 244;
            this.PreferredDNSLabel.Text = "Preferred DNS:";
            // 
            // SubnetMaskIPControl
            // 
            this.SubnetMaskIPControl.AllowInternalTab = false;
            this.SubnetMaskIPControl.AutoHeight = true;
            this.SubnetMaskIPControl.BackColor = System.Drawing.SystemColors.Window;
            this.SubnetMaskIPControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SubnetMaskIPControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.SubnetMaskIPControl.Location = new System.Drawing.Point(112, 94);
            this.SubnetMaskIPControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.SubnetMaskIPControl.MinimumSize = new System.Drawing.Size(85, 20);
            this.SubnetMaskIPControl.Name = "SubnetMaskIPControl";
            this.SubnetMaskIPControl.ReadOnly = false;
            this.SubnetMaskIPControl.Size = new System.Drawing.Size(165, 20);
            this.SubnetMaskIPControl.TabIndex = 238;
            this.SubnetMaskIPControl.Text = "...";
            this.SubnetMaskIPControl.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AlternateDNSIPControl
            // 
            this.AlternateDNSIPControl.AllowInternalTab = false;
            this.AlternateDNSIPControl.AutoHeight = true;
            this.AlternateDNSIPControl.BackColor = System.Drawing.SystemColors.Window;
            this.AlternateDNSIPControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AlternateDNSIPControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.AlternateDNSIPControl.Location = new System.Drawing.Point(113, 217);
            this.AlternateDNSIPControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.AlternateDNSIPControl.MinimumSize = new System.Drawing.Size(85, 20);
            this.AlternateDNSIPControl.Name = "AlternateDNSIPControl";
            this.AlternateDNSIPControl.ReadOnly = false;
            this.AlternateDNSIPControl.Size = new System.Drawing.Size(165, 20);
            this.AlternateDNSIPControl.TabIndex = 241;
            this.AlternateDNSIPControl.Text = "...";
            this.AlternateDNSIPControl.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // DefaultGatewayIPControl
            // 
            this.DefaultGatewayIPControl.AllowInternalTab = false;
            this.DefaultGatewayIPControl.AutoHeight = true;
            this.DefaultGatewayIPControl.BackColor = System.Drawing.SystemColors.Window;
            this.DefaultGatewayIPControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DefaultGatewayIPControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.DefaultGatewayIPControl.Location = new System.Drawing.Point(112, 118);
            this.DefaultGatewayIPControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.DefaultGatewayIPControl.MinimumSize = new System.Drawing.Size(85, 20);
            this.DefaultGatewayIPControl.Name = "DefaultGatewayIPControl";
            this.DefaultGatewayIPControl.ReadOnly = false;
            this.DefaultGatewayIPControl.Size = new System.Drawing.Size(165, 20);
            this.DefaultGatewayIPControl.TabIndex = 239;
            this.DefaultGatewayIPControl.Text = "...";
            this.DefaultGatewayIPControl.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // PreferredDNSIPControl
            // 
            this.PreferredDNSIPControl.AllowInternalTab = false;
            this.PreferredDNSIPControl.AutoHeight = true;
            this.PreferredDNSIPControl.BackColor = System.Drawing.SystemColors.Window;
            this.PreferredDNSIPControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PreferredDNSIPControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.PreferredDNSIPControl.Location = new System.Drawing.Point(113, 193);
            this.PreferredDNSIPControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PreferredDNSIPControl.MinimumSize = new System.Drawing.Size(85, 20);
            this.PreferredDNSIPControl.Name = "PreferredDNSIPControl";
            this.PreferredDNSIPControl.ReadOnly = false;
            this.PreferredDNSIPControl.Size = new System.Drawing.Size(165, 20);
            this.PreferredDNSIPControl.TabIndex = 240;
            this.PreferredDNSIPControl.Text = "...";
            this.PreferredDNSIPControl.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // DefaultGatewayLabel
            // 
            this.DefaultGatewayLabel.AutoSize = true;
            this.DefaultGatewayLabel.Location = new System.Drawing.Point(21, 121);
            this.DefaultGatewayLabel.Name = "DefaultGatewayLabel";
            this.DefaultGatewayLabel.Size = new System.Drawing.Size(89, 13);
            this.DefaultGatewayLabel.TabIndex = 243;
            this.DefaultGatewayLabel.Text = "Default Gateway:";
            // 
            // SubnetMaskLabel
            // 
            this.SubnetMaskLabel.AutoSize = true;
            this.SubnetMaskLabel.Location = new System.Drawing.Point(34, 98);
            this.SubnetMaskLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SubnetMaskLabel.Name = "SubnetMaskLabel";
            this.SubnetMaskLabel.Size = new System.Drawing.Size(76, 13);
            this.SubnetMaskLabel.TabIndex = 242;
            this.SubnetMaskLabel.Text = "Subnet Mask :";
            // 
            // UnitIPAddressText
            // 
            this.UnitIPAddressText.AllowInternalTab = false;
            this.UnitIPAddressText.AutoHeight = true;
            this.UnitIPAddressText.BackColor = System.Drawing.SystemColors.Window;
            this.UnitIPAddressText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UnitIPAddressText.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.UnitIPAddressText.Location = new System.Drawing.Point(112, 69);
            this.UnitIPAddressText.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.UnitIPAddressText.MinimumSize = new System.Drawing.Size(85, 20);
            this.UnitIPAddressText.Name = "UnitIPAddressText";
            this.UnitIPAddressText.ReadOnly = false;
            this.UnitIPAddressText.Size = new System.Drawing.Size(165, 20);
            this.UnitIPAddressText.TabIndex = 216;
            this.UnitIPAddressText.Text = "...";
            this.UnitIPAddressText.TextChanged += new System.EventHandler(this.ValueChanged);
            this.UnitIPAddressText.Click += new System.EventHandler(this.UnitIPAddressText_Click);
            // 
            // loggingGroupBox
            // 
            this.loggingGroupBox.Controls.Add(this.enablePlayLog);
            this.loggingGroupBox.Location = new System.Drawing.Point(829, 441);
            this.loggingGroupBox.Name = "loggingGroupBox";
            this.loggingGroupBox.Size = new System.Drawing.Size(115, 41);
            this.loggingGroupBox.TabIndex = 250;
            this.loggingGroupBox.TabStop = false;
            this.loggingGroupBox.Text = "Logging:";
            // 
            // enablePlayLog
            // 
            this.enablePlayLog.AutoSize = true;
            this.enablePlayLog.Enabled = false;
            this.enablePlayLog.Location = new System.Drawing.Point(10, 16);
            this.enablePlayLog.Name = "enablePlayLog";
            this.enablePlayLog.Size = new System.Drawing.Size(103, 17);
            this.enablePlayLog.TabIndex = 0;
            this.enablePlayLog.Text = "Enable Play Log";
            this.enablePlayLog.UseVisualStyleBackColor = true;
            this.enablePlayLog.CheckedChanged += new System.EventHandler(this.enablePlayLog_CheckedChanged);
            // 
            // proxyBox
            // 
            this.proxyBox.Controls.Add(this.proxyStateButton);
            this.proxyBox.Location = new System.Drawing.Point(712, 441);
            this.proxyBox.Name = "proxyBox";
            this.proxyBox.Size = new System.Drawing.Size(111, 41);
            this.proxyBox.TabIndex = 251;
            this.proxyBox.TabStop = false;
            this.proxyBox.Text = "Proxy Settings:";
            // 
            // proxyStateButton
            // 
            this.proxyStateButton.Location = new System.Drawing.Point(6, 14);
            this.proxyStateButton.Name = "proxyStateButton";
            this.proxyStateButton.Size = new System.Drawing.Size(99, 21);
            this.proxyStateButton.TabIndex = 0;
            this.proxyStateButton.Text = "Show";
            this.proxyStateButton.UseVisualStyleBackColor = true;
            this.proxyStateButton.Click += new System.EventHandler(this.proxyStateButton_Click);
            // 
            // forceRebootChk
            // 
            this.forceRebootChk.AutoSize = true;
            this.forceRebootChk.Enabled = false;
            this.forceRebootChk.Location = new System.Drawing.Point(6, 16);
            this.forceRebootChk.Name = "forceRebootChk";
            this.forceRebootChk.Size = new System.Drawing.Size(91, 17);
            this.forceRebootChk.TabIndex = 252;
            this.forceRebootChk.Tag = "Forces the unit to reboot after sending new changes.";
            this.forceRebootChk.Text = "Force Reboot";
            this.forceRebootChk.UseVisualStyleBackColor = true;
            this.forceRebootChk.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.forceRebootChk);
            this.groupBox7.Location = new System.Drawing.Point(607, 441);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(99, 41);
            this.groupBox7.TabIndex = 253;
            this.groupBox7.TabStop = false;
            // 
            // Unit1FormControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.proxyBox);
            this.Controls.Add(this.loggingGroupBox);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Proxy);
            this.Controls.Add(this.advancedModeLabel);
            this.Controls.Add(this.advancedMode);
            this.Controls.Add(this.AudioTimeOutLabel);
            this.Controls.Add(this.AudioTimeOutCombo);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "Unit1FormControl";
            this.Size = new System.Drawing.Size(956, 594);
            this.Load += new System.EventHandler(this.Unit1FormControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FadeInTimeTrackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBGMVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BAudioVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FadeTimeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABGMVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AAudioVolumeTrackBar)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_lock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_unlock)).EndInit();
            this.Proxy.ResumeLayout(false);
            this.Proxy.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FadeVolumeTrackBar)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.loggingGroupBox.ResumeLayout(false);
            this.loggingGroupBox.PerformLayout();
            this.proxyBox.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox BtoALoopModeCheck;
        private System.Windows.Forms.Label fadein5;
        private System.Windows.Forms.Label fadein0;
        private System.Windows.Forms.Label FadeInTimeLabel;
        private TrackBar FadeInTimeTrackbar;
        private TextBox UpdateFirmwareFile;
        private ComboBox TimeZoneCombo;
        private Label BMaxBGMLabel;
        private Label BMaxVolumeLabel;
        private Label TimeZoneLabel;
        private Label BMinBGMLabel;
        private Label BMinVolumeLabel;
        private Label BBGMVolumeLabel;
        private Label BAudioVolumeLabel;
        private CheckBox DSTCheck;
        private TrackBar BBGMVolumeTrackBar;
        private TrackBar BAudioVolumeTrackBar;
        private Label MaxFadeLabel;
        private Label AMaxBGMLabel;
        private Label AMaxVolumeLabel;
        private Label ConnectBackPortLabel;
        private Label MinFadeLabel;
        private Label AMinBGMLabel;
        private Label AMinVolumeLabel;
        private Label AvailableMemoryLabel;
        private Label ConnectBackDayLabel;
        private ProgressBar AvailableMemoryProgressBar;
        private ComboBox ConnectBackDayCombo;
        private DateTimePicker ConnectBackStartTimePicker;
        private Label ConnectBackStartTimeLabel;
        private Label SerialNoLabel;
        private Label UnitTypeLabel;
        private DateTimePicker ConnectBackStopTimePicker;
        private Label ConnectBackStopTimeLabel;
        private Label MACAddressLabel;
        private Label UnitIPAddressLabel;
        private Label ConnectBackRetriesLabel;
        private Label PasswordLabel;
        private TextBox PasswordText;
        private ComboBox ConnectBackRetriesCombo;
        private Label FadeTimeLabel;
        private Label ConnectBackMinsLabel;
        private Label ABGMVolumeLabel;
        private Label AAudioVolumeLabel;
        private ComboBox ConnectBackMinsCombo;
        private TrackBar FadeTimeTrackBar;
        private Label AudioTimeOutLabel;
        private TrackBar ABGMVolumeTrackBar;
        private ComboBox AudioTimeOutCombo;
        private TrackBar AAudioVolumeTrackBar;
        private Label ConnectBackIP1Label;
        private Label ConnectBackIP2Label;
        private Label UnitTypeText;
        private IPAddressControlLib.IPAddressControl ConnectBackIP1Text;
        private IPAddressControlLib.IPAddressControl ConnectBackIP2Text;
        private Label FirmwareFileLabel;
        private CheckBox LocalVolumeEnableCheck;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox MACAddressText;
        private PictureBox picture_lock;
        private PictureBox picture_unlock;
        private ComboBox ConnectBackPortCombo;
        private ComboBox advancedMode;
        private Label advancedModeLabel;
        private GroupBox Proxy;
        private CheckBox activateProxy;
        private TextBox ProxyPasswordText;
        private Label ProxyPasswordLabel;
        private Label UserLabel;
        private TextBox UserText;
        private Label ProxyPortLabel;
        private TextBox ProxyPortText;
        private Label ProxyServerLabel;
        private TextBox ProxyServerText;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private RadioButton ObtainDNSRadio;
        private RadioButton UseDNSRadio;
        private RadioButton ObtainIPRadio;
        private Label AlternateDNSLabel;
        private RadioButton UseIPRadio;
        private Label PreferredDNSLabel;
        private IPAddressControlLib.IPAddressControl SubnetMaskIPControl;
        private IPAddressControlLib.IPAddressControl AlternateDNSIPControl;
        private IPAddressControlLib.IPAddressControl DefaultGatewayIPControl;
        private IPAddressControlLib.IPAddressControl PreferredDNSIPControl;
        private Label DefaultGatewayLabel;
        private Label SubnetMaskLabel;
        private RadioButton ConnectByDNS1Radio;
        private RadioButton ConnectByIP1Radio;
        private TextBox ConnectByDNS1Text;
        private Label ConnectByDNS1Label;
        private RadioButton ConnectByDNS2Radio;
        private RadioButton ConnectByIP2Radio;
        private Label label9;
        private Panel panel2;
        private Panel panel1;
        private TextBox ConnectByDNS2Text;
        private Label ConnectByDNS2Label;
        private ComboBox ConnectBackPort2Combo;
        private Label ConnectBackPort2Label;
        private Panel panel4;
        private Panel panel3;
        private Label DisplaySerialNo;
        private Button fw_warning;
        private IPAddressControlLib.IPAddressControl UnitIPAddressText;
        private Button sncopy;
        private Label FadeVolumeLabel;
        private Label label3;
        private Label label4;
        private TrackBar FadeVolumeTrackBar;
        private ComboBox gFirmComboBox;
        private Button LockNetwork;
        private ImageList imageList1;
        private GroupBox loggingGroupBox;
        private GroupBox proxyBox;
        private Button proxyStateButton;
        public CheckBox enablePlayLog;
        private CheckBox forceRebootChk;
        private GroupBox groupBox7;
        public CheckBox EnableGenrePlayCheckBox;
    }
}
