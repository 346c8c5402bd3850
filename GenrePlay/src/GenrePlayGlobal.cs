/*
 * Holds shared helpers for the GenrePlay feature. One checks whether a unit can use GenrePlay,
 * looking at the firmware only when the database library holds at least one file. The other two
 * convert enabled-genre lists to and from a comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoFen;
using CustomControls;
using TagLib;
using NetConnect;


namespace GenrePlay
{
    public static class GenrePlayGlobal
    {
        public static bool IsUnitGenrePlayCapable(TALVONIAStudioGlobal unitGlobal)
        {
            bool DoFirmwareCheck = false;
            Dictionary<string, List<GenrePlayLibFile>> library = DatabaseMethods.GetGenreLibrary();

            // Stops at the first genre with at least one file; an empty library returns false
            // without any firmware check.
            foreach (KeyValuePair<string, List<GenrePlayLibFile>> g in library)
            {
                if (g.Value.Count > 0)
                {
                    DoFirmwareCheck = true;
                    break;
                }
            }

            //check unit capable
            if (DoFirmwareCheck)
            {
                return logclass.CheckExtFirmware(7, 36, 'U', 8, false, unitGlobal);
            }
            else
            {
                return false;
            }
        }

        public static string ConvertListToEnabledGenreString(List<string> genres)
        {
            string toReturn = "";

            foreach(string s in genres)
            {
                // Every name gets a trailing comma, e.g. ["Rock","Jazz"] gives "Rock,Jazz,", and
                // an empty list gives "".
                toReturn += s + ",";
            }

            return toReturn;
        }

        public static List<string> ConvertStringToEnabledGenreList(string genres)
        {
            List<string> toReturn = new List<string>();
            // TrimEnd drops trailing commas, so "Rock,Jazz," gives ["Rock","Jazz"]; an empty
            // string gives a list holding one empty entry.
            toReturn.AddRange(genres.TrimEnd(',').Split(','));

            return toReturn;
        }
    }
}
