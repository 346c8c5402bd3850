using System;

namespace BrinoFen
{
    /// <summary>
    /// A web user's play-schedule defaults (table WebSchDefaults). On the wire (GETWEBS/SAVWEBS)
    /// the fields go comma-separated in column order.
    /// </summary>
    public class WebPlayScheduleDefaults
    {
        public byte DayOfWeek;
        public byte DayOfMonth = 1;
        public int TimeDiff;
        public byte DiffType;
        public short StartHours;
        public short StartMinutes;
        public short StopHours = 23;
        public short StopMinutes = 59;
        public bool Repeat;
        public short RepeatCount;
        public int Interval;

        /// <summary>
        /// Field initializers give the factory defaults: day of month 1, stop time 23:59, and every
        /// other field zero or false.
        /// </summary>
        public WebPlayScheduleDefaults FactoryDefault()
        {
            return new WebPlayScheduleDefaults();
        }

        /// <summary>
        /// Field order must match the indexes read by ParseDefaults. Repeat is written as True or
        /// False, which bool.Parse reads back.
        /// </summary>
        public string CreateDataString(WebPlayScheduleDefaults d)
        {
            return string.Join(",", d.DayOfWeek, d.DayOfMonth, d.TimeDiff, d.DiffType, d.StartHours, d.StartMinutes,
                d.StopHours, d.StopMinutes, d.Repeat, d.RepeatCount, d.Interval);
        }

        public WebPlayScheduleDefaults ParseDefaults(string data)
        {
            // Fewer than eleven fields throw IndexOutOfRangeException, and extra fields are
            // ignored.
            string[] f = data.Split(',');
            return new WebPlayScheduleDefaults
            {
                DayOfWeek = byte.Parse(f[0]), DayOfMonth = byte.Parse(f[1]), TimeDiff = int.Parse(f[2]), DiffType = byte.Parse(f[3]),
                StartHours = short.Parse(f[4]), StartMinutes = short.Parse(f[5]), StopHours = short.Parse(f[6]),
                StopMinutes = short.Parse(f[7]), Repeat = bool.Parse(f[8]), RepeatCount = short.Parse(f[9]), Interval = int.Parse(f[10])
            };
        }
    }
}
