/*
 * Finds units that announce themselves by UDP broadcast, sends them IP settings by broadcast, and
 * tests a connect-back server, all from one form. Each network task runs on its own
 * lowest-priority worker thread: the scan thread listens on port 8192, the load-IP thread
 * broadcasts to port 10001, and the test thread calls DirectConnect. Worker threads touch the list
 * and the test button only through Invoke, so those updates run on the UI thread. A one-second
 * timer ends each scan after 30 ticks. The Shutdown flag and the Server socket are shared, so
 * StopScan can end the scan thread's blocked receive.
 */
using System;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using NetConnect;
using BrinoFen;

namespace selneTor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Signatures used with Invoke so worker threads can re-enable the test button and add list
		/// rows on the UI thread.
		/// </summary>
		private delegate void ButtonDelegate(bool Enabled);
		private delegate void ListViewDelegate(string MAC, string IP, string Serial);
		private Assembly Assembly = Assembly.GetExecutingAssembly();
		private AssemblyProductAttribute AssemblyProduct;

		private TALVONIAStudioRegistry Registry = new TALVONIAStudioRegistry();
		private DirectConnect DirectConnect;
		private NetworkAddress NetworkAddress;

		private Socket Client;
		private Socket Server;
		private IPEndPoint ClientIPEndPoint;
		private IPEndPoint ServerIPEndPoint;
		private EndPoint ClientEndPoint;
		private EndPoint ServerEndPoint;

		/// <summary>
		/// Reused for each new row, and only touched inside UpdateListView on the UI thread.
		/// </summary>
		private ListViewItem ListViewItem;
		private ListViewColumnSorter iLinkUnitListViewColumnSorter = new ListViewColumnSorter();

		private Thread ilinkScanNetworkThread;
		private Thread ilinkLoadIPThread;
		private Thread ConnectBackTestThread;
		/// <summary>
		/// Sent as a single leading character before the text of each configuration packet.
		/// </summary>
		private const byte PACKET_START = 0x01;
		private int iLinkBroadcastListenPort = 8192;
		private int iLinkLoadIPBroadcastPort = 10001;
		/// <summary>
		/// Receive state written only by the scan thread; 256 bytes caps the length of one parsed
		/// announcement.
		/// </summary>
		private byte[] RxByteBuffer;
		/// <summary>
		/// False while a scan runs. StartScan clears it and StopScan sets it; the scan loop and the
		/// Scan button both branch on it.
		/// </summary>
		private bool Shutdown = false;
		private bool Exists = false;
		private int RxBytes;
		private int TimerCount;
		private int iLinkCount;
		private string RxBuffer = "";

		public MainForm()
		{
			InitializeComponent();

			// Iniitalize ListView Sorting
			iLinkUnitListView.ListViewItemSorter = iLinkUnitListViewColumnSorter;

			// Default value. ConnectBackTest converts it with Convert.ToInt32, so non-numeric text
			// throws and ends in that method's catch.
			LocalUnitPort.Text = "10001";
		}

		/// <summary>
		/// Indexing [0] throws if the assembly has no product attribute. A scan starts as soon as
		/// the form first appears.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Obtain Product Title From Assembly
			AssemblyProduct = (AssemblyProductAttribute)Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
			this.Text = AssemblyProduct.Product;

			// Scan Network for iLink Units from iLink Broadcast
			StartScan();
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// StopScan comes first so the listening socket is closed before the remaining worker
			// threads are aborted.
			StopScan();

			// kill any unresponded threads->

			if (ilinkScanNetworkThread != null)
			{
				ilinkScanNetworkThread.Abort();
				ilinkScanNetworkThread = null;
			}
			if (ilinkLoadIPThread != null)
			{
				ilinkLoadIPThread.Abort();
				ilinkLoadIPThread = null;
			}
			if (ConnectBackTestThread != null)
			{
				ConnectBackTestThread.Abort();
				ConnectBackTestThread = null;
			}
			
			this.Dispose();
		}

		private void iLinkUnitListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
            // A second click on the current sort column flips its order. Clicking another column
            // starts that column in ascending order.
            if (e.Column == iLinkUnitListViewColumnSorter.SortColumn)
            {
				if (iLinkUnitListViewColumnSorter.Order == SortOrder.Ascending)
                {
					iLinkUnitListViewColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
					iLinkUnitListViewColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
				iLinkUnitListViewColumnSorter.SortColumn = e.Column;
				iLinkUnitListViewColumnSorter.Order = SortOrder.Ascending;
            }

			iLinkUnitListView.Sort();
		}

		/// <summary>
		/// Acts as a toggle: Shutdown is true only when no scan is running.
		/// </summary>
		private void ScanNetworkButton_Click(object sender, EventArgs e)
		{
			if (Shutdown)
			{
				StartScan();
			}
			else
			{
				StopScan();
			}
		}

		private void ConfigureIPButton_Click(object sender, EventArgs e)
		{
			// Needs exactly one selected row with a non-empty MAC in sub-item 1. Sub-item 0 is the
			// zero-width check column, and sub-item 2 is the IP.
			if (iLinkUnitListView.SelectedItems.Count == 1 && iLinkUnitListView.Items[iLinkUnitListView.SelectedItems[0].Index].SubItems[1].Text != "")
			{
				NetworkAddress = new NetworkAddress("Configure IP", iLinkUnitListView.Items[iLinkUnitListView.SelectedItems[0].Index].SubItems[1].Text, iLinkUnitListView.Items[iLinkUnitListView.SelectedItems[0].Index].SubItems[2].Text);
				NetworkAddress.ShowDialog();

				// LoadData comes from the dialog after it closes. The load-IP thread reads its
				// Mode, MAC and address fields.
				if (NetworkAddress.LoadData)
				{
					ilinkLoadIPThread = new Thread(new ThreadStart(ilinkLoadIP));
					ilinkLoadIPThread.Priority = ThreadPriority.Lowest;
					ilinkLoadIPThread.Start();
					MessageBox.Show("IP Configuration has been sent.\n\nPlease allow 15 seconds for unit to reboot with new IP settings.", "Configure IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show("Please select a valid iLink first.", "Configure IP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void AssignIPButton_Click(object sender, EventArgs e)
		{
			// Opens the dialog without a preselected unit, so all values come from the dialog
			// itself.
			NetworkAddress = new NetworkAddress("Assign IP");
			NetworkAddress.ShowDialog();

			if (NetworkAddress.LoadData)
			{
				ilinkLoadIPThread = new Thread(new ThreadStart(ilinkLoadIP));
				ilinkLoadIPThread.Priority = ThreadPriority.Lowest;
				ilinkLoadIPThread.Start();
				MessageBox.Show("IP Assignment has been sent.\n\nPlease allow 15 seconds for unit to reboot with new IP settings.", "Assign IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void TestConnectBackServerButton_Click(object sender, EventArgs e)
		{
			ErrorProvider.Clear();
			// Runs the test when the IP text is longer than 3 characters or the URL is valid, and
			// the port is not empty. If both checks fail, focus ends on the port box because it is
			// set last.
			if((ConnectBackServerIPAddressText.Text.Length > 3 || validURL()) && ConnectBackServerPortText.Text != "")
			{
				TestConnectBackServerButton.Enabled = false;
				ConnectBackTestThread = new Thread(new ThreadStart(ConnectBackTest));
				ConnectBackTestThread.Priority = ThreadPriority.Lowest;
				ConnectBackTestThread.Start();
			}
			else
            {
				if (ConnectBackServerIPAddressText.Text.Length <= 3 && !validURL())
                {
					ErrorProvider.SetError(ConnectBackServerIPAddressText, "You must enter the Server's URL or IP Address.");
					ConnectBackServerIPAddressText.Focus();
				}
				
				if(ConnectBackServerPortText.Text == "")
                {
					ErrorProvider.SetError(ConnectBackServerPortText, "You must enter the Server's Port.");
					ConnectBackServerPortText.Focus();
				}
						
            }
		}

		/// <summary>
		/// True when the URL text has a dot with at least one character after the first dot. "a.b"
		/// gives 3 - 1 = 2, so true; "abc." gives 4 - 3 = 1, so false.
		/// </summary>
		private bool validURL()
        {
            if (urlText.Text.Contains("."))
            {
                if (urlText.Text.Length - urlText.Text.IndexOf(".") >= 2)
                {
					return true;
                }
			}
			return false;
        }

		/// <summary>
		/// The 1000 ms interval makes TimerCount count down once per second, so a scan from
		/// StartScan lasts 30 ticks.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			TimerCount -= 1;
			StatusLabel.Text = string.Format("Scanning Network for iLink Units - {0:d} Seconds Remaining", TimerCount);
			if (TimerCount == 0)
			{
				StopScan();
			}
		}

		private void StartScan()
		{
			// Clear Scan From ListView
			iLinkUnitListView.Items.Clear();

			// Reset before the thread starts; otherwise its while loop would exit at once.
			Shutdown = false;
			ilinkScanNetworkThread = new Thread(new ThreadStart(ilinkScanNetwork));
			ilinkScanNetworkThread.Priority = ThreadPriority.Lowest;
			ilinkScanNetworkThread.Start();

			// Intialize and Start 30 Seconds Timer
			TimerCount = 30;
			iLinkCount = 0;
			StatusLabel.Text = string.Format("Scanning Network for iLink Units - {0:d} Seconds Remaining", TimerCount);
			Timer.Enabled = true;
			
			ScanNetworkButton.Text = "Stop Scan";
		}

		private void StopScan()
		{
			// Stop 30 Seconds Timer
			Timer.Enabled = false;
			TimerCount = 0;

			// Shut Down ilinkScanNetwork
			Shutdown = true;
			// Closing the socket makes the scan thread's blocking ReceiveFrom throw. Shutdown is
			// already true at that point, so the thread's catch does not call StopScan again.
			if (Server != null)
			{
				Server.Close();
				Server = null;
			}
			if (ilinkScanNetworkThread != null)
			{
				ilinkScanNetworkThread.Abort();
				ilinkScanNetworkThread = null;
			}

			// Reset Status Strip
			StatusLabel.Text = "";
			ScanNetworkButton.Text = "Scan Network";
			// Replaces the line above with the count of distinct units added during this scan.
			StatusLabel.Text = string.Format("{0:d} iLink Units", iLinkCount);
		}

		private void UpdateListView(string MAC, string IP, string Serial)
		{
			// Rows are keyed on MAC, so repeated announcements from a unit add only one row. A
			// later change to the IP or serial is not shown.
			Exists = false;
			for (int a = 0; a < iLinkUnitListView.Items.Count; a++)
			{
				if (string.Compare(MAC, iLinkUnitListView.Items[a].SubItems[1].Text) == 0)
				{
					// iLink Exists in iLinkUnitListView
					Exists = true;
					break;
				}
			}
			if (!Exists)
			{
				// Add iLink to iLinkUnitListView
				ListViewItem = new ListViewItem();
				ListViewItem.SubItems.Add(MAC);
				ListViewItem.SubItems.Add(IP);
				ListViewItem.SubItems.Add(Serial);

				iLinkUnitListView.Items.Add(ListViewItem);
				iLinkCount++;
			}
		}

		private void UpdateButton(bool Enabled)
		{
			TestConnectBackServerButton.Enabled = Enabled;
		}

		private void ilinkScanNetwork()
		{
			try
			{
				Server = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				ServerIPEndPoint = new IPEndPoint(IPAddress.Any, iLinkBroadcastListenPort);
				ServerEndPoint = (EndPoint)ServerIPEndPoint;
				Server.Bind(ServerIPEndPoint);
				// Each announcement is parsed by position around its first '-' and first ':'. The
				// MAC is the 17 characters after the dash, and the IP lies between the colon and
				// the dash. With the dash at index 10, the MAC is 11..27 and the serial is the 8
				// characters 29..36.
				RxByteBuffer = new byte[256];
				
				while (!Shutdown)
				{
					RxBytes = Server.ReceiveFrom(RxByteBuffer, ref ServerEndPoint);
					RxBuffer = Encoding.ASCII.GetString(RxByteBuffer, 0, RxBytes);
					
					try
					{
					// Only packets longer than dash + 18 are read as carrying a serial. Packets
					// too short for the full 8-character serial throw ArgumentOutOfRangeException
					// and are dropped below.
					if(RxBuffer.Length > RxBuffer.IndexOf('-') + 18)
                    {
						//Packet with Serial Number
						iLinkUnitListView.Invoke(new ListViewDelegate(UpdateListView), new object[3] {
							RxBuffer.Substring(RxBuffer.IndexOf('-') + 1, RxBuffer.IndexOf('-') + 18 - (RxBuffer.IndexOf('-') + 1)),
							RxBuffer.Substring(RxBuffer.IndexOf(':') + 1, RxBuffer.IndexOf('-') - (RxBuffer.IndexOf(':') + 1)),
							RxBuffer.Substring(RxBuffer.IndexOf('-') + 19, RxBuffer.IndexOf('-') + 27 - (RxBuffer.IndexOf('-') + 19))
						});
					}
                    else
                    {
						//Old Packet without Serial Number
						iLinkUnitListView.Invoke(new ListViewDelegate(UpdateListView), new object[3] {
							RxBuffer.Substring(RxBuffer.IndexOf('-') + 1, RxBuffer.IndexOf('-') + 18 - (RxBuffer.IndexOf('-') + 1)),
							RxBuffer.Substring(RxBuffer.IndexOf(':') + 1, RxBuffer.IndexOf('-') - (RxBuffer.IndexOf(':') + 1)),
							""
						});
					}
					}
					catch (ArgumentOutOfRangeException){}
				}
			}
			catch (Exception)
			{
				// Reached on a bind or receive failure, including the close done by StopScan.
				// StopScan is posted to the UI thread only when the failure was not a requested
				// shutdown.
				if (!Shutdown)
					this.BeginInvoke(new MethodInvoker(StopScan));
			}
			
			// Kill Thread
			if (ilinkScanNetworkThread != null)
			{
				ilinkScanNetworkThread.Abort();
				ilinkScanNetworkThread = null;
			}
		}

		private void ilinkLoadIP()
		{
			try
			{
				Client = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				ClientIPEndPoint = new IPEndPoint(IPAddress.Broadcast, iLinkLoadIPBroadcastPort);
				ClientEndPoint = (EndPoint)ClientIPEndPoint;

				for (int Retry = 0; Retry < 10; Retry++)
				{
					// Takes the two-character pairs at offsets 0, 3, … 15 of the 17-character MAC
					// and rejoins them with dots. The packet is sent 10 times, 500 ms apart, so
					// about 5 seconds. Any send error is ignored.
					Client.SendTo(Encoding.ASCII.GetBytes((Convert.ToChar(PACKET_START)).ToString() +
						string.Format("NCM:{0}:{1}.{2}.{3}.{4}.{5}.{6}:{7}:{8}:{9}", NetworkAddress.Mode,
						NetworkAddress.MACAddress.Substring(0,2), NetworkAddress.MACAddress.Substring(3, 2), NetworkAddress.MACAddress.Substring(6, 2),
						NetworkAddress.MACAddress.Substring(9, 2), NetworkAddress.MACAddress.Substring(12, 2), NetworkAddress.MACAddress.Substring(15, 2),
						NetworkAddress.IPAddress, NetworkAddress.SubnetMask, NetworkAddress.DefaultGateway)), ClientEndPoint);
					Thread.Sleep(500);
				}
			}
			catch (Exception){}
			
			// Kill Thread
			if (ilinkLoadIPThread != null && ilinkLoadIPThread == Thread.CurrentThread)
			{
				ilinkLoadIPThread.Abort();
				ilinkLoadIPThread = null;
			}
		}

		private void ConnectBackTest()
		{
			try
			{
				DirectConnect = new DirectConnect();
				bool testResult;
				// An empty URL box means the IP address text is used. Otherwise the URL takes
				// priority, even when an IP is also filled in.
				if (urlText.Text == "")
					testResult = DirectConnect.Connect(ConnectBackServerIPAddressText.Text, Convert.ToInt32(ConnectBackServerPortText.Text), Convert.ToInt32(LocalUnitPort.Text));
				else
					testResult = DirectConnect.Connect(urlText.Text, Convert.ToInt32(ConnectBackServerPortText.Text), Convert.ToInt32(LocalUnitPort.Text));
				if (testResult != true)
				{
					MessageBox.Show("Connection test failed.\n\nPlease try again in 5 minutes.", "Test Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Connection test was successful.", "Test Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				// Closes the DirectConnect client, then reports the exception text. The message
				// boxes here are shown from the worker thread.
				DirectConnect.Client.Close();
				MessageBox.Show("Connection test failed.\n\n" + ex.Message, "Test Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// Re-enable the button
			TestConnectBackServerButton.Invoke(new ButtonDelegate(UpdateButton), new object[1] { true });

			// Kill Thread
			if (ConnectBackTestThread != null)
			{
				ConnectBackTestThread.Abort();
				ConnectBackTestThread = null;
			}
		}
	}
}
