/*
 * Finds schedule rows in a DataGridView that would run at the same time and colours them. Rows
 * marked Continuous with a zero interval are checked among themselves and marked purple, and rows
 * with an interval above zero are checked among themselves and marked orange. Each set is narrowed
 * in three stages: CheckDates groups rows whose start date falls in the earliest row's date range,
 * then SplitDays and CheckDays regroup them by every day key a row covers, and then CheckTimes
 * finds rows whose start time falls in the earliest row's time window. The static CheckDayList
 * carries date groups from CheckDates into SplitDays, so it is cleared before each mode and filled
 * before CheckDays runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PlayScheduleTab
{
  public static class ScheduleValidator
  {
    /// <summary>
    /// Date groups waiting for the day split. CheckDates appends groups found among its leftover
    /// rows, ValidateSchedules appends the main group after CheckDates returns, and SplitDays reads
    /// them all. Because the field is static, every call shares it.
    /// </summary>
    private static List<List<DataGridViewRow>> CheckDayList = new List<List<DataGridViewRow>>();

    public static string ValidateSchedules(DataGridView dataGrid, bool checkCon, bool checkInt, bool onSave)
    {
      var dataGridViewRowList1 = new List<DataGridViewRow>();
      var dataGridViewRowList2 = new List<DataGridViewRow>();
      foreach (DataGridViewRow row in (IEnumerable) dataGrid.Rows)
      {
        // Column 5 holds the mode and column 6 the interval. Convert.ToUInt16 gives 0 for a null
        // cell, so an empty interval counts as zero; text that is not a whole number from 0 to
        // 65535 throws. Non-continuous rows with interval 0 join neither list.
        if (Convert.ToString(row.Cells[5].Value) == "Continuous" && Convert.ToUInt16(row.Cells[6].Value) == (ushort) 0)
          dataGridViewRowList1.Add(row);
        else if (Convert.ToUInt16(row.Cells[6].Value) > (ushort) 0)
          dataGridViewRowList2.Add(row);
      }
      // CheckDates appends leftover groups to CheckDayList while it runs, so the
      // list must start empty for each mode.
      CheckDayList.Clear();
      bool flag1 = false;
			List<DataGridViewRow> collection = new List<DataGridViewRow>();
      // At least two rows are needed for any overlap.
      if (dataGridViewRowList1.Count > 1 & checkCon)
      {
        // collection holds the date-overlap group. If no time overlap turns up later, it is still
        // the set whose saved colours are restored below.
        collection = ScheduleValidator.CheckDates(dataGridViewRowList1);
        if (collection.Count > 1)
        {
          CheckDayList.Add(collection);
          if (CheckDayList.Count > 0)
          {
            List<List<DataGridViewRow>> list = ScheduleValidator.CheckDays();
            if (list.Count > 0)
            {
              foreach (List<DataGridViewRow> rows in list)
              {
                // The day groups were already built by CheckDays.
                List<DataGridViewRow> dataGridViewRowList3 = ScheduleValidator.CheckTimes(rows);
                // Each CheckTimes result includes its pivot row, so a count above 1 means two or
                // more rows share a start window. When several day buckets overlap, each later one
                // replaces collection, so only the last one's rows get marked.
                if (dataGridViewRowList3.Count > 1)
                {
                  collection = dataGridViewRowList3;
                  flag1 = true;
                }
              }
            }
          }
        }
      }
      CheckDayList.Clear();
      bool flag2 = false;
      var dataGridViewRowList4 = new List<DataGridViewRow>();
      if (dataGridViewRowList2.Count > 1 & checkInt)
      {
        // Same stages as the continuous check, with dataGridViewRowList4 playing the role of
        // collection.
        dataGridViewRowList4 = ScheduleValidator.CheckDates(dataGridViewRowList2);
        if (dataGridViewRowList4.Count > 1)
        {
          CheckDayList.Add(dataGridViewRowList4);
          if (CheckDayList.Count > 0)
          {
            List<List<DataGridViewRow>> list = ScheduleValidator.CheckDays();
            if (list.Count > 0)
            {
              foreach (List<DataGridViewRow> rows in list)
              {
                List<DataGridViewRow> dataGridViewRowList3 = ScheduleValidator.CheckTimes(rows);
                if (dataGridViewRowList3.Count > 1)
                {
                  dataGridViewRowList4 = dataGridViewRowList3;
                  flag2 = true;
                }
              }
            }
          }
        }
      }
      if (checkCon)
      {
        if (flag1)
        {
          foreach (DataGridViewRow dataGridViewRow in collection)
          {
            // Tag keeps the row's colour from before it was marked. It is saved only when Tag is
            // empty, so marking the same row on a later call keeps the first saved colour rather
            // than purple.
            if (dataGridViewRow.Tag == null)
              dataGridViewRow.Tag = (object) dataGridViewRow.DefaultCellStyle.ForeColor;
            dataGridViewRow.DefaultCellStyle.ForeColor = Color.Purple;
          }
        }
        else
        {
          foreach (DataGridViewRow dataGridViewRow in collection)
          {
            // Only rows with a saved colour are restored, and Tag is then cleared so the next
            // marking saves again. Rows outside collection keep their current colour.
            if (dataGridViewRow.Tag != null)
            {
              dataGridViewRow.DefaultCellStyle.ForeColor = (Color) dataGridViewRow.Tag;
              dataGridViewRow.Tag = (object) null;
            }
          }
        }
      }
      if (checkInt)
      {
        if (flag2)
        {
          // A row can't be in both sets, because one needs interval 0 and the other an interval
          // above 0. So only one branch ever saves a given row's Tag.
          foreach (DataGridViewRow dataGridViewRow in dataGridViewRowList4)
          {
            if (dataGridViewRow.Tag == null)
              dataGridViewRow.Tag = (object) dataGridViewRow.DefaultCellStyle.ForeColor;
            dataGridViewRow.DefaultCellStyle.ForeColor = Color.Orange;
          }
        }
        else
        {
          foreach (DataGridViewRow dataGridViewRow in dataGridViewRowList4)
          {
            if (dataGridViewRow.Tag != null)
            {
              dataGridViewRow.DefaultCellStyle.ForeColor = (Color) dataGridViewRow.Tag;
              dataGridViewRow.Tag = (object) null;
            }
          }
        }
      }
      // An empty string means nothing was marked, which includes the case where neither check was
      // enabled.
      string str = "";
      if (flag2 & flag1)
        str = "You have more than one continuous schedule set to run at the same time, marked in purple, and schedules with intervals greater than 0 that are overlapping, marked in orange. This may cause your unit to appear to lock up";
      else if (flag2)
        str = "Schedules with intervals greater than 0 are overlapping. This may cause your unit to appear to lock up. They have been marked in orange";
      else if (flag1)
        str = "You have more than one continuous schedule set to run at the same time. This may cause your unit to appear to lock up. They have been marked in purple";
      return str;
    }

    /// <summary>
    /// Returns the rows whose start time falls in the earliest-starting row's window, with that row
    /// added last, or the overlapping group among the other rows when the window holds no other
    /// row. For example, with a window of 09:00–10:00, a row at 09:30 is kept and a row at
    /// 10:00 is not, because the end is exclusive. A window that crosses midnight matches nothing.
    /// </summary>
    private static List<DataGridViewRow> CheckTimes(List<DataGridViewRow> rows)
    {
      // Callers pass at least two rows, so a pivot is always found. Column 2 is the start time and
      // column 4 the end time, and only the time of day is compared.
      DataGridViewRow startDate = ScheduleValidator.FindEarliestStartTime(rows);
      TimeSpan timeOfDay1 = Convert.ToDateTime(startDate.Cells[2].Value).TimeOfDay;
      TimeSpan timeOfDay2 = Convert.ToDateTime(startDate.Cells[4].Value).TimeOfDay;
      var dataGridViewRowList1 = new List<DataGridViewRow>();
      var dataGridViewRowList2 = new List<DataGridViewRow>();
      foreach (DataGridViewRow row in rows)
      {
        TimeSpan timeOfDay3 = Convert.ToDateTime(row.Cells[2].Value).TimeOfDay;
        // Rows are matched to the pivot by grid index, so each other row lands in exactly one list
        // and the pivot lands in neither.
        if (row.Index != startDate.Index)
        {
          if (timeOfDay3 >= timeOfDay1 && timeOfDay3 < timeOfDay2)
            dataGridViewRowList1.Add(row);
          else
            dataGridViewRowList2.Add(row);
        }
      }
      // Rows outside the window are checked by time among themselves. Their overlapping group is
      // returned when the window holds no other row.
      if (dataGridViewRowList2.Count > 1)
      {
        // The leftover group is returned only when the pivot has no partner. Pivot 09:00–10:00
        // with rows at 09:30, 14:00 (ending 15:00) and 14:15 gives {09:30, pivot}, and the 14:00
        // group is dropped. Without the 09:30 row the result is {14:15, 14:00}.
        List<DataGridViewRow> collection = ScheduleValidator.CheckTimes(dataGridViewRowList2);
        if (collection.Count > 1 && dataGridViewRowList1.Count == 0)
          return collection;
      }
      dataGridViewRowList1.Add(startDate);
      return dataGridViewRowList1;
    }

    /// <summary>
    /// Returns null for an empty list. On a tie the first row in list order stays the pivot,
    /// because the comparison is strict. Later rows with the same time then fall inside the window,
    /// whose start is inclusive.
    /// </summary>
    private static DataGridViewRow FindEarliestStartTime(List<DataGridViewRow> rows)
    {
      DataGridViewRow dataGridViewRow = (DataGridViewRow) null;
      foreach (DataGridViewRow row in rows)
      {
        if (dataGridViewRow == null)
          dataGridViewRow = row;
        else if (Convert.ToDateTime(row.Cells[2].Value).TimeOfDay < Convert.ToDateTime(dataGridViewRow.Cells[2].Value).TimeOfDay)
          dataGridViewRow = row;
      }
      return dataGridViewRow;
    }

    /// <summary>
    /// Flattens the per-group day dictionaries into one list of day buckets and keeps only buckets
    /// with two or more rows. A row covering several days appears in several buckets.
    /// </summary>
    private static List<List<DataGridViewRow>> CheckDays()
    {
      var collection1 = new List<List<DataGridViewRow>>();
      foreach (Dictionary<string, List<DataGridViewRow>> dictionary1 in ScheduleValidator.SplitDays())
      {
        foreach (KeyValuePair<string, List<DataGridViewRow>> keyValuePair in dictionary1)
        {
          if (keyValuePair.Value.Count > 1)
            collection1.Add(keyValuePair.Value);
        }
      }
      return collection1;
    }

    /// <summary>
    /// Builds one dictionary per CheckDayList group, keyed from column 0. "Mon - Fri" expands to
    /// five weekdays, "Sat - Sun" to two, and "All" to 38 keys (seven weekdays and 31 numbered
    /// days); any other text is its own key. So a "Monday" row meets a "Mon - Fri" row, and a "1st
    /// Day" row meets "All" rows but not "Mon - Fri" rows. Rows from different groups are never put
    /// in the same bucket.
    /// </summary>
    private static List<Dictionary<string, List<DataGridViewRow>>> SplitDays()
    {
      var collection1 = new List<Dictionary<string, List<DataGridViewRow>>>();
      foreach (List<DataGridViewRow> row in ScheduleValidator.CheckDayList)
      {
        Dictionary<string, List<DataGridViewRow>> dictionary = new Dictionary<string, List<DataGridViewRow>>();
        foreach (DataGridViewRow dataGridViewRow in row)
        {
          string[] collection2 = (string[]) null;
          string str = Convert.ToString(dataGridViewRow.Cells[0].Value);
          if (str == "Mon - Fri")
            collection2 = new string[5]
            {
              "Monday",
              "Tuesday",
              "Wednesday",
              "Thursday",
              "Friday"
            };
          else if (str == "Sat - Sun")
            collection2 = new string[2]
            {
              "Saturday",
              "Sunday"
            };
          else
            collection2 = str == "All" ? new string[38]
            {
              "Sunday",
              "Monday",
              "Tuesday",
              "Wednesday",
              "Thursday",
              "Friday",
              "Saturday",
              "1st Day",
              "2nd Day",
              "3rd Day",
              "4th Day",
              "5th Day",
              "6th Day",
              "7th Day",
              "8th Day",
              "9th Day",
              "10th Day",
              "11th Day",
              "12th Day",
              "13th Day",
              "14th Day",
              "15th Day",
              "16th Day",
              "17th Day",
              "18th Day",
              "19th Day",
              "20th Day",
              "21st Day",
              "22nd Day",
              "23rd Day",
              "24th Day",
              "25th Day",
              "26th Day",
              "27th Day",
              "28th Day",
              "29th Day",
              "30th Day",
              "31st Day"
            } : new string[1]{ str };
          foreach (string index in collection2)
          {
            if (dictionary.ContainsKey(index))
              dictionary[index].Add(dataGridViewRow);
            else
              dictionary.Add(index, new List<DataGridViewRow>()
              {
                dataGridViewRow
              });
          }
        }
        collection1.Add(dictionary);
      }
      return collection1;
    }

    /// <summary>
    /// The pivot is the row with the earliest date in column 1. Its range runs to the date in
    /// column 3, with both ends inclusive and times ignored. For a range of day 1 to day 10, a row
    /// starting on day 10 joins the group and one starting on day 11 goes to the leftovers.
    /// </summary>
    private static List<DataGridViewRow> CheckDates(List<DataGridViewRow> rows)
    {
      DataGridViewRow startDate = ScheduleValidator.FindEarliestStartDate(rows);
      DateTime date1 = Convert.ToDateTime(startDate.Cells[1].Value).Date;
      DateTime date2 = Convert.ToDateTime(startDate.Cells[3].Value).Date;
      var dataGridViewRowList1 = new List<DataGridViewRow>();
      var dataGridViewRowList2 = new List<DataGridViewRow>();
      foreach (DataGridViewRow row in rows)
      {
        DateTime date3 = Convert.ToDateTime(row.Cells[1].Value).Date;
        if (row.Index != startDate.Index)
        {
          if (date3 >= date1 && date3 <= date2)
            dataGridViewRowList1.Add(row);
          else
            dataGridViewRowList2.Add(row);
        }
      }
      // Leftovers are checked among themselves, and their overlap group is added straight to
      // CheckDayList instead of being returned. Nested calls add their groups first, so deeper
      // groups come before shallower ones.
      if (dataGridViewRowList2.Count > 1)
      {
        List<DataGridViewRow> collection = ScheduleValidator.CheckDates(dataGridViewRowList2);
        if (collection.Count > 1)
          ScheduleValidator.CheckDayList.Add(collection);
      }
      dataGridViewRowList1.Add(startDate);
      return dataGridViewRowList1;
    }

    /// <summary>
    /// Same scan as FindEarliestStartTime, but on the date part of column 1. It returns null for an
    /// empty list and keeps the first row on a tie.
    /// </summary>
    private static DataGridViewRow FindEarliestStartDate(List<DataGridViewRow> rows)
    {
      DataGridViewRow dataGridViewRow = (DataGridViewRow) null;
      foreach (DataGridViewRow row in rows)
      {
        if (dataGridViewRow == null)
          dataGridViewRow = row;
        else if (Convert.ToDateTime(row.Cells[1].Value).Date < Convert.ToDateTime(dataGridViewRow.Cells[1].Value).Date)
          dataGridViewRow = row;
      }
      return dataGridViewRow;
    }
  }
}
