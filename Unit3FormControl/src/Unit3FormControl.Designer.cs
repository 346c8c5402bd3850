using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using BrinoFen;


namespace Unit3FormControl
{
    partial class Unit3FormControl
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unit3FormControl));
            this.ForceReloadBed = new System.Windows.Forms.CheckBox();
            this.fadelabel = new System.Windows.Forms.Label();
            this.BedFadeLevel = new System.Windows.Forms.TrackBar();
            this.MusicBedLabel = new System.Windows.Forms.Label();
            this.MusicBedText = new System.Windows.Forms.TextBox();
            this.Message16Label = new System.Windows.Forms.Label();
            this.Message16Text = new System.Windows.Forms.TextBox();
            this.Message15Label = new System.Windows.Forms.Label();
            this.Message15Text = new System.Windows.Forms.TextBox();
            this.Message14Label = new System.Windows.Forms.Label();
            this.Message14Text = new System.Windows.Forms.TextBox();
            this.Message13Label = new System.Windows.Forms.Label();
            this.Message13Text = new System.Windows.Forms.TextBox();
            this.Message12Label = new System.Windows.Forms.Label();
            this.Message12Text = new System.Windows.Forms.TextBox();
            this.Message11Label = new System.Windows.Forms.Label();
            this.Message11Text = new System.Windows.Forms.TextBox();
            this.Message10Label = new System.Windows.Forms.Label();
            this.Message10Text = new System.Windows.Forms.TextBox();
            this.Message9Label = new System.Windows.Forms.Label();
            this.Message9Text = new System.Windows.Forms.TextBox();
            this.MessageIntervalLabel = new System.Windows.Forms.Label();
            this.Message8Label = new System.Windows.Forms.Label();
            this.Message8Text = new System.Windows.Forms.TextBox();
            this.Message7Label = new System.Windows.Forms.Label();
            this.Message7Text = new System.Windows.Forms.TextBox();
            this.Message6Label = new System.Windows.Forms.Label();
            this.Message6Text = new System.Windows.Forms.TextBox();
            this.Message5Label = new System.Windows.Forms.Label();
            this.Message5Text = new System.Windows.Forms.TextBox();
            this.Message4Label = new System.Windows.Forms.Label();
            this.Message4Text = new System.Windows.Forms.TextBox();
            this.Message3Label = new System.Windows.Forms.Label();
            this.Message3Text = new System.Windows.Forms.TextBox();
            this.Message2Label = new System.Windows.Forms.Label();
            this.Message2Text = new System.Windows.Forms.TextBox();
            this.SampleRateLabel = new System.Windows.Forms.Label();
            this.SampleRateCombo = new System.Windows.Forms.ComboBox();
            this.AnswerModeLabel = new System.Windows.Forms.Label();
            this.AnswerModeCombo = new System.Windows.Forms.ComboBox();
            this.Message1Label = new System.Windows.Forms.Label();
            this.Message1Text = new System.Windows.Forms.TextBox();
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
            this.ForceReloadCheck1 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck2 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck3 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck4 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck5 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck6 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck7 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck8 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck16 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck15 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck14 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck13 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck12 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck11 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck10 = new System.Windows.Forms.CheckBox();
            this.ForceReloadCheck9 = new System.Windows.Forms.CheckBox();
            this.MessageIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.AnswerOnRingUpDown = new System.Windows.Forms.NumericUpDown();
            this.NumberOfMessagesLabel = new System.Windows.Forms.Label();
            this.NumberOfMessagesCombo = new System.Windows.Forms.ComboBox();
            this.deletebedmessage = new System.Windows.Forms.Button();
            this.setbedmessage = new System.Windows.Forms.Button();
            this.SetMessage16 = new System.Windows.Forms.Button();
            this.SetMessage15 = new System.Windows.Forms.Button();
            this.SetMessage14 = new System.Windows.Forms.Button();
            this.SetMessage13 = new System.Windows.Forms.Button();
            this.SetMessage12 = new System.Windows.Forms.Button();
            this.SetMessage11 = new System.Windows.Forms.Button();
            this.SetMessage10 = new System.Windows.Forms.Button();
            this.SetMessage9 = new System.Windows.Forms.Button();
            this.SetMessage8 = new System.Windows.Forms.Button();
            this.SetMessage7 = new System.Windows.Forms.Button();
            this.SetMessage6 = new System.Windows.Forms.Button();
            this.SetMessage5 = new System.Windows.Forms.Button();
            this.SetMessage4 = new System.Windows.Forms.Button();
            this.SetMessage3 = new System.Windows.Forms.Button();
            this.SetMessage2 = new System.Windows.Forms.Button();
            this.SetMessage1 = new System.Windows.Forms.Button();
            this.DeleteMessage1 = new System.Windows.Forms.Button();
            this.DeleteMessage2 = new System.Windows.Forms.Button();
            this.DeleteMessage3 = new System.Windows.Forms.Button();
            this.DeleteMessage4 = new System.Windows.Forms.Button();
            this.DeleteMessage5 = new System.Windows.Forms.Button();
            this.DeleteMessage6 = new System.Windows.Forms.Button();
            this.DeleteMessage7 = new System.Windows.Forms.Button();
            this.DeleteMessage8 = new System.Windows.Forms.Button();
            this.DeleteMessage9 = new System.Windows.Forms.Button();
            this.DeleteMessage10 = new System.Windows.Forms.Button();
            this.DeleteMessage11 = new System.Windows.Forms.Button();
            this.DeleteMessage12 = new System.Windows.Forms.Button();
            this.DeleteMessage13 = new System.Windows.Forms.Button();
            this.DeleteMessage14 = new System.Windows.Forms.Button();
            this.DeleteMessage15 = new System.Windows.Forms.Button();
            this.DeleteMessage16 = new System.Windows.Forms.Button();
            this.sncopy = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.BedFadeLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessageIntervalUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnswerOnRingUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ForceReloadBed
            // 
            this.ForceReloadBed.AutoSize = true;
            this.ForceReloadBed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadBed.Location = new System.Drawing.Point(412, 116);
            this.ForceReloadBed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadBed.Name = "ForceReloadBed";
            this.ForceReloadBed.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadBed.TabIndex = 399;
            this.ForceReloadBed.Text = "Force Reload";
            this.ForceReloadBed.UseVisualStyleBackColor = true;
            this.ForceReloadBed.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // fadelabel
            // 
            this.fadelabel.AutoSize = true;
            this.fadelabel.Location = new System.Drawing.Point(237, 542);
            this.fadelabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.fadelabel.Name = "fadelabel";
            this.fadelabel.Size = new System.Drawing.Size(63, 13);
            this.fadelabel.TabIndex = 398;
            this.fadelabel.Text = "Fade Level:";
            // 
            // BedFadeLevel
            // 
            this.BedFadeLevel.BackColor = System.Drawing.SystemColors.Window;
            this.BedFadeLevel.Location = new System.Drawing.Point(234, 561);
            this.BedFadeLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.BedFadeLevel.Maximum = 15;
            this.BedFadeLevel.Name = "BedFadeLevel";
            this.BedFadeLevel.Size = new System.Drawing.Size(318, 45);
            this.BedFadeLevel.TabIndex = 397;
            this.BedFadeLevel.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // MusicBedLabel
            // 
            this.MusicBedLabel.AutoSize = true;
            this.MusicBedLabel.Location = new System.Drawing.Point(279, 116);
            this.MusicBedLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.MusicBedLabel.Name = "MusicBedLabel";
            this.MusicBedLabel.Size = new System.Drawing.Size(60, 13);
            this.MusicBedLabel.TabIndex = 396;
            this.MusicBedLabel.Text = "Music Bed:";
            // 
            // MusicBedText
            // 
            this.MusicBedText.Location = new System.Drawing.Point(277, 135);
            this.MusicBedText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.MusicBedText.MaxLength = 24;
            this.MusicBedText.Name = "MusicBedText";
            this.MusicBedText.ReadOnly = true;
            this.MusicBedText.Size = new System.Drawing.Size(272, 20);
            this.MusicBedText.TabIndex = 395;
            this.MusicBedText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message16Label
            // 
            this.Message16Label.AutoSize = true;
            this.Message16Label.Location = new System.Drawing.Point(668, 495);
            this.Message16Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message16Label.Name = "Message16Label";
            this.Message16Label.Size = new System.Drawing.Size(68, 13);
            this.Message16Label.TabIndex = 393;
            this.Message16Label.Text = "Message 16:";
            // 
            // Message16Text
            // 
            this.Message16Text.Location = new System.Drawing.Point(671, 515);
            this.Message16Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message16Text.MaxLength = 24;
            this.Message16Text.Name = "Message16Text";
            this.Message16Text.ReadOnly = true;
            this.Message16Text.Size = new System.Drawing.Size(272, 20);
            this.Message16Text.TabIndex = 392;
            this.Message16Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message15Label
            // 
            this.Message15Label.AutoSize = true;
            this.Message15Label.Location = new System.Drawing.Point(668, 449);
            this.Message15Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message15Label.Name = "Message15Label";
            this.Message15Label.Size = new System.Drawing.Size(68, 13);
            this.Message15Label.TabIndex = 390;
            this.Message15Label.Text = "Message 15:";
            // 
            // Message15Text
            // 
            this.Message15Text.Location = new System.Drawing.Point(671, 469);
            this.Message15Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message15Text.MaxLength = 24;
            this.Message15Text.Name = "Message15Text";
            this.Message15Text.ReadOnly = true;
            this.Message15Text.Size = new System.Drawing.Size(272, 20);
            this.Message15Text.TabIndex = 389;
            this.Message15Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message14Label
            // 
            this.Message14Label.AutoSize = true;
            this.Message14Label.Location = new System.Drawing.Point(668, 403);
            this.Message14Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message14Label.Name = "Message14Label";
            this.Message14Label.Size = new System.Drawing.Size(68, 13);
            this.Message14Label.TabIndex = 387;
            this.Message14Label.Text = "Message 14:";
            // 
            // Message14Text
            // 
            this.Message14Text.Location = new System.Drawing.Point(671, 423);
            this.Message14Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message14Text.MaxLength = 24;
            this.Message14Text.Name = "Message14Text";
            this.Message14Text.ReadOnly = true;
            this.Message14Text.Size = new System.Drawing.Size(272, 20);
            this.Message14Text.TabIndex = 386;
            this.Message14Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message13Label
            // 
            this.Message13Label.AutoSize = true;
            this.Message13Label.Location = new System.Drawing.Point(668, 357);
            this.Message13Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message13Label.Name = "Message13Label";
            this.Message13Label.Size = new System.Drawing.Size(68, 13);
            this.Message13Label.TabIndex = 384;
            this.Message13Label.Text = "Message 13:";
            // 
            // Message13Text
            // 
            this.Message13Text.Location = new System.Drawing.Point(671, 377);
            this.Message13Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message13Text.MaxLength = 24;
            this.Message13Text.Name = "Message13Text";
            this.Message13Text.ReadOnly = true;
            this.Message13Text.Size = new System.Drawing.Size(272, 20);
            this.Message13Text.TabIndex = 383;
            this.Message13Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message12Label
            // 
            this.Message12Label.AutoSize = true;
            this.Message12Label.Location = new System.Drawing.Point(668, 311);
            this.Message12Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message12Label.Name = "Message12Label";
            this.Message12Label.Size = new System.Drawing.Size(68, 13);
            this.Message12Label.TabIndex = 381;
            this.Message12Label.Text = "Message 12:";
            // 
            // Message12Text
            // 
            this.Message12Text.Location = new System.Drawing.Point(671, 331);
            this.Message12Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message12Text.MaxLength = 24;
            this.Message12Text.Name = "Message12Text";
            this.Message12Text.ReadOnly = true;
            this.Message12Text.Size = new System.Drawing.Size(272, 20);
            this.Message12Text.TabIndex = 380;
            this.Message12Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message11Label
            // 
            this.Message11Label.AutoSize = true;
            this.Message11Label.Location = new System.Drawing.Point(668, 264);
            this.Message11Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message11Label.Name = "Message11Label";
            this.Message11Label.Size = new System.Drawing.Size(68, 13);
            this.Message11Label.TabIndex = 378;
            this.Message11Label.Text = "Message 11:";
            // 
            // Message11Text
            // 
            this.Message11Text.Location = new System.Drawing.Point(671, 284);
            this.Message11Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message11Text.MaxLength = 24;
            this.Message11Text.Name = "Message11Text";
            this.Message11Text.ReadOnly = true;
            this.Message11Text.Size = new System.Drawing.Size(272, 20);
            this.Message11Text.TabIndex = 377;
            this.Message11Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message10Label
            // 
            this.Message10Label.AutoSize = true;
            this.Message10Label.Location = new System.Drawing.Point(668, 218);
            this.Message10Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message10Label.Name = "Message10Label";
            this.Message10Label.Size = new System.Drawing.Size(68, 13);
            this.Message10Label.TabIndex = 375;
            this.Message10Label.Text = "Message 10:";
            // 
            // Message10Text
            // 
            this.Message10Text.Location = new System.Drawing.Point(671, 238);
            this.Message10Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message10Text.MaxLength = 24;
            this.Message10Text.Name = "Message10Text";
            this.Message10Text.ReadOnly = true;
            this.Message10Text.Size = new System.Drawing.Size(272, 20);
            this.Message10Text.TabIndex = 374;
            this.Message10Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message9Label
            // 
            this.Message9Label.AutoSize = true;
            this.Message9Label.Location = new System.Drawing.Point(668, 171);
            this.Message9Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message9Label.Name = "Message9Label";
            this.Message9Label.Size = new System.Drawing.Size(62, 13);
            this.Message9Label.TabIndex = 372;
            this.Message9Label.Text = "Message 9:";
            // 
            // Message9Text
            // 
            this.Message9Text.Location = new System.Drawing.Point(668, 191);
            this.Message9Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message9Text.MaxLength = 24;
            this.Message9Text.Name = "Message9Text";
            this.Message9Text.ReadOnly = true;
            this.Message9Text.Size = new System.Drawing.Size(272, 20);
            this.Message9Text.TabIndex = 371;
            this.Message9Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // MessageIntervalLabel
            // 
            this.MessageIntervalLabel.AutoSize = true;
            this.MessageIntervalLabel.Location = new System.Drawing.Point(231, 59);
            this.MessageIntervalLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.MessageIntervalLabel.Name = "MessageIntervalLabel";
            this.MessageIntervalLabel.Size = new System.Drawing.Size(105, 13);
            this.MessageIntervalLabel.TabIndex = 369;
            this.MessageIntervalLabel.Text = "Message Interval (s):";
            // 
            // Message8Label
            // 
            this.Message8Label.AutoSize = true;
            this.Message8Label.Location = new System.Drawing.Point(277, 495);
            this.Message8Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message8Label.Name = "Message8Label";
            this.Message8Label.Size = new System.Drawing.Size(62, 13);
            this.Message8Label.TabIndex = 367;
            this.Message8Label.Text = "Message 8:";
            // 
            // Message8Text
            // 
            this.Message8Text.Location = new System.Drawing.Point(280, 515);
            this.Message8Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message8Text.MaxLength = 24;
            this.Message8Text.Name = "Message8Text";
            this.Message8Text.ReadOnly = true;
            this.Message8Text.Size = new System.Drawing.Size(272, 20);
            this.Message8Text.TabIndex = 366;
            this.Message8Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message7Label
            // 
            this.Message7Label.AutoSize = true;
            this.Message7Label.Location = new System.Drawing.Point(277, 449);
            this.Message7Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message7Label.Name = "Message7Label";
            this.Message7Label.Size = new System.Drawing.Size(62, 13);
            this.Message7Label.TabIndex = 364;
            this.Message7Label.Text = "Message 7:";
            // 
            // Message7Text
            // 
            this.Message7Text.Location = new System.Drawing.Point(280, 469);
            this.Message7Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message7Text.MaxLength = 24;
            this.Message7Text.Name = "Message7Text";
            this.Message7Text.ReadOnly = true;
            this.Message7Text.Size = new System.Drawing.Size(272, 20);
            this.Message7Text.TabIndex = 363;
            this.Message7Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message6Label
            // 
            this.Message6Label.AutoSize = true;
            this.Message6Label.Location = new System.Drawing.Point(277, 403);
            this.Message6Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message6Label.Name = "Message6Label";
            this.Message6Label.Size = new System.Drawing.Size(62, 13);
            this.Message6Label.TabIndex = 361;
            this.Message6Label.Text = "Message 6:";
            // 
            // Message6Text
            // 
            this.Message6Text.Location = new System.Drawing.Point(280, 423);
            this.Message6Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message6Text.MaxLength = 24;
            this.Message6Text.Name = "Message6Text";
            this.Message6Text.ReadOnly = true;
            this.Message6Text.Size = new System.Drawing.Size(272, 20);
            this.Message6Text.TabIndex = 360;
            this.Message6Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message5Label
            // 
            this.Message5Label.AutoSize = true;
            this.Message5Label.Location = new System.Drawing.Point(277, 357);
            this.Message5Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message5Label.Name = "Message5Label";
            this.Message5Label.Size = new System.Drawing.Size(62, 13);
            this.Message5Label.TabIndex = 358;
            this.Message5Label.Text = "Message 5:";
            // 
            // Message5Text
            // 
            this.Message5Text.Location = new System.Drawing.Point(280, 377);
            this.Message5Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message5Text.MaxLength = 24;
            this.Message5Text.Name = "Message5Text";
            this.Message5Text.ReadOnly = true;
            this.Message5Text.Size = new System.Drawing.Size(272, 20);
            this.Message5Text.TabIndex = 357;
            this.Message5Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message4Label
            // 
            this.Message4Label.AutoSize = true;
            this.Message4Label.Location = new System.Drawing.Point(277, 311);
            this.Message4Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message4Label.Name = "Message4Label";
            this.Message4Label.Size = new System.Drawing.Size(62, 13);
            this.Message4Label.TabIndex = 355;
            this.Message4Label.Text = "Message 4:";
            // 
            // Message4Text
            // 
            this.Message4Text.Location = new System.Drawing.Point(280, 331);
            this.Message4Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message4Text.MaxLength = 24;
            this.Message4Text.Name = "Message4Text";
            this.Message4Text.ReadOnly = true;
            this.Message4Text.Size = new System.Drawing.Size(272, 20);
            this.Message4Text.TabIndex = 354;
            this.Message4Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message3Label
            // 
            this.Message3Label.AutoSize = true;
            this.Message3Label.Location = new System.Drawing.Point(277, 264);
            this.Message3Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message3Label.Name = "Message3Label";
            this.Message3Label.Size = new System.Drawing.Size(62, 13);
            this.Message3Label.TabIndex = 352;
            this.Message3Label.Text = "Message 3:";
            // 
            // Message3Text
            // 
            this.Message3Text.Location = new System.Drawing.Point(280, 284);
            this.Message3Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message3Text.MaxLength = 24;
            this.Message3Text.Name = "Message3Text";
            this.Message3Text.ReadOnly = true;
            this.Message3Text.Size = new System.Drawing.Size(272, 20);
            this.Message3Text.TabIndex = 351;
            this.Message3Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message2Label
            // 
            this.Message2Label.AutoSize = true;
            this.Message2Label.Location = new System.Drawing.Point(277, 218);
            this.Message2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message2Label.Name = "Message2Label";
            this.Message2Label.Size = new System.Drawing.Size(62, 13);
            this.Message2Label.TabIndex = 349;
            this.Message2Label.Text = "Message 2:";
            // 
            // Message2Text
            // 
            this.Message2Text.Location = new System.Drawing.Point(280, 238);
            this.Message2Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message2Text.MaxLength = 24;
            this.Message2Text.Name = "Message2Text";
            this.Message2Text.ReadOnly = true;
            this.Message2Text.Size = new System.Drawing.Size(272, 20);
            this.Message2Text.TabIndex = 348;
            this.Message2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SampleRateLabel
            // 
            this.SampleRateLabel.AutoSize = true;
            this.SampleRateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SampleRateLabel.Location = new System.Drawing.Point(625, 48);
            this.SampleRateLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SampleRateLabel.Name = "SampleRateLabel";
            this.SampleRateLabel.Size = new System.Drawing.Size(71, 13);
            this.SampleRateLabel.TabIndex = 346;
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
            this.SampleRateCombo.Location = new System.Drawing.Point(625, 68);
            this.SampleRateCombo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SampleRateCombo.Name = "SampleRateCombo";
            this.SampleRateCombo.Size = new System.Drawing.Size(188, 21);
            this.SampleRateCombo.TabIndex = 345;
            this.SampleRateCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AnswerModeLabel
            // 
            this.AnswerModeLabel.AutoSize = true;
            this.AnswerModeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AnswerModeLabel.Location = new System.Drawing.Point(625, 5);
            this.AnswerModeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.AnswerModeLabel.Name = "AnswerModeLabel";
            this.AnswerModeLabel.Size = new System.Drawing.Size(75, 13);
            this.AnswerModeLabel.TabIndex = 344;
            this.AnswerModeLabel.Text = "Answer Mode:";
            // 
            // AnswerModeCombo
            // 
            this.AnswerModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnswerModeCombo.FormattingEnabled = true;
            this.AnswerModeCombo.Items.AddRange(new object[] {
            "Normal",
                    "Fax Share"});
            this.AnswerModeCombo.Location = new System.Drawing.Point(625, 21);
            this.AnswerModeCombo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.AnswerModeCombo.Name = "AnswerModeCombo";
            this.AnswerModeCombo.Size = new System.Drawing.Size(188, 21);
            this.AnswerModeCombo.TabIndex = 343;
            this.AnswerModeCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Message1Label
            // 
            this.Message1Label.AutoSize = true;
            this.Message1Label.Location = new System.Drawing.Point(277, 171);
            this.Message1Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message1Label.Name = "Message1Label";
            this.Message1Label.Size = new System.Drawing.Size(62, 13);
            this.Message1Label.TabIndex = 341;
            this.Message1Label.Text = "Message 1:";
            // 
            // Message1Text
            // 
            this.Message1Text.Location = new System.Drawing.Point(277, 191);
            this.Message1Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Message1Text.MaxLength = 24;
            this.Message1Text.Name = "Message1Text";
            this.Message1Text.ReadOnly = true;
            this.Message1Text.Size = new System.Drawing.Size(272, 20);
            this.Message1Text.TabIndex = 340;
            this.Message1Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AnswerOnRingLabel
            // 
            this.AnswerOnRingLabel.AutoSize = true;
            this.AnswerOnRingLabel.Location = new System.Drawing.Point(817, 5);
            this.AnswerOnRingLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.AnswerOnRingLabel.Name = "AnswerOnRingLabel";
            this.AnswerOnRingLabel.Size = new System.Drawing.Size(87, 13);
            this.AnswerOnRingLabel.TabIndex = 338;
            this.AnswerOnRingLabel.Text = "Answer On Ring:";
            // 
            // TimeZone2Label
            // 
            this.TimeZone2Label.AutoSize = true;
            this.TimeZone2Label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TimeZone2Label.Location = new System.Drawing.Point(234, 7);
            this.TimeZone2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.TimeZone2Label.Name = "TimeZone2Label";
            this.TimeZone2Label.Size = new System.Drawing.Size(61, 13);
            this.TimeZone2Label.TabIndex = 335;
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
            this.TimeZone2Combo.Location = new System.Drawing.Point(234, 23);
            this.TimeZone2Combo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.TimeZone2Combo.Name = "TimeZone2Combo";
            this.TimeZone2Combo.Size = new System.Drawing.Size(311, 21);
            this.TimeZone2Combo.TabIndex = 333;
            this.TimeZone2Combo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SuperG3FaxCheck
            // 
            this.SuperG3FaxCheck.AutoSize = true;
            this.SuperG3FaxCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SuperG3FaxCheck.Location = new System.Drawing.Point(825, 70);
            this.SuperG3FaxCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SuperG3FaxCheck.Name = "SuperG3FaxCheck";
            this.SuperG3FaxCheck.Size = new System.Drawing.Size(91, 17);
            this.SuperG3FaxCheck.TabIndex = 320;
            this.SuperG3FaxCheck.Text = "Super G3 Fax";
            this.SuperG3FaxCheck.UseVisualStyleBackColor = true;
            this.SuperG3FaxCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // UnitMemory2Label
            // 
            this.UnitMemory2Label.AutoSize = true;
            this.UnitMemory2Label.Location = new System.Drawing.Point(0, 186);
            this.UnitMemory2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.UnitMemory2Label.Name = "UnitMemory2Label";
            this.UnitMemory2Label.Size = new System.Drawing.Size(69, 13);
            this.UnitMemory2Label.TabIndex = 330;
            this.UnitMemory2Label.Text = "Unit Memory:";
            // 
            // FirmwareVersion2Label
            // 
            this.FirmwareVersion2Label.AutoSize = true;
            this.FirmwareVersion2Label.Location = new System.Drawing.Point(0, 159);
            this.FirmwareVersion2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.FirmwareVersion2Label.Name = "FirmwareVersion2Label";
            this.FirmwareVersion2Label.Size = new System.Drawing.Size(90, 13);
            this.FirmwareVersion2Label.TabIndex = 329;
            this.FirmwareVersion2Label.Text = "Firmware Version:";
            // 
            // SerialNo2Label
            // 
            this.SerialNo2Label.AutoSize = true;
            this.SerialNo2Label.Location = new System.Drawing.Point(0, 132);
            this.SerialNo2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SerialNo2Label.Name = "SerialNo2Label";
            this.SerialNo2Label.Size = new System.Drawing.Size(53, 13);
            this.SerialNo2Label.TabIndex = 328;
            this.SerialNo2Label.Text = "Serial No:";
            // 
            // UnitType2Label
            // 
            this.UnitType2Label.AutoSize = true;
            this.UnitType2Label.Location = new System.Drawing.Point(0, 105);
            this.UnitType2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.UnitType2Label.Name = "UnitType2Label";
            this.UnitType2Label.Size = new System.Drawing.Size(56, 13);
            this.UnitType2Label.TabIndex = 327;
            this.UnitType2Label.Text = "Unit Type:";
            // 
            // Password2Label
            // 
            this.Password2Label.AutoSize = true;
            this.Password2Label.Location = new System.Drawing.Point(1, 51);
            this.Password2Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Password2Label.Name = "Password2Label";
            this.Password2Label.Size = new System.Drawing.Size(56, 13);
            this.Password2Label.TabIndex = 326;
            this.Password2Label.Text = "Password:";
            // 
            // Password2Text
            // 
            this.Password2Text.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Password2Text.Location = new System.Drawing.Point(1, 68);
            this.Password2Text.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Password2Text.MaxLength = 6;
            this.Password2Text.Name = "Password2Text";
            this.Password2Text.Size = new System.Drawing.Size(130, 20);
            this.Password2Text.TabIndex = 318;
            this.Password2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LocalVolumeEnable2Check
            // 
            this.LocalVolumeEnable2Check.AutoSize = true;
            this.LocalVolumeEnable2Check.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LocalVolumeEnable2Check.Location = new System.Drawing.Point(420, 60);
            this.LocalVolumeEnable2Check.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.LocalVolumeEnable2Check.Name = "LocalVolumeEnable2Check";
            this.LocalVolumeEnable2Check.Size = new System.Drawing.Size(132, 17);
            this.LocalVolumeEnable2Check.TabIndex = 323;
            this.LocalVolumeEnable2Check.Text = "Local Volume Enabled";
            this.LocalVolumeEnable2Check.UseVisualStyleBackColor = true;
            this.LocalVolumeEnable2Check.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AudioVolumeLabel
            // 
            this.AudioVolumeLabel.AutoSize = true;
            this.AudioVolumeLabel.Location = new System.Drawing.Point(625, 105);
            this.AudioVolumeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.AudioVolumeLabel.Name = "AudioVolumeLabel";
            this.AudioVolumeLabel.Size = new System.Drawing.Size(84, 13);
            this.AudioVolumeLabel.TabIndex = 325;
            this.AudioVolumeLabel.Text = "Audio Volume: 0";
            // 
            // AudioVolumeTrackBar
            // 
            this.AudioVolumeTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.AudioVolumeTrackBar.Location = new System.Drawing.Point(625, 122);
            this.AudioVolumeTrackBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.AudioVolumeTrackBar.Maximum = 15;
            this.AudioVolumeTrackBar.Name = "AudioVolumeTrackBar";
            this.AudioVolumeTrackBar.Size = new System.Drawing.Size(315, 45);
            this.AudioVolumeTrackBar.TabIndex = 319;
            this.AudioVolumeTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // UnitTelephoneNoLabel
            // 
            this.UnitTelephoneNoLabel.AutoSize = true;
            this.UnitTelephoneNoLabel.Location = new System.Drawing.Point(0, 5);
            this.UnitTelephoneNoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.UnitTelephoneNoLabel.Name = "UnitTelephoneNoLabel";
            this.UnitTelephoneNoLabel.Size = new System.Drawing.Size(100, 13);
            this.UnitTelephoneNoLabel.TabIndex = 317;
            this.UnitTelephoneNoLabel.Text = "Unit Telephone No:";
            // 
            // UnitTelephoneNoText
            // 
            this.UnitTelephoneNoText.Location = new System.Drawing.Point(0, 22);
            this.UnitTelephoneNoText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.UnitTelephoneNoText.MaxLength = 64;
            this.UnitTelephoneNoText.Name = "UnitTelephoneNoText";
            this.UnitTelephoneNoText.Size = new System.Drawing.Size(185, 20);
            this.UnitTelephoneNoText.TabIndex = 316;
            this.UnitTelephoneNoText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck1
            // 
            this.ForceReloadCheck1.AutoSize = true;
            this.ForceReloadCheck1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck1.Location = new System.Drawing.Point(412, 170);
            this.ForceReloadCheck1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck1.Name = "ForceReloadCheck1";
            this.ForceReloadCheck1.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck1.TabIndex = 400;
            this.ForceReloadCheck1.Text = "Force Reload";
            this.ForceReloadCheck1.UseVisualStyleBackColor = true;
            this.ForceReloadCheck1.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck2
            // 
            this.ForceReloadCheck2.AutoSize = true;
            this.ForceReloadCheck2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck2.Location = new System.Drawing.Point(412, 217);
            this.ForceReloadCheck2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck2.Name = "ForceReloadCheck2";
            this.ForceReloadCheck2.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck2.TabIndex = 401;
            this.ForceReloadCheck2.Text = "Force Reload";
            this.ForceReloadCheck2.UseVisualStyleBackColor = true;
            this.ForceReloadCheck2.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck3
            // 
            this.ForceReloadCheck3.AutoSize = true;
            this.ForceReloadCheck3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck3.Location = new System.Drawing.Point(412, 263);
            this.ForceReloadCheck3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck3.Name = "ForceReloadCheck3";
            this.ForceReloadCheck3.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck3.TabIndex = 402;
            this.ForceReloadCheck3.Text = "Force Reload";
            this.ForceReloadCheck3.UseVisualStyleBackColor = true;
            this.ForceReloadCheck3.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck4
            // 
            this.ForceReloadCheck4.AutoSize = true;
            this.ForceReloadCheck4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck4.Location = new System.Drawing.Point(412, 311);
            this.ForceReloadCheck4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck4.Name = "ForceReloadCheck4";
            this.ForceReloadCheck4.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck4.TabIndex = 403;
            this.ForceReloadCheck4.Text = "Force Reload";
            this.ForceReloadCheck4.UseVisualStyleBackColor = true;
            this.ForceReloadCheck4.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck5
            // 
            this.ForceReloadCheck5.AutoSize = true;
            this.ForceReloadCheck5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck5.Location = new System.Drawing.Point(412, 357);
            this.ForceReloadCheck5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck5.Name = "ForceReloadCheck5";
            this.ForceReloadCheck5.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck5.TabIndex = 404;
            this.ForceReloadCheck5.Text = "Force Reload";
            this.ForceReloadCheck5.UseVisualStyleBackColor = true;
            this.ForceReloadCheck5.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck6
            // 
            this.ForceReloadCheck6.AutoSize = true;
            this.ForceReloadCheck6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck6.Location = new System.Drawing.Point(412, 402);
            this.ForceReloadCheck6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck6.Name = "ForceReloadCheck6";
            this.ForceReloadCheck6.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck6.TabIndex = 405;
            this.ForceReloadCheck6.Text = "Force Reload";
            this.ForceReloadCheck6.UseVisualStyleBackColor = true;
            this.ForceReloadCheck6.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck7
            // 
            this.ForceReloadCheck7.AutoSize = true;
            this.ForceReloadCheck7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck7.Location = new System.Drawing.Point(412, 449);
            this.ForceReloadCheck7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck7.Name = "ForceReloadCheck7";
            this.ForceReloadCheck7.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck7.TabIndex = 406;
            this.ForceReloadCheck7.Text = "Force Reload";
            this.ForceReloadCheck7.UseVisualStyleBackColor = true;
            this.ForceReloadCheck7.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck8
            // 
            this.ForceReloadCheck8.AutoSize = true;
            this.ForceReloadCheck8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck8.Location = new System.Drawing.Point(412, 494);
            this.ForceReloadCheck8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck8.Name = "ForceReloadCheck8";
            this.ForceReloadCheck8.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck8.TabIndex = 407;
            this.ForceReloadCheck8.Text = "Force Reload";
            this.ForceReloadCheck8.UseVisualStyleBackColor = true;
            this.ForceReloadCheck8.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck16
            // 
            this.ForceReloadCheck16.AutoSize = true;
            this.ForceReloadCheck16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck16.Location = new System.Drawing.Point(826, 494);
            this.ForceReloadCheck16.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck16.Name = "ForceReloadCheck16";
            this.ForceReloadCheck16.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck16.TabIndex = 415;
            this.ForceReloadCheck16.Text = "Force Reload";
            this.ForceReloadCheck16.UseVisualStyleBackColor = true;
            this.ForceReloadCheck16.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck15
            // 
            this.ForceReloadCheck15.AutoSize = true;
            this.ForceReloadCheck15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck15.Location = new System.Drawing.Point(826, 448);
            this.ForceReloadCheck15.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck15.Name = "ForceReloadCheck15";
            this.ForceReloadCheck15.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck15.TabIndex = 414;
            this.ForceReloadCheck15.Text = "Force Reload";
            this.ForceReloadCheck15.UseVisualStyleBackColor = true;
            this.ForceReloadCheck15.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck14
            // 
            this.ForceReloadCheck14.AutoSize = true;
            this.ForceReloadCheck14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck14.Location = new System.Drawing.Point(826, 402);
            this.ForceReloadCheck14.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck14.Name = "ForceReloadCheck14";
            this.ForceReloadCheck14.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck14.TabIndex = 413;
            this.ForceReloadCheck14.Text = "Force Reload";
            this.ForceReloadCheck14.UseVisualStyleBackColor = true;
            this.ForceReloadCheck14.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck13
            // 
            this.ForceReloadCheck13.AutoSize = true;
            this.ForceReloadCheck13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck13.Location = new System.Drawing.Point(826, 358);
            this.ForceReloadCheck13.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck13.Name = "ForceReloadCheck13";
            this.ForceReloadCheck13.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck13.TabIndex = 412;
            this.ForceReloadCheck13.Text = "Force Reload";
            this.ForceReloadCheck13.UseVisualStyleBackColor = true;
            this.ForceReloadCheck13.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck12
            // 
            this.ForceReloadCheck12.AutoSize = true;
            this.ForceReloadCheck12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck12.Location = new System.Drawing.Point(826, 307);
            this.ForceReloadCheck12.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck12.Name = "ForceReloadCheck12";
            this.ForceReloadCheck12.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck12.TabIndex = 411;
            this.ForceReloadCheck12.Text = "Force Reload";
            this.ForceReloadCheck12.UseVisualStyleBackColor = true;
            this.ForceReloadCheck12.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck11
            // 
            this.ForceReloadCheck11.AutoSize = true;
            this.ForceReloadCheck11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck11.Location = new System.Drawing.Point(826, 265);
            this.ForceReloadCheck11.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck11.Name = "ForceReloadCheck11";
            this.ForceReloadCheck11.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck11.TabIndex = 410;
            this.ForceReloadCheck11.Text = "Force Reload";
            this.ForceReloadCheck11.UseVisualStyleBackColor = true;
            this.ForceReloadCheck11.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck10
            // 
            this.ForceReloadCheck10.AutoSize = true;
            this.ForceReloadCheck10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck10.Location = new System.Drawing.Point(826, 214);
            this.ForceReloadCheck10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck10.Name = "ForceReloadCheck10";
            this.ForceReloadCheck10.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck10.TabIndex = 409;
            this.ForceReloadCheck10.Text = "Force Reload";
            this.ForceReloadCheck10.UseVisualStyleBackColor = true;
            this.ForceReloadCheck10.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ForceReloadCheck9
            // 
            this.ForceReloadCheck9.AutoSize = true;
            this.ForceReloadCheck9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceReloadCheck9.Location = new System.Drawing.Point(826, 170);
            this.ForceReloadCheck9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ForceReloadCheck9.Name = "ForceReloadCheck9";
            this.ForceReloadCheck9.Size = new System.Drawing.Size(90, 17);
            this.ForceReloadCheck9.TabIndex = 408;
            this.ForceReloadCheck9.Text = "Force Reload";
            this.ForceReloadCheck9.UseVisualStyleBackColor = true;
            this.ForceReloadCheck9.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // MessageIntervalUpDown
            // 
            this.MessageIntervalUpDown.Location = new System.Drawing.Point(351, 60);
            this.MessageIntervalUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.MessageIntervalUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.MessageIntervalUpDown.Name = "MessageIntervalUpDown";
            this.MessageIntervalUpDown.Size = new System.Drawing.Size(46, 20);
            this.MessageIntervalUpDown.TabIndex = 416;
            this.MessageIntervalUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MessageIntervalUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AnswerOnRingUpDown
            // 
            this.AnswerOnRingUpDown.Location = new System.Drawing.Point(820, 23);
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
            this.AnswerOnRingUpDown.TabIndex = 417;
            this.AnswerOnRingUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.AnswerOnRingUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // NumberOfMessagesLabel
            // 
            this.NumberOfMessagesLabel.AutoSize = true;
            this.NumberOfMessagesLabel.Location = new System.Drawing.Point(231, 89);
            this.NumberOfMessagesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.NumberOfMessagesLabel.Name = "NumberOfMessagesLabel";
            this.NumberOfMessagesLabel.Size = new System.Drawing.Size(107, 13);
            this.NumberOfMessagesLabel.TabIndex = 418;
            this.NumberOfMessagesLabel.Text = "Number of Messages";
            // 
            // NumberOfMessagesCombo
            // 
            this.NumberOfMessagesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NumberOfMessagesCombo.FormattingEnabled = true;
            this.NumberOfMessagesCombo.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16"});
            this.NumberOfMessagesCombo.Location = new System.Drawing.Point(351, 87);
            this.NumberOfMessagesCombo.Margin = new System.Windows.Forms.Padding(2);
            this.NumberOfMessagesCombo.Name = "NumberOfMessagesCombo";
            this.NumberOfMessagesCombo.Size = new System.Drawing.Size(48, 21);
            this.NumberOfMessagesCombo.TabIndex = 419;
            this.NumberOfMessagesCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // deletebedmessage
            // 
            this.deletebedmessage.AutoSize = true;
            this.deletebedmessage.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.deletebedmessage.Location = new System.Drawing.Point(185, 116);
            this.deletebedmessage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.deletebedmessage.Name = "deletebedmessage";
            this.deletebedmessage.Size = new System.Drawing.Size(40, 40);
            this.deletebedmessage.TabIndex = 394;
            this.deletebedmessage.UseVisualStyleBackColor = true;
            this.deletebedmessage.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // setbedmessage
            // 
            this.setbedmessage.AutoSize = true;
            this.setbedmessage.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.setbedmessage.Location = new System.Drawing.Point(234, 116);
            this.setbedmessage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.setbedmessage.Name = "setbedmessage";
            this.setbedmessage.Size = new System.Drawing.Size(40, 40);
            this.setbedmessage.TabIndex = 394;
            this.setbedmessage.UseVisualStyleBackColor = true;
            this.setbedmessage.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage16
            // 
            this.SetMessage16.AutoSize = true;
            this.SetMessage16.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage16.Location = new System.Drawing.Point(625, 496);
            this.SetMessage16.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage16.Name = "SetMessage16";
            this.SetMessage16.Size = new System.Drawing.Size(40, 40);
            this.SetMessage16.TabIndex = 391;
            this.SetMessage16.UseVisualStyleBackColor = true;
            this.SetMessage16.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage15
            // 
            this.SetMessage15.AutoSize = true;
            this.SetMessage15.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage15.Location = new System.Drawing.Point(625, 450);
            this.SetMessage15.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage15.Name = "SetMessage15";
            this.SetMessage15.Size = new System.Drawing.Size(40, 40);
            this.SetMessage15.TabIndex = 388;
            this.SetMessage15.UseVisualStyleBackColor = true;
            this.SetMessage15.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage14
            // 
            this.SetMessage14.AutoSize = true;
            this.SetMessage14.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage14.Location = new System.Drawing.Point(625, 404);
            this.SetMessage14.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage14.Name = "SetMessage14";
            this.SetMessage14.Size = new System.Drawing.Size(40, 40);
            this.SetMessage14.TabIndex = 385;
            this.SetMessage14.UseVisualStyleBackColor = true;
            this.SetMessage14.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage13
            // 
            this.SetMessage13.AutoSize = true;
            this.SetMessage13.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage13.Location = new System.Drawing.Point(625, 358);
            this.SetMessage13.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage13.Name = "SetMessage13";
            this.SetMessage13.Size = new System.Drawing.Size(40, 40);
            this.SetMessage13.TabIndex = 382;
            this.SetMessage13.UseVisualStyleBackColor = true;
            this.SetMessage13.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage12
            // 
            this.SetMessage12.AutoSize = true;
            this.SetMessage12.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage12.Location = new System.Drawing.Point(625, 312);
            this.SetMessage12.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage12.Name = "SetMessage12";
            this.SetMessage12.Size = new System.Drawing.Size(40, 40);
            this.SetMessage12.TabIndex = 379;
            this.SetMessage12.UseVisualStyleBackColor = true;
            this.SetMessage12.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage11
            // 
            this.SetMessage11.AutoSize = true;
            this.SetMessage11.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage11.Location = new System.Drawing.Point(625, 265);
            this.SetMessage11.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage11.Name = "SetMessage11";
            this.SetMessage11.Size = new System.Drawing.Size(40, 40);
            this.SetMessage11.TabIndex = 376;
            this.SetMessage11.UseVisualStyleBackColor = true;
            this.SetMessage11.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage10
            // 
            this.SetMessage10.AutoSize = true;
            this.SetMessage10.Image = ((System.Drawing.Image)(resources.GetObject("SetMessage10.Image")));
            this.SetMessage10.Location = new System.Drawing.Point(625, 219);
            this.SetMessage10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage10.Name = "SetMessage10";
            this.SetMessage10.Size = new System.Drawing.Size(40, 40);
            this.SetMessage10.TabIndex = 373;
            this.SetMessage10.UseVisualStyleBackColor = true;
            this.SetMessage10.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage9
            // 
            this.SetMessage9.AutoSize = true;
            this.SetMessage9.Image = ((System.Drawing.Image)(resources.GetObject("SetMessage9.Image")));
            this.SetMessage9.Location = new System.Drawing.Point(625, 172);
            this.SetMessage9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage9.Name = "SetMessage9";
            this.SetMessage9.Size = new System.Drawing.Size(40, 40);
            this.SetMessage9.TabIndex = 370;
            this.SetMessage9.UseVisualStyleBackColor = true;
            this.SetMessage9.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage8
            // 
            this.SetMessage8.AutoSize = true;
            this.SetMessage8.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage8.Location = new System.Drawing.Point(234, 496);
            this.SetMessage8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage8.Name = "SetMessage8";
            this.SetMessage8.Size = new System.Drawing.Size(40, 40);
            this.SetMessage8.TabIndex = 365;
            this.SetMessage8.UseVisualStyleBackColor = true;
            this.SetMessage8.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage7
            // 
            this.SetMessage7.AutoSize = true;
            this.SetMessage7.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage7.Location = new System.Drawing.Point(234, 450);
            this.SetMessage7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage7.Name = "SetMessage7";
            this.SetMessage7.Size = new System.Drawing.Size(40, 40);
            this.SetMessage7.TabIndex = 362;
            this.SetMessage7.UseVisualStyleBackColor = true;
            this.SetMessage7.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage6
            // 
            this.SetMessage6.AutoSize = true;
            this.SetMessage6.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage6.Location = new System.Drawing.Point(234, 404);
            this.SetMessage6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage6.Name = "SetMessage6";
            this.SetMessage6.Size = new System.Drawing.Size(40, 40);
            this.SetMessage6.TabIndex = 359;
            this.SetMessage6.UseVisualStyleBackColor = true;
            this.SetMessage6.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage5
            // 
            this.SetMessage5.AutoSize = true;
            this.SetMessage5.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage5.Location = new System.Drawing.Point(234, 358);
            this.SetMessage5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage5.Name = "SetMessage5";
            this.SetMessage5.Size = new System.Drawing.Size(40, 40);
            this.SetMessage5.TabIndex = 356;
            this.SetMessage5.UseVisualStyleBackColor = true;
            this.SetMessage5.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage4
            // 
            this.SetMessage4.AutoSize = true;
            this.SetMessage4.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage4.Location = new System.Drawing.Point(234, 312);
            this.SetMessage4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage4.Name = "SetMessage4";
            this.SetMessage4.Size = new System.Drawing.Size(40, 40);
            this.SetMessage4.TabIndex = 353;
            this.SetMessage4.UseVisualStyleBackColor = true;
            this.SetMessage4.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage3
            // 
            this.SetMessage3.AutoSize = true;
            this.SetMessage3.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage3.Location = new System.Drawing.Point(234, 265);
            this.SetMessage3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage3.Name = "SetMessage3";
            this.SetMessage3.Size = new System.Drawing.Size(40, 40);
            this.SetMessage3.TabIndex = 350;
            this.SetMessage3.UseVisualStyleBackColor = true;
            this.SetMessage3.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage2
            // 
            this.SetMessage2.AutoSize = true;
            this.SetMessage2.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage2.Location = new System.Drawing.Point(234, 219);
            this.SetMessage2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage2.Name = "SetMessage2";
            this.SetMessage2.Size = new System.Drawing.Size(40, 40);
            this.SetMessage2.TabIndex = 347;
            this.SetMessage2.UseVisualStyleBackColor = true;
            this.SetMessage2.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // SetMessage1
            // 
            this.SetMessage1.AutoSize = true;
            this.SetMessage1.Image = global::Unit3FormControl.Properties.Resources.audio_file_icon_32;
            this.SetMessage1.Location = new System.Drawing.Point(234, 172);
            this.SetMessage1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SetMessage1.Name = "SetMessage1";
            this.SetMessage1.Size = new System.Drawing.Size(40, 40);
            this.SetMessage1.TabIndex = 339;
            this.SetMessage1.UseVisualStyleBackColor = true;
            this.SetMessage1.Click += new System.EventHandler(this.setbedmessage_Click);
            // 
            // DeleteMessage1
            // 
            this.DeleteMessage1.AutoSize = true;
            this.DeleteMessage1.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage1.Location = new System.Drawing.Point(185, 172);
            this.DeleteMessage1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage1.Name = "DeleteMessage1";
            this.DeleteMessage1.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage1.TabIndex = 394;
            this.DeleteMessage1.UseVisualStyleBackColor = true;
            this.DeleteMessage1.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage2
            // 
            this.DeleteMessage2.AutoSize = true;
            this.DeleteMessage2.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage2.Location = new System.Drawing.Point(185, 219);
            this.DeleteMessage2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage2.Name = "DeleteMessage2";
            this.DeleteMessage2.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage2.TabIndex = 394;
            this.DeleteMessage2.UseVisualStyleBackColor = true;
            this.DeleteMessage2.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage3
            // 
            this.DeleteMessage3.AutoSize = true;
            this.DeleteMessage3.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage3.Location = new System.Drawing.Point(185, 265);
            this.DeleteMessage3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage3.Name = "DeleteMessage3";
            this.DeleteMessage3.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage3.TabIndex = 394;
            this.DeleteMessage3.UseVisualStyleBackColor = true;
            this.DeleteMessage3.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage4
            // 
            this.DeleteMessage4.AutoSize = true;
            this.DeleteMessage4.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage4.Location = new System.Drawing.Point(185, 312);
            this.DeleteMessage4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage4.Name = "DeleteMessage4";
            this.DeleteMessage4.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage4.TabIndex = 394;
            this.DeleteMessage4.UseVisualStyleBackColor = true;
            this.DeleteMessage4.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage5
            // 
            this.DeleteMessage5.AutoSize = true;
            this.DeleteMessage5.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage5.Location = new System.Drawing.Point(185, 358);
            this.DeleteMessage5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage5.Name = "DeleteMessage5";
            this.DeleteMessage5.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage5.TabIndex = 394;
            this.DeleteMessage5.UseVisualStyleBackColor = true;
            this.DeleteMessage5.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage6
            // 
            this.DeleteMessage6.AutoSize = true;
            this.DeleteMessage6.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage6.Location = new System.Drawing.Point(185, 404);
            this.DeleteMessage6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage6.Name = "DeleteMessage6";
            this.DeleteMessage6.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage6.TabIndex = 394;
            this.DeleteMessage6.UseVisualStyleBackColor = true;
            this.DeleteMessage6.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage7
            // 
            this.DeleteMessage7.AutoSize = true;
            this.DeleteMessage7.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage7.Location = new System.Drawing.Point(185, 450);
            this.DeleteMessage7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage7.Name = "DeleteMessage7";
            this.DeleteMessage7.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage7.TabIndex = 394;
            this.DeleteMessage7.UseVisualStyleBackColor = true;
            this.DeleteMessage7.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage8
            // 
            this.DeleteMessage8.AutoSize = true;
            this.DeleteMessage8.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage8.Location = new System.Drawing.Point(185, 496);
            this.DeleteMessage8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage8.Name = "DeleteMessage8";
            this.DeleteMessage8.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage8.TabIndex = 394;
            this.DeleteMessage8.UseVisualStyleBackColor = true;
            this.DeleteMessage8.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage9
            // 
            this.DeleteMessage9.AutoSize = true;
            this.DeleteMessage9.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage9.Location = new System.Drawing.Point(576, 172);
            this.DeleteMessage9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage9.Name = "DeleteMessage9";
            this.DeleteMessage9.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage9.TabIndex = 394;
            this.DeleteMessage9.UseVisualStyleBackColor = true;
            this.DeleteMessage9.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage10
            // 
            this.DeleteMessage10.AutoSize = true;
            this.DeleteMessage10.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage10.Location = new System.Drawing.Point(576, 219);
            this.DeleteMessage10.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage10.Name = "DeleteMessage10";
            this.DeleteMessage10.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage10.TabIndex = 394;
            this.DeleteMessage10.UseVisualStyleBackColor = true;
            this.DeleteMessage10.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage11
            // 
            this.DeleteMessage11.AutoSize = true;
            this.DeleteMessage11.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage11.Location = new System.Drawing.Point(576, 265);
            this.DeleteMessage11.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage11.Name = "DeleteMessage11";
            this.DeleteMessage11.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage11.TabIndex = 394;
            this.DeleteMessage11.UseVisualStyleBackColor = true;
            this.DeleteMessage11.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage12
            // 
            this.DeleteMessage12.AutoSize = true;
            this.DeleteMessage12.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage12.Location = new System.Drawing.Point(576, 311);
            this.DeleteMessage12.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage12.Name = "DeleteMessage12";
            this.DeleteMessage12.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage12.TabIndex = 394;
            this.DeleteMessage12.UseVisualStyleBackColor = true;
            this.DeleteMessage12.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage13
            // 
            this.DeleteMessage13.AutoSize = true;
            this.DeleteMessage13.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage13.Location = new System.Drawing.Point(576, 358);
            this.DeleteMessage13.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage13.Name = "DeleteMessage13";
            this.DeleteMessage13.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage13.TabIndex = 394;
            this.DeleteMessage13.UseVisualStyleBackColor = true;
            this.DeleteMessage13.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage14
            // 
            this.DeleteMessage14.AutoSize = true;
            this.DeleteMessage14.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage14.Location = new System.Drawing.Point(576, 404);
            this.DeleteMessage14.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage14.Name = "DeleteMessage14";
            this.DeleteMessage14.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage14.TabIndex = 394;
            this.DeleteMessage14.UseVisualStyleBackColor = true;
            this.DeleteMessage14.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage15
            // 
            this.DeleteMessage15.AutoSize = true;
            this.DeleteMessage15.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage15.Location = new System.Drawing.Point(576, 450);
            this.DeleteMessage15.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage15.Name = "DeleteMessage15";
            this.DeleteMessage15.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage15.TabIndex = 394;
            this.DeleteMessage15.UseVisualStyleBackColor = true;
            this.DeleteMessage15.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // DeleteMessage16
            // 
            this.DeleteMessage16.AutoSize = true;
            this.DeleteMessage16.Image = global::Unit3FormControl.Properties.Resources.Delete;
            this.DeleteMessage16.Location = new System.Drawing.Point(576, 494);
            this.DeleteMessage16.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DeleteMessage16.Name = "DeleteMessage16";
            this.DeleteMessage16.Size = new System.Drawing.Size(40, 40);
            this.DeleteMessage16.TabIndex = 394;
            this.DeleteMessage16.UseVisualStyleBackColor = true;
            this.DeleteMessage16.Click += new System.EventHandler(this.deletebedmessage_Click);
            // 
            // sncopy
            // 
            this.sncopy.Image = ((System.Drawing.Image)(resources.GetObject("sncopy.Image")));
            this.sncopy.Location = new System.Drawing.Point(106, 128);
            this.sncopy.Name = "sncopy";
            this.sncopy.Size = new System.Drawing.Size(24, 24);
            this.sncopy.TabIndex = 422;
            this.sncopy.UseVisualStyleBackColor = true;
            this.sncopy.Click += new System.EventHandler(this.sncopy_Click);
            // 
            // Unit3FormControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.AnswerModeCombo);
            this.Controls.Add(this.Password2Text);
            this.Controls.Add(this.UnitTelephoneNoText);
            this.Controls.Add(this.TimeZone2Combo);
            this.Controls.Add(this.sncopy);
            this.Controls.Add(this.NumberOfMessagesCombo);
            this.Controls.Add(this.NumberOfMessagesLabel);
            this.Controls.Add(this.AnswerOnRingUpDown);
            this.Controls.Add(this.MessageIntervalUpDown);
            this.Controls.Add(this.ForceReloadCheck16);
            this.Controls.Add(this.ForceReloadCheck15);
            this.Controls.Add(this.ForceReloadCheck14);
            this.Controls.Add(this.ForceReloadCheck13);
            this.Controls.Add(this.ForceReloadCheck12);
            this.Controls.Add(this.ForceReloadCheck11);
            this.Controls.Add(this.ForceReloadCheck10);
            this.Controls.Add(this.ForceReloadCheck9);
            this.Controls.Add(this.ForceReloadCheck8);
            this.Controls.Add(this.ForceReloadCheck7);
            this.Controls.Add(this.ForceReloadCheck6);
            this.Controls.Add(this.ForceReloadCheck5);
            this.Controls.Add(this.ForceReloadCheck4);
            this.Controls.Add(this.ForceReloadCheck3);
            this.Controls.Add(this.ForceReloadCheck2);
            this.Controls.Add(this.ForceReloadCheck1);
            this.Controls.Add(this.ForceReloadBed);
            this.Controls.Add(this.fadelabel);
            this.Controls.Add(this.BedFadeLevel);
            this.Controls.Add(this.MusicBedLabel);
            this.Controls.Add(this.MusicBedText);
            this.Controls.Add(this.DeleteMessage8);
            this.Controls.Add(this.DeleteMessage7);
            this.Controls.Add(this.DeleteMessage6);
            this.Controls.Add(this.DeleteMessage5);
            this.Controls.Add(this.DeleteMessage4);
            this.Controls.Add(this.DeleteMessage3);
            this.Controls.Add(this.DeleteMessage2);
            this.Controls.Add(this.DeleteMessage1);
            this.Controls.Add(this.DeleteMessage16);
            this.Controls.Add(this.DeleteMessage15);
            this.Controls.Add(this.DeleteMessage14);
            this.Controls.Add(this.DeleteMessage13);
            this.Controls.Add(this.DeleteMessage12);
            this.Controls.Add(this.DeleteMessage11);
            this.Controls.Add(this.DeleteMessage10);
            this.Controls.Add(this.DeleteMessage9);
            this.Controls.Add(this.deletebedmessage);
            this.Controls.Add(this.setbedmessage);
            this.Controls.Add(this.Message16Label);
            this.Controls.Add(this.Message16Text);
            this.Controls.Add(this.SetMessage16);
            this.Controls.Add(this.Message15Label);
            this.Controls.Add(this.Message15Text);
            this.Controls.Add(this.SetMessage15);
            this.Controls.Add(this.Message14Label);
            this.Controls.Add(this.Message14Text);
            this.Controls.Add(this.SetMessage14);
            this.Controls.Add(this.Message13Label);
            this.Controls.Add(this.Message13Text);
            this.Controls.Add(this.SetMessage13);
            this.Controls.Add(this.Message12Label);
            this.Controls.Add(this.Message12Text);
            this.Controls.Add(this.SetMessage12);
            this.Controls.Add(this.Message11Label);
            this.Controls.Add(this.Message11Text);
            this.Controls.Add(this.SetMessage11);
            this.Controls.Add(this.Message10Label);
            this.Controls.Add(this.Message10Text);
            this.Controls.Add(this.SetMessage10);
            this.Controls.Add(this.Message9Label);
            this.Controls.Add(this.Message9Text);
            this.Controls.Add(this.SetMessage9);
            this.Controls.Add(this.MessageIntervalLabel);
            this.Controls.Add(this.Message8Label);
            this.Controls.Add(this.Message8Text);
            this.Controls.Add(this.SetMessage8);
            this.Controls.Add(this.Message7Label);
            this.Controls.Add(this.Message7Text);
            this.Controls.Add(this.SetMessage7);
            this.Controls.Add(this.Message6Label);
            this.Controls.Add(this.Message6Text);
            this.Controls.Add(this.SetMessage6);
            this.Controls.Add(this.Message5Label);
            this.Controls.Add(this.Message5Text);
            this.Controls.Add(this.SetMessage5);
            this.Controls.Add(this.Message4Label);
            this.Controls.Add(this.Message4Text);
            this.Controls.Add(this.SetMessage4);
            this.Controls.Add(this.Message3Label);
            this.Controls.Add(this.Message3Text);
            this.Controls.Add(this.SetMessage3);
            this.Controls.Add(this.Message2Label);
            this.Controls.Add(this.Message2Text);
            this.Controls.Add(this.SetMessage2);
            this.Controls.Add(this.SampleRateLabel);
            this.Controls.Add(this.SampleRateCombo);
            this.Controls.Add(this.AnswerModeLabel);
            this.Controls.Add(this.Message1Label);
            this.Controls.Add(this.Message1Text);
            this.Controls.Add(this.SetMessage1);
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
            this.Controls.Add(this.AudioVolumeTrackBar);
            this.Controls.Add(this.UnitTelephoneNoLabel);
            this.Name = "Unit3FormControl";
            this.Size = new System.Drawing.Size(979, 620);
            this.Click += new System.EventHandler(this.deletebedmessage_Click);
            ((System.ComponentModel.ISupportInitialize)(this.BedFadeLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessageIntervalUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnswerOnRingUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CheckBox ForceReloadBed;
        private Label fadelabel;
        private TrackBar BedFadeLevel;
        private Label MusicBedLabel;
        private TextBox MusicBedText;
        private Button setbedmessage;
        private Button deletebedmessage;
        private Label Message16Label;
        private TextBox Message16Text;
        private Button SetMessage16;
        private Label Message15Label;
        private TextBox Message15Text;
        private Button SetMessage15;
        private Label Message14Label;
        private TextBox Message14Text;
        private Button SetMessage14;
        private Label Message13Label;
        private TextBox Message13Text;
        private Button SetMessage13;
        private Label Message12Label;
        private TextBox Message12Text;
        private Button SetMessage12;
        private Label Message11Label;
        private TextBox Message11Text;
        private Button SetMessage11;
        private Label Message10Label;
        private TextBox Message10Text;
        private Button SetMessage10;
        private Label Message9Label;
        private TextBox Message9Text;
        private Button SetMessage9;
        private Label MessageIntervalLabel;
        private Label Message8Label;
        private TextBox Message8Text;
        private Button SetMessage8;
        private Label Message7Label;
        private TextBox Message7Text;
        private Button SetMessage7;
        private Label Message6Label;
        private TextBox Message6Text;
        private Button SetMessage6;
        private Label Message5Label;
        private TextBox Message5Text;
        private Button SetMessage5;
        private Label Message4Label;
        private TextBox Message4Text;
        private Button SetMessage4;
        private Label Message3Label;
        private TextBox Message3Text;
        private Button SetMessage3;
        private Label Message2Label;
        private TextBox Message2Text;
        private Button SetMessage2;
        private Label SampleRateLabel;
        private ComboBox SampleRateCombo;
        private Label AnswerModeLabel;
        private ComboBox AnswerModeCombo;
        private Label Message1Label;
        private TextBox Message1Text;
        private Button SetMessage1;
        private Label AnswerOnRingLabel;
        private Label TimeZone2Label;
        private ComboBox TimeZone2Combo;
        private CheckBox SuperG3FaxCheck;
        private Label UnitMemory2Label;
        private Label FirmwareVersion2Label;
        private Label SerialNo2Label;
        private Label UnitType2Label;
        private Label Password2Label;
        private TextBox Password2Text;
        private CheckBox LocalVolumeEnable2Check;
        private Label AudioVolumeLabel;
        private TrackBar AudioVolumeTrackBar;
        private Label UnitTelephoneNoLabel;
        private TextBox UnitTelephoneNoText;
        private CheckBox ForceReloadCheck1;
        private CheckBox ForceReloadCheck2;
        private CheckBox ForceReloadCheck3;
        private CheckBox ForceReloadCheck4;
        private CheckBox ForceReloadCheck5;
        private CheckBox ForceReloadCheck6;
        private CheckBox ForceReloadCheck7;
        private CheckBox ForceReloadCheck8;
        private CheckBox ForceReloadCheck16;
        private CheckBox ForceReloadCheck15;
        private CheckBox ForceReloadCheck14;
        private CheckBox ForceReloadCheck13;
        private CheckBox ForceReloadCheck12;
        private CheckBox ForceReloadCheck11;
        private CheckBox ForceReloadCheck10;
        private CheckBox ForceReloadCheck9;
        private NumericUpDown MessageIntervalUpDown;
        private NumericUpDown AnswerOnRingUpDown;
        private Label NumberOfMessagesLabel;
        private ComboBox NumberOfMessagesCombo;
        private Button DeleteMessage1;
        private Button DeleteMessage2;
        private Button DeleteMessage3;
        private Button DeleteMessage4;
        private Button DeleteMessage5;
        private Button DeleteMessage6;
        private Button DeleteMessage7;
        private Button DeleteMessage8;
        private Button DeleteMessage9;
        private Button DeleteMessage10;
        private Button DeleteMessage11;
        private Button DeleteMessage12;
        private Button DeleteMessage13;
        private Button DeleteMessage14;
        private Button DeleteMessage15;
        private Button DeleteMessage16;
        private Button sncopy;
    }
}
