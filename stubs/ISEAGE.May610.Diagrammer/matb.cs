// Stand-in for the outside ISEAGE.May610.Diagrammer.matb text box; the project uses only Text.
using System.Windows.Forms;

namespace ISEAGE.May610.Diagrammer
{
    public class matb : TextBox
    {
    }
}
