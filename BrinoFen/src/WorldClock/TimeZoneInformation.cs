using System;
using System.Linq;

namespace WorldClock
{
    /// <summary>
    /// One time zone as the program lists it, taken from the system's zones. Bias is minutes to
    /// add to local time to get UTC (UTC+1 gives -60), as in the Windows time-zone data.
    /// </summary>
    public class TimeZoneInformation
    {
        private TimeZoneInfo m_zone;

        public TimeZoneInformation(TimeZoneInfo zone)
        {
            m_zone = zone;
        }

        public int Bias { get { return -(int)m_zone.BaseUtcOffset.TotalMinutes; } }
        public string DisplayName { get { return m_zone.DisplayName; } }

        public static TimeZoneInformation CurrentTimeZone { get { return new TimeZoneInformation(TimeZoneInfo.Local); } }

        public static TimeZoneInformation[] EnumZones()
        {
            TimeZoneInformation[] zones = TimeZoneInfo.GetSystemTimeZones().Select(z => new TimeZoneInformation(z)).ToArray();
            Array.Sort(zones, new TimeZoneComparer());
            return zones;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
