// Stand-in for the outside iptb.IPTextBox (an IPv4 address entry box) used by syneNex.NewCustomer
// and the selneTor designer. Only the members they call: Text holds the dotted address, typing
// is limited to digits and dots, and ToolTipText is shown as the box's tool tip.
using System.ComponentModel;
using System.Windows.Forms;

namespace iptb
{
    public class IPTextBox : UserControl
    {
        private readonly TextBox box = new TextBox();
        private readonly ToolTip tip = new ToolTip();
        private string toolTipText = "";

        public IPTextBox()
        {
            box.Dock = DockStyle.Fill;
            box.MaxLength = 15;
            box.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.';
            Controls.Add(box);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; tip.SetToolTip(box, value); }
        }
    }
}
