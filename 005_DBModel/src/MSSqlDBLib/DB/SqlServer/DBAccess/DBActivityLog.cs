/*
 * Writes one audit row to DBActivityLog for each call. The row records a b_number identity, a
 * table name, a referenced row id, an operation and the current UTC time, over a connection taken
 * from DBConfig.GetSqlConnection.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class DBActivityLog
    {
        public static void CreateLogEntry(int ref_id, string table, string operation, string b_number)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                // The VALUES list is positional, so the parameters must follow the table's column
                // order. ref_id fills the @content slot and b_number fills @identity.
                cmd.CommandText = "INSERT INTO DBActivityLog VALUES (@identity, @table, @content, @operation, @datetime)";

                cmd.Parameters.AddWithValue("@identity", b_number);
                cmd.Parameters.AddWithValue("@table", table);
                cmd.Parameters.AddWithValue("@content", ref_id);
                cmd.Parameters.AddWithValue("@operation", operation);
                cmd.Parameters.AddWithValue("@datetime", DateTime.UtcNow);

                cmd.ExecuteNonQuery();
            }
        }
    }
}
