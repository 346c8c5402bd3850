using System;
using System.Collections.Generic;
using BrinoFen;
using SQLAccess;

namespace syneNex
{
    /// <summary>
    /// Record paging for MainForm.Navigate. It walks the search list of the open view (customers,
    /// loads or connect-backs), reads the chosen record and adds it to the history menu.
    /// </summary>
    public static class NavigateAssistant
    {
        private const int HistoryLength = 10;

        /// <summary>Position of the shown record in the view's search list (0 = first).</summary>
        public static int CurrentIndex = 0;

        /// <summary>Set when a step ran past either end of the list, or the record was not found.</summary>
        public static bool AtEnd = false;

        private static string lastSerial;
        private static int lastSchedule = -1;

        /// <summary>
        /// option is FIRST, LAST, NEXTF (next), NEXTP (previous), RELOAD, BYSN:serial,
        /// BYSNID:serial,scheduleID,form or INDEX:scheduleID. targetForm -1 keeps the open view.
        /// Returns null when there is no record to show.
        /// </summary>
        public static TALVONIAStudioGlobal NavigateRecord(string option, int index, int targetForm, bool forceReload)
        {
            AtEnd = false;
            if (targetForm != -1)
                logclass.GlobalOpenForm = Convert.ToByte(targetForm);
            byte form = logclass.GlobalOpenForm;
            if (form == 6)
                return null;

            SearchAssitant.FillSearchItems(form);
            List<SearchValues> list = form == 3 ? SearchAssitant.LoadSearchItems : form == 4 ? SearchAssitant.CBSearchItems : SearchAssitant.SearchItems;
            if (list.Count == 0)
                return null;

            int i = index >= 0 ? index : CurrentIndex;
            if (option == "FIRST")
                i = 0;
            else if (option == "LAST")
                i = list.Count - 1;
            else if (option == "NEXTF")
                i++;
            else if (option == "NEXTP")
                i--;
            else if (option == "RELOAD")
            {
                int found = list.FindIndex(v => v.SERIAL == lastSerial && (form < 3 || v.SCHEDULEINDEX == lastSchedule));
                if (found >= 0) i = found;
                else if (i >= list.Count) i = list.Count - 1;
            }
            else if (option.StartsWith("BYSN:"))
                i = list.FindIndex(v => v.SERIAL == option.Substring(5).Trim());
            else if (option.StartsWith("BYSNID:"))
            {
                string[] parts = option.Substring(7).Split(',');
                i = list.FindIndex(v => v.SERIAL == parts[0] && v.SCHEDULEINDEX == Convert.ToInt32(parts[1]));
            }
            else if (option.StartsWith("INDEX:"))
                i = list.FindIndex(v => v.SCHEDULEINDEX == Convert.ToInt32(option.Substring(6)));

            if (i < 0 || i >= list.Count)
            {
                AtEnd = true;
                return null;
            }

            SearchValues sv = list[i];
            TALVONIAStudioGlobal global = new TALVONIAStudioGlobal();
            TALVONIAStudioDatabase database = new TALVONIAStudioDatabase();
            bool read = form < 3
                ? database.ReadDatabase(sv.SERIAL, global, 0, 1, false, "", true)
                : database.ReadDatabase(sv.SERIAL, global, sv.UNITINDEX, form, true, "", true);
            if (!read)
            {
                AtEnd = true;
                return null;
            }

            CurrentIndex = i;
            lastSerial = sv.SERIAL;
            lastSchedule = sv.SCHEDULEINDEX;
            AddHistory(form == 3 ? sv.SERIAL + " - Load Record - Schedule #: " + sv.SCHEDULEINDEX
                : form == 4 ? sv.SERIAL + " - ConnectBack Record - Schedule #: " + sv.SCHEDULEINDEX
                : sv.SERIAL + " - Customer Record");
            return global;
        }

        /// <summary>
        /// Puts the entry first in the History table, without repeats, keeping the latest ten.
        /// </summary>
        private static void AddHistory(string entry)
        {
            List<string> history = TALVONIAStudioDatabase.ReadHistory();
            history.Remove(entry);
            history.Insert(0, entry);
            if (history.Count > HistoryLength)
                history.RemoveRange(HistoryLength, history.Count - HistoryLength);
            TALVONIAStudioDatabase.SaveHistory(history);
        }
    }
}
