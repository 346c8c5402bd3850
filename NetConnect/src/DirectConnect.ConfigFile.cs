/*
 * Reads a binary configuration file into the shared global settings for one audio channel, and
 * writes a single play-schedule entry in the same record layout. The file is a 38-byte header
 * followed by records. Each record is a 5-byte header (2-byte id, 1-byte type, 2-byte payload
 * size) followed by its payload. Ids 1000 and 2000 are containers whose size covers nested records
 * of the same shape. ParseConfigFile keeps its cursor and per-record values in class fields such
 * as FileS, RxByteBuffer, DataId, DataSize and Index, and handles every failure the same way: it
 * closes the file, sets StatusMessage and returns false. Channel 0 or 1 selects the A arrays and
 * counters, and 2 selects the B ones.
 */
using System;
using System.Text;
using System.IO;

using BrinoFen;
using SQLAccess;
using ModemConnect;

namespace NetConnect
{
    public partial class DirectConnect
    {
        /// <summary>
        /// Returns true only after it reaches a record with id 0; every short read, bad header, or
        /// out-of-range size or index returns false instead. A Channel other than 0, 1 or 2 still
        /// walks the whole file, but stores only the fields that ignore the channel: fade times,
        /// the local volume flag, the audio timeout and the two connect-back addresses. tGlobal is
        /// passed by ref and its arrays are filled in place, so values set before a failure stay
        /// set.
        /// </summary>
        public bool ParseConfigFile(ref TALVONIAStudioGlobal tGlobal, int Channel, String CfgFile)
        {
            // The path joins the folder in logclass.AppDIR and CfgFile with a backslash, so
            // CfgFile is a name relative to that folder.
            FileI = new FileInfo(logclass.AppDIR+"\\" + CfgFile);
            FileS = FileI.OpenRead();
            // FileStream.Read may return fewer bytes than asked for; here and everywhere below, a
            // short read counts as a malformed file. Only the first four header bytes are checked,
            // and the rest are consumed so that the first record starts at offset 38.
            if (FileS.Read(RxByteBuffer, 0, 38) != 38)
            {
                FileS.Close();
                StatusMessage = "Connection failure";
                return false;
            }
            // Bytes 0–1, read as a char in machine byte order, must equal the fixed value 0x221B.
            if (BitConverter.ToChar(RxByteBuffer, 0) != 0x221B)
            {
                FileS.Close();
                StatusMessage = "Connection failure";
                return false;
            }
            // Bytes 2–3 must read as the 16-bit value 1; any other value rejects the file before
            // the globals are touched.
            if (BitConverter.ToInt16(RxByteBuffer, 2) != 1)
            {
                FileS.Close();
                StatusMessage = "Connection failure";
                return false;
            }
            // The chosen channel's playlists are reset before any record is read: type 0, an empty
            // PlaySlot array of MAX_SLOTS, and numbers 1, 2, 3… by position. A list the file never
            // mentions keeps these defaults; for example, index 0 keeps number 1.
            if ((Channel == 0) || (Channel == 1))
            {
                for (int ListIndex = 0; ListIndex < tGlobal.ChannelAPlayList.Length; ListIndex++)
                {
                    tGlobal.ChannelAPlayList[ListIndex].Type = 0;
                    tGlobal.ChannelAPlayList[ListIndex].PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_SLOTS];
                    tGlobal.ChannelAPlayList[ListIndex].PlayListNumber = Convert.ToByte(ListIndex + 1);
                }
            }
            // Channel 2 resets the B playlists the same way. Schedules of either channel are not
            // reset here, so slots the file does not fill keep their earlier values.
            if (Channel == 2)
            {
                for (int ListIndex = 0; ListIndex < tGlobal.ChannelBPlayList.Length; ListIndex++)
                {
                    tGlobal.ChannelBPlayList[ListIndex].Type = 0;
                    tGlobal.ChannelBPlayList[ListIndex].PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_SLOTS];
                    tGlobal.ChannelBPlayList[ListIndex].PlayListNumber = Convert.ToByte(ListIndex + 1);
                }
            }
            // Each pass reads one top-level record header. The loop exits only through a return,
            // at the id-0 record or on a failure, so a file without an id-0 record runs into end
            // of file, makes a short read and returns false.
            while (true)
            {
                if (FileS.Read(RxByteBuffer, 0, 5) != 5)
                {
                    FileS.Close();
                    StatusMessage = "Connection failure";
                    return false;
                }
                // Header bytes 0–1 hold the id, byte 2 the type and bytes 3–4 the payload size as
                // a signed 16-bit value; this method never tests the top-level type byte.
                DataId = BitConverter.ToInt16(RxByteBuffer, 0);
                DataType = RxByteBuffer[2];
                DataSize = BitConverter.ToInt16(RxByteBuffer, 3);
                // Payloads are read whole into RxByteBuffer, so their size is bounded by its
                // length. Ids 1000 and 2000 are exempt because their size spans nested records
                // read one by one. A negative size, such as a size field with its top bit set, is
                // always rejected.
                if ((DataSize < 0) || ((DataId != 1000) && (DataId != 2000) && (DataSize > RxByteBuffer.Length)))
                {
                    FileS.Close();
                    StatusMessage = "Connection failure";
                    return false;
                }
                // Leaf cases read the whole declared payload but use only its first bytes. Extra
                // bytes are consumed and ignored, which keeps the stream aligned on the next
                // header whatever size a record declares.
                switch (DataId)
                {
                    case 8:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // Channels 0 and 1 both store into the A volume; any other channel value
                        // stores nothing but has still consumed the payload.
                        if ((Channel == 0) || (Channel == 1))
                        {
                            tGlobal.Unit.ChannelAAudioVolume = RxByteBuffer[0];
                        }
                        else if (Channel == 2)
                        {
                            tGlobal.Unit.ChannelBAudioVolume = RxByteBuffer[0];
                        }
                        break;
                    case 10:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // The background volume follows the same channel mapping as the audio
                        // volume above, using payload byte 0 only.
                        if ((Channel == 0) || (Channel == 1))
                        {
                            tGlobal.Unit.ChannelABGMVolume = RxByteBuffer[0];
                        }
                        else if (Channel == 2)
                        {
                            tGlobal.Unit.ChannelBBGMVolume = RxByteBuffer[0];
                        }
                        break;
                    case 6:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // Byte 0 packs two 4-bit values: the low nibble is fade-out and the high
                        // nibble is fade-in. For example, 0x53 gives FadeTimeOUT 3 and FadeTimeIN
                        // 5, so each value ranges 0–15.
                        tGlobal.Unit.FadeTimeOUT = Convert.ToByte(RxByteBuffer[0] & 0x0F);
                        tGlobal.Unit.FadeTimeIN = Convert.ToByte((RxByteBuffer[0] & 0xF0) >> 4);
                        break;
                    case 9:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // Any non-zero byte sets the flag, and 0 clears it.
                        tGlobal.Unit.LocalVolumeEnabled = Convert.ToBoolean(RxByteBuffer[0]);
                        break;
                    case 1:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // Only the first payload byte is used, so the timeout ranges 0–255
                        // whatever size the record declares.
                        tGlobal.Unit.AudioTimeOut = Convert.ToInt16(RxByteBuffer[0]);
                        break;
                    case 2:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        // The whole payload is decoded as ASCII text of DataSize characters, and
                        // any zero bytes in it stay in the string; a zero-size record stores an
                        // empty string.
                        tGlobal.Unit.ConnectBackIPAddress1 = Encoding.ASCII.GetString(RxByteBuffer, 0, DataSize);
                        break;
                    case 3:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        tGlobal.Unit.ConnectBackIPAddress2 = Encoding.ASCII.GetString(RxByteBuffer, 0, DataSize);
                        break;
                    // Ids 4 and 5 are read in full and discarded, like the default case, so they
                    // only advance the stream.
                    case 4:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        break;
                    case 5:
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        break;
                    // In the schedule block, DataSize is the byte total of all entries, each a
                    // 5-byte 1001 header plus its nested records. PlayScheduleSize counts down as
                    // bytes are read, and the block ends only when it reaches exactly zero. Index
                    // counts entries from 0 and selects the schedule slot that the nested records
                    // fill.
                    case 1000:
                        PlayScheduleSize = DataSize;
                        Index = 0;
                        while (PlayScheduleSize != 0)
                        {
                            if (FileS.Read(RxByteBuffer, 0, 5) != 5)
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            // Each entry must start with id 1001 and type byte 8; anything else
                            // inside the block rejects the file.
                            if (BitConverter.ToInt16(RxByteBuffer, 0) != 1001)
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            if (Convert.ToInt16(RxByteBuffer[2]) != 8)
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            // EntrySize is the byte count of the nested records after this header.
                            // It may not exceed what remains of the block, and Index must fit the
                            // chosen channel's schedule array before any field is written.
                            EntrySize = BitConverter.ToInt16(RxByteBuffer, 3);
                            if ((EntrySize > PlayScheduleSize) || (Index < 0) || (((Channel == 0) || (Channel == 1)) && (Index >= tGlobal.ChannelAPlaySchedule.Length)) || ((Channel == 2) && (Index >= tGlobal.ChannelBPlaySchedule.Length)))
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            // The entry header comes off the block count here, and each nested
                            // record later takes 5 plus its size from both counts. An entry
                            // written by WriteScheduleEntry has EntrySize 69, so the block count
                            // drops by 5 + 69 = 74.
                            PlayScheduleSize -= 5;
                            while (EntrySize != 0)
                            {
                                if (FileS.Read(RxByteBuffer, 0, 5) != 5)
                                {
                                    FileS.Close();
                                    StatusMessage = "Connection failure";
                                    return false;
                                }
                                DataId = BitConverter.ToInt16(RxByteBuffer, 0);
                                DataType = RxByteBuffer[2];
                                DataSize = BitConverter.ToInt16(RxByteBuffer, 3);
                                // Nested records are bounded by the buffer like top-level ones;
                                // their type byte is read but not checked.
                                if ((DataSize < 0) || (DataSize > RxByteBuffer.Length))
                                {
                                    FileS.Close();
                                    StatusMessage = "Connection failure";
                                    return false;
                                }
                                switch (DataId)
                                {
                                    case 1002:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // PlayScheduleNumber comes from the position (Index +
                                            // 1), not from the file; Type is byte 0 of the
                                            // payload.
                                            tGlobal.ChannelAPlaySchedule[Index].PlayScheduleNumber = Convert.ToByte(Index + 1);
                                            tGlobal.ChannelAPlaySchedule[Index].Type = RxByteBuffer[0];
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].PlayScheduleNumber = Convert.ToByte(Index + 1);
                                            tGlobal.ChannelBPlaySchedule[Index].Type = RxByteBuffer[0];
                                        }
                                        break;
                                    case 1006:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // Day of week and day of month are stored as raw
                                            // bytes, unchecked.
                                            tGlobal.ChannelAPlaySchedule[Index].DayOfWeek = RxByteBuffer[0];
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].DayOfWeek = RxByteBuffer[0];
                                        }
                                        break;
                                    case 1005:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            tGlobal.ChannelAPlaySchedule[Index].DayOfMonth = RxByteBuffer[0];
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].DayOfMonth = RxByteBuffer[0];
                                        }
                                        break;
                                    case 1003:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // The fields come from offsets 0–6 regardless of
                                            // DataSize: a 16-bit year, then month, day, hours,
                                            // minutes and seconds as one signed byte each. The
                                            // payload must be at least 7 bytes for all of them to
                                            // come from this record.
                                            tGlobal.ChannelAPlaySchedule[Index].StartYear = BitConverter.ToInt16(RxByteBuffer, 0);
                                            tGlobal.ChannelAPlaySchedule[Index].StartMonth = (sbyte)RxByteBuffer[2];
                                            tGlobal.ChannelAPlaySchedule[Index].StartDay = (sbyte)RxByteBuffer[3];
                                            tGlobal.ChannelAPlaySchedule[Index].StartHours = (sbyte)RxByteBuffer[4];
                                            tGlobal.ChannelAPlaySchedule[Index].StartMinutes = (sbyte)RxByteBuffer[5];
                                            tGlobal.ChannelAPlaySchedule[Index].StartSeconds = (sbyte)RxByteBuffer[6];
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].StartYear = BitConverter.ToInt16(RxByteBuffer, 0);
                                            tGlobal.ChannelBPlaySchedule[Index].StartMonth = (sbyte)RxByteBuffer[2];
                                            tGlobal.ChannelBPlaySchedule[Index].StartDay = (sbyte)RxByteBuffer[3];
                                            tGlobal.ChannelBPlaySchedule[Index].StartHours = (sbyte)RxByteBuffer[4];
                                            tGlobal.ChannelBPlaySchedule[Index].StartMinutes = (sbyte)RxByteBuffer[5];
                                            tGlobal.ChannelBPlaySchedule[Index].StartSeconds = (sbyte)RxByteBuffer[6];
                                        }
                                        break;
                                    case 1004:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // The stop time uses the same 7-byte layout as the
                                            // start time.
                                            tGlobal.ChannelAPlaySchedule[Index].StopYear = BitConverter.ToInt16(RxByteBuffer, 0);
                                            tGlobal.ChannelAPlaySchedule[Index].StopMonth = (sbyte)RxByteBuffer[2];
                                            tGlobal.ChannelAPlaySchedule[Index].StopDay = (sbyte)RxByteBuffer[3];
                                            tGlobal.ChannelAPlaySchedule[Index].StopHours = (sbyte)RxByteBuffer[4];
                                            tGlobal.ChannelAPlaySchedule[Index].StopMinutes = (sbyte)RxByteBuffer[5];
                                            tGlobal.ChannelAPlaySchedule[Index].StopSeconds = (sbyte)RxByteBuffer[6];
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].StopYear = BitConverter.ToInt16(RxByteBuffer, 0);
                                            tGlobal.ChannelBPlaySchedule[Index].StopMonth = (sbyte)RxByteBuffer[2];
                                            tGlobal.ChannelBPlaySchedule[Index].StopDay = (sbyte)RxByteBuffer[3];
                                            tGlobal.ChannelBPlaySchedule[Index].StopHours = (sbyte)RxByteBuffer[4];
                                            tGlobal.ChannelBPlaySchedule[Index].StopMinutes = (sbyte)RxByteBuffer[5];
                                            tGlobal.ChannelBPlaySchedule[Index].StopSeconds = (sbyte)RxByteBuffer[6];
                                        }
                                        break;
                                    case 1008:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // Any non-zero byte turns repeat on.
                                            tGlobal.ChannelAPlaySchedule[Index].Repeat = Convert.ToBoolean(RxByteBuffer[0]);
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].Repeat = Convert.ToBoolean(RxByteBuffer[0]);
                                        }
                                        break;
                                    case 1009:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            // RepeatCount, Interval and Action are unsigned 16-bit
                                            // values from payload bytes 0–1, in the machine byte
                                            // order BitConverter uses.
                                            tGlobal.ChannelAPlaySchedule[Index].RepeatCount = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].RepeatCount = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        break;
                                    case 1007:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            tGlobal.ChannelAPlaySchedule[Index].Interval = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].Interval = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        break;
                                    case 1010:
                                        // Record 1010 sets the schedule count to the current
                                        // Index, and the increment after the entry then makes it
                                        // Index + 1, the number of entries read so far. For
                                        // example, in the third entry Index is 2, so the count
                                        // becomes 2 here and 3 after the entry. Entries without a
                                        // 1010 record only increment whatever count was already
                                        // held.
                                        Console.WriteLine("Schedule Action Index=" + Convert.ToString(Index));
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            tGlobal.Unit.NumberChannelAPlaySchedules = Index;
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.Unit.NumberChannelBPlaySchedules = Index;
                                        }
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        if ((Channel == 0) || (Channel == 1))
                                        {
                                            tGlobal.ChannelAPlaySchedule[Index].Action = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        else if (Channel == 2)
                                        {
                                            tGlobal.ChannelBPlaySchedule[Index].Action = BitConverter.ToUInt16(RxByteBuffer, 0);
                                        }
                                        break;
                                    // Unknown nested ids are skipped by reading their payload.
                                    default:
                                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                        {
                                            FileS.Close();
                                            StatusMessage = "Connection failure";
                                            return false;
                                        }
                                        break;
                                }
                                // Both counts fall by the record's full length, header included,
                                // so the sizes in the file must add up exactly for both loops to
                                // end.
                                PlayScheduleSize -= Convert.ToInt16(5 + DataSize);
                                EntrySize -= Convert.ToInt16(5 + DataSize);
                            }
                            // After each entry, Index moves to the next slot and the channel's
                            // schedule count goes up. For a Channel outside 0–2 neither happens,
                            // so every entry of such a file is walked with Index 0.
                            if ((Channel == 0) || (Channel == 1))
                            {
                                Index++;
                                tGlobal.Unit.NumberChannelAPlaySchedules++;
                            }
                            else if (Channel == 2)
                            {
                                Index++;
                                tGlobal.Unit.NumberChannelBPlaySchedules++;
                            }
                        }
                        break;
                    case 2000:
                        // The playlist block's size also spans nested records, but these are flat:
                        // 2001 picks a list, 2002 sets its type and 2003 fills its slots. Index is
                        // not reset here, so 2002 and 2003 act on the list chosen by the latest
                        // 2001, or on the Index left by earlier records if no 2001 came first.
                        PlayListSize = DataSize;
                        while (PlayListSize != 0)
                        {
                            if (FileS.Read(RxByteBuffer, 0, 5) != 5)
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            DataId = BitConverter.ToInt16(RxByteBuffer, 0);
                            DataType = RxByteBuffer[2];
                            DataSize = BitConverter.ToInt16(RxByteBuffer, 3);
                            // Besides the buffer bound, a 2003 record may hold at most MAX_SLOTS
                            // 16-bit values, and 2002 or 2003 need Index inside the channel's
                            // playlist array. Both checks run before any payload is read.
                            if ((DataSize < 0) || (DataSize > RxByteBuffer.Length) ||
                                ((DataId == 2003) && (DataSize / 2 > TALVONIAStudioGlobal.MAX_SLOTS)) ||
                                (((DataId == 2002) || (DataId == 2003)) && ((Index < 0) || (((Channel == 0) || (Channel == 1)) && (Index >= tGlobal.ChannelAPlayList.Length)) || ((Channel == 2) && (Index >= tGlobal.ChannelBPlayList.Length)))))
                            {
                                FileS.Close();
                                StatusMessage = "Connection failure";
                                return false;
                            }
                            switch (DataId)
                            {
                                case 2001:
                                    if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                    {
                                        FileS.Close();
                                        StatusMessage = "Connection failure";
                                        return false;
                                    }
                                    // The list number in byte 0 is 1-based and must lie between 1
                                    // and the array length. For a Channel outside 0–2, only the
                                    // zero check applies.
                                    if ((RxByteBuffer[0] == 0) || (((Channel == 0) || (Channel == 1)) && (RxByteBuffer[0] > tGlobal.ChannelAPlayList.Length)) || ((Channel == 2) && (RxByteBuffer[0] > tGlobal.ChannelBPlayList.Length)))
                                    {
                                        FileS.Close();
                                        StatusMessage = "Connection failure";
                                        return false;
                                    }
                                    // Index becomes the number minus 1; for example, number 3
                                    // selects element 2.
                                    Index = Convert.ToByte(RxByteBuffer[0] - 1);
                                    if ((Channel == 0) || (Channel == 1))
                                    {
                                        tGlobal.ChannelAPlayList[Index].PlayListNumber = Convert.ToByte(RxByteBuffer[0]);
                                    }
                                    else if (Channel == 2)
                                    {
                                        tGlobal.ChannelBPlayList[Index].PlayListNumber = Convert.ToByte(RxByteBuffer[0]);
                                    }
                                    break;
                                case 2002:
                                    if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                    {
                                        FileS.Close();
                                        StatusMessage = "Connection failure";
                                        return false;
                                    }
                                    if ((Channel == 0) || (Channel == 1))
                                    {
                                        // The playlist type is payload byte 0, stored unchecked.
                                        tGlobal.ChannelAPlayList[Index].Type = RxByteBuffer[0];
                                    }
                                    else if (Channel == 2)
                                    {
                                        tGlobal.ChannelBPlayList[Index].Type = RxByteBuffer[0];
                                    }
                                    break;
                                case 2003:
                                    if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                    {
                                        FileS.Close();
                                        StatusMessage = "Connection failure";
                                        return false;
                                    }
                                    if ((Channel == 0) || (Channel == 1))
                                    {
                                        // Entries is the payload length in 16-bit slots, and
                                        // PlaySlot is replaced with a fresh MAX_SLOTS array so
                                        // slots past Entries are zero. For example, DataSize 6
                                        // gives 3 entries from bytes 0–1, 2–3 and 4–5. An odd
                                        // DataSize leaves its last byte unused.
                                        tGlobal.ChannelAPlayList[Index].Entries = Convert.ToUInt16(DataSize / 2);
                                        tGlobal.ChannelAPlayList[Index].PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_SLOTS];
                                        for (int Entry = 0; Entry < tGlobal.ChannelAPlayList[Index].Entries; Entry++)
                                        {
                                            tGlobal.ChannelAPlayList[Index].PlaySlot[Entry] = BitConverter.ToUInt16(RxByteBuffer, Entry * 2);
                                        }
                                    }
                                    else if (Channel == 2)
                                    {
                                        tGlobal.ChannelBPlayList[Index].Entries = Convert.ToUInt16(DataSize / 2);
                                        tGlobal.ChannelBPlayList[Index].PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_SLOTS];
                                        for (int Entry = 0; Entry < tGlobal.ChannelBPlayList[Index].Entries; Entry++)
                                        {
                                            tGlobal.ChannelBPlayList[Index].PlaySlot[Entry] = BitConverter.ToUInt16(RxByteBuffer, Entry * 2);
                                        }
                                    }
                                    break;
                                // Unknown ids inside the playlist block are read and ignored.
                                default:
                                    if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                                    {
                                        FileS.Close();
                                        StatusMessage = "Connection failure";
                                        return false;
                                    }
                                    break;
                            }
                            // Each nested playlist record takes its header plus payload from the
                            // block count, which must end at exactly zero.
                            PlayListSize -= Convert.ToInt16(5 + DataSize);
                        }
                        // The playlist count is taken from the last selected list as Index + 1,
                        // not from how many lists appeared. It equals the highest list number only
                        // when the last 2001 record carries it; for example, lists 1, 2, 3 in that
                        // order give 3.
                        if ((Channel == 0) || (Channel == 1))
                        {
                            tGlobal.Unit.NumberChannelAPlayLists = Convert.ToByte(Index + 1);
                        }
                        else if (Channel == 2)
                        {
                            tGlobal.Unit.NumberChannelBPlayLists = Convert.ToByte(Index + 1);
                        }
                        break;
                    // Id 0 ends the file, and its payload is never read. Only channel A derives
                    // connect-back settings, and only from schedule slot 0: a Type of 1 copies
                    // that slot's day, times, retries and interval, while any other type stores
                    // fixed defaults. Channel 2 returns true with the connect-back fields
                    // untouched.
                    case 0:
                        if ((Channel == 0) || (Channel == 1))
                        {
                            try
                            {
                                if (tGlobal.ChannelAPlaySchedule[0].Type == 1)
                                {
                                    Console.WriteLine("Found Callback!\r\n");
                                    tGlobal.Unit.ConnectBackDay = Convert.ToInt16(tGlobal.ChannelAPlaySchedule[0].DayOfWeek);
                                    // Only the slot's hours and minutes are kept, placed on a
                                    // fixed date, and seconds become 0. Hours above 23, minutes
                                    // above 59 or negative values make the DateTime constructor
                                    // throw, and the catch below absorbs it.
                                    DateTime dt = new DateTime(2010, 1, 1, Convert.ToInt32(tGlobal.ChannelAPlaySchedule[0].StartHours), Convert.ToInt32(tGlobal.ChannelAPlaySchedule[0].StartMinutes), 0);
                                    tGlobal.Unit.ConnectBackStartTime = dt;
                                    dt = new DateTime(2010, 1, 1, Convert.ToInt32(tGlobal.ChannelAPlaySchedule[0].StopHours), Convert.ToInt32(tGlobal.ChannelAPlaySchedule[0].StopMinutes), 0);
                                    tGlobal.Unit.ConnectBackStopTime = dt;
                                    // Convert.ToInt16 throws OverflowException for a RepeatCount
                                    // above 32767. As with bad times, the catch logs it and the
                                    // parse still returns true, with fields set before the throw
                                    // keeping their new values.
                                    tGlobal.Unit.ConnectBackRetries = Convert.ToInt16(tGlobal.ChannelAPlaySchedule[0].RepeatCount);
                                    // Interval is divided by 60 only for ConnectBackMins; the
                                    // shared schedule keeps its stored value. For example, 300
                                    // gives a ConnectBackMins of 5.
                                    tGlobal.Unit.ConnectBackMins = Convert.ToInt16(tGlobal.ChannelAPlaySchedule[0].Interval / 60);
                                    // The port is set to 3002 only in this branch; the default
                                    // branch leaves it as it was.
                                    tGlobal.Unit.ConnectBackPort = 3002;
                                }
                                else
                                {
                                    // Day 10 with zero retries and minutes is stored when slot 0
                                    // is not type 1. Convert.ToDateTime("00:00") yields midnight
                                    // of the current date.
                                    tGlobal.Unit.ConnectBackDay = 10;
                                    tGlobal.Unit.ConnectBackStartTime = Convert.ToDateTime("00:00");
                                    tGlobal.Unit.ConnectBackStopTime = Convert.ToDateTime("00:00");
                                    tGlobal.Unit.ConnectBackRetries = 0;
                                    tGlobal.Unit.ConnectBackMins = 0;
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failure while deriving connect-back values goes to the
                                // database log and the console but does not fail the parse.
                                TALVONIAStudioDatabase.InsertLog("gen", ex.ToString());
                                Console.WriteLine(ex.Message);
                            }
                        }
                        FileS.Close();
                        return true;
                    default:
                        // Unknown top-level ids are passed over by reading their payload, which
                        // keeps the stream on the next header.
                        if (FileS.Read(RxByteBuffer, 0, DataSize) != DataSize)
                        {
                            FileS.Close();
                            StatusMessage = "Connection failure";
                            return false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one schedule entry in the layout ParseConfigFile reads: a 1001 header, then nine
        /// nested records of 1 + 2 + 1 + 4 bytes, giving 0x45 (69) bytes in all. Field values are
        /// taken from ChannelBPlaySchedule[Index] for channel 2 and from ChannelAPlaySchedule[Index]
        /// otherwise.
        /// </summary>
        private void WriteScheduleEntry(FileStream FileS, TALVONIAStudioGlobal Global, int Channel, int Index)
        {
            // The B array is used for channel 2 and the A array for every other value, matching
            // ParseConfigFile, where 0 and 1 both mean channel A.
            var Schedule = (Channel == 2) ? Global.ChannelBPlaySchedule : Global.ChannelAPlaySchedule;
            // Each header takes 5 bytes: the 2-byte id, only the first byte of a 16-bit value as
            // the type, and the 2-byte size. On a little-endian machine the first byte of GetBytes
            // is the low byte, so type 8 is written as 8, which ParseConfigFile requires for 1001.
            FileS.Write(BitConverter.GetBytes((short)1001), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)8), 0, 1);
            // 0x45 is 69, the byte total of the nine nested records below: nine 5-byte headers (45
            // bytes) plus payloads of 1, 1, 1, 7, 7, 1, 2, 2 and 2 bytes (24 bytes). Changing any
            // record's size means changing this value, or the parser's entry count will not reach
            // zero. With its own header the entry takes 74 bytes, so a 1000 block of n entries
            // needs size 74 × n.
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16((byte)0x45)), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)1002), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)5), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(1)), 0, 2);
            // Single-byte fields keep only the first byte of a 16-bit value, which is the low byte
            // on a little-endian machine, so a value above 255 would not read back the same.
            FileS.Write(BitConverter.GetBytes((short)Schedule[Index].Type), 0, 1);
            // As a side effect, a schedule type from 100 to 109 also sets the channel's stream
            // number to the type minus 99, giving 1–10; for example, Type 104 sets channela_stream
            // to 5. Each condition reads its array element before testing the channel, so Index
            // must be valid in both schedule arrays whatever the channel.
            if ((Global.ChannelAPlaySchedule[Index].Type >= 100 && Global.ChannelAPlaySchedule[Index].Type <= 109) && (Channel == 0 || Channel == 1))
                channela_stream = (Global.ChannelAPlaySchedule[Index].Type - 99);
            if ((Global.ChannelBPlaySchedule[Index].Type >= 100 && Global.ChannelBPlaySchedule[Index].Type <= 109) && Channel == 2)
                channelb_stream = (Global.ChannelBPlaySchedule[Index].Type - 99);
            FileS.Write(BitConverter.GetBytes((short)1006), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)5), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(1)), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)Schedule[Index].DayOfWeek), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1005), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)5), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(1)), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)Schedule[Index].DayOfMonth), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1003), 0, 2);
            // Start and stop records carry 7 payload bytes, matching the offsets ParseConfigFile
            // reads: the 2-byte year, then month, day, hours, minutes and seconds, one byte each.
            // The parser does not check the type byte 10.
            FileS.Write(BitConverter.GetBytes((short)10), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(0x07)), 0, 2);
            FileS.Write(BitConverter.GetBytes(Schedule[Index].StartYear), 0, 2);
            // The signed-byte fields pass through Int16 and only their low byte is written, so −1
            // is written as 0xFF and reads back as −1 through the parser's sbyte cast.
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StartMonth)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StartDay)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StartHours)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StartMinutes)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StartSeconds)), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1004), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)10), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(0x07)), 0, 2);
            FileS.Write(BitConverter.GetBytes(Schedule[Index].StopYear), 0, 2);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StopMonth)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StopDay)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StopHours)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StopMinutes)), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(Schedule[Index].StopSeconds)), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1008), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)0), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1), 0, 2);
            // GetBytes(bool) gives a single byte of 1 or 0; the parser treats any non-zero value
            // as true.
            FileS.Write(BitConverter.GetBytes(Schedule[Index].Repeat), 0, 1);
            FileS.Write(BitConverter.GetBytes((short)1009), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)1), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(2)), 0, 2);
            // 16-bit values are written in full, 2 bytes each, in the machine byte order that
            // BitConverter also uses when reading them back.
            FileS.Write(BitConverter.GetBytes(Schedule[Index].RepeatCount), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)1007), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)1), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(2)), 0, 2);
            FileS.Write(BitConverter.GetBytes(Schedule[Index].Interval), 0, 2);
            // Record 1010 comes last. When parsed it sets the schedule count, so each entry
            // written here leaves that count equal to the number of entries read so far.
            FileS.Write(BitConverter.GetBytes((short)1010), 0, 2);
            FileS.Write(BitConverter.GetBytes((short)1), 0, 1);
            FileS.Write(BitConverter.GetBytes(Convert.ToInt16(2)), 0, 2);
            FileS.Write(BitConverter.GetBytes(Schedule[Index].Action), 0, 2);
        }
    }
}
