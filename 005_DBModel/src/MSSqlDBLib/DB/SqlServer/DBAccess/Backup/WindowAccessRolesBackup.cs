/*
 * Copies a window access role's Role value into WindowAccessRole_BACKUP with the current UTC time
 * and returns the new backup row's identity, which SCOPE_IDENTITY reports from the same batch.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess.Backup
{
    public class WindowAccessRolesBackup
    {
        public static int BackUp(WindowsAccessRole role)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "INSERT INTO WindowAccessRole_BACKUP VALUES (@role, @Timestamp)" +
                                    "SELECT SCOPE_IDENTITY();";
                command.Parameters.AddWithValue("@role", role.Role);
                command.Parameters.AddWithValue("@Timestamp", DateTime.UtcNow);

                return int.Parse(command.ExecuteScalar().ToString());
            }
        }
    }
}
