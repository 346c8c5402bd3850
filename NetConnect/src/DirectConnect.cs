/*
 * Runs one client session of a remote management link. KeepOpen reads a packet from the socket and
 * turns it into ASCII text in RxBuffer. ProcessCommand splits that text on '|', CR and LF and runs
 * every command block whose test matches the first field, setting TxBuffer before each SendCommand
 * reply. The commands read and change the unit, library, playlist and schedule data held in
 * Global.RemoteApp, save or query it through the database object, and write a status line to
 * BrinoFen.SystemInfo.details[cnum] as they go. LogOn sends a framed password command to a unit
 * and can fall back to other passwords, while the audio helpers use the shared tca object and take
 * a sound card offset from the registry. ProcessCommand returns false only for LOGOFF and true in
 * every other case, even after an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using ModemTone;
using Microsoft.Win32;
using System.IO.Ports;
using System.Threading;
using TagLib;

namespace NetConnect {
    public partial class DirectConnect {
        /// <summary>
        /// Per-session state shared by every command below: the remote user, the target unit and
        /// its library, playlists and schedules. GETINFO fills it from the database, the UPDATE
        /// commands change it in memory, and COMMIT saves it.
        /// </summary>
        public BrinoFen.TALVONIAStudioGlobal Global = new BrinoFen.TALVONIAStudioGlobal();
        private ToolStripProgressBar VirtualToolStripProgressBar = new ToolStripProgressBar();
        private int PacketTrack = 0;
        public int com = 0;
        public int modemforce = 0;
        private string COMPORT = "";
        private int testslot = 0;
        public int ModemLinkTime = 0;
        /// <summary>
        /// The same instance serves GetAudioSeconds, PlayModemAudio and StopModemAudio.
        /// PlayModemAudio sets its cardoffset before every play.
        /// </summary>
        private AnalogModemInterface.WCA tca = new AnalogModemInterface.WCA();
        public string theStatus = "";
        /// <summary>
        /// ProcessCommand has a parameter with the same name, so inside that method cnum means the
        /// parameter and not this field.
        /// </summary>
        private int cnum = -1;
        public int MemoryFull = 0;
        public string FullMsg = "";
        public int LibraryMismatch = 0;
        public int UpdatedAudio = 0;
        public bool server_mode = false;
        public bool DIALED = false;
        public bool packet_trigger = false;
        public bool capture_active = false;
        private int ethernet_card = 0;
        public string mac = "";

        System.Net.Sockets.UdpClient udp = new UdpClient();

        private bool ModemTimeout = false;
        private bool TonePlay = false;
        private string tonefile = "";
        /// <summary>
        /// StopModemAudio sets this flag before it asks tca to stop playback.
        /// </summary>
        private bool modem_stopped = false;
        public int channela_stream = 0;
        public int channelb_stream = 0;
        private int tcp_seed = 0;
        private int tcp_validator = 0;
        private bool got_com_error = false;
        public int file_not_found_count = 0;
        public bool InitialConnect = false;
        public bool ConnectBackMode = false;

        private List<string> clean_file_list = new List<string>();

        /// <summary>
        /// Wraps an accepted socket. RxByteBuffer holds 32767 bytes, so each Receive call in
        /// SAVEFILE copies at most that many bytes.
        /// </summary>
        public DirectConnect(Socket Client) {
            this.Client = Client;
            RxByteBuffer = new byte[32767];
        }

        /// <summary>
        /// The play schedule array gets MAX_SCHEDULES + 3 entries and the playlist array gets
        /// MAX_LISTS + 1, so the valid indexes run from 0 to MAX_SCHEDULES + 2 and from 0 to
        /// MAX_LISTS.
        /// </summary>
        public DirectConnect() {
            RxByteBuffer = new byte[32767];
            Global.ChannelAPlaySchedule = new BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[BrinoFen.TALVONIAStudioGlobal.MAX_SCHEDULES + 3];
            Global.ChannelAPlayList = new BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList[BrinoFen.TALVONIAStudioGlobal.MAX_LISTS + 1];
        }

        /// <summary>
        /// A null socket or serial port leaves that field as it was, so one constructor can build a
        /// session for either kind of link. In both cases the receive buffer is allocated and the
        /// form's navigator and labels are stored.
        /// </summary>
        public DirectConnect(Socket Client, SerialPort ModemClient, BindingNavigator FormBindingNavigator, ToolStripLabel FormToolStripLabel, ToolStripLabel FormToolStripLabel2) {
            if (Client != null) {
                this.Client = Client;
            }
            if (ModemClient != null) {
                this.ModemClient = ModemClient;
            }
            RxByteBuffer = new byte[32767];
            VirtualBindingNavigator = FormBindingNavigator;
            VirtualToolStripLabel = FormToolStripLabel;
            VirtualToolStripLabel2 = FormToolStripLabel2;
        }

        /// <summary>
        /// Stores only the form controls. RxByteBuffer is not allocated here.
        /// </summary>
        public DirectConnect(BindingNavigator FormBindingNavigator, ToolStripLabel FormToolStripLabel, ToolStripLabel FormToolStripLabel2) {
            VirtualBindingNavigator = FormBindingNavigator;
            VirtualToolStripLabel = FormToolStripLabel;
            VirtualToolStripLabel2 = FormToolStripLabel2;
        }

        /// <summary>
        /// Stores only the status strip controls. Neither the receive buffer nor the socket is set
        /// here.
        /// </summary>
        public DirectConnect(StatusStrip FormStatusStrip, ToolStripStatusLabel FormToolStripStatusLabel) {
            VirtualStatusStrip = FormStatusStrip;
            VirtualToolStripStatusLabel = FormToolStripStatusLabel;
        }

        /// <summary>
        /// Handles one text command that KeepOpen has already placed in RxBuffer. Each block is a
        /// separate if and not an else-if, so a first field can trigger more than one block. Blocks
        /// tested with Contains also match any longer field that includes the command word. Any
        /// exception that escapes a block is logged at the end, and the method still returns true
        /// with no reply sent for that command.
        /// </summary>
        public bool ProcessCommand(ref SQLAccess.TALVONIAStudioDatabase db, int cnum) {
            string output_string;
            string msg;
            string fname;
            string tempPath;
            int playlist;
            int slot;
            int file_size;
            int bytes_read = 0;
            string state = "";
            double percent = 0;
            // Split keeps empty entries. A command ending in CR LF therefore gets two empty fields
            // at its end: "ACK|A1\r\n" becomes ["ACK", "A1", "", ""]. Loops that run to
            // line.Length also see these empty fields.
            char[] delimiters = { '|', '\r', '\n' };

            // Starts as the user's own library folder. SAVEFILE replaces it with a folder per unit
            // unless the unit is an iLink type.
            tempPath = BrinoFen.logclass.userLibDIR + "\\" + Global.RemoteApp.User + "\\";

            // Logs the raw inbound text before any parsing.
            output_string = "Inbound Command From User:" + Global.RemoteApp.User + " -> " + RxBuffer + "<" + "\r\n";
            Console.WriteLine(output_string);

            try {
                /*****************************************/
                /* TELL WEB APP - WE ARE OUT OF MEMORY   */
                /*****************************************/
                if (ConnectBackMode) {
                    // Checked on the whole raw text before it is split, and only in
                    // ConnectBackMode. Sets MemoryFull and answers ONE-MINUTE, and the command
                    // blocks below still run afterwards.
                    if (RxBuffer.Contains("OUTOFMEMORY")) {
                        MemoryFull = 1;
                        TxBuffer = "ONE-MINUTE";
                        SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    }
                }

                /*****************************************/
                /* Logoff                                */
                /*****************************************/
                if (RxBuffer.Contains("LOGOFF")) {
                    // LOGOFF is the only path that returns false, and no reply is sent before
                    // returning.
                    BrinoFen.SystemInfo.details[cnum].STATE = "User " + Global.RemoteApp.User + " : Logging off...";
                    return false;
                }
                /*****************************************/
                /* SendTest()                            */
                /*****************************************/
                string[] line = RxBuffer.Split(delimiters);
                // Matched with Contains, so any first field that includes SendTest gets the
                // TESTSEND reply.
                if (line[0].Contains("SendTest")) {
                    TxBuffer = "TESTSEND";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }

                /*****************************************/
                /* Dump All Unit Data */
                /****************************************/
                if (line[0].Contains("DUMPALL")) {
                    // A target field can carry extra comma-separated values, and only the text
                    // before the first comma is used: "A123,xyz" selects unit "A123". The same
                    // parsing repeats in the later commands.
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];

                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    // Resets the remote data in Global before the ACK reply, so later packets
                    // start from a cleared structure.
                    ClearRemoteStruct(0, Global);
                    TxBuffer = "ACK";
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }

                /*****************************************/
                /* Get webscheduling defaults        */
                /*****************************************/
                if (line[0].Contains("GETWEBS")) {
                    BrinoFen.WebPlayScheduleDefaults webs = new BrinoFen.WebPlayScheduleDefaults();
                    // Reads the stored web schedule defaults for the current user and sends them
                    // back as one data string.
                    TxBuffer = webs.CreateDataString(db.GetWebSchDefaults(Global.RemoteApp.User));
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Save webscheduling defaults        */
                /*****************************************/
                if (line[0].Contains("SAVWEBS")) {
                    BrinoFen.WebPlayScheduleDefaults webs = new BrinoFen.WebPlayScheduleDefaults();
                    // Field 1 holds the defaults string, which is parsed and saved for the current
                    // user before ACK is sent.
                    db.SaveWebSchDefaults(Global.RemoteApp.User, webs.ParseDefaults(line[1]));
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Get Unit Info - Play List & Schedule Data */
                /*****************************************/
                if (line[0].Contains("GETINFO")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];

                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    // The data is cleared first so that ReadUserUnit reloads library, playlists
                    // and schedules for the new target unit without leftovers from an earlier
                    // unit.
                    ClearRemoteStruct(0, Global);
                    state = "User " + Global.RemoteApp.User + " : Reading Status for Unit " + Global.RemoteApp.TargetUnit;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    db.ReadUserUnit(Global, string.Empty);

                    // Sends one LIBRARY packet for each library entry, including empty ones. These
                    // record packets call SendCommand with true as the second argument, while the
                    // closing GETINFO_COMPLETE uses false.
                    for (int i = 0; i < Global.RemoteApp.UserLibrary.Length; i++) {
                        TxBuffer = "LIBRARY|";
                        TxBuffer += BuildUserString(Global, 0, BUILD_LIBRARY, Global.RemoteApp.TargetUnit,
                            i, 0, 3);
                        SendCommand(true, true, 0, 0, 5, null, 0, 0);
                    }

                    // Only channel 0 is sent, because the loop runs just once with d = 0.
                    for (int d = 0; d < 1; d++) {
                        for (int i = 0; i < Global.RemoteApp.UserPlaylists[d].Length; i++) {
                            TxBuffer = "PLAYLIST|";
                            TxBuffer += BuildUserString(Global, d, BUILD_PLAYLIST_INFO, Global.RemoteApp.TargetUnit,
                                i, 0, 3);
                            SendCommand(true, true, 0, 0, 5, null, 0, 0);

                            // Content is sent only for playlists with entries. Inside them,
                            // BuildUserString runs for every slot, but a PLAYLISTCONTENT packet
                            // goes out only for slots holding a file number above zero.
                            if (Global.RemoteApp.UserPlaylists[d][i].Entries > 0) {
                                for (int k = 0; k < Global.RemoteApp.UserPlaylists[d][i].PlaySlot.Length; k++) {
                                    TxBuffer = "PLAYLISTCONTENT|";
                                    TxBuffer += BuildUserString(Global, d, BUILD_PLAYLIST_CONTENT, Global.RemoteApp.TargetUnit,
                                        i, k, 3);
                                    if (Global.RemoteApp.UserPlaylists[d][i].PlaySlot[k] > 0) {
                                        SendCommand(true, true, 0, 0, 5, null, 0, 0);
                                    }
                                }
                            }
                        }
                        // Sends one SCHEDULE packet for each schedule slot on channel 0, whether
                        // or not the slot is used.
                        for (int i = 0; i < Global.RemoteApp.UserSchedules[d].Length; i++) {
                            TxBuffer = "SCHEDULE|";
                            TxBuffer += BuildUserString(Global, d, BUILD_SCHEDULE, Global.RemoteApp.TargetUnit,
                                i, 0, 3);
                            SendCommand(true, true, 0, 0, 5, null, 0, 0);
                        }
                    }
                    /***********************************/
                    /* Send GETINFO packet last        */
                    /***********************************/
                    db.Connect();
                    // The closing packet has these fields: playlist count, schedule count,
                    // customer, account, user group and the stored user message. It tells the
                    // client that all the record packets have been sent.
                    TxBuffer = "GETINFO_COMPLETE|" + Convert.ToString(Global.RemoteApp.NumberOfPlaylists[0]) + "|" + Convert.ToString(Global.RemoteApp.NumberOfSchedules[0]);
                    // The three serial-number lookups run inside the Connect and Disconnect pair
                    // opened just above.
                    TxBuffer += "|" + db.GetCustomerViaSerialNo(Global.RemoteApp.TargetUnit);
                    TxBuffer += "|" + db.GetAccountViaSerialNo(Global.RemoteApp.TargetUnit);
                    TxBuffer += "|" + db.GetUserGroupdViaSerialNo(Global.RemoteApp.TargetUnit);
                    TxBuffer += "|" + Convert.ToString(Global.RemoteApp.UserMessage);
                    db.Disconnect();
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                }

                // Uses exact matching, unlike most commands. CLEANLIBRARY and CLEANLIBRARY_TEST
                // call the same routine and differ only in the third argument, true or false.
                if (line[0].Equals("CLEANLIBRARY")) {

                    CleanUserLibrary(ref db, cnum, true);
                }

                if (line[0].Equals("CLEANLIBRARY_TEST")) {

                    CleanUserLibrary(ref db, cnum, false);
                }

                /*****************************************/
                /* ReMagic */
                /*****************************************/
                if (line[0].Contains("REMAGIC")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];
                    } else {
                        Global.RemoteApp.TargetUnit = line[1];
                    }
                    // The unit's user group picks the target for ReMagic. When the database
                    // answers "NONE", the current user name is used in its place.
                    string mgroup = db.GetUnitUserGroup(Global.RemoteApp.TargetUnit);
                    if (mgroup == "NONE") mgroup = Global.RemoteApp.User;

                    ReMagic(ref db, mgroup, Global.RemoteApp.TargetUnit);
                    TxBuffer = "ACK";
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Rename User Group */
                /*****************************************/
                if (line[0].Contains("RENAMEGROUP")) {
                    // Field 1 is the old group name and field 2 the new one, with spaces trimmed.
                    // A command with fewer fields throws and reaches the outer catch without a
                    // reply.
                    string oldgroup = line[1].Trim();
                    string newgroup = line[2].Trim();
                    TxBuffer = "ACK";
                    state = "Renaming group " + oldgroup + " to " + newgroup;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    db.RenameUserGroup(oldgroup, newgroup);
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Commit User Record Changes            */
                /*****************************************/
                if (line[0].Contains("COMMIT") || line[0].Contains("REFRESH")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];
                    } else {
                        Global.RemoteApp.TargetUnit = line[1];
                    }
                    // Fields 2 to 4 are the playlist count, schedule count and group name.
                    // Non-numeric counts throw before SaveUnit, so nothing is saved and no ACK
                    // goes out.
                    Global.RemoteApp.NumberOfPlaylists[0] = Convert.ToInt32(line[2]);
                    Global.RemoteApp.NumberOfSchedules[0] = Convert.ToInt32(line[3]);
                    Global.Customer.GroupName = line[4];
                    msg = "Commited User Record Update: " + Convert.ToString(DateTime.Now);
                    // Keeps the stored message to 256 characters at most; a longer one is cut to
                    // its first 255.
                    if (msg.Length > 256)
                        msg = msg.Substring(0,255);
                    Global.RemoteApp.UserMessage = msg;
                    db.SaveUnit(Global);

                    // iLink units are marked dirty per user and other units per group. REFRESH
                    // sets the dirty value 255 and COMMIT sets 1, so the two commands save the
                    // same data but set different marks.
                    if (BrinoFen.logclass.IsTypeiLink(Global.RemoteApp.TargetUnit)) {
                        if (line[0].Contains("REFRESH"))
                            db.SetUserDirty(Global, 255);
                        else
                            db.SetUserDirty(Global, 1);
                    } else {
                        if (line[0].Contains("REFRESH"))
                            db.SetGroupDirty(Global, 255);
                        else
                            db.SetGroupDirty(Global, 1);
                    }
                    TxBuffer = "ACK";
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Update Playlist                       */
                /*****************************************/
                if (line[0].Equals("UPDATEPLAYLIST")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];

                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    state = "User " + Global.RemoteApp.User + " : Update Playlist for Unit " + Global.RemoteApp.TargetUnit;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    // Field 2 is the channel and field 3 the playlist index into UserPlaylists. An
                    // index out of range throws into the outer catch and the client gets no ACK.
                    int channel = Convert.ToInt32(line[2]);
                    playlist = Convert.ToInt32(line[3]);
                    Global.RemoteApp.UserPlaylists[channel][playlist].PlayListID = Convert.ToInt32(line[4]);
                    // Convert.ToUInt16 and Convert.ToByte throw on values out of range, for
                    // example 300 for PlayListNumber, so the fields already set above keep their
                    // new values while the rest stay unchanged.
                    Global.RemoteApp.UserPlaylists[channel][playlist].Entries = Convert.ToUInt16(line[5]);
                    Global.RemoteApp.UserPlaylists[channel][playlist].PlayListName = line[6];
                    Global.RemoteApp.UserPlaylists[channel][playlist].PlayListNumber = Convert.ToByte(line[7]);
                    Global.RemoteApp.UserPlaylists[channel][playlist].Type = Convert.ToByte(line[8]);
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Update Playlist Content               */
                /*****************************************/
                if (line[0].Equals("UPDATEPLAYLISTCONTENT")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];
                    } else {
                        Global.RemoteApp.TargetUnit = line[1];
                    }
                    int channel = Convert.ToInt32(line[2]);
                    playlist = Convert.ToInt32(line[3]);
                    slot = Convert.ToInt32(line[4]);
                    state = "User " + Global.RemoteApp.User + " : Update Playlist Slot " + Convert.ToString(slot) + " for Unit " + Global.RemoteApp.TargetUnit;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    int file = Convert.ToInt32(line[5]);
                    // Field 4 is the slot in the playlist and field 5 the library file number
                    // stored there. A value of 0 leaves the slot out of later GETINFO content
                    // packets.
                    Global.RemoteApp.UserPlaylists[channel][playlist].PlaySlot[slot] = Convert.ToUInt16(file);
                    TxBuffer = "";
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Update Schedule                       */
                /*****************************************/
                if (line[0].Equals("UPDATESCHEDULE")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];

                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    // Field 2 is the channel and field 3 the schedule slot. Fields 4 to 24 follow
                    // in the fixed order of the assignments below, so a command with fewer than 25
                    // fields stops partway through with an exception.
                    int channel = Convert.ToInt32(line[2]);
                    playlist = Convert.ToInt32(line[3]);
                    state = "User " + Global.RemoteApp.User + " : Update Schedule Slot " + Convert.ToString(playlist) + " for Unit " + Global.RemoteApp.TargetUnit;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    Global.RemoteApp.UserSchedules[channel][playlist].Type = Convert.ToByte(line[4]);
                    Global.RemoteApp.UserSchedules[channel][playlist].Action = Convert.ToUInt16(line[5]);
                    Global.RemoteApp.UserSchedules[channel][playlist].DayOfMonth = Convert.ToByte(line[6]);
                    Global.RemoteApp.UserSchedules[channel][playlist].DayOfWeek = Convert.ToByte(line[7]);
                    Global.RemoteApp.UserSchedules[channel][playlist].Interval = Convert.ToUInt16(line[8]);
                    Global.RemoteApp.UserSchedules[channel][playlist].PlayScheduleID = Convert.ToInt32(line[9]);
                    Global.RemoteApp.UserSchedules[channel][playlist].PlayScheduleNumber = Convert.ToByte(line[10]);
                    // These two lines overwrite the values just read from fields 9 and 10, so the
                    // stored ID and number always equal the slot index. Slot 4 gets PlayScheduleID
                    // 4 and PlayScheduleNumber 4.
                    Global.RemoteApp.UserSchedules[channel][playlist].PlayScheduleID = playlist;
                    Global.RemoteApp.UserSchedules[channel][playlist].PlayScheduleNumber = Convert.ToByte(playlist);
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case. Any
                    // other text throws and leaves the rest of the schedule unchanged.
                    Global.RemoteApp.UserSchedules[channel][playlist].Repeat = Convert.ToBoolean(line[11]);
                    Global.RemoteApp.UserSchedules[channel][playlist].RepeatCount = Convert.ToUInt16(line[12]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartMonth = Convert.ToSByte(line[13]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartDay = Convert.ToSByte(line[14]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartYear = Convert.ToInt16(line[15]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartHours = Convert.ToSByte(line[16]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartMinutes = Convert.ToSByte(line[17]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StartSeconds = Convert.ToSByte(line[18]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopMonth = Convert.ToSByte(line[19]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopDay = Convert.ToSByte(line[20]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopYear = Convert.ToInt16(line[21]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopHours = Convert.ToSByte(line[22]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopMinutes = Convert.ToSByte(line[23]);
                    Global.RemoteApp.UserSchedules[channel][playlist].StopSeconds = Convert.ToSByte(line[24]);
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Update Library                        */
                /*****************************************/
                if (line[0].Equals("UPDATELIBRARY")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];
                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    // Field 2 is the library slot. Fields 3 to 7 are the file number, file ID,
                    // name, path and size.
                    slot = Convert.ToInt32(line[2]);
                    state = "User " + Global.RemoteApp.User + " : Update Library Slot " + Convert.ToString(slot) + " for Unit " + Global.RemoteApp.TargetUnit;
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    Global.RemoteApp.UserLibrary[slot].FileNumber = Convert.ToInt16(line[3]);
                    Global.RemoteApp.UserLibrary[slot].FileID = line[4];
                    Global.RemoteApp.UserLibrary[slot].FileName = line[5];
                    Global.RemoteApp.UserLibrary[slot].FilePath = line[6];
                    Global.RemoteApp.UserLibrary[slot].FileSize = Convert.ToInt64(line[7]);
                    // An empty ID, name or path is stored as "----", so none of these fields is
                    // left as an empty string.
                    if (Global.RemoteApp.UserLibrary[slot].FileID.Length == 0) Global.RemoteApp.UserLibrary[slot].FileID = "----";
                    if (Global.RemoteApp.UserLibrary[slot].FileName.Length == 0) Global.RemoteApp.UserLibrary[slot].FileName = "----";
                    if (Global.RemoteApp.UserLibrary[slot].FilePath.Length == 0) Global.RemoteApp.UserLibrary[slot].FilePath = "----";
                    Global.RemoteApp.UserLibrary[slot].ForceReload = false;
                    string fix = Convert.ToString(line[8]);
                    // ForceReload becomes true only for the exact text "True"; "true" or "1" leave
                    // it false.
                    if (fix.Equals("True")) Global.RemoteApp.UserLibrary[slot].ForceReload = true;
                    // The genre is read from field 10 only when there are at least 11 fields. An
                    // empty genre becomes "NONE" and a longer one is cut to 32 characters. Without
                    // that field, the slot keeps the genre it already had.
                    if (line.Length >= 11) {
                        string g = Convert.ToString(line[10]);
                        if (g == null) g = "NONE";
                        if (g.Length == 0) g = "NONE";
                        if (g.Length > 32) g = g.Substring(0, 32);
                        Global.RemoteApp.UserLibrary[slot].Genre = g;
                    }

                    // The reply carries the slot number, such as "ACK-7", so the client can match
                    // each reply to the slot it sent.
                    TxBuffer = "ACK-" + Convert.ToString(slot);
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Save Unit File                        */
                /*****************************************/
                if (line[0].Equals("SAVEFILE")) {
                    if (line[1].Contains(",")) {
                        Global.RemoteApp.TargetUnit = line[1].Split(',')[0];
                    } else {
                        Global.RemoteApp.TargetUnit = line[1];

                    }
                    // Field 2 is the file name and field 3 the expected size in bytes. The size
                    // decides when the receive loop stops.
                    fname = line[2];
                    file_size = Convert.ToInt32(line[3]);

                    // iLink units keep the user folder set at the start of the method, while other
                    // units save into a folder named after the unit serial.
                    if (BrinoFen.logclass.IsTypeiLink(Global.RemoteApp.TargetUnit)) {
                    } else {
                        tempPath = BrinoFen.logclass.userLibDIR + "\\" + Global.RemoteApp.TargetUnit + "\\";
                    }
                    msg = "SaveFile:" + tempPath + fname + "Size=" + file_size.ToString();
                    BrinoFen.logclass.FLELOG(Global.RemoteApp.TargetUnit, msg);

                    // This first ACK is sent before any data is read, so the client starts
                    // streaming the raw file bytes only after receiving it.
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    int cnt = 0;
                
                    bool tt = true;
                    BinaryWriter mysWriter = null;
                    try {
                        // Two checks: the save folder must lie under the library root, and the
                        // full file path must lie under the save folder. A name such as "..\x.wav"
                        // fails the second check and throws before any file is created.
                        if (!IsInsideFolder(BrinoFen.logclass.userLibDIR + "\\", tempPath) || !IsInsideFolder(tempPath, tempPath + fname)) {
                            throw new UnauthorizedAccessException("File path is outside the library folder: " + tempPath + fname);
                        }
                        if (!Directory.Exists(tempPath)) {
                            Directory.CreateDirectory(tempPath);
                        }
                        // FileMode.Create replaces any existing file of the same name.
                        FileStream myStream = new FileStream(tempPath + fname, FileMode.Create, FileAccess.ReadWrite);
                        mysWriter = new BinaryWriter(myStream);
                        // Application.DoEvents lets the form process its messages between blocking
                        // Receive calls. The Sleep(1) after each write also pauses the loop
                        // briefly.
                        while (tt == true) {
                            Application.DoEvents();
                            bytes_read = Client.Receive(RxByteBuffer);
                            // A zero-byte read means the peer closed its side. The loop then ends
                            // with whatever part of the file has arrived, and the second ACK is
                            // still sent.
                            if (bytes_read <= 0) {
                                break;
                            }
                            mysWriter.Write(RxByteBuffer, 0, bytes_read);
                            Thread.Sleep(1);
                            cnt = cnt + bytes_read;
                            // Progress as a percentage of the declared size, held between 0 and
                            // 100. For example, 500 of 2000 bytes gives 25. A declared size of 0
                            // makes the division produce infinity or NaN, and the clamp turns
                            // infinity into 100.
                            percent = (Convert.ToDouble(100) * Convert.ToDouble(cnt)) / Convert.ToDouble(file_size);
                            if (percent < 0) percent = 0;
                            if (percent > 100) percent = 100;
                            msg = "User " + Global.RemoteApp.User + " : Uploading File->" + fname + " Completion=" + Convert.ToString(percent);
                            // The loop stops once the byte count reaches the declared size. A last
                            // chunk that carries extra bytes is written in full, so the file can
                            // end up larger than declared.
                            if (cnt >= file_size) {
                                tt = false;
                            }
                        }
                        // Closing the writer also closes the FileStream underneath it and flushes
                        // the data before the second ACK is sent.
                        mysWriter.Close();

                        msg = "File Saved.";
                        TxBuffer = "ACK";
                        SendCommand(true, false, 0, 0, 5, null, 0, 0);
                        msg = "Completed....";

                    }
                    catch (Exception MyExcep) {
                        // On a path, disk or socket error the writer is closed if it was opened
                        // and the error is logged. No failure reply is sent to the client.
                        if (mysWriter != null) mysWriter.Close();
                        SQLAccess.TALVONIAStudioDatabase.InsertLog("gen", MyExcep.ToString());
                    }
                }
                /*****************************************/
                /* Insert Units                          */
                /*****************************************/
                if (line[0].Contains("INSERTUSERUNITS")) {
                    int i = 0;
                    // Field 1 names the user or group and every later field is a unit.
                    // "INSERTUSERUNITS|g|u1|u2" has 4 fields, so i runs 0 and 1 and assigns u1 and
                    // u2.
                    for (i = 0; i < line.Length - 2; i++) {
                        db.UnitAssign(line[1], line[i + 2], false);
                    }

                    // Marks the users of that group dirty with value 1 after all the assignments.
                    // The revoke command below does not do this.
                    db.UpdateUserDirtyByGroup(line[1], 1);
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Revoke Units                          */
                /*****************************************/
                if (line[0].Contains("REVOKEUSERUNITS")) {
                    // Same field layout as INSERTUSERUNITS, with true as the third argument of
                    // UnitAssign in place of false.
                    int i = 0;
                    for (i = 0; i < line.Length - 2; i++) {
                        db.UnitAssign(line[1], line[i + 2], true);
                    }
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Add User                              */
                /*****************************************/
                if (line[0].Contains("ADDUSER")) {
                    // Field 1 is the user and field 2 the second value for AdminUser.
                    db.AdminUser(line[1], line[2], false, false);
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Delete User                           */
                /*****************************************/
                if (line[0].Contains("DELETEUSER")) {
                    // Deletes through the same AdminUser routine with the true flag set, passing
                    // "XXXX" in place of the second field.
                    db.AdminUser(line[1], "XXXX", true, false);
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Set Unit Assignment by Group */
                /******************************************/
                if (line[0].Contains("SETUNITSGROUPS")) {
                    msg = "";

                    try {
                        // From field 2 onward the fields are read in pairs of serial and group. A
                        // last field with no partner is dropped by the bound check.
                        for (int y = 2; y < line.Length; y += 2) {
                            // The loop condition already keeps y in range, so this check only
                            // matters for the y + 1 partner field.
                            if ((y >= line.Length) || ((y + 1) >= line.Length)) {
                                break;
                            }
                            string target = line[y];
                            string groupname = line[y + 1];
                            msg = "SetUnit:" + target + " To Group-->" + groupname;
                            BrinoFen.logclass.FLELOG("WEBAPP", msg);
                            Console.WriteLine(msg);
                            db.SetUnitGroup(target, groupname);
                        }
                    }
                    catch (Exception M) {
                        SQLAccess.TALVONIAStudioDatabase.InsertLog("gen", M.ToString());
                    }
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*****************************************/
                /* Get Serial Group - based on similarity */
                /******************************************/
                if (line[0].Contains("GETSERIALSGROUP")) {
                    msg = "";
                    // The three arrays are filled in parallel by GetSerialGroups, and their size
                    // is the unit capacity of RemoteApp.
                    string[] serials = new string[Global.RemoteApp.Units.Length];
                    string[] customers = new string[Global.RemoteApp.Units.Length];
                    string[] groups = new string[Global.RemoteApp.Units.Length];

                    string reference = "";
                    reference = line[1];
                    if (reference == null) reference = "";
                    // An empty reference skips the database query and sends only an end marker.
                    if (reference.Length == 0) {
                        msg = "ENDGETSERIALGROUPS";
                    } else {
                        db.GetSerialGroups(reference, serials, groups, customers);
                        for (int y = 0; y < serials.Length; y++) {
                            // Entries starting with "-" are skipped. Each kept entry becomes one
                            // row "serial|group|customer" followed by a newline.
                            if (!serials[y].StartsWith("-")) {
                                msg = msg + serials[y] + "|" + groups[y] + "|" + customers[y] + "\n";
                            }
                        }
                        msg = msg + "ENDGETSERIALSGROUPS";
                    }
                    TxBuffer = msg;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                }
                /*******************************************/
                /* Get Admin via user authority            */
                /*******************************************/
                if (line[0].Contains("GETADMIN")) {
                    state = "User " + Global.RemoteApp.User + " : Retrieving Admin Data";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                    // GetAdmin fills AdminUnits, AdminUsers and AdminUnassignedUsers, all indexed
                    // from 1.
                    db.GetAdmin(ref Global);
                    msg = "";
                    // Runs from 1 up to and including AdminUnitCnt. A unit with no customer name
                    // is labelled "No Customer Name" so each row keeps the same format.
                    for (int i = 1; i <= Global.RemoteApp.AdminUnitCnt; i++) {
                        string customer = "";
                        customer = db.GetCustomerViaSerialNo(Global.RemoteApp.AdminUnits[i]);
                        if (customer.Length <= 0) customer = "No Customer Name";
                        msg = msg + Global.RemoteApp.AdminUnits[i] + "(" + customer + ")|" + Global.RemoteApp.AdminUsers[i] + "\n";
                    }

                    try {
                        // Unassigned users start at index 1. Null entries and entries containing
                        // "----" are skipped, and the rest are sent with "----" in the unit
                        // column.
                        for (int i = 1; i < Global.RemoteApp.AdminUnassignedUsers.Length; i++) {
                            if (Global.RemoteApp.AdminUnassignedUsers[i] != null) {
                                if (!Global.RemoteApp.AdminUnassignedUsers[i].Contains("----")) {
                                    msg = msg + "----|" + Global.RemoteApp.AdminUnassignedUsers[i] + "\n";
                                    Console.WriteLine("Unassigned#" + Convert.ToString(i));
                                }
                            }
                        }
                    } catch (Exception ex) {
                        SQLAccess.TALVONIAStudioDatabase.InsertLog("gen", ex.ToString());
                        Console.WriteLine(ex.Message);
                    }
                    Console.WriteLine("Send Length=" + Convert.ToString(msg.Length));
                    TxBuffer = msg;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    // The end marker goes out as its own packet after the data packet, so a client
                    // can read rows until it sees ENDOFGETADMIN.
                    msg = "ENDOFGETADMIN\n";
                    TxBuffer = msg;
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;

                }
                /*****************************************/
                /* Relogin                               */
                /*****************************************/
                if (line[0].Contains("RELOGIN")) {
                    // Only acknowledges and resets the idle status. The session state in Global is
                    // kept as it was.
                    TxBuffer = "ACK";
                    SendCommand(true, false, 0, 0, 5, null, 0, 0);
                    state = "User " + Global.RemoteApp.User + " is Idle...";
                    BrinoFen.SystemInfo.details[cnum].STATE = state;
                }

            } catch (Exception MyError) {
                // Any error not caught inside a block ends up here. It is logged, no reply is
                // sent, and the method still returns true.
                SQLAccess.TALVONIAStudioDatabase.InsertLog("gen", MyError.ToString());
                Console.WriteLine(MyError.Message);
            }
            return true;
        }

        /// <summary>
        /// Reads one packet and stores it as ASCII text in RxBuffer for ProcessCommand. Returns
        /// false and sets an idle status message when GetPacket reports zero bytes.
        /// </summary>
        public bool KeepOpen() {
            RxBytes = GetPacket(0, Client.ReceiveBufferSize);
            if (RxBytes != 0) {
                // Only the first RxBytes bytes are decoded. Bytes above 127 are not valid ASCII,
                // and the decoder replaces each of them with '?'.
                RxBuffer = System.Text.Encoding.ASCII.GetString(RxByteBuffer, 0, RxBytes);
                return true;
            } else {
                StatusMessage = "User " + Global.RemoteApp.User + " is idle.....";
                return false;
            }
        }


        /// <summary>
        /// When useMainPass is off, up to three passwords are tried in order: the default, the
        /// previous one, then a fixed fallback. When it is on, only the password stored for the
        /// unit is sent.
        /// </summary>
        public bool LogOn() {
            if (!BrinoFen.logclass.useMainPass) {
                string result = "";
                String[] pwds = { BrinoFen.logclass.DefaultUnitPassword, BrinoFen.logclass.PreviousUnitPassword, "<FALLBACK_UNIT_PASSWORD>" };
                // A true result from SendCommand counts as an accepted password and ends the loop.
                // A reply containing ACTIVE_CALLBACK stops all further attempts at once.
                for (int cnt = 0; cnt < 3; cnt ++ ) {
                    string pw = pwds[cnt];
                    // Each attempt is framed as the SOH character (0x01), "LON", the password and
                    // a carriage return (0x0D).
                    TxBuffer = System.Convert.ToChar(0x01).ToString() + "LON" + pw + System.Convert.ToChar(0x0D).ToString();
                    if (!SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4)) {
                        if (RxBuffer.Contains("ACTIVE_CALLBACK")) {
                            StatusMessage = "Target Unit is performing a Callback";
                            return false;
                        }
                    } else {
                        result = pw;
                        break;
                    }
                }
                // result stays empty only when all three attempts were refused.
                if (result == "") {
                    StatusMessage = "Logon failure, Incorrect Password";
                    return false;
                } else if (result != BrinoFen.logclass.DefaultUnitPassword) {
                    // The unit accepted an older password, so WritePassword(DefaultUnitPassword)
                    // is called before the logon is reported as successful.
                    WritePassword(BrinoFen.logclass.DefaultUnitPassword);
                } else {
                    // The default was accepted. If the stored password differs, both the in-memory
                    // copy and the database record are updated so that later sessions use it.
                    if (Global.Unit.Password != BrinoFen.logclass.DefaultUnitPassword) {
                        Global.Unit.Password = BrinoFen.logclass.DefaultUnitPassword;
                        SQLAccess.TALVONIAStudioDatabase.UpdatePassword(Global.Unit.SerialNo, BrinoFen.logclass.DefaultUnitPassword);
                    }
                }
            } else {
                // Main password mode has a single attempt with the stored password. A failure
                // reports either the active callback or a wrong password.
                TxBuffer = System.Convert.ToChar(0x01).ToString() + "LON" + Global.Unit.Password + System.Convert.ToChar(0x0D).ToString();
                if (!SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4)) {
                    if (RxBuffer.Contains("ACTIVE_CALLBACK")) {
                        StatusMessage = "Target Unit is performing a Callback";
                    } else {
                        StatusMessage = "Logon failure, Incorrect Password";
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns both arguments into full paths, so ".." parts are resolved, then checks the prefix
        /// without regard to letter case. A separator is added to the root so that a sibling folder
        /// is not treated as inside: with root "C:\lib\", the path "C:\library\a" is outside and
        /// "C:\lib\..\x" becomes "C:\x", also outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path) {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Passes the file straight to tca and returns its length in seconds.
        /// </summary>
        private double GetAudioSeconds(string filename) {
            double sec = tca.AudioSeconds(filename);
            return sec;
        }

        /// <summary>
        /// The SoundCardOffset registry value is read before each play. A missing or empty value
        /// gives an offset of 0, and a value that is not a number throws, is logged and also gives
        /// 0. The audio then plays on the unit's COM port.
        /// </summary>
        private void PlayModemAudio(string filename, int mode, bool modemTone) {

            try {
                Key = new BrinoFen.TALVONIAStudioRegistry().Key;
                string result = Convert.ToString(Key.GetValue("SoundCardOffset"));
                if (result == null || result == "") {
                    tca.cardoffset = 0;
                } else {
                    tca.cardoffset = Convert.ToInt32(result);
                }

            } catch (Exception MyException) {
                SQLAccess.TALVONIAStudioDatabase.InsertLog("gen", MyException.ToString());
                Console.WriteLine(MyException.Message);
                tca.cardoffset = 0;
            }
            tca.PlayAudio(Global.Unit.COMport, filename, mode, modemTone);
        }
        /// <summary>
        /// The flag is set first, so it already reads true while tca stops the audio with the given
        /// code.
        /// </summary>
        private void StopModemAudio(int code) {
            modem_stopped = true;
            tca.StopAudio(code);
        }
    }
}
