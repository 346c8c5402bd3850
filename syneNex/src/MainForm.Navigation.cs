/*
 * Builds and drives the main form's record view: it picks which tab pages to show for the open
 * form code and the unit's type, firmware and serial number, and moves data between the shared
 * Global record and the controls. Navigate is the entry point. It asks NavigateAssistant for a
 * record, or builds a blank one for the group form, then calls UpdateForms, which calls SetTabs,
 * resets each control from Global and, for schedule-bearing forms, calls UpdateSchedule. Save runs
 * the channel, proxy and schedule checks, pulls edits back into Global and writes it to the
 * database. CheckUserChanges and ClearUserChanges share the user_changed and clear_user_changes
 * flags to set which Save, Cancel and Upload commands are enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Linq;
using GenrePlay;

namespace syneNex
{
    public partial class MainForm : Form, iScent2Library.ButtonsUI
    {
        /// <summary>
        /// Called before leaving a record. When save_button is set it saves at once with the
        /// caller's type and does not ask. Otherwise it asks only if a Save or Upload command is
        /// enabled, since those are the signs of pending edits. save_button is cleared on every
        /// path, so each button press causes at most one direct save.
        /// </summary>
        private void CheckForSave(int type)
        {
            if (save_button)
            {
                Save(type);
            }
            else
            {
                if ((SaveMenuItem.Enabled == true) || (SaveToolStripButton.Enabled == true) ||
                    (UploadMenuItem.Enabled == true) || (UploadToolStripButton.Enabled == true))
                {
                    DialogResult result = MessageBox.Show("Do you wish to save your changes before continuing?", "Save Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Passes 0 rather than the caller's type, so the connect-back library
                        // check in Save (skipped only for type -1) still runs after a prompted
                        // save.
                        Save(0); //Prompt for navigation
                    }
                }
            }

            save_button = false;
        }

        /// <summary>
        /// Copies the schedule both ways. With display true it fills the schedule controls from
        /// Global.Schedule. With display false it parses them back. In that direction, non-numeric
        /// number or attempts text makes Convert throw, and an attempts value above 255 overflows
        /// the byte. Save catches both and shows them as an error.
        /// </summary>
        private void UpdateSchedule(bool display)
        {
            if (display) //Global -> UI
            {
                ScheduleNumberText.Text = Convert.ToString(Global.Schedule.ScheduleID);

                RunDatePicker.Value = Global.Schedule.RunDate;

                RunTimePicker.Value = Global.Schedule.RunTime;

                ScheduleStatusText.Text = Global.Schedule.Status;

                ScheduleAttemptsText.Text = Convert.ToString(Global.Schedule.Attempts);

                createdByTXT.Text = Global.Schedule.CreatedBy;
                createdOnTXT.Text = Global.Schedule.CreatedOn.ToString();

                // A load (type 1) or connect-back (type 0) shows its own extra fields, as
                // extraText_TextChanged stores them. A group has none.
                if (BrinoFen.logclass.GlobalOpenForm != 6)
                {
                    // A null result falls back to three empty strings, so the boxes are cleared
                    // rather than keeping the previous record's values. The second argument is 1
                    // only when the open form code is 3.
                    string[] extra = Database.GetExtraFields(Global.Schedule.ScheduleID, (byte)(BrinoFen.logclass.GlobalOpenForm == 3 ? 1 : 0)) ?? new[] { "", "", "" };
                    textBox1.Text = extra[0];
                    textBox2.Text = extra[1];
                    textBox3.Text = extra[2];
                }

                // The priority picker is shown only for units the analog check accepts.
                // LoadPriority must then be a valid index into schedule_priority's items.
                if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                {
                    schedule_priority.SelectedIndex = Global.Schedule.LoadPriority;
                    schedule_priority.Visible = true;
                    RunPriorityLabel.Visible = true;
                }
                else
                {
                    schedule_priority.Visible = false;
                    RunPriorityLabel.Visible = false;
                }
            }
            else //UI -> Global
            {
                // ScheduleNumberText must hold an integer here or the conversion throws before any
                // other field is written back.
                Global.Schedule.ScheduleID = Convert.ToInt32(ScheduleNumberText.Text);
                Global.Schedule.LoadPriority = schedule_priority.SelectedIndex;

                // Joins the day from the date picker with the hour and minute from the time picker
                // and zeroes seconds and milliseconds. For example, a time picker reading 14:37:52
                // gives the chosen day at 14:37:00.
                DateTime d = new DateTime(RunDatePicker.Value.Year,
                                RunDatePicker.Value.Month,
                                RunDatePicker.Value.Day,
                                RunTimePicker.Value.Hour,
                                RunTimePicker.Value.Minute,
                                0, // second
                                0);  // millisecond

                Global.Schedule.RunDate = d;
                // RunTime keeps the time picker's full value, seconds included, unlike the trimmed
                // RunDate.
                Global.Schedule.RunTime = RunTimePicker.Value;
                Global.Schedule.Status = ScheduleStatusText.Text;

                Global.Schedule.Attempts = Convert.ToByte(ScheduleAttemptsText.Text);
            }
        }

        /// <summary>
        /// Makes the TabControl show exactly the pages in desiredTabs. Pages in alltabs that are
        /// not wanted are removed, and any error from the removal is ignored. Pages that are not in
        /// alltabs are never touched. An empty list removes every page in alltabs.
        /// </summary>
        private void SetTabs(List<TabPage> desiredTabs)
        {
            foreach (TabPage t in alltabs)
            {
                if (desiredTabs.Contains(t))
                {
                    // Do nothing
                }
                else
                {
                    try
                    {
                        TabControl.TabPages.Remove(t);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Each missing page is inserted at its own index in desiredTabs. Because the pages
            // still shown are a subset of the list, this rebuilds the list order, with the
            // customer tab first.
            for (int i = 0; i < desiredTabs.Count; i++)
            {
                if (!TabControl.TabPages.Contains(desiredTabs[i]))
                    TabControl.TabPages.Insert(i, desiredTabs[i]);
            }

            // blank_form hides the whole control but leaves the chosen pages in place.
            if (blank_form)
                TabControl.Visible = false;
            else
                TabControl.Visible = true;
        }

        /// <summary>
        /// Rebuilds the visible tabs and resets every unit control from Global for the current form
        /// code. The order matters: tabs are set before the controls reset, the schedule is filled
        /// after, and the tab selection and final unit1Form reset come last. With valid false it
        /// only clears the tabs.
        /// </summary>
        private void UpdateForms(bool valid)
        {
            // The master tab list is built once, on first use. SetTabs uses it to know which pages
            // it may remove.
            if (alltabs == null)
            {
                alltabs = new List<TabPage>
                {
                    theCustomerTab, // always available regardless of form
                    theILINK,  // iLINK form
                    theTELINK,  // TeLink form
                    theLARGETELINK,  // Large TeLink form
                    theActivityTab,  // activity button
                    theLCD,  // lcd form
                    GenrePlayTab,
                    tabChannelA, // channel A
                    tabChannelB, // channel B
                    theStream, // stream
                    theSchedule, // schedule form
                    theFactory, // factory form
                    theGreeter // greeter form
                };
            }

            List<TabPage> desiredTabs = new List<TabPage>();

            // Both channel controls are cleaned up before any branch, including the invalid one,
            // so no channel state carries over to the next record.
            ChannelAControl.Cleanup();
            ChannelBControl.Cleanup();

            if (!valid)
            {
                SetTabs(desiredTabs);
            }
            else
            {
                switch (BrinoFen.logclass.GlobalOpenForm)
                {
                    case 1: // customer form
                        desiredTabs.Add(theCustomerTab);
                        if (BrinoFen.logclass.IsUnitGreeter(Global.Unit.SerialNo))
                        {
                            desiredTabs.Add(theGreeter);
                        }
                        else if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                        {
                            if (BrinoFen.logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
                            {
                                desiredTabs.Add(theLARGETELINK);
                            }
                            else
                            {
                                desiredTabs.Add(theTELINK);
                            }
                        }
                        else
                        {
                            desiredTabs.Add(theILINK); // iLINK form
                            // Firmware is parsed as a decimal with the invariant culture, so
                            // "07.14" reads as 7.14 whatever the machine's locale. That value
                            // passes both the 7 and the 7.14 tests. A firmware of "07.01" gets the
                            // LCD tab but not the stream tab.
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                                desiredTabs.Add(theLCD);
                            desiredTabs.Add(tabChannelA);
                            // A serial number starting with "M" or "S" gets only Channel A. Any
                            // other prefix also gets Channel B.
                            if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                            {
                                desiredTabs.Add(tabChannelB);
                            }

                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14m && BrinoFen.logclass.AllowStream())
                                desiredTabs.Add(theStream);
                        }
                       
                        desiredTabs.Add(theActivityTab);

                        break;
                    case 2: // customer form
                        desiredTabs.Add(theCustomerTab);
                        if (BrinoFen.logclass.IsUnitGreeter(Global.Unit.SerialNo))
                        {
                            desiredTabs.Add(theGreeter);
                        }
                        else if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                        {
                            if (BrinoFen.logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
                                desiredTabs.Add(theLARGETELINK);
                            else
                                desiredTabs.Add(theTELINK);
                        }
                        else
                        {
                            desiredTabs.Add(theILINK); // iLINK form
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                                desiredTabs.Add(theLCD);
                            desiredTabs.Add(tabChannelA);
                            if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                            {
                                desiredTabs.Add(tabChannelB);
                            }

                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14m && BrinoFen.logclass.AllowStream())
                                desiredTabs.Add(theStream);
                        }

                        desiredTabs.Add(theActivityTab);
                        
                        // The factory tab is added only on form code 2, and only when the registry
                        // value "Factory" exists and reads as the integer 1. The null check comes
                        // first because GetValue returns null for a missing value.
                        if (Registry.Key.GetValue("Factory") != null)
                        {
                            if ((int)Registry.Key.GetValue("Factory") == 1)
                            {
                                desiredTabs.Add(theFactory); // factory form
                            }
                        }
                        break;
                    case 4: // connect back form
                        desiredTabs.Add(theCustomerTab);
                        // For analog units this form shows the message and offers only the
                        // customer tab, with no unit, channel or schedule pages.
                        if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                        {
                            MessageBox.Show("TeLink ConnectBacks are Not Supported.");
                        }
                        else
                        {
                            desiredTabs.Add(theILINK); // iLINK form
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                                desiredTabs.Add(theLCD);
                            desiredTabs.Add(tabChannelA);
                            if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                            {
                                desiredTabs.Add(tabChannelB);
                            }

                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14m && BrinoFen.logclass.AllowStream())
                                desiredTabs.Add(theStream);
                            desiredTabs.Add(theSchedule); // schedule form
                        }
                        
                        break;
                    case 3: // load form
                        desiredTabs.Add(theCustomerTab);
                        if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                        {
                            if (BrinoFen.logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
                                desiredTabs.Add(theLARGETELINK);
                            else
                                desiredTabs.Add(theTELINK);
                        }
                        else
                        {
                            desiredTabs.Add(theILINK); // iLINK form
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                                desiredTabs.Add(theLCD);
                            desiredTabs.Add(tabChannelA);
                            if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                            {
                                desiredTabs.Add(tabChannelB);
                            }

                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14m && BrinoFen.logclass.AllowStream())
                                desiredTabs.Add(theStream);
                        }

                        desiredTabs.Add(theSchedule); // schedule form
                        break;
                    case 6: // group form
                        desiredTabs.Add(theCustomerTab);

                        // In group mode the tab set depends on GroupMode, not on a real unit. Mode
                        // 1 or 2 gives the TeLink page, mode 3 or higher gives the large TeLink
                        // page, and both also get the schedule page.
                        if (GroupMode >= 1)
                        {
                            if (GroupMode >= 3)
                                desiredTabs.Add(theLARGETELINK); // ltlink form
                            else
                                desiredTabs.Add(theTELINK); // tlink form

                            desiredTabs.Add(theSchedule); // schedule form
                        }
                        else
                        {
                            desiredTabs.Add(theILINK); // iLINK form

                            // The digital group path works on placeholder unit values. When
                            // GroupStream is set, firmware "07.27" and serial "K0000000" make the
                            // checks below pass: 7.27 is at least 7, so the LCD tab is shown, and
                            // "K" is neither "M" nor "S", so Channel B is shown.
                            Global.Unit.FirmwareEX = "----";
                            if (GroupStream)
                            {
                                Global.Unit.Firmware = "07.27";
                                Global.Unit.SerialNo = "K0000000";
                            }

                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                                desiredTabs.Add(theLCD);
                            desiredTabs.Add(tabChannelA);
                            if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                            {
                                desiredTabs.Add(tabChannelB);
                            }

                            // Unlike the single-unit forms, the stream tab here depends only on
                            // GroupStream, with no firmware or AllowStream check.
                            if (GroupStream)
                            {
                                desiredTabs.Add(theStream);
                            }

                            desiredTabs.Add(theSchedule); // schedule form
                        }
 
                        break;
                }

                SetTabs(desiredTabs);
                SetGenrePlayItems();
                if (BrinoFen.logclass.GlobalOpenForm == 6) //Groups  
                {
                    // Groups start from recalled defaults. Each unit control is reset only for its
                    // matching GroupMode, and Global.SetClean runs last so the values loaded here
                    // are not counted as edits.
                    iLinkDefaults ild = new iLinkDefaults();
                    ild.RecallDefaults(Global);
                    customerControl.Reset(Global, GlobalGroups);

                    if (GroupMode == 0)
                        unit1Form.Reset(Global, false, BrinoFen.logclass.GlobalOpenForm);

                    if (GroupMode == 1 || GroupMode == 2)    //TeLink 
                        unit2FormControl.Reset(Global);

                    if (GroupMode == 3 || GroupMode == 4)
                        unit3FormControl1.Reset(Global);

                    ChannelAControl.Reset(Global, 0);
                    ChannelBControl.Reset(Global, 1);
                    lcdControl11.Reset(Global);

                    SetChannelTabs(Global.Unit.LoopThrough);

                    streamControl1.Reset(Global);

                    Global.SetClean(Global.Unit);
                }
                else
                {
                    // Single-unit records reset controls by unit type. The greeter check comes
                    // before the analog check, so a unit that passes both takes the greeter
                    // branch.
                    if (BrinoFen.logclass.IsUnitGreeter(Global.Unit.SerialNo))
                    {
                        activityControl.Reset(Global);
                        customerControl.Reset(Global, GlobalGroups);
                        unit4Form1.Reset(Global);
                    }
                    else if (BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    {
                        activityControl.Reset(Global);
                        customerControl.Reset(Global, GlobalGroups);
                        ChannelAControl.Reset(Global, 0);
                        ChannelBControl.Reset(Global, 1);
                        lcdControl11.Reset(Global);
                        streamControl1.Reset(Global);
                        if (BrinoFen.logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
                            unit3FormControl1.Reset(Global);
                        else
                            unit2FormControl.Reset(Global);
                    }
                    else
                    {
                        unit1Form.Reset(Global, false, BrinoFen.logclass.GlobalOpenForm);  // passing false to prevent clearing dirty bits
                        ChannelAControl.Reset(Global, 0);
                        ChannelBControl.Reset(Global, 1);
                        activityControl.Reset(Global);
                        customerControl.Reset(Global, GlobalGroups);
                        lcdControl11.Reset(Global);
                        streamControl1.Reset(Global);
                        SetChannelTabs(Global.Unit.LoopThrough);
                    }
                }

                // Forms 3, 4 and 6 carry a schedule, so its controls are filled only for those
                // codes and only after the controls above are reset.
                if (BrinoFen.logclass.GlobalOpenForm == 3 || 
                    BrinoFen.logclass.GlobalOpenForm == 4 ||
                    BrinoFen.logclass.GlobalOpenForm == 6)
                    UpdateSchedule(true);

                // current_tab_view reselects the page the user was last on, but only if that page
                // is still shown for this record. Otherwise the selection stays as SetTabs left
                // it.
                switch (current_tab_view)
                {
                    case 1: // customer form
                        {
                            if (TabControl.TabPages.Contains(theCustomerTab) == true)
                            {
                                TabControl.SelectedTab = theCustomerTab;
                            }
                            break;
                        }
                    case 2: // iLINK form
                        {
                            if (TabControl.TabPages.Contains(theILINK) == true)
                            {
                                TabControl.SelectedTab = theILINK;
                            }
                            break;
                        }
                    case 3: // TeLINK form
                        {
                            if (TabControl.TabPages.Contains(theTELINK) == true)
                            {
                                TabControl.SelectedTab = theTELINK;
                            }
                            break;
                        }
                    case 4: // LARGE TeLINK form
                        {
                            if (TabControl.TabPages.Contains(theLARGETELINK) == true)
                            {
                                TabControl.SelectedTab = theLARGETELINK;
                            }
                            break;
                        }
                    case 5: // GenrePlay form
                        {
                            if (TabControl.TabPages.Contains(GenrePlayTab) == true)
                            {
                                TabControl.SelectedTab = GenrePlayTab;
                            }
                            break;
                        }
                    case 6: // channel A form
                        {
                            if (TabControl.TabPages.Contains(tabChannelA) == true)
                            {
                                TabControl.SelectedTab = tabChannelA;
                            }
                            break;
                        }
                    case 7: // channel B form
                        {
                            if (TabControl.TabPages.Contains(tabChannelB) == true)
                            {
                                TabControl.SelectedTab = tabChannelB;
                            }
                            break;
                        }
                    case 8: // activity form
                        {
                            if (TabControl.TabPages.Contains(theActivityTab) == true)
                            {
                                TabControl.SelectedTab = theActivityTab;
                            }
                            break;
                        }
                    case 9: // schedule form
                        {
                            if (TabControl.TabPages.Contains(theSchedule) == true)
                            {
                                TabControl.SelectedTab = theSchedule;
                            }
                            break;
                        }
                    case 10: // factory form
                        {
                            if (TabControl.TabPages.Contains(theFactory) == true)
                            {
                                TabControl.SelectedTab = theFactory;
                            }
                            break;
                        }
                    case 11: // lcd form
                        {
                            if (TabControl.TabPages.Contains(theLCD) == true)
                            {
                                TabControl.SelectedTab = theLCD;
                            }
                            break;
                        }
                    case 12: // stream
                        {
                            if (TabControl.TabPages.Contains(theStream) == true)
                            {
                                TabControl.SelectedTab = theStream;
                            }
                            break;
                        }
                    case 13: // greeter form
                        {
                            if (TabControl.TabPages.Contains(theGreeter) == true)
                            {
                                TabControl.SelectedTab = theGreeter;
                            }
                            break;
                        }
                    default: // customer form (main)
                        {
                            if (TabControl.TabPages.Contains(theCustomerTab) == true)
                            {
                                TabControl.SelectedTab = theCustomerTab;
                            }
                            break;
                        }
                }

                // make sure we are selected on one of the displayed tabs or we'll fault
                if (TabControl.SelectedTab == null)
                    TabControl.SelectedTab = theCustomerTab;

                // Units that fail the analog check get a second unit1Form reset, this time with
                // true. The first pass used false so dirty bits were kept while the other controls
                // loaded.
                if (!BrinoFen.logclass.IsUnitAnalog(Global.Unit.SerialNo))
                    unit1Form.Reset(Global, true, BrinoFen.logclass.GlobalOpenForm);

                // user_changed is cleared unless skipUserFlase is set, so the resets above do not
                // leave the record marked as edited.
                if (skipUserFlase == false)
                    user_changed = false;

                // The record count comes from the search result list that matches the open form
                // code. Other codes, such as the group form, leave the label as it was; Navigate
                // sets the group label itself.
                switch (BrinoFen.logclass.GlobalOpenForm)
                {
                    case 1: // customer form
                        recordsLabel.Text = SQLAccess.SearchAssitant.SearchItems.Count() + " - Records";
                        break;
                    case 2: // customer form
                        recordsLabel.Text = SQLAccess.SearchAssitant.SearchItems.Count() + " - Records";
                        break;
                    case 3: // load form
                        recordsLabel.Text = SQLAccess.SearchAssitant.LoadSearchItems.Count() + " - Records";
                        break;
                    case 4: // connect back form
                        recordsLabel.Text = SQLAccess.SearchAssitant.CBSearchItems.Count() + " - Records";
                        break;
                }
            }
        }

        /// <summary>
        /// The blank unit's firmware parses as 6.00, below the threshold of 7, so UpdateForms shows
        /// no LCD tab for it. Total memory is 1024 * 1024 = 1048576.
        /// </summary>
        private void MakeBlankUnit()
        {
            Global = new BrinoFen.TALVONIAStudioGlobal();
            Global.Unit.Firmware = "06.00";
            Global.Unit.UsedMemory = 0;
            Global.Unit.TotalMemory = 1024 * 1024;
        }

        /// <summary>
        /// The parameter Global hides the form's field of the same name, so the capability test
        /// uses the record passed in. If the call comes from another thread, Invoke runs the same
        /// logic on the UI thread and waits for it to finish.
        /// </summary>
        private void CheckCapabilities(BrinoFen.TALVONIAStudioGlobal Global)
        {
            // Because this method is used both in the discovery loops and individual
            // node connections, we must check it for cross thread exceptions

            if (this.InvokeRequired)
            {
                //Invokes the anonymous function;
                this.Invoke( (System.Delegate)(MethodInvoker) delegate
                {
                    // RF-capable units show the remote trigger menu. Other units hide it and call
                    // ShowRemoteTrigger(true) on Channel A.
                    if (BrinoFen.logclass.IsUnitRFCapable(Global))
                    {
                        this.remoteTriggerMenu.Visible = true;
                    }
                    else
                    {
                        this.remoteTriggerMenu.Visible = false;
                        this.ChannelAControl.ShowRemoteTrigger(true);
                    }
                });
            }
            else
            {
                if (BrinoFen.logclass.IsUnitRFCapable(Global))
                {
                    this.remoteTriggerMenu.Visible = true;
                }
                else
                {
                    this.remoteTriggerMenu.Visible = false;
                    this.ChannelAControl.ShowRemoteTrigger(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the history menu from the database on each call. Each entry's click goes to
        /// NavigateHistoryClick.
        /// </summary>
        private void HandleHistory()
        {
            // Populate the history menu
            HistoryToolStripDropDownButton.DropDownItems.Clear();

            List<string> history = SQLAccess.TALVONIAStudioDatabase.ReadHistory();

            foreach (string h in history)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = h;
                item.Click += new EventHandler(NavigateHistoryClick);
                HistoryToolStripDropDownButton.DropDownItems.Add(item);
            }

            // The separator and the "Clear History" item are added only when there is at least one
            // history entry.
            if (history.Count > 0)
            {
                HistoryToolStripDropDownButton.DropDownItems.Add(new ToolStripSeparator());
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = "Clear History";
                item.Click += new EventHandler(ClearHistory);
                HistoryToolStripDropDownButton.DropDownItems.Add(item);
            }

             if (HistoryToolStripDropDownButton.DropDownItems.Count == 2)
            {
                // if there are no items just the two that exit
                HistoryToolStripDropDownButton.DropDownItems.Clear(); // remove all entries
            }
        }


        /// <summary>
        /// Saves an empty list to the database, then empties the menu. Navigate also calls this
        /// when a form has no records.
        /// </summary>
        private void ClearHistory(object sender, EventArgs e)
        {
            SQLAccess.TALVONIAStudioDatabase.SaveHistory(new List<string>());
            HistoryToolStripDropDownButton.DropDownItems.Clear();
        }

        /// <summary>
        /// Parses a history entry's text on '-'. The middle part picks the target form. For
        /// example, "ABC - Load Record" splits into two parts and gives option "BYSN:ABC" with form
        /// 3.
        /// </summary>
        private void NavigateHistoryClick(object sender, EventArgs e)
        {
            String[] compoundItem = ((ToolStripMenuItem)sender).Text.Split(new char[] { '-' });

            string option = "";
            if (compoundItem.Count() == 3)
            {
                // With three parts, the first 13 characters of the third part are dropped and the
                // rest is used as an index lookup. The serial number in the first part is not used
                // in this case.
                option = "INDEX:" + compoundItem[2].Remove(0, 13);
            }
            else
            {
                option = "BYSN:" + compoundItem[0].Trim(); 
            }

            int id = -1;

            switch (compoundItem[1].Trim())
            {
                case "Customer Record":
                    id = 1;
                    break;
                case "ConnectBack Record":
                    id = 4;
                    break;
                case "Load Record":
                    id = 3;
                    break;
                default:
                    break;
            }

            // If the entry belongs to the form already open, -1 is passed so Navigate does not
            // switch the open form.
            if (BrinoFen.logclass.GlobalOpenForm == id)
            {
                id = -1;
            }

            Navigate(option, id, false);
        }

        /// <summary>
        /// Loads a record into Global and refreshes the whole view. sn is a command string that
        /// NavigateAssistant understands, such as "FIRST", "NEXTP", "NEXTF", "LAST", "BYSN:" or
        /// "INDEX:". A targetform of -1 keeps the open form. The group form always takes the first
        /// branch, even when no record is returned, because a group record is built here rather
        /// than loaded.
        /// </summary>
        public void Navigate(string sn, int targetform, bool forceReload)
        {
            BrinoFen.TALVONIAStudioGlobal nGlobal = NavigateAssistant.NavigateRecord(sn, -1, targetform, forceReload);

            if (nGlobal != null || BrinoFen.logclass.GlobalOpenForm == 6) // or groups form
            {
                if (BrinoFen.logclass.GlobalOpenForm == 6) // blank a group record
                {
                    BrinoFen.logclass.GlobalGroupMode = -1; // gets around the routine causing us not to reset the libraries
                    Global = new BrinoFen.TALVONIAStudioGlobal();
                    BrinoFen.logclass.GlobalGroupMode = GroupMode;

                    // Every library slot's file ID, path and name are blanked, so the new group
                    // record references no files.
                    for (int counter = 0; counter < Global.Library.Length; counter++)
                    {
                        Global.Library[counter].FileID = "";
                        Global.Library[counter].FilePath = "";
                        Global.Library[counter].FileName = "";
                    }

                    if (GroupMode == 0)
                    {
                        Global.Unit.Firmware = "06.00";
                        Global.Unit.UsedMemory = 0;
                        Global.Unit.TotalMemory = 1024 * 1024;
                    }

                    //Adds the unitfeatures to the global;
                    if (GroupMode >= 1)
                    {
                        // Units in group modes 1 to 4 get fixed TeLink defaults. Total memory is
                        // 1024 * 1024 * 64 = 67108864, and the 0x22 sample rate and other values
                        // are applied as given.
                        Global.Unit.Firmware = "07.01";
                        Global.Unit.Memory = 0x0040;
                        Global.Unit.UsedMemory = 0;
                        Global.Unit.AvailableMemory = 0;
                        Global.Unit.TotalMemory = 1024 * 1024 * 64;
                        Global.Unit.ChannelAAudioVolume = 0;
                        Global.Unit.LocalVolumeEnabled = false;
                        Global.Unit.TelephoneNo = "";
                        Global.Unit.CallOnScheduleEnabled = false;
                        Global.Unit.CallOnDemandEnabled = false;
                        Global.Unit.FaxShareEnabled = false;
                        Global.Unit.CallOnSchedule = false;
                        Global.Unit.CallOnDemand = false;
                        Global.Unit.SuperG3Fax = false;
                        Global.Unit.SampleRate = 0x22;
                        Global.Unit.AnswerOnRing = 2;
                        Global.Unit.NumberOfMessages = 0;
                        Global.Unit.Interval = 0x0000;
                    }

                    // Mode 2 differs from mode 1 only here: it turns night answer on and sets
                    // AnswerMode to 3. Every other mode turns it off and sets AnswerMode to 0.
                    if (GroupMode == 2)
                    {
                        Global.Unit.NightAnswerEnabled = true;
                        Global.Unit.AnswerMode = 3;
                    }
                    else
                    {
                        Global.Unit.NightAnswerEnabled = false;
                        Global.Unit.AnswerMode = 0;
                    }

                    // A new group schedule starts at the current date and time, with ID 0 and
                    // status "Pending".
                    Global.Schedule.RunDate = DateTime.Now;
                    Global.Schedule.RunTime = DateTime.Now;
                    Global.Schedule.ScheduleID = 0;
                    Global.Schedule.Status = "Pending";

                    if (GroupMode == 0)
                        Global.Unit.SerialNo = "K0000000";
                    if (GroupMode == 1 || GroupMode == 2)
                        Global.Unit.SerialNo = "80000000";
                    if (GroupMode == 3)
                        Global.Unit.SerialNo = "50000000";
                    if (GroupMode == 4)
                        Global.Unit.SerialNo = "90000000";

                    Database.FindAllGroups(GlobalGroups, AllUnits, AllGroupsForUnits);

                    // The open form is changed only when a target form is given, and before
                    // UpdateForms, which reads it.
                    if (targetform != -1)
                        BrinoFen.logclass.GlobalOpenForm = Convert.ToByte(targetform);

                    UpdateForms(true);

                    NavigatorPositionItem.Text = "GROUPS";
                    this.Cursor = Cursors.Default;
                    ScheduleStatusText.ForeColor = SystemColors.Highlight;
                    ScheduleAttemptsText.ForeColor = SystemColors.Highlight;
                    // group_reload is also set by Save. Here it is set because a fresh group
                    // record has just been built.
                    BrinoFen.constants.group_reload = true;
                    NavigatorPositionItem.Text = "GROUP";
                    recordsLabel.Text = "0 - Records";
                }
                else // not groups form
                {
                    // Non-group records replace Global with the loaded record. The position label
                    // converts the assistant's zero-based index to one-based, so index 0 shows as
                    // "1".
                    Global = new BrinoFen.TALVONIAStudioGlobal();
                    Global = nGlobal;

                    NavigatorPositionItem.Text = (NavigateAssistant.CurrentIndex + 1).ToString();

                    // Read All Groups and Assign Them to Units
                    if(BrinoFen.logclass.GlobalOpenForm == 1)
                    {
                        Database.FindAllGroups(GlobalGroups, AllUnits, AllGroupsForUnits);
                    }

                    HandleHistory();
                }

                // This call runs for both branches, so the group path runs UpdateForms twice; this
                // second pass comes after the labels and group flags above have been set.
                UpdateForms(true);

                // From the UpdateForms method we are already going to be on
                // the correct one.  So we can just simply use this to enable
                // or disable the playlog accordingly.
                if(Global != null && PlayLogViewer.PlayLogGlobal.isUnitPlayLogCapable(Global))
                {
                    PlayLogButton.Enabled = true;
                }
                else
                {
                    PlayLogButton.Enabled = false;
                }

                // The GenrePlay checkbox is enabled only when the unit is GenrePlay-capable and
                // the open form code is 1 or 2.
                if (GenrePlay.GenrePlayGlobal.IsUnitGenrePlayCapable(Global) && (BrinoFen.logclass.GlobalOpenForm == 1 || BrinoFen.logclass.GlobalOpenForm == 2))
                {
                    unit1Form.EnableGenrePlayCheckBox.Enabled = true;
                }
                else
                {
                    unit1Form.EnableGenrePlayCheckBox.Enabled = false;
                }
            }
            else
            {
                // A null record is handled only when the assistant is not at the end of its list.
                // At the end, nothing changes and the current record stays on screen.
                if (NavigateAssistant.AtEnd == false)
                {
                    Global = new BrinoFen.TALVONIAStudioGlobal();
                    TabControl.TabPages.Clear();
                    NavigatorPositionItem.Text = "EMPTY";
                    recordsLabel.Text = "0 - Record";
                    Global.Customer.Customer = null;

                    this.uniSearchToolStripTextBox.Text = "";

                    // Clearing the history here removes entries that would point at records that
                    // are no longer there.
                    ClearHistory(this, new EventArgs());

                    new CustomControls.EventViewer("No Records Available", "You don't currently have any records for this form.", "", this, 1, null).ShowDialog();

                    // Default Behavior for the server so they get the proper unit list
                    if (BrinoFen.logclass.GlobalOpenForm != 1)
                    {
                        // Any form other than 1 falls back to the first record of form 1. This
                        // re-enters Navigate, and the fallback runs again only if that call also
                        // finds nothing.
                        Navigate("FIRST", 1, false);
                    }
                }
            }

        }

        /// <summary>
        /// The four navigator buttons pass -1 so the open form is kept, and false so no reload is
        /// forced. The direction is set only by the command string.
        /// </summary>
        private void NavigatorMoveFirstItem_Click(System.Object sender, System.EventArgs e)
        {
            Navigate("FIRST", -1, false);
        }

        private void NavigatorMovePreviousItem_Click(System.Object sender, System.EventArgs e)
        {
            Navigate("NEXTP", -1, false);
        }

        private void NavigatorMoveNextItem_Click(System.Object sender, System.EventArgs e)
        {
            Navigate("NEXTF", -1, false);
        }

        private void NavigatorMoveLastItem_Click(System.Object sender, System.EventArgs e)
        {
            Navigate( "LAST", -1, false);
        }

        /// <summary>
        /// Both channel checks are called before the results are combined, so each channel runs its
        /// own past-schedule check. The result is true when no schedule has ended, or when the user
        /// chooses Yes.
        /// </summary>
        private bool CheckSchedules()
        {
            bool a = ChannelAControl.CheckPlayScheduleIsntPast();
            bool b = ChannelBControl.CheckPlayScheduleIsntPast();
            if (a || b)
            {
                DialogResult result = MessageBox.Show("You have one or more schedules which end in the past.  "
                + "These are highlighted in the play schedule grid in red.  "
                + "Do you wish to continue saving or uploading anyway?", "Schedules Past", MessageBoxButtons.YesNo);

                return (result == DialogResult.Yes);
            }
            else return true;
        }

        /// <summary>
        /// Only iLink units have their proxy settings validated. Every other unit passes.
        /// </summary>
        private bool CheckProxy()
        {
            if(BrinoFen.logclass.IsUnitiLink(Global.Unit.SerialNo))
                {
                    if (!unit1Form.ValidateProxy())
                    {
                        MessageBox.Show("All settings for Proxy Server must be completed.", "Proxy Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
        }

        /// <summary>
        /// Writes the on-screen record to the database. The steps run in order: the past-schedule
        /// prompt comes first, then channel pre-saves, the proxy check and the write-back of
        /// schedule, customer, stream and channel data. Any check that fails returns early and
        /// writes nothing. type changes behavior only when it is -1, which skips the connect-back
        /// library check.
        /// </summary>
        private void Save(int type)
        {
            if (!CheckSchedules()) return;

            this.Cursor = Cursors.WaitCursor;

            String errors = "\r\n\r\n";
            errors += "Please recheck all PlaySchedules and PlayLists to ensure that all fields are properly set.\r\n";
            errors += "Please check these items on both ChannelA and ChannelB if applicable for your unit options.\r\n";

            try
            {
                // to ensure that all the records get saved in the DB properly
                // update changes to the current tab form
                // This save is triggered on Navigation and Upload Only;

                //Added this new method to do premod saves and prevalidation of separate channels, so we dont have them running while messages are displaying causing crashes
                if (!ChannelAControl.PreSave() || !ChannelBControl.PreSave())
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                if (!CheckProxy())
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Only forms 4 and 3 read the schedule back from its controls. The group form's
                // schedule is not updated by this save.
                if (BrinoFen.logclass.GlobalOpenForm == 4 || BrinoFen.logclass.GlobalOpenForm == 3) // connect back,load sound  form
                {
                    UpdateSchedule(false);
                }

                customerControl.PreSave();
                streamControl1.PreSave();

                // The record is passed by ref, so Channel A's save may replace the Global instance
                // before it is written.
                ChannelAControl.SubFormSave(ref Global);

                Global.Unit.Ping = 0; //zero out the ping since it is local and should never be saved

                Database.WriteDatabase(Global.Unit.SerialNo, Global, Global.Unit.UnitID, BrinoFen.logclass.GlobalOpenForm,0, true);

                // Cleared only after the write, so a failed write leaves the edits marked unsaved.
                user_changed = false;

                // clean up connect back files - ensure that all connect back files currently in the db are in the cb library, remove others
                if (BrinoFen.logclass.GlobalOpenForm == 4 && type != -1)
                {
                    Database.ValidateConnectBackLibrary(false, this);
                }

                // These flags tell other code that a save happened. group_reload is shared through
                // constants rather than held on this form.
                reload = true;
                mJustSaved = true;
                BrinoFen.constants.group_reload = true;
            }
            catch (Exception e)
            {
                // The error box shows the exception message, then the guidance text built above,
                // then the full exception text.
                errors += "\r\n";
                errors += e.ToString();
                MessageBox.Show(e.Message + errors, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disables Save and Cancel at once. The user_changed flag is not cleared here:
        /// clear_user_changes defers that to the next CheckUserChanges call. It also sets the
        /// stream-tab reset and refresh flags.
        /// </summary>
        private void ClearUserChanges()
        {
            clear_user_changes = true;
            SaveMenuItem.Enabled = false;
            SaveToolStripButton.Enabled = false;
            CancelMenuItem.Enabled = false;
            CancelToolStripButton.Enabled = false;
            BrinoFen.constants.reset_stream_tab = true;
            refresh = true;
        }

        /// <summary>
        /// Sets which Save, Cancel and Upload commands are enabled from the flags. While
        /// connecting, every command is turned off and the rest is skipped. Otherwise a pending
        /// clear request is applied first, so a ClearUserChanges call wins over edits flagged
        /// earlier.
        /// </summary>
        private void CheckUserChanges()
        {
            if (connecting)
            {
                UploadMenuItem.Enabled = false;
                UploadToolStripButton.Enabled = false;
                SaveMenuItem.Enabled = false;
                SaveToolStripButton.Enabled = false;
                CancelMenuItem.Enabled = false;
                CancelToolStripButton.Enabled = false;
                remoteTriggerMenu.Enabled = false;
            }
            else
            {

                if (clear_user_changes)
                {
                    user_changed = false;
                    clear_user_changes = false;
                }

                if (user_changed)
                {
                    // Form code 2 never enables Save. Its edits leave through Upload instead, and
                    // Cancel is offered only when no upload or download is running.
                    if (BrinoFen.logclass.GlobalOpenForm != 2)
                    {
                        SaveMenuItem.Enabled = true;
                        SaveToolStripButton.Enabled = true;
                        CancelMenuItem.Enabled = true;
                        CancelToolStripButton.Enabled = true;
                        // While there are unsaved edits on other forms, connect-back, GenrePlay
                        // and the iScent schedule commands are disabled. Only GenrePlay is turned
                        // back on in the no-edits branch below.
                        ConnectBacksToolStripButton.Enabled = false;
                        ConnectBacksMenuItem.Enabled = false;
                        GenrePlayToolStripButton.Enabled = false;
                        iScentSchedule.Enabled = false;
                    }
                    else
                    {
                        SaveMenuItem.Enabled = false;
                        SaveToolStripButton.Enabled = false;
                        if (uploading == false && downloading == false)
                        {
                            CancelMenuItem.Enabled = true;
                            CancelToolStripButton.Enabled = true;
                        }
                        else
                        {
                            CancelMenuItem.Enabled = false;
                            CancelToolStripButton.Enabled = false;
                        }
                    }
                }
                else
                {
                    GenrePlayToolStripButton.Enabled = true;
                    SaveMenuItem.Enabled = false;
                    SaveToolStripButton.Enabled = false;
                    CancelMenuItem.Enabled = false;
                    CancelToolStripButton.Enabled = false;
                }

                // Upload is possible only on form code 2, when there are edits or the GenrePlay
                // check on DirectConnect returns true. That check is evaluated only when there are
                // no edits, because of the short-circuit. Upload stays off while a transfer is
                // running.
                if ((BrinoFen.logclass.GlobalOpenForm == 2) && (user_changed || GenrePlay.UnitHandler.CheckGenrePlay(ref DirectConnect)))
                {
                    if (uploading == false && downloading == false)
                    {
                        UploadMenuItem.Enabled = true;
                        UploadToolStripButton.Enabled = true;
                    }
                    else
                    {
                        UploadMenuItem.Enabled = false;
                        UploadToolStripButton.Enabled = false;
                    }
                }
                else
                {
                    UploadMenuItem.Enabled = false;
                    UploadToolStripButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each argument is expected to be 0 or 1. Any other value matches none of the four cases,
        /// so the XML menu items keep their previous state, but the four import items below still
        /// copy the import item's current state.
        /// </summary>
        private void XMLEnable(int import, int export)
        {
            // import and export can be 0 or 1 to signify false/true
            if (import == 0 && export == 0)
            {
                xMLToolStripMenuItem.Enabled = false;
                exportToolStripMenuItem.Enabled = false;
                importToolStripMenuItem.Enabled = false;
            }
            if (import == 0 && export == 1)
            {
                xMLToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = true;
                importToolStripMenuItem.Enabled = false;
            }
            if (import == 1 && export == 0)
            {
                xMLToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = false;
                importToolStripMenuItem.Enabled = true;
            }
            if (import == 1 && export == 1)
            {
                xMLToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = true;
                importToolStripMenuItem.Enabled = true;
            }

            channelAImport.Enabled = importToolStripMenuItem.Enabled;
            channelBImport.Enabled = importToolStripMenuItem.Enabled;
            LibraryImport.Enabled = importToolStripMenuItem.Enabled;
            AllImport.Enabled = importToolStripMenuItem.Enabled;
        }
    }
}
