/*
 * Edits one unit's settings on a Windows Forms panel: identity, network, connect-back schedule,
 * volumes, fades, proxy and play log. Reset binds the control to a TALVONIAStudioGlobal and fills
 * the widgets while the Resetting flag keeps the change handlers from writing back. After that,
 * user edits flow through ValueChanged and the other handlers, which update mTotalGlobal.Unit or
 * pass the event to ValueChangedInternal. Lock decides which widgets are editable from a
 * LockValues level, and Reset, Lock and firmChange then narrow that by firmware version, the NEVER
 * connect-back day and the network lock button.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BrinoFen;
using System.Linq;
using PlayLogViewer;

namespace Unit1FormControl
{
    public partial class Unit1FormControl : TALVONIAControlBase
    {
        #region Lockings Enum
        /// <summary>
        /// Editing levels passed to Lock; LockNone, LockSearch and LockSearchAndIP are the editable
        /// levels, LockAll disables every registered control, and LockLevel1 leaves only the unit
        /// IP and password editable.
        /// </summary>
        public enum LockValues
        {
            LockNone,
            LockAll,
            LockLevel1,
            LockSearch,
            LockSearchAndIP,
            // MainForm.MainLock's names: transfer, group editor, load/connect-back, browse, connected.
            AllDisabled = LockAll, AllLocked = LockSearch, AllEnabled = LockNone, AllShow = LockLevel1, AllGreyEnabled = LockSearchAndIP
        };
        #endregion

        #region Visibility Values
        /// <summary>
        /// Optional areas that SetVisibility can show or hide; AudioTimeout covers the audio
        /// time-out combo and its label.
        /// </summary>
        public enum VisibilityValues
        {
            AudioTimeout
        }
        #endregion

        #region Class Variables
        /// <summary>
        /// Settings object bound by Reset; Lock returns at once while this is null, and most other
        /// handlers dereference it without a check, so Reset must run first.
        /// </summary>
        private TALVONIAStudioGlobal mTotalGlobal = null;
        /// <summary>
        /// Level last applied by Lock; HandleIPChanging, LockConnectBackSettings and the network
        /// button all read it, and Lock skips its work when the same level is requested for the
        /// same serial number.
        /// </summary>
        private LockValues m_currentLock = LockValues.LockNone;
        /// <summary>
        /// Zones listed in TimeZoneCombo, refilled on every Reset.
        /// </summary>
        private WorldClock.TimeZoneInformation[] m_zones = null;
        /// <summary>
        /// Form code given to Reset; enablePlayLog_CheckedChanged raises PlayLogEnabledChanged only
        /// when it is 2.
        /// </summary>
        private byte OpenForm = 0;
        public int search_mode = 0;
        /// <summary>
        /// True while the padlock picture shows locked; on firmware below 7 with loop-through on,
        /// moving A Audio then shifts the other three volume bars by the same amount.
        /// </summary>
        private bool mixer_locked = false;
        /// <summary>
        /// Last A Audio value seen by ValueChanged, with -1 meaning no baseline yet; the next field
        /// holds the step between the last two values.
        /// </summary>
        private int last_a_audio_volume_trackbar = -1;
        private int delta_a_audio_volumne = 0;
        /// <summary>
        /// Set during Reset so that handlers raised by filling the widgets do not treat those
        /// values as user edits.
        /// </summary>
        private bool Resetting = false;
		public bool ShowAdvancedOptions = true;
        #endregion

        #region Class Constructor
        /// <summary>
        /// InitializeComponent must run before InitUIElements, because the registration calls need
        /// the designer-created controls.
        /// </summary>
        public Unit1FormControl()
        {
            InitializeComponent();
            InitUIElements();
            SetVisibility(VisibilityValues.AudioTimeout, false);

            ConnectBackMinsCombo.Items.Clear();
            AudioTimeOutCombo.Items.Clear();
            ConnectBackRetriesCombo.Items.Clear();
            // Fills the fixed choice lists: 109 minute values 0, 10 … 1080, 256 time-out values 0
            // to 255, and 100 retry counts 0 to 99.
            for (int i = 0; i <= 1080; i += 10)
            {
                ConnectBackMinsCombo.Items.Add(i);
            }
            for (int i = 0; i <= 255; i++)
            {
                AudioTimeOutCombo.Items.Add(i);
            }
            for (int i = 0; i <= 99; i++)
            {
                ConnectBackRetriesCombo.Items.Add(i);
            }
        }

        /// <summary>
        /// Offers a firmware choice only when logclass.GlobalOpenForm is 6; with stream or retained
        /// set, "06.00" is left out of the list, so the first entry is "07.20".
        /// </summary>
        public void doFirmCombo(bool stream, bool retained)
        {
            if (logclass.GlobalOpenForm == 6)
            {
                if (stream | retained)
                {
                    gFirmComboBox.Items.Clear();
                    gFirmComboBox.Items.AddRange(new object[] {
            "07.20",
            "07.23",
            "07.30",
            "07.34"});
                }
                else
                {
                    gFirmComboBox.Items.Clear();
                    gFirmComboBox.Items.AddRange(new object[] {
            "06.00",
            "07.20",
            "07.23",
            "07.30",
            "07.34"});
                }
                // Selecting index 0 raises gFirmComboBox_SelectedIndexChanged, which writes that
                // version into the unit once mTotalGlobal is set and reapplies the
                // version-dependent layout.
                gFirmComboBox.SelectedIndex = 0;
            }
        }
        #endregion

        #region Property Functions

        #endregion

        #region Class Functions

        #region Setup UI Items

        /// <summary>
        /// Registers each input with its caption label under a setting name; SetLabel and
        /// FadeTimeTrackBar_Scroll find a trackbar's label later through UIElementToName and
        /// UIData, and Lock walks every registered control.
        /// </summary>
        private void InitUIElements()
        {
            CreateElement(UnitIPAddressText, UnitIPAddressLabel, "IPAddress");
            CreateElement(MACAddressText, MACAddressLabel, "MACAddress");
            CreateElement(UnitTypeText, UnitTypeLabel, "UnitType");
            CreateElement(DisplaySerialNo, SerialNoLabel, "SerialNo");
            CreateElement(PasswordText, PasswordLabel, "Password");

            CreateElement(BtoALoopModeCheck, BtoALoopModeCheck, "LoopThrough");
            CreateElement(LockNetwork, LockNetwork, "LockNetwork");
            CreateElement(LocalVolumeEnableCheck, LocalVolumeEnableCheck, "LocalVolumeEnabled");
            CreateElement(forceRebootChk, forceRebootChk, "ForceRebootUnit");

            CreateElement(AAudioVolumeTrackBar, AAudioVolumeLabel, "ChannelAAudioVolume");
            CreateElement(BAudioVolumeTrackBar, BAudioVolumeLabel, "ChannelBAudioVolume");
            CreateElement(FadeVolumeTrackBar, FadeVolumeLabel, "FadeAudioVolume");
            CreateElement(ABGMVolumeTrackBar, ABGMVolumeLabel, "ChannelABGMVolume");
            CreateElement(BBGMVolumeTrackBar, BBGMVolumeLabel, "ChannelBBGMVolume");
            CreateElement(FadeTimeTrackBar, FadeTimeLabel, "FadeTimeOUT");
            CreateElement(FadeInTimeTrackbar, FadeInTimeLabel, "FadeTimeIN");
            CreateElement(UpdateFirmwareFile, FirmwareFileLabel, "UpdateFirmwareFile");
            CreateElement(DSTCheck, DSTCheck, "DaylightSavingTime");
            CreateElement(TimeZoneCombo, TimeZoneLabel, "TimeZone");
            CreateElement(ConnectBackDayCombo, ConnectBackDayLabel, "ConnectBackDay");
            CreateElement(ConnectBackRetriesCombo, ConnectBackRetriesLabel, "ConnectBackRetries");
            CreateElement(ConnectBackStartTimePicker, ConnectBackStartTimeLabel, "ConnectBackStartTime");
            CreateElement(ConnectBackMinsCombo, ConnectBackMinsLabel, "ConnectBackMins");
            CreateElement(ConnectBackStopTimePicker, ConnectBackStopTimeLabel, "ConnectBackStopTime");
            CreateElement(AudioTimeOutCombo, AudioTimeOutLabel, "AudioTimeOut");
            CreateElement(ConnectBackIP1Text, ConnectBackIP1Label, "ConnectBackIPAddress1");
            CreateElement(ConnectBackIP2Text, ConnectBackIP2Label, "ConnectBackIPAddress2");
            CreateElement(ConnectBackPortCombo, ConnectBackPortLabel, "ConnectBackPort");


            CreateElement(advancedMode, advancedModeLabel, "AdvancedMode");

            CreateElement(activateProxy, activateProxy, "ActivateProxy");
            CreateElement(ProxyServerText, ProxyServerLabel, "ProxyServer");
            CreateElement(ProxyPortText, ProxyPortLabel, "ProxyPort");
            CreateElement(UserText, UserLabel, "ProxyUser");
            CreateElement(ProxyPasswordText, ProxyPasswordLabel, "ProxyPassword");

            // Each radio pair is registered as two entries, the second under its Dummy name, so
            // Lock enables and disables both buttons of the pair.
            CreateElement(ObtainIPRadio, ObtainIPRadio, "AutoIP");
            CreateElement(UseIPRadio, UseIPRadio, "AutoIPDummy");
            CreateElement(ObtainDNSRadio, ObtainDNSRadio, "AutoDNS");
            CreateElement(UseDNSRadio, UseDNSRadio, "AutoDNSDummy");
            CreateElement(ConnectByIP1Radio, ConnectByIP1Radio, "ConnectByIP1");
            CreateElement(ConnectByDNS1Radio, ConnectByDNS1Radio, "ConnectByIP1Dummy");
            CreateElement(ConnectByIP2Radio, ConnectByIP2Radio, "ConnectByIP2");
            CreateElement(ConnectByDNS2Radio, ConnectByDNS2Radio, "ConnectByIP2Dummy");
            CreateElement(ConnectByDNS1Text, ConnectByDNS1Label, "ConnectByDNS1Address");
            CreateElement(ConnectByDNS2Text, ConnectByDNS2Label, "ConnectByDNS2Address");
            CreateElement(ConnectBackPort2Combo, ConnectBackPort2Label, "ConnectBackPort2");

            CreateElement(SubnetMaskIPControl, SubnetMaskLabel, "SubnetMask");
            CreateElement(DefaultGatewayIPControl, DefaultGatewayLabel, "DefaultGateway");
            CreateElement(PreferredDNSIPControl, PreferredDNSLabel, "PreferredDNS");
            CreateElement(AlternateDNSIPControl, AlternateDNSLabel, "AlternateDNS");

            // Both port combos get the ShorttoString handler, matching
            // ConnectBackPortCombo_TextChanged, which stores each port as a 16-bit value.
            AddUIHandler(ConnectBackPortCombo, SpecialHandler.ShorttoString);
            AddUIHandler(ConnectBackPort2Combo, SpecialHandler.ShorttoString);
        }
        #endregion
        #region set small items

        /// <summary>
        /// Mixer mode and the mixed fade volume need firmware 7.27 or later; for example "07.34"
        /// enables the mixer checkbox, and the fade bar then follows that checkbox, while "07.23"
        /// disables both.
        /// </summary>
        private void HandleNewMixer()
        {
            if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.27M)
            {
                BtoALoopModeCheck.Enabled = true;

                if (BtoALoopModeCheck.Enabled && BtoALoopModeCheck.Checked)
                {
                    FadeVolumeTrackBar.Enabled = true;

                }
                else
                {
                    FadeVolumeTrackBar.Enabled = false;
                }
            }
            else
            {
                FadeVolumeTrackBar.Enabled = false;
                BtoALoopModeCheck.Enabled = false;
            }
        }


        #region Enable or Disable Trackbars
        /// <summary>
        /// Labels stay enabled in both branches, so captions remain readable while their bars are
        /// locked; enable=true leaves FadeVolumeTrackBar to HandleNewMixer.
        /// </summary>
        private void EnableTrackbars(bool enable, bool force_off)
        {
            if (enable)
            {
                AAudioVolumeLabel.Enabled = true;
                AAudioVolumeTrackBar.Enabled = true;
                BAudioVolumeLabel.Enabled = true;
                BAudioVolumeTrackBar.Enabled = true;
                ABGMVolumeLabel.Enabled = true;
                ABGMVolumeTrackBar.Enabled = true;
                BBGMVolumeLabel.Enabled = true;
                BBGMVolumeTrackBar.Enabled = true;
                FadeVolumeLabel.Enabled = true;
            }
            else
            {
                AAudioVolumeLabel.Enabled = true;
                AAudioVolumeTrackBar.Enabled = false;
                BAudioVolumeLabel.Enabled = true;
                BAudioVolumeTrackBar.Enabled = false;
                ABGMVolumeLabel.Enabled = true;
                ABGMVolumeTrackBar.Enabled = false;
                BBGMVolumeLabel.Enabled = true;
                BBGMVolumeTrackBar.Enabled = false;
                FadeVolumeLabel.Enabled = true;
                FadeVolumeTrackBar.Enabled = false;
            }
            // force_off skips HandleNewMixer, so under LockAll and LockLevel1 the mixer checkbox
            // stays disabled whatever the firmware.
            if (force_off)
            {
                BtoALoopModeCheck.Enabled = false;
            }
            else
            {
                HandleNewMixer();
            }
        }
        #endregion
        #endregion
        #region Set Panel Visibility
        /// <summary>
        /// Only AudioTimeout is handled; any other value changes nothing.
        /// </summary>
        public void SetVisibility(VisibilityValues value, bool Visible)
        {
            switch (value)
            {
                case VisibilityValues.AudioTimeout:
                    AudioTimeOutCombo.Visible = Visible;
                    AudioTimeOutLabel.Visible = Visible;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Drops the A Audio baseline, so the next A Audio change yields a delta of 0 instead of a
        /// jump from a stale value.
        /// </summary>
        private void ClearDelta()
        {
            last_a_audio_volume_trackbar = -1;
            delta_a_audio_volumne = 0;
        }


        /// <summary>
        /// Serial numbers starting with M or S get a single-channel layout, which hides all B
        /// channel and A BGM controls and their range labels; any other serial shows them again.
        /// </summary>
        private void SelectForSingleChannelUnit(string sn)
        {
            if (sn.StartsWith("M") || sn.StartsWith("S"))
            {
                BAudioVolumeLabel.Visible = false;
                BAudioVolumeTrackBar.Visible = false;
                ABGMVolumeLabel.Visible = false;
                ABGMVolumeTrackBar.Visible = false;
                BBGMVolumeLabel.Visible = false;
                BBGMVolumeTrackBar.Visible = false;
                BMinVolumeLabel.Visible = false;
                BMaxVolumeLabel.Visible = false;
                AMinBGMLabel.Visible = false;
                AMaxBGMLabel.Visible = false;
                BMinBGMLabel.Visible = false;
                BMaxBGMLabel.Visible = false;
            }
            else
            {
                BAudioVolumeLabel.Visible = true;
                BAudioVolumeTrackBar.Visible = true;
                ABGMVolumeLabel.Visible = true;
                ABGMVolumeTrackBar.Visible = true;
                BBGMVolumeLabel.Visible = true;
                BBGMVolumeTrackBar.Visible = true;
                BMinVolumeLabel.Visible = true;
                BMaxVolumeLabel.Visible = true;
                AMinBGMLabel.Visible = true;
                AMaxBGMLabel.Visible = true;
                BMinBGMLabel.Visible = true;
                BMaxBGMLabel.Visible = true;
            }
        }

        /// <summary>
        /// Sets the final enabled state of the newer network and connect-back controls; Lock and
        /// Reset call it last so its choices override the broader per-control loop.
        /// </summary>
        private void LockPost721Features(LockValues lockval)
        {
            bool firmLock;
            firmLock = true;

            // LockNone, LockSearch and LockSearchAndIP allow the newer connect-back fields, and
            // only on firmware 7.22 or later.
            if (lockval == LockValues.LockAll) firmLock = false;
            if (lockval == LockValues.LockLevel1) firmLock = false;
            if (lockval == LockValues.LockNone) firmLock = true;
            if (lockval == LockValues.LockSearch) firmLock = true;
            if (lockval == LockValues.LockSearchAndIP) firmLock = true;
            // The firmware gate overrides the level, so "07.21" keeps these controls disabled even
            // under LockNone.
            if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.22M)
            {
                firmLock = false;
            }

            // This also overrides Lock's LockLevel1 branch, so under LockLevel1 the IP field ends
            // up enabled even with DHCP selected.
            if (lockval == LockValues.LockLevel1 || lockval == LockValues.LockNone || lockval == LockValues.LockSearch)
            {
                UnitIPAddressText.Enabled = true;
            }
            else
            {
                UnitIPAddressText.Enabled = false;
            }

            // Each of these follows firmLock first, and the radio buttons can then be turned off
            // again by the NEVER check below.
            Control[] comboList = new Control[] { ObtainDNSRadio, UseDNSRadio, ConnectByIP1Radio, ConnectByDNS1Radio, ConnectByIP2Radio, ConnectByDNS2Radio, ConnectByDNS1Text, ConnectByDNS2Text, ConnectBackPort2Combo };
            foreach (Control com in comboList)
            {
                com.Enabled = firmLock;
                // Index 10 is NEVER in the connect-back day list, so with connect-back off every
                // radio here except ObtainDNSRadio is disabled.
                if (com.Name.Contains("Radio") && ConnectBackDayCombo.SelectedIndex == 10)
                {
                    if (com.Name != "ObtainDNSRadio" && com.Name != "")
                    {
                        com.Enabled = false;
                    }
                }
            }

            // Image index 0 is the locked picture in imageList1; a locked network under an
            // editable level disables all DHCP and DNS choices, overriding the DNS radios set just
            // above.
            if (LockNetwork.ImageIndex == 0 && (lockval == LockValues.LockNone || lockval == LockValues.LockSearch || lockval == LockValues.LockSearchAndIP))
            {
                ObtainIPRadio.Enabled = false;
                UseIPRadio.Enabled = false;
                SubnetMaskIPControl.Enabled = false;
                DefaultGatewayIPControl.Enabled = false;
                PreferredDNSIPControl.Enabled = false;
                AlternateDNSIPControl.Enabled = false;
                ObtainDNSRadio.Enabled = false;
                UseDNSRadio.Enabled = false;
            }
            else
            {
                if (lockval == LockValues.LockNone || lockval == LockValues.LockSearch || lockval == LockValues.LockSearchAndIP)
                {

                    // The DHCP radios and UseDNSRadio need 7.21; ObtainDNSRadio is left as the
                    // comboList loop set it.
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.21M)
                    {
                        ObtainIPRadio.Enabled = true;
                        UseIPRadio.Enabled = true;
                        UseDNSRadio.Enabled = true;
                    }
                    else
                    {
                        ObtainIPRadio.Enabled = false;
                        UseIPRadio.Enabled = false;
                        UseDNSRadio.Enabled = false;
                    }

                    // From 7.23 the static fields follow their radios, so choosing DHCP disables
                    // mask and gateway and automatic DNS disables both DNS servers.
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.23M)
                    {
                        if (ObtainIPRadio.Checked)
                        {
                            SubnetMaskIPControl.Enabled = false;
                            DefaultGatewayIPControl.Enabled = false;
                        }
                        else
                        {
                            SubnetMaskIPControl.Enabled = true;
                            DefaultGatewayIPControl.Enabled = true;
                        }
                        if (ObtainDNSRadio.Checked)
                        {
                            PreferredDNSIPControl.Enabled = false;
                            AlternateDNSIPControl.Enabled = false;
                        }
                        else
                        {
                            PreferredDNSIPControl.Enabled = true;
                            AlternateDNSIPControl.Enabled = true;
                        }
                    }
                    else
                    {
                        SubnetMaskIPControl.Enabled = false;
                        DefaultGatewayIPControl.Enabled = false;
                        PreferredDNSIPControl.Enabled = false;
                        AlternateDNSIPControl.Enabled = false;
                    }
                }
                else
                {
                    // LockAll and LockLevel1 keep all addressing fields read-only; the DNS radios
                    // keep the state given by the comboList loop, which is disabled because
                    // firmLock is false for these levels.
                    ObtainIPRadio.Enabled = false;
                    UseIPRadio.Enabled = false;
                    SubnetMaskIPControl.Enabled = false;
                    DefaultGatewayIPControl.Enabled = false;
                    PreferredDNSIPControl.Enabled = false;
                    AlternateDNSIPControl.Enabled = false;
                }
            }
        }

        #region Lock the menu at a certain level
        /// <summary>
        /// Enables every registered control as the level allows, then narrows the result with
        /// EnableTrackbars, LockConnectBackSettings and LockPost721Features, so those calls must
        /// stay after the loop.
        /// </summary>
        public void Lock(LockValues lockval)
        {
            if (mTotalGlobal == null) return;
            // Runs before the early return, so the connect-back address fields follow the current
            // radios even when the lock level is unchanged.
            HandleIPChanging();
            // Re-applies the level when the bound unit has changed even if the level is the same,
            // because the unit's firmware and settings change what is allowed.
            if (lockval == m_currentLock && mCurrentSerialNo.Equals(mTotalGlobal.Unit.SerialNo)) return;
            m_currentLock = lockval;
            mCurrentSerialNo = mTotalGlobal.Unit.SerialNo;
            // Registered controls only; unregistered widgets such as the padlock pictures are
            // handled after the loop.
            foreach (var control in UIElementToName.Keys)
            {
                if (lockval == LockValues.LockNone || lockval == LockValues.LockSearchAndIP || lockval == LockValues.LockSearch)
                {
                    // Enabled all the element
                    if (lockval == LockValues.LockSearchAndIP)
                    {
                        if (control == UnitIPAddressText) control.Enabled = false;
                        else
                        {
                            control.Enabled = true;
                        }
                    }
                    else
                    {
                        control.Enabled = true;
                        try
                        {
                            if (control.Name == "forceRebootChk")
                            {
                                // Force reboot depends on the unit; any exception from the
                                // capability check is swallowed, which leaves the checkbox
                                // enabled.
                                control.Enabled = logclass.IsUnitForceRebootCapable(mTotalGlobal);
                            }
                        }
                        catch (Exception){}
                    }
                }
                else if (lockval == LockValues.LockAll)
                {
                    control.Enabled = false;
                }
                else if (lockval == LockValues.LockLevel1)
                {
                    // Under LockLevel1 the unit IP is enabled here only for static addressing, and
                    // its Enabled state is otherwise left as it was.
                    if (control == UnitIPAddressText)
                    {
                        if (!ObtainIPRadio.Checked)
                            control.Enabled = true;
                    }
                    else if (control == PasswordText)
                        control.Enabled = true;
                    else
                        control.Enabled = false;
                }
            }

            // Editable levels enable the volume bars only while local volume control is off, and
            // enable connect-back settings unless the unit's day is 10, the NEVER index.
            if (lockval == LockValues.LockNone || lockval == LockValues.LockSearchAndIP || lockval == LockValues.LockSearch)
            {
                EnableTrackbars(!LocalVolumeEnableCheck.Checked, false);
                picture_lock.Enabled = true;
                picture_unlock.Enabled = true;
                LockConnectBackSettings((mTotalGlobal.Unit.ConnectBackDay != 10));
            }
            else
            {
                EnableTrackbars(false, true);
                picture_lock.Enabled = false;
                picture_unlock.Enabled = false;
                LockConnectBackSettings(false);
            }
            LockPost721Features(lockval);

            // Set the read only property
            MACAddressText.Enabled = true;
            // These display-only fields stay enabled under every level so their text is not greyed
            // out.
            DisplaySerialNo.Enabled = true;
            UnitTypeText.Enabled = true;
        }
        #endregion

        #region Set Firmware Name
        /// <summary>
        /// Clearing first makes the text change even when the same path is set again, so
        /// TextChanged still reaches ValueChanged.
        /// </summary>
        public void SetFirmwareName(string fn)
        {
            UpdateFirmwareFile.Text = "";
            UpdateFirmwareFile.Text = fn;
        }
        #endregion

        /// <summary>
        /// Shifts a 0–100 volume by delta and clamps it, for example 95 + 10 gives 100 and 4 − 10
        /// gives 0.
        /// </summary>
        private Int32 AdjustTrackBar(Int32 bar, Int32 delta)
        {
            bar += delta;
            if (bar < 0)
                bar = 0;
            if (bar > 100)
                bar = 100;
            return bar;
        }

        /// <summary>
        /// The unit IP is editable only for static addressing, and mask and gateway also need
        /// firmware 7.23 or later.
        /// </summary>
        public void ObtainIPChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                bool enableTrueIP = !ObtainIPRadio.Checked;
                UnitIPAddressText.Enabled = enableTrueIP;

                // A firmware string that does not parse as a decimal makes Convert.ToDecimal throw
                // here.
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.23M) enableTrueIP = false;

                SubnetMaskIPControl.Enabled = enableTrueIP;
                DefaultGatewayIPControl.Enabled = enableTrueIP;

                ValueChangedInternal(sender, e);
            }
        }
        /// <summary>
        /// The two DNS server fields are editable only when automatic DNS is off.
        /// </summary>
        public void ObtainDNSChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                bool enableTrueIPDNS = !ObtainDNSRadio.Checked;
                PreferredDNSIPControl.Enabled = enableTrueIPDNS;
                AlternateDNSIPControl.Enabled = enableTrueIPDNS;

                ValueChangedInternal(sender, e);
            }
        }

        /// <summary>
        /// With the proxy active, server, port, user and password must all be non-empty; with it
        /// inactive, any contents pass.
        /// </summary>
        public bool ValidateProxy()
        {
            if (activateProxy.Checked)
            {
                bool OK = true;
                if (ProxyServerText.TextLength == 0) OK = false;
                if (ProxyPortText.TextLength == 0) OK = false;
                if (UserText.TextLength == 0) OK = false;
                if (ProxyPasswordText.TextLength == 0) OK = false;
                return OK;
            }
            else
                return true;
        }


        #region Value Changed
        /// <summary>
        /// Central change handler for most widgets; the mixer, A Audio and network-lock branches
        /// run even while Resetting, and only the local-volume and password branches check it.
        /// </summary>
        public void ValueChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                if (sender == LocalVolumeEnableCheck)
                {
                    EnableTrackbars(!LocalVolumeEnableCheck.Checked, false);
                }
            }

            // Loop-through is written to the unit at once; on firmware below 7 the labels are
            // rebuilt and the A Audio baseline is cleared when loop-through turns off.
            if (sender == BtoALoopModeCheck)
            {
                mTotalGlobal.Unit.LoopThrough = BtoALoopModeCheck.Checked;
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7M)
                {
                    InitializeTrackbarLabels(true);
                    if (!mTotalGlobal.Unit.LoopThrough)
                        ClearDelta();
                }
                HandleNewMixer();
            }
            // The first change after a reset only sets the baseline, so its delta is 0; after
            // that, going from 50 to 60 gives a delta of 10.
            if (sender == AAudioVolumeTrackBar)
            {
                if (last_a_audio_volume_trackbar == -1)
                {
                    last_a_audio_volume_trackbar = AAudioVolumeTrackBar.Value;
                }
                delta_a_audio_volumne = AAudioVolumeTrackBar.Value - last_a_audio_volume_trackbar;
                last_a_audio_volume_trackbar = AAudioVolumeTrackBar.Value;
                Console.WriteLine("Delta:" + Convert.ToString(delta_a_audio_volumne));
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7M)
                {
                    // With the mixer padlock locked on old loop-through firmware, the other bars
                    // follow A Audio, for example a delta of 10 moves A BGM from 95 to 100.
                    if (mTotalGlobal.Unit.LoopThrough && mixer_locked)
                    {
                        ABGMVolumeTrackBar.Value = AdjustTrackBar(ABGMVolumeTrackBar.Value, delta_a_audio_volumne);
                        BAudioVolumeTrackBar.Value = AdjustTrackBar(BAudioVolumeTrackBar.Value, delta_a_audio_volumne);
                        BBGMVolumeTrackBar.Value = AdjustTrackBar(BBGMVolumeTrackBar.Value, delta_a_audio_volumne);
                        InitializeTrackbarLabels(false);
                    }
                }
            }
            bool networked = false;
            // Unlocking asks for confirmation and leaves the network locked if the answer is No;
            // locking needs no confirmation.
            if (sender == LockNetwork)
            {
                if (LockNetwork.ImageIndex == 0)
                {
                    DialogResult result = MessageBox.Show("Unlocking a units network settings will allow them to be changed. If these setting are not set properly the unit may not be able to aquire a connection to the internet and may fail to Connect-Back. Only change these settings if you are sure that you have the correct network information for the units location.\n\nAre you sure to wish to unlock these settings?", "Warning",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        networked = true;
                        LockNetwork.ImageIndex = 1;
                        mTotalGlobal.Unit.LockNetwork = false;
                    }
                }
                else
                {
                    networked = true;
                    LockNetwork.ImageIndex = 0;
                    mTotalGlobal.Unit.LockNetwork = true;
                }
                // Only an actual lock change re-runs the network enable rules for the current
                // level.
                if (sender == LockNetwork && networked)
                {
                    LockPost721Features(m_currentLock);
                }
            }
            else if (sender == PasswordText)
            {
                // Marks the password as edited; Reset clears this flag, so it is set only by user
                // edits made after a reset.
                if (!Resetting)
                {
                    TextBox txt = sender as TextBox;
                    if (txt == PasswordText)
                    {
                        mTotalGlobal.Flags.Password = true;
                    }
                    ValueChangedInternal(sender, e);
                }
            }
            else
            {
                // Every other sender is passed on whether or not Resetting is set.
                ValueChangedInternal(sender, e);
            }
        }

        /// <summary>
        /// Treats entering a text field as a change, except during Reset.
        /// </summary>
        private void Text_Enter(object sender, EventArgs e)
        {
            if (!Resetting) ValueChangedInternal(sender, new EventArgs());
        }
        #endregion

        #region Reset values
        /// <summary>
        /// Binds the control to a unit and refreshes every widget; Resetting stays set until the
        /// end, so the handlers that check it ignore the values filled in here.
        /// </summary>
        public void Reset(TALVONIAStudioGlobal global, bool force_update, byte openForm)
        {
         
            OpenForm = openForm;
            Resetting = true;
            m_global = global.Unit;
            mTotalGlobal = global;

            try
            {
                advancedMode.Visible = false;
                advancedModeLabel.Visible = false;
                advancedMode.SelectedIndex = 0;

                ClearDelta();


                // Clears the password flag before the widgets are filled, so only later edits to
                // the password field set it.
                global.Flags.Password = false;

                // The second connect-back port needs 7.21; for example "07.20" hides it, because
                // the decimal 7.20 is below 7.21.
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.21M)
                {
                    ConnectBackPort2Combo.Visible = false;
                    ConnectBackPort2Label.Visible = false;
                }
                else
                {
                    ConnectBackPort2Combo.Visible = true;
                    ConnectBackPort2Label.Visible = true;
                }

                // Below 7 the loop-through checkbox and padlock are shown and the proxy panel is
                // hidden; from 7 the proxy panel also needs 7.15 and the Show/Hide button reading
                // Hide.
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7M)
                {
                    BtoALoopModeCheck.Visible = true;
                    picture_lock.Visible = true;
                    Proxy.Visible = false;
                }
                else
                {
                    picture_lock.Visible = false;
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.15M && proxyStateButton.Text == "Hide") Proxy.Visible = true;
                    else Proxy.Visible = false;

                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.27M)
                    {
                        BtoALoopModeCheck.Visible = true;
                    }
                    else
                    {
                        BtoALoopModeCheck.Visible = false;
                        BtoALoopModeCheck.Checked = false;
                    }
                }

                // Zones are enumerated again on every reset, which replaces any earlier list.
                TimeZoneCombo.Items.Clear();
                m_zones = WorldClock.TimeZoneInformation.EnumZones();
                TimeZoneCombo.Items.AddRange(m_zones);

                // Shows the out-of-date notice for 7.0 up to but not including 7.2 and for
                // anything below 6.7; for example "06.80" and "07.23" hide it, while "07.10" shows
                // it.
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.0M)
                {
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.2M)
                    {
                        fw_warning.Visible = true;
                    }
                    else
                    {
                        fw_warning.Visible = false;
                    }
                }
                else
                {
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 6.7M)
                    {
                        fw_warning.Visible = true;
                    }
                    else
                    {
                        fw_warning.Visible = false;
                    }
                }
            }
            catch (Exception) { ;/* Ignored */ }

            // ValuesReset runs after the firmware checks and outside their try, so its own
            // exceptions are not swallowed there.
            ValuesReset(global.Unit);
            InitializeTrackbarLabels(true);

            global.Unit.UnitType = logclass.TypeString(global.Unit.SerialNo, false);


            string firm;
            firm = global.Unit.Firmware;
            // From 7.23 the displayed version comes from FirmwareEX: with four or more
            // dash-separated parts, parts 1 to 3 are joined with dots, so "a-b-c-d" shows as
            // "b.c.d".
            if (Convert.ToDecimal(global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.23M)
            {
                string[] firma;
                firma = global.Unit.FirmwareEX.Split(new Char[] { '-' });
                if (firma.Count() > 3)
                {
                    firm = firma[1] + "." + firma[2] + "." + firma[3];
                }
                else
                {
                    firm = global.Unit.Firmware;
                }
            }

            // Memory is bucketed into 2GB, 4GB or 8GB; a value outside the three ranges, such as
            // 2700, leaves the type text unchanged.
            if (global.Unit.Memory > 1000 && global.Unit.Memory < 2500)
            {
                UnitTypeText.Text = global.Unit.UnitType + " -> v " + firm + " - 2GB";
            }
            if (global.Unit.Memory > 3000 && global.Unit.Memory < 5000)
            {
                UnitTypeText.Text = global.Unit.UnitType + " -> v " + firm + " - 4GB";
            }
            if (global.Unit.Memory > 7000 && global.Unit.Memory < 9000)
            {
                UnitTypeText.Text = global.Unit.UnitType + " -> v " + firm + " - 8GB";
            }

            MACAddressText.Text = global.Unit.MACAddress.ToUpper();

            // Value 10 in the unit's day, the NEVER index, disables the schedule fields.
            LockConnectBackSettings((global.Unit.ConnectBackDay != 10));

            // Each stored flag checks one radio of its pair and clears the other, so exactly one
            // button of each pair is checked.
            if (!mTotalGlobal.Unit.AutoIP)
            {
                ObtainIPRadio.Checked = false;
                UseIPRadio.Checked = true;
            }
            else
            {
                ObtainIPRadio.Checked = true;
                UseIPRadio.Checked = false;
            }

            if (!mTotalGlobal.Unit.AutoDNS)
            {
                ObtainDNSRadio.Checked = false;
                UseDNSRadio.Checked = true;
            }
            else
            {
                ObtainDNSRadio.Checked = true;
                UseDNSRadio.Checked = false;
            }

            if (!mTotalGlobal.Unit.ConnectByIP1)
            {
                ConnectByIP1Radio.Checked = false;
                ConnectByDNS1Radio.Checked = true;
            }
            else
            {
                ConnectByIP1Radio.Checked = true;
                ConnectByDNS1Radio.Checked = false;
            }

            if (!mTotalGlobal.Unit.ConnectByIP2)
            {
                ConnectByIP2Radio.Checked = false;
                ConnectByDNS2Radio.Checked = true;
            }
            else
            {
                ConnectByIP2Radio.Checked = true;
                ConnectByDNS2Radio.Checked = false;
            }
            // Re-applied because checking the radios above changes which network fields should be
            // enabled.
            LockPost721Features(m_currentLock);

            ConnectByIP1Radio.ForeColor = Color.Black;
            ConnectByIP2Radio.ForeColor = Color.Black;
            ConnectByDNS1Radio.ForeColor = Color.Black;
            ConnectByDNS2Radio.ForeColor = Color.Black;
            ObtainIPRadio.ForeColor = Color.Black;
            UseIPRadio.ForeColor = Color.Black;
            ObtainDNSRadio.ForeColor = Color.Black;
            UseDNSRadio.ForeColor = Color.Black;

            // Runs after the trackbar labels are set, so a single-channel serial hides the A BGM
            // controls that InitializeTrackbarLabels may have just shown.
            SelectForSingleChannelUnit(mTotalGlobal.Unit.SerialNo);

            // Form 6 shows the firmware picker and enables the connect-back settings whatever the
            // unit's day.
            if (openForm == 6)
            {
                gFirmComboBox.Visible = true;
                LockConnectBackSettings(true);
            }
            else
            {
                gFirmComboBox.Visible = false;
            }

            // The checkbox reflects the unit's stored play-log setting only when the unit is
            // capable; otherwise it is forced off and disabled.
            if (mTotalGlobal != null && PlayLogGlobal.isUnitPlayLogCapable(mTotalGlobal))
            {
                enablePlayLog.Enabled = true;
                enablePlayLog.Checked = mTotalGlobal.Unit.PlayLogEnabled;
            }
            else
            {
                enablePlayLog.Checked = false;
                enablePlayLog.Enabled = false;
            }
            
            // Handlers check the settings normally again from here on.
            Resetting = false;
        
        }

        /// <summary>
        /// Setting Text runs ConnectBackPortCombo_TextChanged, which writes the port back to the
        /// unit and raises DataChanged.
        /// </summary>
        public void setCBPorts(TALVONIAStudioGlobal global)
        {
            ConnectBackPortCombo.Text = global.Unit.ConnectBackPort.ToString() ?? "";
            ConnectBackPort2Combo.Text = global.Unit.ConnectBackPort2.ToString() ?? "";
        }
        #endregion

        #region Values Reset
        /// <summary>
        /// Fills the memory bar and label, then lets the base class fill the registered widgets.
        /// </summary>
        public override void ValuesReset(TALVONIAStudioGlobal.ValuesHolder global)
        {
            // Set the progress bar
            AvailableMemoryProgressBar.Minimum = 0;
            AvailableMemoryProgressBar.Maximum = 100;

            try
            {
                int progress = 0;
                long usedMemory = (long)global.Values["UsedMemory"].Value;
                long availableMemory = (long)global.Values["AvailableMemory"].Value;
                long displayMemory = (long)global.Values["TotalMemory"].Value;
                // Percentage of total memory used, clamped to 0–100; for example 1,500,000,000
                // used of 4,000,000,000 gives 37.5, which Convert.ToInt32 rounds to 38.
                progress = Convert.ToInt32((float)usedMemory / (float)displayMemory * 100F);
                if (progress < 0)
                    progress = 0;
                if (progress > 100)
                    progress = 100;
                AvailableMemoryProgressBar.Value = progress;

                // Shown in millions of the stored unit, so 1,500,000,000 displays as 1500.
                AvailableMemoryLabel.Text = "Used (MB):  " + (usedMemory / 1000000L).ToString();
            }
            catch (Exception)
            {
            }
            // Any failure above, such as a missing key, a value that is not a boxed long, or a
            // total of zero, is swallowed and leaves the bar and label as they were.
            base.ValuesReset(global);
        }


        #endregion

        #region TrackBar functions


        #region Key Down
        /// <summary>
        /// The volume bars have SmallChange 0, so the built-in arrow keys do not move them; this
        /// handler steps by 1 within Minimum and Maximum and updates the caption.
        /// </summary>
        private void TrackBar_KeyDown(object sender, KeyEventArgs e)
        {
            TrackBar t = (TrackBar)sender;

            if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Up))
                if (t.Value < t.Maximum)
                    t.Value++;

            if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Down))
                if (t.Value > t.Minimum)
                    t.Value--;

            SetLabel(t, t.Value, false);
        }
        #endregion

        #region Key Press
        /// <summary>
        /// Digits typed so far and the time of day of the last key in milliseconds, for type-ahead
        /// entry on trackbars.
        /// </summary>
        private String numberString = "";
        private int starttime = 0;


        /// <summary>
        /// Lets a user type a number into a focused trackbar, where digits typed less than a second
        /// apart build one value; typing 1, 2, 5 quickly on a volume bar gives 125, which is
        /// clamped to 100.
        /// </summary>
        public override void TrackBar_KeyPress(object sender, KeyPressEventArgs e)
        {
            TrackBar track = sender as TrackBar;

            int maxValue = track.Maximum;
            bool percentage = false;
            if (track == AAudioVolumeTrackBar || track == BAudioVolumeTrackBar || track == ABGMVolumeTrackBar || track == BBGMVolumeTrackBar)
            {
                maxValue = 100;
                percentage = true;
            }
            bool startNew = false;
            

            // Switching to a different trackbar always starts a new number.
            if (track != mPreviousTrackbar)
            {
                startNew = true;
                mPreviousTrackbar = track;
            }
            int milliseconds;
            milliseconds = (int)DateTime.Now.TimeOfDay.TotalMilliseconds;
            // After a pause of over a second the buffer restarts with the new key, or stays empty
            // if the key is not a digit.
            if ((milliseconds - starttime > 1000) || startNew)
            {
                starttime = milliseconds;
                numberString = "";
                if (Char.IsDigit(e.KeyChar))
                {
                    numberString = e.KeyChar.ToString();
                }
            }
            else
            {
                // Get value, change with new input
                starttime = milliseconds;
                if (Char.IsDigit(e.KeyChar))
                {
                    int editLength;
                    // Volume bars keep at most three digits and the fade-time bars, with Maximum
                    // 5, keep one, so each digit there replaces the last; on a volume bar 1, 2, 5,
                    // 4 keeps 254.
                    editLength = (percentage) ? 3 : track.Maximum.ToString().Length;
                    if (numberString.Length >= editLength)
                        numberString = numberString.Remove(0, 1); // Remove the first character
                    numberString += e.KeyChar.ToString();
                }
            }
            int number;

            if (numberString.Length == 0) return;

            number = Convert.ToInt32(numberString);

            // Values above the bar's range are clamped, so typing 7 on a fade-time bar gives 5.
            if (number > maxValue) number = maxValue;
            if (number < track.Minimum) number = track.Minimum;
            // Volume bars show a bare number; the other bars go through FadeTimeTrackBar_Scroll,
            // which adds "(s)" or "%".
            if (percentage)
            {
                SetLabel(track, number, false);
                track.Value = number;
            }
            else
            {
                track.Value = number;
                FadeTimeTrackBar_Scroll(sender, new EventArgs());
            }


        }

        /// <summary>
        /// Trackbar that received the last typed key.
        /// </summary>
        private TrackBar mPreviousTrackbar = null;

        #endregion

        #region Scroll
        /// <summary>
        /// Volume bars rewrite their caption with the new value while dragging.
        /// </summary>
        public override void TrackBar_Scroll(object sender, EventArgs e)
        {
            SetLabel(sender as TrackBar, (sender as TrackBar).Value, true);
        }
        /// <summary>
        /// Keeps the caption text before the first colon and replaces the rest, so "A Audio Volume
        /// : 80" set to 60 becomes "A Audio Volume : 60"; the caption must contain a colon.
        /// </summary>
        private void SetLabel(TrackBar sender, int number, bool convert)
        {
            Control c = sender;
            String name = UIElementToName[c];
            UIElements uiElements = UIData[name];

            Label theLabel = uiElements.Label as Label;

            int seperator;
            seperator = theLabel.Text.IndexOf(':');

            string lText;
            // String.Remove with -1 throws, so a caption without a colon fails here.
            lText = theLabel.Text.Remove(seperator);
            lText = lText + ": " + number.ToString();
            theLabel.Text = lText;
        }

        /// <summary>
        /// Same caption rewrite as SetLabel, with a unit suffix: "%" for the mixed fade volume and
        /// "(s)" for both fade times, for example "Fade In Time: 3(s)".
        /// </summary>
        private void FadeTimeTrackBar_Scroll(object sender, EventArgs e)
        {
            Control c = sender as Control;
            String name = UIElementToName[c];
            UIElements uiElements = UIData[name];

            Label theLabel = uiElements.Label as Label;

            Int32 sepertorFTB = theLabel.Text.IndexOf(':');

            string lText = theLabel.Text.Remove(sepertorFTB);

            if (name.Contains("FadeAudioVolume"))
            {
                lText = lText + ": " + (sender as TrackBar).Value.ToString() + "%";
            }
            else
            {
                lText = lText + ": " + (sender as TrackBar).Value.ToString() + "(s)";
            }
            theLabel.Text = lText;
        }
        #endregion

        #region Set Labels
        /// <summary>
        /// Builds all volume and fade captions from the current bar values; old firmware (below 7)
        /// with loop-through renames the channels and hides the A BGM controls.
        /// </summary>
        private void InitializeTrackbarLabels(bool setup)
        {
            int barvalue;

            if (mTotalGlobal.Unit.LoopThrough && Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7M)
            {
                barvalue = AAudioVolumeTrackBar.Value;
                AAudioVolumeLabel.Text = "MSG Volume : " + barvalue.ToString();
                barvalue = BAudioVolumeTrackBar.Value;
                BAudioVolumeLabel.Text = "BGM Volume : " + barvalue.ToString();
                barvalue = ABGMVolumeTrackBar.Value;
                ABGMVolumeLabel.Text = "BGM Volume : " + barvalue.ToString();
                barvalue = BBGMVolumeTrackBar.Value;
                BBGMVolumeLabel.Text = "Faded BGM Volume : " + barvalue.ToString();
                ABGMVolumeLabel.Visible = false;
                ABGMVolumeTrackBar.Visible = false;
                AMaxBGMLabel.Visible = false;
                AMinBGMLabel.Visible = false;
                // Enable locker and disable trackbar locking
                if (setup)
                {
                    mixer_locked = false;
                    picture_lock.Visible = false;
                    picture_unlock.Visible = true;
                }
            }
            else
            {
                // Normal layout: the A BGM controls are shown again and both padlock pictures are
                // hidden.
                barvalue = FadeVolumeTrackBar.Value;
                FadeVolumeLabel.Text = "Mixed Fade Volume : " + barvalue.ToString() + "%";

                barvalue = AAudioVolumeTrackBar.Value;
                AAudioVolumeLabel.Text = "A Audio Volume : " + barvalue.ToString();
                barvalue = BAudioVolumeTrackBar.Value;
                BAudioVolumeLabel.Text = "B Audio Volume : " + barvalue.ToString();
                barvalue = ABGMVolumeTrackBar.Value;
                ABGMVolumeLabel.Text = "A BGM Volume : " + barvalue.ToString();
                barvalue = BBGMVolumeTrackBar.Value;
                BBGMVolumeLabel.Text = "B BGM Volume : " + barvalue.ToString();
                ABGMVolumeLabel.Visible = true;
                ABGMVolumeTrackBar.Visible = true;
                AMaxBGMLabel.Visible = true;
                AMinBGMLabel.Visible = true;
                picture_lock.Visible = false;
                picture_unlock.Visible = false;
            }
            FadeInTimeLabel.Text = "Fade In Time: " + FadeInTimeTrackbar.Value.ToString() + "(s)";
            FadeTimeLabel.Text = "Fade Out Time: " + FadeTimeTrackBar.Value.ToString() + "(s)";
        }

        #endregion

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            search_mode = 4;
        }

        /// <summary>
        /// The two padlock pictures overlap and exactly one is visible; clicking the locked one
        /// unlocks the mixer.
        /// </summary>
        private void picture_lock_Click(object sender, EventArgs e)
        {
            mixer_locked = false;
            picture_lock.Visible = false;
            picture_unlock.Visible = true;
        }

        /// <summary>
        /// Clicking the unlocked picture locks the mixer, so on old loop-through firmware A Audio
        /// moves drag the other bars.
        /// </summary>
        private void picture_unlock_Click(object sender, EventArgs e)
        {
            mixer_locked = true;
            picture_lock.Visible = true;
            picture_unlock.Visible = false;
        }


        #region Lock or unlock the ip of the back up connect
        /// <summary>
        /// Under an editable level with connect-back not set to day 10, each server uses its IP
        /// field or its DNS field according to its radio; otherwise all address and port fields are
        /// disabled.
        /// </summary>
        private void HandleIPChanging()
        {
            if (mTotalGlobal.Unit.ConnectBackDay != 10 && (m_currentLock == LockValues.LockNone || m_currentLock == LockValues.LockSearchAndIP || m_currentLock == LockValues.LockSearch))
            {
                ConnectBackIP1Text.Enabled = ConnectByIP1Radio.Checked;
                ConnectBackIP2Text.Enabled = ConnectByIP2Radio.Checked;
                // DNS names and the port combos need firmware above 7.2; at exactly 7.2 the DNS
                // fields stay disabled and the port combos keep their earlier state.
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) > 7.2M)
                {
                    ConnectByDNS2Text.Enabled = !ConnectByIP2Radio.Checked;
                    ConnectByDNS1Text.Enabled = !ConnectByIP1Radio.Checked;
                    ConnectBackPortCombo.Enabled = true;
                    ConnectBackPort2Combo.Enabled = true;
                }
                else
                {
                    ConnectByDNS2Text.Enabled = false;
                    ConnectByDNS1Text.Enabled = false;
                }
            }
            else
            {
                // Under LockAll or LockLevel1, or with connect-back set to NEVER, none of the
                // addresses or ports can be edited.
                bool enable = false;
                ConnectBackIP1Text.Enabled = enable;
                ConnectByDNS1Text.Enabled = enable;
                ConnectBackPortCombo.Enabled = enable;
                ConnectBackIP2Text.Enabled = enable;
                ConnectByDNS2Text.Enabled = enable;
                ConnectBackPort2Combo.Enabled = enable;
            }
        }
        #endregion

        /// <summary>
        /// Applies only under the editable levels, so under LockAll and LockLevel1 the states set
        /// by Lock stay as they are.
        /// </summary>
        private void LockConnectBackSettings(bool enable)
        {
            if (m_currentLock == LockValues.LockNone || m_currentLock == LockValues.LockSearchAndIP || m_currentLock == LockValues.LockSearch)
            {
                ConnectBackRetriesCombo.Enabled = enable;
                ConnectBackStartTimePicker.Enabled = enable;
                ConnectBackStopTimePicker.Enabled = enable;
                ConnectBackMinsCombo.Enabled = enable;
                ConnectByIP1Radio.Enabled = enable;
                ConnectByIP2Radio.Enabled = enable;

                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) > 7.2M)
                {
                    ConnectByDNS1Radio.Enabled = enable;
                    ConnectByDNS2Radio.Enabled = enable;
                }
                else
                {
                    ConnectByDNS1Radio.Enabled = false;
                    ConnectByDNS2Radio.Enabled = false;
                }

                // The day combo is never disabled here, so a user who picked NEVER can still pick
                // another day and turn the schedule back on.
                if (enable)
                {
                    
                    ConnectBackDayCombo.Enabled = enable;
                }
                
            }
        }

        /// <summary>
        /// Choosing NEVER disables the schedule fields and any other day enables them; the change
        /// is passed to ValueChanged even during Reset.
        /// </summary>
        private void ConnectBackDayCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                if (ConnectBackDayCombo.SelectedItem.ToString().Equals("NEVER"))
                {
                    LockConnectBackSettings(false);
                }
                else
                    LockConnectBackSettings(true);
            }

            ValueChanged(sender, e);
        }

        /// <summary>
        /// Keeps only the digits of the typed port, for example "30a20" becomes 3020, and values
        /// above 65535 are replaced by 65535.
        /// </summary>
        private void ConnectBackPortCombo_TextChanged(object sender, EventArgs e)
        {
            String p = "0";
            if (sender == ConnectBackPortCombo)
                p = ConnectBackPortCombo.Text;
            if (sender == ConnectBackPort2Combo)
                p = ConnectBackPort2Combo.Text;

            String s = "";
            int port;

            foreach (char c in p)
            {
                if (char.IsDigit(c))
                {
                    s += c.ToString();
                }
            }

            // With no digits the box is left empty but the unit still gets port 3020.
            port = 3020;
            if (s.Length > 0)
            {
                port = Convert.ToInt32(s);
                if (port > 65535)
                {
                    s = "65535";
                    port = 65535;
                }
            }
            // Writes the parsed value into the unit at once, highlights the caption and raises
            // DataChanged under the port's setting name.
            if (sender == ConnectBackPortCombo)
            {
                ConnectBackPortCombo.Text = s;
                mTotalGlobal.Unit.ConnectBackPort = Convert.ToUInt16(port);
                ConnectBackPortLabel.ForeColor = SystemColors.Highlight;
                OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("ConnectBackPort", port));
            }
            else
            {
                ConnectBackPort2Combo.Text = s;
                mTotalGlobal.Unit.ConnectBackPort2 = Convert.ToUInt16(port);
                ConnectBackPort2Label.ForeColor = SystemColors.Highlight;
                OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("ConnectBackPort2", port));
            }

        }

        private void AvailableMemoryLabel_Click(object sender, EventArgs e)
        {

        }

        private void AvailableMemoryProgressBar_Click(object sender, EventArgs e)
        {

        }

        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }

        private void UnitIPAddressLabel_Click(object sender, EventArgs e)
        {

        }

        private void UnitIPAddressText_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shown from the notice button that Reset and firmChange make visible for outdated
        /// firmware.
        /// </summary>
        private void fw_warning_Click(object sender, EventArgs e)
        {
            String s = "The firmware is out of date.\r\nThe firmware can be found in the Firmware folder\r\nof the TALVONIA Studio install folder on this computer.";
            MessageBox.Show(s, "Firmware Notice");
        }

        /// <summary>
        /// During Reset the unit's flag is not rewritten, because Reset set the radios from that
        /// same flag.
        /// </summary>
        private void ConnectByIP1Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                if (ConnectByIP1Radio.Checked) mTotalGlobal.Unit.ConnectByIP1 = true;
                else mTotalGlobal.Unit.ConnectByIP1 = false;
            }
            ValueChanged(sender, e);
        }

        /// <summary>
        /// Only the IP radio of each pair writes the unit flag; the DNS radio's change reaches
        /// ValueChanged, and its pair's IP radio raises its own change.
        /// </summary>
        private void ConnectByDNS1Radio_CheckedChanged(object sender, EventArgs e)
        {
            ValueChanged(sender, e);
        }

        private void ConnectByIP2Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                if (ConnectByIP2Radio.Checked) mTotalGlobal.Unit.ConnectByIP2 = true;
                else mTotalGlobal.Unit.ConnectByIP2 = false;
            }
            ValueChanged(sender, e);
        }

        private void ConnectByDNS2Radio_CheckedChanged(object sender, EventArgs e)
        {
            ValueChanged(sender, e);
        }

        /// <summary>
        /// Copies the bound unit's serial number to the clipboard.
        /// </summary>
        private void sncopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(mTotalGlobal.Unit.SerialNo);
        }
        #region Firmware Combo
        /// <summary>
        /// Replaces the unit's firmware string with the picked version and marks the change in
        /// logclass.firmwareChanged.
        /// </summary>
        private void gFirmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mTotalGlobal != null)
            {
                mTotalGlobal.Unit.Firmware = gFirmComboBox.SelectedItem.ToString();
                firmChange();
                logclass.firmwareChanged = true;
            }
        }

        /// <summary>
        /// Repeats the version-dependent layout from Reset for a newly picked firmware; the
        /// thresholds must match Reset's or the two paths show different layouts.
        /// </summary>
        private void firmChange()
        {
            try
            {
                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.21M)
                {
                    ConnectBackPort2Combo.Visible = false;
                    ConnectBackPort2Label.Visible = false;
                }
                else
                {
                    ConnectBackPort2Combo.Visible = true;
                    ConnectBackPort2Label.Visible = true;
                }

                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7M)
                {
                    BtoALoopModeCheck.Visible = true;
                    picture_lock.Visible = true;
                    Proxy.Visible = false;
                }
                else
                {
                    picture_lock.Visible = false;
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.15M && proxyStateButton.Text == "Hide") Proxy.Visible = true;
                    else Proxy.Visible = false;

                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.27M)
                    {
                        BtoALoopModeCheck.Visible = true;
                    }
                    else
                    {
                        BtoALoopModeCheck.Visible = false;
                        BtoALoopModeCheck.Checked = false;
                    }
                }

                if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.0M)
                {
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7.2M)
                    {
                        fw_warning.Visible = true;
                    }
                    else
                    {
                        fw_warning.Visible = false;
                    }
                }
                else
                {
                    if (Convert.ToDecimal(mTotalGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 6.7M)
                    {
                        fw_warning.Visible = true;
                    }
                    else
                    {
                        fw_warning.Visible = false;
                    }
                }
            }
            catch (Exception) { ;/* Ignored */ }

            // Labels and connect-back enabling run outside the try, so they update even when the
            // version checks above throw.
            InitializeTrackbarLabels(true);
            LockConnectBackSettings((mTotalGlobal.Unit.ConnectBackDay != 10));
        }
        #endregion

        /// <summary>
        /// Raised when the play-log checkbox changes on form 2.
        /// </summary>
        public event EventHandler PlayLogEnabledChanged;

        /// <summary>
        /// Saves the new play-log choice for this serial number in the database; changes made by
        /// Reset are skipped.
        /// </summary>
        private void enablePlayLog_CheckedChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                SQLAccess.TALVONIAStudioDatabase.AddModifyLogging(mTotalGlobal.Unit.SerialNo, enablePlayLog.Checked);
                if (OpenForm == 2)
                {
                    PlayLogEnabledChanged.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The button text doubles as the panel state, and Reset and firmChange read "Hide" to
        /// decide whether the proxy panel stays visible.
        /// </summary>
        private void proxyStateButton_Click(object sender, EventArgs e)
        {
            if (proxyStateButton.Text == "Show")
            {
                proxyStateButton.Text = "Hide";
                this.Proxy.Visible = true;
                proxyBox.Height = proxyBox.Size.Height + 20;
                Proxy.BringToFront();
            }
            else
            {
                proxyStateButton.Text = "Show";
                this.Proxy.Visible = false;
                proxyBox.Height = proxyBox.Size.Height - 20;
            }
        }

        /// <summary>
        /// Public delegate field called with the new checked state of the genre-play checkbox.
        /// </summary>
        public EventHandler<Boolean> EnableGenrePlayChecked;

        private void EnableGenrePlayCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            if (EnableGenrePlayChecked != null)
            {
                EnableGenrePlayChecked(this, EnableGenrePlayCheckBox.Checked);
            }
        }

        private void Unit1FormControl_Load(object sender, EventArgs e)
        {

        }

        private String toolTipMessage = "";
        private bool toolTipSet = false;

        /// <summary>
        /// Chooses the genre-play tooltip: 1 means capable but with an empty library, 2 means no
        /// message, 3 means the wrong form, and any other value means the unit is not capable.
        /// </summary>
        public void SetToolTip(byte type)
        {
            toolTipMessage = "This unit is not GenrePlay capable. Update the\r\nunits firmware to 7.38.A1 or above to use this fuction.";
            if (type == 1)
            {
                toolTipMessage = "This unit is GenrePlay capable. However you must have at least one\r\nGenre, loaded with at least one file, in your GenrePlay Library.";
            }
            else if (type == 2)
            {
                toolTipMessage = "";
            }
            else if (type == 3)
            {
                toolTipMessage = "GenrePlay adjustments cannot be made from Connect-Backs or Loads.\r\nSwitch over to the Customer form and make your changes there.";
            }
        }

        /// <summary>
        /// Tooltip shown while the pointer is over the genre-play checkbox, created once on entry
        /// and released on exit.
        /// </summary>
        private ToolTip gCheckTip;
        /// <summary>
        /// Tests the child under the pointer on each move; toolTipSet keeps one tooltip per visit
        /// instead of creating a new one on every move.
        /// </summary>
        private void groupBox4_MouseMove(object sender, MouseEventArgs e)
        {
            Control childAtMouse = groupBox4.GetChildAtPoint(e.Location);
            if (childAtMouse != null && childAtMouse.Name == "EnableGenrePlayCheckBox")
            {
                if (!toolTipSet)
                {
                    gCheckTip = new ToolTip();
                    gCheckTip.ShowAlways = true;
                    gCheckTip.Show(toolTipMessage, EnableGenrePlayCheckBox, EnableGenrePlayCheckBox.Width / 2, EnableGenrePlayCheckBox.Height / 2);
                    toolTipSet = true;
                }
            }
            else
            {
                if (toolTipSet)
                {
                    gCheckTip.Hide(groupBox4);
                    gCheckTip = null;
                    toolTipSet = false;
                }
            }
        }



	
        #endregion

        #region Dispose Class
        /// <summary>
        /// Disposes the designer's component container, which owns imageList1, before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
