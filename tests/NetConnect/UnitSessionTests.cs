using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using iLinkUnit;
using NetConnect;
using Xunit;

namespace Tests.NetConnect
{
    /// <summary>
    /// Unit jobs (connect, download, upload, firmware, factory) through DirectConnect as the main
    /// form and NewCustomer drive it, against the iLink unit stand-in on a free loopback port.
    /// The port reaches DirectConnect through the UnitPort registry setting, as Connect(-1) reads it.
    /// </summary>
    [Collection("iLinkUnit")]
    public class UnitSessionTests : IDisposable
    {
        readonly UnitServer unit;
        readonly string dir;

        public UnitSessionTests()
        {
            unit = new UnitServer(0, "K1234567", "TLKDIG", "7.32");
            unit.Start();
            // Connect(-1) takes the port from this registry value, so it must be set before any
            // DirectConnect connects; the shared key is why these tests sit in one collection.
            new TALVONIAStudioRegistry().Key.SetValue(DirectConnect.UnitPortValue, unit.Port);
            dir = Path.Combine(Path.GetTempPath(), "nc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // AppDIR is static, so every test points it at its own temporary directory, which
            // Dispose deletes with its contents.
            logclass.AppDIR = dir;
        }

        public void Dispose()
        {
            unit.Stop();
            Directory.Delete(dir, true);
        }

        // The main form's DirectConnect for the record of unit K1234567 (ConnectToUnit)
        DirectConnect MainFormConnect(string password = "TLKDIG")
        {
            // The three-argument constructor is the main form's; NewCustomer uses the two-argument
            // one.
            DirectConnect dc = new DirectConnect(new BindingNavigator(), new ToolStripLabel(), new ToolStripLabel());
            dc.Global.Unit.SerialNo = "K1234567";
            dc.Global.Unit.IPAddress = "127.0.0.1";
            dc.Global.Unit.Password = password;
            dc.com = 0;
            return dc;
        }

        // MainForm.ConnectToUnit's iLink read sequence
        static void ReadAll(DirectConnect dc)
        {
            // Each read carries StatusMessage so a failure reports the unit's answer rather than a
            // bare false.
            Assert.True(dc.ReadSerialNo(), dc.StatusMessage);
            Assert.True(dc.ReadFirmware(), dc.StatusMessage);
            Assert.True(dc.PreserveStream(0), dc.StatusMessage);
            Assert.True(dc.ReadMACAddress(), dc.StatusMessage);
            Assert.True(dc.ReadMemorySize(), dc.StatusMessage);
            Assert.True(dc.ReadAvailableMemory(), dc.StatusMessage);
            Assert.True(dc.ReadClock(), dc.StatusMessage);
            Assert.True(dc.ReadConfigFile(1), dc.StatusMessage);
            Assert.True(dc.ReadConfigFile(2), dc.StatusMessage);
            Assert.True(dc.ReadChannelAAudioVolume(), dc.StatusMessage);
            Assert.True(dc.ReadChannelABGMVolume(), dc.StatusMessage);
            Assert.True(dc.ReadChannelBAudioVolume(), dc.StatusMessage);
            Assert.True(dc.ReadChannelBBGMVolume(), dc.StatusMessage);
            Assert.True(dc.ReadConnectBackIPAddress1(), dc.StatusMessage);
            Assert.True(dc.ReadConnectBackIPAddress2(), dc.StatusMessage);
            Assert.True(dc.ReadConnectBackPort(), dc.StatusMessage);
            Assert.True(dc.ReadLibrary(false), dc.StatusMessage);
            Assert.True(dc.GetLCD(), dc.StatusMessage);
            Assert.True(dc.ReadStreams(false, true), dc.StatusMessage);
            Assert.True(dc.GetProxy(), dc.StatusMessage);
            // Passes the firmware that ReadFirmware stored above, so this call must stay after
            // that read.
            Assert.True(dc.GetExtendedCommands(dc.Global, dc.Global.Unit.Firmware), dc.StatusMessage);
            Assert.True(dc.ReadLocalVolumeControl(), dc.StatusMessage);
            // Taken from the unit rather than asserted; PlayLogIsSwitchedOnTheUnit relies on it
            // being false here.
            dc.Global.Unit.PlayLogEnabled = dc.isPlayLogEnabled();
        }

        string AudioFile(string name, int size)
        {
            string path = Path.Combine(dir, name);
            // The i * 7 pattern wraps in a byte (i = 37 gives 259, stored as 3), so the content is
            // neither empty nor a plain count, and a byte compare catches shifted or cut data.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        [Fact]
        public void ConnectReadsTheUnit()
        {
            // Unit slots count from 1 and Global.Library from 0, so unit slot 3 is read into
            // Library[2].
            unit.Library[3] = new UnitServer.LibraryFile { FileID = "00000042", Genre = "Jazz", Name = "intro.mp3", Data = new byte[2048] };
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);

            Assert.Equal("K1234567", dc.Global.Unit.SerialNo);
            Assert.Equal("7.32", dc.Global.Unit.Firmware);
            Assert.Equal(unit.Mac, dc.Global.Unit.MACAddress);
            Assert.Equal(512L * 1048576, dc.Global.Unit.TotalMemory);
            // 536,870,912 total − 2,048 for the file − 52,428,800 = 484,440,064 bytes available.
            Assert.Equal(512L * 1048576 - 2048 - 50L * 1048576, dc.Global.Unit.AvailableMemory);
            Assert.Equal("00000042", dc.Global.Library[2].FileID);
            Assert.Equal("intro.mp3", dc.Global.Library[2].FileName);
            // An empty slot reads back with the FileID "----".
            Assert.Equal("----", dc.Global.Library[0].FileID);
            Assert.Equal(50, dc.Global.Unit.ChannelAAudioVolume);
            Assert.Equal((ushort)3002, dc.Global.Unit.ConnectBackPort);
            Assert.Equal((ushort)3020, dc.Global.Unit.ConnectBackPort2);
            Assert.Equal(10, dc.Global.Unit.ConnectBackDay);    // no config file on the unit yet
            Assert.True(dc.IsTCPConnected());
            Assert.True(dc.Disconnect());
            Assert.False(dc.IsTCPConnected());
        }

        [Fact]
        public void NewCustomerByConnectReadsSerialFirmwareAndMac()
        {
            // NewCustomer's constructor; its Firmware starts as "06.01" and must be replaced by
            // the unit's "7.32".
            DirectConnect dc = new DirectConnect(new StatusStrip(), new ToolStripStatusLabel());
            dc.com = 0;
            dc.Global.Unit.Firmware = "06.01";
            dc.Global.Unit.IPAddress = "127.0.0.1";
            dc.Global.Unit.Password = "TLKDIG";
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            // These results are not asserted; the fields they fill are checked below.
            dc.ReadSerialNo();
            dc.ReadFirmware();
            dc.ReadMACAddress();
            Assert.True(dc.ReadClock());
            Assert.True(dc.WriteClock());
            Assert.True(dc.ReadConfigFile(1));
            Assert.Equal("K1234567", dc.Global.Unit.SerialNo);
            Assert.Equal("7.32", dc.Global.Unit.Firmware);
            Assert.Equal(unit.Mac, dc.Global.Unit.MACAddress);
            dc.Disconnect();
        }

        [Fact]
        public void RefusedLogonFailsTheConnect()
        {
            DirectConnect dc = MainFormConnect("WRONG");
            // A refused logon must fail the connect and leave no TCP connection open.
            Assert.False(dc.Connect(-1));
            Assert.Equal("Logon failure, Incorrect Password", dc.StatusMessage);
            Assert.False(dc.IsTCPConnected());
        }

        [Fact]
        public void UploadedLibraryAndConfigReadBack()
        {
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);
            TALVONIAStudioGlobal g = dc.Global;
            string song = AudioFile("song.mp3", 5000);
            // Global slot 0 goes to unit slot 1, which is checked against the file's bytes after
            // the upload.
            g.Library[0] = new TALVONIAStudioGlobal.TALVONIAStudioLibrary { FileNumber = 1, FileID = "00000007", FileName = "song.mp3", FilePath = song, FileSize = 5000, Genre = "Rock" };
            g.Unit.ChannelAAudioVolume = 77;
            g.Unit.ChannelABGMVolume = 33;
            g.Unit.ChannelBAudioVolume = 60;
            g.Unit.ConnectBackIPAddress1 = "127.0.0.2";
            g.Unit.ConnectBackPort = 3018;
            // the connect-back window as the iLINK tab sets it; the unit had none
            g.Unit.ConnectBackDay = 3;
            g.Unit.ConnectBackStartTime = new DateTime(2010, 1, 1, 2, 15, 0);
            g.Unit.ConnectBackStopTime = new DateTime(2010, 1, 1, 4, 0, 0);
            g.Unit.ConnectBackRetries = 6;
            g.Unit.ConnectBackMins = 5;
            g.Unit.FadeTimeIN = 5;
            g.Unit.FadeTimeOUT = 2;
            // schedule 1 plays list 1
            g.ChannelAPlaySchedule[1] = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule { Type = 2, DayOfWeek = 127, StartYear = 2024, StartMonth = 5, StartDay = 6, StartHours = 8, StopYear = 2024, StopMonth = 5, StopDay = 6, StopHours = 17, Repeat = true, Action = 1 };
            // The count covers indices 0 and 1, so schedule 1 is uploaded.
            g.Unit.NumberChannelAPlaySchedules = 2;
            g.ChannelAPlayList[0] = new TALVONIAStudioGlobal.TALVONIAStudioPlayList { PlayListName = "Main", Type = 1, Entries = 2, PlaySlot = new ushort[] { 1, 1 } };
            g.Unit.NumberChannelAPlayLists = 1;
            g.Unit.Values["StreamName1"].Value = "Radio";
            g.Unit.Values["StreamIp1"].Value = "http://127.0.0.1:8000/live";
            g.Unit.LCDLine1 = "Hello";
            g.Unit.LCDLine2 = "World";

            // MainForm.UploadUnitData's iLink sequence
            Assert.True(dc.WriteClock(), dc.StatusMessage);
            Assert.True(dc.WriteConfigFile(1), dc.StatusMessage);
            Assert.True(dc.WriteConfigFile(2), dc.StatusMessage);
            Assert.True(dc.WriteLibrary(), dc.StatusMessage);
            // Follows WriteLibrary as in UploadUnitData, so the memory figure reflects the files
            // just written.
            Assert.True(dc.ReadAvailableMemory(), dc.StatusMessage);
            Assert.True(dc.WriteStreams(), dc.StatusMessage);
            Assert.True(dc.WriteStreamSettings(), dc.StatusMessage);
            Assert.True(dc.SetProxy(), dc.StatusMessage);
            Assert.True(dc.SetPermission(logclass.UnitPermissions), dc.StatusMessage);
            Assert.True(dc.SetLCD(), dc.StatusMessage);
            dc.ControlPlayLog();
            Assert.True(dc.SetExtendedCommands(), dc.StatusMessage);
            Assert.True(dc.LoadConfigFile(), dc.StatusMessage);
            Assert.True(dc.WriteConnectBackPort(), dc.StatusMessage);
            Assert.True(dc.ReadConnectBackPort(), dc.StatusMessage);
            dc.Disconnect();

            // The unit must hold the local file byte for byte.
            Assert.Equal(File.ReadAllBytes(song), unit.Library[1].Data);

            // the next connect starts from the record's library, as ConnectToUnit shares it
            DirectConnect back = MainFormConnect();
            // The same array, not a copy, so the read can recognise the record's files and keep
            // their paths.
            back.Global.Library = g.Library;
            Assert.True(back.Connect(-1), back.StatusMessage);
            ReadAll(back);
            TALVONIAStudioGlobal r = back.Global;
            Assert.Equal("00000007", r.Library[0].FileID);
            Assert.Equal(song, r.Library[0].FilePath);    // same file: the local path is kept
            Assert.Equal("Rock", r.Library[0].Genre);
            Assert.Equal(77, r.Unit.ChannelAAudioVolume);
            Assert.Equal(33, r.Unit.ChannelABGMVolume);
            Assert.Equal(60, r.Unit.ChannelBAudioVolume);
            Assert.Equal("127.0.0.2", r.Unit.ConnectBackIPAddress1);
            Assert.Equal((ushort)3018, r.Unit.ConnectBackPort);
            Assert.Equal(5, r.Unit.FadeTimeIN);
            Assert.Equal(2, r.Unit.FadeTimeOUT);
            Assert.Equal(2, r.Unit.NumberChannelAPlaySchedules);
            Assert.Equal(3, r.Unit.ConnectBackDay);
            Assert.Equal(5, r.Unit.ConnectBackMins);
            Assert.Equal(6, r.Unit.ConnectBackRetries);
            Assert.Equal(2, r.Unit.ConnectBackStartTime.Hour);
            Assert.Equal(15, r.Unit.ConnectBackStartTime.Minute);
            Assert.Equal(4, r.Unit.ConnectBackStopTime.Hour);
            Assert.Equal(17, r.ChannelAPlaySchedule[1].StopHours);
            Assert.True(r.ChannelAPlaySchedule[1].Repeat);
            Assert.Equal(1, r.Unit.NumberChannelAPlayLists);
            Assert.Equal(2, r.ChannelAPlayList[0].Entries);
            Assert.Equal(1, r.ChannelAPlayList[0].PlaySlot[1]);
            Assert.Equal("Radio", r.Unit.Values["StreamName1"].Value);
            Assert.Equal("http://127.0.0.1:8000/live", r.Unit.Values["StreamIp1"].Value);
            Assert.StartsWith("Hello", r.Unit.LCDLine1);
            // Zero: the library read from the unit agrees with the record.
            Assert.Equal(0, back.LibraryMismatch);

            // an emptied slot is removed from the unit on the next upload; a window set to NEVER stays NEVER
            r.Library[0].FileID = "----";
            r.Unit.ConnectBackDay = 10;
            // The config goes before the library, as on upload; ConnectBackDay 10 must survive the
            // round trip.
            Assert.True(back.WriteConfigFile(1), back.StatusMessage);
            Assert.True(back.WriteLibrary(), back.StatusMessage);
            Assert.Empty(unit.Library);
            Assert.True(back.ReadConfigFile(1), back.StatusMessage);
            Assert.Equal(10, back.Global.Unit.ConnectBackDay);
            back.Disconnect();
        }

        [Fact]
        public void LibraryUploadRefusedWhenTheUnitIsFull()
        {
            // A 1 MB unit cannot take the 2 MB file below.
            unit.MemoryMB = 1;
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            dc.Global.Library[0] = new TALVONIAStudioGlobal.TALVONIAStudioLibrary { FileID = "00000009", FileName = "big.mp3", FilePath = AudioFile("big.mp3", 2 * 1048576), FileSize = 2 * 1048576 };
            Assert.False(dc.WriteLibrary());
            Assert.Equal(1, dc.MemoryFull);
            // The refusal happens before any data reaches the unit.
            Assert.Empty(unit.Library);
        }

        [Fact]
        public void FirmwareUpdateLoadsTheImage()
        {
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);
            // The image named "7.33.02.tar" must leave both the unit and the record at firmware
            // "7.33", with one reboot.
            Assert.True(dc.UpdateFirmware(AudioFile("7.33.02.tar", 4000)), dc.StatusMessage);
            Assert.Equal("7.33", unit.Firmware);
            Assert.Equal("7.33", dc.Global.Unit.Firmware);
            Assert.Equal(1, unit.Reboots);
            // The unit has rebooted, so the client side is closed rather than disconnected.
            dc.ClientClose();

            DirectConnect again = MainFormConnect();
            Assert.True(again.Connect(-1), again.StatusMessage);
            // An empty image is refused and the firmware stays "7.33".
            Assert.False(again.UpdateFirmware(AudioFile("7.34.01.tar", 0)));
            Assert.Equal("7.33", unit.Firmware);
        }

        [Fact]
        public void FactoryResetRestoresTheUnit()
        {
            unit.Library[1] = new UnitServer.LibraryFile { FileID = "00000001", Genre = "", Name = "a.mp3", Data = new byte[10] };
            unit.Password = "SECRET";
            DirectConnect dc = MainFormConnect("SECRET");
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            Assert.True(dc.FactoryReset(), dc.StatusMessage);
            Assert.Empty(unit.Library);
            // Besides clearing the library, a reset puts back the default password.
            Assert.Equal("TLKDIG", unit.Password);
            Assert.Equal(1, unit.Reboots);
            // Gives the unit's close after its reboot time to reach the client before the
            // connection state is read.
            System.Threading.Thread.Sleep(200);
            Assert.False(dc.IsTCPConnected());
        }

        [Fact]
        public void FactoryTabWritesANewSerialAndChats()
        {
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);
            dc.WriteSerialNo("K7654321");
            Assert.Equal("K7654321", unit.Serial);
            // The stored serial may keep a carriage return from the unit's reply, so it is
            // stripped before comparing.
            Assert.Equal("K7654321", dc.Global.Unit.SerialNo.Replace("\r", ""));
            Assert.Equal(logclass.TypeString("K7654321", false), dc.Global.Unit.UnitType);
            // A factory reply starts with a \x01 byte and ends with "\r"; Substring(1) drops the
            // leading byte.
            Assert.Equal("RFW7.32\r", dc.FactoryChat("RFW").Substring(1));
            // An unknown command is answered with NAK.
            Assert.StartsWith("\x01NAK", dc.FactoryChat("ZZZ"));
            dc.Disconnect();
        }

        [Fact]
        public void PlayLogIsSwitchedOnTheUnit()
        {
            unit.Library[1] = new UnitServer.LibraryFile { FileID = "00000001", Genre = "", Name = "a.mp3", Data = new byte[10] };
            DirectConnect dc = MainFormConnect();
            Assert.True(dc.Connect(-1), dc.StatusMessage);
            ReadAll(dc);
            Assert.False(dc.Global.Unit.PlayLogEnabled);
            dc.Global.Unit.PlayLogEnabled = true;
            dc.ControlPlayLog();
            Assert.True(dc.isPlayLogEnabled());
            Assert.True(dc.LoadConfigFile());
            Assert.Single(unit.PlayLog);
            Assert.StartsWith("1,00000001,A,", unit.PlayLog[0]);
            dc.Disconnect();
        }
    }
}
