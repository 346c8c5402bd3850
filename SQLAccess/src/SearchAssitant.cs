using System;
using System.Collections;
using System.Collections.Generic;
using BrinoFen;

namespace SQLAccess
{
    /// <summary>
    /// One unit record of a view: its serial and the ids of its rows, as ReadUnitData takes them.
    /// The ids are those of the view's own tables (Unit, LoadUnit or ConnectBackUnit); -1 marks a
    /// part that the record has not.
    /// </summary>
    public class SearchValues
    {
        public string SERIAL;
        public int UNITINDEX, CUSTOMERINDEX, NOTESINDEX, LIBRARYINDEX, PLAYSCHEDULEINDEX, PLAYLISTINDEX, ACTIVITYINDEX, SCHEDULEINDEX;
    }

    /// <summary>
    /// The quick search of the navigator bar, the search window's search and the record lists of
    /// the views: SearchItems (main units), LoadSearchItems (loads) and CBSearchItems (connect-backs).
    /// </summary>
    public static class SearchAssitant
    {
        public static List<SearchValues> SearchItems = new List<SearchValues>();
        public static List<SearchValues> LoadSearchItems = new List<SearchValues>();
        public static List<SearchValues> CBSearchItems = new List<SearchValues>();

        /// <summary>
        /// Reloads the record list of a view: 1 or 2 main units, 3 loads, 4 connect-backs, 255 all.
        /// </summary>
        public static void FillSearchItems(int form)
        {
            if (form == 1 || form == 2 || form == 255) SearchItems = ReadItems("");
            if (form == 3 || form == 255) LoadSearchItems = ReadItems("Load");
            if (form == 4 || form == 255) CBSearchItems = ReadItems("ConnectBack");
        }

        private static List<SearchValues> ReadItems(string p)
        {
            List<SearchValues> items = new List<SearchValues>();
            string query = "SELECT [" + p + "UnitID] AS [UnitID], [SerialNo], [CustomerID], [" + p + "LibraryID] AS [LibraryID], ["
                + p + "PlayScheduleID] AS [PlayScheduleID], [" + p + "PlayListID] AS [PlayListID], "
                + (p == "" ? "[NotesID], [ActivityID]" : "[" + p + "ScheduleID] AS [ScheduleID]")
                + " FROM [" + p + "Unit] ORDER BY [" + p + "UnitID]";
            foreach (Dictionary<string, object> row in (List<Dictionary<string, object>>)TALVONIAStudioDatabase.RunQueryExtended(query, null, null, true))
            {
                string serial = Convert.ToString(row["SerialNo"]);
                if (!logclass.AllowSpecialUnits(serial)) continue;
                SearchValues sv = new SearchValues();
                sv.SERIAL = serial;
                sv.UNITINDEX = Id(row, "UnitID");
                sv.CUSTOMERINDEX = Id(row, "CustomerID");
                sv.NOTESINDEX = Id(row, "NotesID");
                sv.LIBRARYINDEX = Id(row, "LibraryID");
                sv.PLAYSCHEDULEINDEX = Id(row, "PlayScheduleID");
                sv.PLAYLISTINDEX = Id(row, "PlayListID");
                sv.ACTIVITYINDEX = Id(row, "ActivityID");
                sv.SCHEDULEINDEX = Id(row, "ScheduleID");
                items.Add(sv);
            }
            return items;
        }

        private static int Id(Dictionary<string, object> row, string column)
        {
            return row.ContainsKey(column) ? Convert.ToInt32(row[column]) : -1;
        }

        /// <summary>
        /// The quick search: "text|key" entries for the open view (logclass.GlobalOpenForm) and the
        /// search type (logclass.SearchType).
        /// </summary>
        public static IEnumerable<string> UniSearch(string text)
        {
            // A new instance takes the current settings. The serial search looks through the
            // serials of the open view.
            TALVONIAStudioDatabase database = new TALVONIAStudioDatabase();
            if (logclass.SearchType == 2)
                database.GetAllSerialNumbers(logclass.GlobalOpenForm);
            return database.UniSearch(text, logclass.GlobalOpenForm);
        }

        /// <summary>
        /// The search window: fills L1..L6 (serial, customer, account, group, status, phone) with the
        /// target's records (1 main, 3 loads, 4 connect-backs) whose field of the search type
        /// (logclass.SearchType) holds the filter, ignoring case, and returns their count. The
        /// target's record list is reloaded too.
        /// </summary>
        public static int GeneralSearch(ArrayList L1, ArrayList L2, ArrayList L3, ArrayList L4, ArrayList L5, ArrayList L6, string filter, byte target)
        {
            // SearchType 0..4 is customer, account, serial, telephone, group; getSearchNeeds numbers
            // the same searches 1, 3, 4, 5, 2.
            int type = logclass.SearchType <= 4 ? logclass.SearchType : 2;
            int count = new TALVONIAStudioDatabase().getSearchNeeds(L1, L2, L3, L4, L5, L6, target, new int[] { 1, 3, 4, 5, 2 }[type]);
            ArrayList field = new ArrayList[] { L2, L3, L1, L6, L4 }[type];
            ArrayList[] lists = { L1, L2, L3, L4, L5, L6 };
            ArrayList[] kept = new ArrayList[6];
            for (int l = 0; l < 6; l++) kept[l] = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                if (i < field.Count && Convert.ToString(field[i]).ToLower().Contains(filter.ToLower()))
                {
                    for (int l = 0; l < 6; l++)
                        kept[l].Add(i < lists[l].Count ? lists[l][i] : "");
                }
            }
            for (int l = 0; l < 6; l++)
            {
                lists[l].Clear();
                lists[l].AddRange(kept[l]);
            }
            FillSearchItems(target);
            return L1.Count;
        }
    }
}
