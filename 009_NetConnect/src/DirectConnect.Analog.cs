using System;
using System.IO.Ports;
using System.Threading;
using BrinoFen;

namespace NetConnect
{
    /// <summary>
    /// Settings of the analog units (TELink 700, Tel-A-Greeter), read and written with the same
    /// framed commands over the modem line (com = 1).
    /// </summary>
    public partial class DirectConnect
    {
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
        /// Records the library's messages from entry First on into the analog unit: the unit is
        /// told slot and length, the audio is played into the line through the TCA sound card.
        /// </summary>
        public bool Write700Library(int First)
        {
            for (int i = First; i < Global.Library.Length; i++)
            {
                string id = Global.Library[i].FileID;
                if (id == null || id == "" || id == "----") continue;
                double seconds = GetAudioSeconds(Global.Library[i].FilePath);
                if (!Tell("W7L" + (i + 1) + ":" + Convert.ToInt32(Math.Ceiling(seconds)), "Message " + (i + 1), 5)) return false;
                PlayModemAudio(Global.Library[i].FilePath, 0, false);
                Thread.Sleep(Convert.ToInt32(seconds * 1000));
                StopModemAudio(0);
                if (!Tell("W7E" + (i + 1), "Message " + (i + 1), 30)) return false;
            }
            return true;
        }

        /// <summary>
        /// TCA discovery: Start opens the first modem's port and plays the modem tone through the
        /// sound card at offset modemforce; false stops it and closes the port.
        /// </summary>
        public bool TestModem(bool Start)
        {
            if (!Start)
            {
                StopModemAudio(0);
                ClientClose();
                return true;
            }
            string port = TALVONIAModems.Modems[0].COMPORT;
            if (string.IsNullOrEmpty(port)) return false;
            try
            {
                ModemClient = new SerialPort(port);
                ModemClient.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            tca.cardoffset = modemforce;
            tca.PlayAudio(port, "", 0, true);
            return true;
        }
    }
}
