/*
 * Event handlers for the main form's menu, toolbar, search box and tab control. The central switch
 * is scentOpen. While it is set, the iScent control fills the form, and the connect, disconnect,
 * upload, download, save and delete-connect-back commands are forwarded to that control instead of
 * the form's own methods. Before the control is shown, the Enabled flags of the MenuStrip items,
 * up to three levels deep, are saved into the buttons dictionary, and they are restored when it
 * closes, so those two calls must stay paired and in that order. Other handlers import channel
 * data from a loaded XML global, run database maintenance behind confirmation dialogs, fill the
 * universal-search dropdown, and swap the channel tabs for the Genre Play tab. Many of them finish
 * by calling Navigate with a command such as "RELOAD", "BYSN:" or "INDEX:" and a form number taken
 * from logclass.GlobalOpenForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO;
using System.Windows.Forms;

using SQLAccess;
using BrinoFen;

using PlayScheduleTab;
using ActivityTab;
using System.Xml;

using System.Xml.Serialization;
using Unit1FormControl;
using Unit2FormControl;
using NetConnect;
using System.Reflection;
 
namespace syneNex
{
    public partial class MainForm : Form, iScent2Library.ButtonsUI
    {
       

        
       
        #region Delegate Reverters
        /// <summary>
        /// Toggles the embedded iScent view. The open branch hides the navigation chrome and saves
        /// the window title and icon. The close branch disposes the control and puts back
        /// everything that was hidden or saved.
        /// </summary>
        private void iScentSchedule_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                // The connection is closed before the control is disposed, and the field is
                // cleared so that later handlers see no live instance.
                iScent.CloseCon();
                iScent.Dispose();
                iScent = null;
                // The title and icon were saved by the open branch. The saved title is nulled so
                // that the next open captures it afresh.
                this.Text = thisTextORG;
                thisTextORG = null;
                this.Icon = thisIconORG;
                GC.Collect();
                scentOpen = false;
                NavigationBar.Visible = true;
                toolStrip1.Visible = true;
                this.NavigatorProgressBar.Visible = true;
                this.PlayLogButton.Visible = true;
                this.GenrePlayToolStripButton.Visible = true;
                this.ToolStripSeparator6.Visible = true;
                // The search results list only comes back if it has results and the search text is
                // not empty, which is the same rule uniSearchToolStripTextBox_Enter uses.
                if (uniSearchResultListBox.Items.Count > 0 && uniSearchToolStripTextBox.Text != "")
                {
                    uniSearchResultListBox.Visible = true;
                }
                // Restores the menu states saved by GetButtonsSate. That method reads buttons and
                // then nulls it, so it depends on exactly one snapshot having been taken when the
                // view opened.
                SetButtonsState();
                this.Refresh();
                // Pumps pending messages so the restored layout is painted before the handler
                // returns.
                System.Windows.Forms.Application.DoEvents();
                
            }
            else
            {
                thisTextORG = this.Text;
                // The icon is only overwritten when it differs from the saved one. The title, by
                // contrast, is always re-saved.
                if (thisIconORG != this.Icon)
                {
                    thisIconORG = this.Icon;
                }
                NavigationBar.Visible = false;
                toolStrip1.Visible = false;
                this.NavigatorProgressBar.Visible = false;
                uniSearchResultListBox.Visible = false;
                this.PlayLogButton.Visible = false;
                this.GenrePlayToolStripButton.Visible = false;
                this.ToolStripSeparator6.Visible = false;
                // The snapshot is taken before the iScent control is created and loaded, so any
                // menu states changed while it is open are undone when it closes.
                GetButtonsSate();
                iScent = new iScent2Library.iScentMain();
                // ScentChange copies the control's icon and header text onto this form whenever
                // the control reports a change.
                iScent.MainChangeScent +=new EventHandler<EventArgs>(ScentChange);
                iScent.Dock = System.Windows.Forms.DockStyle.Fill;
                // Docked to fill and brought to the front, the control covers the tabs and the
                // rest of the form's client area.
                this.Controls.Add(iScent);
                iScent.BringToFront();
                iScent.LoadSet(this,this, false);
                scentOpen = true;
                // PlayLogButton is also disabled, although it was already hidden above. The close
                // branch makes it visible again but does not re-enable it itself.
                PlayLogButton.Enabled = false;
            }
        }

        /// <summary>
        /// Maps each menu item Name to its Enabled flag. It is filled by GetButtonsSate and set
        /// back to null by SetButtonsState.
        /// </summary>
        Dictionary<string, bool> buttons;
        /// <summary>
        /// Walks the top-level MenuStrip items, their drop-downs, and one further drop-down level.
        /// Every item that is not a separator is cast to ToolStripMenuItem, so any other item kind
        /// at these levels throws. Children are recorded before their parent. When names repeat,
        /// the first item seen wins; for example, two submenu items both named "x" would both be
        /// restored to the first one's state.
        /// </summary>
        private void GetButtonsSate()
        {
            buttons = new Dictionary<string, bool>();
            foreach (ToolStripItem item in MenuStrip.Items)
            {
                if (item.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                {
                    if (((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems.Count > 0)
                    {
                        foreach (ToolStripItem item1 in ((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems)
                        {
                            if (item1.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                            {
                                if (((System.Windows.Forms.ToolStripMenuItem)item1).DropDownItems.Count > 0)
                                {
                                    foreach (ToolStripItem item2 in ((System.Windows.Forms.ToolStripMenuItem)item1).DropDownItems)
                                    {
                                        if (item2.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                                        {
                                            if (!buttons.ContainsKey(item2.Name))
                                            {
                                                buttons.Add(item2.Name, item2.Enabled);
                                            }
                                        }
                                    }
                                }
                                if (!buttons.ContainsKey(item1.Name))
                                {
                                    buttons.Add(item1.Name, item1.Enabled);
                                }
                            }
                        }
                    }
                    if (!buttons.ContainsKey(item.Name))
                    {
                        buttons.Add(item.Name, item.Enabled);
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the three-level walk of GetButtonsSate and writes each saved flag back. The
        /// dictionary indexer throws KeyNotFoundException if an item was added to the menu after
        /// the snapshot was taken.
        /// </summary>
        private void SetButtonsState()
        {
            foreach (ToolStripItem item in MenuStrip.Items)
            {
                if (item.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                {
                    if (((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems.Count > 0)
                    {
                        foreach (ToolStripItem item1 in ((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems)
                        {
                            if (item1.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                            {
                                if (((System.Windows.Forms.ToolStripMenuItem)item1).DropDownItems.Count > 0)
                                {
                                    foreach (ToolStripItem item2 in ((System.Windows.Forms.ToolStripMenuItem)item1).DropDownItems)
                                    {
                                        if (item2.GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                                        {
                                            item2.Enabled = buttons[item2.Name];
                                        }
                                    }
                                }
                                item1.Enabled = buttons[item1.Name];
                            }
                        }
                    }
                    item.Enabled = buttons[item.Name];
                }
            }
            // Clearing the dictionary marks the snapshot as used up, so a second restore without a
            // new snapshot would fail.
            buttons = null;
        }
        
        /// <summary>
        /// Raised by the iScent control. Its icon and header text replace the form's own, and
        /// remoteTriggerMenu is disabled while the control's data is showing.
        /// </summary>
        private void ScentChange(object sender, EventArgs e)
        {
            this.Icon = iScent.MainIcon;
            this.Text = iScent.HeaderText;
            remoteTriggerMenu.Enabled = false;
        }
        #endregion

        #region Import Xml
        /// <summary>
        /// Replaces channel B's playlists and play schedules with those from an imported global; a
        /// null argument does nothing. The counts are copied first and bound both loops. For
        /// example, counts of 3 and 2 copy playlist slots 0 to 2 and schedule slots 0 to 1, and
        /// higher slots keep their old contents. Both channel controls are then reset, and the
        /// dirty bits plus a DataChanged call tagged "xml" make the import count as an unsaved
        /// edit.
        /// </summary>
        private void ImportChannelB(TALVONIAStudioGlobal g)
        {
            if (g == null) return;
            Global.Unit.NumberChannelBPlayLists = g.Unit.NumberChannelBPlayLists;
            Global.Unit.NumberChannelBPlaySchedules = g.Unit.NumberChannelBPlaySchedules;
            for (int i = 0; i < Global.Unit.NumberChannelBPlayLists; i++)
                Global.ChannelBPlayList[i] = g.ChannelBPlayList[i];
            for (int i = 0; i < Global.Unit.NumberChannelBPlaySchedules; i++)
                Global.ChannelBPlaySchedule[i] = g.ChannelBPlaySchedule[i];
            ChannelAControl.Reset(Global,0);
            ChannelBControl.Reset(Global,1);
            Global.DirtyBits.ChannelBPlaylist = true;
            Global.DirtyBits.ChannelBPlaySchedule = true;
            ChannelBControl_DataChanged(this, new TALVONIAControlBase.DataChangedEventArgs("xml", ""));
        }

        private void channelBImport_Click(object sender, EventArgs e)
        {
           
            // A null result from the XML import makes this handler a no-op, because ImportChannelB
            // checks for null.
            TALVONIAStudioGlobal g = ImportXMLFile();
            ImportChannelB(g);
        }

        private void AllImport_Click(object sender, EventArgs e)
        {
            // The same imported object goes to the library, channel A and channel B importers, in
            // that order.
            TALVONIAStudioGlobal g = ImportXMLFile();
            ImportLibraryFromGlobal(g);
            ImportChannelA(g);
            ImportChannelB(g);
            
        }

        /// <summary>
        /// After confirmation, archives all activity records, stores the archive date, and reloads
        /// the current view with form number -1.
        /// </summary>
        private void purgeActivityLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("Do you want to Archive All Activity Logs","Archive-Activity", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                Database.ArchiveActivity();
                TALVONIAStudioDatabase.SaveLastArchiveDate();
                Navigate("RELOAD", -1,false);
            }
        }
        /// <summary>
        /// Asks ChannelAControl for the combined sample-rate status of the library files and shows
        /// one message for it. Mismatched and NotAllFilesChecked share the same warning. Nothing is
        /// shown when ChannelAControl is null or the status is none of the cases listed.
        /// </summary>
        private void validateLibraryFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ChannelAControl != null)
            {
                PlayScheduleControl.FileSampleRateStatus s = ChannelAControl.GetSampleRates(Global);
                if ((s == PlayScheduleControl.FileSampleRateStatus.Mismatched) || (s == PlayScheduleControl.FileSampleRateStatus.NotAllFilesChecked))
                {
                    MessageBox.Show("Some audio files are at a different sample rate. This may affect your unit's performance. Check your files.");
                    return;
                }
                if (s == PlayScheduleControl.FileSampleRateStatus.AllMatch)
                {
                    MessageBox.Show("All audio files are at the same sample rate. This will yield optimum unit performance.");
                    return;
                }
                if (s == PlayScheduleControl.FileSampleRateStatus.AllChecked)
                {
                    MessageBox.Show("Unable to check all audio files. Those that are on your disk are at the same sample rate. This will yield optimum unit performance.");
                    return;
                }
                if (s == PlayScheduleControl.FileSampleRateStatus.ErrorChecking)
                {
                    MessageBox.Show("Unable to check all audio file sample rates. An error occurred while reading them.");
                    return;
                }
                if (s == PlayScheduleControl.FileSampleRateStatus.NoFilesToCheck)
                {
                    MessageBox.Show("No files to check.");
                    return;
                }
                if (s == PlayScheduleControl.FileSampleRateStatus.NoFilesOnDisk)
                {
                    MessageBox.Show("There are no audio files on your disk to check sample rates.");
                    return;
                }
            }
        }

        /// <summary>
        /// Steps through every customer record so that each one is loaded once. num is the serial
        /// count plus one, and the loop runs num times: one "FIRST" followed by num-1 "NEXTF"
        /// moves. For example, 5 serial numbers give num 6, so one FIRST and five NEXTF. DoEvents
        /// lets each record load and the status form update between steps.
        /// </summary>
        private void quickScanOfAllCustomerRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StatusForm sf = new StatusForm();
            Database.GetAllSerialNumbers(1);
            int num = Database.AllSerialNumbers.Count+1;
            sf.setit("Scanning...", num);
            sf.Show();
            for (int idx = 0; idx < num; idx++)
            {
                sf.setit("Scanning...", idx, num);
                if (idx == 0)
                    Navigate("FIRST", -1,false);
                else
                    Navigate("NEXTF", -1,false);
                System.Windows.Forms.Application.DoEvents();
            }
            sf.Close();
            MessageBox.Show("Scan Complete!");
    
        }

        /// <summary>
        /// Runs a fixed 100 cycles of TestModem(true), a 5-second wait, and TestModem(false), so a
        /// full run takes at least 500 seconds. The first cycle in which TestModem(true) returns
        /// false shows an error and leaves the loop.
        /// </summary>
        private void cycleTestAllTCAModemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string message;
            DirectConnect dc = new DirectConnect();

            // Sets modemforce to 0 before any test is made.
            dc.modemforce = 0;
            int cyc;
            StatusForm sf = new StatusForm();
            sf.Show();
            cyc = 100;
            for (int i = 0; i < cyc; i++)
            {
                sf.setit("Dial Testing....",i , cyc);
                if (!dc.TestModem(true))
                {
                    message = "Could not locate a COM handle to access the TCA Modem!";
                    MessageBox.Show(message, "TCA Modem Discovery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                System.Threading.Thread.Sleep(5000);
                dc.TestModem(false); 
            }
            sf.Close();
            MessageBox.Show("Complete!");
        }

        /// <summary>
        /// Routes Connect to the iScent control when it is open, otherwise to this form's own
        /// Connect.
        /// </summary>
        private void ConnectMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Connect();
            }
            else
            {
                Connect();
            }
        }
        /// <summary>
        /// Same routing as ConnectMenuItem_Click. iScent.Disconnect is given false.
        /// </summary>
        private void DisconnectMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Disconnect(false);
            }
            else
            {
                DoDisconnectEvent();
            }
        }
        /// <summary>
        /// Same routing as ConnectMenuItem_Click. The form's own Upload is given false.
        /// </summary>
        private void UploadMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Upload();
            }
            else
            {
                Upload(false);
            }
        }
        /// <summary>
        /// Same routing as ConnectMenuItem_Click, for Download.
        /// </summary>
        private void DownloadMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Download();
            }
            else
            {
                Download();
            }
        }
        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Save();
            }
            else
            {
                // save_button is raised before Save(0) runs, so that Save can tell this save came
                // from the menu command.
                save_button = true;
                Save(0);
            }
        }

        /// <summary>
        /// Runs on every tab change. If there are pending changes (Save or Upload enabled) or
        /// logclass.StreamChanged is set, the channel control for the newly selected tab is reset
        /// from Global; a stream change resets both channel controls. StreamChanged is then
        /// cleared. With tabs present and form number 6 open, the handler stops after the reset.
        /// Otherwise it refreshes ports, drops uncommitted changes for view 11, resets from_who,
        /// and drives the note indicator.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SaveToolStripButton.Enabled || UploadToolStripButton.Enabled || logclass.StreamChanged)
            {
                if ((TabControl.SelectedTab == tabChannelA) || logclass.StreamChanged)
                {
                    
                    ChannelAControl.Reset(Global, 0);
                  
                }
                if  ((TabControl.SelectedTab == tabChannelB) || logclass.StreamChanged)
                {
                    ChannelBControl.Reset(Global,1); 
                }
                logclass.StreamChanged = false;
            }
            if (TabControl.TabPages.Count > 0)
            {

                // With form number 6 open, the handler returns here, after the channel reset above
                // has already run.
                if (BrinoFen.logclass.GlobalOpenForm == 6)
                    return;
                // The unit1Form port list is refreshed only when the first control on the selected
                // tab is named "unit1Form". This also means the selected tab must hold at least
                // one control.
                if (TabControl.SelectedTab.Controls[0].Name == "unit1Form")
                {
                    unit1Form.setCBPorts(Global);
                }
                if (logclass.GlobalOpenForm == 2)
                {
                    

                    // For view 11, user changes are dropped once nothing is left to commit. Form
                    // number 2 checks Upload to decide this, and every other form checks Save.
                    if (current_tab_view == 11)
                    {
                        if (!UploadToolStripButton.Enabled)
                        {
                            ClearUserChanges();
                        }
                    }
                    
                }
                else
                {
                    if (current_tab_view == 11)
                    {
                        if (!SaveToolStripButton.Enabled)
                        {
                            ClearUserChanges();
                        }
                    }
                    
                }
                // If no tab is selected, the first tab is selected.
                if (TabControl.SelectedIndex == -1)
                {
                    TabControl.SelectedIndex = 0;
                }
                
                if (TabControl.TabPages[TabControl.SelectedIndex].Name == "tabChannelA")
                {
                    ChannelAControl.from_who = 0;
                }
                else if (TabControl.TabPages[TabControl.SelectedIndex].Name == "tabChannelB")
                {
                    ChannelBControl.from_who = 0;
                }
                // The note blink starts on tab 1 only when the customer has notes, the unit type
                // contains "TELink", and form number 3 is open. telActive records that the blink
                // is running, so leaving any of those conditions stops it once.
                if (TabControl.SelectedIndex == 1 && customerControl.Notes && Global.Unit.UnitType.Contains("TELink") && logclass.GlobalOpenForm == 3)
                {
                    unit2FormControl.startNoteBlink();
                    telActive = true;
                }
                else if (telActive)
                {
                    unit2FormControl.RunNoteIndicator = false;
                    telActive = false;
                }
        
          
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {


            
            
        }

        /// <summary>
        /// Passes this form as the Control argument to the connect-back validation.
        /// </summary>
        private void validateConnectBackRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database.ValidateConnectBackLibrary(true,(Control)this);
        }

        /// <summary>
        /// When the iScent control is open, the request goes to it instead. Otherwise
        /// DeleteCompleteCallback is first called with false for type codes 2 and 3 to get a count,
        /// and called again with true only after the user confirms. For example, counts of 4 and 1
        /// produce "There are 5 Expired Connect-Backs". Afterwards, form number 4 is reloaded as
        /// itself and every other form reloads with -1.
        /// </summary>
        private void DeleteExpiredCB_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.DeleteRecord("Expired", 1);
                return;
            }
            int num = Database.DeleteCompleteCallback(false, (byte)2);
            num += Database.DeleteCompleteCallback(false, (byte)3);
            if (num == 0)
            {
                MessageBox.Show("There are no Expired Connect-Backs");
                return;
            }
            string s = "There are " + Convert.ToString(num) + " Expired Connect-Backs\r\n";
            s += "Do you want to delete these?";
            DialogResult res = MessageBox.Show(s, "Confirm Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                num = Database.DeleteCompleteCallback(true, (byte)2);
                num += Database.DeleteCompleteCallback(true, (byte)3);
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
        /// <summary>
        /// Same count, confirm, delete and reload flow as DeleteExpiredCB_Click, but for type code
        /// 1 only.
        /// </summary>
        private void DeleteRedundantCB_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.DeleteRecord("Redundant", 1);
                return;
            }
            int num = Database.DeleteCompleteCallback(false, (byte)1);
            if (num == 0)
            {
                MessageBox.Show("There are no Redundant Connect-Backs");
                return;
            }
            string s = "There are " + Convert.ToString(num) + " Redundant Connect-Backs\r\n";
            s += "Do you want to delete these?";
            DialogResult res = MessageBox.Show(s, "Confirm Operation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                num = Database.DeleteCompleteCallback(true, (byte)1);
                MessageBox.Show("Operation Complete");
                if (logclass.GlobalOpenForm == 4)
                {
                    Navigate("RELOAD",logclass.GlobalOpenForm, false);
                }
                else
                {
                Navigate("RELOAD", -1, false);
                }
            }
        }

        /// <summary>
        /// Selects the first tab.
        /// </summary>
        private void noteIndiClick(object sender, EventArgs e)
        {
            this.TabControl.SelectedIndex = 0;
        }
        /// <summary>
        /// Holds the most recent debug window. Each click on spLBL creates a new one and replaces
        /// the reference.
        /// </summary>
        spDebug sp;
        private void spLBL_Click(object sender, EventArgs e)
        {
            sp = new spDebug();
            sp.Show();
        }
        /// <summary>
        /// Two-state toggle for logclass.SPDEBUG, cycling 0 → 1 → 0. State 0 creates the dictionary
        /// and shows the label. State 1 closes the latest debug window, empties and nulls the
        /// dictionary, and hides the label.
        /// </summary>
        int spCon = 0;
        private void sPDebugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            

            switch (spCon)
            {
                case 0:
                    logclass.SPDEBUG = new Dictionary<string, List<string>>();
                    spLBL.Text = "SP Debug is ON";
                    spLBL.Visible = true;
                    spCon++;
                    break;
                case 1:
                    if (sp != null)
                    {
                        sp.CloseThis();
                    }
                    logclass.SPDEBUG.Clear();
                    logclass.SPDEBUG = null;
                    spCon = 0;
                    spLBL.Text = "";
                    spLBL.Visible = false;
                    GC.Collect();
                    System.Windows.Forms.Application.DoEvents();
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Rebuilds the search results each time the text changes, but only while the box is
        /// enabled, so EnableNavBar can switch the search off. Each result is split on '|'. With
        /// form number 1 open, the first column is shown and the last column becomes the lookup
        /// value. Otherwise "col0 - Schedule #: col1" is shown, col1 becomes the value, and every
        /// result must then have at least two fields.
        /// </summary>
        private void uniSearchToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            if (uniSearchToolStripTextBox.Enabled)
            {
                if (uniSearchToolStripTextBox.Text == "")
                {
                    uniSearchResultListBox.Items.Clear();
                    uniSearchResultListBox.Visible = false;
                }
                else
                {
                    uniSearchResultListBox.Items.Clear();
                    // The list and UniSearchItems are cleared together, and each displayed string
                    // is used as the dictionary key. The Items.Contains check therefore also
                    // prevents duplicate-key exceptions from UniSearchItems.Add.
                    UniSearchItems.Clear();

                    foreach (string item in SearchAssitant.UniSearch(uniSearchToolStripTextBox.Text))
                    {
                        string[] tbl_colm = item.Split('|');
                        if (logclass.GlobalOpenForm == 1)
                        {
                            if (!uniSearchResultListBox.Items.Contains(tbl_colm[0]))
                            {
                                uniSearchResultListBox.Items.Add(tbl_colm[0]);
                                
                                UniSearchItems.Add(tbl_colm[0],tbl_colm[tbl_colm.Length - 1]);
                            }
                        }
                        else
                        {
                            if (!uniSearchResultListBox.Items.Contains(tbl_colm[0] + " - Schedule #: " + tbl_colm[1]))
                            {
                                uniSearchResultListBox.Items.Add(tbl_colm[0] + " - Schedule #: " + tbl_colm[1]);
                                UniSearchItems.Add(tbl_colm[0] + " - Schedule #: " + tbl_colm[1], tbl_colm[1]);
                            }
                        }
                       
                        
                    }
                    if (uniSearchResultListBox.Items.Count > 0)
                    {
                        // Sizes the list to fit its rows, capped at the form height minus 180. For
                        // example, an ItemHeight of 13 and 10 items give 134; on a 600-pixel form
                        // the cap is 420, so 134 is used.
                        int h = (uniSearchResultListBox.ItemHeight) * (uniSearchResultListBox.Items.Count) + 4;
                        if (h < (this.Height - 180))
                        {
                            uniSearchResultListBox.Size = new Size(uniSearchToolStripTextBox.Width, h);
                        }
                        else
                        {
                            uniSearchResultListBox.Size = new Size(
                                uniSearchToolStripTextBox.Width, (this.Height - 180));
                        }
                        // Places the list under the search box, overlapping the bottom of the
                        // navigation bar by 4 pixels.
                        uniSearchResultListBox.Location = new Point(uniSearchToolStripTextBox.Bounds.X, NavigationBar.Location.Y + NavigationBar.Height - 4);
                        uniSearchResultListBox.Visible = true;
                    }
                    else
                    {
                        uniSearchResultListBox.Visible = false;
                    }
                }
                
            }
        }

        /// <summary>
        /// Looks up the value stored for the selected text. With any form other than 3 or 4 open,
        /// it navigates with "BYSN:" and form 1. With form 3 or 4, it navigates with "INDEX:" and
        /// the current form. Clearing the text afterwards fires the TextChanged handler, which
        /// empties and hides the list.
        /// </summary>
        private void uniSearchResultListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BrinoFen.logclass.GlobalOpenForm != 4 && BrinoFen.logclass.GlobalOpenForm != 3)
            {
                Navigate("BYSN:" + UniSearchItems[uniSearchResultListBox.Items[uniSearchResultListBox.SelectedIndex].ToString()], 1, false);
            }
            else
            {
                Navigate("INDEX:" + UniSearchItems[uniSearchResultListBox.Items[uniSearchResultListBox.SelectedIndex].ToString()], BrinoFen.logclass.GlobalOpenForm, false);
            }
            uniSearchToolStripTextBox.Text = "";
        }

        /// <summary>
        /// Marks the chosen search-type item as checked and unchecks the others, matching by Name.
        /// val starts at 7 as a "not found" marker and takes the index of the match; for example,
        /// choosing the third item stores 2. Nothing is stored when no name matches or the match is
        /// at index 7 or above.
        /// </summary>
        private void SearchToolStipDropPressed(object objec, EventArgs e)
        {
            // The current search is cleared when there is typed text or when the results list is
            // empty.
            if (uniSearchToolStripTextBox.Text != "" || uniSearchResultListBox.Items.Count == 0)
            {
                uniSearchResultListBox.Items.Clear();
                uniSearchToolStripTextBox.Text = "";
            }
            byte val = 7;
            for (byte i = 0; i < toolStripButton1.DropDownItems.Count; i++)
            {
                if (toolStripButton1.DropDownItems[i].Name != ((ToolStripMenuItem)objec).Name)
                {
                    ((ToolStripMenuItem)toolStripButton1.DropDownItems[i]).Checked = false;
                }
                else
                {
                    ((ToolStripMenuItem)toolStripButton1.DropDownItems[i]).Checked = true;
                    val = (byte)i;
                }
            }
            if (val < 7)
            {
                TALVONIAStudioRegistry.SetSearchType(val);
            }

        }

        /// <summary>
        /// Shows the earlier results again when focus returns to a search box that still has text
        /// and results.
        /// </summary>
        private void uniSearchToolStripTextBox_Enter(object sender, EventArgs e)
        {
            if (uniSearchToolStripTextBox.Text.Length > 0 && uniSearchResultListBox.Items.Count >0)
            {
                uniSearchResultListBox.Visible = true;
            }
        }

        /// <summary>
        /// Enables or disables all navigation and search controls together. The results list only
        /// becomes visible when enabling and it already holds items.
        /// </summary>
        private void EnableNavBar(bool enable)
        {
            toolStripButton1.Enabled = enable;
            uniSearchToolStripTextBox.Enabled = enable;
            HistoryToolStripDropDownButton.Enabled = enable;
            NavigatorMoveFirstItem.Enabled = enable;
            NavigatorMoveNextItem.Enabled = enable;
            NavigatorMovePreviousItem.Enabled = enable;
            NavigatorMoveLastItem.Enabled = enable;
            NavigatorPositionItem.Enabled = enable;
            if (enable)
            {
                if (uniSearchResultListBox.Items.Count <= 0)
                {
                    enable = false;
                }
            }
            uniSearchResultListBox.Visible = enable;
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateWindow UW = new UpdateWindow(this.Location, this.Size);
            UW.Show();
            // Holding exactly Ctrl, with no other modifiers, takes the admin update path. Any
            // other combination uses the normal Start.
            if (Control.ModifierKeys == Keys.Control)
            {
                UW.AdminUpdate(logclass.IDCode);
            }
            else
            {
                UW.Start(logclass.IDCode);
            }
        }

        /// <summary>
        /// Starts AudioEncoder.exe from the entry assembly's directory without waiting for it. Any
        /// exception, such as the file being missing, is shown in an error box.
        /// </summary>
        private void audioFileNormalizerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string path;
                System.Diagnostics.Process TC = new System.Diagnostics.Process();
                
               path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
               path += @"\AudioEncoder.exe";
               TC.StartInfo.FileName = path;
               TC.Start();



            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Does nothing unless the unit can keep play logs. The viewer opens modally and is
        /// disposed by the using block. If it reports removed files, the unit is reloaded by serial
        /// number to show the change.
        /// </summary>
        private void PlayLogButton_Click(object sender, EventArgs e)
        {
            if (PlayLogViewer.PlayLogGlobal.isUnitPlayLogCapable(Global))
            {
                using (PlayLogViewer.PlayLogForm PLF = new PlayLogViewer.PlayLogForm(Global.Unit.SerialNo))
                {
               
                    PLF.ShowDialog();
                    if (PLF.FilesRemoved == true)
                    {
                        Navigate("BYSN:" + Global.Unit.SerialNo, 1, false);
                    }
                }
            }
        }
        /// <summary>
        /// Marks the unit as changed only while the navigator label reads "Connection Idle".
        /// </summary>
        private void unit1Form_PlayLogEnabledChanged(object sender, EventArgs e)
        {
            if (NavigatorLabel.Text == "Connection Idle")
                    user_changed = true;
        }

        /// <summary>
        /// e.data is an object array holding the schedule number at index 0 and a kind string at
        /// index 1. "Load" maps to type 3 and anything else to type 4, and the type doubles as the
        /// form number for Navigate. The handler acts only when the label is not "Connection Idle".
        /// An empty serial from the lookup means the record has been removed.
        /// </summary>
        private void activityControl_ActivityEvent(object sender,ActivityTab.ActivityControl.ActivityCustomEventArgs e)
        {
            byte type = 101;
            if ((string)((object[])e.data)[1] == "Load")
            {
                type = 3;
                
            }
            else
            {
                type = 4;
            }

            if (NavigatorLabel.Text != "Connection Idle")
            {
                int sched = (int)((object[])e.data)[0];
                string serial = TALVONIAStudioDatabase.SerialFromScheNo(sched, type);
                if (serial != "")
                {
                    if (type == 3)
                    Navigate("INDEX:" + sched.ToString(), 3, false);
                    else
                    Navigate("INDEX:" + sched.ToString(), 4, false);

                }
                else
                {
                    MessageBox.Show("Record with Schedule No: '" +((int)((object[])e.data)[0]).ToString() + "' no longer exists...");
                }
            }
            
        }

        /// <summary>
        /// Opens a fixed web address with the shell's default handler.
        /// </summary>
        private void vistKnowlagebaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
             System.Diagnostics.Process.Start("http://kb.vendor.example/");
        }

        /// <summary>
        /// A pasted customer counts as a user change.
        /// </summary>
        private void customerControl_CustomerPasted(object sender, EventArgs e)
        {
            user_changed = true;
        }

        /// <summary>
        /// Opens a modal dialog placed using this form's location and size.
        /// </summary>
        private void contactSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContactSupportForm csf = new ContactSupportForm(this.Location, this.Size);
            csf.ShowDialog();
            
        }

        /// <summary>
        /// Reads the file version from the first AssemblyFileVersionAttribute, which throws if the
        /// attribute is absent. It puts the version into the subject of a mailto link handed to the
        /// default mail client.
        /// </summary>
        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            var versionNumber = assem.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0] as AssemblyFileVersionAttribute;
            System.Diagnostics.Process.Start("mailto:support@vendor.example?subject=Reporting Bug - TALVONIA Studio v" + versionNumber.Version);

        }

        /// <summary>
        /// Same as reportABugToolStripMenuItem_Click, with a suggestion subject.
        /// </summary>
        private void suggestionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            var versionNumber = assem.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0] as AssemblyFileVersionAttribute;
            System.Diagnostics.Process.Start("mailto:support@vendor.example?subject=A Suggestion - TALVONIA Studio v" + versionNumber.Version);
        }

        /// <summary>
        /// The menu text itself holds the lock state. While the text contains "Unlock", groupBox1
        /// is disabled; clicking enables it and switches the text and icon.
        /// </summary>
        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (unlockToolStripMenuItem.Text.Contains("Unlock"))
            {
                groupBox1.Enabled = true;
                unlockToolStripMenuItem.Text = "Lock Extra Fields";
                unlockToolStripMenuItem.Image =  syneNex.Properties.Resources._lock.ToBitmap();

            }
            else
            {
                groupBox1.Enabled = false;
                unlockToolStripMenuItem.Text = "Unlock Extra Fields";
                unlockToolStripMenuItem.Image = syneNex.Properties.Resources.unlock.ToBitmap();          
            }
        }

        /// <summary>
        /// Saves all three extra fields on every text change, against the current schedule ID. The
        /// type is 1 when form number 3 is open and 0 otherwise.
        /// </summary>
        private void extraText_TextChanged(object sender, EventArgs e)
        {
            byte type = 0;
            if (logclass.GlobalOpenForm == 3)
            {
                type = 1;
            }
            Database.UpdateExtraFields(textBox1.Text,textBox2.Text,textBox3.Text,Global.Schedule.ScheduleID,type);
        }



        /// <summary>
        /// Type 3 is the same code the activity handler uses for Load records.
        /// </summary>
        private void resetLoadToolStripButton_Click(object sender, EventArgs e)
        {
            resetWorker(3);
        }

        /// <summary>
        /// Type 4 is the same code the activity handler uses for Connect-Back records.
        /// </summary>
        private void resetCDToolStripButton_Click(object sender, EventArgs e)
        {
            resetWorker(4);
        }

        /// <summary>
        /// After a warning dialog, resets every record of the given type to Pending and reports
        /// success or failure from the returned bool. Type 4 is labelled "Connect-Back"; every
        /// other value is labelled "Load".
        /// </summary>
        private void resetWorker(byte type)
        {
            string cbload = "Load";
            if (type == 4)
            {
                cbload = "Connect-Back";
            }
            string s = "This will resent all of your " + cbload + " records to Pending regardless of their current state. This mean you could end up running old " + cbload + "s with incorrect/ outdated data. Are you sure you wish to continue?";
            DialogResult res = MessageBox.Show(s, "Warning, Potentially Dangerous Action", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                if (TALVONIAStudioDatabase.ResetRecordsToPending(type))
                {
                    MessageBox.Show("Succesfully reset all " + cbload + " records to Pending!");
                }
                else
                {
                    MessageBox.Show("Failed reset all " + cbload + " records to Pending...");
                }
            }

        }

        private void toolStripButton1_DropDownOpening(object sender, EventArgs e)
        {
            // Refreshes the search-type items each time the drop-down is about to open.
            setSearchOption();

        }

        /// <summary>
        /// Passes size changes on to CustomControls.CustomDocking.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            CustomControls.CustomDocking.MainSizeChange();
        }

        /// <summary>
        /// Passes location changes on to CustomControls.CustomDocking.
        /// </summary>
        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            CustomControls.CustomDocking.MainLocationChange();
        }

        #endregion

        /// <summary>
        /// Reacts to the Genre Play checkbox. SettingGenrePlay makes the handler ignore the change
        /// it causes when it resets the checkbox itself. Enabling asks for confirmation and then
        /// replaces the channel tabs. Disabling brings them back. For example, tabs [Unit, A, B, X]
        /// become [Unit, G, X] when enabling, and go back to [Unit, A, B, X] when disabling.
        /// </summary>
        private void EnableGenrePlayChecked(object sender, Boolean isChecked)
        {
            if (!SettingGenrePlay)
            {
                if (isChecked)
                {

                    //Ask user if they're sure if genre play is to be enabled
                    DialogResult dr = MessageBox.Show("You are attempting to enable Genre Play. Doing such will delete all Library files, Playlists and Schedules currently set to the unit. Do you wish to continue?", "Enable Genre Play Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    // Genre Play is inserted at channel A's index before the channel tabs are
                    // removed, so it takes their place in the tab order. The database then marks
                    // the unit as a Genre Play unit and flags a selection change.
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        //remove channel A tab and display the Genre Play Tab

                        TabControl.TabPages.Insert(TabControl.TabPages.IndexOf(tabChannelA), GenrePlayTab);
                        TabControl.TabPages.Remove(tabChannelA);
                        TabControl.TabPages.Remove(tabChannelB);

                        GenrePlayTab.initGenrePlayTab(Global.Unit.SerialNo);
                        GenrePlayTab.SetGenres();
                        GenrePlay.DatabaseMethods.SetGenrePlayUnit(Global.Unit.SerialNo, true);
                        GenrePlay.DatabaseMethods.UpdateSelectedChange(Global.Unit.SerialNo, true);

                    }
                    else
                    {
                        // The guard is raised while the checkbox is unchecked, so the event this
                        // causes is ignored.
                        SettingGenrePlay = true;
                        unit1Form.EnableGenrePlayCheckBox.Checked = false;
                        SettingGenrePlay = false;

                    }
                }


                //Disabling Genre Play
                else
                {
                    // Channel A is inserted right after the Genre Play tab before that tab is
                    // removed, so it returns to the same position.
                    TabControl.TabPages.Insert(TabControl.TabPages.IndexOf(GenrePlayTab) + 1, tabChannelA);

                    // Channel B comes back only for serial numbers that start with neither "M" nor
                    // "S".
                    if (!Global.Unit.SerialNo.StartsWith("M") && !Global.Unit.SerialNo.StartsWith("S"))
                    {
                        TabControl.TabPages.Insert(TabControl.TabPages.IndexOf(tabChannelA) + 1, tabChannelB);
                    }

                    TabControl.TabPages.Remove(GenrePlayTab);

                    GenrePlay.DatabaseMethods.SetGenrePlayUnit(Global.Unit.SerialNo, false);
                    GenrePlay.DatabaseMethods.UpdateSelectedChange(Global.Unit.SerialNo, true);
                }
           
            }
        }

        /// <summary>
        /// Toggles the Genre Play window. When GPF is null, it is created, named, hooked to the
        /// closed and refresh events, shown, and the button image is changed. Otherwise the open
        /// window is closed.
        /// </summary>
        private void GenrePlayToolStripButton_Click(object sender, EventArgs e)
        {
            if (GPF == null)
            {
                GPF = new GenrePlay.GenrePlayForm();
                GPF.Name = "GPF";
                GPF.FormClosed += new FormClosedEventHandler(GenrePlayToolStripButton_FormClosed);
                GPF.Show();
                GPF.RefreshRequired += new EventHandler(GenrePlayRefreshRequired);
                GenrePlayToolStripButton.Image = syneNex.Properties.Resources.GplayS;
            }
            else
            {
                GPF.Close();
            }
        }

        /// <summary>
        /// Each refresh request from the Genre Play window re-runs SetGenrePlayItems.
        /// </summary>
        private void GenrePlayRefreshRequired(object sender, EventArgs e)
        {
            SetGenrePlayItems();
        }
    }


	}
