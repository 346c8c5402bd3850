using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using BrinoFen;
using syneNex;
using Xunit;

namespace Tests.Updaters
{
    /// <summary>Check for Updates through syneNex.UpdateWindow (MainForm.MenuEvents.cs) against an FTP server.</summary>
    [Collection("Registry")]
    public class FtpUpdateWindowTests
    {
        // C:\temp through the program's own folder logic.
        static readonly string TempDir = logclass.RootDir + "temp";

        // The local Update Manager next to the program, product version 2015.0.0.5.
        static void InstallUpdateManager()
        {
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("UpdateManager"), AssemblyBuilderAccess.Save, logclass.AppDIR);
            ab.DefineDynamicModule("UpdateManager.exe", "UpdateManager.exe");
            ab.DefineVersionInfoResource("Update Manager", "2015.0.0.5", "", "", "");
            ab.Save("UpdateManager.exe");
        }

        // Serves the allowed ID codes and Update Manager files, runs the check and returns the window's answer.
        static string Check(string allowed, string idcode, params string[] files)
        {
            InstallUpdateManager();
            Directory.CreateDirectory(TempDir);
            string text = null;
            using (UpdateServer ftp = UpdateServer.Ftp())
            {
                ftp.Put("Update/Allowed/" + allowed, "");
                foreach (string f in files)
                {
                    ftp.Put("Update/UpdateManager/" + f, "update manager " + f);
                    File.Delete(Path.Combine(TempDir, f));
                }
                UpdaterTestHelp.WithSetting("UpdateFTPServer", "127.0.0.1:" + ftp.Port, () => UpdaterTestHelp.OnUiThread(() =>
                {
                    UpdateWindow window = new UpdateWindow(Point.Empty, new Size(800, 600));
                    window.Show();
                    window.Start(idcode);
                    text = UpdaterTestHelp.Field<Label>(window, "label1").Text;
                    UpdaterTestHelp.PumpUntil(() => false == UpdaterTestHelp.Field<bool>(window, "run"));
                    if (!window.IsDisposed) window.Close();
                }));
            }
            return text;
        }

        [Fact]
        public void NewerUpdateManagerIsFoundAndDownloaded()
        {
            // A file that is no version (readme) is passed over.
            Assert.Equal("Update Manager updated successfully, starting now!", Check("ID1", "ID1", "UM_2015_v3", "UM_2016_v2", "readme", "UM_2015_v7"));
            Assert.Equal("update manager UM_2016_v2", File.ReadAllText(Path.Combine(TempDir, "UM_2016_v2")));
            Assert.False(File.Exists(Path.Combine(TempDir, "UM_2015_v7")));
        }

        [Fact]
        public void SameVersionReportsNoUpdate()
        {
            Assert.Equal("No Updates Available...", Check("ID1", "ID1", "UM_2015_v5", "UM_2014_v9"));
            Assert.False(File.Exists(Path.Combine(TempDir, "UM_2015_v5")));
        }

        [Fact]
        public void RefusedIdCodeGetsNoUpdate()
        {
            // The server answers 550 for an ID code that is not in Update/Allowed.
            Assert.Equal("No Updates Available...", Check("ID1", "ID2", "UM_2016_v2"));
            Assert.False(File.Exists(Path.Combine(TempDir, "UM_2016_v2")));
        }
    }
}
