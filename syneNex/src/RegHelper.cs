/*
 * Searches the whole registry for a text in key paths, value names and value data. Each hit
 * becomes an item that can later be written to a file or deleted, and progress is echoed into a
 * list box. Find clears the shared m_found list and walks five hives in turn through the recursive
 * FindInRegKey, which tests every value and key with matches. WriteRegItems and DeleteRegItems
 * then work on whatever the latest Find left in m_found. DoList(true) must create m_box before
 * searching or deleting, because the progress line and the delete log write to it directly.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;


using System.Drawing;


namespace syneNex
{
    class RegHelper
    {
        /// <summary>
        /// Shared output box, created once by DoList. It is not added to any form here, so the
        /// caller places it on one to make it visible.
        /// </summary>
        public static ListBox m_box = null;
        /// <summary>
        /// Counts FindInRegKey calls between progress lines. It runs from 0 to 100 and keeps its
        /// value across searches.
        /// </summary>
        static int gs = 0;
        /// <summary>
        /// true builds the box on the first call only; later true calls leave it as it is, even if
        /// it is hidden. false hides the box, which needs the box to exist.
        /// </summary>
        public static void DoList(bool state)
        {
            if (state && m_box == null)
            {
                m_box = new ListBox();

                m_box.BackColor = Color.FromArgb(255, 224, 192);
                m_box.ItemHeight = 16;
                m_box.Location = new Point(8, 8);
                m_box.Name = "Registry Process";
                m_box.Size = new Size(800, 600);
                m_box.TabIndex = 0;
                m_box.Visible = true;
            }

            if (!state)
            {
                m_box.Visible = false;
            }
        }

        /// <summary>
        /// Hits of the latest Find, in the order they were found. Find clears it, and WriteRegItems
        /// and DeleteRegItems read it.
        /// </summary>
        private static List<RegistryItem> m_found = new List<RegistryItem>();

        /// <summary>
        /// One hit. regkey is the key that matched, or the key that holds the matched value.
        /// </summary>
        abstract class RegistryItem
        {
            public RegistryKey regkey;

            public abstract void DeleteRegItem();
            public abstract string DisplayString();
        }

        class RegistryKeyItem : RegistryItem
        {
            /// <summary>
            /// Finds the hive from the hive name inside the key's full name, strips the "HIVE\"
            /// prefix and deletes the whole remaining subtree. For example,
            /// HKEY_CURRENT_USER\Software\X becomes Software\X under CurrentUser. Any failure, such
            /// as denied access or a key already gone, is printed to the console and the item is
            /// skipped.
            /// </summary>
            public override void DeleteRegItem()
            {
                try
                {
                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        RegistryKey k1 = Microsoft.Win32.Registry.CurrentUser;
                        k1.DeleteSubKeyTree(regkey.Name.Replace("HKEY_CURRENT_USER\\", ""));
                        k1.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                        RegistryKey k2 = Microsoft.Win32.Registry.ClassesRoot;
                        k2.DeleteSubKeyTree(regkey.Name.Replace("HKEY_CLASSES_ROOT\\", ""));
                        k2.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_USERS"))
                    {
                        RegistryKey k3 = Microsoft.Win32.Registry.Users;
                        k3.DeleteSubKeyTree(regkey.Name.Replace("HKEY_USERS\\", ""));
                        k3.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                    {
                        RegistryKey k4 = Microsoft.Win32.Registry.LocalMachine;
                        k4.DeleteSubKeyTree(regkey.Name.Replace("HKEY_LOCAL_MACHINE\\", ""));
                        k4.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                    {
                        RegistryKey k5 = Microsoft.Win32.Registry.CurrentConfig;
                        k5.DeleteSubKeyTree(regkey.Name.Replace("HKEY_CURRENT_CONFIG\\", ""));
                        k5.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.StackTrace);
                }
            }

            public override string DisplayString()
            {
                return "Key=" + regkey.Name;
            }
        }

        class RegistryValueItem : RegistryItem
        {
            public string valuename = "";

            /// <summary>
            /// Reopens the holding key with write access through its hive, because the key kept by
            /// the search was opened read-only, then removes that single value.
            /// </summary>
            public override void DeleteRegItem()
            {
                try
                {
                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        RegistryKey k1 = Microsoft.Win32.Registry.CurrentUser;
                        RegistryKey k6 = k1.OpenSubKey(regkey.Name.Replace("HKEY_CURRENT_USER\\", ""), true);
                        k6.DeleteValue(valuename);
                        k1.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                        RegistryKey k2 = Microsoft.Win32.Registry.ClassesRoot;
                        RegistryKey k7 = k2.OpenSubKey(regkey.Name.Replace("HKEY_CLASSES_ROOT\\", ""), true);
                        k7.DeleteValue(valuename);
                        k2.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_USERS"))
                    {
                        RegistryKey k3 = Microsoft.Win32.Registry.Users;
                        RegistryKey k8 = k3.OpenSubKey(regkey.Name.Replace("HKEY_USERS\\", ""), true);
                        k8.DeleteValue(valuename);
                        k3.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                    {
                        RegistryKey k4 = Microsoft.Win32.Registry.LocalMachine;
                        RegistryKey k9 = k4.OpenSubKey(regkey.Name.Replace("HKEY_LOCAL_MACHINE\\", ""), true);
                        k9.DeleteValue(valuename);
                        k4.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                    {
                        RegistryKey k5 = Microsoft.Win32.Registry.CurrentConfig;
                        RegistryKey k10 = k5.OpenSubKey(regkey.Name.Replace("HKEY_CURRENT_CONFIG\\", ""), true);
                        k10.DeleteValue(valuename);
                        k5.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.StackTrace);
                }
            }

            public override string DisplayString()
            {
                return "Value=" + regkey.Name + " " + valuename;
            }
        }

        class RegistryDataItem : RegistryItem
        {
            public string valuename = "";
            public string dataname = "";

            /// <summary>
            /// Removes the whole value named valuename, the same way RegistryValueItem does;
            /// dataname only feeds the display text.
            /// </summary>
            public override void DeleteRegItem()
            {
                try
                {
                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        RegistryKey k1 = Microsoft.Win32.Registry.CurrentUser;
                        RegistryKey k6 = k1.OpenSubKey(regkey.Name.Replace("HKEY_CURRENT_USER\\", ""), true);
                        k6.DeleteValue(valuename);
                        k1.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                        RegistryKey k2 = Microsoft.Win32.Registry.ClassesRoot;
                        RegistryKey k7 = k2.OpenSubKey(regkey.Name.Replace("HKEY_CLASSES_ROOT\\", ""), true);
                        k7.DeleteValue(valuename);
                        k2.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_USERS"))
                    {
                        RegistryKey k3 = Microsoft.Win32.Registry.Users;
                        RegistryKey k8 = k3.OpenSubKey(regkey.Name.Replace("HKEY_USERS\\", ""), true);
                        k8.DeleteValue(valuename);
                        k3.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                    {
                        RegistryKey k4 = Microsoft.Win32.Registry.LocalMachine;
                        RegistryKey k9 = k4.OpenSubKey(regkey.Name.Replace("HKEY_LOCAL_MACHINE\\", ""), true);
                        k9.DeleteValue(valuename);
                        k4.Close();
                    }
                    else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                    {
                        RegistryKey k5 = Microsoft.Win32.Registry.CurrentConfig;
                        RegistryKey k10 = k5.OpenSubKey(regkey.Name.Replace("HKEY_CURRENT_CONFIG\\", ""), true);
                        k10.DeleteValue(valuename);
                        k5.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.StackTrace);
                }
            }

            public override string DisplayString()
            {
                return "Data=" + regkey.Name + " " + valuename + " " + dataname;
            }
        }

        /// <summary>
        /// Recreates the file with one DisplayString line per hit, each ending in \n. File.Delete
        /// does not fail when the file is absent, and each line is appended in its own call, so the
        /// file is reopened for every item.
        /// </summary>
        public static void WriteRegItems(string filename)
        {
            File.Delete(filename);
            foreach (RegistryItem ri in m_found)
            {
                // Lets the window repaint and take input while a long list is written.
                Application.DoEvents();                
                File.AppendAllText(filename, ri.DisplayString() + "\n");
            }
        }

        /// <summary>
        /// Deletes hits in m_found order, which for each key is its values, then the key itself,
        /// then its subkeys' hits. Once a key tree is gone, later items inside it fail and are only
        /// logged to the console. m_found is left as it was.
        /// </summary>
        public static void DeleteRegItems()
        {
            m_box.Items.Clear();
            foreach (RegistryItem ri in m_found)
            {
                Application.DoEvents();
                ri.DeleteRegItem();
                m_box.Items.Add("Deleting....." + ri.DisplayString());
                m_box.SelectedIndex = m_box.Items.Count - 1;
            }
        }

        /// <summary>
        /// Hives are searched in this fixed order, so hits in m_found and in the box come grouped
        /// by hive.
        /// </summary>
        public static void Find(string toFind, bool matchCase)
        {
            m_found.Clear();
            FindInRegKey(Microsoft.Win32.Registry.CurrentUser, toFind, matchCase);
            FindInRegKey(Microsoft.Win32.Registry.ClassesRoot, toFind, matchCase);
            FindInRegKey(Microsoft.Win32.Registry.CurrentConfig, toFind, matchCase);
            FindInRegKey(Microsoft.Win32.Registry.LocalMachine, toFind, matchCase);
            FindInRegKey(Microsoft.Win32.Registry.Users, toFind, matchCase);
        }

        public static void FindInRegKey(RegistryKey root, string toFind, bool matchCase)
        {
            // Every 101st call adds a progress line. Once the box holds over 500 lines it is
            // cleared first, which also drops earlier hit lines from view but not from m_found.
            if (gs == 100)
            {
                if (m_box.Items.Count > 500)
                    m_box.Items.Clear();
                m_box.Items.Add("Searching.......................");
                m_box.SelectedIndex = m_box.Items.Count - 1;
                gs = 0;
                
            } else
                gs++;

            string[] valuenames = root.GetValueNames();
            foreach (string s in valuenames)
            {
                // Yielding once per value keeps the UI responsive during the long recursive walk.
                Application.DoEvents();
                // A value whose name and data both match yields two separate items.
                if (matches(s, toFind, matchCase))
                {
                    RegistryItem ri = new RegistryValueItem() { regkey = root, valuename = s };
                    m_found.Add(ri);
                    if (m_box != null)
                    {
                        m_box.Items.Add(ri.DisplayString());
                        m_box.SelectedIndex = m_box.Items.Count - 1;
                    }
                }

                // Data is compared through ToString, so multi-string and binary values are tested
                // against type names such as System.String[] rather than their contents.
                object objvalue = root.GetValue(s);
                if (objvalue != null)
                {
                    if (matches(objvalue.ToString(), toFind, matchCase))
                    {
                        RegistryItem ri = new RegistryDataItem() { regkey = root, valuename = s, dataname = objvalue.ToString() };
                        m_found.Add(ri);
                        if (m_box != null){
                            m_box.Items.Add(ri.DisplayString());
                           m_box.SelectedIndex = m_box.Items.Count - 1;
                        }
                    }
                }
            }

            // Name is the full path including the hive. A term like Software therefore flags every
            // key below a key of that name, not just keys whose last segment matches.
            if (matches(root.Name, toFind, matchCase))
            {
                RegistryItem ri = new RegistryKeyItem() { regkey = root };
                m_found.Add(ri);
                if (m_box != null){
                    m_box.Items.Add(ri.DisplayString());
                    m_box.SelectedIndex = m_box.Items.Count - 1;
                }
            }

            string[] subitems = root.GetSubKeyNames();
            foreach (string s in subitems)
            {
                try
                {
                    // Subkeys open read-only. An access error, or a null from a key that has
                    // vanished, throws inside the recursion; that branch is skipped after its
                    // stack trace is logged.
                    RegistryKey subKey = root.OpenSubKey(s);
                    FindInRegKey(subKey, toFind, matchCase);
                }
                catch (Exception ex)
                {
                    Console.Write(ex.StackTrace);
                }
            }


        }

        /// <summary>
        /// Plain substring test. With matchCase false both sides are lowered first, so "RunOnce"
        /// matches "runonce". An empty toFind matches every string.
        /// </summary>
        public static bool matches(string regstring, string toFind, bool matchCase)
        {
            if (matchCase)
            {
                return regstring.Contains(toFind);
            }
            else
                return regstring.ToLower().Contains(toFind.ToLower());
        
        }
    }
}
