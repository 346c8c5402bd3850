/*
 * Drives the main window's periodic refresh and handles its record commands: customers, loads,
 * connect-backs, delete, cancel, report, new, settings and exit. GuiTimer_Tick is the hub.
 * Handlers and child controls mostly raise flags or fields (reload, refresh, force_disconnect,
 * search_serial, search_mode, labelHold), and the next tick acts on them against whichever form
 * number logclass.GlobalOpenForm holds. While scentOpen is true, most commands go to the iScent
 * object instead of the local Database/Navigate path, and the tick skips its status, timeout and
 * menu logic. Deletes set reload rather than navigating, so the record list is rebuilt on the
 * following tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using iptb;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.IO;
using BrinoFen;
using CustomerFormControl;
using iScent2Library;

namespace syneNex
{
    partial class MainForm : ButtonsUI
    {
        /// <summary>
        /// Runs on every GuiTimer tick and polls shared state instead of waiting for events, so
        /// each flag it reads must be cleared here or by its owner or it will act again on the next
        /// tick.
        /// </summary>
        private void GuiTimer_Tick(object sender, EventArgs e)
        {
                        
            DateTime now;

            now = DateTime.Now;

            // Compares only date, hour and minute, so the labels are rewritten at most once per
            // minute even though the timer fires far more often.
            if(orgTime.Date != now.Date || orgTime.Hour != now.Hour || orgTime.Minute != now.Minute)
            {

                dateLabel.Text = now.Date.ToString("MM/dd/yyyy");
                // Forces the en-US culture so the AM/PM marker stays the same whatever the
                // machine's regional settings are.
                timeLabel.Text = now.ToString("hh:mm tt", new System.Globalization.CultureInfo("en-US"));
                orgTime = now;
            }


            // Detects a change of open form between ticks and reruns the search-box filter for the
            // new form, except when the previous value is 100.
            if(lastForm != logclass.GlobalOpenForm)
            {
                if(lastForm != 100)
                {
                    uniSearchToolStripTextBox_TextChanged(this, new EventArgs());
                }

                lastForm = logclass.GlobalOpenForm;
            }


            // On form 6 a firmware change clears the flag and resets both channel controls' PS day
            // options, but only when group streaming is on; otherwise the flag stays set until one
            // of those becomes true.
            if(logclass.GlobalOpenForm == 6)
            {
                if(logclass.firmwareChanged)
                {
                    if(GroupStream || GroupStreamRetain)
                    {
                        logclass.firmwareChanged = false;

                        ChannelAControl.ResetPsDayOptions(Global);
                        ChannelBControl.ResetPsDayOptions(Global);
                    }
                    
                }
            }


            // All the status, timeout and menu-state logic below runs only while the iScent view
            // is closed.
            if (!scentOpen)
            {

                // Blinks the indicator while connecting: wait counts 0..3, so the image toggles
                // between index 0 and 3 on every fourth tick. Tag mirrors the image index so later
                // checks can tell which image is showing.
                if (connecting)
                {
                    if (wait == 3)
                    {
                        if (this.IndicatorLabel.Image.Tag.ToString() == "0")
                        {
                            this.IndicatorLabel.Image = indiImageList.Images[3];
                            this.IndicatorLabel.Image.Tag = "3";
                        }
                        else
                        {
                            this.IndicatorLabel.Image = indiImageList.Images[0];
                            this.IndicatorLabel.Image.Tag = "0";
                        }

                        wait = 0;
                    }
                    else { wait++; }
                }
                else
                {
                    // Restores the plain index-0 image on the first tick, when no image is set
                    // yet, or once every activity has stopped and no countdown text is being held.
                    if (IndicatorLabel.Image == null || (this.IndicatorLabel.Image.Tag.ToString() != "0" && NavigatorLabel.Text != "Connection Idle" && labelHold == null && connecting == false && uploading == false && downloading == false))
                    {
                        this.IndicatorLabel.Image = indiImageList.Images[0];
                        this.IndicatorLabel.Image.Tag = "0";
                    }
                }


                // Shows image 1 when idle or connected, unless labelHold shows that the timeout
                // countdown currently owns the labels.
                if ((NavigatorLabel.Text == "Connection Idle" || logclass.connected == true) && labelHold == null)
                {
                    if (this.IndicatorLabel.Image.Tag.ToString() != "1")
                    {
                        this.IndicatorLabel.Image = indiImageList.Images[1];
                        this.IndicatorLabel.Image.Tag = "1";
                    }
                }


                if (reset_unit1form == true)
                {
                    this.unit1Form.Reset(Global, true, logclass.GlobalOpenForm);
                    this.reset_unit1form = false;
                }


                if (constants.reset_group_name == true)
                {
                    constants.reset_group_name = false;

                    customerControl.ResetGroupName();
                }

                
                // Hides the Help menu for any private-label build; the other branch only makes it
                // visible again and leaves Enabled as it was.
                if (constants.privateLabel != constants.PrivateLabelOptions.None)
                {
                    HelpMenu.Enabled = false;
                    HelpMenu.Visible = false;
                }
                else
                {
                    HelpMenu.Visible = true;
                }
                

                // Library validation is never offered for analog units, and for other units it is
                // blocked while any upload, download or connect is running.
                if (logclass.IsUnitAnalog(this.Global.Unit.SerialNo))
                {
                    this.validateLibraryFilesToolStripMenuItem.Enabled = false;
                }
                else
                {
                    if ((uploading == true || downloading == true) || connecting == true)
                        validateLibraryFilesToolStripMenuItem.Enabled = false;
                    else
                        validateLibraryFilesToolStripMenuItem.Enabled = true;
                }

                if (logclass.GlobalOpenForm == 1)
                {
                    if ((uploading == true || downloading == true) || connecting == true)
                        this.purgeActivityLogToolStripMenuItem.Enabled = false;
                    else
                        this.purgeActivityLogToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.purgeActivityLogToolStripMenuItem.Enabled = false;
                }

                // Bulk load deletion is enabled only on forms 3 or 1 while the Save button is
                // disabled, so it cannot run while Save is available.
                if ((logclass.GlobalOpenForm == 3 || logclass.GlobalOpenForm == 1) && SaveToolStripButton.Enabled == false)
                {
                    this.DeleteAllCompletedLoads.Enabled = true;
                    this.PurgeLoadDatabase.Enabled = true;
                }
                else
                {
                    this.DeleteAllCompletedLoads.Enabled = false;
                    this.PurgeLoadDatabase.Enabled = false;
                }

                if ((logclass.GlobalOpenForm == 4 || logclass.GlobalOpenForm == 1) && SaveToolStripButton.Enabled == false)
                {
                    this.DeleteCompletedConnectbacks.Enabled = true;
                }
                else
                {
                    this.DeleteCompletedConnectbacks.Enabled = false;
                }

                if (logclass.GlobalOpenForm == 1 && SaveToolStripButton.Enabled == false)
                {
                    this.codebaseImportWizardToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.codebaseImportWizardToolStripMenuItem.Enabled = false;
                }


                // force_disconnect is not cleared here, so Disconnect(false) repeats on every tick
                // until something else resets the flag.
                if (force_disconnect == true) { Disconnect(false); }

                // Inactivity timeout for form 2: connect_time counts idle ticks and is zeroed by
                // any transfer or by leaving form 2. At 2700 the countdown starts: (300000 -
                // 2700*100)/1000 = 30 seconds, and at 2950 it shows 5. Past 3000 the session is
                // disconnected.
                if (logclass.GlobalOpenForm == 2)
                {
                    if ((uploading == true || downloading == true) || connecting == true)
                    { constants.connect_time = 0; }
                    else
                    {
                        constants.connect_time++;

                        if (constants.connect_time > 3000)
                        {
                            constants.connect_time = 0;

                            this.Disconnect(false);

                            DialogResult res1 = MessageBox.Show("Your session has ended due to inactivity", "Session End", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            NavigatorLabel.Text = "";

                            // labelHold holds "formLabel|toolStripLabel2" saved when the countdown
                            // began; splitting on '|' puts both texts back after the forced
                            // disconnect.
                            if (labelHold != null && labelHold != "")
                            {

                                this.formLabel.Text = labelHold.Split('|')[0];
                                this.toolStripLabel2.Text = labelHold.Split('|')[1];
                                refreshTimer.Visible = false;

                                labelHold = null;

                                this.IndicatorLabel.Image = indiImageList.Images[0];
                                this.IndicatorLabel.Image.Tag = "0";

                            }

                        }
                        else if (constants.connect_time * 100 >= 270000)
                        {
                            // Saves the original label texts only once, on the first countdown
                            // tick, so later ticks cannot overwrite them with countdown text.
                            if (labelHold == null)
                            { labelHold = formLabel.Text + "|" + toolStripLabel2.Text; }

                            this.formLabel.Text = "";
                            this.toolStripLabel2.Text = "Connection will timeout in: " + ((300000 - (constants.connect_time * 100)) / 1000).ToString() + " Seconds -";
                            refreshTimer.Visible = true;

                            // Same four-tick blink as while connecting, but it alternates with
                            // image 2 to flag the pending timeout.
                            if (wait == 3)
                            {
                                if (this.IndicatorLabel.Image.Tag.ToString() == "0")
                                {
                                    this.IndicatorLabel.Image = indiImageList.Images[2];
                                    this.IndicatorLabel.Image.Tag = "2";
                                }
                                else
                                {
                                    this.IndicatorLabel.Image = indiImageList.Images[0];
                                    this.IndicatorLabel.Image.Tag = "0";
                                }

                                wait = 0;
                            }
                            else { wait++; }
                        }
                        else
                        {
                            // Activity resumed before the limit (connect_time was zeroed), so the
                            // held labels come back and the indicator returns to image 1.
                            if (labelHold != null && labelHold != "")
                            {

                                this.formLabel.Text = labelHold.Split('|')[0];
                                this.toolStripLabel2.Text = labelHold.Split('|')[1];
                                refreshTimer.Visible = false;

                                labelHold = null;

                                this.IndicatorLabel.Image = indiImageList.Images[1];
                                this.IndicatorLabel.Image.Tag = "1";

                            }
                        }
                    }
                }
                else
                {
                    // Leaving form 2 resets the idle count and ends any countdown, so a new
                    // session always starts from zero.
                    constants.connect_time = 0;

                    if (labelHold != null && labelHold != "")
                    {

                        this.formLabel.Text = labelHold.Split('|')[0];
                        this.toolStripLabel2.Text = labelHold.Split('|')[1];
                        refreshTimer.Visible = false;

                        labelHold = null;

                        this.IndicatorLabel.Image = indiImageList.Images[1];
                        this.IndicatorLabel.Image.Tag = "1";

                    }
                }



                // Serial search requests come in from elsewhere through constants.search_serial,
                // which is cleared before navigating so the request runs once. With commas, the
                // third field picks the form: "x,y,3" goes to form 3 and any other value goes to
                // form 4. A bare serial goes to form 1.
                if (constants.search_serial.Length > 0)
                {
                    string temp = constants.search_serial;

                    bool s = false;

                    if(temp.Contains(","))
                    {
                        constants.search_serial = "";

                        byte wf = 4;

                        if (Convert.ToByte(temp.Split(',')[2]) == 3)
                        {
                            wf = 3;
                        }

                        Navigate("BYSNID:" + temp, wf, s);
                    }
                    else
                    {
                        constants.search_serial = "";

                        Navigate("BYSN:" + temp, 1, s);
                    }
                }

                // Each child control asks for the search window by setting its search_mode. The
                // request is consumed only when no search window exists, so it stays pending while
                // one is open and only one window is ever shown.
                if(customerControl.search_mode != 0)
                {
                    if(search == null)
                    {
                        NewSearch();
                        customerControl.search_mode = 0;


                        search.Show();
                    }
                }



                if (unit1Form.search_mode != 0)
                {
                    if (search == null)
                    {
                        NewSearch();
                        unit1Form.search_mode = 0;


                        search.Show();
                    }
                }


                if (unit2FormControl.search_mode != 0)
                {
                    if (search == null)
                    {
                        NewSearch();
                        unit2FormControl.search_mode = 0;


                        search.Show();
                    }
                }


                if (unit3FormControl1.search_mode != 0)
                {
                    if (search == null)
                    {
                        NewSearch();
                        this.unit3FormControl1.search_mode = 0;


                        search.Show();
                    }
                }


                if (unit4Form1.search_mode != 0)
                {
                    if (search == null)
                    {
                        NewSearch();
                        this.unit4Form1.search_mode = 0;


                        search.Show();
                    }
                }


                // A positive value becomes at least 2 and opens Settings on this tick. A negative
                // value only moves toward zero, for example -2 becomes -1 and then 0, and never
                // opens the dialog.
                if (force_settings_popup != 0)
                {
                    force_settings_popup += 1;

                    if (force_settings_popup >= 1)
                    {
                        force_settings_popup = 0;
                        ShowSettings();
                    }
                }


                // This check is always true inside the !scentOpen branch, so MainLock runs on
                // every tick here.
                if (scentOpen == false)
                {
                    MainLock();
                }



                // Maps the selected tab to a number from 1 to 13; if no listed tab is selected,
                // current_tab_view keeps its previous value.
                if (TabControl.SelectedTab == theCustomerTab) { current_tab_view = 1; }
                if (TabControl.SelectedTab == theILINK) { current_tab_view = 2; }
                if (TabControl.SelectedTab == theTELINK) { current_tab_view = 3; }
                if (TabControl.SelectedTab == theLARGETELINK) { current_tab_view = 4; }
                if (TabControl.SelectedTab == GenrePlayTab) { current_tab_view = 5; }
                if (TabControl.SelectedTab == tabChannelA) { current_tab_view = 6; }
                if (TabControl.SelectedTab == tabChannelB) { current_tab_view = 7; }
                if (TabControl.SelectedTab == theActivityTab) { current_tab_view = 8; }
                if (TabControl.SelectedTab == theSchedule) { current_tab_view = 9; }
                if (TabControl.SelectedTab == theFactory) { current_tab_view = 10; }
                if (TabControl.SelectedTab == theLCD) { current_tab_view = 11; }
                if (TabControl.SelectedTab == theStream) { current_tab_view = 12; }
                if (TabControl.SelectedTab == theGreeter) { current_tab_view = 13; }


                // Mirrors transfer progress from the constants fields onto the status bar while
                // uploading on form 2. Minimum and Maximum are written only when they change,
                // using the cached old_ values.
                if (logclass.GlobalOpenForm == 2)
                {
                    if (uploading == true)
                    {
                        try
                        {
                            if (old_pbar_min != constants.pbar_min)
                            {
                                NavigatorProgressBar.Minimum = Convert.ToInt32(constants.pbar_min);
                                old_pbar_min = constants.pbar_min;
                            }

                            if (old_pbar_max != constants.pbar_max)
                            {
                                NavigatorProgressBar.Maximum = Convert.ToInt32(constants.pbar_max);
                                old_pbar_max = constants.pbar_max;
                            }

                            // ProgressBar.Value throws ArgumentOutOfRangeException outside
                            // Minimum..Maximum; the catch writes the message to the console, and
                            // the bar updates again on a later tick.
                            NavigatorProgressBar.Value = Convert.ToInt32(constants.pbar_val);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    else
                    {
                        // Value is zeroed before Minimum and Maximum so the value is never outside
                        // the range while the range shrinks to 0..0.
                        this.NavigatorProgressBar.Value = 0;
                        this.NavigatorProgressBar.Minimum = 0;
                        this.NavigatorProgressBar.Maximum = 0;
                    }
                }
                else
                {
                    this.NavigatorProgressBar.Value = 0;
                    this.NavigatorProgressBar.Minimum = 0;
                    this.NavigatorProgressBar.Maximum = 0;
                }




                // Restores the record-type caption for forms 1, 3, 4 and 6, but not while
                // connecting or while the countdown owns the labels.
                if (connecting == false && labelHold == null)
                {
                    if (logclass.GlobalOpenForm == 1) formLabel.Text = "Customer:";
                    if (logclass.GlobalOpenForm == 3) formLabel.Text = "Load:";
                    if (logclass.GlobalOpenForm == 4) formLabel.Text = "Connect-Back:";
                    if (logclass.GlobalOpenForm == 6)
                    {
                        formLabel.Text = "Group:";

                        if (Global.Customer.GroupName == "") { toolStripLabel2.Text = "None Selected"; }
                        else { toolStripLabel2.Text = Global.Customer.GroupName; }
                    }
                }


                // Reloads the current form when a handler set reload or another part set
                // logclass.RefreshCustomer. Both flags are cleared first, so a reload requested
                // during the reload waits for the next tick.
                if (reload || logclass.RefreshCustomer)
                {
                    reload = false;
                    logclass.RefreshCustomer = false;

                    // After a save, both channel controls record which playlists were expanded
                    // before the reload rebuilds them, and the same expansion is applied again
                    // afterwards.
                    if(mJustSaved && ChannelAControl != null && ChannelBControl != null)
                    {
                        ChannelAControl.RememberPlaylistExpansion();
                        ChannelBControl.RememberPlaylistExpansion();
                    }

                    Navigate("RELOAD", logclass.GlobalOpenForm, false);

                    if(mJustSaved && ChannelAControl != null && ChannelBControl != null)
                    {
                        ChannelAControl.SetPlaylistExpansion();
                        ChannelBControl.SetPlaylistExpansion();
                    }

                    mJustSaved = false;
                    this.DoSearchReload();
                }


                if (refresh)
                {
                    refresh = false;
                    this.UpdateForms(true);
                }
            }
        }

        /// <summary>
        /// Reloads the current form and then reruns the open search window's query so its results
        /// reflect the reload. When called from the tick, RELOAD runs a second time here.
        /// </summary>
        public void DoSearchReload()
        {
            Navigate("RELOAD", logclass.GlobalOpenForm, false);

            if (search != null)
            {
                this.search.Search();
            }
        }

        /// <summary>
        /// Creates the search window with the main form's size and location and the current form
        /// number. The FormClosed hook clears the field so the tick can open a new one.
        /// </summary>
        private void NewSearch()
        {
            search = new CustomerSearch(logclass.GlobalOpenForm, this.Size, this.Location, this);

            search.Name = "search";

            search.FormClosed += new FormClosedEventHandler(SearchClosed);
        }


        /// <summary>
        /// Undocks the closed window and clears the field; without this the tick's search == null
        /// checks would block every later search request.
        /// </summary>
        private void SearchClosed(Object sender, FormClosedEventArgs e)
        {
            CustomControls.CustomDocking.UndockControl(search);

            search = null;
        }


        /// <summary>
        /// Closes the iScent connection and disposes it before the form goes away. DoEvents lets
        /// pending window messages from that teardown run before closing continues.
        /// </summary>
        private void MainForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if(iScent != null)
            {
                iScent.CloseCon();

                iScent.Dispose();

                iScent = null;

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Stops the timer so no tick runs against the closed form's controls.
        /// </summary>
        private void MainForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            GuiTimer.Enabled = false;
        }

        /// <summary>
        /// Sends the customer command to iScent as form 0 when that view is open; otherwise the
        /// local view opens on the first customer record.
        /// </summary>
        private void CustomersMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(0);

            }
            else
            {
                GotoCustomerView();
            }
        }

        private void GotoCustomerView()
        {
            Navigate("FIRST", 1, false);
        }

        /// <summary>
        /// Offers to create or browse loads. Pending edits are checked with CheckForSave(0) first.
        /// Button 1 reads the unit's record and creates an unscheduled load from it, then opens the
        /// last load, which is the new one. Button 2 opens the first load, and any other button
        /// does nothing.
        /// </summary>
        private void DoLoads()
        {
            CheckForSave(0);

            MyMessageBox res = new MyMessageBox(1, true);

            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (res.ButtonID == 1)
                {
                    string p = "";

                    Database.ReadDatabase(Global.Unit.SerialNo, Global, 0, 1, false, p, true);
                    Database.CreateLoadDatabase(Global.Unit.SerialNo, Global, DateTime.Now, DateTime.Now, "Not Scheduled", 0); //# Last Parm is 0 cause a New Load...
                    Navigate("LAST", 3, false);
                }
                else if (res.ButtonID == 2)
                {
                    Navigate("FIRST", 3, false);
                }
            }

            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

            // Reached after success or a caught error, because the catch only shows a message, so
            // the wait cursor is always cleared.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The toolbar button and the menu item both send form 2 to iScent and otherwise run the
        /// same DoLoads path.
        /// </summary>
        private void LoadsToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(2);

            }
            else
            {
                DoLoads();
            }
        }

        private void LoadsMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(2);

            }
            else
            {
                DoLoads();
            }
        }

        /// <summary>
        /// The toolbar button sends form 1 to iScent, while the menu item below sends form 5; both
        /// use DoConnectBacks locally.
        /// </summary>
        private void ConnectBacksToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(1);

            }
            else
            {
                DoConnectBacks();
            }
        }

        /// <summary>
        /// Creates or browses connect-backs. The dialog is told whether the unit is analog. Buttons
        /// 1 and 4 both create a record; button 1 then opens it, and button 4 only confirms with
        /// its ID. Button 2 opens the first connect-back.
        /// </summary>
        private void DoConnectBacks()
        {
            CheckForSave(0);

            MyMessageBox res = new MyMessageBox(4, logclass.IsUnitAnalog(Global.Unit.SerialNo));
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (res.ButtonID == 1 || res.ButtonID == 4)
                {
                    string p = "";


                    Database.ReadDatabase(Global.Unit.SerialNo, Global, 0, 1, false, p, true);
                    Database.CreateConnectBackDatabase(Global.Unit.SerialNo, Global, DateTime.Now, DateTime.Now, "Not Scheduled");

                    // Reads ScheduleID after the create call, copies it into UnitID with Ping
                    // cleared, and writes the record under that ID as form 4.
                    Global.Unit.UnitID = Global.Schedule.ScheduleID;
                    Global.Unit.Ping = 0;

                    Database.WriteDatabase(Global.Unit.SerialNo, Global, Global.Unit.UnitID, 4, 0, true);

                    if (res.ButtonID == 1)
                    {
                        Navigate("LAST", 4, false);
                    }
                    else
                    {
                        MessageBox.Show("Connect-Bak for unit: " + Global.Unit.SerialNo + " was created successfully!\n\nConnect-Back ID: " + Global.Schedule.ScheduleID.ToString(), "Connect-Back Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else if (res.ButtonID == 2)
                {
                    Navigate("FIRST", 4, false);
                }

            }

            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

            this.Cursor = Cursors.Default;
        }

        private void ConnectBacksMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(5);

            }
            else
            {
                DoConnectBacks();
            }
        }

        /// <summary>
        /// While on form 2, Cancel rereads the unit record and downloads the unit's data again on a
        /// lowest-priority background thread so the UI stays responsive. On other forms it reloads
        /// with form -1.
        /// </summary>
        private void CancelToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.ResetForms(true);

            }
            else
            {
                if (logclass.GlobalOpenForm == 2)
                {
                    string p = "";

                    Database.ReadDatabase(Global.Unit.SerialNo, Global, 0, 1, false, p, true);

                    DirectConnect.Global = Global;

                    DownloadUnitDataThread = new Thread(new ThreadStart(DownloadUnitData));
                    DownloadUnitDataThread.Priority = ThreadPriority.Lowest;
                    DownloadUnitDataThread.Start();
                }
                else
                {
                    Navigate("RELOAD", -1, false);
                }

            }
        }

        /// <summary>
        /// Unlike the toolbar button, the menu Cancel never starts a download; it always reloads
        /// with form -1.
        /// </summary>
        private void CancelMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.ResetForms(true);

            }
            else
            {
                Navigate("RELOAD", -1, false);
            }

        }

        /// <summary>
        /// Only forms 1, 3 and 4 launch the report designer, from a subfolder next to the entry
        /// assembly; other forms do nothing. Launch failures are shown as an error box.
        /// </summary>
        private void Report()
        {
            string strExeFile;
            Process ReportDesigner;

            switch (logclass.GlobalOpenForm)
            {
                case 1:
                case 3:
                case 4:
                    {
                        try
                        {
                            ReportDesigner = new Process();

                            strExeFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                            strExeFile += "\\talvonia_studio_reports\\talvonia studio report designer.exe";

                            ReportDesigner.StartInfo.FileName = strExeFile;
                            ReportDesigner.Start();
                        }

                        catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                    }
                    break;
            }
        }

        private void ReportMenuItem_Click(object sender, EventArgs e)
        {
            Report();
        }

        /// <summary>
        /// Shows the new-customer dialog modally. A non-null SerialToRoute means a customer was
        /// created: the list is reloaded and then routed to that serial. The dialog is disposed
        /// whether or not a customer was made.
        /// </summary>
        private void New()
        {
            NewCustomer nc = new NewCustomer(this);

            nc.ShowDialog();

            if (nc.SerialToRoute != null)
            {
                Navigate("RELOAD", logclass.GlobalOpenForm, false);
                NewRoute(nc);
                UpdateForms(true);
            }

            nc.Dispose();
        }

        /// <summary>
        /// Both refresh flags are cleared first so a pending timer reload cannot replace the
        /// navigation to the new serial.
        /// </summary>
        private void NewRoute(NewCustomer NewCustomer)
        {
            reload = false;
            logclass.RefreshCustomer = false;

            bool f = false;

            Navigate("BYSN:" + NewCustomer.SerialToRoute, -1, f);

            // Keeps the session only when the user asked to stay connected and the dialog did not
            // error out. A network client gives com 0; otherwise the modem client is used with com
            // 1, and the first modem's Validated is reset.
            if (NewCustomer.stayConnCheckBox.Checked == true && NewCustomer.erroredOut == false)
            {
                if (NewCustomer.itsClient != null)
                {

                    DirectConnect = new NetConnect.DirectConnect(NewCustomer.itsClient, null, NavigationBar, NavigatorLabel, toolStripLabel1);
                    DirectConnect.com = 0;

                }
                else
                {

                    DirectConnect = new NetConnect.DirectConnect(null, NewCustomer.itsModemClient, NavigationBar, NavigatorLabel, toolStripLabel1);
                    DirectConnect.com = 1;
                    BrinoFen.TALVONIAModems.Modems[0].Validated = 0;

                }

                // Switches to form 2 and marks the connection live before reading the unit into
                // DirectConnect's Global and starting the download.
                logclass.GlobalOpenForm = 2;
                logclass.connected = true;

                Database.ReadDatabase(NewCustomer.SerialToRoute, DirectConnect.Global, -1, 1, false, "", true);

                Download();
            }
        }

        /// <summary>
        /// For forms 1, 3 and 4, both Cancel controls being enabled is taken as unsaved changes,
        /// and the user can save through iScent or Save(0). Answering No discards them, and the
        /// application exits in every case.
        /// </summary>
        private void Exit()
        {
            DialogResult mbRes;
            switch (logclass.GlobalOpenForm)
            {
                case 1:
                case 3:
                case 4:
                    {
                        if (CancelMenuItem.Enabled == true && CancelToolStripButton.Enabled == true)
                        {
                            mbRes = MessageBox.Show("Do you wish to save your changes before continuing?", "Save Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (mbRes == DialogResult.Yes)
                            {
                                if (scentOpen)
                                {
                                    iScent.Save();
                                }
                                else
                                {
                                    Save(0);
                                }
                            }
                        }
                    }
                    break;
            }

            Application.Exit();
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void NewMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.SwitchForms(4);

            }
            else
            {
                New();
            }
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.Delete();

            }
            else
            {
                Delete();
            }
        }

        private void MenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Shows Settings modally behind a wait cursor; both the menu item and force_settings_popup
        /// on the tick lead here.
        /// </summary>
        private void ShowSettings()
        {
            this.Cursor = Cursors.WaitCursor;

            Settings SettingsWindow = new Settings();

            SettingsWindow.ShowDialog();

            this.Cursor = Cursors.Default;
        }

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        private void configureILinkDefaultSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            iLinkDefaults ild = new iLinkDefaults();

            ild.ShowDialog();
        }


        /// <summary>
        /// With iScent open the request goes to iScent with record type 1. Otherwise the first
        /// call, with false, supplies the count for the prompt, and only after Yes is it called
        /// with true. The reload keeps form 4 open if it is current and otherwise reloads with -1.
        /// </summary>
        private void DeleteCompletedConnectbacks_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.DeleteRecord("Completed", 1); //# cb

            }
            else
            {

                int numComplete = Database.DeleteCompleteCallback(false, 0);
                if (numComplete == 0)
                {
                    MessageBox.Show("There are no Completed Connect-Backs");
                }
                else
                {
                    string msg = "There are " + Convert.ToString(numComplete) + " Completed Connect-Backs\r\n";
                    msg += "Do you want to delete these?";
                    DialogResult res = MessageBox.Show(msg, "Confirm Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        numComplete = Database.DeleteCompleteCallback(true, 0);
                        MessageBox.Show("Operation Complete");
                        if (logclass.GlobalOpenForm == 4)
                        {
                            Navigate("RELOAD", logclass.GlobalOpenForm, false);
                        }
                        else
                        {
                            Navigate("RELOAD", -1, false);
                        }
                    }

                }
            }
        }


        
        /// <summary>
        /// Deletes by open form. Form 1 deletes the customer by serial only on Yes, so No and
        /// Cancel do the same. Forms 3 and 4 use a choice dialog: button 1 deletes the current
        /// record by UnitID, and button 2 deletes all records after a second warning. Success only
        /// sets reload, so the next tick refreshes the view.
        /// </summary>
        private void Delete()
        {
            this.Cursor = Cursors.WaitCursor;
            MyMessageBox res;
            switch (logclass.GlobalOpenForm)
            {
                case 1:
                    {
                        DialogResult DialogRes = MessageBox.Show("Are you sure you wish to permanently delete this Customer?", "Delete", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (DialogRes == DialogResult.Yes)
                        {
                            try
                            {
                                // user_changed is cleared before each delete call.
                                user_changed = false;

                                SQLAccess.TALVONIAStudioDatabase.DeleteRecord(Global.Unit.SerialNo, 1, false);

                                reload = true;
                            }

                            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        }
                    }
                    break;

                case 3:
                    {
                        res = new MyMessageBox(3, true);
                        this.Cursor = Cursors.WaitCursor;

                        if (res.ButtonID == 1)
                        {
                            try
                            {
                                user_changed = false;
                                SQLAccess.TALVONIAStudioDatabase.DeleteRecord(Global.Unit.UnitID, 3, false);

                                reload = true;
                            }

                            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        }
                        else if (res.ButtonID == 2)
                        {
                            DialogResult mbRes = MessageBox.Show("You are about to delete all of your Load records, including those that are still pending. Are you sure you wish to proceed?", "Delete All Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                            if (mbRes == DialogResult.Yes)
                            {
                                try
                                {
                                    user_changed = false;

                                    SQLAccess.TALVONIAStudioDatabase.DeleteRecord(null, 3, true);

                                    reload = true;
                                }

                                catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                            }
                        }
                    }
                    break;

                case 4:
                    {
                        res = new MyMessageBox(6, logclass.IsUnitAnalog(this.Global.Unit.SerialNo));
                        this.Cursor = Cursors.WaitCursor;
                        if (res.ButtonID == 1)
                        {
                            try
                            {
                                user_changed = false;

                                SQLAccess.TALVONIAStudioDatabase.DeleteRecord(Global.Unit.UnitID, 4, false);

                                reload = true;
                            }

                            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        }
                        else if (res.ButtonID == 2)
                        {
                            DialogResult mbRes = MessageBox.Show("You are about to delete all of your Connect-Back records, including those that are still pending. Are you sure you wish to proceed?", "Delete All Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (mbRes == DialogResult.Yes)
                            {
                                try
                                {
                                    user_changed = false;

                                    SQLAccess.TALVONIAStudioDatabase.DeleteRecord(null, 4, true);

                                    reload = true;
                                }

                                catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                            }
                        }
                    }
                    break;

            }

            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Same count, confirm, delete sequence as connect-backs, for loads: iScent gets record
        /// type 2, and the reload keeps form 3 open when it is current.
        /// </summary>
        private void DeleteAllCompletedLoads_Click(object sender, EventArgs e)
        {

            if (scentOpen)
            {

                iScent.DeleteRecord("Completed", 2); //# ld

            }
            else
            {

                int numComplete = Database.DeleteCompleteLoads(false);
                if (numComplete == 0)
                {
                    MessageBox.Show("There are no Completed Loads");
                }
                else
                {
                    string msg = "There are " + Convert.ToString(numComplete) + " completed Loads\r\n";
                    msg += "Do you want to delete these?";
                    DialogResult res = MessageBox.Show(msg, "Confirm Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (res == DialogResult.Yes)
                    {
                        numComplete = Database.DeleteCompleteLoads(true);
                        MessageBox.Show("Operation Complete");
                        if (logclass.GlobalOpenForm == 3)
                        {
                            Navigate("RELOAD", logclass.GlobalOpenForm, false);
                        }
                        else
                        {
                            Navigate("RELOAD", -1, false);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Purges loads without a Yes/No step. A fresh global supplies the UnitID passed with the
        /// delete-all flag. The call is not wrapped in a try, and afterwards the view returns to
        /// the first customer.
        /// </summary>
        private void PurgeLoadDatabase_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {

                iScent.DeleteRecord("Purge", 2); //# ld

            }
            else
            {
                TALVONIAStudioGlobal glob = new TALVONIAStudioGlobal();

                MessageBox.Show("This operation may take several minutes. Please be Patient", "Prepare to Delete", MessageBoxButtons.OK);

                SQLAccess.TALVONIAStudioDatabase.DeleteRecord(glob.Unit.UnitID, 3, true);
                MessageBox.Show("Operation Complete");

                GotoCustomerView();
            }
        }
    }
}
