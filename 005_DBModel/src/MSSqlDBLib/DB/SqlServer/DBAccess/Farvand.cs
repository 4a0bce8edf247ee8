/*
 * Supplies an adapter selecting Name and ID for every Farvand row; the query runs only when the
 * caller fills from it.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class Farvand
    {
        public static SqlDataAdapter GetAllAdapter()
        {
            string selectSQL = "SELECT Name, ID FROM Farvand";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            return adapter;
        }
    }
}
