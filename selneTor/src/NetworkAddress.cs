using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace selneTor
{
	/// <summary>
	/// IP set-up dialog for an iLink: the unit's MAC address and its network settings. OK answers
	/// LoadData = true with Mode (0 = obtain the address by DHCP, 1 = static), MACAddress
	/// ("aa-bb-cc-dd-ee-ff"), IPAddress, SubnetMask and DefaultGateway.
	/// </summary>
	public class NetworkAddress : Form
	{
		public bool LoadData = false;
		public int Mode;
		public string MACAddress;
		public string IPAddress;
		public string SubnetMask;
		public string DefaultGateway;

		private RadioButton DHCPRadio = new RadioButton();
		private RadioButton StaticRadio = new RadioButton();
		private TextBox MACAddressText = new TextBox();
		private TextBox IPAddressText = new TextBox();
		private TextBox SubnetMaskText = new TextBox();
		private TextBox DefaultGatewayText = new TextBox();
		private Button OKButton = new Button();
		private Button CancelDialogButton = new Button();

		/// <summary>Assign IP: the MAC address is typed in.</summary>
		public NetworkAddress(string Title)
		{
			Text = Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(300, 215);

			DHCPRadio.Text = "Obtain an IP address automatically (DHCP)";
			StaticRadio.Text = "Use the following IP address";
			StaticRadio.Checked = true;
			AddRow(null, DHCPRadio, 10);
			AddRow(null, StaticRadio, 35);
			AddRow("MAC Address:", MACAddressText, 65);
			AddRow("IP Address:", IPAddressText, 95);
			AddRow("Subnet Mask:", SubnetMaskText, 125);
			AddRow("Default Gateway:", DefaultGatewayText, 155);
			SubnetMaskText.Text = "255.255.255.0";
			MACAddressText.MaxLength = 17;

			OKButton.Text = "OK";
			OKButton.SetBounds(130, 185, 75, 23);
			OKButton.Click += new EventHandler(OKButton_Click);
			CancelDialogButton.Text = "Cancel";
			CancelDialogButton.SetBounds(215, 185, 75, 23);
			CancelDialogButton.DialogResult = DialogResult.Cancel;
			Controls.Add(OKButton);
			Controls.Add(CancelDialogButton);
			AcceptButton = OKButton;
			CancelButton = CancelDialogButton;
		}

		/// <summary>Configure IP: the MAC and current IP of the unit picked from the scan list.</summary>
		public NetworkAddress(string Title, string MAC, string IP) : this(Title)
		{
			MACAddressText.Text = MAC;
			MACAddressText.ReadOnly = true;
			IPAddressText.Text = IP;
		}

		private void AddRow(string Label, Control Box, int Top)
		{
			if (Label == null)
			{
				Box.SetBounds(10, Top, 280, 20);
			}
			else
			{
				Label label = new Label();
				label.Text = Label;
				label.SetBounds(10, Top + 3, 110, 20);
				Controls.Add(label);
				Box.SetBounds(125, Top, 165, 20);
			}
			Controls.Add(Box);
		}

		/// <summary>The MAC must be six hex pairs with one-character separators (the packet takes the pairs at 0, 3, ... 15); a static address needs IPv4 address, mask and gateway.</summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			if (!Regex.IsMatch(MACAddressText.Text, "^[0-9A-Fa-f]{2}([-:.][0-9A-Fa-f]{2}){5}$"))
			{
				MessageBox.Show("Please enter the unit's MAC Address as 00-11-22-33-44-55.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (StaticRadio.Checked && !(IsIPv4(IPAddressText.Text) && IsIPv4(SubnetMaskText.Text) && IsIPv4(DefaultGatewayText.Text)))
			{
				MessageBox.Show("Please enter a valid IP Address, Subnet Mask and Default Gateway.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Mode = StaticRadio.Checked ? 1 : 0;
			MACAddress = MACAddressText.Text;
			IPAddress = IPAddressText.Text;
			SubnetMask = SubnetMaskText.Text;
			DefaultGateway = DefaultGatewayText.Text;
			LoadData = true;
			DialogResult = DialogResult.OK;
		}

		private static bool IsIPv4(string Text)
		{
			System.Net.IPAddress address;
			return Text.Split('.').Length == 4 && System.Net.IPAddress.TryParse(Text, out address);
		}
	}
}
