using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    /// <summary>
    /// Data access for the BNo table, where each user is a row holding an ID and a B-number.
    /// </summary>
    public class Users
    {
        public static SqlDataAdapter GetUsersAdapter()
        {
            //Gets users through an SqlDataAdapter
            return new SqlDataAdapter("SELECT ID AS ID, BNo AS [B-nummer] FROM BNo", DBConfig.GetSqlConnection);
        }
        /// <summary>
        /// The same data as GetUsersAdapter, with the B-number column first.
        /// </summary>
        public static SqlDataAdapter GetUsersNumbers()
        {
            //Gets users through an SqlDataAdapter
            return new SqlDataAdapter("SELECT BNo AS [B-nummer], ID FROM BNo", DBConfig.GetSqlConnection);
        }

        /// <summary>
		/// gets all users from db using supplied bno
		/// </summary>
		/// <param name="b_number"></param>
		/// <returns>returns a list of users</returns>
		public static List<User> GetAllUsers(string b_number)
        {
            //init list of users
            List<User> users = new List<User>();
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Queries the db using the supplied bno
                sqlCommand.CommandText = $"SELECT * FROM BNo WHERE BNo = @b_number";
                sqlCommand.Parameters.AddWithValue("@b_number", b_number);
                //executes query using reader
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    //loops through the queries results
                    while (sqlDataReader.Read())
                    {
                        //Adds the users to the list of users
                        users.Add(new User(int.Parse(sqlDataReader["ID"].ToString()), sqlDataReader["BNo"].ToString()));
                    }
                }
            }
            //returns the list of users
            return users;
        }

        /// <summary>
		/// gets a single user from db using the supplied id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public static User GetSingleUser(int id)
        {
            // Any exception, including connection errors, is turned into null, so null does not
            // necessarily mean the user is missing.
            try
            {
                //Creates new connection
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    //Queries the db using the supplied id
                    sqlCommand.CommandText = $"SELECT * FROM BNo WHERE ID = @id";
                    sqlCommand.Parameters.AddWithValue("@id", id);
                    //executes query using reader
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        //reads the first result
                        return sqlDataReader.Read() ? new User(int.Parse(sqlDataReader["ID"].ToString()), sqlDataReader["BNo"].ToString()) : null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
		/// gets a single user from db using supplied bno
		/// </summary>
		/// <param name="b_number"></param>
		/// <returns>returns user of type User</returns>
		public static User GetSingleUser(string b_number)
        {
            try
            {
                //Creates new connection
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    //Queries the db using the supplied bno
                    sqlCommand.CommandText = $"SELECT * FROM BNo WHERE BNo = @b_number";
                    sqlCommand.Parameters.AddWithValue("@b_number", b_number);
                    //executes query using reader
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        //reads the first result
                        return sqlDataReader.Read() ? new User(int.Parse(sqlDataReader["ID"].ToString()), sqlDataReader["BNo"].ToString()) : null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a user with the supplied B-Number
        /// </summary>
        /// <param name="b_number"></param>
        public static void AddUser(string b_number)
        {
            //Checks for existing b-numbers witht the same name
            List<User> allUsers = GetAllUsers(b_number);
            // The check runs before the insert, so an existing B-number throws and nothing is
            // written.
            if (allUsers.Count > 0)
            {
                throw new Exception($"Der findes allerede en bruger med B-nummer {b_number}. Vælg et andet B-nummer og prøv igen. ");
            }
            //Creates new connection
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Inserts bnumber
                sqlCommand.CommandText = $"INSERT INTO BNo VALUES (@b_number)";
                sqlCommand.Parameters.AddWithValue("@b_number", b_number);
                sqlCommand.ExecuteNonQuery();
            }
            //Generates the windows for that user
            WindowPos.PopulateUserWindowPositions(GetSingleUser(b_number).ID);
        }
        /// <summary>
        /// Updates a user with the supplied ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="b_number"></param>
        public static void UpdateUsersEntry(int id, string b_number, string updated_by)
        {
            List<User> users = GetAllUsers(b_number);
            // Rows sharing the B-number are allowed only if they are this same user, so saving an
            // unchanged number does not throw.
            if (users.Any(u => u.ID != id))
            {
                throw new Exception($"Der findes allerede en bruger med B-nummer {b_number}. Vælg et andet B-nummer og prøv igen. ");
            }
            //Gets the user that is about to be updated and backs it up
            User singleUser = GetSingleUser(id);
            // The backup and log entry are written before the update, so they hold the old
            // B-number.
            int thisLogID = UsersBackup.BackUp(singleUser);
            DBActivityLog.CreateLogEntry(thisLogID, "BNo", "UPDATE", updated_by);

            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                //Updates the B-number witht the supplied ID
                sqlCommand.CommandText = $"UPDATE BNo SET BNo = @b_number WHERE ID = @id";
                sqlCommand.Parameters.AddWithValue("@b_number", b_number);
                sqlCommand.Parameters.AddWithValue("@id", id);
                sqlCommand.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes a user with the supplied ID
        /// </summary>
        /// <param name="id"></param>
        public static void RemoveEntry(int id, string b_number)
        {
            //Gets all the user accesses with that user
            List<UserAccess> know_accesses = UserAccesses.GetAccessesByBNoFK(id);
            //Checks if any user accesses found
            if (know_accesses.Count == 0)
            {
                //gets the single user that has to be deleted and backs it up
                User singleUser = GetSingleUser(id);
                //Deletes all the window pos for that user
                WindowPos.RemoveAllForUser(id);
                int thisLogID = UsersBackup.BackUp(singleUser);
                DBActivityLog.CreateLogEntry(thisLogID, "BNo", "DELETE", b_number);
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    //deletes the individual based on supplied id
                    sqlCommand.CommandText = $"DELETE FROM BNo WHERE ID = @id";
                    sqlCommand.Parameters.AddWithValue("@id", id);
                    sqlCommand.ExecuteNonQuery();
                }
                return;
            }
            throw new Exception($"Kan ikke slette b-nummer {b_number}. Det bliver brugt i bruger adgange med følgende ID'er: {string.Join(",", know_accesses.Select(a => a.ID).ToList())}. Slet disse brugere adgange først og prøv igen. ");
        }

        /// <summary>
        /// b_number is the acting user for the log. The first user that still has accesses throws,
        /// stopping the loop and leaving the users already deleted removed.
        /// </summary>
        public static void RemoveAllEntries(string b_number)
        {
            List<int> ids = new List<int>();
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM BNo";
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        ids.Add(int.Parse(sqlDataReader["ID"].ToString()));
                    }
                }
            }
            foreach (int id in ids)
            {
                RemoveEntry(id, b_number);
            }
        }
        public static bool BNumberExists(string b_number)
        {
            // Database errors also return false, the same result as an unknown B-number.
            try
            {
                //Creates new connection
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    //Queries the db using the supplied bno
                    sqlCommand.CommandText = $"SELECT * FROM BNo WHERE BNo = @b_number";
                    sqlCommand.Parameters.AddWithValue("@b_number", b_number);
                    //executes query using reader
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        //checks for a first result
                        if (sqlDataReader.Read())
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
