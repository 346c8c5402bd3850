// Example host of the load and connect-back scheduler's database calls: one pass of
// the absent scheduler program over the schedule tables, through SQLAccess.
//   Scheduler.exe [sqlserver [mac]]
// sqlserver (e.g. 127.0.0.1,1433) points the program's registry settings at a SQL Server and sets the
// database up; mac is the hardware address a NET TeLink calling in gives (default 0011223344AA).
using System;
using BrinoFen;
using SQLAccess;

namespace Scheduler
{
    public static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                Microsoft.Win32.RegistryKey key = new TALVONIAStudioRegistry().Key;
                key.SetValue("SQLServerName", args[0]);
                key.SetValue("SQLDatabaseName", logclass.Database);
                key.SetValue("Authentication", 1);
                key.SetValue("SQLLogin", "sa");
                key.SetValue("SQLPassword", "studio");
                if (!new TALVONIAStudioDatabase().CreateDatabase()) return 1;
            }
            foreach (string line in Pass(new TALVONIAStudioDatabase(), args.Length > 1 ? args[1] : "0011223344AA"))
                Console.WriteLine(line);
            return 0;
        }

        /// <summary>
        /// Start-up clean-up (schedules left Active go back to Pending, with a notice), then the
        /// NET TeLink hand-off for a TeLink calling in with its MAC, then the next due load of an
        /// iLink unit. Each claimed load is set Active.
        /// </summary>
        public static string[] Pass(TALVONIAStudioDatabase db, string mac)
        {
            int restored = db.CleanSchedules();
            bool telinks = db.PendingTeLinks();
            string telink = "", unit = "";
            int telinkLoad = 0;
            if (telinks)
            {
                db.AssignNETTelink(mac);
                telinkLoad = db.SearchForNETTelink(ref telink, mac);
            }
            int load = db.SearchForValidLoadRecord(ref unit, 0, 0, false);
            return new[]
            {
                "Restored to Pending: " + restored,
                "TeLink loads due: " + telinks,
                "NET TeLink " + mac + ": load unit " + telinkLoad + " " + telink,
                "Next load: load unit " + load + " " + unit,
            };
        }
    }
}
