using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    /// <summary>
    /// DB access class for the PublishedRefData table
    /// </summary>
	public class PublishedRefDatas
	{
        /// <summary>
        /// Gets the ID of the PublishedRefData entry with the given table ID/name
        /// </summary>
        /// <param name="table_id">Table id/name</param>
        /// <returns>ID of the PublishedRefData entry. ID is -1 if not table with the given name is found</returns>
		public static int GetIDByTableID(string table_id)
        {
            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM PublishedRefData WHERE TableID = @table_id";
                command.Parameters.AddWithValue("@table_id", table_id);

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // Without ORDER BY, a TableID with several versions returns whichever
                        // matching row the server reads first.
                        return int.Parse(dr["ID"].ToString());
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the latest version PublishedRefData entry with the given table ID/name.
        /// </summary>
        /// <param name="table_id">Table id/name</param>
        /// <returns>PublishedRefData entry object. NULL if not table with the given name is found</returns>
		public static PublishedRefData GetLatestByTableID(string table_id)
        {
            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // The highest Version wins. Rows with the same Version are ordered by the server.
                command.CommandText = "SELECT TOP 1 * FROM PublishedRefData WHERE TableID = @table_id ORDER BY Version DESC";
                command.Parameters.AddWithValue("@table_id", table_id);

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        return new PublishedRefData(
                                int.Parse(dr["ID"].ToString()),
                                dr["TableID"].ToString(),
                                int.Parse(dr["Version"].ToString()),
                                dr["Data"].ToString(),
                                DateTime.Parse(dr["LoadDateTime"].ToString())
                            );
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all PublishedRefData entries
        /// </summary>
        /// <returns>List of all the PublishedRefData entries</returns>
		public static List<PublishedRefData> GetAll()
        {
            List<PublishedRefData> published_ref = new List<PublishedRefData>();

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM PublishedRefData";

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        published_ref.Add(
                                new PublishedRefData(
                                    int.Parse(dr["ID"].ToString()),
                                    dr["TableID"].ToString(),
                                    int.Parse(dr["Version"].ToString()),
                                    dr["Data"].ToString(),
                                    DateTime.Parse(dr["LoadDateTime"].ToString())
                                )
                            );
                    }
                }
            }

            return published_ref;
        }

        /// <summary>
        /// Inserts a new PublishedRefData db entry
        /// </summary>
        /// <param name="ref_data">New PublishedRefData to insert</param>
        public static void InsertNew(PublishedRefData ref_data)
        {
            if (GetIDByTableID(ref_data.TableID) < -1)
                return;

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // Only four values are given for a table whose ID is read back elsewhere, so ID
                // has to be generated by the table.
                command.CommandText = "INSERT INTO PublishedRefData VALUES (@table_id, @version, @data, @loadDateTime)";
                command.Parameters.AddWithValue("@table_id", ref_data.TableID);
                command.Parameters.AddWithValue("@version", ref_data.version);
                command.Parameters.AddWithValue("@data", ref_data.data);
                command.Parameters.AddWithValue("@loadDateTime", ref_data.loadDateTime);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Finds the latest PublishedRefData entry for the given table and inreases it's version by 1
        /// </summary>
        /// <param name="table_id">TableID of the ref data table</param>
        /// <param name="doc">New data of the new version</param>
		public static void IncrementVersion(string table_id, XDocument doc)
        {
            // An entry must already exist for table_id. When it does not, latest is null and the
            // next line throws.
            PublishedRefData latest = GetLatestByTableID(table_id);
            // This adds a new row instead of changing the old one. If version 3 is latest, a row
            // for version 4 is inserted with the new data and version 3 stays. LoadDateTime is
            // copied from the old row.
            latest.version++;
            latest.data = doc.Root.ToString();

            InsertNew(latest);
        }

        /// <summary>
        /// Finds the latest PublishedRefData entry for the given table and decreases it's version by 1
        /// </summary>
        /// <param name="table_id">TableID of PublishedRefData entry</param>
		public static void DecrementVersion(string table_id)
        {
            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // Only the row holding the highest version is changed, and it is changed in place.
                // With rows at versions 3 and 4, both end at 3.
                command.CommandText = "UPDATE PublishedRefData SET Version = Version - 1 WHERE TableID = @table_id AND Version = (SELECT MAX(Version) FROM PublishedRefData WHERE TableID = @table_id)";
                command.Parameters.AddWithValue("@table_id", table_id);
                command.ExecuteNonQuery();
            }
        }
    }
}
