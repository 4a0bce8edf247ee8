using MSSqlDBLib.DB.SqlServer.DBModel;
using MSSqlDBLib.DB.SqlServer.DBAccess;
using System;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
	public class RefDataCatalog_OldVersions
    {
        /// <summary>
        /// Adds an old version of the given table. (Is run every time the ref data field is updated)
        /// </summary>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
        /// <param name="table_id">ID/name of the table to backup</param>
        /// <param name="doc">The old version data</param>
		public static void AddNewEntry(string b_number, string table_id, XDocument doc)
        {
            try
            {
                RefDataCatalog additional_info = RefDataCatalogues.GetSingleRefData(table_id);

                // An unknown table_id writes nothing and raises no error.
                if (additional_info != null)
                {
                    using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                    {
                        // No column list is given, so the table must have exactly these five
                        // columns, in this order.
                        command.CommandText = "INSERT INTO RefDataCatalog_OldVersions VALUES (@timestamp, @b_number, @table_id, @version, @data)";
                        // Stored in UTC, not server local time.
                        command.Parameters.AddWithValue("@timestamp", DateTime.UtcNow);
                        command.Parameters.AddWithValue("@b_number", b_number);
                        command.Parameters.AddWithValue("@table_id", table_id);
                        // Records whichever Activeversion the catalog holds at the moment of this
                        // call.
                        command.Parameters.AddWithValue("@version", additional_info.Activeversion);
                        command.Parameters.AddWithValue("@data", doc.ToString());
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
