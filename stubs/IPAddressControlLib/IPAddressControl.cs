// Stand-in for the outside IPAddressControlLib.IPAddressControl (an IPv4 address entry control).
// Only the members the project calls: a text box that holds the dotted address in Text.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }
        public bool AutoHeight { get; set; }
    }
}
