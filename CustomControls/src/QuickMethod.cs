using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    public static class QuickMethod
    {
        /// <summary>The top-level control that holds the given control (itself if it has no parent).</summary>
        public static Control FindRoot(Control control)
        {
            while (control.Parent != null)
                control = control.Parent;
            return control;
        }

        /// <summary>Places form over the middle of parent's top-level control; topMost keeps it above other windows.</summary>
        public static void MiddleFormPoint(Control parent, Form form, bool topMost)
        {
            Rectangle r = FindRoot(parent).Bounds;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(r.Left + (r.Width - form.Width) / 2, r.Top + (r.Height - form.Height) / 2);
            form.TopMost = topMost;
        }
    }
}
