/*
 * Writes a user's BNo with the current UTC time into BNo_BACKUP and returns the backup row's
 * identity, which SELECT SCOPE_IDENTITY reads back in the same batch.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess.Backup
{
    public class UsersBackup
    {
        public static int BackUp(User user)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "INSERT INTO BNo_BACKUP VALUES (@bno, @Timestamp)" +
                                    "SELECT SCOPE_IDENTITY();";
                command.Parameters.AddWithValue("@bno", user.BNo);
                command.Parameters.AddWithValue("@Timestamp", DateTime.UtcNow);

                return int.Parse(command.ExecuteScalar().ToString());
            }
        }

    }
}
