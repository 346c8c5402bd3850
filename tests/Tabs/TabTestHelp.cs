using System.Collections.Generic;
using System.Windows.Forms;
using BrinoFen;

namespace Tests.Tabs
{
    static class TabTestHelp
    {
        /// <summary>
        /// Searches all descendants and takes the first match; a missing name throws
        /// IndexOutOfRangeException and a wrong type throws InvalidCastException.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>Collects the names of the DataChanged notices a tab raises.</summary>
        public static List<string> Changes(TALVONIAControlBase tab)
        {
            List<string> names = new List<string>();
            // The handler stays attached for the tab's lifetime, and the list keeps repeats in the
            // order they were raised.
            tab.DataChanged += (s, e) => names.Add(e.DataName);
            return names;
        }
    }
}
