/*
 * Chooses between two connection strings by the static mode value. Exactly "PROD" selects the
 * production string, and any other value, including the default empty string, selects the local
 * one. mode is read on every call, so changing it affects the next connection obtained.
 * GetSqlConnection and IsRunning both apply the same choice.
 */
using System;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer
{
    public class DBConfig
    {
        #region Attributes

        static private string _mode = "";
        // PROD
        private static string prod_conn_string = "Data Source=db-server.example,1433;Database=ElogAdmin;User ID=sa;Password=<password>;";
        private static string local_conn_string = "Server=127.0.0.1;Database=ElogAdmin;User ID=sa;Password=<password>;";
        private static SqlConnection conn;
        #endregion

        #region Properties
        public static String mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Each read builds and opens a new connection and returns it already open. Open throws if
        /// the server cannot be reached or the login fails.
        /// </summary>
        public static SqlConnection GetSqlConnection
        {
            get
            {
                // String.Equals here is ordinal and case-sensitive, so "prod" or "Prod" selects
                // the local string.
                if (mode.Equals("PROD"))
                {
                    SqlConnection conn = new SqlConnection(prod_conn_string);
                    conn.Open();
                    return conn;
                }
                else
                {
                    SqlConnection conn = new SqlConnection(local_conn_string);
                    conn.Open();
                    return conn;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true only when Open succeeds, and any exception gives false. The using block
        /// closes the test connection before returning.
        /// </summary>
        public static bool IsRunning()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(mode.Equals("PROD") ? prod_conn_string : local_conn_string))
                {
                    conn.Open();

                    return conn.State == System.Data.ConnectionState.Open;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
    }
}
