/*
 * Saves the current state of a Window (its name, description and access role key) into
 * Windows_BACKUP with a UTC timestamp and returns the backup row's identity.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess.Backup
{
   public class WindowsBackup
    {
        public static int BackUp(Window window)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "INSERT INTO Windows_BACKUP VALUES (@window_name, @window_descr,@window_access_role, @Timestamp)" +
                                    "SELECT SCOPE_IDENTITY();";
                command.Parameters.AddWithValue("@window_name", window.WindowName);
                command.Parameters.AddWithValue("@window_descr", window.WindowDescription);
                command.Parameters.AddWithValue("@window_access_role", window.FK_WindowAccessRoleID);
                command.Parameters.AddWithValue("@Timestamp", DateTime.UtcNow);

                // Windows.UpdateWindowsEntry and Windows.RemoveEntry pass this ID on to
                // DBActivityLog.CreateLogEntry.
                return int.Parse(command.ExecuteScalar().ToString());
            }
        }
    }
}
