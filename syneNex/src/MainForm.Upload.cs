/*
 * Menu and toolbar handlers of the main window: modem discovery, database maintenance, navigation,
 * and the connect, upload, download and disconnect actions for a unit. Most toolbar handlers check
 * scentOpen and, when it is set, pass the action to the iScent object; otherwise they run
 * MainForm's own path. Connect, Upload and Download only act for one value of
 * logclass.GlobalOpenForm each, and hand the real work to ConnectToUnitThread,
 * UploadUnitDataThread or DownloadUnitDataThread. UploadUnitData loads the form's Global into
 * DirectConnect.Global, runs a fixed chain of device writes that stops at the first failure, then
 * copies the results back, re-reads the unit, saves to the database and resets Global.Flags. The
 * uploading, uploading_library and logclass.UploadDownload flags are raised for the length of an
 * upload and lowered on success or in the catch blocks.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using PlayScheduleTab;
using SplashScreen;
using iScent2Library;

namespace syneNex
{
    public partial class MainForm : Form, iScent2Library.ButtonsUI
    {
        /// <summary>
        /// Probes up to five modem offsets, 0 through 4, asking the user after each probe whether
        /// the voice prompt came from the TCA, and stores the first offset the user confirms under
        /// SoundCardOffset through Registry.Key.
        /// </summary>
        private void discoverWinLinkCommunicationAppliancesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string infoMessage;
            DialogResult result;
            // Starts at 0 and goes up by one after each NO answer; it is also the value written to
            // DC.modemforce before each probe.
            int offset = 0;

            // One DirectConnect instance is reused for every probe, so modemforce set on it
            // carries into each TestModem call.
            NetConnect.DirectConnect DC = new NetConnect.DirectConnect();

            infoMessage = " ****            This process will discover the TCA Modem             ****\r\n";
            infoMessage += " **** PLEASE VERIFY THE FOLLOWING BEFORE YOU CONTINUE ****\r\n";
            infoMessage += " ---------------------------------------------------------------------\r\n";
            infoMessage += "        ONLY ONE TCA is connected to the USB port on your PC\r\n";
            infoMessage += "        The MONITOR button on the TCA is in the 'ON' position\r\n";
            infoMessage += "\r\n";
            infoMessage += "                 ----->  Press OK to begin the process   <-----";

            result = MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result == DialogResult.Cancel) return;


            // Ends in one of three ways: TestModem(true) fails, the user answers YES, or all five
            // offsets are refused.
            for (;;)
            {
                // Sets the offset before TestModem(true) so the probe uses the offset being tried.
                DC.modemforce = offset;
                // A failed probe stops the whole search at once rather than trying the next
                // offset.
                if (!DC.TestModem(true))
                {
                    infoMessage = "Could not locate a COM handle to access the TCA Modem!";
                    MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }

                infoMessage = "Attempting TCA Modem Offset of <" + Convert.ToString(offset) + ">\r\n\r\n";
                infoMessage += "Please wait a few seconds.......\r\n\r\n";
                infoMessage += "You should hear a voice prompt\r\n\r\n";
                infoMessage += "Press YES if you hear the voice prompt coming from the TCA\r\n";
                infoMessage += "Press NO if you do not hear the voice prompt\r\n";
                infoMessage += "Press NO if the voice prompt IS NOT coming from the TCA";

                result = MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                // TestModem(false) runs after the YES/NO prompt whatever the answer, so every
                // probe that started is ended before the next offset or before leaving the loop.
                DC.TestModem(false);
                if (result == DialogResult.Yes)
                {
                    infoMessage = "Your Modem Offset is " + Convert.ToString(offset) + "\r\n\r\n";
                    infoMessage += "This setup must be rerun if any off the follwing happen:\r\n";
                    infoMessage += "1. The TCA is moved from it's current USB connection.\r\n";
                    infoMessage += "2. Any hardware changes are made to the computer.\r\n\r\n";
                    infoMessage += "Up to 1 more TCA Modems (for a total of 2 Modems) can be added at this time.";
                    result = MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    try
                    {
                        // The offset is stored as a string; a failure here is written to the
                        // console and shown to the user, and the loop still ends because the break
                        // follows the catch.
                        Registry.Key.SetValue("SoundCardOffset", Convert.ToString(offset));
                    }
                    catch (Exception e1)
                    {
                        Console.Write(e1.Message);
                        infoMessage = "Could not update system registery with the modem offset value!\r\n";
                        infoMessage += "Make sure you have write access permissions to the registry.\r\n";
                        result = MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                }

                offset++;
                // Example: after a NO at offset 4 the value becomes 5, which is past the limit, so
                // the search gives up after exactly five tries (0, 1, 2, 3, 4).
                if (offset > 4)
                {
                    infoMessage = "Could not properly locate the TCA Modem!";
                    result = MessageBox.Show(infoMessage, "TCA Modem Discovery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
        }

        private void codebaseImportWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CodebaseWizard con = new CodebaseWizard();
            con.ShowDialog();

            // Both reload flags are raised after the wizard closes so the group data and the
            // current view are rebuilt from what the import may have changed.
            constants.group_reload = true;

            reload = true;
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyProductAttribute aProrduct;
            System.Reflection.AssemblyFileVersionAttribute aVersion;
            System.Reflection.AssemblyTitleAttribute aTitle;
            System.Reflection.AssemblyCopyrightAttribute aCopyright;

            aProrduct = (System.Reflection.AssemblyProductAttribute)asm.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0];
            aVersion = (System.Reflection.AssemblyFileVersionAttribute)asm.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false)[0];
            aTitle = (System.Reflection.AssemblyTitleAttribute)asm.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false)[0];
            aCopyright = (System.Reflection.AssemblyCopyrightAttribute)asm.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0];

            // The four attribute values go to the splash screen in this order, with a last
            // argument of 0.
            SplashScreen.SplashScreen con = new SplashScreen.SplashScreen(aProrduct.Product, aVersion.Version, aTitle.Title,
                                            aCopyright.Copyright, 0);
            con.ShowDialog();
        }

        private void manulDatabaseRestoreAdvancesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Runs the same manual copy/restore as
            // copyRestoreDatabaseManualModeToolStripMenuItem_Click.
            Database.CopyRestoreManual(this);
        }

        private void databaseIntegrityCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs Repair with 0, the same pass the two repair items below make after their own
            // pass.
            Database.Repair(0);

        }

        private void databaseRepairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The repair pass runs first and the Repair(0) pass follows, so it sees the database
            // after the repair.
            Database.Repair(1);
            Database.Repair(0);
        }

        private void databaseForceRepairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As in the repair item above, but the first pass is Repair(2); Repair(0) again runs
            // last.
            Database.Repair(2);
            Database.Repair(0);
        }

        private void cleanRegistryOfTCAModemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str;
            DialogResult res;
            // The list box dialog is created before the confirmation but is only shown when the
            // user answers YES.
            MyListBox show = new MyListBox();

            str = "Are you sure you want to force a registry clean of all TCA Modems?\r\n";
            str += " This may take 10-30 minutes depending on the PC.\r\n";
            res = MessageBox.Show(str, "Advanced Factory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No) return;

            show.ShowDialog();
        }

        private void copyRestoreDatabaseManualModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database.CopyRestoreManual(this);
        }

        private void checkForFragmentionOrDuplicationErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check item passes 100 and the matching repair item below passes 101.
            Database.Repair(100);
        }

        private void repairFragmentationOrDuplicationErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database.Repair(101);
        }

        private void checkForExtendedLibraryRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check and repair of extended library records share LibraryRepair and differ only in
            // the bool passed.
            Database.LibraryRepair(false);
        }

        private void repairExtendedLibraryRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Database.LibraryRepair(true);
        }


        private void deleteEntireDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the delete finishes, the current form is reloaded through Navigate so it no
            // longer shows deleted records.
            Database.FullDelete(this, true);
            MessageBox.Show("Full Delete Finished!");
            Navigate("RELOAD", logclass.GlobalOpenForm, false);

        }


        /// <summary>
        /// Customers opens iScent form 0 when scentOpen is set, or navigates to form 1.
        /// </summary>
        private void CustomersToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.SwitchForms((byte)0);
            }
            else
            {
                Navigate("FIRST", 1, false);
            }
        }

        /// <summary>
        /// Toggles the search window: the first click builds and shows it, the next click disposes
        /// it and sets search back to null so a later click builds a new one.
        /// </summary>
        private void customersearch_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.search_Click();
            }
            else
            {
                // NewSearch is expected to assign search, since Show is called on the field right
                // after.
                if (search == null)
                {
                    NewSearch();
                    search.Show();
                }
                else
                {
                    // Reached only when search is not null, so this branch always disposes the
                    // open search window.
                    if (search != null)
                    {
                        search.Dispose();
                        search = null;
                    }
                }
            }

        }

        /// <summary>
        /// Shows the group picker and switches the main window either back to form 1 or into group
        /// mode on form 6.
        /// </summary>
        private void DoGroups()
        {
            GroupPick pick = new GroupPick();
            pick.ShowDialog();
            // A negative pick ends group mode: GroupMode becomes -1 and the view returns to form
            // 1.
            if (pick.pick < 0)
            {
                GroupMode = -1;
                Navigate("FIRST", 1, false);
            }
            else
            {
                // For a chosen group, GroupMode, GroupStream and GroupStreamRetain are stored
                // before navigating to form 6, so the form opens with those values already in
                // place.
                groupBox1.Visible = false;

                GroupMode = pick.pick;
                GroupStream = pick.stream;
                GroupStreamRetain = pick.stream_retain;

                Navigate("FIRST", 6, false);

                // The firm combo is filled from the same stream values just stored, after
                // navigation, and the unit is then marked clean so filling it does not count as a
                // user change.
                unit1Form.doFirmCombo(pick.stream, pick.stream_retain);

                Global.SetClean(Global.Unit);
            }
        }

        /// <summary>
        /// The menu item and the toolbar button below share the same routing: iScent form 5 when
        /// scentOpen is set, otherwise DoGroups.
        /// </summary>
        void GroupsMenuItem_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.SwitchForms((byte)5);
            }
            else
            {
                DoGroups();
            }
        }

        void GroupsToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.SwitchForms((byte)5);
            }
            else
            {
                DoGroups();
            }
        }

        private void NewToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                // In iScent mode the New button switches to iScent form 4 instead of calling New.
                iScent.SwitchForms((byte)4);
            }
            else
            {
                New();
            }
        }

        private void DeleteToolStripButton_Click(object sender, EventArgs e)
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

        private void ConnectToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Connect();
            }
            else
            {
                // logclass.disconnect is cleared before Connect so the new connection does not
                // start in the disconnected state.
                logclass.disconnect = false;
                Connect();
            }

        }

        /// <summary>
        /// Ends any running connect, upload or download thread, then disconnects from the unit and
        /// clears pending user changes and the navigator text.
        /// </summary>
        private void DoDisconnectEvent()
        {
            // The Disconnect button is disabled first so it cannot be pressed again while the
            // threads are being stopped.
            DisconnectToolStripButton.Enabled = false;

            try
            {
                // Each thread is aborted and its field set to null, so later null checks such as
                // the ones in UploadUnitData see that no worker is running.
                if (ConnectToUnitThread != null)
                {
                    ConnectToUnitThread.Abort();
                    ConnectToUnitThread = null;
                }
                if (UploadUnitDataThread != null)
                {
                    UploadUnitDataThread.Abort();
                    UploadUnitDataThread = null;
                }
                if (DownloadUnitDataThread != null)
                {
                    DownloadUnitDataThread.Abort();
                    DownloadUnitDataThread = null;
                }
            }
            catch (Exception e)
            {
                // An exception from any Abort only goes to the console; the remaining threads in
                // the try block are not aborted in that case, but Disconnect still runs.
                Console.WriteLine(e.Message);
            }

            // Disconnect(true) can still ask to upload pending changes before the link is closed.
            Disconnect(true);
            ClearUserChanges();

            NavigatorLabel.Text = "";
        }



        private void DisconnectToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                // In iScent mode the disconnect is passed on with false; otherwise the local path
                // may prompt for an upload before the status text is cleared.
                iScent.Disconnect(false);
            }
            else
            {
                Disconnect(true);

                UpdateStatusLabel("");
            }

        }

        private void UploadToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                 // Upload(false) runs the upload on a new thread; only Disconnect calls it with
                 // true.
                 iScent.Upload();
            }
            else
            {
                Upload(false);
            }

        }

        private void DownloadToolStripButton_Click(object sender, EventArgs e)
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

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.Save();
            }
            else
            {
                // Save is called with 0, as in Connect when the user chooses to save.
                Save(0);
            }
        }

        private void ReportToolStripButton_Click(object sender, EventArgs e)
        {
            // Report runs whether or not scentOpen is set, unlike the other toolbar buttons.
            Report();
        }

        private void refresh_view_Click(object sender, EventArgs e)
        {
            if (scentOpen)
            {
                iScent.RefreshControls();
            }
            else
            {
                // Outside iScent mode the view is rebuilt by navigating to RELOAD on the form that
                // is open now.
                Navigate("RELOAD", logclass.GlobalOpenForm, false);
            }
        }

        /// <summary>
        /// Only for analog units that are not large analog does this pull the library from
        /// unit2FormControl into Global.Library by ref; other units are left as they are.
        /// </summary>
        private void SyncForms()
        {
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
            {
                if (logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
                {
                }
                else
                {
                    unit2FormControl.GetLocalLib(ref Global.Library);
                }
            }
            else
            {
            }
        }

        // Connect to Unit
        private void Connect()
        {
            // Only form 1 connects; any other value of GlobalOpenForm makes this method do
            // nothing.
            switch (logclass.GlobalOpenForm)
            {
                case 1:
                    // A previous connect thread is aborted and dropped first, with errors ignored,
                    // so only one connect thread runs at a time.
                    if (ConnectToUnitThread != null)
                    {
                        try
                        {
                            ConnectToUnitThread.Abort();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            ConnectToUnitThread = null;
                        }
                        catch (Exception)
                        {
                        }
                        GC.Collect();
                    }

                    // Both the Cancel menu item and the Cancel button being enabled is taken as
                    // pending edits; the user may save them before the connect starts.
                    if (CancelMenuItem.Enabled &&
                        CancelToolStripButton.Enabled)
                    {
                        DialogResult res = MessageBox.Show("Do you wish to save your changes before continuing?", "Save Changes",
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            Save(0);
                        }
                    }

                    // The connect work runs on a lowest-priority background thread kept in
                    // ConnectToUnitThread so DoDisconnectEvent and later connects can abort it.
                    ConnectToUnitThread = new Thread(ConnectToUnit);
                    ConnectToUnitThread.Priority = ThreadPriority.Lowest;
                    ConnectToUnitThread.Start();
                    break;
            }
        }

        // Upload to Unit
        void Upload(bool immediate)
        {
            // Greeter units check the password before anything else; the schedule and proxy checks
            // then can stop the upload before any form data is saved.
            if (logclass.IsUnitGreeter(Global.Unit.SerialNo))
            {
                unit4Form1.CheckPassword();
            }

            if (!CheckSchedules()) return;

            if (!CheckProxy()) return;

            // Only form 2 uploads; on any other form nothing is sent.
            switch (logclass.GlobalOpenForm)
            {
                case 2:
                    bool res1;
                    bool res2;

                    // The dynamic data and analog library are synced, then each control's PreSave
                    // runs, so Global holds the edits from every tab before it is sent.
                    SyncDynamic();

                    SyncForms();

                    customerControl.PreSave();

                    res1 = ChannelAControl.PreSave();
                    // SubFormSave writes channel A's sub-form into Global by ref between the two
                    // channel PreSave calls.
                    ChannelAControl.SubFormSave(ref Global);

                    res2 = ChannelBControl.PreSave();

                    streamControl1.PreSave();

                    // The packet size is set on DirectConnect before either upload path uses it.
                    DirectConnect.SetPacketSize();

                    // Only the channel A and B PreSave results decide whether to upload; the
                    // customer and stream PreSave results are not checked.
                    if (res1 && res2)
                    {
                        // With immediate the upload runs on the calling thread and returns only
                        // when done; otherwise it starts on a highest-priority thread stored in
                        // UploadUnitDataThread.
                        if (immediate) UploadUnitData();
                        else
                        {
                            UploadUnitDataThread = new Thread(UploadUnitData);
                            UploadUnitDataThread.Priority = ThreadPriority.Highest;
                            UploadUnitDataThread.Start();
                        }
                    }

                    break;
            }
        }

        // Download from Unit
        void Download()
        {
            // Only form 2 downloads.
            switch (logclass.GlobalOpenForm)
            {
                case 2:

                    if (CancelMenuItem.Enabled &&
                        CancelToolStripButton.Enabled)
                    {
                        DialogResult res = MessageBox.Show("Do you wish to upload your changes before continuing?", "Upload Changes",
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering YES uploads instead and returns, so no download thread is
                        // started from here in that case.
                        if (res == DialogResult.Yes)
                        {
                            Upload(false);
                            return;
                        }
                    }


                    // The download runs on a lowest-priority thread stored in
                    // DownloadUnitDataThread so DoDisconnectEvent can abort it.
                    DownloadUnitDataThread = new Thread(DownloadUnitData);
                    DownloadUnitDataThread.Priority = ThreadPriority.Lowest;
                    DownloadUnitDataThread.Start();
                    break;
            }
        }

        /// <summary>
        /// Safe to call from worker threads: when off the UI thread it runs the same two label
        /// updates through Invoke, and toolStripLabel1 is always cleared.
        /// </summary>
        private void UpdateStatusLabel(string Text)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    NavigatorLabel.Text = Text;
                    toolStripLabel1.Text = "";
                }));
            }
            else
            {
                NavigatorLabel.Text = Text;
                toolStripLabel1.Text = "";
            }
        }

        // Disconnect from Unit
        private void Disconnect(bool msg)
        {
            // With msg false the pending-change prompt is skipped and the unit is disconnected
            // straight away.
            if (msg)
            {
                if (CancelMenuItem.Enabled &&
                    CancelToolStripButton.Enabled)
                {
                    // user_changed is cleared before the prompt so the pending edits are not
                    // reported a second time.
                    user_changed = false;

                    DialogResult res = MessageBox.Show("Do you wish to upload your changes before continuing?", "Upload Changes",
                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        // The upload runs synchronously (immediate) so it finishes before
                        // DisconnectFromUnit closes the link; save_at_disconnect is raised only
                        // after it returns.
                        Upload(true);
                        save_at_disconnect = true;
                    }
                }
            }

            DisconnectFromUnit();
        }

        // BEGIN::DIRECT CONNECT 

        // Upload Data Thread
        private void UploadUnitData()
        {
            // The connect time is reset and both upload flags are raised before any device write;
            // they are lowered again on success or in the catch blocks.
            constants.connect_time = 0;

            logclass.UploadDownload = true;

            uploading = true;

            // Analog and greeter units take a register-by-register write path; every other unit
            // takes the config-file path in the else branch.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) ||
                logclass.IsUnitGreeter(Global.Unit.SerialNo))
            {
                try
                {
                    // DirectConnect works on its own Global, so the form's unit, library,
                    // schedules and play lists are assigned into it before any write.
                    DirectConnect.Global.Unit = Global.Unit;
                    DirectConnect.Global.Library = Global.Library;
                    DirectConnect.Global.ChannelAPlaySchedule = Global.ChannelAPlaySchedule;
                    DirectConnect.Global.ChannelBPlaySchedule = Global.ChannelBPlaySchedule;
                    DirectConnect.Global.ChannelAPlayList = Global.ChannelAPlayList;
                    DirectConnect.Global.ChannelBPlayList = Global.ChannelBPlayList;

                    // Each step that returns false stops the chain: its StatusMessage goes to
                    // HandleException and the method returns, skipping the copy-back, database
                    // write and thread cleanup at the end.
                    if (!DirectConnect.WriteClock())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (Global.Flags.Password)
                    {
                        // The Password flag is cleared before WritePassword, so a failed write
                        // does not leave it set for the next upload.
                        Global.Flags.Password = false;
                        if (!DirectConnect.WritePassword())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    if (!DirectConnect.WriteUserOptions())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteLocalVolumeControl())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteSampleRate())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteAnswerOnRing())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteChannelAAudioVolume())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // The six night-answer writes, including the call-count reset and the
                    // schedule, are sent only when night answer is enabled on the unit.
                    if (Global.Unit.NightAnswerEnabled)
                    {
                        if (!DirectConnect.WriteNightAnswerMode())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.WriteNightMessageLength())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.WriteNightAudioVolume())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.WriteNightAnswerOnRing())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.ResetNightAnswerCallCount())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.WriteNightAnswerSchedule())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    if (!DirectConnect.WriteNumberOfMessages())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // uploading_library is raised only around the library write; a failed write
                    // returns with it still set.
                    uploading_library = true;

                    if (!DirectConnect.Write700Library(0))
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    uploading_library = false;

                    if (!DirectConnect.WriteMessageInterval())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteTagAnswerMode())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // The three New flags on the unit are cleared once all writes have succeeded.
                    Global.Unit.NightMessageLengthNew = false;
                    Global.Unit.SampleRateNew = false;
                    Global.Unit.NumberOfMessagesNew = false;

                    // The results DirectConnect holds after the writes are assigned back to the
                    // form before the unit is read again.
                    Global.Unit = DirectConnect.Global.Unit;
                    Global.Library = DirectConnect.Global.Library;
                    Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                    Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                    Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                    Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;

                    // DownloadUnitData runs here on the same thread, so the unit is re-read before
                    // the database write.
                    DownloadUnitData();

                    // Ping is reset to 0 before the save; this path writes with 0 as the third
                    // argument where the other path passes -1.
                    Global.Unit.Ping = 0;
                    Database.WriteDatabase(Global.Unit.SerialNo, Global, 0, 1, 0, true);

                    
                    // A new flags object resets every change flag, such as Password and the
                    // Channel B flags, so the next upload starts from the defaults.
                    Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();
                    
                    Invoke(new MainForm.StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });

                    uploading = false;
                    logclass.UploadDownload = false;
                    ClearUserChanges();

                    refresh = true;
                }
                catch (Exception e1)
                {
                    // In this branch an exception is only reported when UploadUnitDataThread is
                    // set; when the upload ran on the calling thread it is caught and nothing more
                    // happens.
                    if (UploadUnitDataThread != null)
                    {
                        uploading = false;
                        logclass.UploadDownload = false;
                        ClearUserChanges();

                        Invoke(new MainForm.StatusLabelDelegate(UpdateStatusLabel), new object[] { e1.Message });

                        DirectConnect.ClientClose();

                        // After a failed threaded upload the client is closed and GlobalOpenForm
                        // is set back to 1.
                        logclass.GlobalOpenForm = 1;
                    }
                }

                // When this ran on UploadUnitDataThread the field is still set, so the thread is
                // ended through Abort here; after an immediate upload this block is skipped.
                if (UploadUnitDataThread != null)
                {
                    UploadUnitDataThread.Abort();
                    UploadUnitDataThread = null;
                }
            }
            else
            {
                try
                {

                    // This path also assigns TriggerLibrary, which the analog path does not send.
                    DirectConnect.Global.Unit = Global.Unit;
                    DirectConnect.Global.Library = Global.Library;
                    DirectConnect.Global.TriggerLibrary = Global.TriggerLibrary;
                    DirectConnect.Global.ChannelAPlaySchedule = Global.ChannelAPlaySchedule;
                    DirectConnect.Global.ChannelBPlaySchedule = Global.ChannelBPlaySchedule;
                    DirectConnect.Global.ChannelAPlayList = Global.ChannelAPlayList;
                    DirectConnect.Global.ChannelBPlayList = Global.ChannelBPlayList;


                    // Unlike the analog path, the password is written before the clock here.
                    if (Global.Flags.Password)
                    {
                        Global.Flags.Password = false;
                        if (!DirectConnect.WritePassword())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    if (!DirectConnect.WriteClock())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // GenrePlay gets DirectConnect by ref, so it may replace the instance used by
                    // the rest of this method.
                    GenrePlay.UnitHandler.UpdateGenrePlay(ref DirectConnect);

                    // Firmware is parsed as an invariant-culture decimal; a value that does not
                    // parse throws and lands in the catch block. Example: "6.10" parses to 6.10,
                    // which is at least 6, so config files 1 and 2 are written; "5.40" writes only
                    // file 0.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 6)
                    {
                        if (!DirectConnect.WriteConfigFile(1))
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

						// When BConfigPause is set the thread waits five seconds between writing
						// config file 1 and config file 2.
						if ( logclass.BConfigPause )
						{
							Thread.Sleep( 5000 );
						}

                        if (!DirectConnect.WriteConfigFile(2))
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }
                    else
                    {
                        if (!DirectConnect.WriteConfigFile(0))
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // The Channel B volume, BGM volume, status and selection writes need both
                    // their change flag and firmware strictly between 5 and 6: 5.40 qualifies,
                    // while exactly 5 or 6 does not.
                    if (Global.Flags.ChannelBVolume &&
                        (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5 &&
                         Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6))
                    {
                        if (!DirectConnect.WriteChannelBAudioVolume())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    if (Global.Flags.ChannelBVolume &&
                        (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5 &&
                         Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6))
                    {
                        if (!DirectConnect.WriteChannelBBGMVolume())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    uploading_library = true;

                    // A failed library write does not stop the upload by itself: the library is
                    // read back from the unit, and only a failed read aborts.
                    if (!DirectConnect.WriteLibrary())
                    {
                        if (!DirectConnect.ReadLibrary(false))
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    uploading_library = false;

                    if (!DirectConnect.ReadAvailableMemory())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (Global.Flags.ChannelBStatus && (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5 &&
                                                        Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6))
                    {
                        if (!DirectConnect.WriteChannelBStatus())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    if (Global.Flags.ChannelBSelection && (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5 &&
                                                           Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6))
                    {
                        if (!DirectConnect.WriteChannelBSelection())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }


                    if (!DirectConnect.WriteStreams())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.WriteStreamSettings())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    if (!DirectConnect.SetProxy())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // The permissions sent are logclass.UnitPermissions, not values from Global.
                    if (!DirectConnect.SetPermission(logclass.UnitPermissions))
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // The LCD setting is sent only to firmware 7 or later.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                    {
                        if (!DirectConnect.SetLCD())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // The result of ControlPlayLog is not checked, so it cannot stop the upload.
                    DirectConnect.ControlPlayLog();

                    // Extended File Handling
                    if (!DirectConnect.SetExtendedCommands())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Example: "6.29" and "6.3" reach LoadConfigFile, while "6.28" starts normal
                    // play instead.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 6.29M)
                    {
                        if (!DirectConnect.LoadConfigFile())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }
                    else
                    {
                        if (!DirectConnect.StartNormalPlay())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // The connect-back port is written and then read back for any firmware above
                    // 5, so "5.01" qualifies and "5" does not.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5)
                    {
                        if (!DirectConnect.WriteConnectBackPort())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.ReadConnectBackPort())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }


                    // Write new settings to database

                    Global.Unit = DirectConnect.Global.Unit;
                    // The unit, libraries, schedules and play lists are assigned back from
                    // DirectConnect, then DownloadUnitData re-reads the unit on this thread before
                    // the database is updated.
                    Global.Library = DirectConnect.Global.Library;
                    Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                    Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                    Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                    Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                    Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;

                    DownloadUnitData();

                    Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Updating Database" });

                    // Ping is reset before the save below, as in the analog path.
                    Global.Unit.Ping = 0;

                    bool cont = false;
                    if (Global.Unit.ForceRebootUnit)
                    {
                        // ForceRebootUnit is cleared before the reboot request, so it is not sent
                        // again on the next upload even if this request fails.
                        Global.Unit.ForceRebootUnit = false;
                        if (!DirectConnect.RebootUnit())
                        {
                            HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // A successful reboot is logged to the activity database, force_disconnect
                        // is raised and the user is told the link will drop.
                        Database.WriteActivityDatabase(Global.Unit.SerialNo,
                            "Direct Connect",
                            0,
                            "Forced Reboot Performed",
                            ref Global,
                            true, true
                        );

                        force_disconnect = true;

                        MessageBox.Show("Unit is rebooting, your connection will be lost.", "Success", MessageBoxButtons.OK);

                        // cont marks the reboot case so the status label is cleared instead of
                        // showing Connection Idle.
                        cont = true;
                    }


                    // Lock the network if uploading!
                    if (logclass.GlobalOpenForm == 2 && !Global.Unit.LockNetwork)
                    {
                        // On form 2, an upload always leaves the unit with LockNetwork set in what
                        // is saved below.
                        Global.Unit.LockNetwork = true;
                    }


                    // This path saves with -1 as the third argument, where the analog path passes
                    // 0.
                    Database.WriteDatabase(Global.Unit.SerialNo, Global, -1, 1, 0, true);

                    Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();

                    if (cont == false)
                    {
                        Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });
                    }
                    else
                    {
                        Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "" });
                    }


                    uploading = false;
                    logclass.UploadDownload = false;
                    ClearUserChanges();
                    
                    // If the stream tab is on screen, reset_stream_tab asks for it to be rebuilt
                    // from the new data.
                    if(streamControl1.Visible)
                    {
                        constants.reset_stream_tab = true;
                    }

                    refresh = true;
                }
                catch (Exception e1)
                {
                    // A threaded upload reports every exception; a call on the calling thread
                    // reports all but ThreadAbortException and also clears uploading_library,
                    // while an abort caught here is raised again by the runtime at the end of the
                    // catch.
                    if (UploadUnitDataThread != null)
                    {
                        uploading = false;
                        logclass.UploadDownload = false;
                        ClearUserChanges();
                        HandleException(e1.Message);
                    }
                    else if (!(e1 is ThreadAbortException))
                    {
                        uploading = false;
                        uploading_library = false;
                        logclass.UploadDownload = false;
                        ClearUserChanges();
                        HandleException(e1.Message);
                    }
                }

                // As in the analog path, a threaded upload ends its own thread here through Abort.
                if (UploadUnitDataThread != null)
                {
                    UploadUnitDataThread.Abort();
                    UploadUnitDataThread = null;
                }
            }
        }
    }
}
