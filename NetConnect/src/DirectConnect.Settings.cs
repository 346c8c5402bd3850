/*
 * Reads and writes single settings on the connected unit. Each method frames a short command
 * between an ASCII SOH (0x01) and a carriage return (0x0D), sends it with SendCommand, reads the
 * reply from RxBuffer and moves the parsed values into Global.Unit (or the tGlobal argument).
 * TxBuffer, RxBuffer and StatusMessage are shared by every call, so only one exchange may run at a
 * time, and a failed send leaves a message in StatusMessage and returns false. Unit type (from the
 * serial number) and firmware version decide which commands are sent. Order matters:
 * ReadMemorySize must run before ReadAvailableMemory, and SetExtendedCommands reads the unit back
 * through GetExtendedCommands before writing.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.IO;
using BrinoFen;

namespace NetConnect
{
    public partial class DirectConnect
    {
        /// <summary>
        /// Optionally tests the link before the real serial-number read. When tcp_validator is
        /// positive, ten timed probe reads must all succeed within the limit, and only then is
        /// ReadTheSerialNo(true) run; when it is zero or negative, the test is skipped and the real
        /// read runs at once.
        /// </summary>
        public bool ReadSerialNo()
        {
            // tcp_validator is the per-probe time limit in seconds; 0 or less turns the link test
            // off.
            if (tcp_validator > 0)
            {
                bool Timeout = false;
                bool clean;

                // The error flag is cleared once before the probes so that a flag left over from
                // an earlier exchange does not fail the first probe.
                got_com_error = false;

                UpdateStatusLabel("Checking Network Link Integrity...");

                System.Diagnostics.Stopwatch RetryStopWatch = new System.Diagnostics.Stopwatch();

                // Each pass restarts the stopwatch, so the limit applies to one probe at a time,
                // not to all ten together.
                for (int i = 0; i < 10; i++)
                {
                    RetryStopWatch.Reset();
                    RetryStopWatch.Start();

                    Timeout = false;
                    clean = ReadTheSerialNo(false);

                    // With tcp_validator = 2, a probe that takes 2001 ms or more counts as a
                    // timeout. The probe's result is still checked below, but the timeout alone is
                    // enough to fail.
                    if (RetryStopWatch.ElapsedMilliseconds > (1000 * tcp_validator))
                    {
                        Timeout = true;
                    }

                    // The first failed probe ends the test. StatusMessage records that probe's
                    // elapsed time, and the final read is never attempted.
                    if ((got_com_error || clean == false) | (Timeout == true))
                    {
                        StatusMessage = "Network Link Is Poor at Remote Site, Elapsed =" + Convert.ToString(RetryStopWatch.Elapsed);
                        RetryStopWatch.Stop();
                        return false;
                    }
                }

                RetryStopWatch.Stop();
            }

            // This is reached only when the link test is off or all ten probes passed. Its result
            // is the method's result.
            return ReadTheSerialNo(true);
        }

        /// <summary>
        /// Asks the unit for its memory size in whole megabytes, stores it in Memory and derives
        /// TotalMemory in bytes. For analog units it then scales Memory down by sample rate, after
        /// TotalMemory has already been set.
        /// </summary>
        public bool ReadMemorySize()
        {
            UpdateStatusLabel("Reading - Memory Size...");

            // SOH, three-letter command, carriage return: the same frame every command in this
            // file uses.
            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "MEM" +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-MEM";
                return false;
            }

            // The reply starts with four characters ahead of the value (the command echo and a
            // separator, as the RCK comment below shows) and ends with one trailing character.
            // Both are cut so that only the number is left for Convert.
            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            // Convert.ToInt16 throws if the remaining text is not a plain integer.
            Global.Unit.Memory = Convert.ToInt16(RxBuffer);
            // 1048576 is 2^20, so a reply of 512 gives TotalMemory = 536870912 bytes. The long
            // literal keeps the product in 64 bits.
            Global.Unit.TotalMemory = (Global.Unit.Memory * 1048576L);

            //#######################
            //Special Case for TALVONIA
            //Step Down Samplerates
            //by half
            //#######################
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) == true)
            {
                // Only Memory is reduced here. TotalMemory keeps the full size computed above.
                if (Global.Unit.SampleRate == 69)
                {
                    Global.Unit.Memory = Convert.ToInt16(Global.Unit.Memory / 2);
                }

                // At rate 92, Memory is halved with integer division and then divided by 1.3, with
                // Convert.ToInt16 rounding to the nearest whole number. Example: 512 → 256 → 196.9
                // → 197.
                if (Global.Unit.SampleRate == 92)
                {
                    Global.Unit.Memory = Convert.ToInt16(Global.Unit.Memory / 2);
                    Global.Unit.Memory = Convert.ToInt16(Global.Unit.Memory / 1.3);
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the unit's free space in bytes, holds back 50 MB from it, and derives UsedMemory
        /// from TotalMemory. Call ReadMemorySize first, or UsedMemory is computed against a stale
        /// or zero total.
        /// </summary>
        public bool ReadAvailableMemory()
        {
            UpdateStatusLabel("Reading - Free Memory...");

            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "FRE" +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-FRE";
                return false;
            }

            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            // Example: a reply of 104857600 (100 MB) minus 50 × 1048576 leaves AvailableMemory =
            // 52428800.
            Global.Unit.AvailableMemory = Convert.ToInt64(Convert.ToInt64(RxBuffer) - (Convert.ToInt64(50) * 1048576));
            // A unit with less than 50 MB free reports 0 rather than a negative amount.
            if (Global.Unit.AvailableMemory < 0) Global.Unit.AvailableMemory = 0;
            // Because of the 50 MB hold-back, UsedMemory includes that reserve as well as the
            // space actually in use.
            Global.Unit.UsedMemory = (Global.Unit.TotalMemory - Global.Unit.AvailableMemory);

            return true;
        }

        public bool ReadClock()
        {
            return localReadClock(false);
        }

        public bool DebugReadClock()
        {
            return localReadClock(true);
        }
        /// <summary>
        /// Sends RCK and either just logs the reply (log_only) or parses the unit's time zone and
        /// daylight-saving flag into Global.Unit. ReadClock and DebugReadClock differ only in this
        /// flag.
        /// </summary>
        private bool localReadClock(bool log_only)
        {
            int Loop_Counter = 0;

            // For units that IsUnitGreeter accepts, no command is sent. Daylight saving is set off
            // and the read counts as a success.
            if (logclass.IsUnitGreeter(Global.Unit.SerialNo) == true)
            {
                Global.Unit.DaylightSavingTime = false;
                return true;
            }

            while (true)
            {
                UpdateStatusLabel("Reading - Time Zone Data...");
                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                       "RCK" +
                       Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-RCK";
                    return false;
                }

                // For units other than iLink, any reply that SendCommand accepts is used as is.
                // Only iLink replies are length-checked and retried.
                if (logclass.IsTypeiLink(Global.Unit.SerialNo) == false)
                {
                    break;	//Not iLink no problem
                }

                // An iLink reply is accepted only at exactly 20 characters, counted before the
                // prefix and trailing character are stripped. Any other length is logged and the
                // command is sent again.
                if (RxBuffer.Length == 20)
                {
                    break;	//TIME-REPLY=<RCK:29-12-07w   5:19:43Y>
                }

                logclass.FLELOG(Global.Unit.SerialNo, "TIME-REPLY-ILLEGAL LENGTH=<" + RxBuffer + ">");

                // A 500 ms pause between retries gives the unit time before the next RCK.
                Thread.Sleep(500);

                Loop_Counter++;
                // The counter reaches 6 on the sixth bad reply. So an iLink unit gets at most six
                // attempts, with about 3 seconds of pauses, before the read fails.
                if (Loop_Counter > 5)
                {
                    StatusMessage = "Communication error-RCK";
                    return false;
                }
            }

            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            // In log-only mode the stripped reply is written to the log and Global.Unit is left
            // untouched.
            if (log_only == true)
            {
                logclass.FLELOG(Global.Unit.SerialNo, "TIME-REPLY=<" + RxBuffer + ">");
                return true;
            }

            // Analog units never report daylight saving, so the flag is forced off and only the
            // time zone is read.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) == true)
            {
                Global.Unit.DaylightSavingTime = false;

                if (RxBuffer.Length >= 14)
                {
                    // The zone is the raw character code at index 13, not an offset from a base
                    // character. A reply shorter than 14 characters falls back to 69.
                    Global.Unit.TimeZone = Convert.ToInt16(RxBuffer[13]);
                }
                else
                    Global.Unit.TimeZone = 69;
            }
            else
            {
                //Convert SP6 Code Back to num
                Global.Unit.TimeZone = Convert.ToInt16(Convert.ToInt16(RxBuffer[13]) - 33);
                // For other units, the zone is the character code at index 13 minus 33, so '!'
                // gives 0 and '#' gives 2. A code below 33 would go negative and is replaced with
                // 15. This branch assumes the stripped reply has at least 15 characters.
                if (Global.Unit.TimeZone < 0) Global.Unit.TimeZone = 15;

                // Only an uppercase 'Y' at index 14 turns daylight saving on. Any other character
                // turns it off.
                if (RxBuffer[14] == 'Y')
                {
                    Global.Unit.DaylightSavingTime = true;
                }
                else
                {
                    Global.Unit.DaylightSavingTime = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Public entry point that reloads one channel's configuration into the shared Global
        /// object.
        /// </summary>
        public bool ReadConfigFile(int Channel)
        {
            return InternalReadConfigFile(ref Global, Channel);
        }
        /// <summary>
        /// Resets one channel's settings and playlist arrays in tGlobal, then fetches and parses
        /// that channel's configuration file from the unit. Channels 0 and 1 both mean channel A, 2
        /// means channel B, and any other value changes nothing. The method returns true whether or
        /// not the file was retrieved.
        /// </summary>
        private bool InternalReadConfigFile(ref TALVONIAStudioGlobal tGlobal, int Channel)
        {
            //-------------------------------------------------
            //READ CONFIGURATION FILES FROM RECEIVERS
            //RESTORING THEM INTO MEMORY OVER WRITTING CURRENT
            //SETTINGS
            //-------------------------------------------------
            //Identify RX File To Retrieve
            if (Channel == 0 || Channel == 1) //iLink FM RF/MP3
            {
                UpdateStatusLabel("Reading - Channel A Configuration File...");

                // These fields are cleared before the fetch, so a file that is missing or lacks a
                // setting leaves them at zero, false or null rather than at their old values.
                tGlobal.Unit.ChannelAAudioVolume = 0;
                tGlobal.Unit.ChannelABGMVolume = 0;
                tGlobal.Unit.FadeTimeIN = 0;
                tGlobal.Unit.FadeTimeOUT = 0;
                tGlobal.Unit.LocalVolumeEnabled = false;
                tGlobal.Unit.AudioTimeOut = 0;
                tGlobal.Unit.ConnectBackIPAddress1 = null; ;
                tGlobal.Unit.ConnectBackIPAddress2 = null;
                tGlobal.Unit.NumberChannelAPlaySchedules = 0;
                // New arrays replace the schedule and playlist arrays. The schedule array has
                // MAX_SCHEDULES + 3 slots and the playlist array MAX_LISTS + 1, and the counts
                // restart at zero.
                tGlobal.ChannelAPlaySchedule = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[TALVONIAStudioGlobal.MAX_SCHEDULES + 3];
                tGlobal.Unit.NumberChannelAPlayLists = 0;
                // The playlist array that was current before this call is kept in PlayList so that
                // the IDs and names can be copied back after parsing.
                PlayList = tGlobal.ChannelAPlayList;
                tGlobal.ChannelAPlayList = new TALVONIAStudioGlobal.TALVONIAStudioPlayList[TALVONIAStudioGlobal.MAX_LISTS + 1];

                string cfgfilename = "ChannelARxConfig-" + tGlobal.Unit.SerialNo + ".cfg";

                // The file name carries the unit's serial number, so each unit's configuration
                // file is kept apart from the others.
                if (GetConfigFile(Channel, cfgfilename) == true)
                {
                    ParseConfigFile(ref tGlobal, Channel, cfgfilename);

                    //Populate PlayList Names
                    for (int i = 0; i < tGlobal.ChannelAPlayList.Length; i++)
                    {
                        tGlobal.ChannelAPlayList[i].PlayListID = PlayList[i].PlayListID;
                        tGlobal.ChannelAPlayList[i].PlayListName = PlayList[i].PlayListName;

                        // Default names are given only to slots below the parsed playlist count,
                        // and never to slot 0. With a count of 3 and slot 2 empty or null, slot 2
                        // becomes "PlayList #2".
                        if (i < tGlobal.Unit.NumberChannelAPlayLists)
                        {
                            if (i >= 1)	//Skip first playlist
                            {
                                if (tGlobal.ChannelAPlayList[i].PlayListName == null)
                                {
                                    tGlobal.ChannelAPlayList[i].PlayListName = "PlayList #" + Convert.ToString(i);
                                }

                                if (tGlobal.ChannelAPlayList[i].PlayListName != null)
                                {
                                    if (tGlobal.ChannelAPlayList[i].PlayListName.Length == 0)
                                    {
                                        tGlobal.ChannelAPlayList[i].PlayListName = "PlayList #" + Convert.ToString(i);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When channel A's file cannot be fetched, connect-back gets fixed defaults:
                    // day 10, a window from 00:00 to 23:00 on the current date (Convert.ToDateTime
                    // with a time-only string uses today's date), 99 retries and 0 minutes.
                    tGlobal.Unit.ConnectBackDay = 10;
                    tGlobal.Unit.ConnectBackStartTime = Convert.ToDateTime("00:00");
                    tGlobal.Unit.ConnectBackStopTime = Convert.ToDateTime("23:00");
                    tGlobal.Unit.ConnectBackRetries = 99;
                    tGlobal.Unit.ConnectBackMins = 0;
                }
            }
            else if (Channel ==2) //iLink FM RF/MP3
            {
                // Channel B follows the same steps as channel A but resets fewer fields and has no
                // connect-back defaults when the fetch fails.
                UpdateStatusLabel("Reading - Channel B Configuration File...");

                tGlobal.Unit.ChannelBAudioVolume = 0;
                tGlobal.Unit.ChannelBBGMVolume = 0;
                tGlobal.Unit.NumberChannelBPlaySchedules = 0;
                tGlobal.ChannelBPlaySchedule = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[TALVONIAStudioGlobal.MAX_SCHEDULES + 3];
                tGlobal.Unit.NumberChannelBPlayLists = 0;
                PlayList = tGlobal.ChannelBPlayList;
                tGlobal.ChannelBPlayList = new TALVONIAStudioGlobal.TALVONIAStudioPlayList[TALVONIAStudioGlobal.MAX_LISTS + 1];

                string cfgfilename = "ChannelBRxConfig-" + tGlobal.Unit.SerialNo + ".cfg";

                if (GetConfigFile(Channel, cfgfilename) == true)
                {
                    ParseConfigFile(ref tGlobal, Channel, cfgfilename);

                    //Populate PlayList Names
                    for (int i = 0; i < tGlobal.ChannelBPlayList.Length; i++)
                    {
                        tGlobal.ChannelBPlayList[i].PlayListID = PlayList[i].PlayListID;
                        tGlobal.ChannelBPlayList[i].PlayListName = PlayList[i].PlayListName;

                        if (i < tGlobal.Unit.NumberChannelBPlayLists)
                        {
                            if (i >= 1)	//Skip first playlist
                            {
                                if (tGlobal.ChannelBPlayList[i].PlayListName == null)
                                {
                                    tGlobal.ChannelBPlayList[i].PlayListName = "PlayList #" + Convert.ToString(i);
                                }

                                if (tGlobal.ChannelBPlayList[i].PlayListName != null)
                                {
                                    if (tGlobal.ChannelBPlayList[i].PlayListName.Length == 0)
                                    {
                                        tGlobal.ChannelBPlayList[i].PlayListName = "PlayList #" + Convert.ToString(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
       
            // Failure to fetch a file is not reported to the caller; only the cleared fields show
            // it.
            return true;
        }

        /// <summary>
        /// Sends the fade volume together with the loop-through flag as a single three-digit value.
        /// Units with firmware below 7.27 are skipped and report success.
        /// </summary>
        public bool WriteFadeVolume()
        {
            int Value;

            // Firmware strings are compared as invariant-culture decimals, not as text. So "7.3"
            // counts as newer than "7.27", and "7.2" equals "7.20". A firmware string that is not
            // a number throws here.
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7.27", CultureInfo.InvariantCulture))
            {
                UpdateStatusLabel("Writing - Fade Volume...");

                // The low seven bits hold the volume (0–127) and bit 7 holds loop-through.
                // Example: volume 40 with loop-through on gives 40 | 128 = 168, sent as "FVW168".
                // ReadFadeVolume splits the value the same way.
                Value = Global.Unit.FadeAudioVolume & 0x7F;

                if (Global.Unit.LoopThrough)
                {
                    Value |= 0x80;
                }

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                           "FVW" + string.Format("{0:000}", Value) +
                           Convert.ToChar((byte)0x0D).ToString();

                if (SendCommand(true, true, 0, 120, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-FVW";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends channel A's volume with SML after converting it to the scale the unit expects.
        /// Units that IsUnitGreeter accepts are skipped and report success.
        /// </summary>
        public bool WriteChannelAAudioVolume()
        {
            int Value;

            if (logclass.IsUnitGreeter(Global.Unit.SerialNo) == true)
            {
                return true;
            }

            UpdateStatusLabel("Writing - Channel A Audio Volume...");

            Value = Global.Unit.ChannelAAudioVolume;

            // Analog units take 0–15 with the direction reversed, so the value is first clamped
            // and then inverted. Example: 3 is sent as 12, and 20 is clamped to 15 and sent as 0.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) == true)
            {
                if (Value < 0) Value = 0;
                if (Value > 15) Value = 15;
                Value = 15 - Value;
            }

            if (logclass.IsUnitAnalog(Global.Unit.SerialNo) == false)
            {
                // Non-analog firmware below 7 uses a 0–64 scale, so a 0–100 value is rescaled.
                // Example: 50 → 32 and 100 → 64, with anything above 64 capped.
                if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7)
                {
                    Value = Convert.ToByte((Convert.ToDouble(Value) * 64) / 100);
                    if (Value > 64) Value = 64;
                }
            }

            Console.WriteLine("SML--->" + Convert.ToString(Value));

            // The value is padded to three digits, so 5 is sent as "SML005".
            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                       "SML" + string.Format("{0:000}", Value) +
                       Convert.ToChar((byte)0x0D).ToString();

            if (SendCommand(true, true, 0, 120, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-SML";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only units that IsUnitLargeAnalog accepts have a message interval. For them it is read
        /// as the four characters after the reply prefix, and for all other units it is set to 0
        /// without sending a command.
        /// </summary>
        public bool ReadMessageInterval()
        {
            if (logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
            {
                UpdateStatusLabel("Reading - Message Interval...");

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                       "RIT" +
                       Convert.ToChar((byte)0x0D).ToString();

                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-RIT";
                    return false;
                }

                // The reply is read at fixed positions and is not stripped first. Characters 4–7
                // must form an integer, for example "0030" → 30.
                string stemp = RxBuffer.Substring(4, 4);
                Global.Unit.Interval = Convert.ToInt16(stemp);
            }
            else
            {
                Global.Unit.Interval = 0;
            }

            return true;
        }

        /// <summary>
        /// Writes the interval with SIT, only for large analog units. Other units report success
        /// without a command being sent.
        /// </summary>
        public bool WriteMessageInterval()
        {
            if (logclass.IsUnitLargeAnalog(Global.Unit.SerialNo))
            {
                UpdateStatusLabel("Writing - Message Interval...");

                // The interval is padded to four digits to match the four-character field that
                // ReadMessageInterval reads back, so 30 is sent as "SIT0030".
                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                           "SIT" + string.Format("{0:0000}", Global.Unit.Interval) +
                           Convert.ToChar((byte)0x0D).ToString();

                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-SIT";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the proxy settings with RPX. Firmware 7.14 and older has no proxy, so all proxy
        /// fields are blanked and success is returned without sending anything.
        /// </summary>
        public bool GetProxy()
        {
            UpdateStatusLabel("Reading - Proxy Settings..");

            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) <= Convert.ToDecimal("7.14", CultureInfo.InvariantCulture))
            {
                Global.Unit.ActivateProxy = false;
                Global.Unit.ProxyServer = "";
                Global.Unit.ProxyPort = "";
                Global.Unit.ProxyUser = "";
                Global.Unit.ProxyPassword = "";
                return true;
            }

            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "RPX" +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-RPX";
                return false;
            }

            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            // The stripped reply is colon-separated. Part 0 is not used, and parts 1–5 are the
            // enable flag, server, port, user and password.
            string[] L = RxBuffer.Split(':');

            // Only a reply with exactly six parts is applied. If a field itself contains a colon,
            // the count changes and all proxy fields keep their previous values, though the method
            // still returns true.
            if (L.Length == 6)
            {
                // The proxy counts as enabled when part 1 starts with '1'; anything else disables
                // it.
                if (L[1].StartsWith("1") == true) Global.Unit.ActivateProxy = true; else Global.Unit.ActivateProxy = false;
                Global.Unit.ProxyServer = L[2].Trim();
                Global.Unit.ProxyPort = L[3].Trim();
                Global.Unit.ProxyUser = L[4].Trim();
                Global.Unit.ProxyPassword = L[5].Trim();
            }

            return true;
        }

        /// <summary>
        /// Reads the LCD text, mode and, on newer firmware, the user-lock digit from a fixed-width
        /// RCD reply.
        /// </summary>
        public bool GetLCD()
        {
            UpdateStatusLabel("Reading - LCD Settings..");

            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "RCD" +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-RCD";
                return false;
            }

            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            // After stripping, the reply holds two 16-character lines, then a one-digit mode at
            // position 32. These are the same widths SetLCD pads to, and a shorter reply makes
            // Substring throw.
            Global.Unit.LCDLine1 = RxBuffer.Substring(0, 16);
            Global.Unit.LCDLine2 = RxBuffer.Substring(16, 16);
            Global.Unit.LCDMode = Convert.ToInt32(RxBuffer.Substring(32, 1));

            // Firmware 7.07 and above adds a one-digit user lock at position 33. For older
            // firmware, UserLock is left unchanged.
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7.07", CultureInfo.InvariantCulture))
            {
                Global.Unit.UserLock = Convert.ToInt32(RxBuffer.Substring(33, 1));
            }

            return true;
        }

        /// <summary>
        /// Reads twelve extended network and callback settings (indices 0–11) into the tGlobal
        /// object passed in. SetExtendedCommands relies on this filling a fresh object so that it
        /// can compare it with Global. Firmware below 7.22 is skipped, which leaves tGlobal
        /// untouched.
        /// </summary>
        public bool GetExtendedCommands(TALVONIAStudioGlobal tGlobal, String fwv)
        {
            if (Convert.ToDecimal(fwv, CultureInfo.InvariantCulture) < Convert.ToDecimal("7.22", CultureInfo.InvariantCulture))
            {
                return true;
            }

            // One EXT read per index, in the form "EXT:<i>:1:READ". Any failed exchange stops the
            // loop, and the values already stored are kept.
            for (int i = 0; i <= 11; i++)
            {
                string command = "EXT:" + Convert.ToString(i) + ":1:READ";

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            command +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand( true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-" + command;
                    return false;
                }

                // EXT replies carry a five-character prefix instead of the usual four. After the
                // trailing character is cut, the value is trimmed of spaces.
                RxBuffer = RxBuffer.Remove(0, 5);
                RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);
                RxBuffer = RxBuffer.Trim();

                switch (i)
                {

                    case 0:
                        UpdateStatusLabel("Reading - IP Configuration Settings..");
                        // In the mode flags (indices 0, 4, 7 and 9), '0' means automatic or by IP
                        // and sets the flag true. Any other first character sets it false.
                        if (RxBuffer[0] == '0') tGlobal.Unit.AutoIP = true; else tGlobal.Unit.AutoIP = false;
                        break;
                    case 1:
                        tGlobal.Unit.IPAddress = RxBuffer;
                        if (tGlobal.Unit.IPAddress.Length <= 1) tGlobal.Unit.IPAddress = "0.0.0.0";
                        break;
                    case 2:
                        tGlobal.Unit.SubnetMask = RxBuffer;
                        if (tGlobal.Unit.SubnetMask.Length <= 1) tGlobal.Unit.SubnetMask = "0.0.0.0";
                        break;
                    case 3:
                        tGlobal.Unit.DefaultGateway = RxBuffer;
                        if (tGlobal.Unit.DefaultGateway.Length <= 1) tGlobal.Unit.DefaultGateway = "0.0.0.0";
                        break;
                    case 4:
                        UpdateStatusLabel("Reading - DNS Configuration Settings..");
                        if (RxBuffer[0] == '0') tGlobal.Unit.AutoDNS = true; else tGlobal.Unit.AutoDNS = false;
                        break;
                    case 5:
                        tGlobal.Unit.PreferredDNS = RxBuffer;
                        if (tGlobal.Unit.PreferredDNS.Length <= 1) tGlobal.Unit.PreferredDNS = "0.0.0.0";
                        break;
                    case 6:
                        tGlobal.Unit.AlternateDNS = RxBuffer;
                        if (tGlobal.Unit.AlternateDNS.Length <= 1) tGlobal.Unit.AlternateDNS = "0.0.0.0";
                        break;
                    case 7:
                        UpdateStatusLabel("Reading - Callback1 Settings..");
                        if (RxBuffer[0] == '0') tGlobal.Unit.ConnectByIP1 = true; else tGlobal.Unit.ConnectByIP1 = false;
                        break;
                    case 8:
                        tGlobal.Unit.ConnectByDNS1Address = RxBuffer;
                        break;
                    case 9:
                        UpdateStatusLabel("Reading - Callback2 Settings..");
                        if (RxBuffer[0] == '0') tGlobal.Unit.ConnectByIP2 = true; else tGlobal.Unit.ConnectByIP2 = false;
                        break;
                    case 10:
                        tGlobal.Unit.ConnectByDNS2Address = RxBuffer;
                        break;
                    case 11:
                        if (RxBuffer == null) RxBuffer = "0";
                        // The second connect-back port must parse as 0–65535, or Convert.ToUInt16
                        // throws.
                        tGlobal.Unit.ConnectBackPort2 = Convert.ToUInt16(RxBuffer);
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Firmware below 7.23 is sent a PWD command carrying the unit password, shown to the user
        /// as synchronizing settings. Newer firmware gets no command and the method reports
        /// success.
        /// </summary>
        public bool ForceLocalSettingsSave()
        {
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < Convert.ToDecimal("7.23", CultureInfo.InvariantCulture))
            {
                UpdateStatusLabel("Synchronizing Unit Settings...");

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            "PWD" + Global.Unit.Password +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-LOCAL UPDATE";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the twelve extended settings from Global to the unit. It first reads the unit's
        /// current values into a fresh object and flags a reset when a network setting changes,
        /// then sends EXT:254 when a reset is flagged. Firmware below 7.22 is skipped.
        /// </summary>
        public bool SetExtendedCommands()
        {
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < Convert.ToDecimal("7.22", CultureInfo.InvariantCulture))
            {
                return true;
            }

            bool reset = false;

            // A separate object holds the unit's current values, so the comparisons below do not
            // overwrite anything in Global.
            TALVONIAStudioGlobal local = new TALVONIAStudioGlobal();

            GetExtendedCommands(local, Global.Unit.Firmware);

            for (int i = 0; i <= 11; i++)
            {
                string Parameters = "";

                switch (i)
                {
                    case 0:
                        UpdateStatusLabel("Writing - IP Configuration Settings..");
                        if (Global.Unit.AutoIP) Parameters = "0"; else Parameters = "1";
                        // A change in the automatic-IP mode always calls for a reset. Changes to
                        // the address, mask and gateway call for one only when the static IP
                        // (AutoIP false) is in use, because otherwise those values are not
                        // applied.
                        if (Global.Unit.AutoIP != local.Unit.AutoIP) reset = true;
                        break;
                    case 1:
                        Parameters = Global.Unit.IPAddress;
                        if ((Global.Unit.IPAddress !=local.Unit.IPAddress) && (Global.Unit.AutoIP == false)) reset = true;
                        break;
                    case 2:
                        Parameters = Global.Unit.SubnetMask;
                        if ((Global.Unit.SubnetMask !=local.Unit.SubnetMask) && (Global.Unit.AutoIP == false)) reset = true;
                        break;
                    case 3:
                        Parameters = Global.Unit.DefaultGateway;
                        if ((Global.Unit.DefaultGateway !=local.Unit.DefaultGateway) && (Global.Unit.AutoIP == false)) reset = true;
                        break;
                    case 4:
                        UpdateStatusLabel("Writing - DNS Configuration Settings..");
                        if (Global.Unit.AutoDNS) Parameters = "0"; else Parameters = "1";
                        if (Global.Unit.AutoDNS != local.Unit.AutoDNS) reset = true;
                        break;
                    case 5:
                        Parameters = Global.Unit.PreferredDNS;
                        // DNS address changes call for a reset regardless of the AutoDNS setting.
                        // Changes to the callback settings (indices 7–11) never do.
                        if (Global.Unit.PreferredDNS != local.Unit.PreferredDNS) reset = true;
                        break;
                    case 6:
                        Parameters = Global.Unit.AlternateDNS;
                        if (Global.Unit.AlternateDNS != local.Unit.AlternateDNS) reset = true;
                        break;
                    case 7:
                        UpdateStatusLabel("Writing - Callback1 Settings..");
                        if (Global.Unit.ConnectByIP1) Parameters = "0"; else Parameters = "1";
                        break;
                    case 8:
                        Parameters = Global.Unit.ConnectByDNS1Address;
                        break;
                    case 9:
                        UpdateStatusLabel("Writing - Callback2 Settings..");
                        if (Global.Unit.ConnectByIP2) Parameters = "0"; else Parameters = "1";
                        break;
                    case 10:
                        Parameters = Global.Unit.ConnectByDNS2Address;
                        break;
                    case 11:
                        Parameters = Convert.ToString(Global.Unit.ConnectBackPort2);
                        break;
                    default:
                        Parameters = "NONE";
                        break;
                }

                // With the network locked, no reset is ever sent and indices 0–6 (IP and DNS) are
                // not written. Only the callback settings, 7–11, go to the unit.
                if (Global.Unit.LockNetwork==true)
                {
                    reset=false;

                    if (i<=6)
                    {
                        continue;
                    }
                }
                
                // Writes use mode 0, where reads use mode 1, and append the value, for example
                // "EXT:11:0:5000". A failed write stops the loop, so the settings after it are not
                // sent.
                string command = "EXT:" + Convert.ToString(i) + ":0:" + Parameters;

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            command +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-" + command;
                    return false;
                }
            }

          
            // The fade volume is written here as part of the same save. Its result does not affect
            // this method's result.
            WriteFadeVolume();

            // The EXT:254 command is sent only after every setting has been written, so the reset
            // applies the full new configuration.
            if (reset == true)
            {
                string command = "EXT:254:0:0";

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            command +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-" + command;
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Sends all five proxy fields in one colon-separated SPX command. Firmware 7.14 and older
        /// has no proxy and reports success without sending.
        /// </summary>
        public bool SetProxy()
        {
            UpdateStatusLabel("Updating - Proxy Settings..");

            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) <= Convert.ToDecimal("7.14", CultureInfo.InvariantCulture))
            {
                return true;
            }

            string Parameters = "";

            // The order is flag, server, port, user, password, for example
            // "1:proxy.example:8080:user:pw". This matches what GetProxy expects in parts 1–5.
            if (Global.Unit.ActivateProxy) Parameters = "1:"; else Parameters = "0:";
            Parameters = Parameters + Global.Unit.ProxyServer + ":";
            Parameters = Parameters + Global.Unit.ProxyPort + ":";
            Parameters = Parameters + Global.Unit.ProxyUser + ":";
            Parameters += Global.Unit.ProxyPassword;

            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "SPX:" + Parameters +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true,true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-SPX";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a permission code as a single raw character after PER, only on firmware 7.2 and
        /// above. Older units report success without sending.
        /// </summary>
        public bool SetPermission( byte code )
        {
            UpdateStatusLabel("Updating - Unit Permission Settings..");

            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7.2", CultureInfo.InvariantCulture))
            {
                // Convert.ToChar on a byte gives the character with the same code, so code 3 is
                // sent as the single character 0x03, not as the digit "3".
                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            "PER" + Convert.ToChar(code).ToString() +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-PER";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes both LCD lines and the mode, and on firmware 7.07 and above the user lock, in the
        /// fixed-width layout that GetLCD reads.
        /// </summary>
        public bool SetLCD()
        {
            UpdateStatusLabel("Writing - LCD Settings..");

            string L1 = Global.Unit.LCDLine1;
            string L2 = Global.Unit.LCDLine2;

            // Each line is cut to 16 characters and then padded with NUL characters up to 16. The
            // second line therefore always starts at position 16, for example "Hi" becomes "Hi"
            // followed by 14 NULs.
            if (L1.Length > 16) L1 = L1.Substring(0, 16);
            if (L2.Length > 16) L2 = L2.Substring(0, 16);

            L1 = L1.PadRight(16, Convert.ToChar(0));
            L2 = L2.PadRight(16, Convert.ToChar(0));

            // The user-lock digit is added only for firmware that GetLCD also reads it from, 7.07
            // and above.
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7.07", CultureInfo.InvariantCulture))
            {
                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            "SCD" + L1 + L2 + Convert.ToString(Global.Unit.LCDMode) + Convert.ToString(Global.Unit.UserLock) +
                            Convert.ToChar((byte)0x0D).ToString();
            }
            else
            {
                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            "SCD" + L1 + L2 + Convert.ToString(Global.Unit.LCDMode) +
                            Convert.ToChar((byte)0x0D).ToString();
            }

            //Tx Command
            if (SendCommand(true,true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-SCD";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Chooses the transfer packet size and network card index for this unit. iLink units on
        /// firmware 7 or later get 1300 bytes with no command sent. Analog units keep the current
        /// size. Firmware below 6.54 gets 512. All other units are asked, with HSM, to accept the
        /// current TxPacketSize.
        /// </summary>
        public bool SetPacketSize()
        {
            if ((logclass.IsTypeiLink(Global.Unit.SerialNo)) && (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7", CultureInfo.InvariantCulture)))
            {

                // The iLink branch is checked first, so it wins over the analog check below.
                TxPacketSize = 1300;

                //AUTO CALIBRATION FOR I_LINK NEEDED FOR LARGER PACKETS TO USE EXISTING INTERNET
                DynamicWindow = 0;

                if (DynamicWindow > 0) 
                {
                    ethernet_card = DynamicWindow - 1;
                }

                return true;
            }

            // For analog units, TxPacketSize is left as it was and only the window value is
            // cleared.
            if (logclass.IsUnitAnalog(Global.Unit.SerialNo))
            {
                DynamicWindow = 0;
                return true;
            }
            
            // Older firmware is not asked. The size is fixed at 512 bytes.
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < Convert.ToDecimal("6.54", CultureInfo.InvariantCulture))
            {
                if (DynamicWindow > 0) 
                {
                    // A positive DynamicWindow counts from 1 while ethernet_card counts from 0, so
                    // a window of 2 selects card 1.
                    ethernet_card = DynamicWindow - 1;
                }

                TxPacketSize = 512;
                return true;
            }

            UpdateStatusLabel("Configuring Transfer Settings...");

            if (DynamicWindow > 0)
            {
                //-----------------------------------
                //Adjust To Network Device Index
                //-----------------------------------
                ethernet_card = DynamicWindow - 1;
            }

            // The request is "HSM", a literal 0, then the current size, for example "HSM01300" for
            // 1300 bytes.
            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                       "HSM" +
                       Convert.ToString(0) +
                       Convert.ToString(TxPacketSize) +
                       Convert.ToChar((byte)0x0D).ToString();

            //Tx Command

           if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                //-------------------------------------------
                //PROBLEM - NAK RETURNED REVERT TO 512
                //-------------------------------------------
                TxPacketSize = 512;
                // A refused request is not an error: the size falls back to 512 and the method
                // still reports success. RxBuffer is emptied in both outcomes so that the reply is
                // not mistaken for a later one.
                RxBuffer = RxBuffer.Remove(0, RxBuffer.Length);
                return true;
            }

            RxBuffer = RxBuffer.Remove(0, RxBuffer.Length);

            return true;
        }

        /// <summary>
        /// Reads the fade volume and loop-through flag packed into one byte, the reverse of
        /// WriteFadeVolume. Firmware below 7.27 gets volume 0 and loop-through off without a
        /// command being sent.
        /// </summary>
        public bool ReadFadeVolume()
        {
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= Convert.ToDecimal("7.27", CultureInfo.InvariantCulture))
            {
                UpdateStatusLabel("Reading - Fade Volume...");

                TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                            "FVR" +
                            Convert.ToChar((byte)0x0D).ToString();

                //Tx Command
                if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
                {
                    StatusMessage = "Communication error-FVR";
                    return false;
                }

                RxBuffer = RxBuffer.Remove(0, 4);
                RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

                // Example: a reply of 168 gives volume 168 & 127 = 40, and 168 & 128 is non-zero,
                // so loop-through is on. The reply must parse as 0–255.
                Global.Unit.FadeAudioVolume = Convert.ToByte(Convert.ToByte(RxBuffer) & 0x7F);
                Global.Unit.LoopThrough = Convert.ToBoolean(Convert.ToByte(RxBuffer) & 0x80);
            }
            else
            {
                Global.Unit.LoopThrough = false;
                Global.Unit.FadeAudioVolume = 0;
            }

            return true;
        }

        /// <summary>
        /// Reads channel A's background-music volume from the low seven bits of the RBL reply. For
        /// firmware below 7, it rescales the 0–64 value to 0–100 and also takes loop-through from
        /// bit 7.
        /// </summary>
        public bool ReadChannelABGMVolume()
        {
            UpdateStatusLabel("Reading - Channel A BGM Volume...");

            TxBuffer = Convert.ToChar((byte)0x01).ToString() +
                        "RBL" +
                        Convert.ToChar((byte)0x0D).ToString();

            //Tx Command
            if (SendCommand(true, true, 0, 5, 5, TxBuffer, 0, 4) == false)
            {
                StatusMessage = "Communication error-RBL";
                return false;
            }

            RxBuffer = RxBuffer.Remove(0, 4);
            RxBuffer = RxBuffer.Remove(RxBuffer.Length - 1, 1);

            Global.Unit.ChannelABGMVolume = Convert.ToByte(Convert.ToByte(RxBuffer) & 0x7F);

            // This reverses the scaling in WriteChannelAAudioVolume: 32 becomes 50 and 64 becomes
            // 100, with anything above 100 capped.
            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < Convert.ToDecimal("7", CultureInfo.InvariantCulture))
            {
                Global.Unit.ChannelABGMVolume = Convert.ToByte((Convert.ToDouble(Global.Unit.ChannelABGMVolume) * 100) / 64);
                if (Global.Unit.ChannelABGMVolume > 100) Global.Unit.ChannelABGMVolume = 100;

                // Only firmware below 7 sets LoopThrough from this reply. On newer firmware the
                // flag comes from ReadFadeVolume instead.
                Global.Unit.LoopThrough = Convert.ToBoolean(Convert.ToByte(RxBuffer) & 0x80);
            }

            return true;
        }
    }
}
