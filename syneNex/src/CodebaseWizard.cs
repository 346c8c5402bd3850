using System.Windows.Forms;

namespace syneNex
{
    /// <summary>
    /// The codebase import wizard of the Tools menu. Its caller, its name and the files beside it
    /// do not say what it imports or from where, so this is only the window the menu item opens;
    /// it does no import.
    /// </summary>
    public class CodebaseWizard : Form
    {
        public CodebaseWizard()
        {
            Button close = new Button { DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(197, 40), Name = "CloseButton", Size = new System.Drawing.Size(75, 26), Text = "Close" };
            this.Controls.Add(close);
            this.CancelButton = close;
            this.ClientSize = new System.Drawing.Size(284, 78);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodebaseWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Codebase Import Wizard";
        }
    }
}
