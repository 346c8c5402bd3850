/*
 * Holds the data for one time zone: four name strings, three int bias values, and two groups of
 * eight UInt16 date and time parts whose field names start with s and w. It has no logic; the
 * constructor only copies its arguments into the fields.
 */
using System;

namespace WorldClock
{
    public class TimeZoneData
    {
        public int bias, standardBias, daylightBias;
        public UInt16 sYear, sMonth, sDayOfWeek, sDay, sHour, sMinute, sSecond, sMilliseconds ;
        public UInt16 wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        public String m_name, m_displayName, m_standardName, m_daylightName;

        /// <summary>
        /// The arguments come in a different order from the field declarations: the names first,
        /// then the biases, then the s group and the w group, so positional callers must follow
        /// this order. No values are checked.
        /// </summary>
        public TimeZoneData(String _m_name, String _m_displayName, String _m_standardName, String _m_daylightName,
        int _bias, int _standardBias, int _daylightBias,
        UInt16 _sYear, UInt16 _sMonth, UInt16 _sDayOfWeek, UInt16 _sDay, UInt16 _sHour, UInt16 _sMinute, UInt16 _sSecond, UInt16 _sMilliseconds,
        UInt16 _wYear, UInt16 _wMonth, UInt16 _wDayOfWeek, UInt16 _wDay, UInt16 _wHour, UInt16 _wMinute, UInt16 _wSecond, UInt16 _wMilliseconds)
        {
            bias = _bias;
            standardBias = _standardBias;
            daylightBias = _daylightBias;
            sYear = _sYear; sMonth = _sMonth; sDayOfWeek = _sDayOfWeek; sDay = _sDay; sHour = _sHour; sMinute = _sMinute; sSecond = _sSecond; sMilliseconds = _sMilliseconds;
            wYear = _wYear; wMonth = _wMonth; wDayOfWeek = _wDayOfWeek; wDay = _wDay; wHour = _wHour; wMinute = _wMinute; wSecond = _wSecond; wMilliseconds = _wMilliseconds;
            m_name = _m_name;
            m_displayName = _m_displayName;
            m_standardName = _m_standardName;
            m_daylightName = _m_daylightName;
        }
    }
}
