using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;
using MSSqlDBLib.DB.SqlServer.DBModel;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
	/// <summary>
	/// Data access for RefDataCatalog. Every update and delete first saves a copy through
	/// RefDataCatalogBackup.BackUp and writes a DBActivityLog entry linked to that copy.
	/// </summary>
	public class RefDataCatalogues
    {
        /// <summary>
        /// Gets the sql adapter for the RefDataCatalog table
        /// </summary>
        /// <returns>SqlDataAdapter of the RefDataCatalog table</returns>
        public static SqlDataAdapter GetRefDataAdapter()
        {
            // The adapter over the whole table is returned unfilled and has no parameters.
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM RefDataCatalog", DBConfig.GetSqlConnection);

            return adapter;
        }

        /// <summary>
        /// Gets all RefDataCatalog entries with the given table ID/name
        /// </summary>
        /// <param name="table_name">Name of the table that the RefDataCatalog entries corresponds to</param>
        /// <returns>List of RefDataCatalog objects</returns>
        public static List<RefDataCatalog> GetAllEntries(string table_name)
        {
            List<RefDataCatalog> refdata_tables = new List<RefDataCatalog>();

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM RefDataCatalog WHERE TableID = @table_name";
                command.Parameters.AddWithValue("@table_name", table_name);

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // SqlDataReader falls back to a case-insensitive match on column names, so
                        // "Activeversion" finds the ActiveVersion column.
                        refdata_tables.Add(
                                new RefDataCatalog(
                                    int.Parse(dr["ID"].ToString()),
                                    dr["TableID"].ToString(),
                                    dr["TableDescription"].ToString(),
                                    int.Parse(dr["Activeversion"].ToString()),
                                    dr["OracleSql"].ToString()
                                )
                            );
                    }
                }
            }

            return refdata_tables;
        }

        /// <summary>
        /// Gets a single RefDataCatalog end with the specified ID
        /// </summary>
        /// <param name="id">ID of the RefDataCatalog enetry</param>
        /// <returns>RefDataCatalog entry object. NULL if none is found or an error occurs</returns>
        public static RefDataCatalog GetSingleRefData(int id)
        {
            // Any failure returns null, including a NULL ID or ActiveVersion that fails int.Parse,
            // the same as when no row has this id.
            try
            {
                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM RefDataCatalog WHERE ID = @id";
                    command.Parameters.AddWithValue("@id", id);

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return new RefDataCatalog(
                                    int.Parse(dr["ID"].ToString()),
                                    dr["TableID"].ToString(),
                                    dr["TableDescription"].ToString(),
                                    int.Parse(dr["ActiveVersion"].ToString()),
                                    dr["OracleSql"].ToString()
                            );
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Gets a single RefDataCatalog end with the specified Table name
        /// </summary>
        /// <param name="table_name">Table name of the RefDataCatalog enetry</param>
        /// <returns>RefDataCatalog entry object. NULL if none is found or an error occurs</returns>
        public static RefDataCatalog GetSingleRefData(string table_name)
        {
            // When several rows share table_name, the first one read is returned.
            try
            {
                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM RefDataCatalog WHERE TableID = @table_name";
                    command.Parameters.AddWithValue("@table_name", table_name);

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return new RefDataCatalog(
                                    int.Parse(dr["ID"].ToString()),
                                    dr["TableID"].ToString(),
                                    dr["TableDescription"].ToString(),
                                    int.Parse(dr["ActiveVersion"].ToString()),
                                    dr["OracleSql"].ToString()
                            );
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Adds a new RefDataCatalog entry to the DB
        /// </summary>
        /// <param name="table_name">Name of the new ref data table</param>
        /// <param name="table_descr">Description of the new ref data table</param>
        /// <param name="oracle_sql">Oracle sql qeury to fetch that table's data</param>
		public static void AddNewRefDataEntry(string table_name, string table_descr, string oracle_sql)
        {
            // A table_name already in the catalog is refused before the insert.
            List<RefDataCatalog> check_refdata_tables = GetAllEntries(table_name);
            if (check_refdata_tables.Count > 0)
            {
                throw new Exception("Der findes allerede en reference data indgang med tabel navn " + table_name + ". Vælg et andet navn og prøv igen. ");
            }

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "INSERT INTO RefDataCatalog VALUES (@table_name, @table_descr, @active_ver, @oracle_sql)";
                command.Parameters.AddWithValue("@table_name", table_name);
                command.Parameters.AddWithValue("@table_descr", table_descr);
                // New entries start at active version 0, the same value ResetVersion sets.
                command.Parameters.AddWithValue("@active_ver", "0");
                command.Parameters.AddWithValue("@oracle_sql", oracle_sql);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates a RefData catalog entry
        /// </summary>
        /// <param name="id">ID of the ref data catalog entry</param>
        /// <param name="table_name">New table name of the catalog entry</param>
        /// <param name="table_descr">New table description of the catalog entry</param>
        /// <param name="active_ver">New active version of the catatog entry</param>
        /// <param name="oracle_sql">New oracle sql query of the catalog entry</param>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
        public static void UpdateRefDataEntry(int id, string table_name, string table_descr, string active_ver, string oracle_sql, string b_number)
        {
            List<RefDataCatalog> check_refdata_tables = GetAllEntries(table_name);
            // Keeping the entry's own name passes this check because its ID equals id. Only
            // another entry with the name blocks the update.
            if (check_refdata_tables.Any(t => t.ID != id))
            {
                throw new Exception("Der findes allerede en reference data indgang med tabel navn " + table_name + ". Vælg et andet navn og prøv igen. ");
            }

            // The backup and log entry are written before the UPDATE, so backup_id refers to the
            // state before the change. They stay even if the UPDATE fails.
            RefDataCatalog current_item = GetSingleRefData(id);
            int backup_id = RefDataCatalogBackup.BackUp(current_item);
            DBActivityLog.CreateLogEntry(backup_id, "RefDataCatalog", "UPDATE", b_number);

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "UPDATE RefDataCatalog SET TableID = @table_name, TableDescription = @table_descr, ActiveVersion = @active_ver, OracleSql = @oracle_sql WHERE ID = @id";
                command.Parameters.AddWithValue("@table_name", table_name);
                command.Parameters.AddWithValue("@table_descr", table_descr);
                command.Parameters.AddWithValue("@active_ver", active_ver);
                command.Parameters.AddWithValue("@oracle_sql", oracle_sql);
                command.Parameters.AddWithValue("@id", id);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Increases the active version number of the given RefDataCatalog entry by 1
        /// </summary>
        /// <param name="table_id">Table name of the RefDataCatalog entry</param>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
        /// <returns>New version number</returns>
        public static int IncrementVersion(string table_id, string b_number)
        {
            try
            {
                // When table_id is unknown this is null, and it is passed to BackUp as it is.
                RefDataCatalog current_item = GetSingleRefData(table_id);
                int backup_id = RefDataCatalogBackup.BackUp(current_item);
                DBActivityLog.CreateLogEntry(backup_id, "RefDataCatalog", "UPDATE", b_number);

                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // OUTPUT INSERTED returns the value after the change, for example 2 becomes 3
                    // and 3 is returned. When no row matches, ExecuteScalar gives null and the int
                    // cast throws.
                    command.CommandText = "UPDATE RefDataCatalog SET ActiveVersion = ActiveVersion + 1 OUTPUT INSERTED.ActiveVersion WHERE TableID = @table_id";
                    command.Parameters.AddWithValue("@table_id", table_id);

                    return (int)command.ExecuteScalar();
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, so callers get the original exception.
                throw;
            }
        }

        /// <summary>
        /// Decrements the active version number of the given RefDataCatalog entry by 1
        /// </summary>
        /// <param name="table_id">Table name of the RefDataCatalog entry</param>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
        /// <returns>New version number</returns>
        public static int DecrementVersion(string table_id, string b_number)
        {
            try
            {
                RefDataCatalog current_item = GetSingleRefData(table_id);
                int backup_id = RefDataCatalogBackup.BackUp(current_item);
                DBActivityLog.CreateLogEntry(backup_id, "RefDataCatalog", "UPDATE", b_number);

                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // The version is not bounded at zero, so 0 becomes -1.
                    command.CommandText = "UPDATE RefDataCatalog SET ActiveVersion = ActiveVersion - 1 OUTPUT INSERTED.ActiveVersion WHERE TableID = @table_id";
                    command.Parameters.AddWithValue("@table_id", table_id);

                    return (int)command.ExecuteScalar();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resets the active version of the given RefDataCatalog entry to 0
        /// </summary>
        /// <param name="table_id">Table name of the RefDataCatalog entry</param>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
        /// <returns>New version number</returns>
        public static int? ResetVersion(string table_id, string b_number)
        {
            try
            {
                RefDataCatalog current_item = GetSingleRefData(table_id);
                
                // For an unknown table_id there is no backup and no log entry, and null is
                // returned instead of a version.
                if (current_item != null)
                {
                    int backup_id = RefDataCatalogBackup.BackUp(current_item);
                    DBActivityLog.CreateLogEntry(backup_id, "RefDataCatalog", "UPDATE", b_number);

                    using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                    {
                        command.CommandText = "UPDATE RefDataCatalog SET ActiveVersion = 0 OUTPUT INSERTED.ActiveVersion WHERE TableID = @table_id";
                        command.Parameters.AddWithValue("@table_id", table_id);

                        return (int)command.ExecuteScalar();
                    }
                }
                
                return null;                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the RefDataCatalog entry with the given ID
        /// </summary>
        /// <param name="id">ID of the RefDataCatalog entry to remove</param>
        /// <param name="b_number">Backoffice user reponsible for this update</param>
		public static void RemoveEntry(int id, string b_number)
        {
            RefDataCatalog current_item = GetSingleRefData(id);
            int backup_id = RefDataCatalogBackup.BackUp(current_item);
            DBActivityLog.CreateLogEntry(backup_id, "RefDataCatalog", "DELETE", b_number);

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "DELETE FROM RefDataCatalog WHERE ID = @id";
                command.Parameters.AddWithValue("@id", id);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes all RefDataCatalog entries from the DB
        /// </summary>
        /// <param name="b_number">backoffice user reponsible for this update</param>
		public static void RemoveAllEntries(string b_number)
        {
            // The IDs are read first and the reader is closed before any delete, because
            // RemoveEntry runs commands on the same connection. A connection can hold only one
            // open reader unless MARS is enabled.
            List<int> ids = new List<int>();

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM RefDataCatalog";

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        ids.Add(int.Parse(dr["ID"].ToString()));
                    }
                }
            }

            // Each entry gets its own backup and DELETE log entry. An exception stops the loop and
            // leaves the remaining entries in place.
            foreach (int id in ids)
            {
                RemoveEntry(id, b_number);
            }
        }
    }
}
