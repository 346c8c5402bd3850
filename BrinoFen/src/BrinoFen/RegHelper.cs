/*
 * Searches the whole registry for a text and can then list or delete what it found. Find clears
 * the shared m_found list and walks five hives through FindInRegKey, which recurses into every
 * readable subkey and records a hit for each matching value name, value data or key name as one of
 * three RegistryItem kinds. Once DoList(true) has created m_box, hits and progress lines are shown
 * in it as they are found. WriteRegItems writes each hit's DisplayString to a file and
 * DeleteRegItems removes each hit from the registry, so Find has to run before either of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace BrinoFen
{
    /// <summary>
    /// All members are static, so one search's results and list box are shared by every caller.
    /// </summary>
    class RegHelper
    {
        // A single hit in the registry: abstract base class
        abstract class RegistryItem
        {
            /// <summary>
            /// Key in which the hit was found, as opened during the search; its Name holds the full
            /// path with the hive prefix, which the delete methods use to reopen it under the right
            /// hive.
            /// </summary>
            public RegistryKey regkey;
            /// <summary>
            /// Each subclass picks the hive from regkey.Name and deletes from there; failures are
            /// printed to the console rather than thrown.
            /// </summary>
            public abstract void DeleteRegItem();
            public abstract string DisplayString();
        };

        // Represents the hit was on a key name
        class RegistryKeyItem : RegistryItem
        {
           
            /// <summary>
            /// Deletes the whole key and all its subkeys. The hive is the first of five root names
            /// found in regkey.Name, checked in the order below, and that name plus a backslash is
            /// removed to get a path relative to the hive; for example HKEY_CURRENT_USER\Software\X
            /// becomes Software\X under Registry.CurrentUser. A name containing none of the five
            /// deletes nothing.
            /// </summary>
            public override void DeleteRegItem()
            {
                
                // Any exception, such as a key that is already gone or cannot be written, is
                // caught and its stack trace printed, so one failed delete does not stop the
                // DeleteRegItems loop.
                try
                {

                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        
                        RegistryKey base2 = Registry.CurrentUser;
                        base2.DeleteSubKeyTree(regkey.Name.Replace(@"HKEY_CURRENT_USER\",""));
                        base2.Close();
                        
                    }




                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                            

                        RegistryKey base2 = Registry.ClassesRoot;
                        base2.DeleteSubKeyTree(regkey.Name.Replace(@"HKEY_CLASSES_ROOT\",""));
                        base2.Close();

                    }
                        
                        
                    
                 else if (regkey.Name.Contains("HKEY_USERS"))
                     {
                       RegistryKey base2 = Registry.Users;
                   
                        base2.DeleteSubKeyTree(regkey.Name.Replace(@"HKEY_USERS\",""));
                     
                        base2.Close();
                       
                             
                     }
                       
                       else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                     {
                        RegistryKey base2 = Registry.LocalMachine;
                    
                        base2.DeleteSubKeyTree(regkey.Name.Replace(@"HKEY_LOCAL_MACHINE\", ""));
                       
                        base2.Close();
                     
                       
                            

                     }

                     else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                     {
                        RegistryKey base2 = Registry.CurrentConfig;

                        base2.DeleteSubKeyTree(regkey.Name.Replace(@"HKEY_CURRENT_CONFIG\",""));

                        base2.Close();



                    }
                       
                       
                    }
                    catch (Exception e)
                {
                    Console.Write(e.StackTrace);
                }
            }

            public override string DisplayString()
            {
                // Gives lines such as Key=HKEY_CURRENT_USER\Software\X; the same text is shown in
                // m_box and written by WriteRegItems.
                return "Key" + "=" + regkey.Name;
            }
        }

        // Represents the hit was in value name
        class RegistryValueItem : RegistryItem
        {
            /// <summary>
            /// Name of the matched value inside regkey.
            /// </summary>
            public string valuename = "";
            /// <summary>
            /// Removes only the named value and keeps the key: the key is reopened writable under
            /// the hive chosen from regkey.Name, in the same order as RegistryKeyItem, and
            /// valuename is deleted from it.
            /// </summary>
            public override void DeleteRegItem()
            {

               
                // If the key no longer exists, OpenSubKey returns null and the DeleteValue after
                // it throws, which ends in the catch below.
                try
                {
                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        
                        RegistryKey base1 = Registry.CurrentUser;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CURRENT_USER\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                    }


                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                        
                        RegistryKey base1 = Registry.ClassesRoot;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CLASSES_ROOT\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                    }
                    
               
               else if (regkey.Name.Contains("HKEY_USERS"))
                        {
                            
                            RegistryKey base1 = Registry.Users;
                          RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_USERS\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                        }

                         else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                        {
                           
                            RegistryKey base1 = Registry.LocalMachine;
                            RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_LOCAL_MACHINE\", ""), true);
                            base2.DeleteValue(this.valuename);
                            base1.Close();
                           
                        }
                      
                      else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                        {
                            RegistryKey base1 = Registry.CurrentConfig;
                            RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CURRENT_CONFIG\", ""), true);
                            base2.DeleteValue(this.valuename);
                            base1.Close();

                        }
                    }

                    

                catch (Exception e)
                {
                    Console.Write(e.StackTrace);
                }
               
               
            }
            public override string DisplayString()
            {
                // Appends the value name after a space, for example
                // Value=HKEY_CURRENT_USER\Software\X Foo.
                return "Value" + "=" + regkey.Name + " " + valuename;
            }
        }

        // Represents the hit was in data 
        class RegistryDataItem : RegistryItem
        {
            /// <summary>
            /// Value whose data matched; the whole value is what gets deleted.
            /// </summary>
            public string valuename = "";
            /// <summary>
            /// Data of that value as text at search time, kept only for display.
            /// </summary>
            public string dataname = "";
            /// <summary>
            /// Deletes the value whose data matched, by the same steps as RegistryValueItem;
            /// dataname plays no part in the delete.
            /// </summary>
            public override void DeleteRegItem()
            {

                try
                {


                    if (regkey.Name.Contains("HKEY_CURRENT_USER"))
                    {
                        
                        RegistryKey base1 = Registry.CurrentUser;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CURRENT_USER\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                    }
                    else if (regkey.Name.Contains("HKEY_CLASSES_ROOT"))
                    {
                   
                        RegistryKey base1 = Registry.ClassesRoot;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CLASSES_ROOT\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                    }
                    else if (regkey.Name.Contains("HKEY_USERS"))
                    {
                    
                        RegistryKey base1 = Registry.Users;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_USERS\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                       
                    }

                    else if (regkey.Name.Contains("HKEY_LOCAL_MACHINE"))
                    {
                       
                        RegistryKey base1 = Registry.LocalMachine;
                        RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_LOCAL_MACHINE\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                        
                    }
                    
                        else if (regkey.Name.Contains("HKEY_CURRENT_CONFIG"))
                        {
                    
                            RegistryKey base1 = Registry.CurrentConfig;
                            RegistryKey base2 = base1.OpenSubKey(regkey.Name.Replace(@"HKEY_CURRENT_CONFIG\", ""), true);
                        base2.DeleteValue(this.valuename);
                        base1.Close();
                       
                        }
                    }



                catch (Exception e)
                {
                    Console.Write(e.StackTrace);
                }
               
                
            }
            public override string DisplayString()
            {
                // Shows key path, value name and data text separated by single spaces.
                return "Data" + "=" + regkey.Name + " " + valuename + " " + dataname;
            }
        }
        /// <summary>
        /// Counts FindInRegKey calls for progress output: it climbs from 0 to 100, the call that
        /// finds 100 shows a line and resets it, so one progress line appears per 101 calls.
        /// </summary>
        static int gs = 0;
        /// <summary>
        /// Shows progress and hits; stays null until DoList(true) creates it, and the search skips
        /// all display while it is null.
        /// </summary>
        public static ListBox m_box = null;
       
        
        /// <summary>
        /// Hits from the latest Find in discovery order, read by WriteRegItems and DeleteRegItems.
        /// </summary>
        static List<RegistryItem> m_found = new List<RegistryItem>();
        /// <summary>
        /// The first DoList(true) creates and styles the list box; later true calls neither rebuild
        /// it nor make it visible again, and false only hides it.
        /// </summary>
        public static void DoList(bool state)
        {
            if(state && m_box == null)
            {
                m_box = new ListBox();
                m_box.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
                m_box.ItemHeight = 16;
                m_box.Location = new System.Drawing.Point(8, 8);
                m_box.Name = "Registry Process";
               
                m_box.Size = new System.Drawing.Size(800, 600);
                m_box.TabIndex = 0;
               
                m_box.Visible = true;
            }
            if(!state)
            {
                m_box.Visible = false;
            }
        }
       
        /// <summary>
        /// Replaces the file: it is deleted first, then one DisplayString line ending in \n is
        /// appended per hit. DoEvents keeps the window responsive while many hits are written.
        /// </summary>
        public static void WriteRegItems(string filename)
        {
            File.Delete(filename);
            foreach (RegistryItem ri in m_found)
            {

                Application.DoEvents();
               
                File.AppendAllText(filename, ri.DisplayString() + "\n");

            }
           
        }
        /// <summary>
        /// Deletes every hit in m_found in order, logging each in m_box and scrolling to the newest
        /// line, so m_box has to exist. Within a key its value hits come before the key's own hit,
        /// but hits in its subkeys come after, so once a key is deleted those later hits fail
        /// inside their own catch.
        /// </summary>
        public static void DeleteRegItems()
        {
            m_box.Items.Clear();
            foreach (RegistryItem ri in m_found)
            {
                Application.DoEvents();

                ri.DeleteRegItem();
                m_box.Items.Add("Deleting....." +  ri.DisplayString());
                m_box.SelectedIndex = m_box.Items.Count - 1;
            }
        }
        /// <summary>
        /// Each search starts from an empty m_found and scans the hives in this fixed order, so the
        /// results are grouped by hive.
        /// </summary>
        public static void Find(string toFind, bool matchCase)
        {
            m_found.Clear();

            FindInRegKey(Registry.CurrentUser, toFind,matchCase);
            FindInRegKey(Registry.ClassesRoot, toFind, matchCase);
            FindInRegKey(Registry.CurrentConfig, toFind, matchCase);
            FindInRegKey(Registry.LocalMachine, toFind, matchCase);
            FindInRegKey(Registry.Users, toFind, matchCase);
           

        }

        /// <summary>
        /// Depth-first walk: for each value in root it tests the value name and then the value's
        /// data, then tests root's own name, then recurses into each subkey. A value whose name and
        /// data both match gives two hits. Every hit is appended to m_found and, when m_box exists,
        /// shown with the list scrolled to its last item.
        /// </summary>
        public static void FindInRegKey(RegistryKey root, string toFind, bool matchCase)
        {
            // On the progress call the box is emptied first once it holds more than 500 items,
            // which bounds its size during long searches.
            if (gs == 100)
            {
                if (m_box != null)
                {
                    if (m_box.Items.Count > 500) m_box.Items.Clear();
                    m_box.Items.Add("Searching.......................");
                    m_box.SelectedIndex = m_box.Items.Count - 1;
                }

                gs = 0;
            }
            else
            {
                gs++;
            }
            // Look in value names:
            string[] valuenames = root.GetValueNames();
            foreach (string valuename in valuenames)
            {
                // Lets the window repaint and take input between values, since a walk over the
                // full registry can take a long time.
                Application.DoEvents();
                
                if (matches(valuename, toFind, matchCase))
                {
                    RegistryItem ri = new RegistryValueItem { regkey = root, valuename = valuename };
                    m_found.Add(ri);
                    if (m_box != null)
                    {
                        m_box.Items.Add(ri.DisplayString());
                        m_box.SelectedIndex = m_box.Items.Count - 1;
                    }
                    
                }

                // Access data:
                object data = root.GetValue(valuename);
                // Values with null data are skipped; other data is compared through ToString, so
                // for array data such as binary or multi-string values the compared text is the
                // type name rather than the contents.
                if (data != null)
                {
                    if (matches(data.ToString(), toFind, matchCase))
                    {
                        RegistryItem ri = new RegistryDataItem { regkey = root, valuename = valuename, dataname = data.ToString() };
                        m_found.Add(ri);
                        if (m_box != null)
                        {
                            m_box.Items.Add(ri.DisplayString());
                            m_box.SelectedIndex = m_box.Items.Count - 1;
                        }
                    }
                }
            }


            // Look in key name:
            if (matches(root.Name, toFind, matchCase))
            {
                // The key name is the full path including the hive prefix, so a search text such
                // as SOFTWARE matches every key below a key of that name as well as the key
                // itself.
                RegistryItem ri = new RegistryKeyItem { regkey = root };
                m_found.Add(ri);
                if (m_box != null)
                {
                    m_box.Items.Add(ri.DisplayString());
                    m_box.SelectedIndex = m_box.Items.Count - 1;
                }
            }


            // Iterate over subkeys:
            string[] subkeynames = root.GetSubKeyNames();
            foreach (string subkeyname in subkeynames)
            {
                // A subkey that cannot be opened or read throws, for example on access denied; the
                // trace is printed and the walk continues with the next sibling. Exceptions from
                // deeper levels of the recursion are caught here as well.
                try
                {
                    RegistryKey subkey = root.OpenSubKey(subkeyname);
                    FindInRegKey(subkey, toFind, matchCase);
                }
                catch (Exception e)
                {
                    Console.Write(e.StackTrace);
                }
            }
        }
        /// <summary>
        /// With matchCase false both strings are lowered with the current culture before the
        /// substring test, so Software matches soft. An empty toFind matches every string.
        /// </summary>
        public static bool matches(string regstring, string toFind, bool matchCase)
        {
            if (matchCase)
            {
                return regstring.Contains(toFind);
            }

            return regstring.ToLower().Contains(toFind.ToLower());

        }




    };






}
