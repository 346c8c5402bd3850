/*
 * Orders TimeZoneInformation objects for non-generic sorting by ascending Bias, breaking ties by
 * DisplayName.
 */
using System;
using System.Collections;

namespace WorldClock
{
    public class TimeZoneComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            TimeZoneInformation tz1 = x as TimeZoneInformation;
            TimeZoneInformation tz2 = y as TimeZoneInformation;

            // The as casts yield null for nulls and other types alike, so both cases throw.
            if (tz1 == null || tz2 == null)
            {
                throw new ArgumentException("Parameter null or wrong type");
            }

            // Example: Biases 300 and 0 give 300, placing the first after the second.
            int retval = tz1.Bias - tz2.Bias;

            if (retval == 0)
            {
                return tz1.DisplayName.CompareTo(tz2.DisplayName);
            }
            else
            {
                return retval;
            }
        }
    }
}
