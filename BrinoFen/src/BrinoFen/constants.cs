using System;
using System.Collections.Generic;

namespace BrinoFen
{
    /// <summary>App-wide flags shared by the main form, the tabs and the database layer.</summary>
    public static class constants
    {
        /// <summary>
        /// These are plain mutable statics, shared by every caller without locking.
        /// </summary>
        public static int connect_time = 0;
        public static bool database_link_error = false;
        public static bool group_reload = false;
        public static long pbar_max = 0;
        public static long pbar_min = 0;
        public static long pbar_val = 0;
        public static int privateLabel = 0;
        public static bool reset_group_name = false;
        public static bool reset_stream_tab = false;
        public static string search_serial = "";

        public static class Label_Enum
        {
            public const int NotPrivateLabel = 0;
        }

        public static class PrivateLabelOptions
        {
            public const int None = 0;
        }
    }

    public static class TALVONIAGlobals
    {
        /// <summary>Record types of TALVONIAStudioDatabase.DeleteRecord.</summary>
        public static class MSSQLDatabaseEnum
        {
            public const byte iC = 4; // connect-back records
        }
    }

    /// <summary>The unit groups: a name and a type letter per group.</summary>
    public class TALVONIAStudioGroups
    {
        /// <summary>
        /// Null until the first Add.
        /// </summary>
        public Group[] Groups;

        /// <summary>
        /// Builds a new array on every call, so a reference to Groups taken earlier keeps the old
        /// contents. A null Groups counts as empty, and duplicate names are not checked.
        /// </summary>
        public void Add(string name, string type)
        {
            List<Group> list = new List<Group>(Groups ?? new Group[0]);
            list.Add(new Group(name, type));
            Groups = list.ToArray();
        }

        public class Group
        {
            public string Name;
            public string Type;

            public Group(string name, string type)
            {
                Name = name;
                Type = type;
            }
        }
    }
}
