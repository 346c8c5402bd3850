namespace syneNex
{
  partial class RecordValidation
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
      this.mainLabel = new System.Windows.Forms.Label();
      this.mainProgress = new System.Windows.Forms.ProgressBar();
      this.recProgress = new System.Windows.Forms.ProgressBar();
      this.recLabel = new System.Windows.Forms.Label();
      this.infoLabel = new System.Windows.Forms.Label();
      this.inputPanel = new System.Windows.Forms.Panel();
      this.inputText = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.inputCancelButton = new System.Windows.Forms.Button();
      this.inputFixButton = new System.Windows.Forms.Button();
      this.inputProgLabel = new System.Windows.Forms.Label();
      this.inputProgress = new System.Windows.Forms.ProgressBar();
      this.inputPanel.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainLabel
      // 
      this.mainLabel.AutoSize = true;
      this.mainLabel.Location = new System.Drawing.Point(12, 53);
      this.mainLabel.Name = "mainLabel";
      this.mainLabel.Size = new System.Drawing.Size(0, 13);
      this.mainLabel.TabIndex = 0;
      this.mainLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // mainProgress
      // 
      this.mainProgress.Location = new System.Drawing.Point(12, 69);
      this.mainProgress.Name = "mainProgress";
      this.mainProgress.Size = new System.Drawing.Size(551, 23);
      this.mainProgress.TabIndex = 1;
      // 
      // recProgress
      // 
      this.recProgress.Location = new System.Drawing.Point(12, 131);
      this.recProgress.Name = "recProgress";
      this.recProgress.Size = new System.Drawing.Size(551, 23);
      this.recProgress.TabIndex = 5;
      // 
      // recLabel
      // 
      this.recLabel.AutoSize = true;
      this.recLabel.Location = new System.Drawing.Point(12, 115);
      this.recLabel.Name = "recLabel";
      this.recLabel.Size = new System.Drawing.Size(0, 13);
      this.recLabel.TabIndex = 4;
      this.recLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // infoLabel
      // 
      this.infoLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.infoLabel.Location = new System.Drawing.Point(0, 0);
      this.infoLabel.Name = "infoLabel";
      this.infoLabel.Size = new System.Drawing.Size(575, 33);
      this.infoLabel.TabIndex = 10;
      this.infoLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // inputPanel
      // 
      this.inputPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.inputPanel.Controls.Add(this.inputText);
      this.inputPanel.Controls.Add(this.panel1);
      this.inputPanel.Controls.Add(this.inputProgLabel);
      this.inputPanel.Controls.Add(this.inputProgress);
      this.inputPanel.Location = new System.Drawing.Point(12, 12);
      this.inputPanel.Name = "inputPanel";
      this.inputPanel.Size = new System.Drawing.Size(551, 141);
      this.inputPanel.TabIndex = 11;
      this.inputPanel.Visible = false;
      // 
      // inputText
      // 
      this.inputText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.inputText.Location = new System.Drawing.Point(0, 0);
      this.inputText.Name = "inputText";
      this.inputText.Size = new System.Drawing.Size(549, 70);
      this.inputText.TabIndex = 0;
      this.inputText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.inputCancelButton);
      this.panel1.Controls.Add(this.inputFixButton);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 70);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(549, 27);
      this.panel1.TabIndex = 1;
      // 
      // inputCancelButton
      // 
      this.inputCancelButton.Dock = System.Windows.Forms.DockStyle.Right;
      this.inputCancelButton.Location = new System.Drawing.Point(474, 0);
      this.inputCancelButton.Name = "inputCancelButton";
      this.inputCancelButton.Size = new System.Drawing.Size(75, 27);
      this.inputCancelButton.TabIndex = 1;
      this.inputCancelButton.Text = "Cancel";
      this.inputCancelButton.UseVisualStyleBackColor = true;
      this.inputCancelButton.Click += new System.EventHandler(this.inputCancelButton_Click);
      // 
      // inputFixButton
      // 
      this.inputFixButton.Dock = System.Windows.Forms.DockStyle.Left;
      this.inputFixButton.Location = new System.Drawing.Point(0, 0);
      this.inputFixButton.Name = "inputFixButton";
      this.inputFixButton.Size = new System.Drawing.Size(75, 27);
      this.inputFixButton.TabIndex = 0;
      this.inputFixButton.Text = "Fix Issues";
      this.inputFixButton.UseVisualStyleBackColor = true;
      this.inputFixButton.Click += new System.EventHandler(this.inputFixButton_Click);
      // 
      // inputProgLabel
      // 
      this.inputProgLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.inputProgLabel.Location = new System.Drawing.Point(0, 97);
      this.inputProgLabel.Name = "inputProgLabel";
      this.inputProgLabel.Size = new System.Drawing.Size(549, 19);
      this.inputProgLabel.TabIndex = 3;
      this.inputProgLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // inputProgress
      // 
      this.inputProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.inputProgress.Location = new System.Drawing.Point(0, 116);
      this.inputProgress.Name = "inputProgress";
      this.inputProgress.Size = new System.Drawing.Size(549, 23);
      this.inputProgress.TabIndex = 2;
      // 
      // RecordValidation
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(575, 165);
      this.Controls.Add(this.inputPanel);
      this.Controls.Add(this.infoLabel);
      this.Controls.Add(this.recProgress);
      this.Controls.Add(this.recLabel);
      this.Controls.Add(this.mainProgress);
      this.Controls.Add(this.mainLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RecordValidation";
      this.ShowIcon = false;
      this.Text = "Record Validator";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordValidation_FormClosing);
      this.Shown += new System.EventHandler(this.RecordValidation_Shown);
      this.inputPanel.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ProgressBar mainProgress;
    private System.Windows.Forms.Label mainLabel;
    private System.Windows.Forms.ProgressBar recProgress;
    private System.Windows.Forms.Label recLabel;
    private System.Windows.Forms.Label infoLabel;
    private System.Windows.Forms.Panel inputPanel;
    private System.Windows.Forms.Label inputText;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button inputCancelButton;
    private System.Windows.Forms.Button inputFixButton;
    private System.Windows.Forms.Label inputProgLabel;
    private System.Windows.Forms.ProgressBar inputProgress;
  }
}
