/*
 * Data-access helpers move ship messages between the FromShipMessages and ToShipMessages tables
 * through the shared connection from DBConfig.GetSqlConnection. Both list methods first look up
 * the ToShipSenders row named "FMC" and use its ID (or 1 when none exists) as the recipient
 * filter, then return an adapter that the caller must fill. The other methods run one
 * parameterised command each: a single read, an insert of an incoming message, per-vessel inserts
 * into ToShipMessages, and two updates that record reading and answering. ExecuteReader and
 * ExecuteNonQuery need an open connection, so the connection returned by DBConfig must already be
 * open.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class FromShipMessages
    {
        /// <summary>
        /// Returns an adapter whose query filters on Recipient only, so every sender's messages to
        /// the resolved recipient are included.
        /// </summary>
        public static SqlDataAdapter GetAllAdapter()
        {
            int sender;

            using (var cmd1 = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd1.CommandText = "SELECT * FROM ToShipSenders WHERE Name = @name";

                cmd1.Parameters.AddWithValue("@name", "FMC");

                using (SqlDataReader dr1 = cmd1.ExecuteReader())
                {
                    // Only the first matching row is read, so if several senders share the name,
                    // later rows are ignored. For example, if the "FMC" row has ID 3, the adapter
                    // selects Recipient = 3.
                    if (dr1.Read())
                    {
                        sender = int.Parse(dr1["ID"].ToString());
                    }
                    else
                    {
                        // Fallback used when no sender row has that name, so the query still has a
                        // recipient to filter on.
                        sender = 1;
                    }
                }
            }

            string selectSQL = "SELECT * FROM FromShipMessages WHERE Recipient = @recipient";

            // The adapter is built but not run; the query executes when the caller fills it.
            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            adapter.SelectCommand.Parameters.AddWithValue("@recipient", sender);

            return adapter;
        }

        public static FromShipMessage GetSingleMessage(int id)
        {
            // Any exception, including a failed parse, ends in a null return, the same result as a
            // missing ID.
            try
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM FromShipMessages WHERE ID = @id";

                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Each column is turned into text and parsed back. A DBNull column
                            // becomes an empty string, which int.Parse or DateTime.Parse rejects,
                            // so a row with a null field yields null through the catch.
                            return new FromShipMessage(int.Parse(dr["ID"].ToString()), int.Parse(dr["Recipient"].ToString()), int.Parse(dr["Sender"].ToString()), dr["Message"].ToString(), DateTime.Parse(dr["Timestamp"].ToString()));
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Repeats the recipient lookup from GetAllAdapter, then narrows the rows to one sender and
        /// joins in display names.
        /// </summary>
        public static SqlDataAdapter GetAllByShipIDAdapter(int sender)
        {
            int recipient;

            using (var cmd1 = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd1.CommandText = "SELECT * FROM ToShipSenders WHERE Name = @name";

                cmd1.Parameters.AddWithValue("@name", "FMC");

                using (SqlDataReader dr1 = cmd1.ExecuteReader())
                {
                    if (dr1.Read())
                    {
                        recipient = int.Parse(dr1["ID"].ToString());
                    }
                    else
                    {
                        recipient = 1;
                    }
                }
            }

            // The INNER JOINs drop messages whose Sender has no Fartoj row or whose Recipient has
            // no ToShipSenders row.
            string selectSQL = "SELECT FromShipMessages.ID, " +
                                "Fartoj.Name AS Fartøj, " +
                                "ToShipSenders.Name AS Afsender, " +
                                "Message, " +
                                "Timestamp " +
                                "FROM FromShipMessages INNER JOIN Fartoj ON FromShipMessages.Sender = Fartoj.ID INNER JOIN ToShipSenders ON FromShipMessages.Recipient = ToShipSenders.ID WHERE Sender = @sender AND Recipient = @recipient";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            adapter.SelectCommand.Parameters.AddWithValue("@sender", sender);
            adapter.SelectCommand.Parameters.AddWithValue("@recipient", recipient);

            return adapter;
        }

        public static void SaveMessage(Besked besked)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                // The insert has no column list, so the nine values must match the table's column
                // order exactly.
                cmd.CommandText = "INSERT INTO FromShipMessages VALUES (@recipient, @sender, @message, @sent, @read_dt, @read, @BNo, @answered, @out_id)";

                // The recipient is fixed at "1" here rather than resolved by name as in the list
                // methods.
                cmd.Parameters.AddWithValue("@recipient", "1");
                cmd.Parameters.AddWithValue("@sender", besked.Afsender);
                cmd.Parameters.AddWithValue("@message", besked.BeskedTekst);
                cmd.Parameters.AddWithValue("@sent", besked.DatoTid);
                // Read time, processor, answer time and reply ID start empty; UpdateMessage_Read
                // and UpdateMessage_Answered fill them in later.
                cmd.Parameters.AddWithValue("@read_dt", DBNull.Value);
                cmd.Parameters.AddWithValue("@read", false);
                cmd.Parameters.AddWithValue("@BNo", DBNull.Value);
                cmd.Parameters.AddWithValue("@answered", DBNull.Value);
                cmd.Parameters.AddWithValue("@out_id", DBNull.Value);

                cmd.ExecuteNonQuery();
            }
        }

        public static void SendMessage(List<Vessel> vessels, string message)
        {
            // Each vessel gets its own insert and its own UtcNow timestamp, so rows from one call
            // can differ slightly in time. An empty list inserts nothing.
            foreach (var vessel in vessels)
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // The fourth of the five columns is always written as NULL.
                    cmd.CommandText = "INSERT INTO ToShipMessages VALUES (@recipient, @sender, @message, NULL, @timestamp)";

                    cmd.Parameters.AddWithValue("@recipient", vessel.ID);
                    cmd.Parameters.AddWithValue("@sender", "1");
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@timestamp", DateTime.UtcNow);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but each string is passed as the recipient value as given,
        /// without a lookup.
        /// </summary>
        public static void SendMessage(List<string> vessels, string message)
        {
            foreach (var vessel in vessels)
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "INSERT INTO ToShipMessages VALUES (@recipient, @sender, @message, NULL, @timestamp)";

                    cmd.Parameters.AddWithValue("@recipient", vessel);
                    cmd.Parameters.AddWithValue("@sender", "1");
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@timestamp", DateTime.UtcNow);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void UpdateMessage_Read(Besked besked, string processed_by, DateTime dt)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                // Only the row whose ID matches is changed; an unknown ID updates nothing and
                // raises no error.
                cmd.CommandText = "UPDATE FromShipMessages SET LæstPåTidspunkt = @read_dt, LæstJaNej = @read, Behandler = @BNo WHERE ID = @id";

                cmd.Parameters.AddWithValue("@id", besked.Id);
                cmd.Parameters.AddWithValue("@read_dt", dt);
                // The read flag is copied from the object rather than forced to true, so callers
                // must set Læst before calling.
                cmd.Parameters.AddWithValue("@read", besked.Læst);
                cmd.Parameters.AddWithValue("@BNo", processed_by);

                cmd.ExecuteNonQuery();
            }
        }

        public static void UpdateMessage_Answered(int id, int out_id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "UPDATE FromShipMessages SET Besvaret = @answered, out_ID = @out_ID WHERE ID = @id";

                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@out_ID", out_id);
                // The answer time is stored in local time, while SendMessage stores its timestamps
                // in UTC.
                cmd.Parameters.AddWithValue("@answered", DateTime.Now);

                cmd.ExecuteNonQuery();
            }
        }
    }
}
