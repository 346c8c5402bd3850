/*
 * Works out the main window's title, its status-bar customer/serial label, and which menus,
 * toolbar buttons and child panels can be used, from the current screen mode and connection
 * activity. MainLock first builds the title and label from Global.Customer and Global.Unit, then
 * runs CheckUserChanges, except in Group mode. It then chooses one of two paths. If a connect,
 * upload or download is in progress, the screen is locked down. Otherwise the controls are set for
 * the mode in logclass.GlobalOpenForm: Group, Add/Edit, Show or ConnectClosed. refreshTimer_Click
 * resets a shared connect-time value and hides its own control.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using SQLAccess;
using iScent2Library;
using System.ComponentModel;
using NetConnect;
using CustomerFormControl;
using BrinoFen;
using Unit1FormControl;
using Unit2FormControl;
using Unit3FormControl;
using Unit4FormControl;
using PlayScheduleTab;
using StreamControl;
using LCDControl;
using melbeVik2Library;
using System.Linq;



namespace syneNex
{
    public partial class MainForm : System.Windows.Forms.Form, ButtonsUI
    {
        #region " MainLock "
        /// <summary>
        /// Called to bring the whole UI in line with the current state. It reads the connecting,
        /// uploading and downloading flags, GroupMode, labelHold and logclass.GlobalOpenForm, and
        /// writes Enabled, Visible and Text on many controls. Each branch sets only the controls it
        /// names. Anything a branch skips keeps the state an earlier call left. For example, Show
        /// and ConnectClosed never touch ScheduleLoad or ScheduleButton.
        /// </summary>
        void MainLock()
        {
            
                // Holds the window-title prefix. It is used both for the Group Editor title and
                // for the plain title further down.
                string Label;

                Label = "quaroMex Studio Management";


                // Any private-label setting other than NotPrivateLabel swaps in the shorter
                // generic prefix.
                if (constants.privateLabel != constants.Label_Enum.NotPrivateLabel)
                {
                    Label = "Management";
                }


                // In Group mode the title becomes, for example, "Management: Group Editor", and
                // the status label is left as it was. Only the other modes rebuild it.
                if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.Group)
                {
                    this.Text = Label + ": Group Editor";
                }
                else
                {

                // Stays true until one of the four label formats below is written. While it is
                // true, the label is cleared later on.
                bool done=true;
                    // The label is rebuilt only when both customer and serial are non-null and
                    // labelHold is null. A non-null labelHold leaves the current text alone, in
                    // this block and in the clearing step below.
                    if (Global.Customer.Customer != null && Global.Unit.SerialNo != null && labelHold == null)
                    {
                        // At least one of customer or serial must be non-empty. If both are "", no
                        // format is written and the label ends up cleared.
                        if (Global.Customer.Customer != "" || Global.Unit.SerialNo != "")
                        {

                            string CustString = Global.Customer.Customer;

                            // Caps the name at 55 characters. A 60-character name keeps its first
                            // 52 characters, drops trailing spaces, and gains "...", giving 55 or
                            // fewer. A name of exactly 55 characters is kept whole.
                            if (CustString.Count() > 55)
                            {
                                CustString = CustString.Substring(0, 52).TrimEnd() + "...";
                            }
                            // Four formats, chosen by whether the name and the unit type are
                            // empty. Example: customer "Acme", serial "123", type "X" gives " Acme
                            // - SN: 123 - X". Every format includes "SN:", even when the serial
                            // itself is empty.
                            if (CustString != "" && Global.Unit.UnitType != "")
                            {
                                // In every format, each carriage return in the serial number is
                                // replaced with a '\0' character rather than removed.
                                toolStripLabel2.Text = " " + CustString + " - SN: " + Global.Unit.SerialNo.Replace('\r', '\0') + " - " + Global.Unit.UnitType;
                                done = false;
                            }
                            else if (CustString != "")
                            {
                                toolStripLabel2.Text = " " + CustString + " - SN: " + Global.Unit.SerialNo.Replace('\r', '\0');
                                done=false;
                            }
                            else if (Global.Unit.UnitType != "")
                            {
                                toolStripLabel2.Text = " " + "SN: " + Global.Unit.SerialNo.Replace('\r', '\0') + " - " + Global.Unit.UnitType;
                                done=false;
                            }
                            else
                            {
                                // Fallback when both the customer name and the unit type are
                                // empty: only the serial is shown.
                                toolStripLabel2.Text = " " + "SN: " + Global.Unit.SerialNo.Replace('\r', '\0');
                                done=false;

                            }
                        }
                    }



                    // Clears any stale text when no format was written above, as long as labelHold
                    // does not hold it.
                    if (done && labelHold==null)
                    {
                        toolStripLabel2.Text="";

                    }


                    // Continue the normal process
                    this.Text = Label;


                }
            
            // Group mode skips CheckUserChanges. Every other mode runs it before any control
            // states are set below.
            if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.Group)
            {
            }
            else
            {

                CheckUserChanges();

            }

            // The remote-trigger menu is usable only while no connect, upload or download is
            // running.
            if (!connecting && !uploading && !downloading)
            {
                remoteTriggerMenu.Enabled = true;
            }
            else
            {
                remoteTriggerMenu.Enabled = false;
            }

            // Busy path: while any transfer or connection is active, navigation, record editing,
            // saving and most commands are switched off. The Group, Add/Edit, Show and
            // ConnectClosed handling in the else branch is skipped entirely.
            if (connecting || uploading || downloading)
            {

                NavigatorMoveFirstItem.Enabled = false;
                NavigatorMoveLastItem.Enabled = false;
                NavigatorMovePreviousItem.Enabled = false;
                NavigatorMoveNextItem.Enabled = false;
                NavigatorPositionItem.Enabled = false;
                EnableNavBar(false);

                CustomersToolStripButton.Enabled = false;
                NewToolStripButton.Enabled = false;
                DeleteToolStripButton.Enabled = false;
                if (DirectConnect != null)
                {
                    if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    {
                        if (DirectConnect.DIALED == true)
                        {
                            DisconnectToolStripButton.Enabled = true;
                        }
                        else
                        {
                            DisconnectToolStripButton.Enabled = false;
                        }
                    }

                    else
                    {

                        DisconnectToolStripButton.Enabled = true;

                    }

                }
                else
                {
                    DisconnectToolStripButton.Enabled = true;
                }

                DisconnectToolStripButton.Enabled = true;
                // Upload, download and groups stay off while busy, so a second transfer cannot be
                // started from the toolbar.
                UploadToolStripButton.Enabled = false;
                DownloadToolStripButton.Enabled = false;
                GroupsToolStripButton.Enabled = false;

                SaveMenuItem.Enabled = false;
                SaveToolStripButton.Enabled = false;
                CancelMenuItem.Enabled = false;
                CancelToolStripButton.Enabled = false;
                ReportToolStripButton.Enabled = false;
                // Exit is disabled here too, so the window's exit menu cannot be used during a
                // transfer.
                ExitMenuItem.Enabled = false;
                CustomersMenuItem.Enabled = false;
                LoadsMenuItem.Enabled = false;
                LoadsToolStripButton.Enabled = false;
                ConnectBacksMenuItem.Enabled = false;
                ConnectBacksToolStripButton.Enabled = false;
                NewMenuItem.Enabled = false;
                DeleteMenuItem.Enabled = false;
                ConnectMenuItem.Enabled = false;
                ConnectToolStripButton.Enabled = false;
                DisconnectMenuItem.Enabled = false;
                UploadMenuItem.Enabled = false;
                DownloadMenuItem.Enabled = false;
                GroupsMenuItem.Enabled = false;
                refresh_view.Enabled = false;
                melbeVikSchedule.Enabled = false;
                customersearch.Enabled = false;
                toolstripFactoryReset.Enabled = false;
                toolstripFirmwareUpdate.Enabled = false;

                //customer lock

                customerControl.Lock(CustomerControl.LockValues.AllDisabled);

                //unit lock

                unit1Form.Lock(Unit1FormControl.Unit1FormControl.LockValues.AllDisabled);
                // The customer panel and all four unit panels get AllDisabled. The schedule, LCD
                // and stream panels below get a grey-enabled value instead.
                unit2FormControl.Lock(Unit2FormControl.Unit2FormControl.LockValues.AllDisabled);
                unit3FormControl1.Lock(Unit3FormControl.Unit3FormControl.LockValues.AllDisabled);
                unit4Form1.Lock(Unit4Form.LockValues.AllDisabled);

                ChannelAControl.Lock(PlayScheduleControl.LockValues.AllGreyEnable);
                ChannelBControl.Lock(PlayScheduleControl.LockValues.AllGreyEnable);

                lcdControl11.Lock(LCDControl1.LockValues.AllGreyEnabled);

                streamControl1.Lock(StreamControl.StreamControl.LockValues.AllGreyEnabled);
                // Both XMLEnable arguments are 0 while busy. The mode branches below pass 1s in
                // some cases.
                XMLEnable(0, 0);



            }
            else
            {
                // The four mode checks are separate if statements, not else-if. A GlobalOpenForm
                // value matching none of them leaves every control below untouched, except the
                // remote-trigger menu set above.
                if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.Group)
                {
        
                    NavigatorMoveFirstItem.Enabled = false;
                    NavigatorMoveLastItem.Enabled = false;
                    NavigatorMovePreviousItem.Enabled = false;
                    NavigatorMoveNextItem.Enabled = false;
                    NavigatorPositionItem.Enabled = false;
                    EnableNavBar(false);
                    ReportMenuItem.Enabled = true;
                    ExitMenuItem.Enabled = true;
                    CustomersMenuItem.Enabled = true;
                    LoadsMenuItem.Enabled = false;
                    LoadsToolStripButton.Enabled = false;
                    ConnectBacksMenuItem.Enabled = false;
                    ConnectBacksToolStripButton.Enabled = false;

                    GroupsToolStripButton.Enabled = false;
                    GroupsMenuItem.Enabled = false;

                    NewMenuItem.Enabled = false;
                    // Group mode passes (1,1) to XMLEnable when GroupMode is below 1, negatives
                    // included. Any value of 1 or more passes (0,0).
                    if (GroupMode < 1)
                    {
                        XMLEnable(1, 1);
                    }
                    else
                    {
                        XMLEnable(0, 0);


                    }

                    DeleteMenuItem.Enabled = false;
                    ConnectMenuItem.Enabled = false;
                    ConnectToolStripButton.Enabled = false;
                    DisconnectMenuItem.Enabled = false;
                    UploadMenuItem.Enabled = false;
                    DownloadMenuItem.Enabled = false;
                    CustomersToolStripButton.Enabled = true;
                    NewToolStripButton.Enabled = false;
                    DeleteToolStripButton.Enabled = false;
                    DisconnectToolStripButton.Enabled = false;
                    UploadToolStripButton.Enabled = false;
                    DownloadToolStripButton.Enabled = false;
                    ReportToolStripButton.Enabled = true;
                    refresh_view.Enabled = false;
                    melbeVikSchedule.Enabled = true;
                    customersearch.Enabled = false;
                    toolstripFactoryReset.Enabled = false;
                    // Firmware update in Group mode needs both the global
                    // AllowGroupFirmwareUpdates switch set to exactly 1 and
                    // UnitAllowsFirmwareUpdate approving the current serial.
                    if (logclass.AllowGroupFirmwareUpdates == 1)
                    {
                        toolstripFirmwareUpdate.Enabled = logclass.UnitAllowsFirmwareUpdate(Global.Unit.SerialNo);
                    }
                    else
                    {
                        toolstripFirmwareUpdate.Enabled = false;

                    }


                    //customer lock


                    customerControl.Lock(CustomerControl.LockValues.AllLocked);

                    //unit lock

                    unit1Form.Lock(Unit1FormControl.Unit1FormControl.LockValues.AllLocked);
                    // Group editing keeps the customer and unit panels at AllLocked, while the
                    // channel, LCD and stream panels stay fully enabled.
                    unit2FormControl.Lock(Unit2FormControl.Unit2FormControl.LockValues.AllLocked);
                    unit3FormControl1.Lock(Unit3FormControl.Unit3FormControl.LockValues.AllLocked);
                    unit4Form1.Lock(Unit4Form.LockValues.AllLocked);

                    ChannelAControl.Lock(PlayScheduleControl.LockValues.AllEnabled);
                    ChannelBControl.Lock(PlayScheduleControl.LockValues.AllEnabled);

                    lcdControl11.Lock(LCDControl1.LockValues.AllEnabled);

                    streamControl1.Lock(StreamControl.StreamControl.LockValues.AllEnabled);
                    // The group-load scheduler is shown only in Group mode. Add/Edit hides it
                    // again.
                    ScheduleLoad.Visible = true;
                    ScheduleLoad.Text = "Schedule Group Load";
                    // The group connect-back button appears only when GroupMode is exactly 0. Any
                    // other value, including negatives, hides it.
                    if (GroupMode == 0)
                    {
                        ScheduleButton.Text = "Schedule Group ConnectBack";
                        ScheduleButton.Visible = true;
                    } else
                    {
                        ScheduleButton.Visible = false;
                    }
                }
                // Add and Edit share one setup: navigation on, delete on, and every panel fully
                // enabled, so the record can be changed.
                if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.Add || logclass.GlobalOpenForm == CommonMethods.Calledfrom.Edit)
                {


                    NavigatorMoveFirstItem.Enabled = true;
                    NavigatorMoveLastItem.Enabled = true;
                    NavigatorMovePreviousItem.Enabled = true;
                    NavigatorMoveNextItem.Enabled = true;
                    NavigatorPositionItem.Enabled = true;
                    EnableNavBar(true);
                    ReportMenuItem.Enabled = true;
                    ExitMenuItem.Enabled = true;
                    CustomersMenuItem.Enabled = true;
                    LoadsMenuItem.Enabled = false;
                    LoadsToolStripButton.Enabled = false;
                    ConnectBacksMenuItem.Enabled = false;
                    ConnectBacksToolStripButton.Enabled = false;
                    GroupsToolStripButton.Enabled = false;
                    GroupsMenuItem.Enabled = false;

                    NewMenuItem.Enabled = false;
                    // An analog unit, as judged by logclass.IsUnitAnalog on the serial, gets
                    // XMLEnable(0,0). Any other unit gets (1,1).
                    if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    {
                        XMLEnable(0, 0);
                    }
                    else
                    {
                        XMLEnable(1, 1);
                    }
                    DeleteMenuItem.Enabled = true;
                    ConnectMenuItem.Enabled = false;
                    ConnectToolStripButton.Enabled = false;
                    DisconnectMenuItem.Enabled = false;
                    UploadMenuItem.Enabled = false;
                    DownloadMenuItem.Enabled = false;
                    CustomersToolStripButton.Enabled = true;
                    NewToolStripButton.Enabled = false;
                    DeleteToolStripButton.Enabled = true;
                    DisconnectToolStripButton.Enabled = false;
                    UploadToolStripButton.Enabled = false;
                    DownloadToolStripButton.Enabled = false;
                    ReportToolStripButton.Enabled = true;
                    refresh_view.Enabled = true;
                    melbeVikSchedule.Enabled = true;
                    customersearch.Enabled = true;
                    toolstripFactoryReset.Enabled = false;
                    toolstripFirmwareUpdate.Enabled = logclass.UnitAllowsFirmwareUpdate(Global.Unit.SerialNo);


                    //customer lock


                    customerControl.Lock(CustomerControl.LockValues.AllEnabled);

                    //unit lock

                    unit1Form.Lock(Unit1FormControl.Unit1FormControl.LockValues.AllEnabled);
                    unit2FormControl.Lock(Unit2FormControl.Unit2FormControl.LockValues.AllEnabled);
                    unit3FormControl1.Lock(Unit3FormControl.Unit3FormControl.LockValues.AllEnabled);
                    unit4Form1.Lock(Unit4Form.LockValues.AllEnabled);

                    ChannelAControl.Lock(PlayScheduleControl.LockValues.AllEnabled);
                    ChannelBControl.Lock(PlayScheduleControl.LockValues.AllEnabled);

                    lcdControl11.Lock(LCDControl1.LockValues.AllEnabled);

                    streamControl1.Lock(StreamControl.StreamControl.LockValues.AllEnabled);
                    // ScheduleButton is reused with the text "Schedule and Save" in this mode. Its
                    // text from Group mode is overwritten here.
                    ScheduleLoad.Visible = false;
                    ScheduleButton.Text = "Schedule and Save";
                    ScheduleButton.Visible = true;
                }
                // Show mode is the read-only browse view. Many choices below depend on
                // SaveToolStripButton.Enabled as it stands when MainLock runs. When it is enabled,
                // loads, connect-backs, connect and most toolbar commands stay off.
                if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.Show)
                {
                    NavigatorMoveFirstItem.Enabled = true;
                    NavigatorMoveLastItem.Enabled = true;
                    NavigatorMovePreviousItem.Enabled = true;
                    NavigatorMoveNextItem.Enabled = true;
                    NavigatorPositionItem.Enabled = true;
                    EnableNavBar(true);
                    ReportMenuItem.Enabled = true;
                    ExitMenuItem.Enabled = true;
                    CustomersMenuItem.Enabled = true;
                    
                    // The greeter test runs first, so a serial that passes it is not checked for
                    // analog in this chain. This branch sets neither LoadsToolStripButton nor
                    // ConnectBacksMenuItem, and both keep their earlier state.
                    if (logclass.IsUnitGreeter(Global.Unit.SerialNo))
                    {
                        LoadsMenuItem.Enabled = false;
                        ConnectBacksToolStripButton.Enabled = true;
                        XMLEnable(0, 0);

                    }
                    else if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    {
                        // For analog units only the loads controls follow the save state.
                        // ConnectBacksMenuItem is never set on this path, and the connect-backs
                        // button is only ever turned on here.
                        if (SaveToolStripButton.Enabled)
                        {
                            LoadsMenuItem.Enabled = false;
                            LoadsToolStripButton.Enabled = false;
                        }
                        else
                        {
                            LoadsMenuItem.Enabled = true;
                            LoadsToolStripButton.Enabled = true;
                            ConnectBacksToolStripButton.Enabled = true;
                        }
                        XMLEnable(0, 0);
                    }
                    else
                    {
                        // Units that are neither greeter nor analog have both their loads and
                        // connect-back controls, menu and toolbar, follow the save state. They are
                        // the only Show-mode case that passes XMLEnable(0,1).
                        if (SaveToolStripButton.Enabled)
                        {
                            LoadsMenuItem.Enabled = false;

                            ConnectBacksMenuItem.Enabled = false;
                            LoadsToolStripButton.Enabled = false;
                            ConnectBacksToolStripButton.Enabled = false;
                        }
                        else
                        {
                            LoadsMenuItem.Enabled = true;
                            ConnectBacksMenuItem.Enabled = true;
                            LoadsToolStripButton.Enabled = true;
                            ConnectBacksToolStripButton.Enabled = true;
                        }


                        XMLEnable(0, 1);
                    }

                    NewMenuItem.Enabled = true;
                    DeleteMenuItem.Enabled = true;
                    if (Global.Unit.SerialNo != null && SaveToolStripButton.Enabled == false)
                    {
                        if (Global.Unit.IPAddress.Length > 3 || logclass.IsUnitAnalog(Global.Unit.SerialNo) || logclass.IsUnitGreeter(Global.Unit.SerialNo))
                        {
                            ConnectMenuItem.Enabled = true;
                            // The Connect toolbar button needs at least one entry in
                            // SearchAssitant.SearchItems. The Connect menu item does not.
                            if (SearchAssitant.SearchItems.Count != 0)
                                ConnectToolStripButton.Enabled = true;
                            else
                                ConnectToolStripButton.Enabled = false;
                        }
                        else
                        {
                            ConnectMenuItem.Enabled = false;
                            ConnectToolStripButton.Enabled = false;
                        }
                    }
                    else
                    {
                        ConnectMenuItem.Enabled = false;
                        ConnectToolStripButton.Enabled = false;
                    }
                    DisconnectMenuItem.Enabled = false;
                    UploadMenuItem.Enabled = false;
                    DownloadMenuItem.Enabled = false;
                    // With Save enabled, group, customer, record and report commands are blocked
                    // while the schedule item stays on. Factory reset, firmware update and cancel
                    // are not set in this case.
                    if (SaveToolStripButton.Enabled)
                    {
                        GroupsMenuItem.Enabled = false;
                        GroupsToolStripButton.Enabled = false;
                        CustomersToolStripButton.Enabled = false;
                        NewToolStripButton.Enabled = false;
                        DeleteToolStripButton.Enabled = false;
                        ReportToolStripButton.Enabled = false;
                        refresh_view.Enabled = false;
                        melbeVikSchedule.Enabled = true;
                        customersearch.Enabled = false;
                    }
                    else
                    {
                        GroupsMenuItem.Enabled = true;
                        GroupsToolStripButton.Enabled = true;
                        CustomersToolStripButton.Enabled = true;
                        NewToolStripButton.Enabled = true;
                        DeleteToolStripButton.Enabled = true;
                        ReportToolStripButton.Enabled = true;
                        refresh_view.Enabled = true;
                        melbeVikSchedule.Enabled = true;
                        customersearch.Enabled = true;
                        // Only when Save is disabled does Show mode force factory reset, firmware
                        // update, disconnect, upload, download and cancel off.
                        toolstripFactoryReset.Enabled = false;
                        toolstripFirmwareUpdate.Enabled = false;
                        DisconnectToolStripButton.Enabled = false;
                        UploadToolStripButton.Enabled = false;
                        DownloadToolStripButton.Enabled = false;
                        CancelToolStripButton.Enabled = false;
                        CancelMenuItem.Enabled = false;



                    }


                    //customer lock


                    customerControl.Lock(CustomerControl.LockValues.AllClearText);

                    //unit lock

                    unit1Form.Lock(Unit1FormControl.Unit1FormControl.LockValues.AllShow);
                    // Show mode puts the customer panel in AllClearText and the unit panels in
                    // AllShow. The schedule, LCD and stream panels are greyed but enabled, the
                    // same as on the busy path.
                    unit2FormControl.Lock(Unit2FormControl.Unit2FormControl.LockValues.AllShow);
                    unit3FormControl1.Lock(Unit3FormControl.Unit3FormControl.LockValues.AllShow);
                    unit4Form1.Lock(Unit4Form.LockValues.AllShow);

                    ChannelAControl.Lock(PlayScheduleControl.LockValues.AllGreyEnable);
                    ChannelBControl.Lock(PlayScheduleControl.LockValues.AllGreyEnable);

                    lcdControl11.Lock(LCDControl1.LockValues.AllGreyEnabled);

                    streamControl1.Lock(StreamControl.StreamControl.LockValues.AllGreyEnabled);
                }
                // ConnectClosed blocks navigation and record management and offers download,
                // disconnect, factory reset and per-unit firmware update. The customer and unit
                // panels are greyed, while the schedule, LCD and stream panels stay editable.
                if (logclass.GlobalOpenForm == CommonMethods.Calledfrom.ConnectClosed)
                {
                    NavigatorMoveFirstItem.Enabled = false;
                    NavigatorMoveLastItem.Enabled = false;
                    NavigatorMovePreviousItem.Enabled = false;
                    NavigatorMoveNextItem.Enabled = false;
                    NavigatorPositionItem.Enabled = false;
                    EnableNavBar(false);
                    ReportMenuItem.Enabled = false;
                    ExitMenuItem.Enabled = false;
                    CustomersMenuItem.Enabled = false;
                    LoadsMenuItem.Enabled = false;
                    ConnectBacksMenuItem.Enabled = false;
                    LoadsToolStripButton.Enabled = false;
                    ConnectBacksToolStripButton.Enabled = false;
                    NewMenuItem.Enabled = false;
                    DeleteMenuItem.Enabled = false;
                    GroupsToolStripButton.Enabled = false;
                    GroupsMenuItem.Enabled = false;
                    ConnectMenuItem.Enabled = false;
                    ConnectToolStripButton.Enabled = false;
                    // Same analog rule as Add/Edit: analog units get XMLEnable(0,0), others (1,1).
                    if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    {
                        XMLEnable(0, 0);
                    }
                    else
                    {
                        XMLEnable(1, 1);
                    }
                    if (!uploading && !downloading)
                    {
                        DownloadMenuItem.Enabled = true;
                        DownloadToolStripButton.Enabled = true;
                        DisconnectMenuItem.Enabled = true;
                        DisconnectToolStripButton.Enabled = true;
                    }
                    else
                    {
                        DisconnectMenuItem.Enabled = false;
                        DisconnectToolStripButton.Enabled = false;
                        DownloadMenuItem.Enabled = false;
                        DownloadToolStripButton.Enabled = false;
                    }

                    CustomersToolStripButton.Enabled = false;
                    NewToolStripButton.Enabled = false;
                    DeleteToolStripButton.Enabled = false;
                    ReportToolStripButton.Enabled = false;
                    refresh_view.Enabled = false;
                    melbeVikSchedule.Enabled = true;
                    customersearch.Enabled = false;
                    // Factory reset is enabled in this mode. Firmware update depends on
                    // UnitAllowsFirmwareUpdate for the current serial.
                    toolstripFactoryReset.Enabled = true;
                    toolstripFirmwareUpdate.Enabled = logclass.UnitAllowsFirmwareUpdate(Global.Unit.SerialNo);


                    //customer lock


                    customerControl.Lock(CustomerControl.LockValues.AllGreyEnabled);

                    //unit lock

                    unit1Form.Lock(Unit1FormControl.Unit1FormControl.LockValues.AllGreyEnabled);
                    // Every unit panel is set to AllGreyEnabled, matching the customer panel
                    // above.
                    unit2FormControl.Lock(Unit2FormControl.Unit2FormControl.LockValues.AllGreyEnabled);
                    unit3FormControl1.Lock(Unit3FormControl.Unit3FormControl.LockValues.AllGreyEnabled);
                    unit4Form1.Lock(Unit4Form.LockValues.AllGreyEnabled);

                    // The channel, LCD and stream panels stay fully enabled in this mode, unlike
                    // the greyed customer and unit panels.
                    ChannelAControl.Lock(PlayScheduleControl.LockValues.AllEnabled);
                    ChannelBControl.Lock(PlayScheduleControl.LockValues.AllEnabled);

                    lcdControl11.Lock(LCDControl1.LockValues.AllEnabled);

                    streamControl1.Lock(StreamControl.StreamControl.LockValues.AllEnabled);
                }
            }

        }

        #endregion

        /// <summary>
        /// Click handler for the refreshTimer control. It zeroes BrinoFen.constants.connect_time
        /// and hides the control. Nothing here shows the control again.
        /// </summary>
        private void refreshTimer_Click(object sender, EventArgs e)
        {

            // connect_time is a static value shared across the program, so zeroing it here is seen
            // by every other reader of it.
            BrinoFen.constants.connect_time = 0;
            this.refreshTimer.Visible = false;
        }
    }
}
