/*
 * Keeps unit schedule, phone, volume and network data in step with the database through one shared
 * command and reader. RemoveNonGlobalFeatures works only on the in-memory schedule array.
 * FixTelinkPhone, HasStreamChanged, WriteVolumes and WriteNetworkInfo each open a connection with
 * Connect and run their SQL through TALVONIAStudioDatabaseSqlCommand. Each query's reader is
 * closed before the command is given new text, because the same command and reader fields are
 * reused for every step. On any exception these methods log it with InsertLog("gen", ...), call
 * Disconnect and rethrow.
 */
using System;
using System.Globalization;
using System.Text;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data;
using System.Net;
using BrinoFen;
using iScent2Library;

namespace SQLAccess
{
    public partial class TALVONIAStudioDatabase
    {
        //Class Local variables for database access

        public bool RemoveNonGlobalFeatures(TALVONIAStudioGlobal ind)
        {
            // Stays false unless at least one entry is shifted or cleared, and only then are the
            // schedule numbers rewritten below.
            bool rebuild = false;
            // The firmware string is parsed as a decimal with the invariant culture, so "7.10" is
            // 7.10 on any machine. Only the half-open range 7.00 to below 7.23 is processed; for
            // example 7.22 is processed and 7.23 is not. Any other firmware returns true with the
            // schedule untouched, and a non-numeric string makes Convert.ToDecimal throw.
            if (Convert.ToDecimal(ind.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.00M && Convert.ToDecimal(ind.Unit.Firmware, CultureInfo.InvariantCulture) < 7.23M)
            {

                for (int ch = 0; ch < ind.ChannelAPlaySchedule.Length; ch++)
                {
                    // An entry whose DayOfMonth is 32 is taken out of the schedule. Other entries
                    // are left where they are.
                    if (ind.ChannelAPlaySchedule[ch].DayOfMonth == 32)//global content type
                    {
                        //then move back 1 and adjust the schedule ids accordingly
                        if (ch + 1 < ind.ChannelAPlaySchedule.Length - 1 && ind.ChannelAPlaySchedule[ch + 1].Type != (byte)0)
                        {
                            // Shifts each later entry one slot to the left, starting at ch. The
                            // shift stops right after an empty (Type 0) entry has been copied
                            // down, so the tail behind the first empty entry is not moved. This
                            // branch runs only when ch + 1 < Length - 1 and the next entry is
                            // non-empty. For example, with Length 5 it runs only for ch 0 to 2.
                            for (int insub = ch; insub < ind.ChannelAPlaySchedule.Length - 1; insub++)
                            {
                                ind.ChannelAPlaySchedule[insub] = ind.ChannelAPlaySchedule[insub + 1];
                                rebuild = true;
                                if (ind.ChannelAPlaySchedule[insub].Type == 0) break;
                            }
                            // The entry moved into slot ch is examined again on the next pass.
                            ch--;
                        }
                        else
                        {
                            // Runs when the entry is near the end of the array or the next slot is
                            // empty. Removal there is handed to logclass.ClearExtraSchedules with
                            // the current index.
                            logclass.ClearExtraSchedules(ch, ind.ChannelAPlaySchedule);
                            rebuild = true;
                        }
                        // Counts one removal for each DayOfMonth 32 entry, whichever branch
                        // handled it. The count is clamped so it never goes below zero.
                        ind.Unit.NumberChannelAPlaySchedules--;
                        if (ind.Unit.NumberChannelAPlaySchedules < 0) ind.Unit.NumberChannelAPlaySchedules = 0;
                    }
                }
            }
            if (rebuild)
            {
                // Renumbers every slot, empty ones included, as 1, 2, 3 ... in array order, so the
                // numbers stay contiguous after the shifts. Convert.ToByte throws an
                // OverflowException if the array has more than 255 entries.
                for (int arp = 0; arp < ind.ChannelAPlaySchedule.Length; arp++)
                {
                    ind.ChannelAPlaySchedule[arp].PlayScheduleNumber = Convert.ToByte(arp + 1);
                }
            }
            // The result is always true. Callers learn nothing from it about whether anything was
            // removed.
            return true;
        }


        public bool FixTelinkPhone()
        {
            try
            {
                // If Connect fails, Disconnect is still called and false is returned without
                // touching the table.
                if (Connect())
                {

                    // count is the number of rows buffered. fixes is the number of rows whose
                    // TelephoneNo started with the prefix and was updated.
                    int count=0,fixes=0;
                    // Rows are buffered in arrays starting at 10000 entries and grown as needed.
                    string[] unitid = new string[10000];
                    string[] telephoneno = new string[10000];

                    // Every row is read first and the reader is closed before any UPDATE runs. The
                    // command object is shared, and it cannot take new SQL while its reader is
                    // still open.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT UnitID, TelephoneNo FROM TeLink700";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        // Doubles both buffers together when they are full, so they stay the same
                        // length. For example, reading row 10001 grows them from 10000 to 20000
                        // entries.
                        if (count == unitid.Length)
                        {
                            Array.Resize(ref unitid, count * 2);
                            Array.Resize(ref telephoneno, count * 2);
                        }
                        unitid[count] = TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                        // The phone number is trimmed before the prefix test, so leading spaces do
                        // not stop a match. GetString throws on a NULL in either column.
                        telephoneno[count] = TALVONIAStudioDatabaseSqlDataReader.GetString(1).Trim();
                        count++;

                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    for (int ch = 0; ch < count; ch++)
                    {

                        string startswith = "1010321,";
                        if (telephoneno[ch].StartsWith(startswith))
                        {
                            string UNITID = unitid[ch];
                            string TELEPHONENO = telephoneno[ch];
                            // Keeps everything after the prefix. A stored value of the prefix
                            // followed by X becomes X. A value equal to the prefix alone becomes
                            // an empty string.
                            TELEPHONENO= TELEPHONENO.Substring(startswith.Length, TELEPHONENO.Length - startswith.Length);
		                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE TeLink700 SET TelephoneNo = @TelephoneNo WHERE UnitID = @UnitID";
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@TelephoneNo", TELEPHONENO));
                            TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@UnitID", UNITID));
                            // Runs one UPDATE for each matching row, keyed by that row's UnitID.
                            ENQ();
                            fixes++;
                        }

                    }
                    // The number of rewritten rows is reported only on the console.
                    Console.WriteLine("Fixes=" + fixes.ToString());
                    Disconnect();
                    return true;
                }
                else
                {
                    Disconnect();
                    return false;
                }

            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Disconnect();
                throw ex;
            }

        }


        //This function checks the schedule for a stream change condition
        public bool HasStreamChanged(int mode_playschedule_id, int mode, string SN, int scheduleid)
        {
            try
            {
                if (Connect())
                {
                    // cnt selects the slot in psch: 0 holds the programming schedule and 1 holds
                    // the schedule being compared with it.
                    int cnt = 0;
                    // Stays -1 when no Unit row matches the serial number. That case is treated as
                    // a change and returns true.
                    int chid = -1;
                    // Only schedule number 4 is compared, both in the programming table and in the
                    // connect-back or load table.
                    int schid = 4; //programming schedule

                    // Only slots 0 and 1 are filled. A slot with no matching row is left as it was
                    // allocated.
                    TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[] psch = new TALVONIAStudioGlobal.TALVONIAStudioPlaySchedule[3];
                    
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT PlayScheduleID FROM Unit Where SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SN));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    // If several Unit rows share the serial number, the last one read wins.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        chid = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);

                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    if (chid < 0) { Disconnect(); return true; }

                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * FROM ChannelAPlaySchedule Where PlayScheduleNumber = @PlayScheduleNumber and PlayScheduleID = @PlayScheduleID";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", schid));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleID", chid));

                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();

                    // The reader must return the columns in the order the ordinals below expect,
                    // because the query uses SELECT *. If several rows match, later rows overwrite
                    // slot 0 and the last one wins.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        cnt=0;
                        psch[cnt].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                        psch[cnt].PlayScheduleNumber = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                        psch[cnt].Type = TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                        psch[cnt].DayOfWeek = TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                        psch[cnt].DayOfMonth = TALVONIAStudioDatabaseSqlDataReader.GetByte(4);
                        psch[cnt].StartMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                        psch[cnt].StartDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                        psch[cnt].StartYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                        psch[cnt].StartHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(8);
                        psch[cnt].StartMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                        psch[cnt].StartSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(10);
                        psch[cnt].StopMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                        psch[cnt].StopDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(12);
                        psch[cnt].StopYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(13);
                        psch[cnt].StopHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(14);
                        psch[cnt].StopMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(15);
                        psch[cnt].StopSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                        psch[cnt].Repeat = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                        psch[cnt].RepeatCount = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(18);
                        psch[cnt].Interval = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                        psch[cnt].Action = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                        
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();

                    
                   // The mode selects what slot 1 holds. Mode 1 loads the connect-back schedule
                   // and mode 2 loads the load schedule, both keyed by mode_playschedule_id. With
                   // any other mode slot 1 is not read from the database.
                   if (mode==1)//ConnectBackPlaySchedule
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * FROM ConnectBackChannelAPlaySchedule Where PlayScheduleNumber = @PlayScheduleNumber and ConnectBackPlayScheduleID = @ConnectBackPlayScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", schid));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ConnectBackPlayScheduleID", mode_playschedule_id));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            cnt = 1;
                            psch[cnt].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            psch[cnt].PlayScheduleNumber = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                            psch[cnt].Type = TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                            psch[cnt].DayOfWeek = TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                            psch[cnt].DayOfMonth = TALVONIAStudioDatabaseSqlDataReader.GetByte(4);
                            psch[cnt].StartMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                            psch[cnt].StartDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                            psch[cnt].StartYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                            psch[cnt].StartHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(8);
                            psch[cnt].StartMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                            psch[cnt].StartSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(10);
                            psch[cnt].StopMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                            psch[cnt].StopDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(12);
                            psch[cnt].StopYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(13);
                            psch[cnt].StopHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(14);
                            psch[cnt].StopMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(15);
                            psch[cnt].StopSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                            psch[cnt].Repeat = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                            psch[cnt].RepeatCount = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(18);
                            psch[cnt].Interval = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                            psch[cnt].Action = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    // Fills slot 1 with the same column mapping as mode 1, but from
                    // LoadChannelAPlaySchedule keyed by LoadPlayScheduleID.
                    if (mode == 2)//LoadChannelAPlaySchedule
                    {
                        TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT * FROM LoadChannelAPlaySchedule Where PlayScheduleNumber = @PlayScheduleNumber and LoadPlayScheduleID = @LoadPlayScheduleID";
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@PlayScheduleNumber", schid));
                        TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@LoadPlayScheduleID", mode_playschedule_id));
                        TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                        while (TALVONIAStudioDatabaseSqlDataReader.Read())
                        {
                            cnt = 1;
                            psch[cnt].PlayScheduleID = TALVONIAStudioDatabaseSqlDataReader.GetInt32(0);
                            psch[cnt].PlayScheduleNumber = TALVONIAStudioDatabaseSqlDataReader.GetByte(1);
                            psch[cnt].Type = TALVONIAStudioDatabaseSqlDataReader.GetByte(2);
                            psch[cnt].DayOfWeek = TALVONIAStudioDatabaseSqlDataReader.GetByte(3);
                            psch[cnt].DayOfMonth = TALVONIAStudioDatabaseSqlDataReader.GetByte(4);
                            psch[cnt].StartMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(5);
                            psch[cnt].StartDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(6);
                            psch[cnt].StartYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(7);
                            psch[cnt].StartHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(8);
                            psch[cnt].StartMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(9);
                            psch[cnt].StartSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(10);
                            psch[cnt].StopMonth = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(11);
                            psch[cnt].StopDay = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(12);
                            psch[cnt].StopYear = TALVONIAStudioDatabaseSqlDataReader.GetInt16(13);
                            psch[cnt].StopHours = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(14);
                            psch[cnt].StopMinutes = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(15);
                            psch[cnt].StopSeconds = (sbyte)TALVONIAStudioDatabaseSqlDataReader.GetInt16(16);
                            psch[cnt].Repeat = TALVONIAStudioDatabaseSqlDataReader.GetBoolean(17);
                            psch[cnt].RepeatCount = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt16(18);
                            psch[cnt].Interval = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(19);
                            psch[cnt].Action = (ushort)TALVONIAStudioDatabaseSqlDataReader.GetInt32(20);
                        }
                        TALVONIAStudioDatabaseSqlDataReader.Close();
                    }
                    bool containsschedule1 = false;
                    bool containsschedule2 = false;
                    bool change = false;
                    // Types 100 to 109 are the stream types. If neither slot holds one, there are
                    // no streams to compare and the result is false.
                    if (psch[0].Type >= 100 && psch[0].Type <= 109) containsschedule1 = true;
                    if (psch[1].Type >= 100 && psch[1].Type <= 109) containsschedule2 = true;
                    if (!containsschedule1 && !containsschedule2) { Disconnect(); return false; }//no streams

                    // Compares type, day fields, start and stop month, day, year, hours and
                    // minutes, and Action. Seconds, Repeat, RepeatCount and Interval are not
                    // compared, so a difference only in those does not count as a change.
                    if (containsschedule1 | containsschedule2)
                    {
                        if (psch[0].Type != psch[1].Type) change = true;
                        if (psch[0].DayOfWeek != psch[1].DayOfWeek) change = true;
                        if (psch[0].DayOfMonth != psch[1].DayOfMonth) change = true;
                        if (psch[0].StartMonth != psch[1].StartMonth) change = true;
                        if (psch[0].StartDay != psch[1].StartDay) change = true;
                        if (psch[0].StartYear != psch[1].StartYear) change = true;
                        if (psch[0].StartHours != psch[1].StartHours) change = true;
                        if (psch[0].StartMinutes != psch[1].StartMinutes) change = true;
                        if (psch[0].StopMonth != psch[1].StopMonth) change = true;
                        if (psch[0].StopDay != psch[1].StopDay) change = true;
                        if (psch[0].StopYear != psch[1].StopYear) change = true;
                        if (psch[0].StopHours != psch[1].StopHours) change = true;
                        if (psch[0].StopMinutes != psch[1].StopMinutes) change = true;
                        if (psch[0].Action != psch[1].Action) change = true;
                    }

                    // Any difference in the compared fields is a stream change, so the method
                    // returns true before the stream text is looked up.
                    if (change) { Disconnect(); return true; }


                    int ScheduleID = 0; string connectback = "", load = "";
                    // Maps a stream type to an iStream channel number: type 100 gives channel 1
                    // and type 103 gives channel 4. A non-stream type such as 0 gives -99, which
                    // the clamp raises to 0. Execution reaches this point only when the types are
                    // equal, so both channels come out the same.
                    int connectbackstream= psch[0].Type - 100 + 1;
                    int loadstream= psch[1].Type - 100 + 1;
                    if (connectbackstream < 0) connectbackstream = 0;
                    if (connectbackstream > 20) connectbackstream = 20;
                    if (loadstream < 0) loadstream = 0;
                    if (loadstream > 20) loadstream = 20;

                    //then do ConnectBack channel and Load channel
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Stream FROM iStream Where SerialNo = @SerialNo and ScheduleID = @ScheduleID and Channel = @Channel";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SN));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", ScheduleID));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", connectbackstream));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    // If no row matches, connectback stays the empty string. If several rows
                    // match, the last one read is kept.
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        connectback=TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
		            TALVONIAStudioDatabaseSqlCommand.CommandText = "SELECT Stream FROM iStream Where SerialNo = @SerialNo and ScheduleID = @ScheduleID and Channel =@Channel";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SN));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ScheduleID", scheduleid));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@Channel", loadstream));
                    TALVONIAStudioDatabaseSqlDataReader = TALVONIAStudioDatabaseSqlCommand.ExecuteReader();
                    while (TALVONIAStudioDatabaseSqlDataReader.Read())
                    {
                        load=TALVONIAStudioDatabaseSqlDataReader.GetString(0);
                    }
                    TALVONIAStudioDatabaseSqlDataReader.Close();
                    // Different stream text under the same channel counts as a change. This
                    // includes the case where one lookup found a row and the other did not.
                    if (connectback != load) { Disconnect(); return true; }

                    
                }
                // Reached when the schedules match and the stream text is equal, and also when
                // Connect fails. Both cases return false.
                Disconnect();
                return false;
                
            }

            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Disconnect();
                throw ex;
            }
        }


        public void WriteVolumes(string SerialNo, TALVONIAStudioGlobal Global, int from_who)
        {
            try
            {
                // If Connect fails, nothing is written and no error is raised.
                if (Connect())
                {
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET ChannelAAudioVolume = @ChannelAAudioVolume, ChannelABGMVolume = @ChannelABGMVolume, ChannelBAudioVolume = @ChannelBAudioVolume, ChannelBBGMVolume = @ChannelBBGMVolume WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelAAudioVolume", Global.Unit.ChannelAAudioVolume));
                    // The loop-through flag is packed into bit 128 of the channel A background
                    // volume. For example, volume 40 with loop-through stored is 168. Whoever
                    // reads this column has to split bit 128 from the low seven bits. A volume
                    // that already has bit 128 set cannot be told apart from the flag.
                    byte aud = Global.Unit.ChannelABGMVolume;
                    if (Global.Unit.LoopThrough) aud|=128;
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelABGMVolume", aud));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBAudioVolume", Global.Unit.ChannelBAudioVolume));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@ChannelBBGMVolume", Global.Unit.ChannelBBGMVolume));
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Add(new SqlParameter("@SerialNo", SerialNo));
                    // A single UPDATE writes all four volumes for the unit with the given serial
                    // number.
                    ENQ();
                    Disconnect();
                }


            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Disconnect();
                throw ex;
            }
        }

        public void WriteNetworkInfo(string SerialNo, TALVONIAStudioGlobal Global, int from_who)
        {
            try
            {
                if (Connect())
                {

                    // None of the @ parameters named in this SQL are added in this method. The
                    // statement relies on InsertExtendedData(3, ...) being called between
                    // Parameters.Clear and ENQ.
                    TALVONIAStudioDatabaseSqlCommand.CommandText = "UPDATE Unit SET  IPMODE = @IPMODE, IPAddress = @IPAddress, SUBNET = @SUBNET, GATEWAY = @GATEWAY, DNSMODE = @DNSMODE, DNS1 = @DNS1, DNS2 = @DNS2 WHERE SerialNo = @SerialNo";
                    TALVONIAStudioDatabaseSqlCommand.Parameters.Clear();
                    // This must run after Parameters.Clear, or the clear would remove any
                    // parameters the call adds.
                    InsertExtendedData(3, Global, from_who);
                    ENQ();
                    Disconnect();
                }


            }
            catch (Exception ex)
            {
                InsertLog("gen", ex.ToString());
                Disconnect();
                throw ex;
            }
        }

       
    }
}
