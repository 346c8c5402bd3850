using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoFen;

namespace StreamControl
{
    /// <summary>
    /// The iLink stream tab: the 20 stream channels of the unit, each a name and a "host:port"
    /// address (Unit.StreamName1..20 and Unit.StreamIp1..20). Edits go straight to the Global
    /// through the shared TALVONIAControlBase binding and raise DataChanged.
    /// </summary>
    public class StreamControl : TALVONIAControlBase
    {
        public const int StreamCount = 20;
        public enum LockValues { AllEnabled, AllGreyEnabled }

        private TALVONIAStudioGlobal mGlobal;
        private bool Resetting = false;

        public StreamControl()
        {
            Name = "StreamControl";
            AutoScroll = true;
            Size = new Size(640, 560);
            for (int i = 1; i <= StreamCount; i++)
            {
                int y = 8 + (i - 1) * 26;
                Label label = new Label();
                label.Text = "Stream " + i + ":";
                label.SetBounds(8, y + 3, 70, 16);
                TextBox name = new TextBox();
                name.Name = "StreamName" + i;
                name.MaxLength = 128;
                name.SetBounds(80, y, 180, 20);
                TextBox ip = new TextBox();
                ip.Name = "StreamIp" + i;
                ip.MaxLength = 128;
                ip.SetBounds(270, y, 340, 20);
                Controls.AddRange(new Control[] { label, name, ip });
                CreateElement(name, label, name.Name);
                CreateElement(ip, label, ip.Name);
                name.TextChanged += ValueChanged;
                ip.TextChanged += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (!Resetting)
                ValueChangedInternal(sender, e);
        }

        public void Reset(TALVONIAStudioGlobal global)
        {
            Resetting = true;
            mGlobal = global;
            ValuesReset(global.Unit);
            Resetting = false;
        }

        /// <summary>AllGreyEnabled greys every stream out; AllEnabled makes them editable.</summary>
        public void Lock(LockValues lockval)
        {
            // Set by MainForm once the record is saved or uploaded: show the stored values afresh.
            if (constants.reset_stream_tab && mGlobal != null)
            {
                constants.reset_stream_tab = false;
                Reset(mGlobal);
            }
            foreach (Control c in UIElementToName.Keys)
                c.Enabled = (lockval == LockValues.AllEnabled);
        }

        /// <summary>Brings every valid stream address into the unit's "host:port" form.</summary>
        public override bool PreSave()
        {
            if (mGlobal == null) return true;
            for (int i = 0; i < StreamCount; i++)
            {
                string url = mGlobal.Unit.GetStreamIps(i);
                if (url != null && IsValidStreamIP(ref url) && url != mGlobal.Unit.GetStreamIps(i))
                    mGlobal.Unit.SetStreamIps(i, url);
            }
            return true;
        }
    }
}
