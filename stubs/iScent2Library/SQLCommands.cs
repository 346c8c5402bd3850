// Stand-in for the iScent2Library scent product library (outside code): creates the scent
// tables with the columns the project's own SQL reads (TALVONIAStudioDatabase.cs, .22.cs, .25.cs).
// The stand-in has a single schema, so its revision steps have nothing to change.
using System.Data.SqlClient;
using BrinoFen;

namespace iScent2Library
{
    public class SQLCommands
    {
        private string connectionString;

        private static readonly string[,] tables =
        {
            { "ScentUnit", "CREATE TABLE [ScentUnit] ([RecordIndex] int NOT NULL, [SerialNo] varchar(8) NOT NULL)" },
            { "ScentActivity", "CREATE TABLE [ScentActivity] ([Date] varchar(19), [Host] varchar(64), [Type] varchar(32), [Activity] varchar(255), [RecordIndex] int, [ScheduleNo] int)" },
            { "ScentOilStats", "CREATE TABLE [ScentOilStats] ([RecordIndex] int)" },
        };

        /// <summary>A null connection string uses the program's registry settings.</summary>
        public SQLCommands(string connectionString)
        {
            this.connectionString = connectionString ?? TALVONIAStudioRegistry.MakeConnectionString();
        }

        /// <summary>Creates each scent table that does not exist yet.</summary>
        public void CreateTables()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand comm = new SqlCommand("SELECT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[TABLES] WHERE [TABLE_NAME] = @name", conn))
            {
                conn.Open();
                for (int i = 0; i < tables.GetLength(0); i++)
                {
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@name", tables[i, 0]);
                    if (comm.ExecuteScalar() == null)
                    {
                        using (SqlCommand create = new SqlCommand(tables[i, 1], conn))
                            create.ExecuteNonQuery();
                    }
                }
            }
        }

        public static void UpdateDBrev95() { }
        public static void UpdateDBrev98() { }
        public static void UpdateDBrev99() { }
        public static void UpdateDBrev101() { }
        public static void UpdateDBrev102() { }
        public static void UpdateDBrev105() { }
        public static void UpdateDBrev107() { }
        public static void DBUpdate109() { }
        public static void DBUpdate111() { }
        public static void DBUpdate112() { }
        public static void DBUpdate113() { }
    }
}
