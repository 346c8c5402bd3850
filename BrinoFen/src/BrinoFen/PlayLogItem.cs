/*
 * Holds one play-log record: slot, file ID, channel, type, time played and file path. Each field
 * is set from the matching constructor argument and otherwise starts as zero, empty or a default
 * DateTime.
 */
using System;

namespace BrinoFen
{
    public class PlayLogItem
    {
        public int Slot = 0;
        public string FileID = "";
        public string Channel = "";
        public string Type = "";
        public DateTime DateTimePlayed = new DateTime();
        public string FilePath = "";


        public PlayLogItem(int _Slot, string _FileID, string _Channel, string _Type, DateTime _DateTimePlayed, string _FilePath)
        {
            Slot = _Slot;
            FileID = _FileID;
            Channel = _Channel;
            Type = _Type;
            DateTimePlayed = _DateTimePlayed;
            FilePath = _FilePath;
        }
    }
}
