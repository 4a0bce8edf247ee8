/*
 * Stores and reads messages to vessels in ToShipMessages through the connection from
 * DBConfig.GetSqlConnection. Reads are filtered to the sender whose ToShipSenders name is "FMC",
 * and that ID is looked up again on each call. Every SendMessage overload ends in UploadMessage,
 * which inserts one row per recipient.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class ToShipMessages
    {
        public static SqlDataAdapter GetAllAdapter()
        {
            // The sender ID is resolved before the adapter is built, because the adapter's query
            // needs it as a parameter.
            int sender;
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM ToShipSenders WHERE Name = @name";
                sqlCommand.Parameters.AddWithValue("@name", "FMC");
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    // If no sender row matches, the code falls back to ID 1, so the query still
                    // runs.
                    sender = sqlDataReader.Read() ? int.Parse(sqlDataReader["ID"].ToString()) : 1;
                }
            }
            // The adapter is returned unfilled, and the caller runs the query with Fill.
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter("SELECT * FROM ToShipMessages WHERE Sender = @sender", DBConfig.GetSqlConnection);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@sender", sender);
            return sqlDataAdapter;
        }
        public static SqlDataAdapter GetAllByShipIDAdapter(int recipient)
        {
            int sender;
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = $"SELECT * FROM ToShipSenders WHERE Name = @name";
                sqlCommand.Parameters.AddWithValue("@name", "FMC");
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    sender = sqlDataReader.Read() ? int.Parse(sqlDataReader["ID"].ToString()) : 1;
                }
            }
            // Inner joins drop any message whose Recipient has no Fartoj row or whose Sender has
            // no ToShipSenders row.
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter($"SELECT ToShipMessages.ID, Fartoj.Name AS Fartøj, ToShipSenders.Name AS Afsender, Message, Timestamp FROM ToShipMessages INNER JOIN Fartoj ON ToShipMessages.Recipient = Fartoj.ID INNER JOIN ToShipSenders ON ToShipMessages.Sender = ToShipSenders.ID WHERE Sender = @sender AND Recipient = @recipient", DBConfig.GetSqlConnection);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@sender", sender);
            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@recipient", recipient);
            return sqlDataAdapter;
        }
        public static ToShipMessage GetSingleMessage(int id)
        {
            try
            {
                using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
                {
                    sqlCommand.CommandText = $"SELECT * FROM ToShipMessages WHERE ID = @id";
                    sqlCommand.Parameters.AddWithValue("@id", id);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        // Values are read as strings and parsed back, so a NULL Sender or
                        // Timestamp throws and ends in the catch.
                        return sqlDataReader.Read() ? new ToShipMessage(int.Parse(sqlDataReader["ID"].ToString()), sqlDataReader["Recipient"].ToString(), int.Parse(sqlDataReader["Sender"].ToString()), sqlDataReader["Message"].ToString(), DateTime.Parse(sqlDataReader["Timestamp"].ToString())) : null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in the connection, the query or parsing, is only written to
                // debug output, and the method returns null just as it does for a missing ID.
                Debug.WriteLine(ex);
                return null;
            }
        }
        public static void SendMessage(int? in_id, List<Vessel> vessels, string message)
        {
            // Each vessel is sent by its numeric ID as text, and the new row IDs are discarded.
            foreach (Vessel item in vessels)
            {
                UploadMessage(in_id, item.ID.ToString(), message);
            }
        }
        public static void SendMessage(int? in_id, List<string> vessels, string message)
        {
            foreach (var item in vessels)
            {
                UploadMessage(in_id, item, message);
            }
        }

        public static int SendMessage(int? in_id, string vessel, string message)
        {
            // Only this overload passes the new row's ID back to the caller.
            return UploadMessage(in_id, vessel, message);
        }

        private static int UploadMessage(int? id, string vessel, string message)
        {
            using (SqlCommand sqlCommand = DBConfig.GetSqlConnection.CreateCommand())
            {
                // VALUES has no column list, so the parameter order must match the table's column
                // order exactly.
                sqlCommand.CommandText = $"INSERT INTO ToShipMessages VALUES (@recipient, @ftj_id, @message, @in_ID, @timestamp)" + "SELECT SCOPE_IDENTITY();";
                sqlCommand.Parameters.AddWithValue("@recipient", vessel);
                // The second column is always set to "1", whatever the caller passes.
                sqlCommand.Parameters.AddWithValue("@ftj_id", "1");
                sqlCommand.Parameters.AddWithValue("@message", message);
                sqlCommand.Parameters.AddWithValue("@timestamp", DateTime.UtcNow);
                // When id is null, DBNull.Value is needed because AddWithValue with a null value
                // does not send SQL NULL.
                if (id.HasValue)
                {
                    sqlCommand.Parameters.AddWithValue("@in_ID", id);
                }
                else
                {
                    sqlCommand.Parameters.AddWithValue("@in_ID", DBNull.Value);
                }
                // ExecuteScalar returns SCOPE_IDENTITY() as a decimal, so it goes through ToString
                // to reach int.
                return int.Parse(sqlCommand.ExecuteScalar().ToString());
            }
        }
        public static void SendMessage(int? in_id, List<int> waters, string message)
        {
            foreach (int item in waters)
            {
                // Each water is expanded into its vessels, and one row is inserted per vessel.
                List<Vessel> get = Fartoj.GetVesselsByWater(item);
                SendMessage(in_id, get, message);
            }
        }
    }
}
