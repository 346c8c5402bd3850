/*
 * Handles unit maintenance from the main form: serial number and raw factory commands, scheduling
 * group loads and connect-backs, factory reset, firmware updates, and XML import and export of
 * settings and the audio library. Long-running unit operations run on low-priority worker threads
 * started by the toolbar handlers; those threads share flags such as uploading, connecting and
 * force_disconnect with the rest of the form. Any connection error is routed to HandleException,
 * which aborts the worker threads, closes the link and resets those flags so the form can reload.
 * Imports deserialize XML into a temporary settings object, copy selected parts into Global, reset
 * both channel controls and mark dirty bits so the change is saved later.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BrinoFen;    
using System.Runtime.InteropServices;
using System.Threading;


using System.Diagnostics;
using System.Reflection;
using SQLAccess;
using System.Text.RegularExpressions;
using iScent2Library;

namespace syneNex
{
	public partial class MainForm : System.Windows.Forms.Form, ButtonsUI
	{
		/// <summary>
		/// Exception Handler for errors relating to the network connection.  Sets visual interface and object states as required, resets connection flags.
		/// </summary>
		/// <param name="StatusMessage">A  message which should be user friendly.</param>
		private void HandleException(string StatusMessage)
		{
            // Messages about threads or a disconnected session are not shown or logged, but the
            // teardown below still runs for them.
            if (!StatusMessage.Contains("Thread") && !StatusMessage.Contains("Session Disconnected"))
            {
				// While a disconnect is in progress, a "not a socket" error from closing the
				// socket is also silenced.
				bool skip = false;
				if (disconnecting){
					if (StatusMessage.Contains("An operation was attempted on something that is not a socket")){
						skip = true;
					}
				}
				if (!skip){
					logclass.FLELOG("Management", "Exception:" + StatusMessage + "\r\n" + Environment.StackTrace);
					MessageBox.Show(StatusMessage, "Communication Error: TALVONIA Will Close Connection", MessageBoxButtons.OK);
				}
            }


			// This can be called from worker threads, so the toolbar button is changed through
			// Invoke when off the UI thread.
			if(this.InvokeRequired){
			this.Invoke(new MethodInvoker(() =>
			{
			DisconnectToolStripButton.Enabled = false;
			}));		
			}
			else{
			DisconnectToolStripButton.Enabled = false;
			}
			// The running connect, upload and download threads are aborted and cleared so that a
			// later connect starts fresh; any failure while aborting is only written to the
			// console.
			try
			{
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
				Console.WriteLine(e.Message);
			}

            // After the link is closed, the form returns to view 1 and every transfer flag is
            // cleared, with reload set so the next navigation rebuilds from scratch.
            DirectConnect.ClientClose();
            logclass.GlobalOpenForm = 1;
            connecting = false;
            uploading = false;
            downloading = false;
            logclass.UploadDownload = false;
            uploading_library = false;
            clear_user_changes = false;
            reload = true;
            user_changed = false;
            uploading_library = false;
        }

        private void FactorySerialNoButton_Click(object sender, EventArgs e)
        {
            // A serial is accepted only when it is exactly 8 characters and is not classed as a
            // scent unit serial; anything else gets the warning below.
            if (FactorySerialNoTextBox.Text.Length == 8 && !UnitConstants.IsUnitScent(FactorySerialNoTextBox.Text))
            {
                string PreviousSN = Global.Unit.SerialNo;
                string NewSN = FactorySerialNoTextBox.Text;
                DirectConnect.WriteSerialNo(NewSN);
                // The serial and unit type are taken back from the connection after the write,
                // with carriage returns stripped, so Global holds what the unit reports rather
                // than the typed text.
                Global.Unit.SerialNo = DirectConnect.Global.Unit.SerialNo.Replace("\r", "");
				Global.Unit.UnitType = DirectConnect.Global.Unit.UnitType;
                FactoryResponseTextBox.AppendText("Successfully changed Serial Number to: " + NewSN + " - from: " + PreviousSN + "\r\n");
                FactoryResponseTextBox.ScrollToCaret();

                string error = "";
                // A serial already present in the database closes the connection through
                // HandleException; the Yes/No answer is not read.
                if (Database.AllSerialNumbers.Contains(Global.Unit.SerialNo))
                {
                    error = "Sorry, Serial Number: " + Global.Unit.SerialNo + " Already exists";
					MessageBox.Show(error, "Serial Number Conflict", MessageBoxButtons.YesNo);
                    HandleException(error);
                }
                else
                {
                    // The unit is disconnected without saving, so the old serial's settings are
                    // not written out before the database record is renamed from the old serial to
                    // the new one.
                    MessageBox.Show("You will now be disconnected.\r\nPlease re-connect to the unit to ensure that the proper serial number is used");
                    save_at_disconnect = false;
                    Disconnect(false);

                    error = "Revoking previous unit SN:" + PreviousSN + " and replacing with SN:" + NewSN;
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), error);
                    SQLAccess.TALVONIAStudioDatabase.UpdateSerial(PreviousSN, NewSN);
                    error = "Serial: " + Global.Unit.SerialNo + " has replaced Serial: " + PreviousSN;
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, error, ref Global, false, true);
                    // Reloading the current view makes the form pick up the renamed database
                    // record.
                    Navigate("RELOAD", logclass.GlobalOpenForm, false);
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), "");              
                }
            }
            else
            {
                MessageBox.Show("Invalid Serial Number", "Load Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void FactoryCommandButton_Click(object sender, EventArgs e)
        {
            // The raw command text is sent as typed; the reply's first character is dropped and
            // the newest reply is put at the top of the log.
            string response = DirectConnect.FactoryChat(FactoryCommandTextBox.Text);

            if (response != "")
            {
                FactoryResponseTextBox.Text = response.Substring(1) + "\n" + FactoryResponseTextBox.Text;
            }
            else
            {
                FactoryResponseTextBox.Text = "No Response\n" + FactoryResponseTextBox.Text;
            }
            FactoryResponseTextBox.ScrollToCaret();


        }

		private void send700advanced_Click(object sender, EventArgs e)
		{
			// Builds an "SFO" command with four Y/N flags: the first and third are always N, the
			// second follows call-on-schedule and the fourth follows night-answer. Example:
			// call-on-schedule checked and night-answer unchecked gives "SFONYNN".
			string response;
			string factorystring = "SFO";
			factorystring += "N";
			if (factory_callonschedule_700.Checked) factorystring += "Y";
			else factorystring += "N";
			factorystring += "N";
			if (factory_nightanswer_700.Checked) factorystring += "Y";
			else factorystring += "N";
			response = DirectConnect.FactoryChat(factorystring);
			if (!string.IsNullOrEmpty(response))
			{
				FactoryResponseTextBox.Text = response.Substring(1) + "\n" + FactoryResponseTextBox.Text;
			}
			else
			{
				FactoryResponseTextBox.Text = "No Response\n" + FactoryResponseTextBox.Text;
			}

			FactoryResponseTextBox.ScrollToCaret();
		}

		        /// <summary>
		        /// Applies the settings in Global to every unit in the customer's group, one
		        /// database record per serial. connectback true writes connect-back records (mode
		        /// 4); false writes load records (mode 3).
		        /// </summary>
		        void ScheduleGroups(bool connectback)
        {
            if (!CheckSchedules()) return;

            int length = 0;
            int i, ScheduleID = 0;
            string serialnumber="";
            string temp;
            TALVONIAStudioGlobal tempGlobal = new TALVONIAStudioGlobal();
            StatusForm sf = new StatusForm();
			// Each tab control's pending edits are committed, and channel A's sub-form is saved
			// into Global, so the merge below uses the latest values.
			customerControl.PreSave();
			ChannelAControl.PreSave();
			ChannelBControl.PreSave();
			streamControl1.PreSave();
            ChannelAControl.SubFormSave(ref Global);
            
            if (Global.Customer.GroupName.Length == 0)
            {
                MessageBox.Show("Please Select a Target Group from the Customer Tab");
                return;
            }

            // The count returned here bounds the loop below, which reads serials from
            // Database.AllSerialNumbers; zero or less means the group could not be resolved.
            length = Database.GetAllSerialNumbersInGroup(Global.Customer.GroupName);
            if (length <= 0)
            {
                MessageBox.Show("Error Locating Units In Group.");
                Navigate("FIRST", 1, false);
                return;
            }
            sf.Show();
            
            for (i = 0; i < length; i++)
            {
                serialnumber = Database.AllSerialNumbers[i].ToString();
                temp = "Scheduling: Item (" + Convert.ToString(i + 1) + " of " + Convert.ToString(length) + ") SN:" + serialnumber + " Group:" + Global.Customer.GroupName;
                sf.setit(temp, length);
                Console.WriteLine(temp);
                string unittype = "";
                // The same tempGlobal is reused for every unit, and each pass overwrites it with
                // that unit's stored settings.
                Database.ReadDatabase(serialnumber, tempGlobal, 0, 1, false, unittype, true);
				// A firmware file already recorded for the unit is queued again, so the group
				// write below does not lose it.
				if(tempGlobal.Unit.UpdateFirmwareFile != "")
                {
                    Database.FirmwareUpdate(tempGlobal.Unit.SerialNo, tempGlobal.Unit.UpdateFirmwareFile, 1);
                }
                if (connectback)
                {
                    // A new connect-back record supplies the schedule ID, which becomes the unit
                    // ID written back. Group-level values are merged in, features that do not
                    // apply to the whole group are removed, and the group schedule replaces the
                    // unit's own.
                    Database.CreateConnectBackDatabase(tempGlobal.Unit.SerialNo, tempGlobal,
                        System.DateTime.Now, System.DateTime.Now, "Not Scheduled");
                    ScheduleID = tempGlobal.Schedule.ScheduleID;
                    tempGlobal.MergeChanges(Global, GroupStreamRetain, GroupStream);
                    Database.RemoveNonGlobalFeatures(tempGlobal);
                    tempGlobal.Unit.UnitID = ScheduleID;
                    UpdateSchedule(false);
                    tempGlobal.Schedule = Global.Schedule;
                    tempGlobal.Unit.Ping = 0;
                    Database.WriteDatabase(tempGlobal.Unit.SerialNo, tempGlobal, tempGlobal.Unit.UnitID, 4, 0, true);
                }
                else
                {
                    // For a load, the unit's own ID is kept through the merge, and its schedule ID
                    // is put back after the group schedule is copied in, so the write updates the
                    // record just created.
                    Database.CreateLoadDatabase(tempGlobal.Unit.SerialNo, tempGlobal,
                        System.DateTime.Now, System.DateTime.Now, "Not Scheduled", 0);
                    ScheduleID = tempGlobal.Schedule.ScheduleID;
                    int iscentid = tempGlobal.Unit.UnitID;
                    tempGlobal.MergeChanges(Global, GroupStreamRetain, GroupStream);
                    Database.RemoveNonGlobalFeatures(tempGlobal);
                    tempGlobal.Unit.UnitID = iscentid;
                    UpdateSchedule(false);
                    tempGlobal.Schedule = Global.Schedule;
                    tempGlobal.Schedule.ScheduleID = ScheduleID;
                    tempGlobal.Unit.Ping = 0;
                    Database.WriteDatabase(tempGlobal.Unit.SerialNo, tempGlobal, tempGlobal.Unit.UnitID, 3, 0, true);
                }
            }
            // Connect-back scheduling ends with one library check for the whole batch rather than
            // one per unit.
            if (connectback) Database.ValidateConnectBackLibrary(false, this);
            sf.Close();

            MessageBox.Show("Scheduling Complete!");
            Navigate("FIRST", 1, false);
        }

        private void ScheduleLoad_Click(object sender, System.EventArgs e)
        {
            // Resets the on-screen status to Pending and zero attempts, then schedules a load for
            // the whole group.
            ScheduleStatusText.ForeColor = SystemColors.Highlight;
            ScheduleStatusText.Text = "Pending";
            ScheduleAttemptsText.ForeColor = SystemColors.Highlight;
            ScheduleAttemptsText.Text = System.Convert.ToString(0);
            ScheduleGroups(false);
        }



        private void ScheduleButton_Click(object sender, System.EventArgs e)
        {
            // View 6 is the group view, so scheduling there goes to every unit as connect-backs
            // instead of saving the single unit.
            if (logclass.GlobalOpenForm == 6)
            {
                ScheduleStatusText.ForeColor = SystemColors.Highlight;
                ScheduleStatusText.Text = "Pending";
                ScheduleAttemptsText.ForeColor = SystemColors.Highlight;
                ScheduleAttemptsText.Text = System.Convert.ToString(0);
                ScheduleGroups(true);
                return;
            }
            // In view 4, duplicate connect-back records for this serial are checked before the
            // save.
            if (logclass.GlobalOpenForm == 4)
            {
                Database.CheckForRedundentCBRecords(Global.Unit.SerialNo, 1, 0);
            }

            ScheduleStatusText.ForeColor = SystemColors.Highlight;
            ScheduleStatusText.Text = "Pending";
            ScheduleAttemptsText.ForeColor = SystemColors.Highlight;
            ScheduleAttemptsText.Text = System.Convert.ToString(0);
            Save(0);


        }

		#region Button Proc

		/// <summary>
		/// Runs on ResetUnitThread. The flags mark a transfer in progress so other code does not
		/// start one at the same time.
		/// </summary>
		private void ResetUnit()
		{
			try
			{
				uploading = true;
                logclass.UploadDownload = true;

                // Analog units keep the connection after a reset, so their settings are downloaded
                // again. Other units reboot, so force_disconnect is set instead. The activity log
                // records success or failure either way.
                if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
                {
                    if (DirectConnect.FactoryReset())
                    {
						Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Factory Reset Performed", ref Global, true, true);
						MessageBox.Show("Factory Reset is Complete", "Success", MessageBoxButtons.OK);
                        DownloadUnitData();
                        UpdateStatusLabel("");
                    }
                    else
                    {
						Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Factory Reset Failed", ref Global, true, true);
						MessageBox.Show("Factory Reset is Failed", "Error", MessageBoxButtons.OK);
                        DownloadUnitData();
                        UpdateStatusLabel("");
                    }
                }
                else
                {
                    if (DirectConnect.FactoryReset())
                    {
						Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Factory Reset Performed", ref Global, true, true);
						force_disconnect = true;
                        MessageBox.Show("Factory Reset is complete.\r\nUnit will now reboot and your connection will be lost.", "Success", MessageBoxButtons.OK);
						UpdateStatusLabel("");
                    }
                    else
                    {
						Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Factory Reset Failed", ref Global, true, true);
						force_disconnect = true;
                        MessageBox.Show("Factory Reset Failed.\r\nUnit will now reboot and your connection will be lost.", "Error", MessageBoxButtons.OK);
						UpdateStatusLabel("");
					}
                }
            }
			catch (Exception e)
			{

				// Errors go to HandleException only when the reset was started as a worker thread;
				// a direct call only clears the status label.
				if (ResetUnitThread != null)
				{
					HandleException(e.Message);
				}
				UpdateStatusLabel("");
			}
			// When run as a worker, the transfer flags are cleared and the thread object is
			// aborted and released at the end.
			if (ResetUnitThread != null)
			{
				uploading = false;
				logclass.UploadDownload = false;
				ResetUnitThread.Abort();
				ResetUnitThread = null;
			}
		}

		/// <summary>
		/// Reads the whole file as text and treats SearchString as a regular expression, not a
		/// literal. Example: firmware "6.12" gives the pattern "TLKDIG v6." where the dot matches
		/// any character.
		/// </summary>
		private bool SearchTextFile(string FilePath, string SearchString)
		{
			StreamReader sr = new StreamReader(FilePath);
			string content = sr.ReadToEnd();
			sr.Close();

			if (Regex.IsMatch(content, SearchString))
			{
				return true;
			}
			else
			{
				return false;
			}

		}


		/// <summary>
		/// Performs a firmware update.
        /// </summary>
		private void UpdateFirmware()
		{
			// Runs on UpdateFirmwareThread and uploads the file last picked in OpenFileDialog, so
			// that dialog's FileName must not change while this runs.
			try
			{				
				uploading = true;
                logclass.UploadDownload = true;
                SyncDynamic(); 

                // The same activity text is logged whether the upload succeeds or fails; only the
                // message box differs.
                if (DirectConnect.UpdateFirmware(OpenFileDialog.FileName))
                {
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Firmware Update Completed - Session Terminated", ref Global, true, true);
                    MessageBox.Show("Firmware update Completed.\r\nUnit will now reboot and your connection will be lost.", "Success", MessageBoxButtons.OK);
                    uploading = false;
                    logclass.UploadDownload = false;
                }
                else
                {
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, "Firmware Update Completed - Session Terminated", ref Global, true, true);
                    MessageBox.Show("Firmware update failed.\r\nUnit will now reboot and your connection will be lost.", "Error", MessageBoxButtons.OK);
                    uploading = false;
                    logclass.UploadDownload = false;
                }
                        // The unit reboots after an update either way, so the session is torn down
                        // here: the link is closed, the form returns to view 1, connect_time is
                        // zeroed and reload is set.
                        DirectConnect.ClientClose();
                        user_changed = false;
                        logclass.GlobalOpenForm = 1;
                        connecting = false;
                        uploading = false;
                        downloading = false;
                        logclass.UploadDownload = false;
                        reload = true;
                        force_disconnect = false;
                        constants.connect_time = 0; 
                        UpdateStatusLabel("");

			}
			catch (Exception e)
			{
				if (UpdateFirmwareThread != null)
				{
					HandleException(e.Message);
				}
				UpdateStatusLabel("");
			}
			
			// Whatever the outcome, the worker thread reference is aborted and cleared, and the
			// transfer flags are reset.
			if (UpdateFirmwareThread != null)
			{
				UpdateFirmwareThread.Abort();
				UpdateFirmwareThread = null;
			}
			uploading = false;
            logclass.UploadDownload = false;
		}

		private void toolstripFirmwareUpdate_Click(System.Object sender, System.EventArgs e)
		{
			// When the scent view is open, the whole update is passed to that component and none
			// of the logic below runs.
			if (scentOpen)
			{
				iScent.FirmwareUpdate();
			}
			else
			{
                

                // Firmware is parsed with the invariant culture, so "7.31" is read as 7.31 on any
                // locale. Units at 7 or above that pass the type check use .tar images: "7.31"
                // opens the 7.31.xx folder, and 7.32 or above opens 7.32.xx.
                if (logclass.IsTypeiLink(Global.Unit.SerialNo) && Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7)
                {
                    OpenFileDialog.InitialDirectory = logclass.AppDIR + "\\firmware\\v7.xx_units_only\\7.31.xx";
                    if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= (decimal)7.32)
                    {
                        OpenFileDialog.InitialDirectory = logclass.AppDIR + "\\firmware\\v7.xx_units_only\\7.32.xx";
                    }
                    switch (logclass.GlobalOpenForm)
                    {

                        // View 2 is a live connection, so a file that passes the checks is
                        // uploaded at once on a low-priority thread. The picker reopens while the
                        // version check fails; cancelling ends the loop.
                        case 2:
                            bool result = false;
                            while (!result)
                            {
                                result = true;

                                OpenFileDialog.Filter = "Firmware (*.tar)|*.tar";
                                OpenFileDialog.FileName = null;
                                DialogResult dr = OpenFileDialog.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    result = logclass.CheckFirmwareVerFromPath(OpenFileDialog.FileName, Global.Unit.Firmware);
                                    if (result)
                                    {
                                                // A rejected file name returns at once, which skips
                                                // the directory and connected-flag reset at the end
                                                // of this method.
                                                if (!logclass.ValidateFirmwareName(OpenFileDialog.FileName, Global.Unit.Firmware, true)) return;                              
                                                Global.Unit.UpdateFirmwareFile = OpenFileDialog.FileName;                                
                                                unit1Form.SetFirmwareName(OpenFileDialog.FileName);
                                                UpdateFirmwareThread = new System.Threading.Thread(UpdateFirmware);
                                                UpdateFirmwareThread.Priority = System.Threading.ThreadPriority.Lowest;
                                                UpdateFirmwareThread.Start();                                        
                                    }
                                }
                            }
                            break;

                        // Views 3 and 4 do not upload. They record the file in the database
                        // against the serial so it is sent on the next scheduled contact.
                        case 3:
                        case 4:
                            result = false;
                            while (!result)
                            {
                                result = true;

                                OpenFileDialog.Filter = "Firmware (*.tar)|*.tar";
                                OpenFileDialog.FileName = null;
                                DialogResult dr = OpenFileDialog.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    result = logclass.CheckFirmwareVerFromPath(OpenFileDialog.FileName, Global.Unit.Firmware);
                                    if (result)
                                    {
                                                if (!logclass.ValidateFirmwareName(OpenFileDialog.FileName, Global.Unit.Firmware, true)) return;                                
                                                Global.Unit.UpdateFirmwareFile = OpenFileDialog.FileName;                                
                                                unit1Form.SetFirmwareName(Global.Unit.UpdateFirmwareFile);
                                                Database.FirmwareUpdate(Global.Unit.SerialNo, Global.Unit.UpdateFirmwareFile, 1);                                        
                                    }
                                }
                            }

                            break;
                    }
                }
                else
                {//For Units 6.xx
				    // Units below 7 take .bin images, and the file's contents must include "TLKDIG
				    // v" followed by the first two characters of the unit's firmware string, so
				    // that string needs at least two characters.
				    OpenFileDialog.InitialDirectory = logclass.AppDIR + "\\firmware\\v6.xx_units_only";
                    switch (logclass.GlobalOpenForm)
				    {

					    case 2:
						    OpenFileDialog.Filter = "Firmware (*.bin)|*.bin";
						    OpenFileDialog.FileName = null;
						    OpenFileDialog.ShowDialog();
						    if (!logclass.ValidateFirmwareName(OpenFileDialog.FileName, Global.Unit.Firmware, true)) return;
						    if (SearchTextFile(OpenFileDialog.FileName, "TLKDIG v" + Global.Unit.Firmware.Substring(0, 2)))
						    {
                                // Paths longer than 256 characters are refused before the upload
                                // thread starts; this check is made only for the live-connection
                                // case.
                                if (OpenFileDialog.FileName.Length > 256)
                                {
                                    MessageBox.Show("Firmware File <" + OpenFileDialog.FileName + "> has a filename/pathname that is too long.\r\n", "File Path Error", MessageBoxButtons.OK);
                                    return;
                                }
							    Global.Unit.UpdateFirmwareFile = OpenFileDialog.FileName;
							    unit1Form.SetFirmwareName(OpenFileDialog.FileName);
							    UpdateFirmwareThread = new System.Threading.Thread(UpdateFirmware);
							    UpdateFirmwareThread.Priority = System.Threading.ThreadPriority.Lowest;
							    UpdateFirmwareThread.Start();
						    }
						    else
						    {
						        DialogResult dr = MessageBox.Show("You cannot upload the selected firmware file to this unit because the firmware versions do not match.", "Firmware Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						    }
						    break;

					    case 3:
					    case 4:
						    OpenFileDialog.Filter = "Firmware (*.bin)|*.bin";
						    OpenFileDialog.FileName = null;
						    OpenFileDialog.ShowDialog();
						    if (!logclass.ValidateFirmwareName(OpenFileDialog.FileName, Global.Unit.Firmware, true)) return;
						    if (SearchTextFile(OpenFileDialog.FileName, "TLKDIG v" + Global.Unit.Firmware.Substring(0, 2)))
						    {
							    Global.Unit.UpdateFirmwareFile = OpenFileDialog.FileName;
							    unit1Form.SetFirmwareName(Global.Unit.UpdateFirmwareFile);
							    Database.FirmwareUpdate(Global.Unit.SerialNo, Global.Unit.UpdateFirmwareFile, 1);
						    }
						    else
						    {
						        DialogResult dr = MessageBox.Show("You cannot upload the selected firmware file to this unit because the firmware versions do not match.", "Firmware Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						    }
						    break;

					    // In the group view, a .tar file is offered only when group firmware
					    // updates are enabled and the serial contains 'K', and its name is checked
					    // against "07.27" rather than the unit's own version.
					    case 6:

                            if (logclass.AllowGroupFirmwareUpdates == 1 && Global.Unit.SerialNo.Contains('K'))
                            {
                                OpenFileDialog.Filter = "Firmware (*.tar)|*.tar";
                                OpenFileDialog.FileName = null;

                                OpenFileDialog.ShowDialog();

                                if (!logclass.ValidateFirmwareName(OpenFileDialog.FileName, "07.27", true)) return;

                                Global.Unit.UpdateFirmwareFile = OpenFileDialog.FileName;

                                unit1Form.SetFirmwareName(Global.Unit.UpdateFirmwareFile);
                                Database.FirmwareUpdate(Global.Unit.SerialNo, Global.Unit.UpdateFirmwareFile, 1);
                            }
						    break;
				    }
                }
				// Clears the starting folder so other uses of the shared dialog do not open in the
				// firmware folders, and marks the form as not connected.
				OpenFileDialog.InitialDirectory = "";
                logclass.connected = false;
			}
		}
		
		private void toolstripFactoryReset_Click(object sender, System.EventArgs e)
		{
			// Only Yes continues; No and Cancel do nothing. Scent units reset through their own
			// component, and others reset on a low-priority thread so the UI stays responsive.
			DialogResult msgResult = MessageBox.Show("Are you sure you wish to factory reset this unit?", "Factory Reset Unit", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (msgResult == DialogResult.Yes)
			{
				if (scentOpen)
				{
					iScent.FactoryReset();
				}
				else
				{
					ResetUnitThread = new System.Threading.Thread(ResetUnit);
					ResetUnitThread.Priority = System.Threading.ThreadPriority.Lowest;
					ResetUnitThread.Start();
				}

			}
		}
		#endregion

        #region Import Export

		/// <summary>
		/// Copies src to dest line by line, removing every "&amp;#x0;" character reference. XML 1.0
		/// does not allow that reference, so without this step the exported file could not be read
		/// back. Line endings in dest are rewritten by WriteLine.
		/// </summary>
		private void CleanXML(string src, string dest)
		{
			Stream inFile = File.Open(src, FileMode.Open, FileAccess.Read);
			Stream outFile = File.Open(dest, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(outFile);
			StreamReader sr = new StreamReader(inFile);
			string buf;
			while ((buf = sr.ReadLine()) != null)
			{
				buf = buf.Replace("&#x0;", "");
				sw.WriteLine(buf);
			}
			sw.Flush();
			inFile.Close();
			outFile.Close();
		}

		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog xmlSaveFileDialog = new SaveFileDialog();
			xmlSaveFileDialog.Filter = "Xml (*.xml)|*.xml";
			xmlSaveFileDialog.Title = "Select the XML output filename.";

			DialogResult xmlDialogResult = xmlSaveFileDialog.ShowDialog();
			if (xmlDialogResult == DialogResult.OK)
			{
				// The settings are first serialized to a unique temp file named from the serial
				// and a new GUID, then cleaned into the chosen path; the temp file is deleted
				// afterwards.
				string tempFilename = "";
				try
				{
					Directory.CreateDirectory(logclass.RootDir + "temp\\talvonia");
					tempFilename = logclass.RootDir + "temp\\talvonia\\" + Global.Unit.SerialNo + Guid.NewGuid().ToString() + ".xml";
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				XmlSerializer s = new XmlSerializer(typeof(TALVONIAStudioGlobal));
				FileStream inFile = new FileStream(tempFilename, FileMode.Create);
				s.Serialize(inFile, Global);
				inFile.Close();
				CleanXML(tempFilename, xmlSaveFileDialog.FileName);
				File.Delete(tempFilename);
			}
		}

		/// <summary>
		/// Returns the deserialized settings object, or null if the file cannot be opened, is not
		/// valid XML for that type, or yields another type. The stream is closed on both paths.
		/// </summary>
		private object DeserializeGlobal(string filename)
		{
			FileStream f = null;
			try
			{
				XmlSerializer sd = new XmlSerializer(typeof(TALVONIAStudioGlobal));
				f = new FileStream(filename, FileMode.Open);
				object o = sd.Deserialize(f);
				f.Close();
				if (o is TALVONIAStudioGlobal)
				{
					return o;
				}
				else
				{
					return null;
				}
			}
			catch (Exception)
			{
				if (f != null) f.Close();
				return null;
			}
		}

		/// <summary>
		/// Same contract as DeserializeGlobal, but for a file that holds only a library list.
		/// </summary>
		private object DeserializeLibrary(string filename)
		{
			FileStream f = null;
			try
			{
				XmlSerializer sd = new XmlSerializer(typeof(TALVONIAStudioLibraryImport));
				f = new FileStream(filename, FileMode.Open);
				object o = sd.Deserialize(f);
				f.Close();
				if (o is TALVONIAStudioLibraryImport)
				{
					return o;
				}
				else
				{
					return null;
				}
			}
			catch (Exception)
			{
				if (f != null) f.Close();
				return null;
			}
		}

		/// <summary>
		/// Returns null when the dialog is cancelled or the file does not deserialize, and callers
		/// treat null as nothing to import.
		/// </summary>
		private TALVONIAStudioGlobal ImportXMLFile()
		{
			mXMLImportDialog.Filter = "Xml (*.xml)|*.xml";
			mXMLImportDialog.Title = "Select the XML input filename.";

			DialogResult DialogResult = mXMLImportDialog.ShowDialog();
			if (DialogResult == DialogResult.OK)
			{

				object o = DeserializeGlobal(mXMLImportDialog.FileName);
				return o as TALVONIAStudioGlobal;
			}
			return null;
		}

		/// <summary>
		/// Copies only the first NumberChannelAPlayLists playlists and NumberChannelAPlaySchedules
		/// schedules; entries after those counts keep their previous values. Both counts must fit
		/// the arrays in Global and in g.
		/// </summary>
		private void ImportChannelA(TALVONIAStudioGlobal g)
		{
			if (g == null) return;
			Global.Unit.NumberChannelAPlayLists = g.Unit.NumberChannelAPlayLists;
			Global.Unit.NumberChannelAPlaySchedules = g.Unit.NumberChannelAPlaySchedules;
			for (int PL = 0; PL < Global.Unit.NumberChannelAPlayLists; PL++) Global.ChannelAPlayList[PL] = g.ChannelAPlayList[PL];
			for (int S = 0; S < Global.Unit.NumberChannelAPlaySchedules; S++) Global.ChannelAPlaySchedule[S] = g.ChannelAPlaySchedule[S];
			// Both channel controls are reset from the updated Global, the dirty bits mark what to
			// save, and a DataChanged event with source "xml" lets the form react as it does to a
			// user edit.
			ChannelAControl.Reset(Global, 0);
			ChannelBControl.Reset(Global, 1);
			Global.DirtyBits.ChannelAPlaylist = true;
			Global.DirtyBits.ChannelAPlaySchedule = true;
			ChannelAControl_DataChanged(this, new TALVONIAControlBase.DataChangedEventArgs("xml", ""));
		}

		private void channelAImport_Click(object sender, EventArgs e)
		{
			TALVONIAStudioGlobal g = ImportXMLFile();
			ImportChannelA(g);
		}

		/// <summary>
		/// Replaces the whole library with the imported one, then refreshes the controls and marks
		/// the library dirty in the same way as the channel A import.
		/// </summary>
		private void ImportLibraryFromGlobal(TALVONIAStudioGlobal g)
		{
			if (g == null) return;
			Global.Library = g.Library;
			ChannelAControl.Reset(Global, 0);
			ChannelBControl.Reset(Global, 1);
			Global.DirtyBits.Library = true;
			ChannelAControl_DataChanged(this, new TALVONIAControlBase.DataChangedEventArgs("xml", ""));
		}

		/// <summary>
		/// Fills library slot l from imported entry l, so the import must not hold more entries
		/// than Global.Library has slots.
		/// </summary>
		private void ImportLibrary(TALVONIAStudioLibraryImport lib)
		{
			if (lib == null) return;

			FilenameHelp fh = new FilenameHelp(Global.Library, null);

			for (int l = 0; l < lib.Library.Length; l++)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(lib.Library[l].FilePath);
				string shortfilename = fh.GetShortFileName(fi.FullName);

				Global.Library[l].FileName = fi.Name;
				Global.Library[l].FilePath = lib.Library[l].FilePath;
				Global.Library[l].ForceReload = lib.Library[l].ForceReload;

				// For a file found on this machine, the size and short ID come from the real file.
				// Otherwise the stored size is kept and an 8.3-style ID is built: the name without
				// its extension, upper-cased, and if longer than 8 characters cut to 6 plus "~1".
				// Example: "background music.mp3" gives "BACKGROUND MUSIC", 16 characters, so the
				// ID is "BACKGR~1".
				if (File.Exists(lib.Library[l].FilePath))
				{
					Global.Library[l].FileSize = fi.Length;
					Global.Library[l].FileID = shortfilename;
				}
				else
				{
					Global.Library[l].FileSize = lib.Library[l].FileSize;
					string withoutext = fi.Name;
                    string ifilename = withoutext.Replace(fi.Extension, "");
					string tfilename = ifilename.ToUpper();
					if (tfilename.Length > 8)
					{
						tfilename = tfilename.Substring(0, 6) + "~1";
					}
					Global.Library[l].FileID = tfilename;
				}
			}
			// Slots past the imported entries are emptied with "----" placeholders and a size of
			// 0, so no old entries are left behind.
			for (int l = lib.Library.Length; l < Global.Library.Length; l++)
			{
				Global.Library[l].FileName = "----";
				Global.Library[l].FilePath = "----";
				Global.Library[l].FileID = "----";
				Global.Library[l].ForceReload = false;
				Global.Library[l].FileSize = 0;
			}

			ChannelAControl.Reset(Global, 0);
			ChannelBControl.Reset(Global, 1);
			Global.DirtyBits.Library = true;
			ChannelAControl_DataChanged(this, new TALVONIAControlBase.DataChangedEventArgs("xml", ""));
		}

		private void LibraryImport_Click(object sender, EventArgs e)
		{
			mXMLImportDialog.Filter = "Xml (*.xml)|*.xml";
			mXMLImportDialog.Title = "Select the XML input filename.";

			DialogResult DialogResult = mXMLImportDialog.ShowDialog();
			if (DialogResult == DialogResult.OK)
			{
				// The file is tried first as a full settings export; if that fails, it is read as
				// a library-only list.
				object o = DeserializeGlobal(mXMLImportDialog.FileName);
				if (o != null)
				{
					TALVONIAStudioGlobal g = o as TALVONIAStudioGlobal;
					ImportLibraryFromGlobal(g);
				}
				else
				{
					object o2 = DeserializeLibrary(mXMLImportDialog.FileName);
					TALVONIAStudioLibraryImport lib = o2 as TALVONIAStudioLibraryImport;
					ImportLibrary(lib);
				}
			}
		}

        private void remoteTriggerMenu_Click(object sender, EventArgs e)
        {
            // Opens channel A's remote trigger view, passing false.
            ChannelAControl.ShowRemoteTrigger(false);
        }
        





        #endregion

	}
}
