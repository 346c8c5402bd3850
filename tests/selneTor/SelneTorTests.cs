using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using global::selneTor;
using Xunit;

namespace Tests.Utilities
{
    /// <summary>
    /// selneTor's three jobs through its MainForm: the scan (announcements sent to UDP 8192 on
    /// loopback), the IP set-up broadcast (sent only inside a network namespace the test makes for
    /// its thread, where loopback is the only interface) and the connect-back server test.
    /// </summary>
    public class SelneTorTests
    {
        /// <summary>
        /// Reads an instance field by name, public or not. A wrong name makes GetField return null,
        /// so GetValue then throws a NullReferenceException instead of an assertion message.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        // events: false where the windows belong to another thread, whose own loop runs them (under Mono a
        // second thread reading the display races with it).
        static void Pump(Func<bool> done, string what, int ms = 15000, bool events = true)
        {
            // The condition is checked before any pumping, so one that already holds returns at
            // once. Otherwise it is polled every 20 ms until the limit, then the assertion fails
            // the test.
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out waiting for " + what);
                if (events) Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static Form OpenForm(Func<Form, bool> match)
        {
            // The open forms are copied to an array first, so the match runs over a fixed list.
            // Only visible forms count.
            return Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Visible && match(f));
        }

        static int FreePort()
        {
            // Port 0 lets the system choose. The listener is stopped again so the caller can bind
            // the returned port itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void ScanListsAnnouncedUnitOncePerMac()
        {
            MainForm form = new MainForm();
            form.Show();
            ListView list = Field<ListView>(form, "iLinkUnitListView");
            byte[] unit = Encoding.ASCII.GetBytes("iLink:192.168.1.50-00-11-22-33-44-55-K1234567");
            // The second announcement has no serial field, so its row is expected to show an empty
            // serial.
            byte[] oldUnit = Encoding.ASCII.GetBytes("iLink:192.168.1.51-00-11-22-33-44-66");
            using (UdpClient udp = new UdpClient())
            {
                // The scan thread binds 8192 once the form is shown; repeat until it hears.
                Pump(() => { udp.Send(unit, unit.Length, "127.0.0.1", 8192); return list.Items.Count > 0; }, "first unit");
                // The first unit may already have been sent many times by the retry loop. Sending
                // it again checks that repeats of one MAC never add a second row.
                udp.Send(unit, unit.Length, "127.0.0.1", 8192);
                udp.Send(oldUnit, oldUnit.Length, "127.0.0.1", 8192);
                Pump(() => list.Items.Count >= 2, "second unit");
            }
            // Rows are sorted by MAC (sub-item 1) so the checks do not depend on arrival order.
            // Sub-items 2 and 3 are IP and serial.
            string[][] rows = list.Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text }).OrderBy(r => r[0]).ToArray();
            form.Close();
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "00-11-22-33-44-55", "192.168.1.50", "K1234567" }, rows[0]);
            Assert.Equal(new[] { "00-11-22-33-44-66", "192.168.1.51", "" }, rows[1]);
        }

        [DllImport("libc", SetLastError = true)]
        static extern int unshare(int flags);
        /// <summary>
        /// The Linux flag that asks unshare for a new network namespace.
        /// </summary>
        const int CLONE_NEWNET = 0x40000000;

        [Fact]
        public void AssignIPBroadcastsPacketFromDialogAnswers()
        {
            string packet = null;
            Exception error = null;
            // The form is created on this thread so it, its dialogs and its broadcast all live
            // inside the namespace. The test thread answers the dialogs through Invoke.
            Thread unitNet = new Thread(() =>
            {
                try
                {
                    // A new network namespace for this thread (and the threads it starts): loopback
                    // only, with the broadcast route on it, so the packet cannot leave the machine.
                    Assert.True(unshare(CLONE_NEWNET) == 0, "cannot make a network namespace (needs CAP_SYS_ADMIN): errno " + Marshal.GetLastWin32Error());
                    // Loopback starts down in a new namespace. The default route on lo gives the
                    // broadcast somewhere to go, and any nonzero exit stops the test here.
                    foreach (string args in new[] { "link set lo up", "route add default dev lo" })
                    {
                        Process ip = Process.Start(new ProcessStartInfo("ip", args) { UseShellExecute = false });
                        ip.WaitForExit();
                        Assert.Equal(0, ip.ExitCode);
                    }
                    // Nothing is sent until it is proven that loopback is the only interface.
                    Assert.All(NetworkInterface.GetAllNetworkInterfaces(), n => Assert.Equal(NetworkInterfaceType.Loopback, n.NetworkInterfaceType));
                    // The receiver is bound before the click so the broadcast cannot arrive before
                    // anyone listens.
                    using (UdpClient rx = new UdpClient(new IPEndPoint(IPAddress.Any, 10001)))
                    {
                        // After 10 s, Receive throws a SocketException, which is caught below and
                        // reported as the error.
                        rx.Client.ReceiveTimeout = 10000;
                        MainForm form = new MainForm();
                        form.Show();
                        // PerformClick does not return until the dialog and the notice it opens
                        // are closed, and this thread runs their message loop meanwhile.
                        Field<Button>(form, "AssignIPButton").PerformClick();
                        IPEndPoint from = null;
                        packet = Encoding.ASCII.GetString(rx.Receive(ref from));
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The failure is carried back to the test thread, where Assert.Null reports it
                    // as this test's failure.
                    error = ex;
                }
            }) { IsBackground = true }; // a failed test leaves it in its dialog; it must not keep the test host alive
            unitNet.Start();

            // The user's answers in the dialog, then the "sent" notice
            Form dialog = null;
            // The wait also ends if the thread has died, for example when unshare failed, so its
            // own error is reported instead of a timeout.
            Pump(() => (dialog = OpenForm(f => f is NetworkAddress)) != null || !unitNet.IsAlive, "the Assign IP dialog", events: false);
            if (dialog != null)
            {
                // The dialog belongs to the other thread, so its fields are set on that thread.
                dialog.Invoke((MethodInvoker)(() =>
                {
                    Field<TextBox>(dialog, "MACAddressText").Text = "00-1A-2B-3C-4D-5E";
                    Field<TextBox>(dialog, "IPAddressText").Text = "192.168.5.20";
                    Field<TextBox>(dialog, "SubnetMaskText").Text = "255.255.255.0";
                    Field<TextBox>(dialog, "DefaultGatewayText").Text = "192.168.5.1";
                    Field<Button>(dialog, "OKButton").PerformClick();
                }));
                Form notice = null;
                Pump(() => (notice = OpenForm(f => f.Text == "Assign IP" && !(f is NetworkAddress))) != null || !unitNet.IsAlive, "the sent notice", events: false);
                if (notice != null) notice.Invoke((MethodInvoker)notice.Close);
            }
            unitNet.Join();
            Assert.Null(error);
            // Dashes in the MAC become dots, so "00-1A-2B-3C-4D-5E" is sent as
            // "00.1A.2B.3C.4D.5E". The fields follow the "\x01NCM:1:" prefix, joined by colons.
            Assert.Equal("\x01NCM:1:00.1A.2B.3C.4D.5E:192.168.5.20:255.255.255.0:192.168.5.1", packet);
        }

        // Runs the connect-back test against 127.0.0.1:port and returns the caption of its answer.
        static string ConnectBackTest(int port, int localPort)
        {
            MainForm form = new MainForm();
            form.Show();
            Field<Control>(form, "ConnectBackServerIPAddressText").Text = "127.0.0.1";
            Field<TextBox>(form, "ConnectBackServerPortText").Text = port.ToString();
            Field<TextBox>(form, "LocalUnitPort").Text = localPort.ToString();
            Button test = Field<Button>(form, "TestConnectBackServerButton");
            test.PerformClick();
            Form answer = null;
            Pump(() => (answer = OpenForm(f => f.Text.StartsWith("Test "))) != null, "the test's answer");
            string caption = answer.Text;
            answer.Invoke((MethodInvoker)answer.Close);
            // Waiting for the button to be enabled again lets the test's work finish before the
            // form closes.
            Pump(() => test.Enabled, "the button to come back");
            form.Close();
            return caption;
        }

        [Fact]
        public void ConnectBackTestReachesListeningServerFromLocalUnitPort()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int localPort = FreePort();
            try
            {
                Assert.Equal("Test Successful", ConnectBackTest(((IPEndPoint)server.LocalEndpoint).Port, localPort));
                // The connection waits in the backlog, and its remote port must be the one typed
                // as the local unit port.
                Assert.True(server.Pending());
                using (Socket s = server.AcceptSocket())
                    Assert.Equal(localPort, ((IPEndPoint)s.RemoteEndPoint).Port);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ConnectBackTestFailsAgainstClosedPort()
        {
            // Nothing listens on the first port, so the connect is refused.
            Assert.Equal("Test Failed", ConnectBackTest(FreePort(), FreePort()));
        }
    }
}
