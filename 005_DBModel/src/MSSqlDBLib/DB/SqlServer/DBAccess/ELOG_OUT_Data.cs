/*
 * Reads and writes receipts in ELOG_OUT. InsertReceipt stores a receipt with its sequence numbers
 * wrapped in semicolons. GetReceiptForSeqNo relies on that wrapping to find the receipt covering
 * one sequence number for a given ftj_id and logbook, and parses its data column as XML.
 * GetELOG_OUTAdapter exposes the whole table for filling.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class ELOG_OUT_Data
    {
        public static SqlDataAdapter GetELOG_OUTAdapter()
        {
            string selectSQL = "SELECT * FROM ELOG_OUT";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            return adapter;
        }

        /// <summary>
        /// Returns the first matching row's data parsed as XML, or null when no row matches.
        /// XDocument.Parse throws if the stored data is not well-formed XML.
        /// </summary>
        public static XDocument GetReceiptForSeqNo(string ftj_id, string logbook_no, string seqno)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText =   "SELECT * FROM ELOG_OUT WHERE ftj_ID = @ftj_id " +
                                    "AND logbook_NO = @logbook_no " +
                                    "AND SekvensNumre LIKE @seqnos";

                cmd.Parameters.AddWithValue("@ftj_id", ftj_id);
                cmd.Parameters.AddWithValue("@logbook_no", logbook_no);
                // As in ELOG_IN_Data.GetSingle, seqno "12" becomes "%;12;%", which matches a
                // stored ";11;12;" but not ";112;".
                cmd.Parameters.AddWithValue("@seqnos", "%;" + seqno + ";%");

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        return XDocument.Parse(dr["data"].ToString());
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        public static void InsertReceipt(ELOG_OUT elog_out)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                // The six VALUES are positional and must follow the table's column order. in_ID is
                // stored exactly as given.
                cmd.CommandText = "INSERT INTO ELOG_OUT VALUES (@receipt_sent, @data, @ftj_id, @logbook_no, @seqnos, @in_ID)";

                cmd.Parameters.AddWithValue("@receipt_sent", elog_out.receipt_sent);
                cmd.Parameters.AddWithValue("@data", elog_out.data);
                cmd.Parameters.AddWithValue("@ftj_id", elog_out.ftj_id);
                cmd.Parameters.AddWithValue("@logbook_no", elog_out.logbook_no);
                cmd.Parameters.AddWithValue("@seqnos", ";" + elog_out.seqnos + ";");
                cmd.Parameters.AddWithValue("@in_ID", elog_out.in_ID);

                cmd.ExecuteNonQuery();
            }
        }
    }
}
