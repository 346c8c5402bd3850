using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using iLinkUnit;
using NetConnect;
using Xunit;

namespace Tests.Modem
{
    /// <summary>
    /// Analog units (TELink, Tel-A-Greeter) over the TCA modem, through DirectConnect as the main
    /// form, NewCustomer and the TCA menu items drive it. The modem's COM port is one side of a
    /// socat pseudo-terminal pair, named by the registry's COMPort setting; the unit stand-in
    /// answers as a modem on the other side.
    /// </summary>
    [Collection("iLinkUnit")]
    public class ModemTests : IDisposable
    {
        /// <summary>
        /// Dialing "555-1234" reaches this line, while "5550000" gets NO CARRIER.
        /// </summary>
        const string Phone = "5551234";
        readonly Process socat;
        readonly string lineA, lineB, dir;
        UnitServer unit;
        ModemLine modem;

        public ModemTests()
        {
            string name = Path.Combine(Path.GetTempPath(), "tca-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            lineA = name + "-A";
            lineB = name + "-B";
            // raw and echo=0 pass bytes through unchanged and send nothing back to the writer.
            // With UseShellExecute off, Kill in Dispose stops socat itself.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + lineA + " pty,raw,echo=0,link=" + lineB) { UseShellExecute = false });
            // Both links get up to 100 × 50 ms = 5 s to appear. The program opens lineA, and the
            // modem line answers on lineB.
            for (int i = 0; i < 100 && !(File.Exists(lineA) && File.Exists(lineB)); i++) Thread.Sleep(50);
            new TALVONIAStudioRegistry().Key.SetValue(DirectConnect.ModemPortValue, lineA);
            dir = Path.Combine(Path.GetTempPath(), "tca-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // AppDIR is static; each test instance points it at its own temp folder.
            logclass.AppDIR = dir;
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
            if (modem != null) modem.Stop();
            File.Delete(lineA);
            File.Delete(lineB);
            Directory.Delete(dir, true);
        }

        void Answer(string serial, string password)
        {
            // The firmware "07.01" given here is what the read test expects back.
            unit = new UnitServer(0, serial, password, "07.01");
            modem = new ModemLine(unit, lineB, Phone);
            modem.Start();
        }

        // The main form's DirectConnect for an analog record (ConnectToUnit: com = 1)
        static DirectConnect MainFormConnect(string serial, string password, string phone = "555-1234")
        {
            DirectConnect dc = new DirectConnect(new BindingNavigator(), new ToolStripLabel(), new ToolStripLabel());
            dc.Global.Unit.SerialNo = serial;
            dc.Global.Unit.TelephoneNo = phone;
            dc.Global.Unit.Password = password;
            // com = 1 takes the modem path, and Connect(-1) dials TelephoneNo.
            dc.com = 1;
            return dc;
        }

        // MainForm.DownloadUnitData's analog read sequence
        static void ReadAll(DirectConnect dc)
        {
            Assert.True(dc.ReadSerialNo(), dc.StatusMessage);
            Assert.True(dc.ReadFirmware(), dc.StatusMessage);
            Assert.True(dc.ReadMemorySize(), dc.StatusMessage);
            Assert.True(dc.ReadClock(), dc.StatusMessage);
            Assert.True(dc.ReadFactoryOptions(), dc.StatusMessage);
            Assert.True(dc.ReadUserOptions(), dc.StatusMessage);
            Assert.True(dc.ReadLocalVolumeControl(), dc.StatusMessage);
            Assert.True(dc.ReadSampleRate(), dc.StatusMessage);
            Assert.True(dc.ReadAnswerOnRing(), dc.StatusMessage);
            // The night-answer reads are only valid when night answer is on, so that is asserted
            // before them.
            Assert.True(dc.Global.Unit.NightAnswerEnabled);
            Assert.True(dc.ReadNightAnswerMode(), dc.StatusMessage);
            Assert.True(dc.ReadNightMessageLength(), dc.StatusMessage);
            Assert.True(dc.ReadNightAudioVolume(), dc.StatusMessage);
            Assert.True(dc.ReadNightAnswerOnRing(), dc.StatusMessage);
            Assert.True(dc.ReadNightAnswerCallCount(), dc.StatusMessage);
            Assert.True(dc.ReadNightAnswerSchedule(), dc.StatusMessage);
            Assert.True(dc.ReadChannelAAudioVolume(), dc.StatusMessage);
            Assert.True(dc.ReadLibrary(false), dc.StatusMessage);
            Assert.True(dc.ReadMessageInterval(), dc.StatusMessage);
        }

        // A WAV message (8 kHz, 8 bit, mono) of 0.3 s whose samples hold every byte value
        string Wav(string name)
        {
            // 2400 bytes at 8000 Hz is 0.3 s. Because 7 and 256 share no factor, i * 7 cycles
            // through all 256 byte values, so any byte altered on the line shows up as a mismatch.
            byte[] data = Enumerable.Range(0, 2400).Select(i => (byte)(i * 7)).ToArray();
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data.Length); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data.Length); w.Write(data);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        static void SetMessage(DirectConnect dc, int i, string path)
        {
            dc.Global.Library[i].FilePath = path;
            dc.Global.Library[i].FileName = Path.GetFileName(path);
            // An empty or missing path gives size 0.
            dc.Global.Library[i].FileSize = File.Exists(path) ? new FileInfo(path).Length : 0;
        }

        [Fact]
        public void ConnectDialsAndReadsTheTelink()
        {
            Answer("70000001", "TLK700");
            unit.Settings["AR"] = "3";
            unit.Settings["SR"] = "092";
            unit.Settings["ML"] = "005";
            // Only the first eight characters of NS are replaced; the test expects Sunday's off
            // hour to read back as 18.
            unit.Settings["NS"] = "18000700" + unit.Settings["NS"].Substring(8);
            // Unit slot 1 is read into Library[0], and slots with no file read back as "----".
            unit.Library[1] = new UnitServer.LibraryFile { FileID = "", Genre = "", Name = "welcome.wav", Data = new byte[100] };
            DirectConnect dc = MainFormConnect("70000001", "TLK700");
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            Assert.True(dc.DIALED);
            ReadAll(dc);

            Assert.Equal("70000001", dc.Global.Unit.SerialNo);
            Assert.Equal("07.01", dc.Global.Unit.Firmware);
            Assert.Equal(3, dc.Global.Unit.AnswerOnRing);
            Assert.Equal(92, dc.Global.Unit.SampleRate);
            Assert.True(dc.Global.Unit.CallOnScheduleEnabled);
            Assert.Equal(30, dc.Global.Unit.NightMessageLength);
            Assert.Equal(18, dc.Global.Unit.NightAnswerScheduleSundayOff.Hour);
            Assert.Equal(10, dc.Global.Unit.ChannelAAudioVolume);
            Assert.Equal("welcome.wav", dc.Global.Library[0].FileName);
            Assert.Equal(100, dc.Global.Library[0].FileSize);
            Assert.Equal("----", dc.Global.Library[1].FileName);
            Assert.True(dc.Disconnect());
            // Disconnect must close the serial port, or the next Connect could not open it.
            Assert.False(dc.ModemClient.IsOpen);

            // The unit hung up: the modem takes the next call
            DirectConnect again = MainFormConnect("70000001", "TLK700");
            Assert.True(again.Connect(-1), again.StatusMessage);
            Assert.True(again.Disconnect());
        }

        [Fact]
        public void FailedDialOrLogonLeavesTheLineFree()
        {
            Answer("80000002", "TLK700");
            DirectConnect dc = MainFormConnect("80000002", "TLK700", "5550000");
            Assert.False(dc.Connect(-1));
            Assert.Contains("NO CARRIER", dc.StatusMessage);

            dc = MainFormConnect("80000002", "WRONG");
            // A wrong password fails after the call is answered, and the port must still end up
            // closed.
            Assert.False(dc.Connect(-1));
            Assert.Equal("Logon failure, Incorrect Password", dc.StatusMessage);
            Assert.False(dc.ModemClient.IsOpen);

            // The dropped call is noticed when the next dial comes in
            dc = MainFormConnect("80000002", "TLK700");
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            Assert.True(dc.ReadSerialNo(), dc.StatusMessage);
            Assert.True(dc.Disconnect());
        }

        [Fact]
        public void NewCustomerReadsAGreeterByPhone()
        {
            Answer("T0000003", "TLKTAG");
            // From these factory options the test expects call on demand on and night answer off.
            unit.Settings["FO"] = "YNYN";
            // NewCustomer.AddNewTelinkByConnect
            DirectConnect dc = new DirectConnect(new StatusStrip(), new ToolStripStatusLabel());
            // The two-argument constructor is the one NewCustomer uses.
            dc.com = 1;
            dc.Global.Unit.TelephoneNo = Phone;
            dc.Global.Unit.Password = "TLKTAG";
            dc.Global.Unit.FaxShareEnabled = true;
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            // The chain stops at the first failed read, leaving its StatusMessage for the assert.
            // The night reads are skipped while night answer is off.
            bool readOk = dc.ReadSerialNo()
                && dc.ReadFactoryOptions()
                && dc.ReadFirmware()
                && dc.ReadClock()
                && dc.ReadUserOptions()
                && dc.ReadLocalVolumeControl()
                && dc.ReadSampleRate()
                && dc.ReadMemorySize()
                && dc.ReadAnswerOnRing()
                && dc.ReadMessageInterval()
                && (!dc.Global.Unit.NightAnswerEnabled
                    || (dc.ReadNightAnswerMode()
                        && dc.ReadNightMessageLength()
                        && dc.ReadNightAudioVolume()
                        && dc.ReadNightAnswerOnRing()
                        && dc.ReadNightAnswerCallCount()
                        && dc.ReadNightAnswerSchedule()))
                && dc.ReadChannelAAudioVolume()
                && dc.ReadLibrary(true);
            Assert.True(readOk, dc.StatusMessage);
            Assert.Equal("T0000003", dc.Global.Unit.SerialNo);
            Assert.True(dc.Global.Unit.CallOnDemandEnabled);
            Assert.False(dc.Global.Unit.NightAnswerEnabled);
            Assert.Equal(69, dc.Global.Unit.SampleRate);
            Assert.True(dc.Disconnect());
        }

        // MainForm.UploadUnitData's analog write sequence
        static void Upload(DirectConnect dc)
        {
            Assert.True(dc.WriteClock(), dc.StatusMessage);
            Assert.True(dc.WriteUserOptions(), dc.StatusMessage);
            Assert.True(dc.WriteLocalVolumeControl(), dc.StatusMessage);
            Assert.True(dc.WriteSampleRate(), dc.StatusMessage);
            Assert.True(dc.WriteAnswerOnRing(), dc.StatusMessage);
            Assert.True(dc.WriteChannelAAudioVolume(), dc.StatusMessage);
            Assert.True(dc.WriteNightAnswerMode(), dc.StatusMessage);
            Assert.True(dc.WriteNightMessageLength(), dc.StatusMessage);
            Assert.True(dc.WriteNightAudioVolume(), dc.StatusMessage);
            Assert.True(dc.WriteNightAnswerOnRing(), dc.StatusMessage);
            Assert.True(dc.ResetNightAnswerCallCount(), dc.StatusMessage);
            Assert.True(dc.WriteNightAnswerSchedule(), dc.StatusMessage);
            Assert.True(dc.WriteNumberOfMessages(), dc.StatusMessage);
            Assert.True(dc.Write700Library(0), dc.StatusMessage);
            Assert.True(dc.WriteMessageInterval(), dc.StatusMessage);
            Assert.True(dc.WriteTagAnswerMode(), dc.StatusMessage);
        }

        [Fact]
        public void UploadRecordsTheMessagesAndNightAnswer()
        {
            Answer("70000004", "TLK700");
            // A call count of 7 means the "0" seen after the upload proves the reset was written.
            unit.Settings["NC"] = "7";
            // This file in unit slot 2 must be removed once message 1 is cleared.
            unit.Library[2] = new UnitServer.LibraryFile { FileID = "", Genre = "", Name = "old.wav", Data = new byte[10] };
            DirectConnect dc = MainFormConnect("70000004", "TLK700");
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);

            dc.Global.Unit.CallOnSchedule = true;
            dc.Global.Unit.SampleRate = 34;
            dc.Global.Unit.AnswerOnRing = 5;
            dc.Global.Unit.ChannelAAudioVolume = 4;
            dc.Global.Unit.NightAnswerMode = 2;
            dc.Global.Unit.NightMessageLength = 45;
            dc.Global.Unit.NightAudioVolume = 12;
            dc.Global.Unit.NightAnswerOnRing = 6;
            // Monday off 19:15 and on at 06:45 the next day appear as "19150645" at NS offset 8.
            dc.Global.Unit.NightAnswerScheduleMondayOff = new DateTime(2020, 1, 6, 19, 15, 0);
            dc.Global.Unit.NightAnswerScheduleMondayOn = new DateTime(2020, 1, 7, 6, 45, 0);
            dc.Global.Unit.NumberOfMessages = 2;
            dc.Global.Unit.AnswerMode = 3;
            string day = Wav("day.wav");
            SetMessage(dc, 0, day);
            SetMessage(dc, 1, "");                              // deleted in the form
            SetMessage(dc, 2, Path.Combine(dir, "gone.wav"));   // file no longer on disk
            Upload(dc);

            Assert.Equal("YN", unit.Settings["UO"]);
            Assert.Equal("034", unit.Settings["SR"]);
            Assert.Equal("5", unit.Settings["AR"]);
            Assert.Equal("011", unit.Settings["ML"]);
            Assert.Equal("2", unit.Settings["NM"]);
            Assert.Equal("45", unit.Settings["NL"]);
            Assert.Equal("012", unit.Settings["NV"]);
            Assert.Equal("6", unit.Settings["NR"]);
            Assert.Equal("0", unit.Settings["NC"]);
            Assert.Equal("19150645", unit.Settings["NS"].Substring(8, 8));
            Assert.Equal("2", unit.Settings["NN"]);
            Assert.Equal("3", unit.Settings["TA"]);
            // Message index 0 is recorded into unit slot 1.
            Assert.Equal(File.ReadAllBytes(day), unit.Library[1].Data);
            Assert.Equal("day.wav", unit.Library[1].Name);
            Assert.False(unit.Library.ContainsKey(2));
            // Only the path with no file counts as not found; the empty path does not.
            Assert.Equal(1, dc.file_not_found_count);

            Assert.True(dc.ReadLibrary(false), dc.StatusMessage);
            Assert.Equal("day.wav", dc.Global.Library[0].FileName);
            Assert.Equal(day, dc.Global.Library[0].FilePath);
            Assert.True(dc.Disconnect());
        }

        [Fact]
        public void OnlyChangedOrForcedMessagesAreRecordedAgain()
        {
            Answer("70000005", "TLK700");
            DirectConnect dc = MainFormConnect("70000005", "TLK700");
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            string day = Wav("day.wav");
            SetMessage(dc, 0, day);
            // ForceReload sends the file even if it looks unchanged, and the write clears the
            // flag.
            dc.Global.Library[0].ForceReload = true;
            Assert.True(dc.Write700Library(0), dc.StatusMessage);
            Assert.False(dc.Global.Library[0].ForceReload);

            byte[] mark = new byte[unit.Library[1].Data.Length];
            // A fresh array of the same length lets Assert.Same show that an unforced write of an
            // unchanged message leaves the unit's data alone.
            unit.Library[1].Data = mark;
            Assert.True(dc.Write700Library(0), dc.StatusMessage);
            Assert.Same(mark, unit.Library[1].Data);

            dc.Global.Library[0].ForceReload = true;
            Assert.True(dc.Write700Library(0), dc.StatusMessage);
            Assert.Equal(File.ReadAllBytes(day), unit.Library[1].Data);
            Assert.True(dc.Disconnect());
        }

        [Fact]
        public void TestModemFindsTheTcaAndCycles()
        {
            // Discovery: nothing answers on the port, then no such port
            DirectConnect dc = new DirectConnect();
            // Nothing answers on lineA yet, and afterwards the port name does not exist. Both
            // cases must return false rather than throw.
            Assert.False(dc.TestModem(true));
            new TALVONIAStudioRegistry().Key.SetValue(DirectConnect.ModemPortValue, lineA + "-missing");
            Assert.False(dc.TestModem(true));

            // The modem answers: the cycle test's dial tests, prompt at offset modemforce
            new TALVONIAStudioRegistry().Key.SetValue(DirectConnect.ModemPortValue, lineA);
            Answer("70000006", "TLK700");
            dc.modemforce = 2;
            // Three open/close cycles show the port can be reopened after each test closes it.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(dc.TestModem(true));
                Assert.True(dc.ModemClient.IsOpen);
                Assert.True(dc.TestModem(false));
                Assert.False(dc.ModemClient.IsOpen);
            }
        }
    }
}
