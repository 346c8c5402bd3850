/*
 * Windows Forms dialog that adds a unit record to the customer database in one of three ways: by
 * connecting to a unit over the network at an entered IP address, by dialing a unit at an entered
 * phone number, or by building the record from typed-in serial, firmware and memory values.
 * CreateButton_Click validates the inputs on the UI thread, fills shared fields, then starts one
 * worker thread that reads the unit or writes the database and reports progress through Invoke
 * calls back to the status strip and buttons. The Global, DirectConnect and Database fields are
 * replaced by each attempt and shared between the click handler and the worker it starts. When the
 * user routes to an existing record, or Stay Connected is ticked on a connection run, the serial
 * and any live connection are left on public fields and the form closes.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace syneNex
{
    /// <summary>
    /// The inputs are split across two group boxes: groupBox1 holds the network fields and
    /// groupBox2 the manual and dial-up fields, and only the box for the selected radio button is
    /// enabled.
    /// </summary>
    public class NewCustomer : Form
    {
        /// <summary>
        /// Working copy of the unit being created. The manual build and both connection workers
        /// each replace it with a new instance, and the AlreadyExists setter reads its serial for
        /// the prompt text.
        /// </summary>
        private BrinoFen.TALVONIAStudioGlobal Global;
        /// <summary>
        /// Created afresh by each worker just before the existence check.
        /// </summary>
        private SQLAccess.TALVONIAStudioDatabase Database;
        /// <summary>
        /// Created inside the connection workers. Its own Global is first given the parts of this
        /// form's Global, and after the reads the dial-up worker copies them back.
        /// </summary>
        private NetConnect.DirectConnect DirectConnect;
        /// <summary>
        /// The dial-up and network paths both use this field, so only one connection attempt is
        /// tracked at a time; the manual path uses the field below.
        /// </summary>
        private Thread AddNewCustomerByConnectThread;
        private Thread AddNewCustomerManuallyThread;
        /// <summary>
        /// Set by CloseAndRouteTo just before the form closes: the dial-up worker passes its modem
        /// port here and the network worker passes null.
        /// </summary>
        public SerialPort itsModemClient;
        /// <summary>
        /// Network counterpart of itsModemClient; CloseAndRouteTo leaves the open socket here, or
        /// null after a dial-up hand-off.
        /// </summary>
        public Socket itsClient;
        private MainForm main;

        private BrinoFen.TALVONIAStudioRegistry Registry = new BrinoFen.TALVONIAStudioRegistry();

        /// <summary>
        /// Serial to route to once the form closes. It is set when the user accepts the
        /// already-exists prompt, when a connection worker finishes its database step, and by
        /// CloseAndRouteTo.
        /// </summary>
        public string SerialToRoute;
        private Label SerialNoLabel;
        private Label UnitMemoryLabel;
        private Label FirmwareVersionLabel;
        private TextBox SerialNoText;
        private ComboBox UnitMemoryCombo;
        private ComboBox FirmwareVersionCombo;
        private Button CreateButton;
        private ErrorProvider ErrorProvider;
        private RadioButton AutoCheckBox;
        private RadioButton ManualCheckBox;
        private iptb.IPTextBox UnitIPAddressText;
        private Label UnitIPAddressLabel;
        private Label PasswordLabel;
        private TextBox PasswordText;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel StatusLabel;
        private Button CloseButton;
        private System.Windows.Forms.Timer timer1;
        private TextBox phonenumber;
        private Label phonelabel;
        private Label telinkpasswordlabel;
        private TextBox telinkpassword;

        /// <summary>
        /// Dial number and password picked in CreateButton_Click; only AddNewTelinkByConnect reads
        /// them, copying them into DirectConnect before dialing.
        /// </summary>
        private string targetphone = "";
        private string targetpassword = "";
        private TextBox greeterPassword;
        /// <summary>
        /// Set only by the network worker's catch block; nothing in this form resets it.
        /// </summary>
        public bool erroredOut = false;
        private bool alreadyExists = false;
        public CheckBox stayConnCheckBox;
        private GroupBox groupBox3;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        /// <summary>
        /// First character of the serial last seen by SerialNoText_TextChanged. It starts as a
        /// space, so any first character other than a space counts as a change.
        /// </summary>
        private char curSerialKey = ' ';
        /// <summary>
        /// Raised by SerialNoText_TextChanged and consumed by timer1_Tick, which rearranges the
        /// manual-entry controls only when the serial's first character has changed.
        /// </summary>
        private bool serialTypeChanged = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Existence flag written by the workers after the database lookup; writing true also
        /// raises the routing prompt.
        /// </summary>
        public bool AlreadyExists
        { 
            get
            {
                return alreadyExists;
            }
            private set
            {
                // Only a true value prompts. CreateButton_Click writes false before each attempt
                // just to reset the flag, and no dialog appears.
                if (value)
                {
                    // Invoke runs the dialog on the UI thread and blocks the calling worker until
                    // the user answers, so the worker's later status updates wait for the reply.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        CustomControls.EventViewer alreadyExist = new CustomControls.EventViewer("Serial Already Exists", "The serial: " + Global.Unit.SerialNo + " already exist in your database. Would you like to route to it now?", "", this, 2, SystemIcons.Warning);
                        DialogResult result = alreadyExist.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            // Without Stay Connected the form stops both workers and closes right
                            // away. With it, only the serial is recorded and the worker carries on
                            // to its own hand-off at the end.
                            if (!stayConnCheckBox.Checked)
                            {
                                StopThred(AddNewCustomerByConnectThread);
                                StopThred(AddNewCustomerManuallyThread);
                                SerialToRoute = Global.Unit.SerialNo;
                                this.Close();
                            }
                            else
                            {
                                SerialToRoute = Global.Unit.SerialNo;
                            }
                        }
                    }));
                }
                // The flag is stored after the dialog returns, so another thread reading it sees
                // true only once the user has answered.
                alreadyExists = value;
            }
        }

        /// <summary>
        /// Aborts the given worker and swallows any exception from Abort; a null argument does
        /// nothing.
        /// </summary>
        private void StopThred(Thread toStop)
        {
            if (toStop != null)
            {
                try { toStop.Abort(); }
                catch (Exception) { }
                try { toStop = null; }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Keeps the owning MainForm so the workers can ask it to reload its search list after a
        /// record is written.
        /// </summary>
        public NewCustomer(MainForm main)
        {
            this.main = main;
            this.InitializeComponent();
        }

        /// <summary>
        /// Each time the form is shown it resets to network mode, fills the three password boxes
        /// with default values, and starts the timer that watches for serial-type changes.
        /// </summary>
        private void NewCustomer_Shown(object sender, EventArgs e)
        {
            AutoCheckBox.Checked = true;

            UnitIPAddressLabel.Enabled = true;
            this.UnitIPAddressText.Enabled = true;
            PasswordLabel.Enabled = true;
            PasswordText.Enabled = true;

            ManualCheckBox.Checked = false;
            SerialNoLabel.Enabled = false;
            SerialNoText.Enabled = false;
            UnitMemoryLabel.Enabled = false;
            UnitMemoryCombo.Enabled = false;
            FirmwareVersionLabel.Enabled = false;
            FirmwareVersionCombo.Enabled = false;
            StatusLabel.Text = "";
            this.PasswordText.Text = "TLKDIG";
            this.telinkpassword.Text = "TLK700";
            this.greeterPassword.Text = "TLKTAG";
            UnitIPAddressText.Focus();
            timer1.Enabled = true;

            // A stored setting of 1 pre-ticks Stay Connected; any other value leaves the checkbox
            // unchecked, as the designer set it.
            if (BrinoFen.logclass.StayConnectedAlwayChecked == 1)
            {
                stayConnCheckBox.Checked = true;
            }

        }

        /// <summary>
        /// Runs however the form was closed, including through CloseAndRouteTo and the
        /// already-exists prompt. It stops the timer and aborts any worker still referenced before
        /// disposing the form.
        /// </summary>
        private void NewCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            if (AddNewCustomerByConnectThread != null)
            {
                AddNewCustomerByConnectThread.Abort();
                AddNewCustomerByConnectThread = null;
            }
            if (AddNewCustomerManuallyThread != null)
            {
                AddNewCustomerManuallyThread.Abort();
                AddNewCustomerManuallyThread = null;
            }
            this.Dispose();
        }

        /// <summary>
        /// Enables exactly one of the two input group boxes, based on the network radio button;
        /// every control inside a disabled group box is disabled with it.
        /// </summary>
        private void doEnabled()
        {
            if (AutoCheckBox.Checked)
            {
                groupBox1.Enabled = true;
                groupBox2.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = true;
            }
        }
        
        /// <summary>
        /// AutoCheck radio buttons already hold their new state when Click fires, so doEnabled sees
        /// the mode just picked. The per-control Enabled settings below take effect when the group
        /// box is enabled again, and ErrorProvider.Clear drops markers left from the other mode.
        /// </summary>
        private void AutoCheckBox_Click(object sender, EventArgs e)
        {
            doEnabled();
            ErrorProvider.Clear();
            AutoCheckBox.Checked = true;
            UnitIPAddressLabel.Enabled = true;
            this.UnitIPAddressText.Enabled = true;
            PasswordLabel.Enabled = true;
            PasswordText.Enabled = true;
            ManualCheckBox.Checked = false;
            SerialNoLabel.Enabled = false;
            SerialNoText.Enabled = false;
            UnitMemoryLabel.Enabled = false;
            UnitMemoryCombo.Enabled = false;
            FirmwareVersionLabel.Enabled = false;
            FirmwareVersionCombo.Enabled = false;
            this.phonelabel.Enabled = false;
            this.phonenumber.Enabled = false;
            this.telinkpassword.Enabled = false;
            this.telinkpasswordlabel.Enabled = false;
        }

        /// <summary>
        /// Mirror of AutoCheckBox_Click for the manual and dial-up mode. It enables groupBox2 and
        /// its serial, firmware, memory, phone and password fields.
        /// </summary>
        private void ManualCheckBox_Click(object sender, EventArgs e)
        {
            doEnabled();
            ErrorProvider.Clear();
            AutoCheckBox.Checked = false;
            UnitIPAddressLabel.Enabled = false;
            this.UnitIPAddressText.Enabled = false;
            PasswordLabel.Enabled = false;
            PasswordText.Enabled = false;
            ManualCheckBox.Checked = true;
            SerialNoLabel.Enabled = true;
            SerialNoText.Enabled = true;
            UnitMemoryLabel.Enabled = true;
            UnitMemoryCombo.Enabled = true;
            FirmwareVersionLabel.Enabled = true;
            FirmwareVersionCombo.Enabled = true;
            this.phonelabel.Enabled = true;
            this.phonenumber.Enabled = true;
            this.telinkpassword.Enabled = true;
            this.telinkpasswordlabel.Enabled = true;
        }

        /// <summary>
        /// Fills the connect-back, volume, fade, audio timeout, local volume and time zone settings
        /// of Global.Unit from iLinkDefaults.GetDefaults. Each Convert call throws if its stored
        /// value does not fit the target type; for example, a volume text of 300 overflows
        /// Convert.ToByte, and the exception reaches CreateButton_Click. Only the manual build
        /// calls this, and only for serials that neither start with '8' nor pass IsUnitGreeter.
        /// </summary>
        private void SetDefaults()
        {
            iLinkDefaults Defaults = new iLinkDefaults();
            Defaults.GetDefaults();
            Global.Unit.ConnectBackDay = Convert.ToInt16(Defaults.default_connectbackday);
            Global.Unit.ConnectBackStartTime = Defaults.default_cbstart;
            Global.Unit.ConnectBackStopTime = Defaults.default_cbstop;
            Global.Unit.ConnectBackMins = Convert.ToInt16(Defaults.default_connectbackmins);
            Global.Unit.ConnectBackRetries = Convert.ToInt16(Defaults.default_connectbackretry);
            Global.Unit.ConnectBackIPAddress1 = Defaults.default_cb1;
            Global.Unit.ConnectBackIPAddress2 = Defaults.default_cb2;
            Global.Unit.ConnectBackPort = Convert.ToUInt16(Defaults.default_port);
            Global.Unit.ChannelAAudioVolume = Convert.ToByte(Defaults.default_avol);
            Global.Unit.ChannelBAudioVolume = Convert.ToByte(Defaults.default_bvol);
            Global.Unit.ChannelABGMVolume = Convert.ToByte(Defaults.default_abgmvol);
            Global.Unit.ChannelBBGMVolume = Convert.ToByte(Defaults.default_bbgmvol);
            Global.Unit.FadeTimeOUT = Convert.ToByte(Defaults.default_fade_out);
            Global.Unit.FadeTimeIN = Convert.ToByte(Defaults.default_fade_in);
            Global.Unit.AudioTimeOut = Convert.ToInt16(Defaults.default_audiotimeout);
            Global.Unit.LocalVolumeEnabled = Convert.ToBoolean(Defaults.default_localvol);
            Global.Unit.TimeZone = Convert.ToInt16(Defaults.default_timezone);
        }

        /// <summary>
        /// Checks only that the fields needed by the selected mode are present. The length rules
        /// are applied later in CreateButton_Click.
        /// </summary>
        private bool doDataCheck()
        {
            bool returnValue = false;
            if (AutoCheckBox.Checked)
            {
                string[] vals = UnitIPAddressText.Text.Split(new char[] { '.' });
                if (UnitIPAddressText.Text != "" && vals.Length == 4 && PasswordText.Text != "")
                {
                    returnValue = true;
                    foreach (string val in vals)
                    {
                        if (val == "") { returnValue = false; break; }
                    }
                }
            }
            else
            {
                // In manual mode the serial must pass IsUnitValid. A greeter serial then also
                // needs greeterPassword, a serial that is neither greeter nor iLink needs
                // telinkpassword, and an iLink serial needs nothing more.
                if (BrinoFen.logclass.IsUnitValid(SerialNoText.Text))
                {
                    returnValue = true;
                    if (BrinoFen.logclass.IsUnitGreeter(SerialNoText.Text))
                    {
                        if (greeterPassword.Text == "") returnValue = false;
                    }
                    else if (!BrinoFen.logclass.IsUnitiLink(SerialNoText.Text))
                    {
                        if (telinkpassword.Text == "") returnValue = false;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Runs on the UI thread and decides, through a chain of checks and Yes/No prompts, which
        /// worker to start, or returns early. The steps run in this order: prefix check,
        /// doDataCheck, manual-mode serial checks and phone-number prompts, the dial-up branches
        /// for greeter and analog serials that have a phone number, and then either the network
        /// worker or the manual record build.
        /// </summary>
        private void CreateButton_Click(object sender, EventArgs e)
        {
            // The prefix is checked even in network mode because SerialNoText keeps its text while
            // groupBox2 is disabled. An empty serial skips the check.
            if (SerialNoText.Text != "" && !BrinoFen.logclass.IsValidUnitPrefix(SerialNoText.Text))
            {
                MessageBox.Show("The entered serial prefix: " + SerialNoText.Text + ", is not supported in this application...", "Unsuported Unit", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!doDataCheck())
            {
                StatusLabel.Text = "Unable to create customer, one or more required value is missing or incorrect...";
                return;
            }
            // Clears the shared logclass.disconnect flag and resets AlreadyExists before this
            // attempt; writing false raises no prompt.
            BrinoFen.logclass.disconnect = false;
            AlreadyExists = false;
            // Stays true unless the manual build below finds an '8' serial or a greeter serial;
            // while it is true, SetDefaults is applied.
            bool telink = true;
            ErrorProvider.Clear();
            string prompt;
            DialogResult result;
            if (ManualCheckBox.Checked)
            {
                // Serials starting with 'A' are refused here, and the network worker applies the
                // same test to the serial it reads from the unit.
                if (SerialNoText.Text.ToUpper()[0] == 'A')
                {
                    prompt = "iScent units must be added from the iScent control";
                    result = MessageBox.Show(prompt, "iScent Serial number detected", MessageBoxButtons.OK);
                    return;
                }

                if (!BrinoFen.logclass.IsUnitValid(SerialNoText.Text))
                {
                    prompt = "The serial number entered is not valid";
                    result = MessageBox.Show(prompt, "Customer Creation");
                    return;
                }

                // A greeter or analog serial with no phone number gets two prompts. Yes to
                // entering a number returns so the user can type it. No leads to a confirmation of
                // manual creation, where No also returns and Yes falls through to the manual
                // build, because both dial-up branches below need a phone number.
                if ((BrinoFen.logclass.IsUnitGreeter(SerialNoText.Text) || BrinoFen.logclass.IsUnitAnalog(SerialNoText.Text)) && this.phonenumber.Text.Length == 0)
                {
                    if (BrinoFen.logclass.IsUnitGreeter(SerialNoText.Text))
                    {
                        prompt = "Do you want to enter a phone number for the Tel-A-Greeter Unit?";
                        result = MessageBox.Show(prompt, "Tel-A-Greeter Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            prompt = "Would you like to manually add the Tel-A-Greeter unit\r\nWith serial number [" + SerialNoText.Text + "]";
                            result = MessageBox.Show(prompt, "Tel-A-Greeter Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                    }
                    else
                    {
                        prompt = "Do you want to enter a phone number for the TELink Unit?";
                        result = MessageBox.Show(prompt, "TELink Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            prompt = "Would you like to manually add the TELink unit\r\nWith serial number [" + SerialNoText.Text + "]";
                            result = MessageBox.Show(prompt, "TELink Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                    }
                    if (result == DialogResult.No) return;
                }
            }

            // A greeter serial with a phone number: Yes dials the unit on the dial-up worker, and
            // No asks whether to add it manually instead. The Stay Connected state is passed to
            // the worker as its boxed argument.
            if (BrinoFen.logclass.IsUnitGreeter(SerialNoText.Text) && this.phonenumber.Text.Length != 0)
            {
                prompt = "Would you like to try to automatically connect to Tel-A-Greeter unit\r\nLocated at phone number [" + phonenumber.Text + "]";
                result = MessageBox.Show(prompt, "Tel-A-Greeter Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Both targets are stored before the answer is known; only AddNewTelinkByConnect
                // reads them.
                targetphone = phonenumber.Text;
                targetpassword = greeterPassword.Text;
                if (result == DialogResult.Yes)
                {
                    // Locks the inputs (but not Close) before the worker starts; the worker turns
                    // them back on when it finishes.
                    UpdateButton(false);
                    AddNewCustomerByConnectThread = new Thread(AddNewTelinkByConnect);
                    AddNewCustomerByConnectThread.Priority = ThreadPriority.Lowest;
                    AddNewCustomerByConnectThread.Start(stayConnCheckBox.Checked);
                    return;
                }
                else
                {
                    prompt = "Would you like to manually add the Tel-A-Greeter unit\r\nWith serial number [" + SerialNoText.Text + "]";
                    result = MessageBox.Show(prompt, "Tel-A-Greeter Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (result == DialogResult.No) return;
            }

            // Same choice for analog serials, except that the targets are stored only on Yes and
            // telinkpassword supplies the password.
            if (BrinoFen.logclass.IsUnitAnalog(SerialNoText.Text) && this.phonenumber.Text.Length != 0)
            {
                prompt = "Would you like to try to automatically connect to TELink unit\r\nLocated at phone number [" + phonenumber.Text + "]";
                result = MessageBox.Show(prompt, "TELink Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    targetphone = phonenumber.Text;
                    targetpassword = telinkpassword.Text;
                    UpdateButton(false);
                    AddNewCustomerByConnectThread = new Thread(AddNewTelinkByConnect);
                    AddNewCustomerByConnectThread.Priority = ThreadPriority.Lowest;
                    AddNewCustomerByConnectThread.Start(stayConnCheckBox.Checked);
                    return;
                }
                else
                {
                    prompt = "Would you like to manually add the TELink unit\r\nWith serial number [" + SerialNoText.Text + "]";
                    result = MessageBox.Show(prompt, "TELink Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (result == DialogResult.No) return;
            }

            // Network mode needs more than three characters of IP text and a password of exactly
            // six characters (the box's MaxLength is 6). Each failed field gets an ErrorProvider
            // marker and focus, and when both fail the focus ends on the password box because it
            // is set last.
            if (AutoCheckBox.Checked)
            {
                if (UnitIPAddressText.Text.Length > 3 && PasswordText.Text.Length == 6)
                {
                    this.CreateButton.Enabled = false;
                    this.stayConnCheckBox.Enabled = false;
                    // The Stay Connected state is captured now as a boxed bool, so ticking or
                    // unticking the box during the run does not affect this worker.
                    this.AddNewCustomerByConnectThread = new Thread(this.AddNewCustomerByConnect);
                    this.AddNewCustomerByConnectThread.Priority = ThreadPriority.Lowest;
                    this.AddNewCustomerByConnectThread.Start(stayConnCheckBox.Checked);
                }
                else
                {
                    if (!(UnitIPAddressText.Text.Length > 3))
                    {
                        ErrorProvider.SetError(UnitIPAddressText, "You must enter the Unit's IP Address.");
                        UnitIPAddressText.Focus();
                    }
                    if (!(PasswordText.Text.Length == 6))
                    {
                        ErrorProvider.SetError(PasswordText, "Password must be at least six characters in length.");
                        PasswordText.Focus();
                    }
                }
            }
            else
            {
                // The manual build needs an eight-character serial and a selection in both combos.
                // For analog and greeter serials, timer1_Tick sets both indexes to 0, so those
                // serials pass even though the combos are hidden.
                if (SerialNoText.Text.Length == 8 && FirmwareVersionCombo.SelectedIndex >= 0 && UnitMemoryCombo.SelectedIndex >= 0)
                {
                    stayConnCheckBox.Enabled = false;
                    this.CreateButton.Enabled = false;
                    // A fresh Global is filled here on the UI thread and read later by
                    // AddNewCustomerManually.
                    Global = new BrinoFen.TALVONIAStudioGlobal();
                    Global.Unit.SerialNo = SerialNoText.Text;
                    // This first-letter type is provisional; TypeString overwrites UnitType
                    // further down.
                    switch (Global.Unit.SerialNo[0])
                    {
                        case 'I':
                            Global.Unit.UnitType = "Standard 1250i";
                            break;
                        case 'J':
                            Global.Unit.UnitType = "Music Choice 1250i";
                            break;
                        case 'K':
                            Global.Unit.UnitType = "iLink";
                            break;
                        default:
                            Global.Unit.UnitType = "Standard 1250i";
                            break;
                    }
                    Global.Unit.TimeZone = 14;
                    // The firmware combo holds a single item, so index 0 is the usual case and
                    // yields "07.01".
                    switch (FirmwareVersionCombo.SelectedIndex)
                    {
                        case 0:
                            Global.Unit.Firmware = "07.01";
                            break;
                        case 1:
                            Global.Unit.Firmware = "06.01";
                            break;
                        case 2:
                            Global.Unit.Firmware = "07.01";
                            break;
                        default:
                            Global.Unit.Firmware = "06.01";
                            break;
                    }
                    // Memory arrives in megabytes from the combo text and is turned into bytes.
                    // For 2048, the total is 2048 × 1048576 = 2147483648, the available memory is
                    // 2147483648 − 52428800 = 2095054848, and the used memory comes back to
                    // 52428800. Convert.ToInt16 throws on text it cannot parse.
                    Global.Unit.Memory = Convert.ToInt16(UnitMemoryCombo.Text);
                    Global.Unit.TotalMemory = Global.Unit.Memory * Convert.ToInt64(1048576);
                    Global.Unit.AvailableMemory = Convert.ToInt64(Global.Unit.TotalMemory - 52428800); // Less 50MB
                    Global.Unit.UsedMemory = Global.Unit.TotalMemory - Global.Unit.AvailableMemory;
                    // The connect-back window spans eight hours from a fixed start, and both
                    // connect-back addresses are left as 0.0.0.0.
                    Global.Unit.ConnectBackStartTime = Convert.ToDateTime("01/01/2009");
                    Global.Unit.ConnectBackStopTime = Convert.ToDateTime("01/01/2009");
                    Global.Unit.ConnectBackStopTime = Global.Unit.ConnectBackStopTime.AddHours(8);
                    Global.Unit.ConnectBackRetries = 99;
                    Global.Unit.ConnectBackIPAddress1 = "0.0.0.0";
                    Global.Unit.ConnectBackIPAddress2 = "0.0.0.0";
                    Global.Unit.ConnectBackPort = 3002;
                    Global.Unit.ConnectBackPort2 = 0;
                    Global.Unit.ChannelAAudioVolume = 53;
                    // PasswordText is the network-mode box; the '8' and greeter branches below
                    // replace it with the matching dial-up password.
                    Global.Unit.Password = PasswordText.Text;
                    Global.Unit.LCDLine1 = "";
                    Global.Unit.LCDLine2 = "";
                    Global.Unit.LCDMode = 0;
                    Global.Unit.DSTStartDate = Convert.ToDateTime("03/08/2009");
                    Global.Unit.DSTStartTime = Convert.ToDateTime("03/08/2009");
                    Global.Unit.DSTStopDate = Convert.ToDateTime("11/01/2009");
                    Global.Unit.DSTStopTime = Convert.ToDateTime("11/01/2009");
                    Global.Unit.NightAnswerEnabled = false;
                    Global.Unit.AnswerMode = 1;
                    // Serials starting with '8' take the phone number and telinkpassword, and the
                    // user chooses night answer: Yes sets NightAnswerEnabled with AnswerMode 3,
                    // and No keeps AnswerMode 1.
                    if (Global.Unit.SerialNo.StartsWith("8"))
                    {
                        telink = false;
                        Global.Unit.TelephoneNo = phonenumber.Text;
                        Global.Unit.Password = telinkpassword.Text;
                        prompt = "Would you like to configure this unit for Night Answer Mode";
                        result = MessageBox.Show(prompt, "TELink Customer Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            Global.Unit.NightAnswerEnabled = false;
                            Global.Unit.AnswerMode = 1;
                        }
                        else
                        {
                            Global.Unit.NightAnswerEnabled = true;
                            Global.Unit.AnswerMode = 3;
                        }
                    }

                    if (BrinoFen.logclass.IsUnitGreeter(Global.Unit.SerialNo))
                    {
                        telink = false;
                        Global.Unit.TelephoneNo = phonenumber.Text;
                        Global.Unit.Password = greeterPassword.Text;
                    }
                    // The final UnitType comes from TypeString, which is given the serial and the
                    // night-answer choice made above.
                    Global.Unit.UnitType = BrinoFen.logclass.TypeString(Global.Unit.SerialNo, Global.Unit.NightAnswerEnabled);
                    if (telink)
                    {
                        SetDefaults();
                    }
                    // The database work moves off the UI thread; that worker turns the inputs back
                    // on when it ends.
                    this.AddNewCustomerManuallyThread = new Thread(this.AddNewCustomerManually);
                    this.AddNewCustomerManuallyThread.Priority = ThreadPriority.Lowest;
                    this.AddNewCustomerManuallyThread.Start();
                }
                else
                {
                    // Each missing value gets its own marker, and focus ends on the last failing
                    // control in the order serial, firmware, memory.
                    if (!(SerialNoText.Text.Length == 8))
                    {
                        ErrorProvider.SetError(SerialNoText, "Serial Number must be at least eight characters in length.");
                        SerialNoText.Focus();
                    }
                    if (FirmwareVersionCombo.SelectedIndex < 0)
                    {
                        ErrorProvider.SetError(FirmwareVersionCombo, "You must select the Firmware Version.");
                        FirmwareVersionCombo.Focus();
                    }
                    if (UnitMemoryCombo.SelectedIndex < 0)
                    {
                        ErrorProvider.SetError(UnitMemoryCombo, "You must select the Unit's Memory Size.");
                        UnitMemoryCombo.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Aborts only the connection worker, then blocks the UI thread for one second before
        /// closing; FormClosed aborts the manual worker as well.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (AddNewCustomerByConnectThread != null)
            {
                AddNewCustomerByConnectThread.Abort();
                AddNewCustomerByConnectThread = null;
            }
            Thread.Sleep(1000);
            this.Close();
        }

        /// <summary>
        /// UpdateStatusLabel, UpdateButton and UpdateCloseButton change controls, and the workers
        /// call them only through Invoke with the delegates declared below.
        /// </summary>
        private void UpdateStatusLabel(string Text)
        {
            StatusLabel.Text = Text;
        }

        /// <summary>
        /// Turns the main inputs on or off together. The Close button is handled separately by
        /// UpdateCloseButton, so a worker can lock it only around its database step.
        /// </summary>
        private void UpdateButton(bool Enabled)
        {
            this.stayConnCheckBox.Enabled = Enabled;
            this.CreateButton.Enabled = Enabled;
            this.phonenumber.Enabled = Enabled;
            this.telinkpassword.Enabled = Enabled;
            this.SerialNoText.Enabled = Enabled;
        }

        private void UpdateCloseButton(bool Enabled)
        {
            CloseButton.Enabled = Enabled;
        }

        /// <summary>
        /// Matches UpdateButton and UpdateCloseButton so the workers can pass them to
        /// Control.Invoke.
        /// </summary>
        private delegate void ButtonDelegate(bool Enabled);

        public delegate void RouteToUnitEventHandler(object sender, RouteToEventArgs args);

        /// <summary>
        /// Matches UpdateStatusLabel, for the same Invoke calls.
        /// </summary>
        private delegate void StatusLabelDelegate(string Text);

        /// <summary>
        /// Ends a Stay Connected run. On the UI thread it stores the live connection (one of the
        /// two is null) and the serial, then closes the form, which triggers FormClosed.
        /// </summary>
        private void CloseAndRouteTo(string serial, Socket Client, SerialPort ModemClient)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                itsModemClient = ModemClient;
                itsClient = Client;
                SerialToRoute = serial;
                this.Close();
            }));
        }

        /// <summary>
        /// Dial-up worker. It builds a new Global and DirectConnect, dials targetphone, reads the
        /// unit's settings in a fixed order, and then writes a new customer record unless the
        /// serial already exists. ConnectionError marks a failed dial, a failed read or an
        /// exception, while ReConnect is cleared only by an exception. stayCon is the boxed Stay
        /// Connected value taken when the thread started.
        /// </summary>
        private void AddNewTelinkByConnect(object stayCon)
        {
            bool Transfer = false;
            bool ReConnect = true;
            bool ConnectionError = false;
            try
            {
                // DirectConnect.Global is given the parts of this fresh Global before any call is
                // made on the connection.
                Global = new BrinoFen.TALVONIAStudioGlobal();
                DirectConnect = new NetConnect.DirectConnect(StatusStrip, StatusLabel);
                DirectConnect.Global.Unit = Global.Unit;
                DirectConnect.Global.Library = Global.Library;
                DirectConnect.Global.TriggerLibrary = Global.TriggerLibrary;
                DirectConnect.Global.ChannelAPlaySchedule = Global.ChannelAPlaySchedule;
                DirectConnect.Global.ChannelBPlaySchedule = Global.ChannelBPlaySchedule;
                DirectConnect.Global.ChannelAPlayList = Global.ChannelAPlayList;
                DirectConnect.Global.ChannelBPlayList = Global.ChannelBPlayList;

                // The dial-up path sets com to 1 and fills in the phone number and password before
                // Connect; the network worker sets com to 0 and an IP address instead.
                DirectConnect.com = 1;
                DirectConnect.Global.Unit.TelephoneNo = targetphone;
                DirectConnect.Global.Unit.Password = targetpassword;
                DirectConnect.Global.Unit.FaxShareEnabled = true;
                // A failed dial closes the client and skips every read and the database step;
                // ConnectionError then puts "Connection Error...." in the status bar, and the
                // modem is not handed over.
                if(!DirectConnect.Connect(-1))
                {
                    ConnectionError = true;
                    DirectConnect.ClientClose();
                }
                else
                {
                    // Close stays locked from here until the database step is done.
                    CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { false });
                    this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = false; }));
                    // The && operators short-circuit, so the first read that returns false stops
                    // the chain: if ReadFirmware fails, none of the later reads run and readOk is
                    // false. The six night-answer reads run only when NightAnswerEnabled is true
                    // at that point; otherwise that bracket counts as true without any call.
                    bool readOk = DirectConnect.ReadSerialNo()
                        && DirectConnect.ReadFactoryOptions()
                        && DirectConnect.ReadFirmware()
                        && DirectConnect.ReadClock()
                        && DirectConnect.ReadUserOptions()
                        && DirectConnect.ReadLocalVolumeControl()
                        && DirectConnect.ReadSampleRate()
                        && DirectConnect.ReadMemorySize()
                        && DirectConnect.ReadAnswerOnRing()
                        && DirectConnect.ReadMessageInterval()
                        && (!DirectConnect.Global.Unit.NightAnswerEnabled
                            || (DirectConnect.ReadNightAnswerMode()
                                && DirectConnect.ReadNightMessageLength()
                                && DirectConnect.ReadNightAudioVolume()
                                && DirectConnect.ReadNightAnswerOnRing()
                                && DirectConnect.ReadNightAnswerCallCount()
                                && DirectConnect.ReadNightAnswerSchedule()))
                        && DirectConnect.ReadChannelAAudioVolume()
                        && DirectConnect.ReadLibrary(true);
                    // Any failed read closes the client without Disconnect and skips the database
                    // step.
                    if (!readOk)
                    {
                        ConnectionError = true;
                        DirectConnect.ClientClose();
                    }
                    else
                    {
                        // Without Stay Connected the line is dropped before the database work;
                        // with it the modem stays open for the hand-off at the end.
                        if (!(bool)stayCon)
                        {
                            DirectConnect.Disconnect();
                        }

                        // Save these values in GLOBAL to use in the app...
                        Global.Unit = DirectConnect.Global.Unit;
                        // The read results are copied back into this form's Global, and the dialed
                        // number is then restored into the unit record.
                        Global.Library = DirectConnect.Global.Library;
                        Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                        Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                        Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                        Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                        Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;
                        Global.Unit.TelephoneNo = targetphone;

                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connecting to Database..." });
                        Database = new SQLAccess.TALVONIAStudioDatabase();

                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Verifying if Customer exists in your Database..." });
                        // An existing serial raises the AlreadyExists prompt. A new serial is
                        // written with Force700Update switched on only around WriteDatabase,
                        // followed by an activity entry.
                        if (Database.CheckIfCustomerRecordExists(DirectConnect.Global.Unit.SerialNo))
                        {
                            StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                            StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "This Serial# " + DirectConnect.Global.Unit.SerialNo + " already exists in your Database." });
                            // Writing true here opens the prompt on the UI thread and waits for
                            // the answer; if the user routes without Stay Connected, the form
                            // closes and aborts the worker threads.
                            AlreadyExists = true;
                            Transfer = false;
                        }
                        else
                        {
                            StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Creating new Customer..." });
                            // Force700Update is reset straight after the write, so later calls on
                            // this Database object run with it off.
                            Database.Force700Update = true;
                            Database.WriteDatabase(DirectConnect.Global.Unit.SerialNo, DirectConnect.Global, -1, 1, 0, true);
                            Database.Force700Update = false;
                            Database.WriteActivityDatabase(DirectConnect.Global.Unit.SerialNo, "New Customer", 0, "New Customer Created", ref DirectConnect.Global, false, true);
                            StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                            StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "New Customer created." });
                            BrinoFen.logclass.RefreshCustomer = true;
                            Transfer = true;
                        }
                        CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { true });
                        CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { true });
                        this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = true; }));
                        // SerialToRoute is set for both an existing and a new serial.
                        SerialToRoute = DirectConnect.Global.Unit.SerialNo;
                        this.Invoke(new MethodInvoker(() => { main.DoSearchReload(); }));
                    }
                }
            }
            catch (Exception ex)
            {
                // An abort, such as one from FormClosed or CloseButton_Click, shows no message;
                // other exceptions are shown. Disconnect is tried only when no error was recorded
                // before the throw, and a failure there is written to the console.
                if (!ex.Message.Contains("Thread was being aborted"))
                    MessageBox.Show(ex.Message);
                DirectConnect.ClientClose();
                try
                {
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "" });
                    if (!ConnectionError) DirectConnect.Disconnect();
                }
                catch (Exception ex2)
                {
                    Console.Write(ex2.Message);
                }
                // After an exception, ReConnect false and ConnectionError true send the code below
                // into the branch that unticks Stay Connected.
                ReConnect = false;
                Transfer = false;
                ConnectionError = true;
            }
            // On the dial-up path, the modem connection is handed over only when all of these
            // hold: Stay Connected was ticked, no exception occurred, and no read failed.
            if ((bool)stayCon && ReConnect && !ConnectionError)
            {
                CloseAndRouteTo(DirectConnect.Global.Unit.SerialNo, null, DirectConnect.ModemClient);
            }
            else if (ConnectionError && !ReConnect)
            {
                // Reached only after an exception; a failed dial or read keeps ReConnect true and
                // skips both branches.
                stayCon = false;
                stayConnCheckBox.Checked = false;
            }
            // On every path that reaches here, the inputs, Close and Stay Connected are turned
            // back on, whatever happened above.
            if (ConnectionError) StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Error...." });
            CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { true });
            CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { true });
            this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = true; }));

            if (this.AddNewCustomerByConnectThread != null)
            {
                AddNewCustomerByConnectThread.Abort();
                AddNewCustomerByConnectThread = null;
            }
        }

        /// <summary>
        /// Network worker. It connects to the IP in UnitIPAddressText, reads the unit in a fixed
        /// order whose steps depend on the firmware version it reads, stamps fixed DST and
        /// connect-back times, and then checks and writes the database as the dial-up worker does.
        /// The results of the reads are not checked; Transfer is cleared only by an exception, so a
        /// ticked Stay Connected hands over the socket for new and existing serials alike.
        /// </summary>
        private void AddNewCustomerByConnect(object stayCon)
        {
            bool Transfer = true;
            bool ReConnect = true;
            try
            {
                Global = new BrinoFen.TALVONIAStudioGlobal();
                DirectConnect = new NetConnect.DirectConnect(StatusStrip, StatusLabel);
                DirectConnect.Global.Unit = Global.Unit;
                DirectConnect.Global.Library = Global.Library;
                DirectConnect.Global.TriggerLibrary = Global.TriggerLibrary;
                DirectConnect.Global.ChannelAPlaySchedule = Global.ChannelAPlaySchedule;
                DirectConnect.Global.ChannelBPlaySchedule = Global.ChannelBPlaySchedule;
                DirectConnect.Global.ChannelAPlayList = Global.ChannelAPlayList;
                DirectConnect.Global.ChannelBPlayList = Global.ChannelBPlayList;

                DirectConnect.com = 0;
                // Firmware is preset before Connect; the version checks below use whatever value
                // ReadFirmware leaves in it.
                DirectConnect.Global.Unit.Firmware = "06.01";
                DirectConnect.Global.Unit.IPAddress = UnitIPAddressText.Text;
                DirectConnect.Global.Unit.Password = PasswordText.Text;
                // Connect has its own try so that a failure to connect clears ReConnect before the
                // exception is rethrown; the outer catch then skips Disconnect and only closes the
                // client.
                try
                {
                    DirectConnect.Connect(-1);
                }
                catch (Exception ex)
                {
                    ReConnect = false;
                    throw ex;
                }

                DirectConnect.ReadSerialNo();
                DirectConnect.ReadFirmware();
                // If ReadSerialNo leaves the serial empty, every later step is skipped and only
                // the status bar reports it.
                if (DirectConnect.Global.Unit.SerialNo != "")
                {
                    // Serials starting with 'A' are refused after the connection is dropped.
                    if (DirectConnect.Global.Unit.SerialNo.ToUpper()[0] == 'A')
                    {
                        DirectConnect.Disconnect();
                        MessageBox.Show("iScent units must be added from the iScent control", "iScent Serial number detected", MessageBoxButtons.OK);
                        return;
                    }
                    // The firmware text is parsed with the invariant culture, so "07.01" becomes
                    // 7.01 whatever the system's decimal separator. With 7.01, every step guarded
                    // by > 5, >= 6 or >= 7 runs, and the 5-to-6 channel B block is skipped.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5)
                    {
                        DirectConnect.ReadMACAddress();
                    }
                    DirectConnect.ReadMemorySize();
                    DirectConnect.ReadAvailableMemory();
                    DirectConnect.ReadClock();
                    DirectConnect.WriteClock();
                    // Firmware 6 and later reads config files 1 and 2; older firmware such as 5.20
                    // reads only file 0.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 6)
                    {
                        DirectConnect.ReadConfigFile(1);
                        DirectConnect.ReadConfigFile(2);
                    }
                    else
                    {
                        DirectConnect.ReadConfigFile(0);
                    }
                    DirectConnect.ReadChannelAAudioVolume();
                    DirectConnect.ReadChannelABGMVolume();
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5)
                    {
                        DirectConnect.ReadChannelBAudioVolume();
                        DirectConnect.ReadChannelBBGMVolume();
                        DirectConnect.ReadConnectBackIPAddress1();
                        DirectConnect.ReadConnectBackIPAddress2();
                        DirectConnect.ReadConnectBackPort();
                    }
                    DirectConnect.ReadLibrary(false);
                    // Only firmware strictly between 5 and 6, such as 5.50, reads the channel B
                    // status and selection; 5.00 and 6.00 both skip it.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5 && Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6)
                    {
                        DirectConnect.ReadChannelBStatus();
                        DirectConnect.ReadChannelBSelection();
                    }
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                    {
                        DirectConnect.GetLCD();
                    }
                    DirectConnect.ReadStreams(false, true);
                    DirectConnect.GetProxy();

                    DirectConnect.GetExtendedCommands(DirectConnect.Global, DirectConnect.Global.Unit.Firmware);

                    // Without Stay Connected the socket is closed before the database work; with
                    // it the socket stays open for CloseAndRouteTo.
                    if (!(bool)stayCon)
                    {
                        DirectConnect.Disconnect();
                    }

                    // Fixed DST and connect-back times overwrite whatever the reads left, and
                    // ConnectBackDay is taken from the first channel A schedule entry.
                    DirectConnect.Global.Unit.DSTStartDate = Convert.ToDateTime("03/08/2009");
                    DirectConnect.Global.Unit.DSTStartTime = Convert.ToDateTime("03/08/2009");
                    DirectConnect.Global.Unit.DSTStopDate = Convert.ToDateTime("11/01/2009");
                    DirectConnect.Global.Unit.DSTStopTime = Convert.ToDateTime("11/01/2009");
                    DirectConnect.Global.Unit.ConnectBackStartTime = Convert.ToDateTime("01/01/2009");
                    DirectConnect.Global.Unit.ConnectBackStopTime = Convert.ToDateTime("01/01/2009");
                    DirectConnect.Global.Unit.ConnectBackDay = Convert.ToInt16(DirectConnect.Global.ChannelAPlaySchedule[0].DayOfWeek);

                    // Close and the other inputs are locked for the database step; Create and Stay
                    // Connected were already disabled in CreateButton_Click.
                    CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { false });
                    CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { false });
                    this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = false; }));

                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connecting to Database..." });
                    Database = new SQLAccess.TALVONIAStudioDatabase();

                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Verifying if Customer exists in your Database..." });
                    // Unlike the dial-up worker, this one leaves Transfer true when the serial
                    // already exists.
                    if (Database.CheckIfCustomerRecordExists(DirectConnect.Global.Unit.SerialNo))
                    {
                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "This Serial# " + DirectConnect.Global.Unit.SerialNo + " already exists in your Database." });
                        AlreadyExists = true;
                        Transfer = true;
                    }
                    else
                    {
                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Creating new Customer..." });
                        Database.WriteDatabase(DirectConnect.Global.Unit.SerialNo, DirectConnect.Global, -1, 1, 0, true);
                        Database.WriteActivityDatabase(DirectConnect.Global.Unit.SerialNo, "New Customer", 0, "New Customer Created", ref DirectConnect.Global, false, true);
                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                        StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "New Customer created." });
                        BrinoFen.logclass.RefreshCustomer = true;
                        Transfer = true;
                    }
                    CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { true });
                    CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { true });
                    this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = true; }));
                    SerialToRoute = DirectConnect.Global.Unit.SerialNo;
                    this.Invoke(new MethodInvoker(() => { main.DoSearchReload(); }));
                }
                else
                {
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Unable to read serial number from unit..." });
                }
            }
            catch (Exception ex)
            {
                // erroredOut is set first. If the thread field has already been cleared
                // (CloseButton_Click and FormClosed clear it right after Abort), the catch returns
                // at once, without disconnecting or turning the controls back on.
                erroredOut = true;
                if (this.AddNewCustomerByConnectThread == null) return;
                if (!ex.Message.Contains("Thread was being aborted."))
                {
                    Console.WriteLine(ex.Message);
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "" });
                    MessageBox.Show(ex.Message);
                }
                // Disconnect is skipped when the failure came from Connect itself.
                if (ReConnect)
                {
                    DirectConnect.Disconnect();
                }
                DirectConnect.ClientClose();
                Transfer = false;
            }

            // Common ending for a successful run, an empty serial and a handled exception.
            this.CreateButton.Invoke(new ButtonDelegate(this.UpdateButton), new object[] { true });
            this.CreateButton.Invoke(new ButtonDelegate(this.UpdateCloseButton), new object[] { true });
            this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = true; }));
            // The network socket is handed to the owner only when Stay Connected was ticked and
            // Transfer is still true. Transfer is cleared when an exception occurred.
            if ((bool)stayCon && Transfer)
            {
                CloseAndRouteTo(DirectConnect.Global.Unit.SerialNo, DirectConnect.Client, null);
            }
            if (this.AddNewCustomerByConnectThread != null)
            {
                AddNewCustomerByConnectThread.Abort();
                AddNewCustomerByConnectThread = null;
            }
        }

        /// <summary>
        /// Manual worker. It takes the Global built in CreateButton_Click and writes it to the
        /// database unless the serial already exists, and it never contacts a unit. Exceptions
        /// other than an abort are shown in a message box and in the status bar, after which the
        /// controls are turned back on.
        /// </summary>
        private void AddNewCustomerManually()
        {
            try
            {
                CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { false });
                CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { false });
                this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = false; }));
                StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connecting to Database..." });
                Database = new SQLAccess.TALVONIAStudioDatabase();
                StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Verifying if Customer exists in your Database..." });
                if (Database.CheckIfCustomerRecordExists(Global.Unit.SerialNo))
                {
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "This Serial# " + Global.Unit.SerialNo + " already exists in your Database." });
                    AlreadyExists = true;
                }
                else
                {
                    // iLink serials get their firmware string replaced just before the write,
                    // overriding the combo choice.
                    if (BrinoFen.logclass.IsUnitiLink(Global.Unit.SerialNo))
                    {
                        Global.Unit.Firmware = "7.01";
                    }
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Creating new Customer..." });
                    Database.WriteDatabase(Global.Unit.SerialNo, Global, -1, 1, 0, true);
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "New Customer", 0, "New Customer Created", ref Global, false, true);
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Disconnecting from Database..." });
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "New Customer created." });
                    // This worker does not set SerialToRoute or close the form after creating the
                    // record; only the already-exists prompt can route from here.
                    this.Invoke(new MethodInvoker(() => { main.DoSearchReload(); }));
                    BrinoFen.logclass.RefreshCustomer = true;
                }
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("Thread was being aborted."))
                {
                    MessageBox.Show(ex.Message);
                    StatusStrip.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { ex.Message });
                }
            }
            CreateButton.Invoke(new ButtonDelegate(UpdateButton), new object[] { true });
            CreateButton.Invoke(new ButtonDelegate(UpdateCloseButton), new object[] { true });
            this.Invoke(new MethodInvoker(() => { stayConnCheckBox.Enabled = true; }));
            if (this.AddNewCustomerManuallyThread != null)
            {
                AddNewCustomerManuallyThread.Abort();
                AddNewCustomerManuallyThread = null;
            }
        }

        /// <summary>
        /// Polled by the Windows Forms timer on the UI thread. It acts only after
        /// SerialNoText_TextChanged has flagged a new first character, and then clears the flag.
        /// Analog and greeter serials hide the firmware and memory combos, set both to index 0 so
        /// the checks in CreateButton_Click pass, and show the phone box with the matching password
        /// box; other serials show the combos and hide the phone and password fields.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!serialTypeChanged)
                return;

            string s = SerialNoText.Text;
            if (BrinoFen.logclass.IsUnitAnalog(s) || BrinoFen.logclass.IsUnitGreeter(s))
            {
                FirmwareVersionCombo.Visible = false;
                FirmwareVersionLabel.Visible = false;
                UnitMemoryCombo.Visible = false;
                UnitMemoryLabel.Visible = false;
                FirmwareVersionCombo.SelectedIndex = 0;
                UnitMemoryCombo.SelectedIndex = 0;
                phonelabel.Visible = true;
                if (BrinoFen.logclass.IsUnitAnalog(s))
                {
                    phonelabel.Text = "TELink Phone Number:";
                    telinkpassword.Visible = true;
                    greeterPassword.Visible = false;
                    // Swaps the two password boxes' locations when the visible one sits lower, so
                    // it takes the upper slot under the password label. In the designer layout
                    // telinkpassword is at y 62 and greeterPassword at y 86, so for analog serials
                    // no swap happens.
                    if (telinkpassword.Top > greeterPassword.Top)
                    {
                        Point p1 = new Point(greeterPassword.Location.X, greeterPassword.Location.Y);
                        Point p2 = new Point(telinkpassword.Location.X, telinkpassword.Location.Y);
                        telinkpassword.Location = p1;
                        greeterPassword.Location = p2;
                    }
                }
                // This test is a separate if rather than an else, so a serial that passes both
                // tests ends with the greeter settings.
                if (BrinoFen.logclass.IsUnitGreeter(s))
                {
                    phonelabel.Text = "TAG Phone Number:";
                    greeterPassword.Visible = true;
                    telinkpassword.Visible = false;
                    // Starting from the designer layout, the first greeter serial finds
                    // greeterPassword lower (86 against 62) and the two boxes trade places.
                    if (greeterPassword.Top > telinkpassword.Top)
                    {
                        Point p1 = new Point(telinkpassword.Location.X, telinkpassword.Location.Y);
                        Point p2 = new Point(greeterPassword.Location.X, greeterPassword.Location.Y);
                        greeterPassword.Location = p1;
                        telinkpassword.Location = p2;
                    }
                }
                phonenumber.Visible = true;
                telinkpasswordlabel.Visible = true;
            }
            else
            {
                FirmwareVersionCombo.Visible = true;
                FirmwareVersionLabel.Visible = true;
                UnitMemoryCombo.Visible = true;
                UnitMemoryLabel.Visible = true;
                phonelabel.Visible = false;
                phonenumber.Visible = false;
                telinkpassword.Visible = false;
                greeterPassword.Visible = false;
                telinkpasswordlabel.Visible = false;
            }

            serialTypeChanged = false;
        }

        /// <summary>
        /// Filters the phone-number box: digits and control keys such as Backspace pass and other
        /// keys are dropped, except the dialing symbols # , * + ; ~ and an upper-case L, which are
        /// let through again. A lower-case l is dropped.
        /// </summary>
        private void keypress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;

            char key = Convert.ToChar(e.KeyChar);
            if (key == '#' || key == ',' || key == '*' || key == '+' || key == ';' || key == '~' || key == 'L')
                e.Handled = false;
        }

        private void NewCustomer_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// An unsupported prefix shows a message and returns before the type tracking, so
        /// curSerialKey does not change, and the message appears on every edit while the text stays
        /// unsupported. Otherwise a new first character sets serialTypeChanged once for the next
        /// timer tick; edits after the first character, and clearing the box, leave the flag alone.
        /// </summary>
        private void SerialNoText_TextChanged(object sender, EventArgs e)
        {
            if (SerialNoText.Text != "" && !BrinoFen.logclass.IsValidUnitPrefix(SerialNoText.Text))
            {
                MessageBox.Show("The entered serial prefix: " + SerialNoText.Text + ", is not supported in this application...", "Unsuported Unit", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (SerialNoText.Text.Length > 0 && SerialNoText.Text[0] != curSerialKey)
            {
                curSerialKey = SerialNoText.Text[0];
                serialTypeChanged = true;
            }
        }

        /// <summary>
        /// Load runs before Shown and preselects the combo items by their text; IndexOf returns -1
        /// for text not in the list, which leaves nothing selected.
        /// </summary>
        private void NewCustomer_Load(object sender, EventArgs e)
        {
            this.FirmwareVersionCombo.SelectedIndex = this.FirmwareVersionCombo.Items.IndexOf("v07.xx");
            this.UnitMemoryCombo.SelectedIndex = this.UnitMemoryCombo.Items.IndexOf("2048");
        }

        /// <summary>
        /// Disposes the designer container, which owns the timer and the ErrorProvider, before the
        /// base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. SerialNoText and the three password boxes force upper case;
        /// SerialNoText allows 8 characters and each password box 6. The firmware combo holds one
        /// item and the memory combo two, groupBox2 starts disabled, and the phone and dial-up
        /// password controls start hidden. The timer gets no Interval, so it ticks at the Windows
        /// Forms default of 100 ms once Shown enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(syneNex.NewCustomer));
            this.SerialNoLabel = new System.Windows.Forms.Label();
            this.UnitMemoryLabel = new System.Windows.Forms.Label();
            this.FirmwareVersionLabel = new System.Windows.Forms.Label();
            this.SerialNoText = new System.Windows.Forms.TextBox();
            this.UnitMemoryCombo = new System.Windows.Forms.ComboBox();
            this.FirmwareVersionCombo = new System.Windows.Forms.ComboBox();
            this.CreateButton = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.AutoCheckBox = new System.Windows.Forms.RadioButton();
            this.ManualCheckBox = new System.Windows.Forms.RadioButton();
            this.UnitIPAddressText = new iptb.IPTextBox();
            this.UnitIPAddressLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordText = new System.Windows.Forms.TextBox();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.phonenumber = new System.Windows.Forms.TextBox();
            this.phonelabel = new System.Windows.Forms.Label();
            this.telinkpasswordlabel = new System.Windows.Forms.Label();
            this.telinkpassword = new System.Windows.Forms.TextBox();
            this.greeterPassword = new System.Windows.Forms.TextBox();
            this.stayConnCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            this.SerialNoLabel.AutoSize = true;
            this.SerialNoLabel.Location = new System.Drawing.Point(3, 10);
            this.SerialNoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SerialNoLabel.Name = "SerialNoLabel";
            this.SerialNoLabel.Size = new System.Drawing.Size(53, 13);
            this.SerialNoLabel.TabIndex = 0;
            this.SerialNoLabel.Text = "Serial No:";
            this.UnitMemoryLabel.AutoSize = true;
            this.UnitMemoryLabel.Location = new System.Drawing.Point(3, 89);
            this.UnitMemoryLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitMemoryLabel.Name = "UnitMemoryLabel";
            this.UnitMemoryLabel.Size = new System.Drawing.Size(94, 13);
            this.UnitMemoryLabel.TabIndex = 1;
            this.UnitMemoryLabel.Text = "Unit Memory (MB):";
            this.FirmwareVersionLabel.AutoSize = true;
            this.FirmwareVersionLabel.Location = new System.Drawing.Point(3, 49);
            this.FirmwareVersionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FirmwareVersionLabel.Name = "FirmwareVersionLabel";
            this.FirmwareVersionLabel.Size = new System.Drawing.Size(90, 13);
            this.FirmwareVersionLabel.TabIndex = 2;
            this.FirmwareVersionLabel.Text = "Firmware Version:";
            this.SerialNoText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SerialNoText.Location = new System.Drawing.Point(6, 23);
            this.SerialNoText.Margin = new System.Windows.Forms.Padding(0);
            this.SerialNoText.MaxLength = 8;
            this.SerialNoText.Name = "SerialNoText";
            this.SerialNoText.Size = new System.Drawing.Size(100, 20);
            this.SerialNoText.TabIndex = 4;
            this.SerialNoText.TextChanged += new System.EventHandler(this.SerialNoText_TextChanged);
            this.UnitMemoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnitMemoryCombo.FormattingEnabled = true;
            this.UnitMemoryCombo.Items.AddRange(new object[] {
            "2048",
            "4096"});
            this.UnitMemoryCombo.Location = new System.Drawing.Point(6, 102);
            this.UnitMemoryCombo.Margin = new System.Windows.Forms.Padding(0);
            this.UnitMemoryCombo.Name = "UnitMemoryCombo";
            this.UnitMemoryCombo.Size = new System.Drawing.Size(100, 21);
            this.UnitMemoryCombo.TabIndex = 6;
            this.FirmwareVersionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FirmwareVersionCombo.FormattingEnabled = true;
            this.FirmwareVersionCombo.Items.AddRange(new object[] {
            "v07.xx"});
            this.FirmwareVersionCombo.Location = new System.Drawing.Point(6, 62);
            this.FirmwareVersionCombo.Margin = new System.Windows.Forms.Padding(0);
            this.FirmwareVersionCombo.Name = "FirmwareVersionCombo";
            this.FirmwareVersionCombo.Size = new System.Drawing.Size(100, 21);
            this.FirmwareVersionCombo.TabIndex = 5;
            this.CreateButton.Location = new System.Drawing.Point(124, 12);
            this.CreateButton.Margin = new System.Windows.Forms.Padding(0);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(144, 23);
            this.CreateButton.TabIndex = 10;
            this.CreateButton.Text = "Create";
            this.CreateButton.UseVisualStyleBackColor = true;
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            this.ErrorProvider.ContainerControl = this;
            this.AutoCheckBox.AutoSize = true;
            this.AutoCheckBox.Checked = true;
            this.AutoCheckBox.Location = new System.Drawing.Point(6, 11);
            this.AutoCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.AutoCheckBox.Name = "AutoCheckBox";
            this.AutoCheckBox.Size = new System.Drawing.Size(163, 17);
            this.AutoCheckBox.TabIndex = 0;
            this.AutoCheckBox.TabStop = true;
            this.AutoCheckBox.Text = "Create by connecting to iLink";
            this.AutoCheckBox.UseVisualStyleBackColor = true;
            this.AutoCheckBox.Click += new System.EventHandler(this.AutoCheckBox_Click);
            this.ManualCheckBox.AutoSize = true;
            this.ManualCheckBox.Location = new System.Drawing.Point(178, 11);
            this.ManualCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.ManualCheckBox.Name = "ManualCheckBox";
            this.ManualCheckBox.Size = new System.Drawing.Size(205, 17);
            this.ManualCheckBox.TabIndex = 1;
            this.ManualCheckBox.Text = "Create manually or by dialing a TELink";
            this.ManualCheckBox.UseVisualStyleBackColor = true;
            this.ManualCheckBox.Click += new System.EventHandler(this.ManualCheckBox_Click);
            this.UnitIPAddressText.Location = new System.Drawing.Point(6, 23);
            this.UnitIPAddressText.Margin = new System.Windows.Forms.Padding(0);
            this.UnitIPAddressText.Name = "UnitIPAddressText";
            this.UnitIPAddressText.Size = new System.Drawing.Size(128, 18);
            this.UnitIPAddressText.TabIndex = 2;
            this.UnitIPAddressText.ToolTipText = "";
            this.UnitIPAddressLabel.AutoSize = true;
            this.UnitIPAddressLabel.Location = new System.Drawing.Point(3, 10);
            this.UnitIPAddressLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitIPAddressLabel.Name = "UnitIPAddressLabel";
            this.UnitIPAddressLabel.Size = new System.Drawing.Size(83, 13);
            this.UnitIPAddressLabel.TabIndex = 72;
            this.UnitIPAddressLabel.Text = "Unit IP Address:";
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(3, 50);
            this.PasswordLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.PasswordLabel.TabIndex = 74;
            this.PasswordLabel.Text = "Password:";
            this.PasswordText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PasswordText.Location = new System.Drawing.Point(6, 63);
            this.PasswordText.Margin = new System.Windows.Forms.Padding(0);
            this.PasswordText.MaxLength = 6;
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.Size = new System.Drawing.Size(100, 20);
            this.PasswordText.TabIndex = 3;
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusStrip.Location = new System.Drawing.Point(0, 203);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(446, 22);
            this.StatusStrip.TabIndex = 75;
            this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(431, 17);
            this.StatusLabel.Spring = true;
            this.StatusLabel.Text = "StatusLabel";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.Location = new System.Drawing.Point(272, 12);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(144, 23);
            this.CloseButton.TabIndex = 11;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.phonenumber.Location = new System.Drawing.Point(116, 23);
            this.phonenumber.Margin = new System.Windows.Forms.Padding(0);
            this.phonenumber.MaxLength = 64;
            this.phonenumber.Name = "phonenumber";
            this.phonenumber.Size = new System.Drawing.Size(126, 20);
            this.phonenumber.TabIndex = 7;
            this.phonenumber.Visible = false;
            this.phonenumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keypress);
            this.phonelabel.AutoSize = true;
            this.phonelabel.Location = new System.Drawing.Point(113, 10);
            this.phonelabel.Margin = new System.Windows.Forms.Padding(0);
            this.phonelabel.Name = "phonelabel";
            this.phonelabel.Size = new System.Drawing.Size(118, 13);
            this.phonelabel.TabIndex = 76;
            this.phonelabel.Text = "TELink Phone Number:";
            this.phonelabel.Visible = false;
            this.telinkpasswordlabel.AutoSize = true;
            this.telinkpasswordlabel.Location = new System.Drawing.Point(113, 49);
            this.telinkpasswordlabel.Margin = new System.Windows.Forms.Padding(0);
            this.telinkpasswordlabel.Name = "telinkpasswordlabel";
            this.telinkpasswordlabel.Size = new System.Drawing.Size(56, 13);
            this.telinkpasswordlabel.TabIndex = 79;
            this.telinkpasswordlabel.Text = "Password:";
            this.telinkpasswordlabel.Visible = false;
            this.telinkpassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.telinkpassword.Location = new System.Drawing.Point(116, 62);
            this.telinkpassword.Margin = new System.Windows.Forms.Padding(0);
            this.telinkpassword.MaxLength = 6;
            this.telinkpassword.Name = "telinkpassword";
            this.telinkpassword.Size = new System.Drawing.Size(126, 20);
            this.telinkpassword.TabIndex = 8;
            this.telinkpassword.Visible = false;
            this.greeterPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.greeterPassword.Location = new System.Drawing.Point(116, 86);
            this.greeterPassword.Margin = new System.Windows.Forms.Padding(0);
            this.greeterPassword.MaxLength = 6;
            this.greeterPassword.Name = "greeterPassword";
            this.greeterPassword.Size = new System.Drawing.Size(126, 20);
            this.greeterPassword.TabIndex = 80;
            this.greeterPassword.Visible = false;
            this.stayConnCheckBox.AutoSize = true;
            this.stayConnCheckBox.Location = new System.Drawing.Point(6, 16);
            this.stayConnCheckBox.Name = "stayConnCheckBox";
            this.stayConnCheckBox.Size = new System.Drawing.Size(102, 17);
            this.stayConnCheckBox.TabIndex = 81;
            this.stayConnCheckBox.Text = "Stay Connected";
            this.stayConnCheckBox.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.PasswordText);
            this.groupBox1.Controls.Add(this.PasswordLabel);
            this.groupBox1.Controls.Add(this.UnitIPAddressText);
            this.groupBox1.Controls.Add(this.UnitIPAddressLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(169, 130);
            this.groupBox1.TabIndex = 82;
            this.groupBox1.TabStop = false;
            this.groupBox2.Controls.Add(this.FirmwareVersionCombo);
            this.groupBox2.Controls.Add(this.FirmwareVersionLabel);
            this.groupBox2.Controls.Add(this.greeterPassword);
            this.groupBox2.Controls.Add(this.phonenumber);
            this.groupBox2.Controls.Add(this.telinkpasswordlabel);
            this.groupBox2.Controls.Add(this.telinkpassword);
            this.groupBox2.Controls.Add(this.SerialNoText);
            this.groupBox2.Controls.Add(this.UnitMemoryCombo);
            this.groupBox2.Controls.Add(this.SerialNoLabel);
            this.groupBox2.Controls.Add(this.UnitMemoryLabel);
            this.groupBox2.Controls.Add(this.phonelabel);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(184, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 130);
            this.groupBox2.TabIndex = 83;
            this.groupBox2.TabStop = false;
            this.groupBox3.Controls.Add(this.AutoCheckBox);
            this.groupBox3.Controls.Add(this.ManualCheckBox);
            this.groupBox3.Location = new System.Drawing.Point(12, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(421, 33);
            this.groupBox3.TabIndex = 84;
            this.groupBox3.TabStop = false;
            this.groupBox4.Controls.Add(this.stayConnCheckBox);
            this.groupBox4.Controls.Add(this.CreateButton);
            this.groupBox4.Controls.Add(this.CloseButton);
            this.groupBox4.Location = new System.Drawing.Point(12, 151);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(421, 42);
            this.groupBox4.TabIndex = 85;
            this.groupBox4.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(446, 225);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCustomer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Customer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewCustomer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewCustomer_FormClosed);
            this.Load += new System.EventHandler(this.NewCustomer_Load);
            this.Shown += new System.EventHandler(this.NewCustomer_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
