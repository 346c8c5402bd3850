using System;
using System.Drawing;
using System.Windows.Forms;
using global::PlayScheduleTab;
using Xunit;

namespace Tests.PlayScheduleTab
{
    public class ScheduleValidatorTests
    {
        // Rows are day, start date, start time, stop date, stop time, repeat, interval, action.
        private static DataGridView Grid(params object[][] rows)
        {
            // Without a blank new-row at the end, the validator sees only the given rows.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            // Eight columns, one per field in the row layout above, so Rows.Add fills each row
            // fully.
            for (int i = 0; i < 8; i++)
                grid.Columns.Add("c" + i, "c" + i);
            foreach (object[] row in rows)
                grid.Rows.Add(row);
            return grid;
        }

        [Fact]
        public void OverlapsAreMarkedByKind()
        {
            // Two continuous schedules on Mondays, 09:00-12:00 and 10:00-11:00: purple.
            DataGridView grid = Grid(
                new object[] { "Mon - Fri", "01/01/2030", "09:00", "12/31/2030", "12:00", "Continuous", 0, "BGM" },
                new object[] { "Monday", "06/01/2030", "10:00", "06/30/2030", "11:00", "Continuous", 0, "BGM" });
            Assert.StartsWith("You have more than one continuous schedule", ScheduleValidator.ValidateSchedules(grid, true, true, true));
            Assert.Equal(Color.Purple, grid.Rows[1].DefaultCellStyle.ForeColor);

            // Interval schedules that overlap: orange.
            grid = Grid(
                new object[] { "All", "01/01/2030", "09:00", "12/31/2030", "12:00", "Play Once", 15, "BGM" },
                new object[] { "All", "01/01/2030", "11:30", "12/31/2030", "13:00", "Play Once", 20, "BGM" });
            // These overlap from 11:30 to 12:00, half an hour.
            Assert.StartsWith("Schedules with intervals greater than 0 are overlapping", ScheduleValidator.ValidateSchedules(grid, true, true, true));
            Assert.Equal(Color.Orange, grid.Rows[0].DefaultCellStyle.ForeColor);
        }

        [Fact]
        public void SchedulesApartInDayTimeOrDateDoNotOverlap()
        {
            DataGridView grid = Grid(
                new object[] { "Sat - Sun", "01/01/2030", "09:00", "12/31/2030", "12:00", "Continuous", 0, "BGM" },
                new object[] { "Monday", "01/01/2030", "09:00", "12/31/2030", "12:00", "Continuous", 0, "BGM" },
                new object[] { "Saturday", "01/01/2030", "12:00", "12/31/2030", "13:00", "Continuous", 0, "BGM" },
                new object[] { "Sunday", "01/01/2031", "09:00", "12/31/2031", "12:00", "Continuous", 0, "BGM" });
            // Each later row is apart from the first in one way only: day (Monday), time (starts
            // at 12:00, exactly when the first ends, so touching ends do not overlap) or year
            // (2031).
            Assert.Equal("", ScheduleValidator.ValidateSchedules(grid, true, true, true));
        }
    }
}
