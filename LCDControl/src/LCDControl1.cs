/*
 * Edits a unit's two-line LCD display settings and a user-lock flag, with a live preview of the
 * display. Reset loads the checkboxes from the Unit of the shared global object, with event
 * handling held off while it does so. After that, the single ValueChanged handler, wired to every
 * checkbox and text box, writes checkbox changes back to Unit, colours the edited box and raises
 * DataChanged. SetLCDPreview redraws the preview after each such change. Reset must run before any
 * user edit, because the handlers read mGlobal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoFen;

namespace LCDControl
{
    public class LCDControl1 : TALVONIAControlBase
    {
        /// <summary>
        /// AllEnabled and AllGreyEnabled are aliases, equal to LockNone (0) and LockAll (1).
        /// </summary>
        public enum LockValues
        {
            LockNone,
            LockAll,
            AllEnabled = LockNone, AllGreyEnabled = LockAll
        }
       
        /// <summary>
        /// Stays null until Reset is called.
        /// </summary>
        TALVONIAStudioGlobal mGlobal;
        Label label29;
        Label label28;
        Label label27;
        Label label24;
        CheckBox LCDLine2UseDefault;
        CheckBox LCDLine1UseDefault;
        TextBox LCDLine2Text;
        TextBox LCDLine1Text;
        CheckBox userLock;
        CustomControls.LCDPreviewer lcdPreviewer1;
        Label label1;
        Label label2;
        bool Resetting = false;
        private System.ComponentModel.IContainer components = null;

        public LCDControl1()
        {
            // Must come before InitUIElements, which passes the control fields that this call
            // creates.
            InitializeComponent();
            InitUIElements();
        }

        private void InitUIElements()
        {
            CreateElement(LCDLine1Text, LCDLine1Text, "LCDLine1");
            CreateElement(LCDLine2Text, LCDLine2Text, "LCDLine2");
            CreateElement(LCDLine1UseDefault, LCDLine1UseDefault, "LCDLine1UseDefault");
            CreateElement(LCDLine2UseDefault, LCDLine2UseDefault, "LCDLine2UseDefault");
            CreateElement(userLock, userLock, "UserLock");
        }

        public void Lock(LockValues lockval)
        {
            // Any value other than LockNone disables every element registered in InitUIElements.
            foreach (var c in UIElementToName.Keys)
            {
                if (lockval == LockValues.LockNone)
                    c.Enabled = true;
                else
                    c.Enabled = false;
            }
        }

        public void Reset(TALVONIAStudioGlobal global)
        {
            // Setting Checked below raises CheckedChanged. This flag keeps ValueChanged from
            // writing LCDMode from a half-updated pair of boxes and from marking them as user
            // edits.
            Resetting = true;
            mGlobal = global;
            ValuesReset((TALVONIAStudioGlobal.ValuesHolder)global.Unit);

            int lcdmode = mGlobal.Unit.LCDMode;

            bool Line1, Line2;
            Line1 = Line2 = false;
            if ((lcdmode == 1) || (lcdmode == 3))
                Line1 = true;
            if ((lcdmode == 2) || (lcdmode == 3))
                Line2 = true;
            LCDLine1UseDefault.Checked = Line1;
            LCDLine2UseDefault.Checked = Line2;

            // Any nonzero UserLock counts as locked.
            userLock.Checked = (mGlobal.Unit.UserLock == 0 ? false : true);
     
            // Black means unchanged. ValueChanged turns an edited box to the Highlight colour, so
            // a reset clears those marks.
            LCDLine1UseDefault.ForeColor = (System.Drawing.Color.Black);
            LCDLine2UseDefault.ForeColor = (System.Drawing.Color.Black);
            userLock.ForeColor = (System.Drawing.Color.Black);

            // The handlers skipped every change made during the reset, so the preview is rebuilt
            // once here from the final values.
            SetLCDPreview();
            Resetting = false;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (!Resetting)
            {
                if ((sender == LCDLine1UseDefault) ||
                    (sender == LCDLine2UseDefault))
                {
                    int line1 = LCDLine1UseDefault.Checked ? 1 : 0;
                    int line2 = LCDLine2UseDefault.Checked ? 2 : 0;

                    mGlobal.Unit.LCDMode = line1 + line2;

                    CheckBox c = (CheckBox)sender;
                    c.ForeColor = System.Drawing.SystemColors.Highlight;  

                    SetLCDPreview();
                    OnDataChanged(new DataChangedEventArgs("LCDLineUseChanged", ""));
                }
                else if ((sender == LCDLine1Text) ||
                    (sender == LCDLine2Text))
                {
                    // Text edits go through the shared handler. Only the checkboxes and the lock
                    // write to Unit here and raise their own DataChanged.
                    SetLCDPreview();
                    ValueChangedInternal(sender, e);
                }
                else if (sender == userLock)
                {
                    // Only 0 or 1 is ever written back, even if Reset read some other nonzero
                    // value.
                    mGlobal.Unit.UserLock = userLock.Checked == false ? 0 : 1;   
                    CheckBox c = (CheckBox)sender;
                    c.ForeColor = System.Drawing.SystemColors.Highlight;
                    OnDataChanged(new DataChangedEventArgs("UserLock", ""));
                    
                }
                else
                    ValueChangedInternal(sender, e);
            }
        }

        private void SetLCDPreview()
        {
            if ((LCDLine1UseDefault.Checked) && (LCDLine2UseDefault.Checked))
            {
                // The short form is used only when FirmwareEX splits into at least 4
                // dash-separated parts. It joins parts 1 to 3 with dots, so "x-07-00-A" gives
                // "iLink 07.00.A". With fewer parts, Firmware is shown as is.
                string[] firmware = mGlobal.Unit.FirmwareEX.ToString().Split('-');
                // The first dash-separated part is never shown.
                if (firmware.Length < 4)
                {
                    // Each preview entry carries its line number as a ":1" or ":2" suffix.
                    lcdPreviewer1.setLines(new string[] { "iLink " + mGlobal.Unit.Firmware + ":1", mGlobal.Unit.IPAddress + ":2" });
                }
                else
                {
                    lcdPreviewer1.setLines(new string[] { "iLink " + firmware[1] + "." + firmware[2] + "." + firmware[3] + ":1", mGlobal.Unit.IPAddress + ":2" });
                }
            }
            else if ((!LCDLine1UseDefault.Checked) && (!LCDLine2UseDefault.Checked))
            {
                // Neither line uses its default, so the text boxes are shown as typed. They hold
                // at most 16 characters each, set by MaxLength.
                lcdPreviewer1.setLines(new string[] { LCDLine1Text.Text + ":1", LCDLine2Text.Text + ":2" });
            }
            else if ((LCDLine1UseDefault.Checked) && (!LCDLine2UseDefault.Checked))
            {
                // This is the same firmware formatting as in the both-defaults branch, paired with
                // the typed second line.
                string[] firmware = mGlobal.Unit.FirmwareEX.ToString().Split('-');
                if (firmware.Length < 4)
                {
                    lcdPreviewer1.setLines(new string[] { "iLink " + mGlobal.Unit.Firmware + ":1", LCDLine2Text.Text + ":2" });
                }
                else
                {
                    lcdPreviewer1.setLines(new string[] { "iLink " + firmware[1] + "." + firmware[2] + "." + firmware[3] + ":1", LCDLine2Text.Text + ":2" });
                }
            }
            else
            {
                lcdPreviewer1.setLines(new string[] {LCDLine1Text.Text + ":1", mGlobal.Unit.IPAddress + ":2" });
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. Child controls are released by the
            // base class's Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and routes CheckedChanged on all three checkboxes, and TextChanged on
        /// both text boxes, to ValueChanged. The preset text box contents are replaced by whatever
        /// ValuesReset loads, which does not raise DataChanged because Resetting is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.LCDLine2UseDefault = new System.Windows.Forms.CheckBox();
            this.LCDLine1UseDefault = new System.Windows.Forms.CheckBox();
            this.LCDLine2Text = new System.Windows.Forms.TextBox();
            this.LCDLine1Text = new System.Windows.Forms.TextBox();
            this.userLock = new System.Windows.Forms.CheckBox();
            this.lcdPreviewer1 = new CustomControls.LCDPreviewer();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(45, 252);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(230, 13);
            this.label29.TabIndex = 19;
            this.label29.Text = "3. Type up to 16 numbers or characters per line";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(45, 227);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(100, 13);
            this.label28.TabIndex = 18;
            this.label28.Text = "2. Select line to edit";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(45, 204);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(132, 13);
            this.label27.TabIndex = 17;
            this.label27.Text = "1. Uncheck default for line";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(45, 178);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(126, 13);
            this.label24.TabIndex = 16;
            this.label24.Text = "Instructions to customize:";
            // 
            // LCDLine2UseDefault
            // 
            this.LCDLine2UseDefault.AutoSize = true;
            this.LCDLine2UseDefault.Location = new System.Drawing.Point(48, 144);
            this.LCDLine2UseDefault.Name = "LCDLine2UseDefault";
            this.LCDLine2UseDefault.Size = new System.Drawing.Size(133, 17);
            this.LCDLine2UseDefault.TabIndex = 15;
            this.LCDLine2UseDefault.Text = "LCD Line 2 Default (ip)";
            this.LCDLine2UseDefault.UseVisualStyleBackColor = true;
            this.LCDLine2UseDefault.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LCDLine1UseDefault
            // 
            this.LCDLine1UseDefault.AutoSize = true;
            this.LCDLine1UseDefault.Location = new System.Drawing.Point(48, 121);
            this.LCDLine1UseDefault.Name = "LCDLine1UseDefault";
            this.LCDLine1UseDefault.Size = new System.Drawing.Size(173, 17);
            this.LCDLine1UseDefault.TabIndex = 14;
            this.LCDLine1UseDefault.Text = "LCD Line 1 Default (iLink xx.xx)";
            this.LCDLine1UseDefault.UseVisualStyleBackColor = true;
            this.LCDLine1UseDefault.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LCDLine2Text
            // 
            this.LCDLine2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LCDLine2Text.Location = new System.Drawing.Point(44, 62);
            this.LCDLine2Text.MaxLength = 16;
            this.LCDLine2Text.Name = "LCDLine2Text";
            this.LCDLine2Text.Size = new System.Drawing.Size(255, 26);
            this.LCDLine2Text.TabIndex = 13;
            this.LCDLine2Text.Text = "10.1.1.204";
            this.LCDLine2Text.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LCDLine2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LCDLine1Text
            // 
            this.LCDLine1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LCDLine1Text.Location = new System.Drawing.Point(44, 37);
            this.LCDLine1Text.MaxLength = 16;
            this.LCDLine1Text.Name = "LCDLine1Text";
            this.LCDLine1Text.Size = new System.Drawing.Size(255, 26);
            this.LCDLine1Text.TabIndex = 11;
            this.LCDLine1Text.Text = "iLink v07.00.A";
            this.LCDLine1Text.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.LCDLine1Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // userLock
            // 
            this.userLock.AutoSize = true;
            this.userLock.Location = new System.Drawing.Point(48, 280);
            this.userLock.Name = "userLock";
            this.userLock.Size = new System.Drawing.Size(116, 17);
            this.userLock.TabIndex = 20;
            this.userLock.Text = "Lock User Controls";
            this.userLock.UseVisualStyleBackColor = true;
            this.userLock.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lcdPreviewer1
            // 
            this.lcdPreviewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lcdPreviewer1.Location = new System.Drawing.Point(349, 26);
            this.lcdPreviewer1.Name = "lcdPreviewer1";
            this.lcdPreviewer1.Size = new System.Drawing.Size(343, 75);
            this.lcdPreviewer1.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(314, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "-->";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(489, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "- Live View -";
            // 
            // LCDControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lcdPreviewer1);
            this.Controls.Add(this.userLock);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.LCDLine2UseDefault);
            this.Controls.Add(this.LCDLine1UseDefault);
            this.Controls.Add(this.LCDLine2Text);
            this.Controls.Add(this.LCDLine1Text);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "LCDControl1";
            this.Size = new System.Drawing.Size(751, 357);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
