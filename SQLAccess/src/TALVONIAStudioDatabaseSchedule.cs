namespace SQLAccess
{
    /// <summary>
    /// Record kinds as DeleteRecord numbers them (1 main unit, 3 load, 4 connect-back).
    /// </summary>
    public enum DatabaseRecordType
    {
        LoadUnit = 3,
        ConnectBackUnit = 4
    }

    public class TALVONIAStudioDatabaseSchedule
    {
        /// <summary>
        /// Play-schedule types; a Day entry (type 1) holds the unit's connect-back day and times.
        /// </summary>
        public enum ScheduleType
        {
            Day = 1
        }
    }
}

// TALVONIAStudioDatabase.ConnectBackCreate.cs imports this namespace; nothing of it is used.
namespace BrinoFen.Declarations { }
