using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Keeps forms docked beside the main form. side takes AnchorStyles bits: Left (4) places the
    /// form left of the main form, Right (8) right of it; with both Top and Bottom (1|2) it also
    /// takes the main form's height. AppChange is true while a docked form is being moved here.
    /// </summary>
    public static class CustomDocking
    {
        public static bool AppChange = false;
        public static Form MainControl;
        private static Dictionary<Form, int> docked = new Dictionary<Form, int>();

        public static void DockControl(Form form, int side)
        {
            docked[form] = side;
            Place(form, side);
        }

        public static void UndockControl(Form form)
        {
            if (form != null)
                docked.Remove(form);
        }

        public static void MainSizeChange()
        {
            foreach (KeyValuePair<Form, int> d in new List<KeyValuePair<Form, int>>(docked))
                Place(d.Key, d.Value);
        }

        public static void MainLocationChange()
        {
            MainSizeChange();
        }

        private static void Place(Form form, int side)
        {
            if (MainControl == null || MainControl.WindowState == FormWindowState.Minimized)
                return;
            AppChange = true;
            Rectangle m = MainControl.Bounds;
            AnchorStyles a = (AnchorStyles)side;
            if ((a & (AnchorStyles.Top | AnchorStyles.Bottom)) == (AnchorStyles.Top | AnchorStyles.Bottom))
                form.Height = m.Height;
            int x = (a & AnchorStyles.Left) != 0 ? m.Left - form.Width : (a & AnchorStyles.Right) != 0 ? m.Right : form.Left;
            // Kept on the main form's screen, over the main form where the side has no room.
            Rectangle s = Screen.FromControl(MainControl).WorkingArea;
            x = Math.Max(s.Left, Math.Min(x, s.Right - form.Width));
            form.Location = new Point(x, m.Top);
            AppChange = false;
        }
    }
}
