using System.Collections.Generic;
using System.Linq;
using static BrinoFen.TALVONIAStudioGlobal;
using System.IO;
using System.Windows.Forms;
using System;

namespace BrinoFen
{
    /// <summary>
    /// This class helps create short filenames from long file names.
    /// </summary>
    public class FilenameHelp
    {
        /// <summary>
        /// RemoveID deletes the same index from both lists, so it depends on each ID sitting at the
        /// same position as its file name.
        /// </summary>
        private List<string> NAMEs = new List<string>(); //Filenames
        private List<string> IDs = new List<string>(); //shortname File Ids
        private static string Alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public FilenameHelp()
        {
        }
        /// <summary>
        /// This constructor will create a file helper type for lists/iLink using the full path of the files and their short ids
        /// </summary>
        public FilenameHelp(TALVONIAStudioLibrary[] lib, ListView.ListViewItemCollection lib2)
        {
            if (lib != null)
            {
                foreach (TALVONIAStudioLibrary item in lib)
                {
                    if ((item.FileID != null) && (item.FileID != "") && (item.FileID != "----"))
                    {
                        IDs.Add(item.FileID);
                        if ((item.FilePath != null) && (item.FilePath != "") && (item.FilePath != "----"))
                        {
                            NAMEs.Add(item.FilePath);
                        }
                        else
                        {
                            // An ID without a path still takes a place in NAMEs, so that every ID
                            // stays at its name's position.
                            NAMEs.Add("");
                        }
                    }
                }
            }
            else
            {
                foreach (ListViewItem item in lib2)
                {
                    if ((item.SubItems[1].Text != null) && (item.SubItems[1].Text != "") && (item.SubItems[1].Text != "----"))
                    {
                        IDs.Add(item.SubItems[1].Text);
                        if ((item.SubItems[0].Text != null) && (item.SubItems[0].Text != "") && (item.SubItems[0].Text != "----"))
                        {
                            NAMEs.Add(item.SubItems[2].Text);
                        }
                        else
                        {
                            NAMEs.Add("");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Removes only the first matching ID and its paired name. An unknown id leaves both lists
        /// unchanged.
        /// </summary>
        public void RemoveID(string id)
        {
            for (int a = 0; a < IDs.Count; a++)
            {
                if (IDs[a] == id)
                {
                    IDs.RemoveAt(a);
                    NAMEs.RemoveAt(a);
                    break;
                }
            }
        }


        /// <summary>
        /// Fills the helper with file data for greeter genre play
        /// </summary>
        public void FillDataForGenrePlay(List<string[]> data)
        {
            // Each item is { shortID, fullPath }. The pair is skipped when either the path or the
            // ID is already held, so neither list gains a duplicate.
            foreach (string[] item in data)
            {
                String fullPath = item[1];
                String shortID = item[0];
                if ((!NAMEs.Contains(fullPath)) && (!IDs.Contains(shortID)))
                {
                    NAMEs.Add(fullPath);
                    IDs.Add(shortID);
                }
            }
        }
        /// <summary>
        /// Returns "FE" rather than the existing ID when FullName is already registered. Candidates
        /// are tried in order: the cleaned name, then its first six characters plus "~1", then a
        /// random variant that is checked for uniqueness.
        /// </summary>
        public string GetShortFileName(string FullName)
        {
            if (!NAMEs.Contains(FullName))
            {
                //First generate a file ID with the filename being the first 8 characters without extension
                string NewShortName = CleanName(FullName);
                //check if its used...
                if (!IDs.Contains(NewShortName))
                {
                    //Not used so its valid, add id and source (full path) names to collections
                    IDs.Add(NewShortName);
                    NAMEs.Add(FullName);
                    //return new name value
                    return NewShortName;
                }
                else
                {
                    // The "HOLDMUSI" candidate becomes "HOLDMU~1".
                    if (!IDs.Contains(ChangeID(NewShortName, 0)))
                    {
                        NewShortName = ChangeID(NewShortName, 0);
                        //Not used so its valid, add id and source (full path) names to collections
                        IDs.Add(NewShortName);
                        NAMEs.Add(FullName);
                        //return new name value
                        return NewShortName;
                    }
                    else
                    {
                        // Type 1 cleans the full path again itself, so the original file name is
                        // passed here rather than the "~1" candidate.
                        NewShortName = ChangeID(FullName, 1);
                        //Not used so its valid, add id and source (full path) names to collections
                        IDs.Add(NewShortName);
                        NAMEs.Add(FullName);
                        //return new name value
                        return NewShortName;

                    }
                }
            }
            else
            {
                //return error result
                return "FE";
            }
        }

        /// <summary>
        /// Type 1 loops until it builds an ID not in IDs. Any other type returns the first six
        /// characters plus "~1" unchecked and needs curID to be at least 6 long; CleanName output
        /// is always 8.
        /// </summary>
        private string ChangeID(string curID, byte type)
        {
            if (type == 1)
            {
                while (true)
                {
                    string Clean = CleanName(curID);
                    //generate a new guid to use for this name
                    string newGuid = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 4);
                    //keep the first 4 characters of the clean name and append the new guid
                    Clean = Clean.Substring(0, 4) + newGuid.ToUpper();
                    //find out if the id is in use and then act accordingly
                    if (IDs.Contains(Clean) == false)
                    {
                        return Clean;
                    }
                }
            }
            else
            {
                curID = curID.Substring(0, 6);
                curID = curID.Insert(6, "~1");
                return curID;
            }
        }

        /// <summary>
        /// Keeps ASCII letters and numeric characters, then cuts or pads with '0' to exactly 8 and
        /// uppercases. "Hold Music-2.wav" gives "HoldMusic2" and then "HOLDMUSI". "ab.mp3" gives
        /// "AB000000", and a name with no kept characters gives "00000000".
        /// </summary>
        private string CleanName(string name)
        {
            name = Path.GetFileNameWithoutExtension(name);
            // Walks backward so Remove(i, 1) never shifts characters that are still to be checked.
            for (int i = name.Length - 1; i > -1; i--)
                if (!Alpha.Contains(char.ToUpper(name[i]))) // check for uppercase after
                    if (char.IsNumber(name[i]) == false)
                    {
                        name = name.Remove(i, 1);
                    }

            if (name.Length > 8)
            {
                //if we have more than 8 characters, take them out
                name = name.Substring(0, 8);
            }
            else if (name.Length < 8)
            {
                //if we have less than 8 characters, pad them
                name = name.PadRight(8, '0');
            }

            //make sure we are uppercase
            name = name.ToUpper();

            //return result value
            return name;
        }
    }

    /// <summary>
    /// Measures elapsed time between Start and Stop.
    /// </summary>
    public class StopWatch
    {
        private bool running = false;
        private DateTime startTime;
        private DateTime stopTime;

        /// <summary>
        /// Starts the stopwatch.
        /// </summary>
        public void Start()
        {
            startTime = DateTime.Now;
            running = true;
        }

        /// <summary>
        /// Stops the stopwatch.
        /// </summary>
        public void Stop()
        {
            stopTime = DateTime.Now;
            running = false;
        }

        /// <summary>
        /// Returns the elapsed time in milliseconds since the
        /// call to the Start method or between calls to the
        /// Start and Stop methods.
        /// </summary>
        /// <returns></returns>
        public double GetElapsedTime()
        {
            TimeSpan timeSpan;
            if (running)
                timeSpan = DateTime.Now - startTime;
            else
                timeSpan = stopTime - startTime;

            return timeSpan.TotalMilliseconds;
        }

        /// <summary>
        /// Same rule as GetElapsedTime, returned in seconds.
        /// </summary>
        public double GetElapsedTimeSecs()
        {
            TimeSpan timeSpan;
            if (running)
                timeSpan = DateTime.Now - startTime;
            else
                timeSpan = stopTime - startTime;

            return timeSpan.TotalSeconds;
        }
    }
}
