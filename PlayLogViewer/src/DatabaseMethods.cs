using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using BrinoFen;

namespace PlayLogViewer
{
    /// <summary>
    /// Data access to the PlayLog table ([Serial], [Slot], [FileID], [Channel], [Type],
    /// [DateTimePlayed], [FilePath]). A play-log line holds the columns after Serial, comma
    /// separated in that order: "Slot,FileID,Channel,Type,DateTimePlayed,FilePath". The path is
    /// last, so it may itself hold commas. Lines with fewer fields (blank lines) are skipped.
    /// </summary>
    public static class DatabaseMethods
    {
        /// <summary>
        /// Opens a new connection on each call. The caller owns it and must dispose of it.
        /// </summary>
        private static SqlConnection Open()
        {
            SqlConnection conn = new SqlConnection(TALVONIAStudioRegistry.MakeConnectionString());
            conn.Open();
            return conn;
        }

        public static void WriteLinesToPlayLog(string[] lines, string serial)
        {
            using (SqlConnection conn = Open())
            using (SqlCommand comm = new SqlCommand("INSERT INTO [PlayLog] ([Serial], [Slot], [FileID], [Channel], [Type], [DateTimePlayed], [FilePath]) VALUES (@Serial, @Slot, @FileID, @Channel, @Type, @DateTimePlayed, @FilePath)", conn))
            {
                // One command is reused for every line, and no transaction is used. If a line
                // throws, the lines before it stay inserted.
                foreach (string line in lines)
                {
                    // The split stops at 6 parts, so commas after the fifth field stay in the
                    // path. For example, "2,F7,A,S,d,x,y" gives f[5] = "x,y".
                    string[] f = line.Split(new char[] { ',' }, 6);
                    if (f.Length < 6)
                        continue;
                    // Clears the previous line's values. Without this, the parameter names would
                    // repeat on the reused command.
                    comm.Parameters.Clear();
                    comm.Parameters.AddWithValue("@Serial", serial);
                    comm.Parameters.AddWithValue("@Slot", Convert.ToInt32(f[0].Trim()));
                    comm.Parameters.AddWithValue("@FileID", f[1].Trim());
                    comm.Parameters.AddWithValue("@Channel", f[2].Trim());
                    comm.Parameters.AddWithValue("@Type", f[3].Trim());
                    // Parsed with the invariant culture, so the accepted date format does not
                    // depend on the machine's regional settings.
                    comm.Parameters.AddWithValue("@DateTimePlayed", DateTime.Parse(f[4].Trim(), CultureInfo.InvariantCulture));
                    comm.Parameters.AddWithValue("@FilePath", f[5].Trim());
                    comm.ExecuteNonQuery();
                }
            }
        }

        public static List<PlayLogItem> GetPlayLog(string serial)
        {
            List<PlayLogItem> items = new List<PlayLogItem>();
            using (SqlConnection conn = Open())
            using (SqlCommand comm = new SqlCommand("SELECT [Slot], [FileID], [Channel], [Type], [DateTimePlayed], [FilePath] FROM [PlayLog] WHERE [Serial] = @Serial ORDER BY [DateTimePlayed]", conn))
            {
                comm.Parameters.AddWithValue("@Serial", serial);
                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetString and GetDateTime throw on a NULL column, so every selected
                        // column must hold a value.
                        items.Add(new PlayLogItem(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5)));
                    }
                }
            }
            return items;
        }

        public static void RemoveFromPlayLog(string serial, PlayLogItem item)
        {
            // FilePath is not part of the match. Every row of this serial that equals the item in
            // the other five columns is deleted, whatever its path.
            using (SqlConnection conn = Open())
            using (SqlCommand comm = new SqlCommand("DELETE FROM [PlayLog] WHERE [Serial] = @Serial AND [Slot] = @Slot AND [FileID] = @FileID AND [Channel] = @Channel AND [Type] = @Type AND [DateTimePlayed] = @DateTimePlayed", conn))
            {
                comm.Parameters.AddWithValue("@Serial", serial);
                comm.Parameters.AddWithValue("@Slot", item.Slot);
                comm.Parameters.AddWithValue("@FileID", item.FileID);
                comm.Parameters.AddWithValue("@Channel", item.Channel);
                comm.Parameters.AddWithValue("@Type", item.Type);
                comm.Parameters.AddWithValue("@DateTimePlayed", item.DateTimePlayed);
                comm.ExecuteNonQuery();
            }
        }
    }
}
