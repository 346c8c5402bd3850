/*
 * Fills one channel's play-schedule grid and its Day and Action dropdowns from the shared global
 * arrays, and turns later grid and playlist edits back into change events and dirty bits. Channels
 * 0 and 1 read the unit's own schedule, playlist and library arrays. Channel 100 reads the first
 * remote-user set, and any other value reads the second. Reset raises Resetting while it fills the
 * grid, so SendDataChange ignores the cell writes it causes. The Action values written into cells
 * ("File: ", "Play List: ", "Stream: n - name") use the same text as the dropdown items, and drags
 * between the library list and the playlist tree use a string[] payload of "ID <path>" entries.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using CustomControls;
using TreeViewMS;
using TreeViewDragDrop;

namespace PlayScheduleTab
{
    public partial class PlayScheduleControl : TALVONIAControlBase
    {
        #region Reset
        /// <summary>
        /// Rebuilds the whole grid for a channel. It sets the flags, fills the Day list, then the
        /// playlist and library entries of the Action list, and then adds one grid row per stored
        /// schedule. Resetting is cleared only at the very end, so any cell change raised while the
        /// rows are filled is dropped by SendDataChange.
        /// </summary>
        public void Reset(BrinoFen.TALVONIAStudioGlobal xGlobal, int channel)
        {
            // Raised first so the grid writes below do not count as user edits and do not set
            // dirty bits.
            Resetting = true;
            DataDirty = false;
            allow_stream = BrinoFen.logclass.AllowStream();
            Global = xGlobal;
            // The timer is only switched on for channel 0. No call here switches it off for other
            // channels.
            if(channel == 0)
            {
                timer.Enabled = true;
            }
            this.rtUserControl.Reset(xGlobal,channel);

            // Item positions matter. Index 0 is "All", 1 to 7 are the single weekdays, 8 and 9 are
            // the two groups, and 10 to 40 are the days of the month. The optional "Failover"
            // entry is appended last at index 41. defaultplay_Click indexes this list directly
            // with the web default values.
            ChannelADayColumn.Items.Clear();
            ChannelADayColumn.Items.Add("All");
            ChannelADayColumn.Items.Add("Sunday");
            ChannelADayColumn.Items.Add("Monday");
            ChannelADayColumn.Items.Add("Tuesday");
            ChannelADayColumn.Items.Add("Wednesday");
            ChannelADayColumn.Items.Add("Thursday");
            ChannelADayColumn.Items.Add("Friday");
            ChannelADayColumn.Items.Add("Saturday");
            ChannelADayColumn.Items.Add("Mon - Fri");
            ChannelADayColumn.Items.Add("Sat - Sun");
            ChannelADayColumn.Items.Add("1st Day");
            ChannelADayColumn.Items.Add("2nd Day");
            ChannelADayColumn.Items.Add("3rd Day");
            ChannelADayColumn.Items.Add("4th Day");
            ChannelADayColumn.Items.Add("5th Day");
            ChannelADayColumn.Items.Add("6th Day");
            ChannelADayColumn.Items.Add("7th Day");
            ChannelADayColumn.Items.Add("8th Day");
            ChannelADayColumn.Items.Add("9th Day");
            ChannelADayColumn.Items.Add("10th Day");
            ChannelADayColumn.Items.Add("11th Day");
            ChannelADayColumn.Items.Add("12th Day");
            ChannelADayColumn.Items.Add("13th Day");
            ChannelADayColumn.Items.Add("14th Day");
            ChannelADayColumn.Items.Add("15th Day");
            ChannelADayColumn.Items.Add("16th Day");
            ChannelADayColumn.Items.Add("17th Day");
            ChannelADayColumn.Items.Add("18th Day");
            ChannelADayColumn.Items.Add("19th Day");
            ChannelADayColumn.Items.Add("20th Day");
            ChannelADayColumn.Items.Add("21st Day");
            ChannelADayColumn.Items.Add("22nd Day");
            ChannelADayColumn.Items.Add("23rd Day");
            ChannelADayColumn.Items.Add("24th Day");
            ChannelADayColumn.Items.Add("25th Day");
            ChannelADayColumn.Items.Add("26th Day");
            ChannelADayColumn.Items.Add("27th Day");
            ChannelADayColumn.Items.Add("28th Day");
            ChannelADayColumn.Items.Add("29th Day");
            ChannelADayColumn.Items.Add("30th Day");
            ChannelADayColumn.Items.Add("31st Day");

            // "Failover" is offered only outside the web app, when a firmware string is present
            // and parses to 7.23 or above, and when streaming is allowed. The length test keeps an
            // empty firmware string away from Convert.ToDecimal.
            if (!BrinoFen.logclass.WebApp)
            {
                if (Global.Unit.Firmware.Length > 0)
                {
                    // Invariant culture makes "7.23" parse the same way whatever the machine's
                    // locale.
                    if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.23m)
                    {
                        if (allow_stream)
                            ChannelADayColumn.Items.Add("Failover");
                    }
                }
            }
            // Reset may be called off the UI thread, so the focus call is marshalled through
            // Invoke when needed.
            if (this.InvokeRequired)
            { this.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.LibraryControl.Focus(); }); }
            else { this.LibraryControl.Focus(); }
			// A negative channel leaves theChannel as it was. The branch below still uses the raw
			// argument, though.
			if (channel >= 0)
                theChannel = channel;


            BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[] schedule;
            BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioPlayList[] playlist;
            BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioLibrary[] library = Global.Library;
            ResetPlaylistAndLibrary(xGlobal, channel);
            byte numSchedules, numPlaylist;

            // Picks the arrays for the channel. The remote branches reuse the unit's channel A or
            // B schedule and playlist counts as their loop bounds, and they swap in the remote
            // user library.
            if (channel == 0)
            {
                schedule = Global.ChannelAPlaySchedule;
                playlist = Global.ChannelAPlayList;
                numSchedules = Global.Unit.NumberChannelAPlaySchedules;
                numPlaylist = Global.Unit.NumberChannelAPlayLists;
            }
            else if (channel == 1)
            {
                schedule = Global.ChannelBPlaySchedule;
                playlist = Global.ChannelBPlayList;
                numSchedules = Global.Unit.NumberChannelBPlaySchedules;
                numPlaylist = Global.Unit.NumberChannelBPlayLists;
            }
            else if(channel == 100)
            {
                schedule = Global.RemoteApp.UserSchedules[0];
                playlist = Global.RemoteApp.UserPlaylists[0];
                numSchedules = Global.Unit.NumberChannelAPlaySchedules;
                numPlaylist = Global.Unit.NumberChannelAPlayLists;
                library = Global.RemoteApp.UserLibrary;
            }
            else
            {
                // Every channel value other than 0, 1 and 100, including 101 and negatives, lands
                // here and reads the second remote-user set.
                schedule = Global.RemoteApp.UserSchedules[1];
                playlist = Global.RemoteApp.UserPlaylists[1];
                numSchedules = Global.Unit.NumberChannelBPlaySchedules;
                numPlaylist = Global.Unit.NumberChannelBPlayLists;
                library = Global.RemoteApp.UserLibrary;
            }
            // The parse is unguarded here, so a missing or non-numeric firmware string throws. The
            // catch then leaves the interval column maximum unchanged.
            try
            {
                if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.23m)
                {
                    ChannelAIntervalColumn.Maximum = 65535;
                }
            }
            catch (Exception)
            {
            }
            // Playlist slot 0 is skipped. An unnamed list is shown by its PlayListNumber minus
            // one, so number 3 becomes "Play List 2". A named list is shown as "Play List: name".
            ChannelAPlayActionColumn.Items.Clear();
            for (int x = 1; x < numPlaylist; x++)
            {
                if ((playlist[x].PlayListName == null) || (playlist[x].PlayListName.Length == 0))
                {
                    ChannelAPlayActionColumn.Items.Add(string.Format("Play List " + (playlist[x].PlayListNumber - 1).ToString()));
                }
                else
                {
                    ChannelAPlayActionColumn.Items.Add(string.Format("Play List: " + playlist[x].PlayListName));
                }
            }

            // Appends file, BGM and stream entries after the playlist entries just added. Each
            // grid cell value below must match one of these strings to show up in the combo
            // column.
            AddLibraryFilesToDataGrid();
            // Schedule slots 0 to 2 are not shown. Slot x goes into grid row x - 3, so slot 3 is
            // row 0.
            ChannelPlayScheduleDataGrid.Rows.Clear();
            for (int x = 3; x < numSchedules; x++)
            {
                ChannelPlayScheduleDataGrid.Rows.Add(1);
                // Only type 0 writes anything here, putting "Off" into column 0 before
                // SetCellDayOfWeek is called for the same row.
                switch (schedule[x].Type)
                {
                    case 0:     // Off
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[0].Value ="Off";
                        break;
                }
                SetCellDayOfWeek(schedule,x,ChannelPlayScheduleDataGrid);
                // Start Date / Start Date Once
                if ((schedule[x].StartMonth > 0) && (schedule[x].StartDay > 0) && (schedule[x].StartYear > 0))
                {
                    // The date is rebuilt as a "M/D/Y" string and parsed with the current culture
                    // before being reformatted. For example, 4, 7 and 2024 give "04/07/2024" under
                    // a month-first culture.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[1].Value = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(schedule[x].StartMonth.ToString() + "/" + schedule[x].StartDay.ToString() + "/" + schedule[x].StartYear.ToString()));
                }
                else if ((schedule[x].StartMonth == -1) && (schedule[x].StartDay == -1) && (schedule[x].StartYear == -1))
                {
                    // All three parts at -1 gives an open start, shown as the current moment.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[1].Value = DateTime.Now;
                }
                else
                {
                    // Any other mix, such as a zero month or a single -1, leaves the start date
                    // blank.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[1].Value = "";
                }

                // Start time
                if ((schedule[x].StartHours >= 0) && (schedule[x].StartMinutes >= 0))
                {
                    // Hours 9 and minutes 5 become "9:5", which is parsed and shown as "09:05".
                    // Either part negative blanks the cell.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[2].Value = string.Format("{0:HH:mm}", Convert.ToDateTime(schedule[x].StartHours.ToString() + ":" + schedule[x].StartMinutes.ToString()));
                }
                else
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[2].Value = "";
                }

                // End date
                if ((schedule[x].StopMonth > 0) && (schedule[x].StopDay > 0) && (schedule[x].StopYear > 0))
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[3].Value = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(schedule[x].StopMonth.ToString() + "/" + schedule[x].StopDay.ToString() + "/" + schedule[x].StopYear.ToString()));
                }
                else if ((schedule[x].StopMonth == -1) && (schedule[x].StopDay == -1) && (schedule[x].StopYear == -1))
                {
                    // An all -1 stop date is shown as ten years from now.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[3].Value = DateTime.Now.AddYears(10);
                }
                else
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[3].Value = "";
                }

                // End time
                if ((schedule[x].StopHours >= 0) && (schedule[x].StopMinutes >= 0))
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[4].Value = string.Format("{0:HH:mm}", Convert.ToDateTime(schedule[x].StopHours.ToString() + ":" + schedule[x].StopMinutes.ToString()));
                }
                else
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[4].Value = "";
                }

                // Repeat options
                if (schedule[x].Repeat)
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[5].Value = "Continuous";
                }
                else
                {
                    // RepeatCount 0 reads "Play Once", 1 to 99 shows the number itself, and
                    // anything negative or above 99 leaves the cell blank.
                    if (schedule[x].RepeatCount == 0)
                    {
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[5].Value = "Play Once";
                    }
                    else if ((schedule[x].RepeatCount >= 0) && (schedule[x].RepeatCount <= 99))
                    {
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[5].Value = Convert.ToString(schedule[x].RepeatCount);
                    }
                    else
                    {
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[5].Value = "";
                    }
                }

                // interval
                if (schedule[x].Interval >= 0)
                {
                    // A negative interval is shown as 0.
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[6].Value = schedule[x].Interval;
                }
                else
                {
                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[6].Value = 0;
                }

                // file ID / play list
                switch (schedule[x].Type)
                {
                    // Types 2 and 82 share this handling. An Action above 1000 refers to a
                    // playlist, 1 to 1000 refers to a library entry, and 0 or less leaves column 7
                    // untouched.
                    case 2:                     // local media
                    case 82:
                        if (schedule[x].Action > 1000)
                        {
                            // For example, Action 5003 gives play 2, so playlist[2] is used.
                            // Actions from 1001 to 5001 give play 0 or less and write nothing.
                            int play = schedule[x].Action - 5001;
                            if (play > 0)
                            {
                                if ((playlist[play].PlayListName == null) || (playlist[play].PlayListName.Length == 0))
                                {
                                    ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[7].Value = string.Format("Play List {0:d}", play);
                                }
                                else
                                {
                                    if (playlist[play].PlayListName != "")
                                    {
                                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[7].Value = string.Format("Play List: " + playlist[play].PlayListName);
                                    }
                                }
                            }
                        }
                        else if (schedule[x].Action > 0)
                        {
                            // Action is one-based into the library, so Action 1 reads library[0].
                            // The cell is set only when that FileID is not the empty string.
                            if (library[schedule[x].Action - 1].FileID != "")
                            {
                                ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[7].Value = string.Format("File: " + library[schedule[x].Action - 1].FileID);
                            }
                        }
                        break;

                    // Types 3 and 83 always show "BGM", which matches the item
                    // AddLibraryFilesToDataGrid inserts at position 0 unless no_bgm is set.
                    case 3:							// BGM
                    case 83:
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[7].Value = "BGM";
                        break;

                    // The twenty consecutive types 100 to 119 map to stream slots 0 to 19 in
                    // ResetStream.
                    case 100:                   // Stream 1
                    case 101:                   // Stream 2
                    case 102:                   // Stream 3
                    case 103:                   // Stream 4
                    case 104:                   // Stream 5
                    case 105:                   // Stream 6
                    case 106:                   // Stream 7
                    case 107:                   // Stream 8
                    case 108:                   // Stream 9
                    case 109:                   // Stream 10
                    case 110:                   // Stream 11
                    case 111:                   // Stream 12
                    case 112:                   // Stream 13
                    case 113:                   // Stream 14
                    case 114:                   // Stream 15
                    case 115:                   // Stream 16
                    case 116:                   // Stream 17
                    case 117:                   // Stream 18
                    case 118:                   // Stream 19
                    case 119:                   // Stream 20
                        ResetStream(x, schedule[x].Type);
                    break;

                    // Types with no case of their own, including 0, leave the Action cell empty.
                    default:
                        ChannelPlayScheduleDataGrid.Rows[x - 3].Cells[7].Value = "";
                        break;
                }
            }
            // Cleared only after every row is filled. An exception part way through, such as a
            // date string the current culture cannot parse, would leave it set, and SendDataChange
            // would keep ignoring changes.
            Resetting = false;
        }


        /// <summary>
        /// Writes a stream schedule's Action cell. Type 104, for example, reads slot 4 and shows
        /// "Stream: 5 - " plus that slot's name, which is the same label AddLibraryFilesToDataGrid
        /// builds. When streaming is not allowed, the cell reads "INVALID" instead.
        /// </summary>
        private void ResetStream(int Index, int scheduleType)
        {
            if (allow_stream)
            {
                string stream_name = (scheduleType - 99).ToString() + " - " + Global.Unit.GetStreamNames(scheduleType - 100);
                ChannelPlayScheduleDataGrid.Rows[Index - 3].Cells[7].Value = "Stream: " + stream_name;
            }
            else
                ChannelPlayScheduleDataGrid.Rows[Index - 3].Cells[7].Value = "INVALID";
        }



        #endregion

        #region SendDataChange       
        
        /// <summary>
        /// The single route by which edits become events and dirty bits. It always raises
        /// DataChanged, then sets the bits that the kind of change selects.
        /// </summary>
        private void SendDataChange(string name, string value, DataChangedValues whatChanged)
        {
            // Reset holds this flag while it fills the grid, so programmatic cell writes raise no
            // event and set no bit.
            if (Resetting)
                return;

            OnDataChanged(new DataChangedEventArgs(name, value));

            // Everything and PlaylistAndPlayschedule set the schedule dirty bit here and the
            // playlist dirty bit below. Channels other than 0 and 1 set no per-channel dirty bit
            // here.
            if ((whatChanged == DataChangedValues.PlaySchedule) || (whatChanged == DataChangedValues.Everything) || (whatChanged == DataChangedValues.PlaylistAndPlayschedule))
            {
                if (theChannel == 0)
                    Global.DirtyBits.ChannelAPlaySchedule = true;
                else if (theChannel == 1)
                    Global.DirtyBits.ChannelBPlaySchedule = true;
            }
            // Within this block Everything already matches the first inner test, so the Library
            // branch is reached only by Library itself.
            if (whatChanged != DataChangedValues.PlaySchedule)
            {
                if ((whatChanged == DataChangedValues.Playlist) || (whatChanged == DataChangedValues.Everything) || (whatChanged == DataChangedValues.PlaylistAndPlayschedule))
                {
                    if (theChannel == 0)
                        Global.DirtyBits.ChannelAPlaylist = true;
                    else if (theChannel == 1)
                        Global.DirtyBits.ChannelBPlaylist = true;
                }
                else if ((whatChanged == DataChangedValues.Library) || (whatChanged == DataChangedValues.Everything))
                {
                    // The library bit is shared, so it is set whatever theChannel is.
                    Global.DirtyBits.Library = true;
                }
            }
        }
        
        #endregion

        #region AddLibraryFilesToDataGrid

        /// <summary>
        /// Appends the library files, the BGM entry and the stream entries to the Action dropdown.
        /// It adds to the existing items and does not clear them first. Reset and QuickPlay clear
        /// the list before they call it, while defaultplay_Click depends on it already being
        /// filled.
        /// </summary>
        private void AddLibraryFilesToDataGrid()
        {
            List<string> strs = new List<string>();
            BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioLibrary[] library = Global.Library;
            // Remote channels 100 and 101 list the remote user library instead of the unit's own.
            if (theChannel == 100 || theChannel == 101) library = Global.RemoteApp.UserLibrary;

            for (int x = 0; x < library.Length; x++)
            {
                String fileID = library[x].FileID;
                // Entries with a null or empty ID and "----" placeholders are left out of the
                // list.
                if ((fileID != null) && (fileID.Length>0) && (!fileID.Equals("----")))
                {
                    strs.Add("File: " + library[x].FileID);
                }
            }

            // The whole batch goes in with a single AddRange call.
            if (strs.Count > 0)
            {
                ChannelAPlayActionColumn.Items.AddRange(strs.ToArray());
            }

            if (no_bgm)
            {
                if (ChannelAPlayActionColumn.Items.Contains("BGM"))
                {
                    // RemoveAt(0) relies on "BGM" sitting at index 0, which is where the branch
                    // below inserts it.
                    ChannelAPlayActionColumn.Items.RemoveAt(0);
                }
            }
            else
            {
                if (!ChannelAPlayActionColumn.Items.Contains("BGM"))
                {
                    // "BGM" is put first so it lands at index 0 both for the removal above and for
                    // defaultplay_Click, which takes the first item as a new row's default action.
                    ChannelAPlayActionColumn.Items.Insert(0,"BGM");
                }
            }
           
            if (allow_stream)
            {
                // Streams are listed only when streaming is allowed, the firmware is at least 7.14
                // and the serial number passes IsTypeiLink. This firmware parse is not guarded by
                // a try block.
                if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14m && logclass.IsTypeiLink(Global.Unit.SerialNo))    // allow Stream Play
                {
                    for (int x = 0; x < 20; x++)
                    {
                        // Don't display slots that are "NONE:NONE"
                        if (Global.Unit.GetStreamIps(x) != "NONE:NONE")
                        {
                            // Slot x is labelled x + 1, so slot 0 reads "1 - name". This matches
                            // the label ResetStream builds from the schedule type.
                            string stream_name = (x + 1).ToString() + " - " + Global.Unit.GetStreamNames(x);
                            ChannelAPlayActionColumn.Items.Add("Stream: " + stream_name);

                            // With firmware below 7.3 the loop stops once slot 9 has been listed.
                            // The break sits inside the NONE:NONE check, so it fires only when
                            // slot 9 itself was added.
                            if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) < 7.3m && x == 9)
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region QuickPlay

        /// <summary>
        /// Replaces every playlist and schedule with a single playlist holding the library files
        /// and one all-day continuous schedule that plays it. Nothing changes unless the user
        /// answers Yes.
        /// </summary>
        private void QuickPlay(bool shuffle)
        {
            DialogResult MsgBoxResult;

            MsgBoxResult = MessageBox.Show("Are you sure you wish to load this MOH Play Option and overwrite all existing Play Schedules and Play Lists?",
                "MOH Play Option", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Both No and Cancel leave everything as it was.
            if (MsgBoxResult == DialogResult.Yes)
            {
                // The playlist tree and the Action items are cleared before they are rebuilt, so
                // the old entries do not linger next to the new ones.
                PlaylistControl.Nodes.Clear();
                ChannelAPlayActionColumn.Items.Clear();
                TreeNode newPlaylist = AddPlaylist("MOH Play List", shuffle);
                // Image 1 marks a shuffled playlist and image 0 an ordered one. File nodes below
                // use image 2.
                int shuffle_index = shuffle ? 1 : 0;
                newPlaylist.ImageIndex = shuffle_index;
                newPlaylist.SelectedImageIndex = shuffle_index;
                BrinoFen.TALVONIAStudioGlobal.TALVONIAStudioLibrary[] library;
                if (theChannel == 100 || theChannel == 101 ) library = Global.RemoteApp.UserLibrary; 
                else library = Global.Library;

                for (int x = 0; x < library.Length;x++ )  
                { 
                    // Channel 101 only ever looks at library entry 0, even when that entry is
                    // empty and adds nothing.
                    if (theChannel == 101 && x > 0 ) { break; } // break after 1 continuous slot
                    string fileID = library[x].FileID;
                    if ((fileID != null) && (fileID.Length > 0) && (!library[x].FileID.Equals("----")))
                    {
                        string filepath = library[x].FilePath;
                         // An empty path is shown as "----", so the node text keeps the "ID
                         // <path>" form that LibraryControl_ItemDrag produces.
                         if (filepath.Length == 0)
                         {
                             filepath = "----";
                         }
                         // The node key is the bare file ID, which the ContainsKey duplicate
                         // checks in PlaylistControl_DragDrop look up.
                         TreeNode node = newPlaylist.Nodes.Add(fileID, library[x].FileID + " <" + filepath  + ">");
                         node.SelectedImageIndex = 2;
                         node.ImageIndex = 2;
                    }
                } 

                // The new row covers every day from now for ten years, 00:00 to 23:59, repeating
                // continuously, and points at the new playlist by name.
                ChannelPlayScheduleDataGrid.Rows.Clear();
                // Only channel 100 starts at web_min_interval. Every other channel starts at 0.
                int interval = theChannel == 100 ? web_min_interval : 0;
                ChannelPlayScheduleDataGrid.Rows.Add("All", DateTime.Now, "00:00", DateTime.Now.AddYears(10), "23:59", "Continuous", interval, "Play List: MOH Play List");
                // Refills the Action items that were cleared above. The calls after it mark both
                // playlists and schedules as changed and push the data to the global store.
                AddLibraryFilesToDataGrid();
                this.SendDataChange("Play Schedules", "", DataChangedValues.PlaylistAndPlayschedule);
                this.WriteDataToGlobal();
            }
        }
        #endregion

        #region Schedule Other
          
            /// <summary>
            /// Adds one schedule row, up to a limit that depends on the channel. The row takes
            /// built-in defaults, or WebDefaults when that is set, and its Action is the first
            /// dropdown item.
            /// </summary>
            private void defaultplay_Click(object sender, EventArgs e)
            {
                int RowCount = ChannelPlayScheduleDataGrid.Rows.Count;
                // Channel 100 allows MAX_USER_SCHEDULES with firmware 7.23 or above and 15
                // otherwise. Channel 101 allows a single row, and all other channels allow
                // MAX_SCHEDULES.
                int MaxRows = TALVONIAStudioGlobal.MAX_SCHEDULES;
                if (theChannel == 100)
                {
                    if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.23m)
                    {
                        MaxRows = TALVONIAStudioGlobal.MAX_USER_SCHEDULES;
                    }
                    else
                    {
                        MaxRows = 15;
                    }
                }
                else if (theChannel == 101) // rt schedule
                {
                    MaxRows = 1;
                }
                // there still needs to be files 
                if (theChannel == 100 || theChannel == 101)
                {
                    // On the remote channels a row cannot be added while the Action dropdown is
                    // empty, since it would have nothing to point at.
                    if (ChannelAPlayActionColumn.Items.Count == 0)
                    {
                        MessageBox.Show("You must have at least one file or playlist available for scheduling");
                        return;
                    }
                }

                // RowCount is the grid's full row count, which is compared with the limit before
                // any row is added.
                if (RowCount >= MaxRows)
                {
                    MessageBox.Show("Only " + MaxRows.ToString() + " schedules are allowed.  Please delete one or more schedules before adding another one.");
                }
                else
                {
                    // This interval is used only for the built-in default row. The WebDefaults
                    // path takes its interval from WebDefaults.
                    int interval = theChannel == 100 ? web_min_interval : 0;
                    int index = -1;
                    if (WebDefaults == null)
                    {
                        index = ChannelPlayScheduleDataGrid.Rows.Add("All", DateTime.Now, "00:00", DateTime.Now.AddYears(10), "23:59", "Continuous", interval, "");
                    }
                    else
                    {
                        string day = "";
                        string start = "";
                        string stop = "";
                        string repeat = "";
                        string enddate = "";
                        // DiffType 0, 1 or 2 adds years, months or days to today. Any other value
                        // leaves the end date as an empty string. ToShortDateString follows the
                        // current culture.
                        switch (WebDefaults.DiffType)
                        {
                            case 0:
                                enddate = DateTime.Now.AddYears(WebDefaults.TimeDiff).ToShortDateString();
                                break;
                            case 1:
                                enddate = DateTime.Now.AddMonths(WebDefaults.TimeDiff).ToShortDateString();
                                break;
                            case 2:
                                enddate = DateTime.Now.AddDays(WebDefaults.TimeDiff).ToShortDateString();
                                break;
                        }
                        // A DayOfMonth of 0 means the row uses DayOfWeek. Both values are taken as
                        // direct indexes into the Day item list that Reset built.
                        if (WebDefaults.DayOfMonth == 0)
                        {
                            day = ChannelADayColumn.Items[WebDefaults.DayOfWeek].ToString();
                        }
                        else
                        {
                            day = ChannelADayColumn.Items[WebDefaults.DayOfMonth].ToString();
                        }

                        // Zero-pads to two digits, so StartHours 9 and StartMinutes 5 give
                        // "09:05". The stop time is built the same way below.
                        string hours = WebDefaults.StartHours.ToString();
                        string minutes = WebDefaults.StartMinutes.ToString();
                        if (WebDefaults.StartHours < 10)
                        {
                            hours = "0" + WebDefaults.StartHours.ToString();
                        }
                        if (WebDefaults.StartMinutes < 10)
                        {
                            minutes = "0" + WebDefaults.StartMinutes.ToString();
                        }
                        start = hours + ":" + minutes;

                        hours = WebDefaults.StopHours.ToString();
                        minutes = WebDefaults.StopMinutes.ToString();
                        if (WebDefaults.StopHours < 10)
                        {
                            hours = "0" + WebDefaults.StopHours.ToString();
                        }
                        if (WebDefaults.StopMinutes < 10)
                        {
                            minutes = "0" + WebDefaults.StopMinutes.ToString();
                        }
                        stop = hours + ":" + minutes;


                        if (WebDefaults.Repeat)
                        {
                            repeat = "Continuous";
                        }
                        else
                        {
                            repeat = WebDefaults.RepeatCount.ToString();
                        }

                        // Rows.Add returns the new row's index, which is used below to set its
                        // Action cell.
                        index = ChannelPlayScheduleDataGrid.Rows.Add(day, DateTime.Now, start, enddate, stop, repeat, WebDefaults.Interval, "");

                    }

                    // The first item is "BGM" unless no_bgm is set. When the list is empty, the
                    // Action cell stays blank.
                    if (ChannelAPlayActionColumn.Items.Count > 0)
                    {
                        object action_item = ChannelAPlayActionColumn.Items[0];
                        ChannelPlayScheduleDataGrid.Rows[index].Cells[7].Value = action_item;
                    }

                    // Marks only the schedule as changed, then writes the grid back to the global
                    // store.
                    this.SendDataChange("Play Schedules", "", DataChangedValues.PlaySchedule);
                    this.WriteDataToGlobal();
                }
            }
            #endregion

          /// <summary>
          /// Removes the selected rows, except a row that plays the currently selected Genre
          /// playlist. Any such rows are reported together in one dialog after the loop.
          /// </summary>
          private void DeletePlaySchedule()
        {
            // Commits any open cell edit before the selection is read.
            ChannelPlayScheduleDataGrid.EndEdit();

            // After the warning the method carries on, and with nothing selected the loop simply
            // does no work.
            if (ChannelPlayScheduleDataGrid.SelectedRows.Count == 0)
            {
                MessageBox.Show("There are no rows selected.  Please select a row by clicking the left mouse button in the row header and try again.",
                    "Nothing to delete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            bool showGenreDeleteErr = false;
            bool deleted = false;
            foreach (DataGridViewRow row in ChannelPlayScheduleDataGrid.SelectedRows)
            {
                // A row is treated as the Genre Play schedule when its Action text equals "Play
                // List: " followed by Global.Unit.SelectedGenre.
                if (Convert.ToString(row.Cells[7].Value) == "Play List: " + Global.Unit.SelectedGenre)   // can't delete GenrePlay schedule
                {
                    showGenreDeleteErr = true;
                }
                else
                {
                    deleted = true;
                    ChannelPlayScheduleDataGrid.Rows.Remove(row);
                }
            }
            if (showGenreDeleteErr)   // can't delete GenrePlay schedule
            {
                new EventViewer("Schedule Delete Error", "One of the schedules you selected is a Genre Play schedule. It cannot be delete while Genre Play is enabled.", "", this, 1, null).ShowDialog();
            }
            
            // A change is reported only when at least one row was actually removed.
            if (deleted)
            {
                CheckedCurrentSchedules = false; // forces data check in case user did not hit enter or click anywhere else
                this.SendDataChange("Play Schedules", "", DataChangedValues.PlaySchedule);
            }
        }


        private void deleteSelectedPlayScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePlaySchedule();
        }

        /// <summary>
        /// Handling this event keeps the grid from showing its default error dialog. The bad column
        /// and row indexes are written to the console instead.
        /// </summary>
        private void ChannelPlayScheduleDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Console.WriteLine("Data Error in column " + e.ColumnIndex.ToString() + " row " + e.RowIndex.ToString());
        }

        // get rid of duplicate times, add one minute until not equal
        private DateTime PreventDuplicate(DateTime date, SortedDictionary<DateTime, DataGridViewRow> dictionary)
        {
            DateTime newdate = new DateTime();
            newdate = date;
            // Steps forward one minute at a time until the time is free. If 08:00 and 08:01 are
            // already keys, 08:00 becomes 08:02.
            while (dictionary.ContainsKey(newdate))
            {
                newdate = newdate.AddMinutes(1);
            }
            return newdate;
        }


        /// <summary>
        /// When focus leaves the grid, any open edit is committed and the grid is written to the
        /// global store. With LockAll set, nothing is done.
        /// </summary>
        private void ChannelPlayScheduleDataGrid_Leave(object sender, EventArgs e)
        {
            if(m_LockMode == LockValues.LockAll) return;

            ChannelPlayScheduleDataGrid.EndEdit();
            // Validation runs only if the mouse pointer is inside this control's client area when
            // focus leaves.
            if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
            {
                ScheduleValidator.ValidateSchedules(ChannelPlayScheduleDataGrid, true, true, false);
            }
            // Cleared here as well, so a Reset that stopped part way no longer blocks change
            // events after the user edits.
            Resetting = false;
            // Lets queued UI messages run before the grid is copied to the global store.
            Application.DoEvents();
            this.WriteDataToGlobal();
        }

        private void ChannelPlayScheduleDataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs when a cell's editor opens. It marks that row, forces the schedules to be checked
        /// again, and reports the edit. The reported value is the one committed so far, because the
        /// edit is still in progress.
        /// </summary>
        private void ChannelPlayScheduleDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if(Locking) return;
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
                return;

            if (dgv.SelectedCells.Count == 0)
                return;

            // Uses the first selected cell as the cell being edited. The method returns early when
            // nothing is selected.
            int rowIndex = dgv.SelectedCells[0].RowIndex;
            int columnIndex = dgv.SelectedCells[0].ColumnIndex;

            // Highlight-coloured text marks rows that have been edited.
            ChannelPlayScheduleDataGrid.Rows[rowIndex].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.Highlight;
            CheckedCurrentSchedules = false;
            this.SendDataChange(ChannelPlayScheduleDataGrid.Columns[columnIndex].Name, Convert.ToString(ChannelPlayScheduleDataGrid.Rows[rowIndex].Cells[columnIndex].Value), DataChangedValues.PlaySchedule);
        }


        #region Drag and Drop
        /// <summary>
        /// Two drag modes share this handler. A reorder drag within the tree shows the drag image,
        /// while a drag from the library sets the Copy effect, or None under LockAll.
        /// </summary>
        private void PlaylistControl_DragEnter(object sender, DragEventArgs e)
        {
            if (reorder)
            {
                if (m_LockMode == LockValues.LockAll) return;
                DragHelper.ImageList_DragEnter(PlaylistControl.Handle, e.X - PlaylistControl.Left, e.Y - PlaylistControl.Top);
            }
            else
            {
                // This Copy effect is what lets a string[] dropped from LibraryControl_ItemDrag be
                // accepted.
                if (m_LockMode == LockValues.LockAll)
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                else
                    e.Effect = DragDropEffects.Copy;
            }
        }

        private void PlaylistControl_DragDrop(object sender, DragEventArgs e)
        {
            // With LockAll set, the drop is ignored and the blue playlist marking is left
            // unchanged.
            if(m_LockMode == LockValues.LockAll) return;
            TreeNode dropNode = PlaylistControl.GetNodeAt(PlaylistControl.PointToClient(new Point(e.X, e.Y)));
            // A yellow node is rejected as a Genre playlist, which can only be changed from the
            // Genre Play tab.
            if (dropNode != null && dropNode.BackColor == Color.Yellow)
            {
                Control theroot = QuickMethod.FindRoot(this);
                ((Form)new EventViewer("Playlist File Add Error", "The playlist you attempted to add files to is a Genre Playlist. Files can only be added to these playlist via the Genre Play control tab.", "", this, 1, null)).ShowDialog();
                return;
            }

            // Reorder mode moves an existing file node. The other mode adds the dropped library
            // entries to hoverNode.
            if (reorder)
            {
                DragHelper.ImageList_DragLeave(PlaylistControl.Handle);
                TreeNode targetNode = PlaylistControl.GetNodeAt(PlaylistControl.PointToClient(new Point(e.X, e.Y)));
                if (targetNode != null && dragNode != null)
                {
                    //just cancel
                    if (dragNode == targetNode) {  }
                    else
                    {
                        // Dropping on a playlist node appends the file at the end of that
                        // playlist. Dropping on a file node inserts it at that file's position
                        // inside the file's playlist.
                        TreeNode potentialNewParent = targetNode.Parent == null ? targetNode : PlaylistControl.Nodes[targetNode.Parent.Index];
                        TreeNode  oldParent = PlaylistControl.Nodes[dragNode.Parent.Index];

                        oldParent.Nodes.Remove(dragNode);
                        // The insert index is read from targetNode after dragNode has been
                        // removed, so moves within one playlist use the shifted positions.
                        potentialNewParent.Nodes.Insert(targetNode.Parent == null ? targetNode.Nodes.Count : targetNode.Index, dragNode);

                        dragNode = null;
                        this.SendDataChange("Files Added to Playlist", "", DataChangedValues.Playlist);
                        this.WriteDataToGlobal();
                    }
                }
                // Reorder mode is always cleared after a drop, whether or not a node moved.
                reorder = false;
            }

            else
            {
                // Reads the string[] payload that LibraryControl_ItemDrag sends.
                bool DataDropped = e.Data.GetDataPresent("System.String[]", true);
                if (DataDropped)
                {
                    Object o = e.Data.GetData("System.String[]", true);
                    String[] data = (String[])o;
                    // Without a hovered playlist there is no target, so the method returns before
                    // the change event and before PlayListRemoveBlue.
                    if (hoverNode == null) return;
                    bool addfiles = true;
                    // At most one prompt appears. It comes at the first entry already in the
                    // playlist: Yes adds every entry, and No adds only the entries that are not
                    // yet present.
                    foreach (string entry in data)
                    {
                        string fileID = GetFileID(entry);
                        if (hoverNode.Nodes.ContainsKey(fileID))
                        {
                            DialogResult MsgBoxResult;

                            MsgBoxResult = MessageBox.Show("You are adding some files that are already in this playlist.  Add them anyway?", "Duplicate Entries", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (MsgBoxResult == DialogResult.Yes)
                            {
                                addfiles = true;
                            }
                            else
                            {
                                addfiles = false;
                            }
                            break;
                        }
                    }
                    foreach (string entry in data)
                    {
                        string fileID = GetFileID(entry);
                        if (addfiles || !hoverNode.Nodes.ContainsKey(fileID))
                        {
                            // The slot limit is MAX_SLOTS, MAX_USER_SLOTS on channel 100, or 1 on
                            // channel 101. At the first entry that would go past it, the user is
                            // told and the rest are dropped.
                            int maxSlots = TALVONIAStudioGlobal.MAX_SLOTS;
                            if (theChannel == 100) maxSlots = TALVONIAStudioGlobal.MAX_USER_SLOTS;
                            else if (theChannel == 101) maxSlots = 1;
                            if (hoverNode.Nodes.Count >= maxSlots)
                            {
                                MessageBox.Show("You have already added " + maxSlots.ToString()+ " files to the playlist.");
                                break;
                            }
                            TreeNode fileNode = hoverNode.Nodes.Add(fileID, entry);
                            fileNode.ImageIndex = 2;
                            fileNode.SelectedImageIndex = 2;
                            
                        }
                    }
                }
                // Raised after any non-reorder drop, even one that added no nodes.
                this.SendDataChange("Files Added to Playlist", "", DataChangedValues.Playlist);
                this.WriteDataToGlobal();
            }
            // Runs after both kinds of drop, except when one of the early returns above was taken.
            PlayListRemoveBlue();
        }


        /// <summary>
        /// Starts a drag from the library list. Each selected item becomes one "ID &lt;path&gt;"
        /// string, and the whole set is sent as a string[].
        /// </summary>
        private void LibraryControl_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if(m_LockMode == LockValues.LockAll) return;
            List<string> str = new List<string>();

            foreach (ListViewItem item in LibraryControl.SelectedItems)
            {
                // Sub-item 1 holds the file ID. A "----" placeholder is renamed by its one-based
                // position, so the third row becomes "Empty Slot 3".
                String value = item.SubItems[1].Text;
                if (value.Equals("----"))
                {
                    int index = LibraryControl.Items.IndexOf(item) + 1;
                    value = "Empty Slot " + index.ToString();
                }
                // add the path when dragging from the library to a playlist
                if (item.SubItems[2].Text.Length != 0)
                    value = value + " <" + item.SubItems[2].Text + ">";
                if (item.SubItems[7].Text.ToLower().Contains("yes"))
                {
                }
                // leave out empty slots when cleaning up playlists
                if (CleanupPlaylists)
                {
                    // Empty slots are left out while CleanupPlaylists is set.
                    if (!value.StartsWith("Empty Slot"))
                        str.Add(value);
                }
                else
                    str.Add(value);
            }
            // DoDragDrop blocks until the drop has finished, so PlaylistControl_DragDrop has
            // already run when the next line clears reorder.
            LibraryControl.DoDragDrop(str.ToArray(), DragDropEffects.Copy);
            reorder = false;

        }
        #endregion        
    }
}
