/*
 * Runs a direct-connect session with a unit from the main form: ConnectToUnit opens the link and
 * reads the unit's settings, DownloadUnitData reads them again over the open link, and
 * DisconnectFromUnit writes the message interval and clock back and closes the link. Each method
 * picks one of two read sequences, one for serials that logclass reports as analog or greeter and
 * one for all others, and in the second sequence the numeric firmware version decides which steps
 * run. Reads fill DirectConnect.Global, and only a sequence that reaches its end copies those
 * parts back into Global and writes the database record. DownloadUnitData and DisconnectFromUnit
 * work through the DirectConnect instance already in place and never call Connect, while
 * SyncDynamic copies transmit tuning values from the registry onto that instance.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Media;
using System.Net.Sockets;

using BrinoFen;
using NetConnect;
using GenrePlay;
using Microsoft.Win32;

namespace syneNex
{
    using SQLAccess;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using iScent2Library;
    using System.Runtime.CompilerServices;
    using System.Data.Common;
    using System.Data.SqlClient;

    public partial class MainForm : Form, iScent2Library.ButtonsUI
    {
        /// <summary>
        /// Builds a new DirectConnect, connects, reads the unit step by step and, if every step
        /// succeeds, stores the result in Global and the database. Each step returns a bool; on
        /// false the method reports DirectConnect.StatusMessage through HandleException and returns
        /// at once, so later steps and the copy-back never run. If the reached unit's serial
        /// differs from the expected one, the user can replace the old unit's record with the new
        /// serial before the reads go on.
        /// </summary>
        public void ConnectToUnit()
        {
            // The whole session sits in one try, so any exception from a read, a database call or
            // a firmware conversion ends in the catch at the bottom instead of escaping the
            // thread.
            try
            {
                // Clear out User Changed flag
                user_changed = false;

                // Block disconnect_toolbutton while we're uploading an entire library
                uploading_library = false;
                // connecting and UploadDownload are raised for the whole read sequence and lowered
                // only on the success paths below. DisconnectFromUnit checks connecting to decide
                // whether it must force the disconnect.
                force_disconnect = false;
                connecting = true;
                logclass.UploadDownload = true;
                uploading = false;
                downloading = false;
                // These cue flags are cleared before the reads and again after the analog
                // copy-back, so only the current session can set them.
                Global.Unit.NightMessageLengthNew = false;
                Global.Unit.SampleRateNew = false;
                Global.Unit.NumberOfMessagesNew = false;
                // The new TALVONIAStudioGlobal only carries the old serial number into the DeleteRecord
                // calls for the replaced unit. It is never filled from the unit.
                TALVONIAStudioGlobal TempGlobal = new TALVONIAStudioGlobal(); // store data in temp class 
                // The seven Global parts are handed to the new instance so its reads fill them.
                // The same seven are copied back once a sequence completes.
                DirectConnect = new NetConnect.DirectConnect(this.NavigationBar, this.NavigatorLabel, this.toolStripLabel1);
                DirectConnect.Global.Unit = Global.Unit;
                DirectConnect.Global.Library = Global.Library;
                DirectConnect.Global.TriggerLibrary = Global.TriggerLibrary;
                DirectConnect.Global.ChannelAPlaySchedule = Global.ChannelAPlaySchedule;
                DirectConnect.Global.ChannelBPlaySchedule = Global.ChannelBPlaySchedule;
                DirectConnect.Global.ChannelAPlayList = Global.ChannelAPlayList;
                DirectConnect.Global.ChannelBPlayList = Global.ChannelBPlayList;
                // Zero is the default; the analog/greeter branch switches it to 1 before
                // connecting, and every other unit keeps 0.
                DirectConnect.com = 0;
                // Taken before ReadSerialNo runs, so the check after the read can tell whether a
                // different unit answered.
                string old_serial_no = Global.Unit.SerialNo; // keep for resetting custom info

                // Analog and greeter units follow this shorter sequence and return from inside it;
                // the code after this block runs only for other units.
                if (logclass.IsUnitAnalog(Global.Unit.SerialNo) || logclass.IsUnitGreeter(Global.Unit.SerialNo))
                {
                    DirectConnect.com = 1;
                    // Connection
                    DirectConnect.DIALED = false;
                    // DisconnectFromUnit sets logclass.disconnect after a completed disconnect.
                    // While it is set, a failed Connect returns without a report; otherwise the
                    // status message is shown.
                    if (!DirectConnect.Connect(-1))
                    {
                        if (!logclass.disconnect)
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                        }
                        return;
                    }

                    // Serial Number
                    if (!DirectConnect.ReadSerialNo())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                    // Example: if the record expected serial S1 and the unit reports S2, the user
                    // is asked whether to replace S1 with S2. Matching serials skip the whole
                    // block.
                    if (!old_serial_no.Equals(Global.Unit.SerialNo))
                    {
                        string msg = "TALVONIA Studio expected to contact unit with Serial Number:" + old_serial_no + "\n";
                        msg += "However, the unit that was actually reached has Serial Numbner: " + Global.Unit.SerialNo + "\n";
                        msg += "Do you want to attempt to replace Serial Number " + old_serial_no + " with Serial Number " + Global.Unit.SerialNo + "\n";

                        // Answering No ends the session with a mismatch error, before any record
                        // is touched.
                        DialogResult result = MessageBox.Show(msg, "Serial Number Conflict", MessageBoxButtons.YesNo);
                        if (result == DialogResult.No)
                        {
                            msg = "Serial Number Mismatch Error";
                            this.HandleException(msg);
                            return;
                        }
                        // This check comes after a Yes, so an iScent serial is refused even when
                        // the user agreed to the replacement.
                        if (iScent2Library.UnitConstants.IsUnitScent(Global.Unit.SerialNo))
                        {
                            msg = "iScent units must be added from the iScent control";
                            MessageBox.Show(msg, "iScent Serial number detected",
                                System.Windows.Forms.MessageBoxButtons.OK);
                            this.HandleException(msg);
                            return;
                        }
                        // A serial that already has a record is refused, so the replacement can
                        // never produce two records with the same serial.
                        if (Database.AllSerialNumbers.Contains(Global.Unit.SerialNo))
                        {
                            msg = "Sorry, Serial Number: " + Global.Unit.SerialNo + " Already exists";
                            MessageBox.Show(msg, "Serial Number Conflict", MessageBoxButtons.OK);
                            this.HandleException(msg);
                            return;
                        }

                        msg = "Revoking previous unit SN:" + old_serial_no + " and replacing with SN:" + Global.Unit.SerialNo;
                        // Control.Invoke runs UpdateStatusLabel on the UI thread, because this
                        // method can run on a worker thread.
                        NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { msg });
                        // TempGlobal is used only to carry the old serial into the delete calls;
                        // the live Global keeps the new one.
                        TempGlobal.Unit.SerialNo = old_serial_no;

                        // delete previous unit
                        TALVONIAStudioDatabase.DeleteRecord(TempGlobal.Unit.SerialNo, 1, false);
                        TALVONIAStudioDatabase.DeleteRecord(TempGlobal.Unit.UnitID, 3, true);
                        // Both force flags are raised for the two writes below and lowered right
                        // after them, so only this replacement write and its activity entry run
                        // with them set.
                        Database.Force700Update = true;
                        Database.Force700UpdateCustomer = true;
                        // Ping is zeroed before every WriteDatabase call in this file.
                        Global.Unit.Ping = 0;
                        // The record is written under the new serial that was just read, which
                        // takes the place of the deleted one.
                        Database.WriteDatabase(Global.Unit.SerialNo,
                                                Global, 0,
                                                1,
                                                0, true);
                        msg = "Serial:" + Global.Unit.SerialNo + " has replaced Serial:" + old_serial_no;
                        // The replacement is logged under the new serial, with a message that
                        // names both serials.
                        Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, msg, ref Global, false, true);
                        Database.Force700Update = false;
                        Database.Force700UpdateCustomer = false;
                    }

                    // Firmware
                    if (!DirectConnect.ReadFirmware())
                    {
                        // From here on the analog sequence is a fixed chain: firmware, memory
                        // size, clock, factory options, user options, local volume and answer on
                        // ring.
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }


                    // Memory Size
                    if (!DirectConnect.ReadMemorySize())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Clock
                    if (!DirectConnect.ReadClock())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Factory Options (A, v, i)
                    if (!DirectConnect.ReadFactoryOptions())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // User Options
                    if (!DirectConnect.ReadUserOptions())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
					
					// Local volume control (v, i)
                    if (!DirectConnect.ReadLocalVolumeControl())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                    
                    // Answer on the Ring
                    if (!DirectConnect.ReadAnswerOnRing()) 
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return; 
                    }

                    // Night Answer Mode
                    if (DirectConnect.Global.Unit.NightAnswerEnabled)
                    {
                        // The six night settings are read only when NightAnswerEnabled is true, as
                        // left by the reads before it; otherwise their previous values stay as
                        // they are.
                        if (!DirectConnect.ReadNightAnswerMode())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Message Length
                        if (!DirectConnect.ReadNightMessageLength())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Audio volume
                        if (!DirectConnect.ReadNightAudioVolume())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Answer on the Ring
                        if (!DirectConnect.ReadNightAnswerOnRing())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                        if (!DirectConnect.ReadNightAnswerCallCount())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                        if (!DirectConnect.ReadNightAnswerSchedule())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Audio Volume
                    if (!DirectConnect.ReadChannelAAudioVolume())
                    {
                        // Only channel A volume is read for these units; channel B and the
                        // connect-back settings belong to the other sequence.
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    //Library
                    if (!DirectConnect.ReadLibrary(false))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Message Interval
                    if (!DirectConnect.ReadMessageInterval())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // The analog copy-back runs only after every read above succeeded, so a failed
                    // session leaves Global as it was before the reads.
                    Global.Unit = DirectConnect.Global.Unit;
                    Global.Library = DirectConnect.Global.Library;
                    Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                    Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                    Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                    Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                    Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;
                    // Write to Database Record
                    Global.Unit.Ping = 0;
                    // The activity entry is written after the record, so it is stored against the
                    // serial that was just saved.
                    Database.WriteDatabase(Global.Unit.SerialNo,
                                            Global, 0,
                                            1,
                                            0, true);
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0,
                                        "Direct Connect Session Initiated", ref Global, true, true);

                    // Reset Flags
                    Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();

                    // Update Status Window
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });

                    // Clear CUE Flags
                    Global.Unit.NightMessageLengthNew = false;
                    // The cue flags are cleared after the copy-back, so the values just read are
                    // not marked as new.
                    Global.Unit.SampleRateNew = false;
                    Global.Unit.NumberOfMessagesNew = false;

                    // Complete 
                    logclass.GlobalOpenForm = 2;
                    // connecting and UploadDownload are released here, only on success. After
                    // them, refresh signals that the data has changed.
                    connecting = false;
                    logclass.UploadDownload = false;
                    refresh = true;
                    // CheckCapabilities gets the freshly copied Global, so it sees this unit's
                    // firmware and options.
                    this.CheckCapabilities(Global);
                    // connected is set last, after the record write and the capability check.
                    logclass.connected = true;
                    return;
                }
                // Connection
                if (!DirectConnect.Connect(-1))
                {
                    // Same rule as in the analog branch: the failure is reported only while
                    // logclass.disconnect is false.
                    if (!logclass.disconnect)
                    {
                        HandleException(DirectConnect.StatusMessage);
                    }
                    return;
                }

                // Serial Number
                if (!DirectConnect.ReadSerialNo())
                {
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Firmware
                if (!DirectConnect.ReadFirmware())
                {
                    // In this sequence the firmware is read before anything that depends on the
                    // version, because every later gate converts Firmware to a decimal.
                    HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Extended firmware (iLink 7.23 and above)
                if (!DirectConnect.ReadExtendedFirmware())
                {
                    HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Preserve V521 Stream Playback Prior to Initial V7 request
                if (!DirectConnect.PreserveStream(0))
                {
                    // PreserveStream runs before the serial comparison below, so it runs even when
                    // the user then declines the replacement.
                    HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Same replacement flow as in the analog branch, but the Force700Update flags are
                // not raised around these writes.
                if (!old_serial_no.Equals(Global.Unit.SerialNo))
                {
                    string msg = "TALVONIA Studio expected to contact unit with Serial Number:" + old_serial_no + "\n";
                    msg += "However, the unit that was actually reached has Serial Numbner: " + Global.Unit.SerialNo + "\n";
                    msg += "Do you want to attempt to replace Serial Number " + old_serial_no + " with Serial Number " + Global.Unit.SerialNo + "\n";

                    DialogResult result = MessageBox.Show(msg, "Serial Number Conflict", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        msg = "Serial Number Mismatch Error";
                        this.HandleException(msg);
                        return;
                    }
                    if (iScent2Library.UnitConstants.IsUnitScent(Global.Unit.SerialNo))
                    {
                        msg = "iScent units must be added from the iScent control";
                        MessageBox.Show(msg, "iScent Serial number detected",
                            System.Windows.Forms.MessageBoxButtons.OK);
                        this.HandleException(msg);
                        return;
                    }
                    if (Database.AllSerialNumbers.Contains(Global.Unit.SerialNo))
                    {
                        msg = "Sorry, Serial Number: " + Global.Unit.SerialNo + " Already exists";
                        MessageBox.Show(msg, "Serial Number Conflict", MessageBoxButtons.OK);
                        this.HandleException(msg);
                        return;
                    }
                    msg = "Revoking previous unit SN:" + old_serial_no + " and replacing with SN:" + Global.Unit.SerialNo;
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { msg });
                    TempGlobal.Unit.SerialNo = old_serial_no;

                    // delete previous unit
                    TALVONIAStudioDatabase.DeleteRecord(TempGlobal.Unit.SerialNo, 1, false);
                    // Both deletions use TempGlobal, so they act on the old unit, not on the unit
                    // just reached.
                    TALVONIAStudioDatabase.DeleteRecord(TempGlobal.Unit.UnitID, 3, true);
                    Global.Unit.Ping = 0;
                    Database.WriteDatabase(Global.Unit.SerialNo,
                                            Global, 0,
                                            1,
                                            0, true);
                    msg = "Serial:" + Global.Unit.SerialNo + " has replaced Serial:" + old_serial_no;
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0, msg, ref Global, false, true);
                }

                // Mac Address is version dependant
                if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M)
                {
                    // The conversion uses the invariant culture, so "5.21" reads as 5.21 whatever
                    // the PC's locale is. A firmware value that cannot be converted throws and
                    // ends in the catch. Example: 5.00 skips the MAC read; 5.21 and anything above
                    // it read the MAC.
                    if (!DirectConnect.ReadMACAddress())
                    {
                        HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                }

                // Memory Size
                if (!DirectConnect.ReadMemorySize())
                {
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Available Memory
                if (!DirectConnect.ReadAvailableMemory())
                {
                    // Memory size and available memory are read before the config files.
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // InitialConnect is true only while the config files are read, and it is cleared
                // right after the last of them.
                DirectConnect.InitialConnect = true;

                // Example: firmware 6.00 or higher reads config files 1 and 2; 5.99 or lower reads
                // only file 0. A failure in either branch returns with InitialConnect still true.
                if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 6M)
                {
                    // Read 700 Units
                    if (!DirectConnect.ReadConfigFile(1))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return; 
                    }
                    if (!DirectConnect.ReadConfigFile(2))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return; 
                    }
                }
                else
                {
                    if (!DirectConnect.ReadConfigFile(0))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return; 
                    }
                }

                DirectConnect.InitialConnect = false;

                // Audio Volume
                if (!DirectConnect.ReadChannelAAudioVolume())
                {
                    // Channel A volumes are read for every firmware in this sequence.
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // BGM Volume
                if (!DirectConnect.ReadChannelABGMVolume())
                {
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Example: 5.21 reads channel B volumes and the two connect-back addresses and
                // port; 5.00 does not. This uses the same strict "above 5" test as the MAC read.
                if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M)
                {
                    // Audio Volume
                    if (!DirectConnect.ReadChannelBAudioVolume())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // BGM Volume
                    if (!DirectConnect.ReadChannelBBGMVolume())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // ConnectBack IP Address 1
                    if (!DirectConnect.ReadConnectBackIPAddress1())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // ConnectBack IP Address 2
                    if (!DirectConnect.ReadConnectBackIPAddress2())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // ConnectBack Port
                    if (!DirectConnect.ReadConnectBackPort())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                }

                // Library
                if (!DirectConnect.ReadLibrary(false))
                {
                    // The library is read before the streams, which the stream step further down
                    // relies on.
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Both bounds are strict. Example: 5.21 reads channel B status and selection; 5.00
                // and 6.00 do not.
                if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M &&
                    Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6M)
                {
                    // Unused for 700 Protocol
                    if (!DirectConnect.ReadChannelBStatus())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Unused for 700 Protocol
                    if (!DirectConnect.ReadChannelBSelection())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                }

                // Example: 7.00 and 7.23 read the LCD; 6.99 does not.
                if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7M)
                {
                    if (!DirectConnect.GetLCD())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                }

                // Read streams _after_ reading calendar so that we can update playback media
                // _after_ reading playlists so that we can use filenames to create links
                if (!DirectConnect.ReadStreams(false, true))
                {
                    // The existing order note applies: streams come after the library and schedule
                    // reads so the filenames they hold can be linked to stream playback.
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Get SocksProxy address if it exists
                if (!DirectConnect.GetProxy())
                {
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // GetExtendedCommands receives the firmware string together with the Global it
                // fills.
                if (!DirectConnect.GetExtendedCommands(DirectConnect.Global, DirectConnect.Global.Unit.Firmware))
                {
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // Local volume control (v, i)
                if (!DirectConnect.ReadLocalVolumeControl())
                {
                    // Local volume control is read for every unit, near the end of this sequence
                    // and early in the analog one.
                    this.HandleException(DirectConnect.StatusMessage);
                    return;
                }

                // DETERMINE PLAY LOG STATE FOR 700 PRODUCTS
                DirectConnect.Global.Unit.PlayLogEnabled = DirectConnect.isPlayLogEnabled();

                // UpdateStatusLabel is called directly here, while the other status updates in
                // this method go through NavigationBar.Invoke.
                UpdateStatusLabel("Writing Data...");

                // Write to Database Record
                Global.Unit = DirectConnect.Global.Unit;
                Global.Library = DirectConnect.Global.Library;
                Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;
                // The copy-back happens only after all reads succeeded, including the play log
                // state just set on DirectConnect.Global.Unit.
                Global.Unit.Ping = 0;
                Database.WriteDatabase(Global.Unit.SerialNo,
                                        Global, 0,
                                        1,
                                        0, true);
                Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0,
                                    "Direct Connect Session Initiated", ref Global, true, true);

                // Reset Flags
                Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();

                // Complete 
                logclass.GlobalOpenForm = 2;
                connecting = false;
                logclass.UploadDownload = false;
                refresh = true;
                // Only this success path sets reset_unit1form; the analog path sets only refresh.
                reset_unit1form = true;
                this.CheckCapabilities(Global);
                logclass.connected = true;
                // The genre check runs after connected is set, passing DirectConnect by reference
                // so it can use or replace the session instance.
                GenrePlay.UnitHandler.CheckSelectedGenre(ref DirectConnect);
                NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });
            }
            catch (Exception exx)
            {
                // Errors are reported only while ConnectToUnitThread is set. The status label and
                // connected are reset in every case, then the thread is aborted and cleared.
                if (ConnectToUnitThread != null)
                {
                    this.HandleException(exx.Message);
                }
                UpdateStatusLabel("");
                logclass.connected = false;
                if (ConnectToUnitThread != null)
                {
                    ConnectToUnitThread.Abort();
                    ConnectToUnitThread = null;
                }
            }
        }

        /// <summary>
        /// Copies five transmit values from the registry onto DirectConnect, keeping defaults for
        /// any value that is missing or negative. Each cast to int throws InvalidCastException if
        /// the stored value is not a 32-bit integer.
        /// </summary>
        private void SyncDynamic()
        {
            int txbuffer = 8192;
            int idle = 100;
            int throttle = 1;
            int buffersize = 512;
            int dynamic = 0;
            // Each value replaces its default only when GetValue returns non-null.
            if (Registry.Key.GetValue("TxBuffer") != null) { txbuffer = (int)Registry.Key.GetValue("TxBuffer"); }
            // TxThrottle is read into idle and TxIdle into throttle, and the assignments below
            // send them back to DirectConnect.TxThrottle and DirectConnect.TxIdle, so each
            // registry value lands on the property of the same name.
            if (Registry.Key.GetValue("TxThrottle") != null) { idle = (int)Registry.Key.GetValue("TxThrottle"); }
            if (Registry.Key.GetValue("TxIdle") != null) { throttle = (int)Registry.Key.GetValue("TxIdle"); }
            if (Registry.Key.GetValue("TxPacketSize") != null) { buffersize = (int)Registry.Key.GetValue("TxPacketSize"); }
            if (Registry.Key.GetValue("DynamicWindow") != null) { dynamic = (int)Registry.Key.GetValue("DynamicWindow"); }
            // Negative values go back to their defaults, and zero is kept as given. Example:
            // TxBuffer -1 becomes 8192, TxBuffer 0 stays 0.
            if (txbuffer < 0) { txbuffer = 8192; }
            if (idle < 0) { idle = 100; }
            if (throttle < 0) { throttle = 1; }
            if (buffersize < 0) { buffersize = 512; }
            // The packet size is also capped. Example: 4000 becomes 1500, -5 becomes 512, 1024
            // stays 1024. DynamicWindow has no range check.
            if (buffersize > 1500) { buffersize = 1500; }
            DirectConnect.TxBufferSize = txbuffer;
            DirectConnect.TxThrottle = idle;
            DirectConnect.TxIdle = throttle;
            DirectConnect.TxPacketSize = buffersize;
            DirectConnect.DynamicWindow = dynamic;
        }

        /// <summary>
        /// Ends the session. It writes the message interval and clock, disconnects, optionally
        /// saves the record, logs the end and closes the client. The state reset at the bottom runs
        /// whether the try succeeded or threw.
        /// </summary>
        public void DisconnectFromUnit()
        {
            // disconnecting stays true for the whole method, and both the catch and the last line
            // clear it.
            disconnecting = true;
            try
            {
                // This check must come before connecting is raised below; otherwise it would
                // always be true. A transfer in progress makes the disconnect forced, with no
                // write-back and no record save.
                if (uploading || connecting || downloading)
                {
                    force_disconnect = true;
                    save_at_disconnect = false;
                }

                // connecting and UploadDownload are raised again, this time to mark the disconnect
                // as busy; the reset at the bottom lowers them.
                connecting = true;
                logclass.UploadDownload = true;
                uploading = false;
                downloading = false;

                // While a library upload is running, only the client is closed and an abort is
                // logged; nothing is written to the unit or saved.
                if (!uploading_library)
                {
                    // The write-back runs only with a live TCP link or for analog and greeter
                    // units; otherwise control goes straight to SaveAndClose.
                    if (DirectConnect.IsTCPConnected() || logclass.IsUnitAnalog(Global.Unit.SerialNo) ||
                        logclass.IsUnitGreeter(Global.Unit.SerialNo))
                    {
                        // Disconnect
                        if (!force_disconnect)
                        {
                            // Message Interval
                            if (!DirectConnect.WriteMessageInterval())
                            {
                                // On a failed write, the label is cleared, the error is reported
                                // and the remaining unit writes are skipped, but the save and the
                                // log entry below still run.
                                NavigatorLabel.Text = "";
                                this.HandleException(DirectConnect.StatusMessage);
                                goto SaveAndClose;
                            }

                            // Application.DoEvents lets queued window messages be processed
                            // between the slow unit exchanges.
                            Application.DoEvents();

                            // Write Clock
                            if (!DirectConnect.WriteClock())
                            {
                                NavigatorLabel.Text = "";
                                this.HandleException(DirectConnect.StatusMessage);
                                goto SaveAndClose;
                            }

                            Application.DoEvents();

                            // If connected disconnect
                            if (!DirectConnect.Disconnect())
                            {
                                NavigatorLabel.Text = "";
                                this.HandleException(DirectConnect.StatusMessage);
                                goto SaveAndClose;
                            }

                            Application.DoEvents();

                            // This is set only after a clean disconnect, and ConnectToUnit uses it
                            // to keep a later connect failure silent.
                            logclass.disconnect = true;
                        }
                    }

                // Reached by falling through after the write-back or by the goto from a failed
                // step.
                SaveAndClose:
                    // Save to Database Record
                    if (save_at_disconnect)
                    {
                        Global.Unit.Ping = 0;
                        // save_at_disconnect was cleared above when the disconnect was forced, so
                        // a forced disconnect never saves the record here.
                        Database.WriteDatabase(Global.Unit.SerialNo,
                                               Global, 0,
                                               1,
                                               0, true);
                    }

                    Application.DoEvents();

                    // The end of the session is logged whether or not the record was saved.
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0,
                              "Direct Connect Session Terminated", ref Global, false, true);

                    Application.DoEvents();
                    // The client is closed only after the database work, and temporary files are
                    // removed last.
                    DirectConnect.ClientClose();
                    logclass.CleanTempFiles();
                }
                else
                {
                    // The upload-abort path closes the client before logging.
                    DirectConnect.ClientClose();
                    Database.WriteActivityDatabase(Global.Unit.SerialNo, "Direct Connect", 0,
                          "Direct Connect Aborted During Upload Process", ref Global, false, true);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Only the error report depends on DisconnectFromUnitThread being set; the state
                // reset below runs in all cases.
                disconnecting = false;
                Application.DoEvents();
                if (DisconnectFromUnitThread != null)
                {
                    NavigatorLabel.Text = "";
                    this.HandleException(ex.Message);
                }
            }
            // Every session flag returns to idle, user changes are dropped, reload is requested
            // and the connection timer is zeroed.
            logclass.GlobalOpenForm = 1;
            connecting = false;
            uploading = false;
            logclass.UploadDownload = false;
            downloading = false;
            force_disconnect = false;
            save_at_disconnect = false;
            this.ClearUserChanges();
            reload = true;
            constants.connect_time = 0;
            Application.DoEvents();
            // The worker thread is aborted and its field cleared, so a later disconnect can start
            // a new one.
            if (DisconnectFromUnitThread != null)
            {
                DisconnectFromUnitThread.Abort();
                DisconnectFromUnitThread = null;
            }
            NavigatorLabel.Text = "";
            // connected and disconnecting are cleared last.
            logclass.connected = false;
            disconnecting = false;
        }

        // Download Unit Data
        private void DownloadUnitData()
        {
            // Reads the unit again over the existing DirectConnect link and, if every step
            // succeeds, copies the result into Global and writes the record. It uses the same two
            // sequences as ConnectToUnit, with some differences: analog and greeter units also
            // read the sample rate, and the other units read the clock, set permissions and fetch
            // play logs. The serial is read but not compared with the previous one.
            user_changed = false;
            Global.Unit.NightMessageLengthNew = false;
            Global.Unit.SampleRateNew = false;
            constants.connect_time = 0; // 0 pings to reset idle connection watchdog
            // downloading and UploadDownload mark the transfer; DisconnectFromUnit treats a
            // running download as a reason to force the disconnect.
            downloading = true;
            logclass.UploadDownload = true;

            // In this branch the two flags are cleared only on the success path at the end of the
            // try, while the other branch clears them in finally.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) || logclass.IsUnitGreeter(Global.Unit.SerialNo))
            {
                try
                {
                    // Serial Number
                    if (!DirectConnect.ReadSerialNo())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Firmware
                    if (!DirectConnect.ReadFirmware())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Memory Size
                    if (!DirectConnect.ReadMemorySize())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Clock
                    if (!DirectConnect.ReadClock())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Factory Options (A, v, i)
                    if (!DirectConnect.ReadFactoryOptions())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // User Options
                    if (!DirectConnect.ReadUserOptions())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
					
					// Local volume control (v, i)
                    if (!DirectConnect.ReadLocalVolumeControl())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }
                    
                    // Sample Rate
                    if (!DirectConnect.ReadSampleRate())
                    {
                        // Sample rate is read here only, after local volume control and before
                        // answer on ring.
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Answer on the Ring
                    if (!DirectConnect.ReadAnswerOnRing())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Night Answer Mode
                    if (DirectConnect.Global.Unit.NightAnswerEnabled)
                    {
                        // Night settings are read only when NightAnswerEnabled is true, as in
                        // ConnectToUnit.
                        if (!DirectConnect.ReadNightAnswerMode())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Message Length
                        if (!DirectConnect.ReadNightMessageLength())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Audio volume
                        if (!DirectConnect.ReadNightAudioVolume())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Night Answer on the Ring
                        if (!DirectConnect.ReadNightAnswerOnRing())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.ReadNightAnswerCallCount())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        if (!DirectConnect.ReadNightAnswerSchedule())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Audio Volume
                    if (!DirectConnect.ReadChannelAAudioVolume())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    //Library
                    if (!DirectConnect.ReadLibrary(false))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Message Interval
                    if (!DirectConnect.ReadMessageInterval())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Unlike ConnectToUnit, Flags are reset before the record write here, and no
                    // activity entry is logged.
                    Global.Unit = DirectConnect.Global.Unit;
                    Global.Library = DirectConnect.Global.Library;
                    Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                    Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                    Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                    Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                    Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;
                    Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();
                    Global.Unit.Ping = 0;
                    Database.WriteDatabase(Global.Unit.SerialNo,
                                            Global, 0,
                                            1,
                                            0, true);
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });
                    refresh = true;
                    downloading = false;
                    logclass.UploadDownload = false;
                }
                catch (Exception ex)
                {
                    // Exceptions are reported only while DownloadUnitDataThread is set.
                    if (DownloadUnitDataThread != null)
                    {
                        this.HandleException(ex.Message);
                    }
                }
            }
            else
            {

                // Here the firmware is read before the serial, and the MAC read depends on it.
                try
                {
                    // Firmware is queried first so that we know what protocol is used in the remainder
                    // of the communication.
                    if (!DirectConnect.ReadFirmware())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Extended firmware (iLink 7.23 and above)
                    if (!DirectConnect.ReadExtendedFirmware())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Mac Address is version dependant
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M)
                    {
                        if (!DirectConnect.ReadMACAddress())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Serial Number
                    if (!DirectConnect.ReadSerialNo())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Memory Size
                    if (!DirectConnect.ReadMemorySize())
                    {
                        // After the serial, this sequence reads memory size, available memory and
                        // then the clock, which the ConnectToUnit sequence for these units does
                        // not read. InitialConnect is not raised around the config reads here.
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Available Memory
                    if (!DirectConnect.ReadAvailableMemory())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Clock
                    if (!DirectConnect.ReadClock())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Determine Protocol based on firmware
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 6M)
                    {
                        // Read 700 Units
                        if (!DirectConnect.ReadConfigFile(1))
                        {
                            // Same firmware gate as ConnectToUnit: 6.00 or higher reads files 1
                            // and 2, anything lower reads only file 0.
                            this.HandleException(DirectConnect.StatusMessage);
                            return; 
                        }
                        if (!DirectConnect.ReadConfigFile(2))
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return; 
                        }
                    }
                    else
                    {
                        if (!DirectConnect.ReadConfigFile(0))
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return; 
                        }
                    }

                    // Audio Volume
                    if (!DirectConnect.ReadChannelAAudioVolume())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // BGM Volume
                    if (!DirectConnect.ReadChannelABGMVolume())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Example: 5.21 reads channel B volumes and the connect-back settings; 5.00
                    // does not.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M)
                    {
                        // Audio Volume
                        if (!DirectConnect.ReadChannelBAudioVolume())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // BGM Volume
                        if (!DirectConnect.ReadChannelBBGMVolume())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // ConnectBack IP Address 1
                        if (!DirectConnect.ReadConnectBackIPAddress1())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // ConnectBack IP Address 2
                        if (!DirectConnect.ReadConnectBackIPAddress2())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // ConnectBack Port
                        if (!DirectConnect.ReadConnectBackPort())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Library
                    if (!DirectConnect.ReadLibrary(false))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Example: 7.00 and above read the LCD.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7M)
                    {
                        if (!DirectConnect.GetLCD())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Read streams _after_ reading calendar so that we can update playback media
                    // _after_ reading playlists so that we can use filenames to create links
                    if (!DirectConnect.ReadStreams(false, true))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Get SocksProxy address if it exists
                    if (!DirectConnect.GetProxy())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // In this sequence the extended commands are read before channel B status and
                    // selection.
                    if (!DirectConnect.GetExtendedCommands(DirectConnect.Global, DirectConnect.Global.Unit.Firmware))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Strictly between 5 and 6 only. Example: 5.50 reads both, 6.00 does not.
                    if (Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) > 5M &&
                        Convert.ToDecimal(DirectConnect.Global.Unit.Firmware, CultureInfo.InvariantCulture) < 6M)
                    {
                        // Unused for 700 Protocol
                        if (!DirectConnect.ReadChannelBStatus())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }

                        // Unused for 700 Protocol
                        if (!DirectConnect.ReadChannelBSelection())
                        {
                            this.HandleException(DirectConnect.StatusMessage);
                            return;
                        }
                    }

                    // Local volume control (v, i)
                    if (!DirectConnect.ReadLocalVolumeControl())
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // Permissions from logclass are sent to the unit only in this sequence, and a
                    // failure stops the download.
                    if (!DirectConnect.SetPermission(logclass.UnitPermissions))
                    {
                        this.HandleException(DirectConnect.StatusMessage);
                        return;
                    }

                    // DETERMINE PLAY LOG STATE FOR 700 PRODUCTS
                    DirectConnect.Global.Unit.PlayLogEnabled = DirectConnect.isPlayLogEnabled();
                    // GetPlayLogs is not tested like the steps before it, so the sequence
                    // continues whatever it does.
                    DirectConnect.GetPlayLogs();

                    // Here the genre check runs before the copy-back, so Global receives whatever
                    // it left in DirectConnect.Global.
                    GenrePlay.UnitHandler.CheckSelectedGenre(ref DirectConnect);

                    Global.Unit = DirectConnect.Global.Unit;
                    Global.Library = DirectConnect.Global.Library;
                    Global.TriggerLibrary = DirectConnect.Global.TriggerLibrary;
                    Global.ChannelAPlaySchedule = DirectConnect.Global.ChannelAPlaySchedule;
                    Global.ChannelBPlaySchedule = DirectConnect.Global.ChannelBPlaySchedule;
                    Global.ChannelAPlayList = DirectConnect.Global.ChannelAPlayList;
                    Global.ChannelBPlayList = DirectConnect.Global.ChannelBPlayList;
                    // Flags are reset and Ping is zeroed before the record write, as in the analog
                    // branch.
                    Global.Flags = new TALVONIAStudioGlobal.TALVONIAStudioFlags();
                    Global.Unit.Ping = 0;
                    Database.WriteDatabase(Global.Unit.SerialNo,
                                            Global, 0,
                                            1,
                                            0, true);
                    refresh = true;
                    downloading = false;
                    logclass.UploadDownload = false;
                    NavigationBar.Invoke(new StatusLabelDelegate(UpdateStatusLabel), new object[] { "Connection Idle" });
                }
                catch (Exception ex)
                {
                    if (DownloadUnitDataThread != null)
                    {
                        this.HandleException(ex.Message);
                    }
                }
                finally
                {
                    // finally also runs after an early return from a failed step, so this branch
                    // always clears both flags.
                    downloading = false;
                    logclass.UploadDownload = false;
                }
            }

            // This cleanup is reached only when neither branch returned early, and it then aborts
            // and clears the download thread.
            if (DownloadUnitDataThread != null)
            {
                DownloadUnitDataThread.Abort();
                DownloadUnitDataThread = null;
            }
        }
    }
}
