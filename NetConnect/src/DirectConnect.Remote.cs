using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using BrinoFen;
using SQLAccess;

namespace NetConnect
{
    /// <summary>Helpers of the remote-user dispatcher (ProcessCommand).</summary>
    public partial class DirectConnect
    {
        /// <summary>
        /// One GETINFO line, in the field order the web app sends back with UPDATELIBRARY,
        /// UPDATEPLAYLIST, UPDATEPLAYLISTCONTENT and UPDATESCHEDULE.
        /// </summary>
        public string BuildUserString(TALVONIAStudioGlobal tGlobal, int Channel, int What, string Unit, int Item, int Slot, int Version)
        {
            TALVONIAStudioGlobal.TALVONIARemoteApp r = tGlobal.RemoteApp;
            // What picks the record; an unknown What gives "".
            switch (What)
            {
                case BUILD_LIBRARY:
                    TALVONIAStudioGlobal.TALVONIAStudioLibrary l = r.UserLibrary[Item];
                    // Values go in unescaped, so the field order is the only framing the reader
                    // has.
                    return Unit + "|" + Item + "|" + l.FileNumber + "|" + l.FileID + "|" + l.FileName + "|" + l.FilePath + "|" + l.FileSize + "|" +
                           l.ForceReload + "|" + l.Magic + "|" + l.Genre;
                case BUILD_PLAYLIST_INFO:
                    TALVONIAStudioGlobal.TALVONIAStudioPlayList p = r.UserPlaylists[Channel][Item];
                    return Unit + "|" + Channel + "|" + Item + "|" + p.PlayListID + "|" + p.Entries + "|" + p.PlayListName + "|" + p.PlayListNumber + "|" + p.Type;
                case BUILD_PLAYLIST_CONTENT:
                    // Only the one slot's value is sent, after its channel, play list and slot
                    // numbers.
                    return Unit + "|" + Channel + "|" + Item + "|" + Slot + "|" + r.UserPlaylists[Channel][Item].PlaySlot[Slot];
                case BUILD_SCHEDULE:
                    TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule s = r.UserSchedules[Channel][Item];
                    return Unit + "|" + Channel + "|" + Item + "|" + s.Type + "|" + s.Action + "|" + s.DayOfMonth + "|" + s.DayOfWeek + "|" + s.Interval + "|" +
                           s.PlayScheduleID + "|" + s.PlayScheduleNumber + "|" + s.Repeat + "|" + s.RepeatCount + "|" +
                           s.StartMonth + "|" + s.StartDay + "|" + s.StartYear + "|" + s.StartHours + "|" + s.StartMinutes + "|" + s.StartSeconds + "|" +
                           s.StopMonth + "|" + s.StopDay + "|" + s.StopYear + "|" + s.StopHours + "|" + s.StopMinutes + "|" + s.StopSeconds;
            }
            return "";
        }

        /// <summary>Empties the remote user's library and the channel's play lists and schedules.</summary>
        public void ClearRemoteStruct(int Channel, TALVONIAStudioGlobal tGlobal)
        {
            TALVONIAStudioGlobal.TALVONIARemoteApp r = tGlobal.RemoteApp;
            for (int i = 0; i < r.UserLibrary.Length; i++)
            {
                // Slot i holds file number i + 1; "----" marks an empty slot, which ReMagic and
                // WriteLibrary test for.
                r.UserLibrary[i] = new TALVONIAStudioGlobal.TALVONIAStudioLibrary { FileNumber = Convert.ToInt16(i + 1), FileID = "----", FileName = "----", FilePath = "----", Magic = "", Genre = "" };
            }
            for (int i = 0; i < r.UserPlaylists[Channel].Length; i++)
            {
                // Each play list gets a fresh, full-size slot array so slot indexes up to
                // MAX_USER_SLOTS - 1 stay valid.
                r.UserPlaylists[Channel][i] = new TALVONIAStudioGlobal.TALVONIAStudioPlayList { PlayListName = "", PlaySlot = new UInt16[TALVONIAStudioGlobal.MAX_USER_SLOTS] };
            }
            for (int i = 0; i < r.UserSchedules[Channel].Length; i++)
            {
                r.UserSchedules[Channel][i] = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule();
            }
            r.NumberOfPlaylists[Channel] = 0;
            r.NumberOfSchedules[Channel] = 0;
        }

        /// <summary>
        /// Finds the files in the user's library folder that none of the user's units uses and,
        /// when Delete, removes them. Replies CLEANLIBRARY|count|file|file...
        /// </summary>
        public void CleanUserLibrary(ref TALVONIAStudioDatabase db, int cnum, bool Delete)
        {
            string folder = logclass.userLibDIR + "\\" + Global.RemoteApp.User + "\\";
            SystemInfo.details[cnum].STATE = "User " + Global.RemoteApp.User + " : Cleaning Library";
            // Case-insensitive, as Windows file names are.
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            db.Connect();
            db.GetUnitList(ref Global);
            // Starts at 1 and stops at UnitCount or the array's end, whichever comes first;
            // Units[0] is never read.
            for (int u = 1; u <= Global.RemoteApp.UnitCount && u < Global.RemoteApp.Units.Length; u++)
            {
                Global.RemoteApp.TargetUnit = Global.RemoteApp.Units[u];
                // Cleared before each read so entries from the previous unit do not add to the
                // used set.
                ClearRemoteStruct(0, Global);
                db.ReadUserUnit(Global, string.Empty);
                foreach (TALVONIAStudioGlobal.TALVONIAStudioLibrary l in Global.RemoteApp.UserLibrary) used.Add(l.FileName);
            }
            // clean_file_list is shared, so it is emptied on each call.
            clean_file_list.Clear();
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (used.Contains(Path.GetFileName(file))) continue;
                    clean_file_list.Add(Path.GetFileName(file));
                    // Listed before it is deleted; a failing delete throws, and then no reply is
                    // sent.
                    if (Delete) File.Delete(file);
                }
            }
            // Example: two unused files give "CLEANLIBRARY|2|a.wav|b.wav"; none gives
            // "CLEANLIBRARY|0".
            TxBuffer = "CLEANLIBRARY|" + clean_file_list.Count + (clean_file_list.Count > 0 ? "|" + string.Join("|", clean_file_list.ToArray()) : "");
            SendCommand(true, false, 0, 0, 5, null, 0, 0);
            SystemInfo.details[cnum].STATE = "User " + Global.RemoteApp.User + " is Idle...";
        }

        /// <summary>Stores the MD5 of each library file of the unit (from the group's folder) as its MAGIC.</summary>
        public void ReMagic(ref TALVONIAStudioDatabase db, string Group, string Unit)
        {
            // Overwrites TargetUnit and the channel 0 remote data that CleanUserLibrary also uses.
            Global.RemoteApp.TargetUnit = Unit;
            ClearRemoteStruct(0, Global);
            db.ReadUserUnit(Global, string.Empty);
            // One MD5 instance serves every file; ComputeHash starts a fresh hash on each call.
            using (MD5 md5 = MD5.Create())
            {
                foreach (TALVONIAStudioGlobal.TALVONIAStudioLibrary l in Global.RemoteApp.UserLibrary)
                {
                    string file = logclass.userLibDIR + "\\" + Group + "\\" + l.FileName;
                    // Empty slots and files missing from the group's folder keep their old MAGIC.
                    if (l.FileID == "----" || !File.Exists(file)) continue;
                    using (FileStream fs = File.OpenRead(file))
                    {
                        // The hash becomes 32 hex digits without dashes: "9E-10-..." becomes
                        // "9E10...".
                        db.SetMessageMagic(Unit, l.FileNumber, BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", ""));
                    }
                }
            }
        }
    }
}
