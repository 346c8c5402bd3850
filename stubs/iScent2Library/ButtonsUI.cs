// Stand-in for the iScent2Library scent product library (outside code): the interface the
// host window implements so the scent view can take over its tool bar and menu items.
using System.Windows.Forms;

namespace iScent2Library
{
    public interface ButtonsUI
    {
        ToolStripItemCollection BTNConToolStrip { get; set; }
        ToolStripItemCollection BTNConMenuStrip { get; set; }
    }
}
