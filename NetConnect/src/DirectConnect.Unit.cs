using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BrinoFen;

namespace NetConnect
{
    /// <summary>The unit commands the forms call (iLink over TCP; the same framing over the modem line).</summary>
    public partial class DirectConnect
    {
        // A read command: the reply's payload, or null (StatusMessage set) when it failed.
        private string Ask(string Command, string Name)
        {
            UpdateStatusLabel("Reading - " + Name + "...");
            TxBuffer = SOH + Command + CR;
            // Reads always wait with a time-out of 5.
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-" + Command;
                return null;
            }
            // The payload drops the first four characters and the last one; a reply shorter than
            // five characters throws.
            return RxBuffer.Substring(4, RxBuffer.Length - 5);
        }

        private bool Tell(string Command, string Name, int TimeOut)
        {
            UpdateStatusLabel("Writing - " + Name + "...");
            TxBuffer = SOH + Command + CR;
            if (SendCommand(true, true, 0, TimeOut, 5, TxBuffer, 0, 4) == false)
            {
                // Only the three-letter code is reported, since written commands carry values
                // (e.g. "WMB050" is reported as "WMB"); Command needs at least three characters.
                StatusMessage = "Communication error-" + Command.Substring(0, 3);
                return false;
            }
            return true;
        }

        private bool Below7()
        {
            // Parsed with the invariant culture so "7.23" reads the same on any locale; Firmware
            // must already be read, and a non-numeric value throws.
            return Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7;
        }

        public bool ReadTheSerialNo(bool Store)
        {
            string v = Ask("RSN", "Serial Number");
            if (v == null) return false;
            if (Store) Global.Unit.SerialNo = v;
            return true;
        }

        public bool ReadFirmware()
        {
            string v = Ask("RFW", "Firmware");
            if (v == null) return false;
            Global.Unit.Firmware = v;
            return true;
        }

        /// <summary>Extended version (dash-separated, e.g. A-V7-36-R6): iLink units from firmware 7.23 only.</summary>
        public bool ReadExtendedFirmware()
        {
            // Returns true for non-iLink units and older firmware, leaving FirmwareEX untouched;
            // this is a skip, not a failure.
            if (!logclass.IsUnitiLink(Global.Unit.SerialNo) || Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7.23m) return true;
            string v = Ask("RFX", "Extended Firmware");
            if (v == null) return false;
            Global.Unit.FirmwareEX = v;
            return true;
        }

        public bool ReadMACAddress()
        {
            string v = Ask("RMA", "MAC Address");
            if (v == null) return false;
            Global.Unit.MACAddress = v;
            mac = v;
            return true;
        }

        public bool ReadChannelAAudioVolume()
        {
            // Greeter units are not asked; they report success.
            if (logclass.IsUnitGreeter(Global.Unit.SerialNo) == true) return true;
            string v = Ask("RML", "Channel A Audio Volume");
            if (v == null) return false;
            int Value = Convert.ToInt32(v);
            // Analog units count down from 15 (3 becomes 12). Firmware below 7 uses 0..64, which
            // is turned into a percentage: 32 becomes 50, and the result is capped at 100. A value
            // outside 0..255 makes ToByte throw.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) == true) Value = 15 - Value;
            else if (Below7()) Value = Math.Min(100, Value * 100 / 64);
            Global.Unit.ChannelAAudioVolume = Convert.ToByte(Value);
            return true;
        }

        public bool ReadChannelBAudioVolume()
        {
            string v = Ask("RMB", "Channel B Audio Volume");
            if (v == null) return false;
            int Value = Convert.ToInt32(v);
            if (Below7()) Value = Math.Min(100, Value * 100 / 64);
            Global.Unit.ChannelBAudioVolume = Convert.ToByte(Value);
            return true;
        }

        public bool ReadChannelBBGMVolume()
        {
            string v = Ask("RBB", "Channel B BGM Volume");
            if (v == null) return false;
            // Keeps the low seven bits only, e.g. 200 becomes 72.
            int Value = Convert.ToInt32(v) & 0x7F;
            if (Below7()) Value = Math.Min(100, Value * 100 / 64);
            Global.Unit.ChannelBBGMVolume = Convert.ToByte(Value);
            return true;
        }

        public bool WriteChannelBAudioVolume()
        {
            int Value = Global.Unit.ChannelBAudioVolume;
            // This is the inverse of the read scaling, and integer division loses steps: 33 is
            // sent as 21 and reads back as 32.
            if (Below7()) Value = Math.Min(64, Value * 64 / 100);
            // Sent as three zero-padded digits, e.g. 5 gives "WMB005".
            return Tell("WMB" + string.Format("{0:000}", Value), "Channel B Audio Volume", 120);
        }

        public bool WriteChannelBBGMVolume()
        {
            int Value = Global.Unit.ChannelBBGMVolume;
            if (Below7()) Value = Math.Min(64, Value * 64 / 100);
            return Tell("WBB" + string.Format("{0:000}", Value), "Channel B BGM Volume", 120);
        }

        public bool ReadChannelBStatus()
        {
            string v = Ask("RBS", "Channel B Status");
            if (v == null) return false;
            // Only "1" counts as on.
            Global.Unit.ChannelBStatus = v == "1";
            return true;
        }

        public bool WriteChannelBStatus()
        {
            return Tell("WBS" + (Global.Unit.ChannelBStatus ? "1" : "0"), "Channel B Status", 5);
        }

        public bool ReadChannelBSelection()
        {
            string v = Ask("RBC", "Channel B Selection");
            if (v == null) return false;
            Global.Unit.ChannelBSelection = Convert.ToInt16(v);
            return true;
        }

        public bool WriteChannelBSelection()
        {
            return Tell("WBC" + Global.Unit.ChannelBSelection, "Channel B Selection", 5);
        }

        public bool ReadConnectBackIPAddress1()
        {
            string v = Ask("RC1", "ConnectBack IP Address 1");
            if (v == null) return false;
            Global.Unit.ConnectBackIPAddress1 = v;
            return true;
        }

        public bool ReadConnectBackIPAddress2()
        {
            string v = Ask("RC2", "ConnectBack IP Address 2");
            if (v == null) return false;
            Global.Unit.ConnectBackIPAddress2 = v;
            return true;
        }

        public bool ReadConnectBackPort()
        {
            string v = Ask("RCP", "ConnectBack Port");
            if (v == null) return false;
            Global.Unit.ConnectBackPort = Convert.ToUInt16(v);
            return true;
        }

        public bool WriteConnectBackPort()
        {
            return Tell("WCP" + Global.Unit.ConnectBackPort, "ConnectBack Port", 5);
        }

        public bool ReadLocalVolumeControl()
        {
            string v = Ask("RLV", "Local Volume Control");
            if (v == null) return false;
            Global.Unit.LocalVolumeEnabled = v == "1";
            return true;
        }

        public bool WriteLocalVolumeControl()
        {
            return Tell("WLV" + (Global.Unit.LocalVolumeEnabled ? "1" : "0"), "Local Volume Control", 5);
        }

        public bool isPlayLogEnabled()
        {
            // A failed read counts as disabled, and StatusMessage is set.
            return Ask("RPL", "Play Log State") == "1";
        }

        public void ControlPlayLog()
        {
            // The result is not checked.
            Tell("SPL" + (Global.Unit.PlayLogEnabled ? "1" : "0"), "Play Log State", 5);
        }

        /// <summary>
        /// Fetches the unit's play log (one line per play: slot,fileid,channel,type,time,file) and
        /// stores it in the PlayLog table.
        /// </summary>
        public void GetPlayLogs()
        {
            // Uses the locally held flag, not the unit's answer.
            if (!Global.Unit.PlayLogEnabled) return;
            UpdateStatusLabel("Reading - Play Logs...");
            byte[] log = GetBlock("GPL", 30);
            if (log == null || log.Length == 0) return;
            // Latin-1 maps each byte to one character; empty lines are dropped.
            string[] lines = Latin1.GetString(log).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            PlayLogViewer.DatabaseMethods.WriteLinesToPlayLog(lines, Global.Unit.SerialNo);
        }

        /// <summary>Clock: yyMMdd, day of week, HHmmss, time-zone code + 33, 'Y' when DST (analog: raw code).</summary>
        public bool WriteClock()
        {
            if (logclass.IsUnitGreeter(Global.Unit.SerialNo) == true) return true;
            DateTime now = DateTime.Now;
            // Non-analog units take the code plus 33, sent as one character (zone 5 gives code 38,
            // '&'). A negative result makes ToChar throw.
            int zone = logclass.IsUnitAnalog(Global.Unit.SerialNo) ? Global.Unit.TimeZone : Global.Unit.TimeZone + 33;
            // Uses local time; Sunday is 0. The field lengths are 6 + 1 + 6 + 1 + 1.
            return Tell("WCK" + now.ToString("yyMMdd") + (int)now.DayOfWeek + now.ToString("HHmmss") + Convert.ToChar(zone) +
                        (Global.Unit.DaylightSavingTime ? "Y" : "N"), "Clock", 5);
        }

        public bool WritePassword()
        {
            return Tell("PWD" + Global.Unit.Password, "Password", 5);
        }

        public void WritePassword(string Password)
        {
            Global.Unit.Password = Password;
            WritePassword();
        }

        /// <summary>Factory: gives the unit a new serial number and reads it back.</summary>
        public void WriteSerialNo(string SerialNo)
        {
            // UnitType is refreshed only when both the write and the read-back succeed, and from
            // the unit's answer rather than the argument.
            if (Tell("WSN" + SerialNo, "Serial Number", 5) && ReadTheSerialNo(true))
            {
                Global.Unit.UnitType = logclass.TypeString(Global.Unit.SerialNo, Global.Unit.NightAnswerEnabled);
            }
        }

        /// <summary>Factory: sends a raw command and returns the whole reply ("" when none came).</summary>
        public string FactoryChat(string Command)
        {
            TxBuffer = SOH + Command + CR;
            // The send result is not checked; RxBuffer is returned as it stands.
            SendCommand(true, true, 0, 5, 1, TxBuffer, 0, 4);
            return RxBuffer;
        }

        public bool FactoryReset()
        {
            return Tell("FRS", "Factory Reset", 120);
        }

        public bool RebootUnit()
        {
            if (!Tell("RBT", "Reboot", 5)) return false;
            // The unit drops the link when it reboots, so the client is closed once the command is
            // acknowledged.
            ClientClose();
            return true;
        }

        public bool StartNormalPlay()
        {
            return Tell("SNP", "Start Normal Play", 5);
        }

        public bool LoadConfigFile()
        {
            return Tell("LCF", "Load Configuration", 120);
        }

        public bool PreserveStream(int Stream)
        {
            return Tell("PSM" + Stream, "Stream Playback", 5);
        }

        public bool WriteStreamSettings()
        {
            return Tell("SSS" + channela_stream + ":" + channelb_stream, "Stream Settings", 5);
        }

        /// <summary>Sends a firmware image (.tar/.bin); the unit answers with its new version and reboots.</summary>
        public bool UpdateFirmware(string FileName)
        {
            UpdateStatusLabel("Writing - Firmware Update...");
            // The whole image is held in memory; its byte length goes in the command.
            byte[] image = File.ReadAllBytes(FileName);
            if (!PutBlock("FUP" + Path.GetFileName(FileName) + ":" + image.Length, image, 120))
            {
                StatusMessage = "Firmware update failed - " + StatusMessage;
                return false;
            }
            // The reply payload is the new version, which Below7 reads from then on.
            Global.Unit.Firmware = RxBuffer.Substring(4, RxBuffer.Length - 5);
            return true;
        }

        /// <summary>Streams: one line per stream, number|name|address.</summary>
        public bool ReadStreams(bool LogOnly, bool Store)
        {
            UpdateStatusLabel("Reading - Streams...");
            byte[] data = GetBlock("RST", 5);
            if (data == null)
            {
                StatusMessage = "Communication error-RST";
                return false;
            }
            string[] lines = Latin1.GetString(data).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // LogOnly leaves Values untouched.
            if (LogOnly)
            {
                foreach (string line in lines) logclass.FLELOG(Global.Unit.SerialNo, "STREAM=<" + line + ">");
                return true;
            }
            if (Store)
            {
                // All 20 slots are cleared first, so streams missing from the reply end up empty.
                for (int i = 1; i <= 20; i++)
                {
                    Global.Unit.Values["StreamName" + i].Value = "";
                    Global.Unit.Values["StreamIp" + i].Value = "";
                }
                foreach (string line in lines)
                {
                    string[] f = line.Split('|');
                    // f[0] must name one of the 20 slots; a line with fewer than three fields
                    // throws.
                    Global.Unit.Values["StreamName" + f[0]].Value = f[1];
                    Global.Unit.Values["StreamIp" + f[0]].Value = f[2];
                }
            }
            return true;
        }

        public bool WriteStreams()
        {
            UpdateStatusLabel("Writing - Streams...");
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= 20; i++)
            {
                string name = Convert.ToString(Global.Unit.Values["StreamName" + i].Value);
                // Only named streams are sent, each under its own number, so gaps are kept.
                if (name != "") sb.Append(i + "|" + name + "|" + Convert.ToString(Global.Unit.Values["StreamIp" + i].Value) + "\n");
            }
            byte[] data = Latin1.GetBytes(sb.ToString());
            // Latin-1 gives one byte per character, so the length is the byte count.
            if (!PutBlock("WST" + data.Length, data, 30))
            {
                StatusMessage = "Communication error-WST";
                return false;
            }
            return true;
        }

        // The unit's library: slot -> fileid|size|genre|name
        private Dictionary<int, string[]> ReadUnitLibrary()
        {
            byte[] data = GetBlock("RLB", 30);
            if (data == null)
            {
                StatusMessage = "Communication error-RLB";
                return null;
            }
            Dictionary<int, string[]> files = new Dictionary<int, string[]>();
            foreach (string line in Latin1.GetString(data).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits into at most five parts, so a '|' inside the name stays in the name. If a
                // slot repeats, the later line wins; fewer than five fields throws.
                string[] f = line.Split(new[] { '|' }, 5);
                files[Convert.ToInt32(f[0])] = new[] { f[1], f[2], f[3], f[4] };
            }
            return files;
        }

        /// <summary>
        /// Reads the unit's library into Global.Library (slot n = entry n-1; empty slots "----").
        /// An entry that names the same file keeps its local FilePath. LibraryMismatch tells
        /// whether the unit held something other than Global.Library.
        /// </summary>
        public bool ReadLibrary(bool Telink)
        {
            UpdateStatusLabel("Reading - Library...");
            Dictionary<int, string[]> files = ReadUnitLibrary();
            if (files == null) return false;
            // Reset here and set to 1 on the first difference.
            LibraryMismatch = 0;
            for (int i = 0; i < Global.Library.Length; i++)
            {
                string[] f;
                // The edited entry is stored back after the branch.
                TALVONIAStudioGlobal.TALVONIAStudioLibrary entry = Global.Library[i];
                entry.FileNumber = Convert.ToInt16(i + 1);
                if (files.TryGetValue(i + 1, out f))
                {
                    // Matching ID and name keep the local FilePath even when only the size
                    // differs.
                    bool same = entry.FileID == f[0] && entry.FileName == f[3];
                    if (!same || entry.FileSize != Convert.ToInt64(f[1])) LibraryMismatch = 1;
                    // With no local path known, the unit's file name stands in as the path.
                    if (!same) entry.FilePath = f[3];
                    entry.FileID = f[0];
                    entry.FileSize = Convert.ToInt64(f[1]);
                    entry.Genre = f[2];
                    entry.FileName = f[3];
                }
                else
                {
                    // Null, "" and "----" all count as empty here.
                    if (entry.FileID != null && entry.FileID != "" && entry.FileID != "----") LibraryMismatch = 1;
                    entry.FileID = "----";
                    entry.FileName = "----";
                    entry.FilePath = "----";
                    entry.FileSize = 0;
                }
                Global.Library[i] = entry;
            }
            return true;
        }

        /// <summary>
        /// Brings the unit's library in line with Global.Library: uploads each file the unit does
        /// not hold as listed (or marked ForceReload) from its FilePath and removes the slots
        /// that are empty here. A file missing on disk is counted in file_not_found_count.
        /// </summary>
        public bool WriteLibrary()
        {
            UpdateStatusLabel("Writing - Library...");
            Dictionary<int, string[]> files = ReadUnitLibrary();
            if (files == null) return false;
            UpdatedAudio = 0;
            for (int i = 0; i < Global.Library.Length; i++)
            {
                TALVONIAStudioGlobal.TALVONIAStudioLibrary entry = Global.Library[i];
                string[] f;
                bool held = files.TryGetValue(i + 1, out f);
                // A slot that is empty here is removed from the unit; a failed removal stops the
                // whole write.
                if (entry.FileID == null || entry.FileID == "" || entry.FileID == "----")
                {
                    if (held && !Tell("DLF" + (i + 1), "Removing Library File " + (i + 1), 5)) return false;
                    continue;
                }
                string genre = entry.Genre ?? "";
                // Size is compared as text, so "01024" counts as different from 1024 and is
                // uploaded again.
                if (held && !entry.ForceReload && f[0] == entry.FileID && f[1] == Convert.ToString(entry.FileSize) && f[3] == entry.FileName) continue;
                byte[] data;
                try
                {
                    // A "----" path fails with an IOException and is counted; other exceptions
                    // propagate.
                    data = File.ReadAllBytes(entry.FilePath);
                }
                catch (IOException)
                {
                    // This count is not reset here, so it adds up across calls.
                    file_not_found_count++;
                    continue;
                }
                UpdateStatusLabel("Writing - Library File " + (i + 1) + " " + entry.FileName + "...");
                // The file name goes last in the header, after slot, ID, byte length and genre.
                if (!PutBlock("WLF" + (i + 1) + ":" + entry.FileID + ":" + data.Length + ":" + genre + ":" + entry.FileName, data, 120))
                {
                    // Full or not, the write stops at this file, and later slots are not sent.
                    if (RxBuffer.Contains("FULL"))
                    {
                        MemoryFull = 1;
                        FullMsg = "Unit memory is full: " + entry.FileName + " was not loaded";
                    }
                    StatusMessage = "Communication error-WLF";
                    return false;
                }
                // ForceReload is cleared only after a successful upload, and the size is set to
                // the bytes actually sent.
                Global.Library[i].ForceReload = false;
                Global.Library[i].FileSize = data.Length;
                UpdatedAudio++;
            }
            return true;
        }

        public bool GetConfigFile(int Channel, string FileName)
        {
            byte[] data = GetBlock("RCF" + Channel, 30);
            if (data == null) return false;
            // Overwrites any file of that name.
            File.WriteAllBytes(logclass.AppDIR + "\\" + FileName, data);
            return true;
        }

        /// <summary>
        /// Builds the channel's config file in the layout ParseConfigFile reads (channel A: time-out,
        /// connect-back addresses, fades, volumes; channel B: its volumes; then the schedules, the
        /// play lists and the end record) and sends it. Channel A's schedule 0 is the connect-back
        /// window (type 1), built from the unit's connect-back settings as the save builds it, with
        /// its interval in seconds.
        /// </summary>
        public bool WriteConfigFile(int Channel)
        {
            // Only 2 means channel B; any other value builds channel A.
            bool b = Channel == 2;
            UpdateStatusLabel("Writing - Channel " + (b ? "B" : "A") + " Configuration File...");
            string path = logclass.AppDIR + "\\" + (b ? "ChannelBTxConfig-" : "ChannelATxConfig-") + Global.Unit.SerialNo + ".cfg";
            TALVONIAStudioGlobal cfg = new TALVONIAStudioGlobal();
            cfg.ChannelAPlaySchedule = (TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[])(b ? Global.ChannelBPlaySchedule : Global.ChannelAPlaySchedule).Clone();
            // Both fields point at this channel's schedules, so WriteScheduleEntry finds them
            // whichever field it reads for Channel.
            cfg.ChannelBPlaySchedule = cfg.ChannelAPlaySchedule;
            TALVONIAStudioGlobal.TALVONIAStudioPlayList[] lists = b ? Global.ChannelBPlayList : Global.ChannelAPlayList;
            int schedules = b ? Global.Unit.NumberChannelBPlaySchedules : Global.Unit.NumberChannelAPlaySchedules;
            if (!b)
            {
                // ref, so the edits land in the array element, not a copy.
                ref TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule w = ref cfg.ChannelAPlaySchedule[0];
                w.Type = 1;
                w.DayOfWeek = Convert.ToByte(Global.Unit.ConnectBackDay);
                w.StartHours = Convert.ToSByte(Global.Unit.ConnectBackStartTime.Hour);
                w.StartMinutes = Convert.ToSByte(Global.Unit.ConnectBackStartTime.Minute);
                w.StopHours = Convert.ToSByte(Global.Unit.ConnectBackStopTime.Hour);
                w.StopMinutes = Convert.ToSByte(Global.Unit.ConnectBackStopTime.Minute);
                w.StartSeconds = w.StopSeconds = 0;
                w.StartMonth = w.StopMonth = -1;
                w.StartYear = w.StopYear = -1;
                w.RepeatCount = Convert.ToUInt16(Global.Unit.ConnectBackRetries);
                // Minutes become seconds (15 gives 900); more than 1092 minutes exceeds a UInt16
                // and throws.
                w.Interval = Convert.ToUInt16(Global.Unit.ConnectBackMins * 60);
                // Channel A always carries the connect-back window, even with no schedules of its
                // own.
                schedules = Math.Max(schedules, 1);
            }
            int nlists = b ? Global.Unit.NumberChannelBPlayLists : Global.Unit.NumberChannelAPlayLists;

            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                // Only the first two fields are set; the rest of the 38 bytes stay zero.
                byte[] head = new byte[38];
                BitConverter.GetBytes((ushort)0x221B).CopyTo(head, 0);
                BitConverter.GetBytes((short)1).CopyTo(head, 2);
                fs.Write(head, 0, head.Length);
                if (!b)
                {
                    Record(fs, 1, new[] { Convert.ToByte(Global.Unit.AudioTimeOut) });
                    Record(fs, 2, Latin1.GetBytes(Global.Unit.ConnectBackIPAddress1 ?? ""));
                    Record(fs, 3, Latin1.GetBytes(Global.Unit.ConnectBackIPAddress2 ?? ""));
                    // Fade out goes in the low nibble and fade in in the high one: in 3, out 5
                    // gives 0x35. Each must be 0..15 to survive the packing.
                    Record(fs, 6, new[] { (byte)((Global.Unit.FadeTimeOUT & 0x0F) | (Global.Unit.FadeTimeIN << 4)) });
                    Record(fs, 8, new[] { Global.Unit.ChannelAAudioVolume });
                    Record(fs, 9, new[] { (byte)(Global.Unit.LocalVolumeEnabled ? 1 : 0) });
                    Record(fs, 10, new[] { Global.Unit.ChannelABGMVolume });
                }
                else
                {
                    Record(fs, 8, new[] { Global.Unit.ChannelBAudioVolume });
                    Record(fs, 10, new[] { Global.Unit.ChannelBBGMVolume });
                }
                if (schedules > 0)
                {
                    // Each entry is a 5-byte record header plus 0x45 (69) bytes, e.g. 3 schedules
                    // give 222. This must match what WriteScheduleEntry writes.
                    RecordHeader(fs, 1000, 8, schedules * (5 + 0x45));
                    for (int i = 0; i < schedules; i++) WriteScheduleEntry(fs, cfg, Channel, i);
                }
                if (nlists > 0)
                {
                    int size = 0;
                    // Three records per list, each with a 5-byte header: 1 + 1 + 2 × Entries bytes
                    // of payload. Ten entries give 37.
                    for (int i = 0; i < nlists; i++) size += 5 + 1 + 5 + 1 + 5 + 2 * lists[i].Entries;
                    RecordHeader(fs, 2000, 8, size);
                    for (int i = 0; i < nlists; i++)
                    {
                        Record(fs, 2001, new[] { Convert.ToByte(i + 1) });
                        Record(fs, 2002, new[] { lists[i].Type });
                        byte[] slots = new byte[2 * lists[i].Entries];
                        // Each slot is two bytes in the machine's byte order.
                        for (int e = 0; e < lists[i].Entries; e++) BitConverter.GetBytes(lists[i].PlaySlot[e]).CopyTo(slots, 2 * e);
                        Record(fs, 2003, slots);
                    }
                }
                // An all-zero header ends the file.
                RecordHeader(fs, 0, 0, 0);
            }
            // The using block has closed the file, so the length and bytes read here are complete.
            if (!PutBlock("WCF" + Channel + ":" + new FileInfo(path).Length, File.ReadAllBytes(path), 120))
            {
                StatusMessage = "Communication error-WCF";
                return false;
            }
            return true;
        }

        private static void RecordHeader(FileStream fs, int Id, byte Type, int Size)
        {
            // Id and Size are written as 16 bits each, with the type byte between them: a 5-byte
            // header. Sizes must fit 16 bits.
            fs.Write(BitConverter.GetBytes((short)Id), 0, 2);
            fs.WriteByte(Type);
            fs.Write(BitConverter.GetBytes((short)Size), 0, 2);
        }

        private static void Record(FileStream fs, int Id, byte[] Payload)
        {
            RecordHeader(fs, Id, 0, Payload.Length);
            fs.Write(Payload, 0, Payload.Length);
        }
    }
}
