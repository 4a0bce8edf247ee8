/*
 * Stores incoming ELOG_IN rows and looks them up. InsertFragment first calls GetSingle to find an
 * existing row with the same sequence number, logbook number and ftj_id. If it finds one, it
 * returns that ID; otherwise it inserts a new row and returns the new identity. Sequence numbers
 * are stored wrapped in semicolons so that GetSingle's LIKE pattern can match one number inside a
 * stored list. GetMaxLogbookNo and GetELOG_INAdapter only read the table.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class ELOG_IN_Data
    {
        public static SqlDataAdapter GetELOG_INAdapter()
        {
            string selectSQL = "SELECT * FROM ELOG_IN";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            return adapter;
        }

        /// <summary>
        /// Returns the largest logbook_NO, or a fixed value in each other case. It returns 7000000
        /// when the maximum is NULL, 6000000 when no row is read, and 5000000 when any exception is
        /// thrown.
        /// </summary>
        public static int GetMaxLogbookNo()
        {
            try
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT MAX(logbook_NO)FROM ELOG_IN";

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // MAX over an empty table still yields one row holding NULL, so this
                            // branch is the one an empty table reaches.
                            if (dr.IsDBNull(0))
                                return 7000000;
                            else
                                return dr.GetInt32(0);
                        }
                        else
                            return 6000000;
                    }
                }
            }
            catch (Exception ex)
            {
                return 5000000;
            }
        }

        public static int GetSingle(string seq_no, int logbook_no, string vessel_id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT ID FROM ELOG_IN WHERE SekvensNumre LIKE @seqno AND logbook_NO = @logbook_NO AND ftj_ID = @vessel_id";

                // Example: seq_no "12" gives the pattern "%;12;%". It matches a stored
                // ";11;12;13;" but not ";112;", because the semicolons on both sides stop
                // partial-number matches.
                cmd.Parameters.AddWithValue("@seqno", "%;" + seq_no + ";%");
                cmd.Parameters.AddWithValue("@logbook_NO", logbook_no);
                cmd.Parameters.AddWithValue("@vessel_id", vessel_id);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if(dr.Read())
                    {
                        // Only the first matching row is used. The -1 returned when nothing
                        // matches is what InsertFragment reads as "not stored yet".
                        return int.Parse(dr["ID"].ToString());
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }

        public static int InsertFragment(ELOG_IN elog_in)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                // The lookup passes seqnos unwrapped because GetSingle adds its own semicolons.
                // The insert below also adds them, so both sides agree on the stored format.
                int id = GetSingle(elog_in.seqnos, elog_in.logbook_no, elog_in.ftj_id);

                if (id >= 0)
                {
                    return id;
                }
                else
                {
                    // Appending SELECT SCOPE_IDENTITY() makes ExecuteScalar return the identity
                    // generated by this insert. The VALUES are positional and must match the
                    // table's column order.
                    cmd.CommandText = "INSERT INTO ELOG_IN VALUES (@sent, @received, @ftj_id, @data, @logbook_no, @seqnos)" + "SELECT SCOPE_IDENTITY();";

                    cmd.Parameters.AddWithValue("@sent", elog_in.sent);
                    cmd.Parameters.AddWithValue("@received", elog_in.received);
                    cmd.Parameters.AddWithValue("@ftj_id", elog_in.ftj_id);
                    cmd.Parameters.AddWithValue("@data", elog_in.data);
                    cmd.Parameters.AddWithValue("@logbook_no", elog_in.logbook_no);
                    cmd.Parameters.AddWithValue("@seqnos", ";" + elog_in.seqnos + ";");

                    return int.Parse(cmd.ExecuteScalar().ToString());
                }
            }
        }
    }
}
