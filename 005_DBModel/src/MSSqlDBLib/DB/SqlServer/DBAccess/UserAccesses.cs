using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    /// <summary>
    /// Data access for UserAccess rows, which link a BNo row to a Windows row with open, write and
    /// delete flags.
    /// </summary>
    public class UserAccesses
    {
        /// <summary>
        /// The Danish aliases become the column names of the filled table. The inner joins hide any
        /// access whose BNo or Windows row is missing.
        /// </summary>
        public static SqlDataAdapter GetUserDataAdapter()
        {
            return new SqlDataAdapter("SELECT UserAccess.ID, BNo.BNo AS [B-nummer], Windows.WindowName AS [Vindue Navn], UserAccess.MayOpen AS [Må Åbne] , UserAccess.MayWrite AS [Må Skrive], UserAccess.MayDelete AS [Må Slette] FROM UserAccess" +
                " INNER JOIN BNo ON UserAccess.FK_BNoID = BNo.ID INNER JOIN Windows ON UserAccess.FK_WindowID = Windows.ID", DBConfig.GetSqlConnection);
        }
        public static SqlDataAdapter GetUserDataByFK_BNoIDAdapter(int fk_bno_id)
        {
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT UserAccess.ID, BNo.BNo AS [B-nummer], Windows.WindowName AS [Vindue Navn], UserAccess.MayOpen AS [Må Åbne] , UserAccess.MayWrite AS [Må Skrive], UserAccess.MayDelete AS [Må Slette] FROM UserAccess" +
                " INNER JOIN BNo ON UserAccess.FK_BNoID = BNo.ID INNER JOIN Windows ON UserAccess.FK_WindowID = Windows.ID WHERE FK_BNoID = @fk_bno_id", DBConfig.GetSqlConnection);
            adapter.SelectCommand.Parameters.AddWithValue("@fk_bno_id", fk_bno_id);
            return adapter;
        }
        public static SqlDataAdapter GetUserDataByFK_WindowIDAdapter(int fk_window_id)
        {
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT UserAccess.ID, BNo.BNo AS [B-nummer], Windows.WindowName AS [Vindue Navn], UserAccess.MayOpen AS [Må Åbne] , UserAccess.MayWrite AS [Må Skrive], UserAccess.MayDelete AS [Må Slette] FROM UserAccess" +
                " INNER JOIN BNo ON UserAccess.FK_BNoID = BNo.ID INNER JOIN Windows ON UserAccess.FK_WindowID = Windows.ID WHERE FK_WindowID = @fk_window_id", DBConfig.GetSqlConnection);
            adapter.SelectCommand.Parameters.AddWithValue("@fk_window_id", fk_window_id);
            return adapter;
        }

        /// <summary>
		/// Gets a single user access by id
		/// </summary>
		/// <param name="id"></param>
		/// <returns>user access of type UserAccess</returns>
		public static UserAccess GetSingleUserAccess(int id)
        {
            // Unlike Users.GetSingleUser, this method has no catch, so database errors reach the
            // caller. It returns null when the ID matches no row.
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM UserAccess WHERE ID = @id";
                sqlCommand.Parameters.AddWithValue("@id", id);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    // The bool casts need non-null bit values; a DBNull in MayOpen, MayWrite or
                    // MayDelete throws InvalidCastException.
                    return sqlDataReader.Read() ? new UserAccess(int.Parse(sqlDataReader["ID"].ToString()), int.Parse(sqlDataReader["FK_BNoID"].ToString()), int.Parse(sqlDataReader["FK_WindowID"].ToString()), (bool)sqlDataReader["MayOpen"], (bool)sqlDataReader["MayWrite"], (bool)sqlDataReader["MayDelete"]) : null;
                }
            }
        }
        /// <summary>
        /// Gets all the accesses for a specific BNoID
        /// </summary>
        /// <param name="bno_fk"></param>
        /// <returns>Returns a list of user accesses of type UserAccess</returns>
        public static List<UserAccess> GetAccessesByBNoFK(int bno_fk)
        {
            //Init the list of userAccesses
            List<UserAccess> userAccesses = new List<UserAccess>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the user accesses using the BNoID
                sqlCommand.CommandText = $"SELECT * FROM UserAccess WHERE FK_BNoID = @bno_fk";
                sqlCommand.Parameters.AddWithValue("@bno_fk", bno_fk);
                //Executes the query as a reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the new user access to the list of user accesses
                        userAccesses.Add(new UserAccess(int.Parse(sqlDataReader["ID"].ToString()), int.Parse(sqlDataReader["FK_BNoID"].ToString()), int.Parse(sqlDataReader["FK_WindowID"].ToString()), (bool)sqlDataReader["MayOpen"], (bool)sqlDataReader["MayWrite"], (bool)sqlDataReader["MayDelete"]));
                    }
                }
            }
            //returns the list of user accesses
            return userAccesses;
        }
        /// <summary>
        /// Each tuple pairs the window name from the join with the access row. Accesses whose
        /// window row is missing are left out.
        /// </summary>
        public static List<(string, UserAccess)> GetAccessesByBNoFKWithWindowName(int bno_fk)
        {
            //Init the list of userAccesses
            List<(string, UserAccess)> userAccesses = new List<(string, UserAccess)>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the user accesses using the BNoID
                sqlCommand.CommandText = $"SELECT UserAccess.*, Windows.WindowName FROM UserAccess INNER JOIN Windows ON Windows.ID = UserAccess.FK_WindowID " +
                    $"WHERE FK_BNoID = @bno_fk";
                sqlCommand.Parameters.AddWithValue("@bno_fk", bno_fk);
                //Executes the query as a reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the new user access to the list of user accesses
                        userAccesses.Add((sqlDataReader["WindowName"].ToString(), new UserAccess(int.Parse(sqlDataReader["ID"].ToString()), int.Parse(sqlDataReader["FK_BNoID"].ToString()), int.Parse(sqlDataReader["FK_WindowID"].ToString()), (bool)sqlDataReader["MayOpen"], (bool)sqlDataReader["MayWrite"], (bool)sqlDataReader["MayDelete"])));
                    }
                }
            }
            //returns the list of user accesses
            return userAccesses;
        }
        /// <summary>
        /// There is no DISTINCT here, so several access rows for the same window return its name
        /// more than once.
        /// </summary>
        public static List<string> GetAllowedWindowsByFKBNoID(int fk_bno_id)
        {
            //Init the list of userAccesses
            List<string> userAccesses = new List<string>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the user accesses using the BNoID
                sqlCommand.CommandText = $"SELECT Windows.WindowName FROM UserAccess INNER JOIN Windows ON Windows.ID = UserAccess.FK_WindowID WHERE FK_BNoID = @bno_fk";
                sqlCommand.Parameters.AddWithValue("@bno_fk", fk_bno_id);
                //Executes the query as a reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the new user access to the list of user accesses
                        userAccesses.Add(sqlDataReader["WindowName"].ToString());
                    }
                }
            }
            //returns the list of user accesses
            return userAccesses;
        }
        /// <summary>
        /// Gets all the windows that a user has access to
        /// </summary>
        /// <param name="b_number"></param>
        /// <returns>Returns a list of strings</returns>
        public static List<string> GetWindowsByBNo(string b_number)
        {
            //Init the list of userAccesses
            List<string> userAccesses = new List<string>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the user accesses using the BNoID
                sqlCommand.CommandText = $"SELECT DISTINCT Windows.WindowName FROM UserAccess INNER JOIN Windows ON Windows.ID = UserAccess.FK_WindowID WHERE FK_BNoID = @bno_fk";
                // If the B-number is unknown, GetSingleUser returns null and reading .ID throws
                // NullReferenceException. DISTINCT collapses duplicate access rows for the same
                // window.
                sqlCommand.Parameters.AddWithValue("@bno_fk", Users.GetSingleUser(b_number).ID);
                //Executes the query as a reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the new user access to the list of user accesses
                        userAccesses.Add(sqlDataReader["WindowName"].ToString());
                    }
                }
            }
            //returns the list of user accesses
            return userAccesses;
        }
        /// <summary>
		/// Gets all the accesses for a specific window using its FK
		/// </summary>
		/// <param name="window_fk"></param>
		/// <returns>Returns a list of user accesses of type UserAccess</returns>
		public static List<UserAccess> GetAccessesByWindowFK(int window_fk)
        {
            //Init the list of userAccesses
            List<UserAccess> userAccesses = new List<UserAccess>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the user accesses using the Window
                sqlCommand.CommandText = $"SELECT * FROM UserAccess WHERE FK_WindowID = @window_fk";
                sqlCommand.Parameters.AddWithValue("@window_fk", window_fk);
                //Executes the query as a reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the new user access to the list of user accesses
                        userAccesses.Add(new UserAccess(int.Parse(sqlDataReader["ID"].ToString()), int.Parse(sqlDataReader["FK_BNoID"].ToString()), int.Parse(sqlDataReader["FK_WindowID"].ToString()), (bool)sqlDataReader["MayOpen"], (bool)sqlDataReader["MayWrite"], (bool)sqlDataReader["MayDelete"]));
                    }
                }
            }
            //returns the list of user accesses
            return userAccesses;
        }
        /// <summary>
        /// Creates new user accesses
        /// </summary>
        /// <param name="accesses"></param>
        public static void CreateOrUpdateUserAccess(List<UserAccess> accesses)
        {
            //Loops through the list that are supplied
            foreach (UserAccess access in accesses)
            {
                // Create new connection.
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    //Inserts the user access into a new db entry
                    sqlCommand.CommandText = $"INSERT INTO UserAccess VALUES (@fk_bno_id, @fk_window_id, @may_open, @may_write, @may_delete)";
                    sqlCommand.Parameters.AddWithValue("@fk_bno_id", access.FK_BNoID);
                    sqlCommand.Parameters.AddWithValue("@fk_window_id", access.FK_WindowID);
                    sqlCommand.Parameters.AddWithValue("@may_open", access.MayOpen);
                    sqlCommand.Parameters.AddWithValue("@may_write", access.MayWrite);
                    sqlCommand.Parameters.AddWithValue("@may_delete", access.MayDelete);
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Update users access entry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="b_number"></param>
        /// <param name="window_name"></param>
        /// <param name="may_open"></param>
        /// <param name="may_write"></param>
        /// <param name="may_delete"></param>
        /// <param name="updated_by"></param>
        public static void UpdateUserAccessEntry(int id, string b_number, string window_name, bool may_open, bool may_write, bool may_delete, string updated_by)
        {
            // The user and window are looked up first, but their IDs are only read in the UPDATE.
            // An unknown B-number or window name throws there, after the backup and log entry have
            // already been written.
            User user = Users.GetSingleUser(b_number);
            //gets the window with the supplied name
            Window window = Windows.GetSingleWindow(window_name);
            //get old user access entry and backs it up
            UserAccess access = GetSingleUserAccess(id);
            // The old row is backed up and logged before it is overwritten, so the log ID refers
            // to the state prior to the change.
            int thisLogID = UserAccessesBackup.BackUp(access);
            DBActivityLog.CreateLogEntry(thisLogID, "UserAccess", "UPDATE", updated_by);
            // Create new connection.
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Updates the user access entry with the supplied id
                sqlCommand.CommandText = $"UPDATE UserAccess SET FK_BNoID = @removed_by, FK_WindowID = @window_name, MayOpen = @may_open, MayWrite = @may_write, MayDelete = @may_delete WHERE ID = @id";
                // @removed_by carries the BNo ID of the looked-up user, and @window_name carries
                // the window's ID; both are foreign keys, not text.
                sqlCommand.Parameters.AddWithValue("@removed_by", user.ID);
                sqlCommand.Parameters.AddWithValue("@window_name", window.ID);
                sqlCommand.Parameters.AddWithValue("@may_open", may_open);
                sqlCommand.Parameters.AddWithValue("@may_write", may_write);
                sqlCommand.Parameters.AddWithValue("@may_delete", may_delete);
                sqlCommand.Parameters.AddWithValue("@id", id);
                sqlCommand.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes a user access entry based on the supplied id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="removed_by"></param>
        public static void RemoveEntry(int id, string removed_by)
        {
            //get old user access entry and backs it up
            UserAccess access = GetSingleUserAccess(id);
            // Backup and log come before the delete, so the removed row can still be traced
            // through thisLogID.
            int thisLogID = UserAccessesBackup.BackUp(access);
            DBActivityLog.CreateLogEntry(thisLogID, "UserAccess", "DELETE", removed_by);
            // Create new connection.
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Removes the entry with the supplied id
                sqlCommand.CommandText = $"DELETE FROM UserAccess WHERE ID = @id";
                sqlCommand.Parameters.AddWithValue("@id", id);
                sqlCommand.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes all the User Access entries
        /// </summary>
        /// <param name="removed_by"></param>
        public static void RemoveAllEntries(string removed_by)
        {
            // IDs are collected and the reader is closed before any deletion, because RemoveEntry
            // runs its own commands. Every row gets its own backup and log entry.
            List<int> userAccessIDs = new List<int>();
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM UserAccess";
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        userAccessIDs.Add(int.Parse(sqlDataReader["ID"].ToString()));
                    }
                }
            }
            //Loops through list of stuff to be deleted
            foreach (int id in userAccessIDs)
            {
                RemoveEntry(id, removed_by);
            }
        }
        /// <summary>
        /// Removes all user access entries with the same fk_bno_id
        /// </summary>
        /// <param name="removed_by"></param>
        /// <param name="to_be_removed"></param>
        public static void RemoveAllEntries(string removed_by, int to_be_removed)
        {
            // Same as the overload above, but limited to accesses for one BNo ID. No matching rows
            // means nothing is deleted.
            List<int> userAccessIDs = new List<int>();
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM UserAccess WHERE FK_BnoID = @to_be_removed";
                sqlCommand.Parameters.AddWithValue("@to_be_removed", to_be_removed);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        userAccessIDs.Add(int.Parse(sqlDataReader["ID"].ToString()));
                    }
                }
            }
            //Loops through list of stuff to be deleted
            foreach (int id in userAccessIDs)
            {
                RemoveEntry(id, removed_by);
            }
        }
    }
}
