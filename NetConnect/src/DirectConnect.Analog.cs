using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using BrinoFen;

namespace NetConnect
{
    /// <summary>
    /// The modem half: analog units (TELink 700, Tel-A-Greeter) are dialled through the TCA modem
    /// on its COM port (AT commands), then read and written with the same framed commands over
    /// the line (com = 1); messages are recorded by playing their audio into the line.
    /// </summary>
    public partial class DirectConnect
    {
        /// <summary>Value of the program's registry key naming the TCA modem's COM port.</summary>
        public const string ModemPortValue = "COMPort";

        private static readonly string[] Days = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

        private static string YN(bool b)
        {
            return b ? "Y" : "N";
        }

        public bool ReadFactoryOptions()
        {
            string v = Ask("RFO", "Factory Options");
            if (v == null) return false;
            Global.Unit.CallOnDemandEnabled = v[0] == 'Y';
            Global.Unit.CallOnScheduleEnabled = v[1] == 'Y';
            Global.Unit.FaxShareEnabled = v[2] == 'Y';
            Global.Unit.NightAnswerEnabled = v[3] == 'Y';
            return true;
        }

        public bool ReadUserOptions()
        {
            string v = Ask("RUO", "User Options");
            if (v == null) return false;
            Global.Unit.CallOnSchedule = v[0] == 'Y';
            Global.Unit.CallOnDemand = v[1] == 'Y';
            return true;
        }

        public bool WriteUserOptions()
        {
            return Tell("WUO" + YN(Global.Unit.CallOnSchedule) + YN(Global.Unit.CallOnDemand), "User Options", 5);
        }

        public bool ReadSampleRate()
        {
            string v = Ask("RSR", "Sample Rate");
            if (v == null) return false;
            Global.Unit.SampleRate = Convert.ToInt32(v);
            return true;
        }

        public bool WriteSampleRate()
        {
            return Tell("WSR" + string.Format("{0:000}", Global.Unit.SampleRate), "Sample Rate", 5);
        }

        public bool ReadAnswerOnRing()
        {
            string v = Ask("RAR", "Answer On Ring");
            if (v == null) return false;
            Global.Unit.AnswerOnRing = Convert.ToInt32(v);
            return true;
        }

        public bool WriteAnswerOnRing()
        {
            return Tell("WAR" + Global.Unit.AnswerOnRing, "Answer On Ring", 5);
        }

        public bool ReadNightAnswerMode()
        {
            string v = Ask("RNM", "Night Answer Mode");
            if (v == null) return false;
            Global.Unit.NightAnswerMode = Convert.ToInt32(v);
            return true;
        }

        public bool WriteNightAnswerMode()
        {
            return Tell("WNM" + Global.Unit.NightAnswerMode, "Night Answer Mode", 5);
        }

        public bool ReadNightMessageLength()
        {
            string v = Ask("RNL", "Night Message Length");
            if (v == null) return false;
            Global.Unit.NightMessageLength = Convert.ToInt32(v);
            return true;
        }

        public bool WriteNightMessageLength()
        {
            return Tell("WNL" + Global.Unit.NightMessageLength, "Night Message Length", 5);
        }

        public bool ReadNightAudioVolume()
        {
            string v = Ask("RNV", "Night Audio Volume");
            if (v == null) return false;
            Global.Unit.NightAudioVolume = Convert.ToInt32(v);
            return true;
        }

        public bool WriteNightAudioVolume()
        {
            return Tell("WNV" + string.Format("{0:000}", Global.Unit.NightAudioVolume), "Night Audio Volume", 120);
        }

        public bool ReadNightAnswerOnRing()
        {
            string v = Ask("RNR", "Night Answer On Ring");
            if (v == null) return false;
            Global.Unit.NightAnswerOnRing = Convert.ToInt32(v);
            return true;
        }

        public bool WriteNightAnswerOnRing()
        {
            return Tell("WNR" + Global.Unit.NightAnswerOnRing, "Night Answer On Ring", 5);
        }

        public bool ReadNightAnswerCallCount()
        {
            string v = Ask("RNC", "Night Answer Call Count");
            if (v == null) return false;
            Global.Unit.NightAnswerCallCount = Convert.ToInt16(v);
            return true;
        }

        public bool ResetNightAnswerCallCount()
        {
            return Tell("CNC", "Night Answer Call Count", 5);
        }

        /// <summary>Night answer schedule: HHmm off, HHmm on, for Sunday to Saturday.</summary>
        public bool ReadNightAnswerSchedule()
        {
            string v = Ask("RNS", "Night Answer Schedule");
            if (v == null) return false;
            for (int d = 0; d < 7; d++)
            {
                Global.Unit.Values["NightAnswerSchedule" + Days[d] + "Off"].Value = DateTime.ParseExact(v.Substring(d * 8, 4), "HHmm", null);
                Global.Unit.Values["NightAnswerSchedule" + Days[d] + "On"].Value = DateTime.ParseExact(v.Substring(d * 8 + 4, 4), "HHmm", null);
            }
            return true;
        }

        public bool WriteNightAnswerSchedule()
        {
            string v = "";
            for (int d = 0; d < 7; d++)
            {
                v += ((DateTime)Global.Unit.Values["NightAnswerSchedule" + Days[d] + "Off"].Value).ToString("HHmm");
                v += ((DateTime)Global.Unit.Values["NightAnswerSchedule" + Days[d] + "On"].Value).ToString("HHmm");
            }
            return Tell("WNS" + v, "Night Answer Schedule", 5);
        }

        public bool WriteNumberOfMessages()
        {
            return Tell("WNN" + Global.Unit.NumberOfMessages, "Number Of Messages", 5);
        }

        public bool WriteTagAnswerMode()
        {
            return Tell("WTA" + Global.Unit.AnswerMode, "Answer Mode", 5);
        }

        /// <summary>
        /// Records the library's messages from entry First on into the analog unit. A message the
        /// unit holds under the same name and size is kept unless ForceReload is set; an entry with
        /// no file removes the unit's message. To record, the unit is told slot, size and name, the
        /// audio is played into the line through the TCA sound card, and the unit confirms the take.
        /// A file missing on disk is counted in file_not_found_count.
        /// </summary>
        public bool Write700Library(int First)
        {
            Dictionary<int, string[]> held = ReadUnitLibrary();
            if (held == null) return false;
            // The sound card plays into the line of the modem in use
            Global.Unit.COMport = ModemClient.PortName;
            for (int i = First; i < Global.Library.Length; i++)
            {
                TALVONIAStudioGlobal.TALVONIAStudioLibrary entry = Global.Library[i];
                string[] f;
                bool onUnit = held.TryGetValue(i + 1, out f);
                if (string.IsNullOrEmpty(entry.FilePath) || entry.FilePath == "----")
                {
                    if (onUnit && !Tell("DLF" + (i + 1), "Removing Message " + (i + 1), 5)) return false;
                    continue;
                }
                if (onUnit && !entry.ForceReload && f[3] == entry.FileName && f[1] == Convert.ToString(entry.FileSize)) continue;
                if (!File.Exists(entry.FilePath))
                {
                    file_not_found_count++;
                    continue;
                }
                long size = new FileInfo(entry.FilePath).Length;
                double seconds = GetAudioSeconds(entry.FilePath);
                if (!Tell("W7L" + (i + 1) + ":" + size + ":" + entry.FileName, "Message " + (i + 1), 5)) return false;
                PlayModemAudio(entry.FilePath, 0, false);
                Thread.Sleep(Convert.ToInt32(seconds * 1000));
                StopModemAudio(0);
                if (!Tell("W7E" + (i + 1), "Message " + (i + 1), 30)) return false;
                Global.Library[i].ForceReload = false;
                Global.Library[i].FileSize = size;
                // As the unit lists it: an analog message has no file ID
                Global.Library[i].FileID = "";
            }
            return true;
        }

        /// <summary>
        /// TCA discovery and cycle test: Start opens the modem's COM port, checks that the modem
        /// answers and plays the voice prompt through the sound card at offset modemforce; false
        /// stops the prompt and closes the port.
        /// </summary>
        public bool TestModem(bool Start)
        {
            if (!Start)
            {
                StopModemAudio(0);
                ClientClose();
                return true;
            }
            COMPORT = ModemPort();
            com = 1;
            try
            {
                ModemClient = new SerialPort(COMPORT, 9600, Parity.None, 8, StopBits.One);
                OpenModem();
                if (ModemAnswer("AT", 3) != "OK")
                {
                    ClientClose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ClientClose();
                return false;
            }
            tca.cardoffset = modemforce;
            tca.PlayAudio(COMPORT, "", 0, true);
            return true;
        }

        /// <summary>
        /// The TCA modem's COM port: the registry value COMPort (e.g. COM3; under Mono a device
        /// path such as /dev/ttyUSB0) fills the modem table's first entry.
        /// </summary>
        private static string ModemPort()
        {
            try
            {
                string port = Convert.ToString(new TALVONIAStudioRegistry().Key.GetValue(ModemPortValue));
                if (port != "") TALVONIAModems.Modems[0].COMPORT = port;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return TALVONIAModems.Modems[0].COMPORT;
        }

        // Analog units: dial the unit's number on the modem's serial line, then log on.
        private bool DialUnit()
        {
            UpdateStatusLabel("Dialing " + Global.Unit.TelephoneNo + "...");
            try
            {
                if (ModemClient == null) ModemClient = new SerialPort(ModemPort(), 9600, Parity.None, 8, StopBits.One);
                OpenModem();
                string answer = ModemAnswer("ATDT" + Global.Unit.TelephoneNo, 60);
                if (answer == null || !answer.StartsWith("CONNECT"))
                {
                    StatusMessage = "Unable to connect to unit at " + Global.Unit.TelephoneNo + (answer == null ? "" : " - " + answer);
                    ClientClose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                StatusMessage = "Unable to open modem " + (ModemClient == null ? "" : ModemClient.PortName) + " - " + ex.Message;
                ClientClose();
                return false;
            }
            DIALED = true;
            if (!LogOn())
            {
                string msg = StatusMessage;
                ClientClose();
                StatusMessage = msg;
                return false;
            }
            UpdateStatusLabel("Connected");
            return true;
        }

        // Sends an AT command; returns the modem's result code (OK, CONNECT ..., BUSY, NO CARRIER,
        // ERROR...), skipping the echo, or null when none came within Seconds.
        private string ModemAnswer(string Command, int Seconds)
        {
            Discard();
            Write(Latin1.GetBytes(Command + "\r"));
            DateTime until = DateTime.Now.AddSeconds(Seconds);
            while (true)
            {
                string text = Latin1.GetString(pending.ToArray());
                int end;
                while ((end = text.IndexOfAny(new[] { '\r', '\n' })) >= 0)
                {
                    string line = text.Substring(0, end).Trim();
                    text = text.Substring(end + 1);
                    if (line != "" && !line.StartsWith("AT"))
                    {
                        pending.Clear();
                        return line;
                    }
                }
                if (!Fill(until)) return null;
            }
        }

        // Mono's SerialPort sets DTR and RTS when opening, which a pseudo-terminal (the unit
        // stand-in's line) refuses; there the port is opened without the modem-control signals.
        private void OpenModem()
        {
            if (ModemClient.IsOpen) return;
            try
            {
                ModemClient.Open();
            }
            catch (IOException) when (Type.GetType("Mono.Runtime") != null)
            {
                const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
                Type t = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
                int fd = (int)t.GetMethod("open_serial", Any).Invoke(null, new object[] { ModemClient.PortName });
                if (fd == -1) throw;
                t.GetMethod("set_attributes", Any).Invoke(null, new object[] { fd, ModemClient.BaudRate, ModemClient.Parity, ModemClient.DataBits, ModemClient.StopBits, ModemClient.Handshake });
                object stream = FormatterServices.GetUninitializedObject(t);
                t.GetField("fd", Any).SetValue(stream, fd);
                t.GetField("read_timeout", Any).SetValue(stream, ModemClient.ReadTimeout);
                t.GetField("write_timeout", Any).SetValue(stream, ModemClient.WriteTimeout);
                typeof(SerialPort).GetField("stream", Any).SetValue(ModemClient, stream);
                typeof(SerialPort).GetField("is_open", Any).SetValue(ModemClient, true);
            }
        }
    }
}
