/*
 * Keeps a unit's genre playlists, file library and start schedule in line with the genres enabled
 * for it in the database. The constructor settles the selected genre (the database value, or the
 * unit's own value when no change is pending) and maps the unit's library file IDs to their
 * 1-based slot numbers. UpdateGenrePlay checks the unit against the database with
 * isGenrePlayLibrarySet and, on a mismatch, calls ApplyGenrePlay. ApplyGenrePlay runs ClearGlobal,
 * then rebuilds one channel A playlist per genre, filling slots through AddFileToLibrary, and then
 * writes and logs the result. The Library map is shared state: ClearGlobal leaves it intact, so
 * files already on the unit keep their old slot numbers across a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BrinoFen;

namespace GenrePlay
{
    public class GenrePlayUnit
    {
        /// <summary>
        /// Genre the unit should play; the constructor sets it and ApplyGenrePlay and
        /// UpdateGenrePlay read it.
        /// </summary>
        public string SelectedGenre;
        /// <summary>
        /// Maps file ID to 1-based library slot number (array index + 1); AddFileToLibrary
        /// subtracts 1 to get the index back.
        /// </summary>
        private Dictionary<string, ushort> Library;

        public GenrePlayUnit(NetConnect.DirectConnect DC)
        {
            Library = new Dictionary<string, ushort>();
            // The database value is the default and stays unless the unit reports a genre below.
            SelectedGenre = DatabaseMethods.GetSelectedGenre(DC.Global.Unit.SerialNo);


            // With no pending database change, the unit is asked for its genre, and any answer
            // other than "ERROR" replaces the database value.
            if (!DatabaseMethods.GetSelectedChange(DC.Global.Unit.SerialNo))
            {
                //Check for selected genre
                string unitSelectedGenre = UnitHandler.GetSelectedGenre(ref DC);

                if (unitSelectedGenre != "ERROR")
                {
                    SelectedGenre = unitSelectedGenre;
                }


            }


            for (int i = 0; i < DC.Global.Library.Length; i++)
            {
                string FileID = DC.Global.Library[i].FileID;
                // Placeholder, blank and null IDs mark empty slots and are not mapped.
                if (FileID != "----" && FileID != "" && FileID != " " && FileID != null)
                {
                    // If an ID appears in more than one slot, the first slot found is kept.
                    if (!Library.ContainsKey(DC.Global.Library[i].FileID))
                    {
                        Library.Add(DC.Global.Library[i].FileID, (ushort)DC.Global.Library[i].FileNumber);
                    }
                }
            }

           


        }

        /// <summary>
        /// Resets both channels' playlists, renumbers the schedules, blanks every library slot to
        /// the "----" placeholder and zeroes the unit's playlist and schedule counts; the Library
        /// map is left untouched.
        /// </summary>
        private void ClearGlobal(ref NetConnect.DirectConnect DC)
        {
            for (int i = 0; i < DC.Global.ChannelAPlayList.Length; i++)
            {

                // Playlist numbers are 1-based, so array index 1 gets PlayListNumber 2.
                DC.Global.ChannelAPlayList[i].PlayListNumber = (byte)(i + 1);
                DC.Global.ChannelAPlayList[i].Entries = 0;

                DC.Global.ChannelAPlayList[i].PlayListName = "";
                DC.Global.ChannelAPlayList[i].Type = 0;


                // Each playlist gets a fresh array of 1000 slots, and a slot value of 0 means
                // empty.
                DC.Global.ChannelAPlayList[i].PlaySlot = new ushort[1000];
                for (int j = 0; j < 1000; j++)
                {
                    DC.Global.ChannelAPlayList[i].PlaySlot[j] = 0;
                    
                }

            }


            //Channel B
            for (int i = 0; i < DC.Global.ChannelBPlayList.Length; i++)
            {

                DC.Global.ChannelBPlayList[i].PlayListNumber = (byte)(i + 1);
                DC.Global.ChannelBPlayList[i].Entries = 0;

                DC.Global.ChannelBPlayList[i].PlayListName = "";
                DC.Global.ChannelBPlayList[i].Type = 0;


                DC.Global.ChannelBPlayList[i].PlaySlot = new ushort[1000];
                for (int j = 0; j < 1000; j++)
                {
                    DC.Global.ChannelBPlayList[i].PlaySlot[j] = 0;

                }

            }




            for (int i = 0; i < DC.Global.ChannelAPlaySchedule.Length; i++)
            {
                DC.Global.ChannelAPlaySchedule[i].PlayScheduleNumber = (byte)(i + 1);
                // Schedules at indexes 0 to 3 are only renumbered and keep their settings; only
                // those above index 3 are zeroed.
                if (i > 3)
                {
                    DC.Global.ChannelAPlaySchedule[i].Action = 0;
                    DC.Global.ChannelAPlaySchedule[i].DayOfMonth = 0;
                    DC.Global.ChannelAPlaySchedule[i].DayOfWeek = 0;
                    DC.Global.ChannelAPlaySchedule[i].Interval = 0;
                    DC.Global.ChannelAPlaySchedule[i].Repeat = Convert.ToBoolean(0);
                    DC.Global.ChannelAPlaySchedule[i].RepeatCount = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartDay = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartHours = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartMinutes = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartMonth = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartSeconds = 0;
                    DC.Global.ChannelAPlaySchedule[i].StartYear = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopDay = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopHours = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopMinutes = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopMonth = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopSeconds = 0;
                    DC.Global.ChannelAPlaySchedule[i].StopYear = 0;
                    DC.Global.ChannelAPlaySchedule[i].Type = 0;
                }
            }

            // This loop starts at index 3, so channel B schedules at indexes 0 to 2 are not
            // renumbered.
            for (int i = 3; i < DC.Global.ChannelBPlaySchedule.Length; i++)
            {
                DC.Global.ChannelBPlaySchedule[i].PlayScheduleNumber = (byte)(i + 1);
                if (i > 3)
                {
                    DC.Global.ChannelBPlaySchedule[i].Action = 0;
                    DC.Global.ChannelBPlaySchedule[i].DayOfMonth = 0;
                    DC.Global.ChannelBPlaySchedule[i].DayOfWeek = 0;
                    DC.Global.ChannelBPlaySchedule[i].Interval = 0;
                    DC.Global.ChannelBPlaySchedule[i].Repeat = Convert.ToBoolean(0);
                    DC.Global.ChannelBPlaySchedule[i].RepeatCount = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartDay = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartHours = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartMinutes = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartMonth = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartSeconds = 0;
                    DC.Global.ChannelBPlaySchedule[i].StartYear = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopDay = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopHours = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopMinutes = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopMonth = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopSeconds = 0;
                    DC.Global.ChannelBPlaySchedule[i].StopYear = 0;
                    DC.Global.ChannelBPlaySchedule[i].Type = 0;
                }
            }

            for (int i = 0; i < DC.Global.Library.Length; i++)
            {
                // FileNumber is i + 1, the same 1-based numbering that the Library map and
                // playlist slots use.
                DC.Global.Library[i].FileNumber = (short)(i + 1);
                DC.Global.Library[i].FileName = "----";
                // "----" marks a free slot; AddFileToLibrary searches for it when placing a new
                // file.
                DC.Global.Library[i].FileID = "----";
                DC.Global.Library[i].exists_on_drive = true;
                DC.Global.Library[i].FilePath = "----";
                DC.Global.Library[i].FileSize = 0;
                DC.Global.Library[i].ForceReload = false;
                DC.Global.Library[i].Keep = false;
                DC.Global.Library[i].Genre = "----";

            }

            DC.Global.Unit.NumberChannelAPlayLists = (byte)0;
            DC.Global.Unit.NumberChannelBPlayLists = (byte)0;
            DC.Global.Unit.NumberChannelAPlaySchedules = (byte)0;
            DC.Global.Unit.NumberChannelBPlaySchedules = (byte)0;
        }
        /// <summary>
        /// Rebuilds channel A from the database genre library: one playlist per enabled genre,
        /// starting at index 1, with schedule 3 set to start the selected genre's playlist, and the
        /// genre list then sent to the unit.
        /// </summary>
        private void ApplyGenrePlay(ref NetConnect.DirectConnect DC)
        {

            // Must run first: it blanks the library to "----" and numbers the playlists, and
            // AddFileToLibrary and GetPlaylistNumer depend on both.
            ClearGlobal(ref DC);

            // Index 0 is never filled, so the genres go in at indexes 1, 2, 3 and onward.
            byte pListIndex = 1;


            //Get the library as a list of types
            Dictionary<string,List<GenrePlayLibFile>> types = DatabaseMethods.GetGenreLibrary(DatabaseMethods.getEnabledGenres(DC.Global.Unit.SerialNo));




            // Files not already in Library are held back until every known file has reclaimed its
            // old slot; after ClearGlobal every slot reads "----", so placing a new file first
            // could take a slot that a known file still needs.
            Dictionary<int[], GenrePlayLibFile> unAddedFiles = new Dictionary<int[], GenrePlayLibFile>();

            //Create a playlist for any type
            foreach (var kvp in types)
            {
                
                // Entries is set to the cap, 50 or 600, whatever the number of files the genre
                // actually has.
                DC.Global.ChannelAPlayList[pListIndex].Entries = 50;
                DC.Global.ChannelAPlayList[pListIndex].PlayListName = kvp.Key;
                DC.Global.ChannelAPlayList[pListIndex].Type = 2;
                DC.Global.ChannelAPlayList[pListIndex].PlaySlot = new ushort[1000];



                //The Selected playlist is given more space
                if (this.SelectedGenre == kvp.Key)
                {
                    DC.Global.ChannelAPlayList[pListIndex].Entries = 600;
                 
                }



                int fileCounter = 0;
                //Fill each playlist with their respective files.
                foreach (GenrePlayLibFile file in kvp.Value)
                {
                    
                    // Genres other than the selected one stop at 50 files. The selected genre
                    // stops at 600 files.
                    if ((fileCounter == 50 && this.SelectedGenre != kvp.Key) || fileCounter == 600) //Break if file counter is greater than in value
                    {
                        break;
                    }


                    if (Library.ContainsKey(file.ID)) //If file exists, add it to the playlist.
                    {
                        // PlaySlot holds the 1-based library slot number returned by
                        // AddFileToLibrary.
                        DC.Global.ChannelAPlayList[pListIndex].PlaySlot[fileCounter] = AddFileToLibrary(file, ref DC);
                    }
                    else
                    {
                        // The key is {playlist index, slot position}, so the deferred file later
                        // goes into the same slot position it would have had.
                        unAddedFiles.Add(new int[]{pListIndex,fileCounter},file);
                    }
                    

                    fileCounter++;

                }


               

                pListIndex++;
            }

            // New files now take the first free "----" slots, in the order they were held back.
            foreach (var kvp in unAddedFiles)
            {
                DC.Global.ChannelAPlayList[kvp.Key[0]].PlaySlot[kvp.Key[1]] = AddFileToLibrary(kvp.Value,ref DC);
            }

            //Disable current plays and start new.

            //Channel A play schedule can be the add and remove genres.

            DC.Global.ChannelAPlaySchedule[3].Action = Convert.ToUInt16(this.GetPlaylistNumer(this.SelectedGenre, DC) + 5000);   //5000 because start playlist
            // Together with the stop fields below, this runs from 00:00:00 today to a 23:59:00
            // stop, with the stop year 30 years ahead. Example: selected genre in playlist index
            // 1, so PlayListNumber 2 and Action 5002; if no playlist has that name,
            // GetPlaylistNumer returns -1 and Action becomes 4999.
            DC.Global.ChannelAPlaySchedule[3].DayOfMonth = 0;
            DC.Global.ChannelAPlaySchedule[3].DayOfWeek = 0;
            DC.Global.ChannelAPlaySchedule[3].Interval = 0;
            DC.Global.ChannelAPlaySchedule[3].Repeat = true;
            DC.Global.ChannelAPlaySchedule[3].RepeatCount = 0;
            DC.Global.ChannelAPlaySchedule[3].StartDay = Convert.ToSByte(DateTime.Now.Day);
            DC.Global.ChannelAPlaySchedule[3].StartHours = 0;
            DC.Global.ChannelAPlaySchedule[3].StartMinutes = 0;
            DC.Global.ChannelAPlaySchedule[3].StartMonth = Convert.ToSByte(DateTime.Now.Month);
            DC.Global.ChannelAPlaySchedule[3].StartSeconds = 0;
            DC.Global.ChannelAPlaySchedule[3].StartYear = Convert.ToInt16(DateTime.Now.Year);
            DC.Global.ChannelAPlaySchedule[3].StopDay = Convert.ToSByte(DateTime.Now.Day);
            DC.Global.ChannelAPlaySchedule[3].StopHours = 23;
            DC.Global.ChannelAPlaySchedule[3].StopMinutes = 59;
            DC.Global.ChannelAPlaySchedule[3].StopMonth = Convert.ToSByte(DateTime.Now.Month);
            DC.Global.ChannelAPlaySchedule[3].StopSeconds = 0;
            DC.Global.ChannelAPlaySchedule[3].StopYear = Convert.ToInt16(DateTime.Now.AddYears(30).Year);
            DC.Global.ChannelAPlaySchedule[3].Type = 2;

            // pListIndex is one past the last playlist used, so it counts the unused index 0 as
            // well: three genres give 4.
            DC.Global.Unit.NumberChannelAPlayLists = (byte)(pListIndex);
            // Schedules at indexes 0 to 3 count as in use, and schedule 3 is the one set above.
            DC.Global.Unit.NumberChannelAPlaySchedules = (byte)4;

            // Runs after the playlists are named, because the names at indexes 1 to 4 are what is
            // sent to the unit.
            UnitHandler.SetEnableGenres(ref DC, SelectedGenre);

        }

        /// <summary>
        /// Returns true only if the selected genre matches the database, the names at playlist
        /// indexes 1 to 4 are enabled genres or blank, every genre has a playlist, the library
        /// holds exactly the genre files (no missing and no extra IDs), and schedule 3 starts the
        /// selected genre's playlist. The first failed check returns false.
        /// </summary>
        public bool isGenrePlayLibrarySet(ref NetConnect.DirectConnect DC)
        {


            // A genre chosen on the unit that differs from the database counts as not set.
            if (DatabaseMethods.GetSelectedGenre(DC.Global.Unit.SerialNo) != SelectedGenre)
            {
                return false;
            }

            Dictionary<string, List<GenrePlayLibFile>> types = DatabaseMethods.GetGenreLibrary(DatabaseMethods.getEnabledGenres(DC.Global.Unit.SerialNo));

            //Check if the playlists are correct.
            //Check if the playlists contain the correct files

            foreach (BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList pList in DC.Global.ChannelAPlayList.Skip(1).Take(4).ToList<BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList>())
            {
                // A null name fails. An empty, single space or "----" name is allowed, since it
                // marks an unused playlist.
                if ((pList.PlayListName == null) || (!types.ContainsKey(pList.PlayListName) && pList.PlayListName != "" && pList.PlayListName != " " && pList.PlayListName != "----"))
                {
                    return false;
                }

               
            }

            List<string> fileIDs = new List<string>();
            foreach (var group in types)
            {
                if (!PlaylistsContainName(group.Key,DC))
                {
                    return false;
                }


                foreach (GenrePlayLibFile file in group.Value)
                {
                    fileIDs.Add(file.ID);
                    if (!Library.ContainsKey(file.ID))
                    {
                        return false;
                    }
                }

            }

            // Reverse check: a library file that belongs to no enabled genre also means the unit
            // is not set.
            foreach (var kvp in Library)
            {
                if (!fileIDs.Contains(kvp.Key))  
                {
                    return false;
                }
            }

            // Uses the same number + 5000 encoding as ApplyGenrePlay, so both must change
            // together.
            if (DC.Global.ChannelAPlaySchedule[3].Action != this.GetPlaylistNumer(this.SelectedGenre,DC)+5000)
            {
                return false;
            }

            return true;


        }


        /// <summary>
        /// Returns the PlayListNumber of the first channel A playlist with this name, or -1 when
        /// none matches.
        /// </summary>
        private int GetPlaylistNumer(string name, NetConnect.DirectConnect DC)
        {
            foreach (BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList pList in DC.Global.ChannelAPlayList)
            {
                if (pList.PlayListName == name)
                {
                    return pList.PlayListNumber;
                }
            }
            return -1;
        }


        private bool PlaylistsContainName(String name, NetConnect.DirectConnect DC)
        {
            foreach (BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList pList in DC.Global.ChannelAPlayList)
            {
                if (pList.PlayListName != null && pList.PlayListName == name)
                {
                    return true;
                }
            }
            return false;
        }
    

        /// <summary>
        /// Writes a genre file into a library slot and returns its 1-based slot number. A known ID
        /// reuses its mapped slot. A new ID takes the first "----" slot and is added to Library, so
        /// it keeps that slot across later rebuilds. Example: an ID mapped to 7 writes index 6 and
        /// returns 7.
        /// </summary>
        private ushort AddFileToLibrary(GenrePlayLibFile gFile, ref NetConnect.DirectConnect DC)
        {

            // Stays 1000 only when the ID is unknown and no slot holds "----".
            int index = 1000;
            

            if (Library.ContainsKey(gFile.ID))
            {
                index = Library[gFile.ID] - 1;
            }
            else
            {


                for (int i = 0; i < DC.Global.Library.Length; i++)
                {
                    if (DC.Global.Library[i].FileID == "----")
                    {
                        index = i;
                        if (!Library.ContainsKey(gFile.ID))
                        {
                            Library.Add(gFile.ID, Convert.ToUInt16(i + 1));
                        }

                        break;
                    }
                }


            }


            // Name, full path and size are read from the file on disk, so the path must point to a
            // file that exists.
            FileInfo fileInfo = new FileInfo(gFile.Path.ToString());



            DC.Global.Library[index].FileName = fileInfo.Name;
            DC.Global.Library[index].FileID = gFile.ID.ToString();
            DC.Global.Library[index].exists_on_drive = true;
            DC.Global.Library[index].FilePath = fileInfo.FullName;
            DC.Global.Library[index].FileSize = fileInfo.Length;
            DC.Global.Library[index].ForceReload = false;
            DC.Global.Library[index].Keep = false;
            // "Unknown" stays when the file's tag has no genre.
            DC.Global.Library[index].Genre = "Unknown";


            //Get information from the file based on the ID
            TagLib.File file = TagLib.File.Create(fileInfo.FullName);
            // Only the first genre in the tag is kept.
            if (file.Tag.Genres.Length != 0)
            {
                string genre = file.Tag.Genres[0];
                DC.Global.Library[index].Genre = genre;
            }


            return Convert.ToUInt16(index + 1);


        }



        /// <summary>
        /// Returns true if it changed the unit. When enabled and the unit is out of line, it
        /// applies, writes library and config, stores the genre, clears the change flag and logs.
        /// When disabled and a change is pending, it turns genre play off on the unit.
        /// </summary>
        public bool UpdateGenrePlay(ref NetConnect.DirectConnect DC)
        {

            if (GenrePlayGlobal.IsUnitGenrePlayCapable(DC.Global))
            {
                if (DatabaseMethods.IsGenrePlayEnabled(DC.Global.Unit.SerialNo))
                {
                  
                    //If the play library is correct
                    if (!new GenrePlayUnit(DC).isGenrePlayLibrarySet(ref DC))
                    {
                        //It is not, then we need to apply.
                        this.ApplyGenrePlay(ref DC);
                        // The order matters: the unit is written first, and the database change
                        // flag is cleared only after both writes.
                        DC.WriteLibrary();
                        DC.WriteConfigFile(1);
                        DatabaseMethods.UpdateSelectedGenre(DC.Global.Unit.SerialNo, SelectedGenre);
                        DatabaseMethods.UpdateSelectedChange(DC.Global.Unit.SerialNo, false);
                        SQLAccess.TALVONIAStudioDatabase.QuickWriteActivity(DC.Global.Unit.SerialNo, "Genre Play", 0, "Genre switched to: " + this.SelectedGenre);
                        return true;
                  
                    }
                
                }
                else
                {
                    if (DatabaseMethods.GetSelectedChange(DC.Global.Unit.SerialNo))
                    {
                        UnitHandler.DisableGenrePlay(ref DC);
                        DatabaseMethods.UpdateSelectedChange(DC.Global.Unit.SerialNo, false);
                        SQLAccess.TALVONIAStudioDatabase.QuickWriteActivity(DC.Global.Unit.SerialNo, "Genre Play", 0, "Genre Play Disabled");
                        return true;
                    }

                }
            }

            return false;

        }

    }
}
