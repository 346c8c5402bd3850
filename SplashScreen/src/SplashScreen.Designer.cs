namespace SplashScreen
{
  partial class SplashScreen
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
      this.SplashTimer = new System.Windows.Forms.Timer(this.components);
      this.VersionLabel = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.StudioLabel = new System.Windows.Forms.Label();
      this.typeLabel = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // SplashTimer
      // 
      this.SplashTimer.Interval = 2000;
      this.SplashTimer.Tick += new System.EventHandler(this.SplashTimer_Tick);
      // 
      // VersionLabel
      // 
      this.VersionLabel.BackColor = System.Drawing.Color.Transparent;
      this.VersionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.VersionLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.VersionLabel.ForeColor = System.Drawing.Color.Black;
      this.VersionLabel.Location = new System.Drawing.Point(0, 359);
      this.VersionLabel.Margin = new System.Windows.Forms.Padding(0);
      this.VersionLabel.Name = "VersionLabel";
      this.VersionLabel.Size = new System.Drawing.Size(400, 139);
      this.VersionLabel.TabIndex = 4;
      this.VersionLabel.Text = "iConnect Studio Management\r\nVersion X.X.X.X\r\n\r\nCopyright © 1984 - 2009 by Fabrik" +
    "am Labs Inc.\r\n   \r\n\r\nDesigned and Developed by\r\nAlex Example and Sam" +
    " Sample";
      this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pictureBox1.Image = global::SplashScreen.Properties.Resources.splash2016v2;
      this.pictureBox1.Location = new System.Drawing.Point(0, 0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(400, 359);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictureBox1.TabIndex = 5;
      this.pictureBox1.TabStop = false;
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label1.Location = new System.Drawing.Point(0, 498);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(400, 45);
      this.label1.TabIndex = 6;
      this.label1.Text = "By using this software, you are agreeing to any and all\r\nterms under the          " +
    "                        .";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label2.ForeColor = System.Drawing.Color.Blue;
      this.label2.Location = new System.Drawing.Point(195, 520);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(116, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "License Agreement";
      this.label2.Click += new System.EventHandler(this.label2_Click);
      this.label2.MouseEnter += new System.EventHandler(this.label2_MouseEnter);
      this.label2.MouseLeave += new System.EventHandler(this.label2_MouseLeave);
      // 
      // linkLabel1
      // 
      this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
      this.linkLabel1.Location = new System.Drawing.Point(0, 428);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new System.Drawing.Size(400, 13);
      this.linkLabel1.TabIndex = 8;
      this.linkLabel1.TabStop = true;
      this.linkLabel1.Text = "linkLabel1";
      this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // StudioLabel
      // 
      this.StudioLabel.AutoSize = true;
      this.StudioLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.StudioLabel.Location = new System.Drawing.Point(109, 297);
      this.StudioLabel.Name = "StudioLabel";
      this.StudioLabel.Size = new System.Drawing.Size(185, 25);
      this.StudioLabel.TabIndex = 9;
      this.StudioLabel.Text = "iConnect Studio";
      this.StudioLabel.Visible = false;
      // 
      // typeLabel
      // 
      this.typeLabel.AutoSize = true;
      this.typeLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.typeLabel.Location = new System.Drawing.Point(126, 320);
      this.typeLabel.Name = "typeLabel";
      this.typeLabel.Size = new System.Drawing.Size(149, 25);
      this.typeLabel.TabIndex = 10;
      this.typeLabel.Text = "Management";
      this.typeLabel.Visible = false;
      // 
      // SplashScreen
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(400, 543);
      this.Controls.Add(this.typeLabel);
      this.Controls.Add(this.StudioLabel);
      this.Controls.Add(this.linkLabel1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.VersionLabel);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SplashScreen";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "iConnect Studio Management";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SplashScreen_FormClosed);
      this.Shown += new System.EventHandler(this.SplashScreen_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    public System.Windows.Forms.Timer SplashTimer;
    private System.Windows.Forms.Label VersionLabel;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.LinkLabel linkLabel1;
    private System.Windows.Forms.Label StudioLabel;
    private System.Windows.Forms.Label typeLabel;
  }
}
