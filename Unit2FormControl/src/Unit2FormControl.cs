/*
 * Edits one unit's settings in a user control, moving values between its controls and the global
 * settings object passed to Reset. Reset loads the unit values and two message-library entries
 * into the controls: index 0 holds the day message and index 1 the night message. While Reset
 * runs, the Resetting flag stops change handling. After that, every control event goes through
 * ValueChanged, which highlights the control's label, calls OnDataChanged (mostly with the value
 * before the change) and writes the new value back. Lock enables or disables controls by lock
 * level, and a background thread can blink a note indicator whose clicks are raised again as
 * NoteIndiClick.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using BrinoFen;
using System.Threading;

namespace Unit2FormControl
{
    public partial class Unit2FormControl : BrinoFen.TALVONIAControlBase
    {
        /// <summary>
        /// The whole settings object from the last Reset, and null until then; Library, Unit,
        /// Flags, DirtyBits and Customer are all read through it, so user edits before the first
        /// Reset reach a null reference.
        /// </summary>
        private BrinoFen.TALVONIAStudioGlobal mTotalGlobal = null;
        /// <summary>
        /// Levels passed to Lock. The second set of names are aliases that share values with the
        /// first, so either name lands in the same branch of Lock; for example AllLocked equals
        /// LockSearch and so enables everything.
        /// </summary>
        public enum LockValues
        {
            LockNone = 0,
            LockAll,
            LockLevel1,
            LockSearch,
            LockSearchAndPhone,
            // MainForm.MainLock's names: transfer, group editor, load/connect-back, browse, connected.
            AllDisabled = LockAll, AllLocked = LockSearch, AllEnabled = LockNone, AllShow = LockLevel1, AllGreyEnabled = LockSearchAndPhone
        }
        /// <summary>
        /// The level Lock applied last; together with the serial check it lets Lock skip a repeated
        /// call.
        /// </summary>
        private LockValues m_currentLock = LockValues.LockNone;

        /// <summary>
        /// The answer mode before the latest combo change: 1 Normal, 2 Fax Share, 3 Night Mode
        /// (combo index plus one). Reset seeds it and AnswerModeCombo_SelectedIndexChanged compares
        /// against it.
        /// </summary>
        private int oldanswermode = 0;

        /// <summary>
        /// Set to 4 by serial_customer_search_Click and to 5 by phone_customer_search_Click.
        /// </summary>
        public int search_mode = 0;
        /// <summary>
        /// True while Reset fills the controls, so ValueChanged and the answer-mode handler skip
        /// their writes and regroup messages when values are set by code.
        /// </summary>
        private bool Resetting = false;

        /// <summary>
        /// Guards dateTimePicker_ValueChanged against rounding again when it writes the rounded
        /// value back into the picker.
        /// </summary>
        private bool mBusy = false;
        #region Designer Junk
        public Unit2FormControl()
            : base()
        {
            // InitializeComponent must run first, because InitUIElements and the event hookups
            // below use the controls it creates.
            InitializeComponent();
            InitUIElements();
            // Scroll and KeyPress from both volume trackbars go to shared handlers; the designer
            // code already attaches ValueChanged to their ValueChanged events.
            AudioVolumeTrackBar.Scroll += new EventHandler(TrackBar_Scroll);
            AudioVolumeTrackBar.KeyPress += new KeyPressEventHandler(TrackBar_KeyPress);
            NightAudioVolumeTrackBar.Scroll += new EventHandler(TrackBar_Scroll);
            NightAudioVolumeTrackBar.KeyPress += new KeyPressEventHandler(TrackBar_KeyPress);
            
        }

        /// <summary>
        /// Rewrites both volume captions from the trackbars' current values; a value of 7 gives
        /// "Audio Volume : 7". Reset calls it after ValuesReset, so the captions show the loaded
        /// unit and not the designer's "0".
        /// </summary>
        private void InitializeTrackbarLabels()
        {
            int value = AudioVolumeTrackBar.Value;
            AudioVolumeLabel.Text = "Audio Volume : " + value.ToString();
            value = NightAudioVolumeTrackBar.Value;
            NightAudioVolumeLabel.Text = "Night Audio Volume : " + value.ToString();
        }


        /// <summary>
        /// Pairs each control with its caption label and the unit value name it edits. ValueChanged
        /// later finds a control's name through UIElementToName and highlights UIData[name].Label,
        /// and Lock walks UIElementToName.Keys. The message fields and the answer mode, sample rate
        /// and time zone combos are not listed here; ValueChanged and Lock handle them by name.
        /// </summary>
        private void InitUIElements()
        {
            //Left Column
            CreateElement(UnitTelephoneNoText, UnitTelephoneNoLabel, "TelephoneNo");
            CreateElement(Password2Text, Password2Label, "Password");

            CreateElement(AnswerOnRingUpDown, AnswerOnRingLabel, "AnswerOnRing");
            // The checkbox is passed as its own label because its caption is the checkbox text.
            CreateElement(SuperG3FaxCheck, SuperG3FaxCheck, "SuperG3Fax");

            CreateElement(LocalVolumeEnable2Check, LocalVolumeEnable2Check, "LocalVolumeEnabled");
            CreateElement(AudioVolumeTrackBar, AudioVolumeLabel, "ChannelAAudioVolume");


            CreateElement(NightAnswerCallCountText, NightAnswerCallCountLabel, "NightAnswerCallCount");
            CreateElement(NightAnswerModeCombo, NightAnswerModeLabel, "NightAnswerMode");
            CreateElement(NightAnswerOnRingUpDown, NightAnswerOnRingLabel, "NightAnswerOnRing");
            CreateElement(NightAudioVolumeTrackBar, NightAudioVolumeLabel, "NightAudioVolume");


            //Right Column
            CreateElement(NightAnswerScheduleSundayOffPicker, NightAnswerScheduleSundayLabel, "NightAnswerScheduleSundayOff");
            // Each day's off and on pickers share one day label, so changing either one highlights
            // that day's caption.
            CreateElement(NightAnswerScheduleSundayOnPicker, NightAnswerScheduleSundayLabel, "NightAnswerScheduleSundayOn");

            CreateElement(NightAnswerScheduleMondayOffPicker, NightAnswerScheduleMondayLabel, "NightAnswerScheduleMondayOff");
            CreateElement(NightAnswerScheduleMondayOnPicker, NightAnswerScheduleMondayLabel, "NightAnswerScheduleMondayOn");

            CreateElement(NightAnswerScheduleTuesdayOffPicker, NightAnswerScheduleTuesdayLabel, "NightAnswerScheduleTuesdayOff");
            CreateElement(NightAnswerScheduleTuesdayOnPicker, NightAnswerScheduleTuesdayLabel, "NightAnswerScheduleTuesdayOn");

            CreateElement(NightAnswerScheduleWednesdayOffPicker, NightAnswerScheduleWednesdayLabel, "NightAnswerScheduleWednesdayOff");
            CreateElement(NightAnswerScheduleWednesdayOnPicker, NightAnswerScheduleWednesdayLabel, "NightAnswerScheduleWednesdayOn");

            CreateElement(NightAnswerScheduleThursdayOffPicker, NightAnswerScheduleThursdayLabel, "NightAnswerScheduleThursdayOff");
            CreateElement(NightAnswerScheduleThursdayOnPicker, NightAnswerScheduleThursdayLabel, "NightAnswerScheduleThursdayOn");

            CreateElement(NightAnswerScheduleFridayOffPicker, NightAnswerScheduleFridayLabel, "NightAnswerScheduleFridayOff");
            CreateElement(NightAnswerScheduleFridayOnPicker, NightAnswerScheduleFridayLabel, "NightAnswerScheduleFridayOn");

            CreateElement(NightAnswerScheduleSaturdayOffPicker, NightAnswerScheduleSaturdayLabel, "NightAnswerScheduleSaturdayOff");
            CreateElement(NightAnswerScheduleSaturdayOnPicker, NightAnswerScheduleSaturdayLabel, "NightAnswerScheduleSaturdayOn");
        }
        #endregion

        /// <summary>
        /// Hands back the global library array itself. Arrays are references, so changes the caller
        /// makes show up in mTotalGlobal.Library. A prior Reset is required.
        /// </summary>
        public void GetLocalLib(ref BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioLibrary[] upper)
        {
            upper = mTotalGlobal.Library;
        }

        /// <summary>
        /// Applies a lock level in three passes: first the controls in UIElementToName, then the
        /// message, combo and button controls named one by one, then the audio volume trackbar,
        /// which also depends on the Local Volume checkbox.
        /// </summary>
        public void Lock(LockValues lockval)
        {
         
            bool searchnewserial = false;
            // searchnewserial becomes true only when the stored serial already equals the unit's
            // serial; the assignment inside keeps the same value.
            if ((mTotalGlobal != null) && (mCurrentSerialNo.Equals(mTotalGlobal.Unit.SerialNo)))
            {
                searchnewserial = true;
                mCurrentSerialNo = mTotalGlobal.Unit.SerialNo;
            }

            // Exits early only when both the level and the unit serial are unchanged; a different
            // unit re-applies even the same level.
            if (lockval == m_currentLock && searchnewserial==true) 
                return;
            m_currentLock = lockval; //remember it for subsequent calls

            foreach (Control j in UIElementToName.Keys)
            {
                // LockNone, LockSearch and LockSearchAndPhone enable everything, except that
                // LockSearchAndPhone keeps the telephone field disabled.
                if ((lockval == LockValues.LockNone || lockval == LockValues.LockSearch || lockval == LockValues.LockSearchAndPhone))
                {
                    if (lockval ==LockValues.LockSearchAndPhone)
                    {
                        if (j == UnitTelephoneNoText)
                            j.Enabled = false;
                        else
                            j.Enabled = true;
                    }
                    else
                          j.Enabled = true;
                }
                else if (lockval == LockValues.LockAll)
                {
                    j.Enabled = false;
                }
                else if (lockval == LockValues.LockLevel1)
                {
                    // LockLevel1 leaves only the telephone number and password editable.
                    if (j == UnitTelephoneNoText)
                        UnitTelephoneNoText.Enabled = true;
                    else if (j == Password2Text)
                        Password2Text.Enabled = true;
                    else
                        j.Enabled = false;
                }
            }

            // These controls follow the same rule, except that LockLevel1 disables them just as
            // LockAll does.
            if (lockval == LockValues.LockNone || lockval == LockValues.LockSearch || lockval == LockValues.LockSearchAndPhone)
            {
                setnightmessage.Enabled = true;
                setdaymessage.Enabled = true;

                ResetCallCountButton.Enabled = true;
                ForceReloadMessage.Enabled = true;
                ForceReloadNightMessage.Enabled = true;
                TimeZone2Combo.Enabled = true;
                AnswerModeCombo.Enabled = true;
                SampleRateCombo.Enabled = true;
                DayMessageText.Enabled = true;
                NightMessageLengthCombo.Enabled = true;
                NightMessageText.Enabled = true;


            }
            else if (lockval == LockValues.LockAll || lockval == LockValues.LockLevel1)
            {
                setnightmessage.Enabled = false;
                setdaymessage.Enabled = false;

                ResetCallCountButton.Enabled = false;
                ForceReloadMessage.Enabled = false;
                ForceReloadNightMessage.Enabled = false;
                TimeZone2Combo.Enabled = false;
                AnswerModeCombo.Enabled = false;
                SampleRateCombo.Enabled = false;
                DayMessageText.Enabled = false;
                NightMessageLengthCombo.Enabled = false;
                NightMessageText.Enabled = false;
            }

            if (lockval == LockValues.LockNone || lockval == LockValues.LockSearch || lockval == LockValues.LockSearchAndPhone)
            {
                // A checked Local Volume box keeps the trackbar disabled. This is the same rule
                // ValueChanged applies when the checkbox changes, enforced again here because the
                // first pass may have enabled the trackbar.
                if (LocalVolumeEnable2Check.Checked == true)
                {
                    AudioVolumeTrackBar.Enabled = false;
                }
                else
                {
                    AudioVolumeTrackBar.Enabled = true;
                }

            }
            else
            {
                // Reached for LockAll and LockLevel1.
                AudioVolumeTrackBar.Enabled = false;
            }
        }

        /// <summary>
        /// Shared handler for every control's change event. In order it handles Fax Share
        /// visibility, then local volume, then the Resetting exit, then the controls handled by
        /// name (most of which return), then the generic path. Any exception is written to the
        /// console and swallowed.
        /// </summary>
        public void ValueChanged(object sender, EventArgs e)
        {
            // Runs even during Reset, so Super G3 visibility follows the loaded answer mode;
            // leaving Fax Share also unchecks the box.
            if (AnswerModeCombo.SelectedIndex == 1) // Fax Share Answer Mode
                SuperG3FaxCheck.Visible = true;
            else
            {
                SuperG3FaxCheck.Visible = false;
                SuperG3FaxCheck.Checked = false;
            }
                


            if (!Resetting)
            {
                if (sender == LocalVolumeEnable2Check)
                {
                    if (LocalVolumeEnable2Check.Checked == true)
                    {
                        AudioVolumeTrackBar.Enabled = false;
                    }
                    else
                    {
                        AudioVolumeTrackBar.Enabled = true;
                    }
                }
            }

            if (Resetting) return;

            
            Control ctr = sender as Control;
            try
            {
                TextBox txtbox = sender as TextBox;

                if (txtbox == Password2Text)
                {
                    // A password edit sets the global password flag, which Reset clears.
                    mTotalGlobal.Flags.Password = true;
                }

                NumericUpDown ctrX = sender as NumericUpDown;

                if (ctrX == AnswerOnRingUpDown)
                {
                    // For both ring counters the old value is reported first and then replaced
                    // with the control's decimal value. These blocks do not return, so the generic
                    // path below also runs.
                    BrinoFen.TALVONIAStudioGlobal.Variable value = m_global.Values["AnswerOnRing"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("AnswerOnRing", value.Value));

                    value.Value = AnswerOnRingUpDown.Value;
                }

                if (ctrX == NightAnswerOnRingUpDown)
                {
                    BrinoFen.TALVONIAStudioGlobal.Variable value = m_global.Values["NightAnswerOnRing"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("NightAnswerOnRing", value.Value));

                    value.Value = NightAnswerOnRingUpDown.Value;
                }

                // The force-reload checkboxes write straight into their library entry (0 day, 1
                // night), report under their own names and return before the generic path.
                if (ctr == ForceReloadMessage)
                {
                    ForceReloadMessage.ForeColor = SystemColors.Highlight;
                    mTotalGlobal.Library[0].ForceReload = ForceReloadMessage.Checked;
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("ForceReloadUnit2", ForceReloadMessage.Checked));
                    return;
                }
                if( ctr == ForceReloadNightMessage)
                {
                    ForceReloadNightMessage.ForeColor = SystemColors.Highlight;
                    mTotalGlobal.Library[1].ForceReload = ForceReloadNightMessage.Checked;
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("ForceReloadNightUnit2", ForceReloadNightMessage.Checked));
                    return;
                }
                if ((ctr == DayMessageText))
                {
                    DayMessageLabel.ForeColor = SystemColors.Highlight;
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("NightMessageLength", DayMessageText.Text));
                    // Only a real path is copied. Empty text or the "NO-FILE" placeholder that
                    // Reset shows falls through to the generic path below.
                    if (DayMessageText.Text.Length > 0 && !DayMessageText.Text.Equals("NO-FILE"))
                    {
                        mTotalGlobal.Library[0].FilePath = DayMessageText.Text;
                        return;
                    }
                }

                if ((ctr == NightMessageText))
                {
                    NightMessageLabel.ForeColor = SystemColors.Highlight;
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("NightMessageLength", NightMessageText.Text));
                    if (NightMessageText.Text.Length > 0 && !NightMessageText.Text.Equals("NO-FILE"))
                    {
                        mTotalGlobal.Library[1].FilePath = NightMessageText.Text;
                        return;
                    }
                }

                if ((ctr == NightMessageLengthCombo))
                {
                    NightMessageLengthLabel.ForeColor = SystemColors.Highlight;
                    BrinoFen.TALVONIAStudioGlobal.Variable value2 = m_global.Values["NightMessageLength"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("NightMessageLength", value2.Value));

                    // Maps index to seconds: 0→15, 1→30, 2→45, 3→60, the table Reset reverses. Any
                    // other index, such as -1, leaves the value unchanged.
                    switch (NightMessageLengthCombo.SelectedIndex)
                    {
                        case 0:
                            value2.Value = 15;
                            break;
                        case 1:
                            value2.Value = 30;
                            break;
                        case 2:
                            value2.Value = 45;
                            break;
                        case 3:
                            value2.Value = 60;
                            break;
                    }
                    return;
                }

                if ((ctr == AnswerModeCombo))
                {

                    AnswerModeLabel.ForeColor = SystemColors.Highlight;

                    BrinoFen.TALVONIAStudioGlobal.Variable value2 = m_global.Values["AnswerMode"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("AnswerMode", value2.Value));

                    // Combo index 0–2 becomes mode 1–3, and Night Mode (index 2) shows the night
                    // panel. The designer attaches AnswerModeCombo_SelectedIndexChanged before
                    // this handler, so the regroup check has already run.
                    value2.Value = AnswerModeCombo.SelectedIndex + 1;
                    if (AnswerModeCombo.SelectedIndex == 2)
                        panel700night.Visible = true;
                    else
                        panel700night.Visible = false;


                    return;
                }

                if (ctr == SampleRateCombo)
                {
                   
                    SampleRateLabel.ForeColor = SystemColors.Highlight;

                    BrinoFen.TALVONIAStudioGlobal.Variable value2 = m_global.Values["SampleRate"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("SampleRate", value2.Value));
                    // Firmware is parsed with the invariant culture, so "07.01" becomes 7.01. At
                    // or above that, Reset gives the combo two entries: index 0 stores 69 and
                    // index 1 stores 92. Below it there are three entries: 34, 69 and 92.
                    if(Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= (decimal)7.01)
                    {
                        switch (SampleRateCombo.SelectedIndex)
                        {
                            case 0:
                                value2.Value = 69;
                                break;
                            case 1:
                                value2.Value = 92;
                                break;
                        }
                    }
                    else
                    {
                        switch (SampleRateCombo.SelectedIndex)
                        {
                            case 0:
                                value2.Value = 34;
                                break;
                            case 1:
                                value2.Value = 69;
                                break;
                            case 2:
                                value2.Value = 92;
                                break;
                        }
                    }
                    return;
                }

                if ((ctr == TimeZone2Combo))
                {
                    TimeZone2Label.ForeColor = SystemColors.Highlight;

                    BrinoFen.TALVONIAStudioGlobal.Variable value2 = m_global.Values["TimeZone"];
                    OnDataChanged(new BrinoFen.TALVONIAControlBase.DataChangedEventArgs("TimeZone", value2.Value));

                    switch (TimeZone2Combo.SelectedIndex)
                    {
                        case 0:
                            // The time zone is stored as a character code: 'E' is 69, 'C' 67, 'M'
                            // 77 and 'P' 80. Reset converts it back with Convert.ToChar.
                            value2.Value = Convert.ToInt16('E'); //E
                            break;
                        case 1:
                            value2.Value = Convert.ToInt16('C'); //C
                            break;
                        case 2:
                            value2.Value = Convert.ToInt16('M'); //M
                            break;
                        case 3:
                            value2.Value = Convert.ToInt16('P'); //P
                            break;
                    }
                    return;
                }

                // Generic path: finds the control's value name, highlights that entry's label,
                // then passes the original sender on to ValueChangedInternal.
                string NightMessageToken = UIElementToName[ctr];
                UIElements NightMessageUI = (UIData[NightMessageToken] as UIElements);

                NightMessageUI.Label.ForeColor = SystemColors.Highlight;


                ValueChangedInternal(sender, e);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Loads a settings object into the control. Resetting stays true throughout, so each
        /// assignment made by code fires ValueChanged without writing back. mTotalGlobal and
        /// m_global are set first because the handlers and ValuesReset read them.
        /// </summary>
        public void Reset(BrinoFen.TALVONIAStudioGlobal global)
        {
            Resetting = true;
            mTotalGlobal = global;
            m_global = global.Unit;
            global.Flags.Password = false;
            // Seeds the previous mode so the first user change is compared against the stored
            // mode.
            oldanswermode = global.Unit.AnswerMode;

            ForceReloadMessage.ForeColor = SystemColors.ControlText;
            ForceReloadMessage.Checked = mTotalGlobal.Library[0].ForceReload;
            ForceReloadNightMessage.ForeColor = SystemColors.ControlText;
            ForceReloadNightMessage.Checked = mTotalGlobal.Library[1].ForceReload;

            NightMessageLabel.ForeColor = SystemColors.ControlText;
            NightMessageLengthLabel.ForeColor = SystemColors.ControlText;
            // Maps seconds to index. A stored length other than 15, 30, 45 or 60 leaves the
            // selection unchanged.
            switch (global.Unit.NightMessageLength)
            {
                case 15:
                    NightMessageLengthCombo.SelectedIndex = 0;
                    break;

                case 30:
                    NightMessageLengthCombo.SelectedIndex = 1;
                    break;

                case 45:
                    NightMessageLengthCombo.SelectedIndex = 2;
                    break;

                case 60:
                    NightMessageLengthCombo.SelectedIndex = 3;
                    break;
            }

            SampleRateLabel.ForeColor = SystemColors.ControlText;
            // The designer's items are replaced on every reset, because the list depends on
            // firmware.
            SampleRateCombo.Items.Clear();
            // A firmware string that does not start with "0" is overwritten in the global with
            // "07.01", so such units take the two-entry branch below. "06.50" is kept, parses to
            // 6.50 and gets three entries.
            if (!global.Unit.Firmware.StartsWith("0"))
            {
                global.Unit.Firmware = "07.01";

            }
            if (Convert.ToDecimal(global.Unit.Firmware, CultureInfo.InvariantCulture) >= (decimal)7.01)// >= 07.01
            {
                SampleRateCombo.Items.Add("69 Kbps");
                SampleRateCombo.Items.Add("92 Kbps");

                switch (global.Unit.SampleRate)
                {
                    // Newer firmware has no 34 entry, so both 34 and 69 select 69 Kbps.
                    case 34: //0x22
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 69://0x45
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 92://0x5c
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
                    case 34: //0x22
                        SampleRateCombo.SelectedIndex = 0;
                        break;
                    case 69://0x45
                        SampleRateCombo.SelectedIndex = 1;
                        break;
                    case 92://0x5c
                        SampleRateCombo.SelectedIndex = 2;
                        break;                   
                }
            }
            TimeZone2Label.ForeColor = SystemColors.ControlText;
            // Any code other than C, M or P, including E, selects Eastern at index 0.
            switch (Convert.ToChar(global.Unit.TimeZone))
            {
                case 'C':
                    TimeZone2Combo.SelectedIndex = 1;
                    break;
                case 'M':
                    TimeZone2Combo.SelectedIndex = 2;
                    break;
                case 'P':
                    TimeZone2Combo.SelectedIndex = 3;
                    break;
                default:
                    TimeZone2Combo.SelectedIndex = 0;
                    break;
            }

            DayMessageLabel.ForeColor = SystemColors.ControlText;
            // An empty path is shown as "NO-FILE", which ValueChanged recognises and does not copy
            // into the library.
            if (global.Library[0].FilePath != null && global.Library[0].FilePath != "")
                DayMessageText.Text = global.Library[0].FilePath;
            else
                DayMessageText.Text = "NO-FILE";
            NightMessageLabel.ForeColor = SystemColors.ControlText;
            if (global.Library[1].FilePath != null && global.Library[1].FilePath != "")
                NightMessageText.Text = global.Library[1].FilePath;
            else
                NightMessageText.Text = "NO-FILE";


            // Night Mode is offered only when night answering is enabled. A stored mode outside
            // the offered range selects Normal; for example, mode 3 on a unit without night
            // answering shows Normal. Because Resetting is true, that choice is not written back.
            AnswerModeCombo.Items.Clear();
            if (global.Unit.NightAnswerEnabled == true)
            {
                AnswerModeCombo.Items.Add("Normal");
            AnswerModeCombo.Items.Add("Fax Share");
                AnswerModeCombo.Items.Add("Night Mode");

                if (global.Unit.AnswerMode >= 1 && global.Unit.AnswerMode <= 3)
                    AnswerModeCombo.SelectedIndex = global.Unit.AnswerMode - 1;
                else
                    AnswerModeCombo.SelectedIndex = 0;
            }
            else
            {
                AnswerModeCombo.Items.Add("Normal");
                AnswerModeCombo.Items.Add("Fax Share");
                if (global.Unit.AnswerMode >= 1 && global.Unit.AnswerMode <= 2)
                    AnswerModeCombo.SelectedIndex = global.Unit.AnswerMode - 1;
                else
                    AnswerModeCombo.SelectedIndex = 0;
            }
            AnswerModeLabel.ForeColor = SystemColors.ControlText;

            // The night panel is visible only when night answering is enabled and Night Mode is
            // selected.
            if (global.Unit.NightAnswerEnabled == false)
                panel700night.Visible = false;
            else
            {
                if (AnswerModeCombo.SelectedIndex == 2)
                    panel700night.Visible = true;
                else
                    panel700night.Visible = false;
            }
            // Raising the stored value to 3 keeps it within the range NightAnswerOnRingUpDown
            // accepts (Minimum 3, Maximum 15).
            if (global.Unit.NightAnswerOnRing < 3)
                global.Unit.NightAnswerOnRing = 3;

            // The registered controls are filled through ValuesReset before the trackbar captions
            // are refreshed from them.
            ValuesReset(global.Unit);
            InitializeTrackbarLabels();
            // Cleared after loading; Set700Message sets it again when a new file is picked.
            mTotalGlobal.DirtyBits.Library = false;

            Resetting = false;
        }

        /// <summary>
        /// Writes the read-only info labels, then lets the base fill the registered controls. A
        /// Memory value of 120 shows "Unit Memory: 120 Minutes".
        /// </summary>
        public override void ValuesReset(BrinoFen.TALVONIAStudioGlobal.ValuesHolder global)
        {
            FirmwareVersion2Label.Text = "Firmware Version: " + global.Values["Firmware"].Value;
            SerialNo2Label.Text = "Serial No: " + global.Values["SerialNo"].Value;
            UnitType2Label.Text = "Unit Type: " + global.Values["UnitType"].Value;
            UnitMemory2Label.Text = "Unit Memory: " + Convert.ToString(global.Values["Memory"].Value) + " Minutes";

            base.ValuesReset(global);
        }

        /// <summary>
        /// Lets the user pick an mp3 or wav file for the day message (false → Library[0]) or the
        /// night message (true → Library[1]). It records the file size, a short name and the full
        /// path, then marks the library dirty. Cancelling the dialog changes nothing.
        /// </summary>
        private void Set700Message(bool night)
        {
            OpenFileDialog.Filter = "MPEG 3 Audio (*.mp3)|*.mp3|WAV Audio (*.wav)|*.wav";
            // Cleared so the dialog does not open with the previous selection.
            OpenFileDialog.FileName = null;
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (OpenFileDialog.FileName.Length != 0)
                {
                    FileInfo file = new FileInfo(OpenFileDialog.FileName);
                    FileInfo fi = new FileInfo(file.FullName);

                    if (night == false)
                    {
                        mTotalGlobal.Library[0].FileSize = fi.Length;
                        mTotalGlobal.Library[0].FileName = new BrinoFen.FilenameHelp(mTotalGlobal.Library, null).GetShortFileName(file.FullName);
                        // Setting the text raises TextChanged and so ValueChanged, which
                        // highlights the Message label and stores the same path again.
                        DayMessageText.Text = mTotalGlobal.Library[0].FilePath = file.FullName;
                        mTotalGlobal.DirtyBits.Library = true;
                    }
                    if (night == true)
                    {
                        mTotalGlobal.Library[1].FileSize = fi.Length;
                        mTotalGlobal.Library[1].FileName = new BrinoFen.FilenameHelp(mTotalGlobal.Library, null).GetShortFileName(file.FullName);
                        NightMessageText.Text = mTotalGlobal.Library[1].FilePath = file.FullName;
                        mTotalGlobal.DirtyBits.Library = true;
                    }
                }
            }
        }

        private void setdaymessage_Click(object sender, EventArgs e)
        {
            Set700Message(false);
        }

        private void setnightmessage_Click(object sender, EventArgs e)
        {
            Set700Message(true);
        }

        /// <summary>
        /// Snaps the schedule pickers to quarter hours. The up-down arrow moves minutes by one, so
        /// the first block turns a one-minute step off a quarter into a full quarter step: 10:00 up
        /// gives 10:01, then 10:15; 10:15 down gives 10:14, then 10:00. Other minutes round to the
        /// nearest quarter; 10:20 becomes 10:15 and 10:23 becomes 10:30.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            // When rounding changes the value, writing dtp.Value raises ValueChanged again. mBusy
            // makes that nested call skip rounding and go straight to ValueChanged. Seconds are
            // dropped.
            if (!mBusy)
            {
                mBusy = true;
                DateTime value = dtp.Value;
                int minutes = value.Minute;
                // Bump colon up or down.
                if (value.Minute == 1) minutes = 15;
                else if (value.Minute == 16) minutes = 30;
                else if (value.Minute == 31) minutes = 45;
                else if (value.Minute == 46) minutes = 0;
                else if (value.Minute == 59) minutes = 45;
                else if (value.Minute == 44) minutes = 30;
                else if (value.Minute == 29) minutes = 15;
                else if (value.Minute == 14) minutes = 0;

                // Round to the nearest quarter hour
                if (minutes>0 && minutes <=7) minutes = 0;
                else if (minutes > 7 && minutes <= 22) minutes = 15;
                else if (minutes > 22 && minutes <= 37) minutes = 30;
                else if (minutes > 37 && minutes <= 52) minutes = 45;
                else if (minutes > 52 && minutes <= 60) minutes = 0;
                dtp.Value = new DateTime(value.Year, value.Month, value.Day, value.Hour, minutes, 0);
                mBusy = false;
            }
            // Runs on both the outer and the nested pass.
            ValueChanged(sender, e);
        }

        private void NightMessageLengthCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void serial_customer_search_Click(object sender, EventArgs e)
        {
            search_mode = 4;
        }

        private void phone_customer_search_Click(object sender, EventArgs e)
        {
            search_mode = 5;
        }

        /// <summary>
        /// Detects changes into or out of Night Mode (3) when night answering is enabled.
        /// RegroupFlag is 1 when entering from mode 1 or 2, 2 when leaving to 1 or 2, and 0
        /// otherwise. If the customer has a group that is neither empty nor "NONE" (any case), it
        /// shows a note and sets constants.reset_group_name. It is skipped during Reset.
        /// </summary>
        private void AnswerModeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int RegroupFlag = 0;
            int newanswermode = AnswerModeCombo.SelectedIndex + 1;
            if (!Resetting)
            {
                if (mTotalGlobal.Unit.NightAnswerEnabled)
                {
                    if (newanswermode == 1 || newanswermode == 2)
                    {
                        if (oldanswermode == 3)
                        {
                            RegroupFlag = 2;
                        }
                    }
                    if (newanswermode == 3)
                    {
                        if (oldanswermode == 1 || oldanswermode == 2)
                        {
                            RegroupFlag = 1;
                        }
                    }

                    Console.WriteLine("RegroupFlag-->" + Convert.ToString(RegroupFlag));

                    if (mTotalGlobal.Customer.GroupName.Length > 0 && !mTotalGlobal.Customer.GroupName.ToUpper().Equals("NONE"))
                    {
                        if (RegroupFlag == 1)
                        {
                            string message = "This unit is now being changed into Night Answer Mode.\r\n";
                            message = message + "The Group Assignment ->" + mTotalGlobal.Customer.GroupName + "<- is being revoked\r\n";
                            message = message + "Please update the Group Assignment to include this unit in the proper Night Answer Group";
                            MessageBox.Show(message, "Note");
                        }
                        if (RegroupFlag == 2)
                        {
                            string message = "This unit is no longer configured for Night Answer Mode.\r\n";
                            message = message + "The Group Assignment ->" + mTotalGlobal.Customer.GroupName + "<- is being revoked\r\n";
                            message = message + "Please update the Group Assignment to include this unit in the proper Telrezo Group";
                            MessageBox.Show(message, "Note");
                        }
                        if(RegroupFlag>0)
                            constants.reset_group_name = true;
                    }
                }
                // Updated after every user change, even with night answering off, so the next
                // change is compared against the latest choice.
                oldanswermode = newanswermode;
            }
        }

        private void sncopy_Click(object sender, EventArgs e)
        {
            // Copies the loaded unit's serial number to the clipboard.
            Clipboard.SetText(mTotalGlobal.Unit.SerialNo);
        }

        /// <summary>
        /// Shows the indicator and starts blinking it on a background thread. If the indicator is
        /// already visible, a thread is already blinking and no second one starts. A background
        /// thread does not keep the process alive at exit.
        /// </summary>
        public void startNoteBlink()
        {
            if (!noteIndecator.Visible)
            {
                noteIndecator.Visible = true;
                Thread bltd = new Thread(noteBlink);
                bltd.IsBackground = true;
                bltd.Start();
            }
            
        }

        /// <summary>
        /// Setting this to false stops the blink loop. The thread sets it back to true after hiding
        /// the indicator, so the next startNoteBlink blinks again.
        /// </summary>
        public Boolean RunNoteIndicator = true;
        /// <summary>
        /// Runs on the worker thread and passes each UI change to the control's thread through
        /// Invoke. It toggles between red and the original colour every 350 ms, so one on-off cycle
        /// takes 700 ms.
        /// </summary>
        private void noteBlink()
        {
            Color org = noteIndecator.BackColor;
            try
            {
            while (RunNoteIndicator)
            {
                if (noteIndecator.BackColor != Color.Red)
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        noteIndecator.BackColor = Color.Red;
                    });
                }
                else
                {
                    base.Invoke((MethodInvoker)delegate
                    {
                        noteIndecator.BackColor = org;
                    });
                }
                Thread.Sleep(350);
            }
            base.Invoke((MethodInvoker)delegate
            {
                noteIndecator.BackColor = org;
                noteIndecator.Visible = false;
                RunNoteIndicator = true;
            });
            }
            catch (InvalidOperationException)
            {
                // The control was closed while blinking, so the thread just ends.
            }
        }

        /// <summary>
        /// Raised with this control as sender when the note indicator is clicked.
        /// </summary>
        public event EventHandler NoteIndiClick;
        private void noteIndecator_Click(object sender, EventArgs e)
        {
            if (NoteIndiClick != null)
            {
                NoteIndiClick(this, EventArgs.Empty);
            }
        }
    }
}
