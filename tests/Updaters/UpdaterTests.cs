/*
 * Test support for update checks, plus the HTTP updater tests. UpdateServer starts python3 serving
 * a fresh temp folder over HTTP or FTP on a port it finds free, and waits until that port accepts
 * connections; Put writes the files the server then serves. UpdaterTestHelp sets a registry value
 * around a body and restores it, runs the body on its own STA thread, pumps messages until a
 * condition holds or 20 seconds pass, and reads private fields by reflection. HttpUpdaterTests
 * chain these together: serve a version file, point UpdateAPIBase at the server, run Updater on
 * the UI thread with a FormContext, then check its label text and the downloaded files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using Microsoft.Win32;
using Xunit;

namespace Tests.Updaters
{
    /// <summary>
    /// An update server stand-in on a free loopback port over a fresh folder: python3's http.server,
    /// or stubs/UpdateServer/ftpd.py (Debian's python3-pyftpdlib). Stopped and removed on Dispose.
    /// </summary>
    sealed class UpdateServer : IDisposable
    {
        readonly Process process;
        public int Port { get; }
        /// <summary>
        /// A GUID-named folder per instance, so no server serves files left behind by another.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "update-server-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// args turns the port and the quoted folder into python3's command line.
        /// </summary>
        UpdateServer(Func<int, string, string> args)
        {
            Directory.CreateDirectory(Folder);
            // Port 0 lets the system pick a free port; the listener is stopped at once so python3
            // can bind to that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Stderr is redirected and read into an empty handler, which keeps server logging out
            // of test output and stops a full pipe from stalling the server.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", args(Port, "\"" + Folder + "\"")) { UseShellExecute = false, RedirectStandardError = true });
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // Up to 101 connection attempts, 100 ms apart. For i from 0 to 99 a refused connection
            // sleeps and retries; at i = 100, or once the process has exited, the filter no longer
            // matches and the SocketException escapes the constructor.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
            }
        }

        public static UpdateServer Http()
        {
            // --directory serves Folder, so a file Put at "server/version" is fetched as
            // /server/version.
            return new UpdateServer((port, folder) => "-m http.server " + port + " --bind 127.0.0.1 --directory " + folder);
        }

        public static UpdateServer Ftp()
        {
            // Walks up from the test binaries' folder and stops at the first folder holding
            // stubs/UpdateServer/ftpd.py.
            string script = null;
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && script == null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "stubs", "UpdateServer", "ftpd.py"))) script = Path.Combine(dir.FullName, "stubs", "UpdateServer", "ftpd.py");
            // The script gets the folder, then the port, then two login arguments, in that order.
            return new UpdateServer((port, folder) => "\"" + script + "\" " + folder + " " + port + " publicftp \"<FTP_PASSWORD>\"");
        }

        public void Put(string path, string text)
        {
            // path is relative to Folder, and any folders it names are created first.
            string file = Path.Combine(Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        public void Dispose()
        {
            // The process is killed and given up to 5 seconds to exit before its folder is
            // deleted.
            if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Posts to one form's thread. Mono's WindowsFormsSynchronizationContext posts to the thread that first
    /// made one in the process (the program's only UI thread, but any earlier test's thread here).
    /// </summary>
    sealed class FormContext : SynchronizationContext
    {
        readonly Control form;
        public FormContext(Control form) { this.form = form; }
        /// <summary>
        /// Post queues the callback on the form's thread through BeginInvoke; Send is not
        /// overridden, so it keeps the base behaviour of running the callback directly on the
        /// caller.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) { form.BeginInvoke(d, state); }
    }

    static class UpdaterTestHelp
    {
        /// <summary>Sets one value of the program's registry key for the body, then restores it.</summary>
        public static void WithSetting(string name, string value, Action body)
        {
            RegistryKey key = new TALVONIAStudioRegistry().Key;
            // A null value means the setting did not exist, so the finally block deletes it
            // instead of writing it back; passing false to DeleteValue means a missing value does
            // not throw.
            object saved = key.GetValue(name);
            key.SetValue(name, value);
            try { body(); }
            finally
            {
                if (saved == null) key.DeleteValue(name, false);
                else key.SetValue(name, saved);
            }
        }

        /// <summary>Runs body on a thread of its own, as the program's UI thread.</summary>
        public static void OnUiThread(Action body)
        {
            // An exception on the UI thread is caught and then rethrown on the test thread after
            // Join, so the test fails normally instead of the thread crashing the run.
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
            });
            // Windows Forms controls expect a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        public static void PumpUntil(Func<bool> done)
        {
            // Pumps messages every 20 ms. A timeout is not reported here, so the caller's next
            // assertion is what detects it.
            for (Stopwatch sw = Stopwatch.StartNew(); !done() && sw.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(20))
                Application.DoEvents();
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads only non-public instance fields declared on the object's runtime type.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }

    /// <summary>Help ▸ Check for Updates as the main form attaches it: BrinoFen.Updater against an HTTP server.</summary>
    [Collection("Registry")]
    public class HttpUpdaterTests
    {
        // C:\temp and the program's firmware folder, through the program's own folder logic.
        static readonly string TempDir = logclass.RootDir + "temp";
        /// <summary>
        /// The folder of firmware already on hand; one test places a matching tar here so that
        /// version counts as known.
        /// </summary>
        static readonly string FirmwareDir = Path.Combine(logclass.AppDIR, "firmware", "v7.xx_units_only", "7.32.xx");

        // Serves the given versions, then checks for updates on a UI thread with the setting pointing here.
        static void Check(string studio, string firmware, Action<Updater> body, bool serveFirmware = true)
        {
            Directory.CreateDirectory(TempDir);
            Directory.CreateDirectory(FirmwareDir);
            // Files left by earlier runs are deleted so the File.Exists checks reflect only this
            // run.
            File.Delete(Path.Combine(TempDir, "iConnect Studio Installer.exe"));
            File.Delete(Path.Combine(TempDir, firmware + ".tar"));
            using (UpdateServer http = UpdateServer.Http())
            {
                // The version document lists the studio version, the firmware name and a token;
                // the installer and firmware tar sit beside it.
                http.Put("server/version", "{\"studio\": \"" + studio + "\", \"firmware\": \"" + firmware + "\", \"token\": \"t0k3n\"}");
                http.Put("server/iConnect Studio Installer.exe", "installer " + studio);
                // When serveFirmware is false the tar is never served, so its download fails.
                if (serveFirmware) http.Put("server/" + firmware + ".tar", "firmware " + firmware);
                UpdaterTestHelp.WithSetting("UpdateAPIBase", "http://127.0.0.1:" + http.Port, () => UpdaterTestHelp.OnUiThread(() =>
                {
                    Updater updater = new Updater(true);
                    // The context is set before checkForUpdates, so anything the updater posts
                    // runs on the tmp form's thread, which is this one. tmp is closed in the
                    // finally block so the thread can end.
                    SynchronizationContext.SetSynchronizationContext(new FormContext(UpdaterTestHelp.Field<Form>(updater, "tmp")));
                    updater.checkForUpdates();
                    try { body(updater); }
                    finally { UpdaterTestHelp.Field<Form>(updater, "tmp").Close(); }
                }));
            }
        }

        static string Download(Updater updater, int files)
        {
            UpdaterTestHelp.Field<Button>(updater, "download").PerformClick();
            // Waits until the updater's done counter reaches the expected number of files, then
            // returns the status text.
            UpdaterTestHelp.PumpUntil(() => UpdaterTestHelp.Field<int>(updater, "done") == files);
            return UpdaterTestHelp.Field<Label>(updater, "lbl1").Text;
        }

        [Fact]
        public void NewerStudioAndFirmwareAreOfferedAndDownloaded()
        {
            Check("99.0.0.0", "iLink_v7_99_01", updater =>
            {
                Assert.StartsWith("There is an update available", UpdaterTestHelp.Field<Label>(updater, "lbl1").Text);
                Assert.StartsWith("Download complete. Would you like to install", Download(updater, 2));
            });
            Assert.Equal("installer 99.0.0.0", File.ReadAllText(Path.Combine(TempDir, "iConnect Studio Installer.exe")));
            Assert.Equal("firmware iLink_v7_99_01", File.ReadAllText(Path.Combine(TempDir, "iLink_v7_99_01.tar")));
        }

        [Fact]
        public void OnlyNewFirmwareIsDownloadedAndCompletes()
        {
            // The studio version equals the assembly's own, so only the firmware is fetched (one
            // file) and no installer is written.
            Check(typeof(Updater).Assembly.GetName().Version.ToString(), "iLink_v7_99_02", updater =>
            {
                Assert.Equal("Download complete.", Download(updater, 1));
                Assert.True(UpdaterTestHelp.Field<Button>(updater, "ignore").Enabled);
            });
            Assert.True(File.Exists(Path.Combine(TempDir, "iLink_v7_99_02.tar")));
            Assert.False(File.Exists(Path.Combine(TempDir, "iConnect Studio Installer.exe")));

            // A download that fails is reported as failed, and the window can be closed.
            Check(typeof(Updater).Assembly.GetName().Version.ToString(), "iLink_v7_99_03", updater =>
            {
                Assert.StartsWith("Download failed: ", Download(updater, 1));
                Assert.True(UpdaterTestHelp.Field<Button>(updater, "ignore").Enabled);
            }, false);
        }

        [Fact]
        public void SameStudioAndKnownFirmwareReportNoUpdate()
        {
            Directory.CreateDirectory(FirmwareDir);
            // A tar named like the served firmware is placed in FirmwareDir, which makes that
            // firmware known. The finally block removes it so other tests still see the firmware
            // as new.
            string known = Path.Combine(FirmwareDir, "iLink_v7_32_06.tar");
            File.WriteAllText(known, "");
            try
            {
                Check(typeof(Updater).Assembly.GetName().Version.ToString(), "iLink_v7_32_06", updater =>
                {
                    Assert.Equal("There are no updates available at this time.", UpdaterTestHelp.Field<Label>(updater, "lbl1").Text);
                    Assert.False(UpdaterTestHelp.Field<Button>(updater, "download").Visible);
                });
            }
            finally { File.Delete(known); }
        }
    }
}
