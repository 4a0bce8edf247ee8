/*
 * Saves a copy of a UserAccess row (its user and window keys plus the open, write and delete
 * flags) into UserAccess_BACKUP, stamped with the current UTC time, and returns the identity of
 * the inserted backup row.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;

namespace MSSqlDBLib.DB.SqlServer.DBAccess.Backup
{
  public  class UserAccessesBackup
    {
        public static int BackUp(UserAccess access)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // Values are matched by position because no column list is given; the embedded
                // line breaks and spaces are only whitespace to SQL Server.
                command.CommandText = "INSERT INTO UserAccess_BACKUP\r\n" +
                                    "                                    VALUES (@b_number, \r\n" +
                                    "                                          @window_name, \r\n" +
                                    "                                          @may_open, \r\n" +
                                    "                                          @may_write, \r\n" +
                                    "                                          @may_delete, \r\n" +
                                    "                                          @Timestamp); \r\n" +
                                    "                                    SELECT SCOPE_IDENTITY();";
                command.Parameters.AddWithValue("@b_number", access.FK_BNoID);
                command.Parameters.AddWithValue("@window_name", access.FK_WindowID);
                command.Parameters.AddWithValue("@may_open", access.MayOpen);
                command.Parameters.AddWithValue("@may_write", access.MayWrite);
                command.Parameters.AddWithValue("@may_delete", access.MayDelete);
                command.Parameters.AddWithValue("@Timestamp", DateTime.UtcNow);

                // SCOPE_IDENTITY yields a decimal, so it is converted through its text form; a
                // value of 17 becomes the int 17.
                return int.Parse(command.ExecuteScalar().ToString());
            }
        }
    }
}
