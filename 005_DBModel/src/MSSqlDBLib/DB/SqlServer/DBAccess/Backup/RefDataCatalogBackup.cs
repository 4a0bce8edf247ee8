/*
 * Copies a RefDataCatalog entry into RefDataCatalog_BACKUP with the current UTC time and returns
 * the new backup row's identity, so callers can refer to the saved copy.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess.Backup
{
    public class RefDataCatalogBackup
    {
        public static int BackUp(RefDataCatalog refdata)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // VALUES has no column list, so the five values must match the backup table's
                // column order.
                command.CommandText = "INSERT INTO RefDataCatalog_BACKUP VALUES (@TableID, @TableDescription, @Activeversion, @OracleSql, @Timestamp);SELECT SCOPE_IDENTITY();";
                command.Parameters.AddWithValue("@TableID", refdata.TableID);
                command.Parameters.AddWithValue("@TableDescription", refdata.TableDescription);
                command.Parameters.AddWithValue("@Activeversion", refdata.Activeversion);
                command.Parameters.AddWithValue("@OracleSql", refdata.OracleSql);
                command.Parameters.AddWithValue("@Timestamp", DateTime.UtcNow);

             return int.Parse(command.ExecuteScalar().ToString());
            }
        }
    }
}
