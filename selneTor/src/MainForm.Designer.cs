namespace selneTor
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.iLinkUnitInformationPanel = new System.Windows.Forms.Panel();
			this.ConfigureIPButton = new System.Windows.Forms.Button();
			this.AssignIPButton = new System.Windows.Forms.Button();
			this.ScanNetworkButton = new System.Windows.Forms.Button();
			this.iLinkUnitListView = new System.Windows.Forms.ListView();
			this.iLinkCheckColumn = new System.Windows.Forms.ColumnHeader();
			this.iLinkMACAddressColumn = new System.Windows.Forms.ColumnHeader();
			this.iLinkIPAddressColumn = new System.Windows.Forms.ColumnHeader();
			this.iLinkSerialNoColumn = new System.Windows.Forms.ColumnHeader();
			this.iLinkUnitInformationLabel = new System.Windows.Forms.Label();
			this.ConnectBackServerInformationPanel = new System.Windows.Forms.Panel();
			this.LocalUnitPort = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ConnectBackServerPortText = new System.Windows.Forms.TextBox();
			this.ConnectBackServerPortLabel = new System.Windows.Forms.Label();
			this.ConnectBackServerIPAddressLabel = new System.Windows.Forms.Label();
			this.TestConnectBackServerButton = new System.Windows.Forms.Button();
			this.ConnectBackServerIPAddressText = new iptb.IPTextBox();
			this.ConnectBackServerInformationLabel = new System.Windows.Forms.Label();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.urlText = new System.Windows.Forms.TextBox();
			this.StatusStrip.SuspendLayout();
			this.iLinkUnitInformationPanel.SuspendLayout();
			this.ConnectBackServerInformationPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// StatusStrip
			// 
			this.StatusStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.StatusLabel});
			this.StatusStrip.Location = new System.Drawing.Point(0, 609);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(409, 22);
			this.StatusStrip.SizingGrip = false;
			this.StatusStrip.TabIndex = 0;
			this.StatusStrip.Text = "statusStrip1";
			// 
			// StatusLabel
			// 
			this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
			this.StatusLabel.Margin = new System.Windows.Forms.Padding(0);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(0, 0);
			// 
			// iLinkUnitInformationPanel
			// 
			this.iLinkUnitInformationPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.iLinkUnitInformationPanel.Controls.Add(this.ConfigureIPButton);
			this.iLinkUnitInformationPanel.Controls.Add(this.AssignIPButton);
			this.iLinkUnitInformationPanel.Controls.Add(this.ScanNetworkButton);
			this.iLinkUnitInformationPanel.Controls.Add(this.iLinkUnitListView);
			this.iLinkUnitInformationPanel.Controls.Add(this.iLinkUnitInformationLabel);
			this.iLinkUnitInformationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iLinkUnitInformationPanel.Location = new System.Drawing.Point(0, 0);
			this.iLinkUnitInformationPanel.Margin = new System.Windows.Forms.Padding(0);
			this.iLinkUnitInformationPanel.Name = "iLinkUnitInformationPanel";
			this.iLinkUnitInformationPanel.Size = new System.Drawing.Size(409, 609);
			this.iLinkUnitInformationPanel.TabIndex = 0;
			// 
			// ConfigureIPButton
			// 
			this.ConfigureIPButton.Location = new System.Drawing.Point(155, 350);
			this.ConfigureIPButton.Margin = new System.Windows.Forms.Padding(0);
			this.ConfigureIPButton.Name = "ConfigureIPButton";
			this.ConfigureIPButton.Size = new System.Drawing.Size(100, 23);
			this.ConfigureIPButton.TabIndex = 2;
			this.ConfigureIPButton.Text = "Configure IP";
			this.ConfigureIPButton.UseVisualStyleBackColor = true;
			this.ConfigureIPButton.Click += new System.EventHandler(this.ConfigureIPButton_Click);
			// 
			// AssignIPButton
			// 
			this.AssignIPButton.Location = new System.Drawing.Point(295, 350);
			this.AssignIPButton.Margin = new System.Windows.Forms.Padding(0);
			this.AssignIPButton.Name = "AssignIPButton";
			this.AssignIPButton.Size = new System.Drawing.Size(100, 23);
			this.AssignIPButton.TabIndex = 3;
			this.AssignIPButton.Text = "Assign IP";
			this.AssignIPButton.UseVisualStyleBackColor = true;
			this.AssignIPButton.Click += new System.EventHandler(this.AssignIPButton_Click);
			// 
			// ScanNetworkButton
			// 
			this.ScanNetworkButton.Location = new System.Drawing.Point(15, 350);
			this.ScanNetworkButton.Margin = new System.Windows.Forms.Padding(0);
			this.ScanNetworkButton.Name = "ScanNetworkButton";
			this.ScanNetworkButton.Size = new System.Drawing.Size(100, 23);
			this.ScanNetworkButton.TabIndex = 1;
			this.ScanNetworkButton.Text = "Scan Network";
			this.ScanNetworkButton.UseVisualStyleBackColor = true;
			this.ScanNetworkButton.Click += new System.EventHandler(this.ScanNetworkButton_Click);
			// 
			// iLinkUnitListView
			// 
			this.iLinkUnitListView.CheckBoxes = true;
			this.iLinkUnitListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.iLinkCheckColumn,
			this.iLinkMACAddressColumn,
			this.iLinkIPAddressColumn,
			this.iLinkSerialNoColumn});
			this.iLinkUnitListView.Dock = System.Windows.Forms.DockStyle.Top;
			this.iLinkUnitListView.FullRowSelect = true;
			this.iLinkUnitListView.GridLines = true;
			this.iLinkUnitListView.Location = new System.Drawing.Point(0, 23);
			this.iLinkUnitListView.Margin = new System.Windows.Forms.Padding(0);
			this.iLinkUnitListView.MultiSelect = false;
			this.iLinkUnitListView.Name = "iLinkUnitListView";
			this.iLinkUnitListView.Size = new System.Drawing.Size(405, 315);
			this.iLinkUnitListView.TabIndex = 0;
			this.iLinkUnitListView.UseCompatibleStateImageBehavior = false;
			this.iLinkUnitListView.View = System.Windows.Forms.View.Details;
			this.iLinkUnitListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.iLinkUnitListView_ColumnClick);
			// 
			// iLinkCheckColumn
			// 
			this.iLinkCheckColumn.Text = "";
			this.iLinkCheckColumn.Width = 0;
			// 
			// iLinkMACAddressColumn
			// 
			this.iLinkMACAddressColumn.Text = "MAC Address";
			this.iLinkMACAddressColumn.Width = 150;
			// 
			// iLinkIPAddressColumn
			// 
			this.iLinkIPAddressColumn.Text = "IP Address";
			this.iLinkIPAddressColumn.Width = 150;
			// 
			// iLinkSerialNoColumn
			// 
			this.iLinkSerialNoColumn.Text = "Serial No";
			this.iLinkSerialNoColumn.Width = 100;
			// 
			// iLinkUnitInformationLabel
			// 
			this.iLinkUnitInformationLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.iLinkUnitInformationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.iLinkUnitInformationLabel.Location = new System.Drawing.Point(0, 0);
			this.iLinkUnitInformationLabel.Margin = new System.Windows.Forms.Padding(0);
			this.iLinkUnitInformationLabel.Name = "iLinkUnitInformationLabel";
			this.iLinkUnitInformationLabel.Size = new System.Drawing.Size(405, 23);
			this.iLinkUnitInformationLabel.TabIndex = 0;
			this.iLinkUnitInformationLabel.Text = "iLink Unit Information";
			this.iLinkUnitInformationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ConnectBackServerInformationPanel
			// 
			this.ConnectBackServerInformationPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ConnectBackServerInformationPanel.Controls.Add(this.urlText);
			this.ConnectBackServerInformationPanel.Controls.Add(this.label2);
			this.ConnectBackServerInformationPanel.Controls.Add(this.LocalUnitPort);
			this.ConnectBackServerInformationPanel.Controls.Add(this.label1);
			this.ConnectBackServerInformationPanel.Controls.Add(this.ConnectBackServerPortText);
			this.ConnectBackServerInformationPanel.Controls.Add(this.ConnectBackServerPortLabel);
			this.ConnectBackServerInformationPanel.Controls.Add(this.ConnectBackServerIPAddressLabel);
			this.ConnectBackServerInformationPanel.Controls.Add(this.TestConnectBackServerButton);
			this.ConnectBackServerInformationPanel.Controls.Add(this.ConnectBackServerIPAddressText);
			this.ConnectBackServerInformationPanel.Controls.Add(this.ConnectBackServerInformationLabel);
			this.ConnectBackServerInformationPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ConnectBackServerInformationPanel.Location = new System.Drawing.Point(0, 392);
			this.ConnectBackServerInformationPanel.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerInformationPanel.Name = "ConnectBackServerInformationPanel";
			this.ConnectBackServerInformationPanel.Size = new System.Drawing.Size(409, 217);
			this.ConnectBackServerInformationPanel.TabIndex = 0;
			// 
			// LocalUnitPort
			// 
			this.LocalUnitPort.Location = new System.Drawing.Point(310, 136);
			this.LocalUnitPort.Margin = new System.Windows.Forms.Padding(0);
			this.LocalUnitPort.MaxLength = 5;
			this.LocalUnitPort.Name = "LocalUnitPort";
			this.LocalUnitPort.Size = new System.Drawing.Size(75, 20);
			this.LocalUnitPort.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(307, 121);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Local Unit Port:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ConnectBackServerPortText
			// 
			this.ConnectBackServerPortText.Location = new System.Drawing.Point(40, 136);
			this.ConnectBackServerPortText.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerPortText.MaxLength = 5;
			this.ConnectBackServerPortText.Name = "ConnectBackServerPortText";
			this.ConnectBackServerPortText.Size = new System.Drawing.Size(75, 20);
			this.ConnectBackServerPortText.TabIndex = 1;
			// 
			// ConnectBackServerPortLabel
			// 
			this.ConnectBackServerPortLabel.Location = new System.Drawing.Point(0, 121);
			this.ConnectBackServerPortLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerPortLabel.Name = "ConnectBackServerPortLabel";
			this.ConnectBackServerPortLabel.Size = new System.Drawing.Size(167, 15);
			this.ConnectBackServerPortLabel.TabIndex = 2;
			this.ConnectBackServerPortLabel.Text = "Connect-Back Server Port:";
			this.ConnectBackServerPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ConnectBackServerIPAddressLabel
			// 
			this.ConnectBackServerIPAddressLabel.Location = new System.Drawing.Point(0, 30);
			this.ConnectBackServerIPAddressLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerIPAddressLabel.Name = "ConnectBackServerIPAddressLabel";
			this.ConnectBackServerIPAddressLabel.Size = new System.Drawing.Size(409, 13);
			this.ConnectBackServerIPAddressLabel.TabIndex = 0;
			this.ConnectBackServerIPAddressLabel.Text = "Connect-Back Server IP Address:";
			this.ConnectBackServerIPAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TestConnectBackServerButton
			// 
			this.TestConnectBackServerButton.Location = new System.Drawing.Point(134, 174);
			this.TestConnectBackServerButton.Margin = new System.Windows.Forms.Padding(0);
			this.TestConnectBackServerButton.Name = "TestConnectBackServerButton";
			this.TestConnectBackServerButton.Size = new System.Drawing.Size(150, 23);
			this.TestConnectBackServerButton.TabIndex = 2;
			this.TestConnectBackServerButton.Text = "Test Connect-Back Server";
			this.TestConnectBackServerButton.UseVisualStyleBackColor = true;
			this.TestConnectBackServerButton.Click += new System.EventHandler(this.TestConnectBackServerButton_Click);
			// 
			// ConnectBackServerIPAddressText
			// 
			this.ConnectBackServerIPAddressText.Location = new System.Drawing.Point(143, 43);
			this.ConnectBackServerIPAddressText.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerIPAddressText.Name = "ConnectBackServerIPAddressText";
			this.ConnectBackServerIPAddressText.Size = new System.Drawing.Size(128, 18);
			this.ConnectBackServerIPAddressText.TabIndex = 0;
			this.ConnectBackServerIPAddressText.ToolTipText = "";
			// 
			// ConnectBackServerInformationLabel
			// 
			this.ConnectBackServerInformationLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ConnectBackServerInformationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ConnectBackServerInformationLabel.Location = new System.Drawing.Point(0, 0);
			this.ConnectBackServerInformationLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ConnectBackServerInformationLabel.Name = "ConnectBackServerInformationLabel";
			this.ConnectBackServerInformationLabel.Size = new System.Drawing.Size(405, 23);
			this.ConnectBackServerInformationLabel.TabIndex = 0;
			this.ConnectBackServerInformationLabel.Text = "Connect-Back Server Information";
			this.ConnectBackServerInformationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Timer
			// 
			this.Timer.Interval = 1000;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// ErrorProvider
			// 
			this.ErrorProvider.ContainerControl = this;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 71);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(409, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Connect-Back Server URL:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// urlText
			// 
			this.urlText.Location = new System.Drawing.Point(40, 87);
			this.urlText.Name = "urlText";
			this.urlText.Size = new System.Drawing.Size(345, 20);
			this.urlText.TabIndex = 6;
			this.urlText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(409, 631);
			this.Controls.Add(this.ConnectBackServerInformationPanel);
			this.Controls.Add(this.iLinkUnitInformationPanel);
			this.Controls.Add(this.StatusStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TALVONIA Studio Utilities";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.iLinkUnitInformationPanel.ResumeLayout(false);
			this.ConnectBackServerInformationPanel.ResumeLayout(false);
			this.ConnectBackServerInformationPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip StatusStrip;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
		private System.Windows.Forms.Panel iLinkUnitInformationPanel;
		private System.Windows.Forms.ListView iLinkUnitListView;
		private System.Windows.Forms.ColumnHeader iLinkCheckColumn;
		private System.Windows.Forms.ColumnHeader iLinkMACAddressColumn;
		private System.Windows.Forms.ColumnHeader iLinkIPAddressColumn;
		private System.Windows.Forms.Label iLinkUnitInformationLabel;
		private System.Windows.Forms.Panel ConnectBackServerInformationPanel;
		private System.Windows.Forms.Label ConnectBackServerIPAddressLabel;
		private System.Windows.Forms.Button TestConnectBackServerButton;
		private iptb.IPTextBox ConnectBackServerIPAddressText;
		private System.Windows.Forms.Label ConnectBackServerInformationLabel;
		private System.Windows.Forms.Button ScanNetworkButton;
		private System.Windows.Forms.Button ConfigureIPButton;
		private System.Windows.Forms.Button AssignIPButton;
		private System.Windows.Forms.Timer Timer;
		private System.Windows.Forms.ColumnHeader iLinkSerialNoColumn;
		private System.Windows.Forms.TextBox ConnectBackServerPortText;
		private System.Windows.Forms.Label ConnectBackServerPortLabel;
		private System.Windows.Forms.ErrorProvider ErrorProvider;
		private System.Windows.Forms.TextBox LocalUnitPort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox urlText;
	}
}
