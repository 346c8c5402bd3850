/*
 * Edits the settings of one unit held in a TALVONIAStudioGlobal: telephone number, password, time
 * zone, answer mode, sample rate, volume, message interval, and up to sixteen message audio files
 * plus a music bed. Reset loads a global into the controls with the Resetting flag raised, so the
 * change events this triggers write nothing back. After that, ValueChanged, which nearly every
 * control shares as its change handler, raises OnDataChanged and stores the edit in the global's
 * Values or Library. Arrays built in InitReloads tie each message row's controls to the Library
 * entry with the same index. Lock enables or disables controls by lock level, and ShowMessages
 * shows as many message rows as the chosen count.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using BrinoFen;

namespace Unit3FormControl
{
    public partial class Unit3FormControl : TALVONIAControlBase
    {
        /// <summary>
        /// Set only by Reset. ValueChanged, the set and delete handlers and sncopy_Click all
        /// dereference it, so Reset must run before the user can act on the control.
        /// </summary>
        private TALVONIAStudioGlobal mTotalGlobal = null;
        public enum LockValues { LockNone, LockAll, LockLevel1, LockSearch, LockSearchAndPhone,
            // MainForm.MainLock's names: transfer, group editor, load/connect-back, browse, connected.
            AllDisabled = LockAll, AllLocked = LockSearch, AllEnabled = LockNone, AllShow = LockLevel1, AllGreyEnabled = LockSearchAndPhone };
        /// <summary>
        /// The last level applied by Lock. Lock compares against it to skip a repeated call for the
        /// same level.
        /// </summary>
        private LockValues m_currentLock = LockValues.LockNone;
        /// <summary>
        /// Unit serial number copied at the end of Reset, just before ShowMessages reads it. A
        /// leading "5" is what makes the music bed row visible.
        /// </summary>
        string local_sn = null;
        /// <summary>
        /// Set to 4 by serial_customer_search_Click and to 6 by phone_customer_search_Click.
        /// </summary>
        public int search_mode = 0;
        /// <summary>
        /// Five parallel arrays of 17 entries each. Indices 0 to 15 are messages 1 to 16 and index
        /// 16 is the music bed. Each index is also the index into mTotalGlobal.Library, so the
        /// order in InitReloads must match the Library layout.
        /// </summary>
        CheckBox[] reloads;
        TextBox[] messagetexts;
        Label[] messagelabels;
        Button[] messagebuttons;
        Button[] deletebuttons;

        public Unit3FormControl()
        {
            // InitReloads must run before InitUIElements, because InitUIElements indexes the
            // arrays it fills.
            InitializeComponent();
            InitReloads();
            InitUIElements();

            // Both track bars share the same Scroll and KeyPress handlers, so code in those
            // handlers must tell the bars apart through the sender.
            AudioVolumeTrackBar.Scroll += new EventHandler(TrackBar_Scroll);
            AudioVolumeTrackBar.KeyPress += new KeyPressEventHandler(TrackBar_KeyPress);

            BedFadeLevel.Scroll += new EventHandler(TrackBar_Scroll);
            BedFadeLevel.KeyPress += new KeyPressEventHandler(TrackBar_KeyPress);
        }

        /// <summary>
        /// Pairs each editable control with its caption label and a value key. Lock later walks
        /// these pairings through UIElementToName. AnswerModeCombo and the set and delete buttons
        /// are not paired here, so ValueChanged and Lock treat them on their own.
        /// </summary>
        private void InitUIElements()
        {
            CreateElement(UnitTelephoneNoText, UnitTelephoneNoLabel, "TelephoneNo");
            CreateElement(Password2Text, Password2Label, "Password");
            CreateElement(TimeZone2Combo, TimeZone2Label, "TimeZone");
            CreateElement(AnswerOnRingUpDown, AnswerOnRingLabel, "AnswerOnRing");
            CreateElement(SampleRateCombo, SampleRateLabel, "SampleRate");
            // The checkboxes carry their own text, so each one serves as its own label.
            CreateElement(SuperG3FaxCheck, SuperG3FaxCheck, "SuperG3Fax");
            CreateElement(NumberOfMessagesCombo, NumberOfMessagesLabel, "NumberOfMessages");
            CreateElement(LocalVolumeEnable2Check, LocalVolumeEnable2Check, "LocalVolumeEnabled");
            CreateElement(AudioVolumeTrackBar, AudioVolumeLabel, "ChannelAAudioVolume");
            CreateElement(MessageIntervalUpDown, MessageIntervalLabel, "Interval");
            CreateElement(BedFadeLevel, fadelabel, "FadeTimeOUT");

            // Runs over all 17 slots, the music bed included. Each key is the control's Name, for
            // example "Message1Text" or "MusicBedText".
            for (int x = 0; x < 17; x++)
            {
                CreateElement(messagetexts[x], messagelabels[x], messagetexts[x].Name);
            }

            // Reload checkbox keys are likewise control names, for example "ForceReloadCheck1" or
            // "ForceReloadBed".
            foreach (CheckBox reload in reloads)
            {
                CreateElement(reload, reload, reload.Name);
            }
        }

        /// <summary>
        /// Builds the index-aligned arrays. Entry 16 in each array is the music bed control, not
        /// message 17.
        /// </summary>
        private void InitReloads()
        {
            reloads = new CheckBox[]{ ForceReloadCheck1,
                                      ForceReloadCheck2,
                                      ForceReloadCheck3,
                                      ForceReloadCheck4,
                                      ForceReloadCheck5,
                                      ForceReloadCheck6,
                                      ForceReloadCheck7,
                                      ForceReloadCheck8,
                                      ForceReloadCheck9,
                                      ForceReloadCheck10,
                                      ForceReloadCheck11,
                                      ForceReloadCheck12,
                                      ForceReloadCheck13,
                                      ForceReloadCheck14,
                                      ForceReloadCheck15,
                                      ForceReloadCheck16,
                                      ForceReloadBed};
            messagetexts = new TextBox[]{ Message1Text,   
		                                  Message2Text,   
		                                  Message3Text,   
		                                  Message4Text,   
		                                  Message5Text,   
		                                  Message6Text,   
		                                  Message7Text,   
		                                  Message8Text,   
		                                  Message9Text,   
		                                  Message10Text,  
		                                  Message11Text,  
		                                  Message12Text,  
		                                  Message13Text,  
		                                  Message14Text,  
		                                  Message15Text,  
		                                  Message16Text,
                                          MusicBedText};
            messagelabels = new Label[]{ Message1Label,   
		                                Message2Label,   
		                                Message3Label,   
		                                Message4Label,   
		                                Message5Label,   
		                                Message6Label,   
		                                Message7Label,   
		                                Message8Label,   
		                                Message9Label,   
		                                Message10Label,  
		                                Message11Label,  
		                                Message12Label,  
		                                Message13Label,  
		                                Message14Label,  
		                                Message15Label,  
		                                Message16Label,
                                        MusicBedLabel};
            messagebuttons = new Button[]{ SetMessage1,     
		                                  SetMessage2,     
		                                  SetMessage3,     
		                                  SetMessage4,     
		                                  SetMessage5,     
		                                  SetMessage6,     
		                                  SetMessage7,     
		                                  SetMessage8,     
		                                  SetMessage9,     
		                                  SetMessage10,    
		                                  SetMessage11,    
		                                  SetMessage12,    
		                                  SetMessage13,    
		                                  SetMessage14,    
		                                  SetMessage15,    
		                                  SetMessage16,
                                          setbedmessage};

            deletebuttons = new Button[] { DeleteMessage1,
                                           DeleteMessage2,
                                           DeleteMessage3,
                                           DeleteMessage4,
                                           DeleteMessage5,
                                           DeleteMessage6,
                                           DeleteMessage7,
                                           DeleteMessage8,
                                           DeleteMessage9,
                                           DeleteMessage10,
                                           DeleteMessage11,
                                           DeleteMessage12,
                                           DeleteMessage13,
                                           DeleteMessage14,
                                           DeleteMessage15,
                                           DeleteMessage16,
                                           deletebedmessage};
        }

        /// <summary>
        /// Shared change handler wired to almost every input in the designer. Outside a reset, each
        /// handled branch reads the stored value, passes it to OnDataChanged, and only then writes
        /// the new value. The event therefore carries the value as it was before the edit.
        /// </summary>
        public void ValueChanged(object sender, EventArgs e)
        {
            // Index 1 is "Fax Share". Super G3 Fax is offered only in that mode and is unchecked
            // otherwise. This runs even while Resetting, so a loaded answer mode also sets the
            // checkbox state.
            if (AnswerModeCombo.SelectedIndex == 1)
            {
                SuperG3FaxCheck.Visible = true;
            }
            else
            {
                SuperG3FaxCheck.Visible = false;
                SuperG3FaxCheck.Checked = false;
            }

            if (!Resetting)
            {
                // A checked Local Volume Enabled box disables the audio volume slider. Lock
                // applies the same rule again after it changes enabled states.
                if (sender == LocalVolumeEnable2Check)
                {
                    if (LocalVolumeEnable2Check.Checked)
                    {
                        AudioVolumeTrackBar.Enabled = false;
                    }
                    else
                    {
                        AudioVolumeTrackBar.Enabled = true;
                    }
                }
            }

            if (!Resetting)
            {
                if (sender is NumericUpDown)
                {
                    if (sender == AnswerOnRingUpDown)
                    {
                        var v = m_global.Values["AnswerOnRing"];
                        OnDataChanged(new DataChangedEventArgs("AnswerOnRing", v.Value));
                        // Stored as a decimal taken straight from the up-down, which limits it to
                        // 2 through 15 rings.
                        v.Value = AnswerOnRingUpDown.Value;
                    }

                    if (sender == MessageIntervalUpDown)
                    {
                        var v = m_global.Values["Interval"];
                        OnDataChanged(new DataChangedEventArgs("Interval", v.Value));
                        v.Value = MessageIntervalUpDown.Value;
                    }
                }

                if (sender == AnswerModeCombo)
                {
                    AnswerModeLabel.ForeColor = System.Drawing.SystemColors.Highlight;
                    var v = m_global.Values["AnswerMode"];
                    OnDataChanged(new DataChangedEventArgs("AnswerMode", v.Value));
                    // Stored as 1 or 2, while the combo index is 0 or 1. Reset undoes this by
                    // subtracting 1.
                    v.Value = AnswerModeCombo.SelectedIndex + 1;
                }
                else
                {
                    // Every sender other than the answer mode combo also goes through the base
                    // handler before the type-specific steps below.
                    base.ValueChangedInternal(sender, e);
                    if (sender is CheckBox)
                    {
                        CheckBox c = (CheckBox)sender;
                        // Finds the reload checkbox's slot. Its index picks the Library entry, so
                        // ForceReloadBed, at index 16, sets the music bed's flag. The early return
                        // skips the combo checks below.
                        if ((new List<CheckBox>(reloads)).Contains(c))
                        {
                            int i = (new List<CheckBox>(reloads)).IndexOf(c);
                            mTotalGlobal.Library[i].ForceReload = c.Checked;
                            Console.WriteLine("Changed reload " + i.ToString());
                            OnDataChanged(new DataChangedEventArgs("ForceReload " + i.ToString(), c.Checked));
                            return;
                        }
                    }

                    if (sender is TextBox)
                    {
                        // The password box is not in messagetexts. Its change only raises the
                        // Password flag, and the IndexOf below returns -1, which ends the handler.
                        if (sender == Password2Text)
                        {
                            mTotalGlobal.Flags.Password = true;
                        }
                        TextBox c = (TextBox)sender;
                        int i = (new List<TextBox>(messagetexts)).IndexOf(c);
                        if (i < 0) return;
                        Console.WriteLine("Changed Message Text " + i.ToString());
                        OnDataChanged(new DataChangedEventArgs("MessageText " + i.ToString(), c.Text));
                        // Empty text and the "NO-FILE" placeholder leave FilePath as it is. The
                        // delete handler clears FilePath itself after setting the placeholder.
                        if (c.Text.Length > 0 && !c.Text.Equals("NO-FILE"))
                        {
                            mTotalGlobal.Library[i].FilePath = c.Text;
                            return;
                        }
                    }

                    if (sender == SampleRateCombo)
                    {
                        var v = m_global.Values["SampleRate"];
                        OnDataChanged(new DataChangedEventArgs("SampleRate", v.Value));
                        // The firmware string is parsed with the invariant culture, so "7.01"
                        // compares as 7.01 in any locale. From 7.01 up, Reset fills the combo with
                        // only two rates, so index 0 maps to 69 and index 1 to 92. Older firmware
                        // maps 0, 1 and 2 to 34, 69 and 92.
                        if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.01M)
                        {
                            switch (SampleRateCombo.SelectedIndex)
                            {
                                case 0:
                                    v.Value = 69;
                                    break;
                                case 1:
                                    v.Value = 92;
                                    break;
                            }
                        }
                        else
                        {
                            switch (SampleRateCombo.SelectedIndex)
                            {
                                case 0:
                                    v.Value = 34;
                                    break;
                                case 1:
                                    v.Value = 69;
                                    break;
                                case 2:
                                    v.Value = 92;
                                    break;
                            }
                        }
                        Console.WriteLine("Sample Rate = " + v.Value);
                    }
                    else if (sender == TimeZone2Combo)
                    {
                        var v = m_global.Values["TimeZone"];
                        OnDataChanged(new DataChangedEventArgs("TimeZone", v.Value));
                        // Stores the character code of the zone letter. For example, index 1
                        // stores Convert.ToInt16('C'), which is 67, and Reset turns it back with
                        // Convert.ToChar.
                        switch (TimeZone2Combo.SelectedIndex)
                        {
                            case 0:
                                v.Value = Convert.ToInt16('E');
                                break;
                            case 1:
                                v.Value = Convert.ToInt16('C');
                                break;
                            case 2:
                                v.Value = Convert.ToInt16('M');
                                break;
                            case 3:
                                v.Value = Convert.ToInt16('P');
                                break;
                        }
                        Console.WriteLine("TimeZone = " + v.Value);
                    }
                    else if (sender == NumberOfMessagesCombo)
                    {
                        // The combo's text is the count itself, for example "8", which shows rows
                        // 1 to 8.
                        ShowMessages(Convert.ToInt16(NumberOfMessagesCombo.Text));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the first number message rows and hides the rest up to row 16. With number 4,
        /// indices 0 to 3 are shown and 4 to 15 hidden. The music bed row at index 16 never depends
        /// on the count, only on whether local_sn starts with "5".
        /// </summary>
        private void ShowMessages(int number)
        {
            if (local_sn.StartsWith("5"))
            {
                BedFadeLevel.Visible = true;
                fadelabel.Visible = true;
                MusicBedLabel.Visible = true;
                MusicBedText.Visible = true;
                ForceReloadBed.Visible = true;
                setbedmessage.Visible = true;
                deletebedmessage.Visible = true;
            }
            else
            {
                BedFadeLevel.Visible = false;
                fadelabel.Visible = false;
                MusicBedLabel.Visible = false;
                MusicBedText.Visible = false;
                ForceReloadBed.Visible = false;
                setbedmessage.Visible = false;
                deletebedmessage.Visible = false;
            }
            
            for (int i = 0; i < number; i++)
            {
                
                reloads[i].Visible = true;
                messagetexts[i].Visible = true;
                messagelabels[i].Visible = true;
                messagebuttons[i].Visible = true;
                deletebuttons[i].Visible = true;
            }
            for (int j = number; j < 16; j++)
            {
                reloads[j].Visible = false;
                messagetexts[j].Visible = false;
                messagelabels[j].Visible = false;
                messagebuttons[j].Visible = false;
                deletebuttons[j].Visible = false;
            }
        }

        /// <summary>
        /// Raised for the length of Reset so that the change events fired by filling the controls
        /// do not write back into the global or raise OnDataChanged.
        /// </summary>
        private bool Resetting = false;

        /// <summary>
        /// Loads a unit's global into the control. The global is kept for later handlers, and
        /// Resetting stays raised until the last step.
        /// </summary>
        public void Reset(TALVONIAStudioGlobal global)
        {
            mTotalGlobal = global;
            Resetting = true;
            // Clears the Password flag, which only a later edit of the password box raises again.
            global.Flags.Password = false;

            // The designer's sample rate items are replaced here with a list that depends on the
            // firmware.
            SampleRateCombo.Items.Clear();


            try
            {
                // Parses the firmware only to test it. A value that cannot be converted is
                // replaced by "7.00", so the comparison below never fails and falls back to the
                // three-rate list.
                if (Convert.ToDecimal(global.Unit.Firmware, CultureInfo.InvariantCulture) >= 1) Console.WriteLine("Serial looks Ok!");
            }
            catch (Exception)
            {
                global.Unit.Firmware = "7.00";
            }


            if (Convert.ToDecimal(global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.01M)
            {
                SampleRateCombo.Items.Add("69 Kbps");
                SampleRateCombo.Items.Add("92 Kbps");

                // With the two-item list, a stored 34 has no item of its own and shows as 69 Kbps
                // at index 0. Any other stored value leaves the combo with no selection.
                switch (global.Unit.SampleRate)
                {
                    case 34:
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 69:
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 92:
                        SampleRateCombo.SelectedIndex = 1;
                        break;
                }
            }
            else
            {
                SampleRateCombo.Items.Add("34 Kbps");
                SampleRateCombo.Items.Add("69 Kbps");
                SampleRateCombo.Items.Add("92 Kbps");

                switch (global.Unit.SampleRate)
                {
                    case 34:
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 69:
                        SampleRateCombo.SelectedIndex = 1;
                        break;
                    case 92:
                        SampleRateCombo.SelectedIndex = 2;
                        break;
                }
            }



            try
            {
                // The stored zone is a character code. 'C', 'M' and 'P' select indices 1 to 3,
                // while any other code, or one that cannot be converted, selects Eastern at index
                // 0.
                switch (Convert.ToChar(global.Unit.TimeZone))
                {
                    case ('C'):
                        TimeZone2Combo.SelectedIndex = 1;
                        break;
                    case ('M'):
                        TimeZone2Combo.SelectedIndex = 2;
                        break;
                    case ('P'):
                        TimeZone2Combo.SelectedIndex = 3;
                        break;
                    default:
                        TimeZone2Combo.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception)
            {
                TimeZone2Combo.SelectedIndex = 0;
            }

            // Covers all 17 slots, the music bed included. A slot with no path shows "NO-FILE",
            // and its reload checkbox keeps whatever state it already had.
            for (int i = 0; i < 17; i++)
            {
                reloads[i].ForeColor = SystemColors.ControlText;
                messagelabels[i].ForeColor = SystemColors.ControlText;
                if (global.Library[i].FilePath != null && global.Library[i].FilePath != "")
                {
                    messagetexts[i].Text = global.Library[i].FilePath;
                    reloads[i].Checked = global.Library[i].ForceReload;
                }
                else messagetexts[i].Text = "NO-FILE";
            }

            // Stored answer modes 1 and 2 map to combo indices 0 and 1. Anything else falls back
            // to Normal.
            if (global.Unit.AnswerMode >= 1 && global.Unit.AnswerMode <= 2) AnswerModeCombo.SelectedIndex = global.Unit.AnswerMode - 1;
            else AnswerModeCombo.SelectedIndex = 0;
            AnswerModeLabel.ForeColor = SystemColors.ControlText;

            NumberOfMessagesCombo.Items.Clear();

            // Serial numbers starting with "5" get no "1" entry. ValuesReset then falls back to
            // the first listed entry when the stored count is not in the list.
            if (global.Unit.SerialNo.StartsWith("5"))
            {
                // RMx Super/ER
                NumberOfMessagesCombo.Items.Add("2");
                NumberOfMessagesCombo.Items.Add("4");
                NumberOfMessagesCombo.Items.Add("8");
                NumberOfMessagesCombo.Items.Add("16");
            }
            else
            {
                // RMx LE/Standard
                NumberOfMessagesCombo.Items.Add("1");
	            NumberOfMessagesCombo.Items.Add("2");
	            NumberOfMessagesCombo.Items.Add("4");
	            NumberOfMessagesCombo.Items.Add("8");
	            NumberOfMessagesCombo.Items.Add("16");
            }

            // Must follow the refill of NumberOfMessagesCombo, because ValuesReset selects an item
            // from that list.
            ValuesReset(global.Unit);
            // Runs after ValuesReset so the captions show the values just loaded into the track
            // bars.
            InitializeTrackbarLabels();
            local_sn = global.Unit.SerialNo;

            // local_sn is assigned on the line before, because ShowMessages reads it.
            ShowMessages(Convert.ToInt16(NumberOfMessagesCombo.Text));

            // Library edits made before this Reset no longer count as pending. The set and delete
            // handlers raise the bit again.
            mTotalGlobal.DirtyBits.Library = false;
            Resetting = false;
        }

        /// <summary>
        /// Writes the read-only unit facts into their labels, then hands the holder to the base,
        /// then selects the message count as the string form of the stored number.
        /// </summary>
        public override void ValuesReset(TALVONIAStudioGlobal.ValuesHolder global)
        {
            FirmwareVersion2Label.Text = "Firmware Version: " + global.Values["Firmware"].Value;
            SerialNo2Label.Text = "Serial No: " + global.Values["SerialNo"].Value;
            UnitType2Label.Text = "Unit Type: " + global.Values["UnitType"].Value;
            // The memory value is shown as a count of minutes, for example "Unit Memory: 60
            // Minutes".
            UnitMemory2Label.Text = "Unit Memory: " + Convert.ToString(global.Values["Memory"].Value) + " Minutes";
            base.ValuesReset(global);
            NumberOfMessagesCombo.SelectedItem = global.Values["NumberOfMessages"].Value.ToString();
            // A count the list does not hold (0 in a record made by dialing the unit) shows the first entry.
            if (NumberOfMessagesCombo.SelectedIndex < 0) NumberOfMessagesCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Shared Click handler for all 17 set buttons. The sender's index in messagebuttons picks
        /// the text box and the Library entry. If the dialog is cancelled, nothing changes.
        /// </summary>
        private void setbedmessage_Click(object sender, EventArgs e)
        {
            FileInfo info;

            Button c = sender as Button;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "MPEG 3 Audio (*.mp3)|*.mp3|WAV Audio (*.wav)|*.wav";
            ofd.FileName = null;
            DialogResult result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
                int i = (new List<Button>(messagebuttons)).IndexOf(c);

                if (i > -1)
                {
                    TextBox t = messagetexts[i];
                    // Setting the text fires TextChanged. Outside a reset, ValueChanged then
                    // stores the chosen path in Library[i].FilePath.
                    t.Text = ofd.FileName;
                    info = new FileInfo(ofd.FileName);
                    FileInfo fileInfo = new FileInfo(info.FullName);
                    mTotalGlobal.Library[i].FileSize = fileInfo.Length;
                    // The Library entry keeps the file's size in bytes and a short name produced
                    // by FilenameHelp from the full path.
                    mTotalGlobal.Library[i].FileName = (new FilenameHelp(mTotalGlobal.Library, null)).GetShortFileName(info.FullName);
                    mTotalGlobal.DirtyBits.Library = true;
                }
            }
        }

        /// <summary>
        /// Enables controls by level. LockNone and LockSearch enable everything, and
        /// LockSearchAndPhone does the same except for the telephone box. LockAll disables
        /// everything. LockLevel1 leaves only the telephone and password boxes enabled.
        /// </summary>
        public void Lock(LockValues lockval)
        {
            bool mode = false;
            if (mTotalGlobal != null)
            {
                // mode becomes true only when mCurrentSerialNo equals the loaded unit's serial
                // number. The early return below needs that match as well as an unchanged level.
                if (mCurrentSerialNo.Equals(mTotalGlobal.Unit.SerialNo))
                {
                    mode = true;
                    mCurrentSerialNo = mTotalGlobal.Unit.SerialNo;
                }
            }

            if (lockval == m_currentLock & mode) return;
            m_currentLock = lockval;

            // Walks the controls paired in InitUIElements. Labels and the unpaired controls are
            // handled after the loop.
            foreach (Control control in UIElementToName.Keys)
            {
                if (lockval == LockValues.LockNone | lockval == LockValues.LockSearch | lockval == LockValues.LockSearchAndPhone)
                {
                    if (lockval == LockValues.LockSearchAndPhone)
                    {
                        control.Enabled = control != UnitTelephoneNoText;
                    }
                    else control.Enabled = true;
                }
                else if (lockval == LockValues.LockAll)
                {
                    control.Enabled = false;
                }
                else if (lockval == LockValues.LockLevel1)
                {
                    if (control == UnitTelephoneNoText) UnitTelephoneNoText.Enabled = true;
                    else if (control == Password2Text) Password2Text.Enabled = true;
                    else control.Enabled = false;
                }
            }

            // The answer mode combo and the set and delete buttons are not in UIElementToName, so
            // they follow the lock level here.
            if (lockval == LockValues.LockNone | lockval == LockValues.LockSearch | lockval == LockValues.LockSearchAndPhone)
            {
                AnswerModeCombo.Enabled = true;
                foreach (Button button in messagebuttons)
                {
                    button.Enabled = true;
                }
                foreach (Button button2 in deletebuttons)
                {
                    button2.Enabled = true;
                }
            }
            else if (lockval == LockValues.LockAll)
            {
                AnswerModeCombo.Enabled = false;
                foreach (Button button in messagebuttons)
                {
                    button.Enabled = false;
                }
                foreach (Button button2 in deletebuttons)
                {
                    button2.Enabled = false;
                }
            }
            else if (lockval == LockValues.LockLevel1)
            {
                AnswerModeCombo.Enabled = false;
                foreach (Button button in messagebuttons)
                {
                    button.Enabled = false;
                }
                foreach (Button button2 in deletebuttons)
                {
                    button2.Enabled = false;
                }
            }

            // The loop above may have enabled the volume slider, so the Local Volume Enabled rule
            // is applied again. Every locked level keeps the slider disabled.
            if (lockval == LockValues.LockNone | lockval == LockValues.LockSearch | lockval == LockValues.LockSearchAndPhone)
            {
                if (LocalVolumeEnable2Check.Checked)
                {
                    AudioVolumeTrackBar.Enabled = false;
                }
                else
                {
                    AudioVolumeTrackBar.Enabled = true;
                }
            }
            else { AudioVolumeTrackBar.Enabled = false; }
        }

        /// <summary>
        /// Writes the current track bar values into their captions, for example "Fade Level: 7".
        /// </summary>
        private void InitializeTrackbarLabels()
        {
            int current = AudioVolumeTrackBar.Value;
            AudioVolumeLabel.Text = "Audio Volume: " + Convert.ToString(current);
            current = BedFadeLevel.Value;
            fadelabel.Text = "Fade Level: " + Convert.ToString(current);
        }

        private void serial_customer_search_Click(object sender, EventArgs e)
        {
            search_mode = 4;
        }

        /// <summary>
        /// Shared Click handler for all 17 delete buttons, and also for the control's own Click. A
        /// sender that is not in deletebuttons gives index -1, and nothing happens.
        /// </summary>
        private void deletebedmessage_Click(object sender, EventArgs e)
        {
            Button c = sender as Button;
            int i = (new List<Button>(deletebuttons)).IndexOf(c);
            if (i > -1)
            {
                TextBox t = messagetexts[i];
                // The placeholder text stops ValueChanged from storing a path, so the path and the
                // other Library fields are set explicitly on the next lines.
                t.Text = "NO-FILE";
                mTotalGlobal.Library[i].FileSize = 0L;
                mTotalGlobal.Library[i].FileName = "Delete.Me";
                mTotalGlobal.Library[i].FilePath = "";
                mTotalGlobal.DirtyBits.Library = true;
            }
        }

        private void phone_customer_search_Click(object sender, EventArgs e)
        {
            search_mode = 6;
        }

        private void sncopy_Click(object sender, EventArgs e)
        {
            // Copies the loaded unit's serial number, the value that ValuesReset shows in the
            // serial label.
            Clipboard.SetText(mTotalGlobal.Unit.SerialNo);
        }

    }
}
