/*
 * Reads and writes rows of the TilHavs table, where each row records a vessel's latest
 * declaration, sea area (farvand) and position. GetAll, GetAllByFvdId and GetSingleEntry turn rows
 * into TilHavsVessel objects with the same ten-column constructor call. InsertNew calls GetAll
 * first and refuses a vessel whose FK_FtjID is already stored. Every command is created from
 * DBConfig.GetSqlConnection. GetSingleEntry and InsertNew pass exceptions on to the caller, while
 * UpdateSingleByVesselID turns any failure into the return code -1.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
	/// <summary>
	/// Holds no state: every member is static, and each call builds its own command on the
	/// connection from DBConfig.
	/// </summary>
	public class TilHavs
    {
        /// <summary>
        /// Gets the sql adapter of the TilHavs table
        /// </summary>
        /// <returns>SqlDataAdapter object of the TilHavs table</returns>
        public static SqlDataAdapter GetAllAdapter()
        {
            // Nothing is queried here; the SELECT runs only when the caller fills a DataSet or
            // DataTable with the returned adapter.
            SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM TilHavs", DBConfig.GetSqlConnection);

            return adapter;
        }

        /// <summary>
        /// Gets all TilHavsVessel entries
        /// </summary>
        /// <returns>List of TilHavsVessel objects</returns>
        public static List<TilHavsVessel> GetAll()
        {
            List<TilHavsVessel> tilhavs_entries = new List<TilHavsVessel>();

            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM TilHavs";

                // The query has no ORDER BY, so the list follows whatever row order the server
                // returns.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Each column is read as text and then parsed. A NULL column arrives as
                        // DBNull, whose ToString is an empty string, so int.Parse or float.Parse
                        // throws a FormatException. DateTime.Parse and float.Parse use the current
                        // culture to read the server's text.
                        tilhavs_entries.Add(
                            new TilHavsVessel(
                                int.Parse(dr["ID"].ToString()),
                                int.Parse(dr["FK_FtjID"].ToString()),
                                dr["FtjKendIdent"].ToString(),
                                int.Parse(dr["LogbogsNr"].ToString()),
                                DateTime.Parse(dr["SidsteDeclarationDatoTid"].ToString()),
                                int.Parse(dr["FK_SidsteFarvandID"].ToString()),
                                dr["SidsteFarvandNavn"].ToString(),
                                float.Parse(dr["SidstePosX"].ToString()),
                                float.Parse(dr["SidstePosY"].ToString()),
                                int.Parse(dr["FK_ElogIn_ID"].ToString())
                            )
                        );
                    }
                }
            }

            return tilhavs_entries;
        }

        /// <summary>
        /// Gets all TilHavsVessel entries with the given farvand IDs
        /// </summary>
        /// <param name="ids">List of farvand IDs</param>
        /// <returns>List of TilHavsVessel objects</returns>
		public static List<TilHavsVessel> GetAllByFvdId(List<int> ids)
        {
            List<TilHavsVessel> tilhavs_entries = new List<TilHavsVessel>();

            // Runs one query per farvand id. An empty list returns an empty result without
            // touching the database. A repeated id adds its vessels twice, and results are grouped
            // in the order of the ids, e.g. ids [7, 3] gives all area-7 rows before all area-3
            // rows.
            foreach (int id in ids)
            {
                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM TilHavs WHERE FK_SidsteFarvandID = @id";
                    // The parameter is added again on each pass because every iteration creates a
                    // fresh command.
                    command.Parameters.AddWithValue("@id", id);

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            tilhavs_entries.Add(
                                new TilHavsVessel(
                                    int.Parse(dr["ID"].ToString()),
                                    int.Parse(dr["FK_FtjID"].ToString()),
                                    dr["FtjKendIdent"].ToString(),
                                    int.Parse(dr["LogbogsNr"].ToString()),
                                    DateTime.Parse(dr["SidsteDeclarationDatoTid"].ToString()),
                                    int.Parse(dr["FK_SidsteFarvandID"].ToString()),
                                    dr["SidsteFarvandNavn"].ToString(),
                                    float.Parse(dr["SidstePosX"].ToString()),
                                    float.Parse(dr["SidstePosY"].ToString()),
                                    int.Parse(dr["FK_ElogIn_ID"].ToString())
                                )
                            );
                        }
                    }
                }
            }

            return tilhavs_entries;
        }

        /// <summary>
        /// Gets the TilHavsVessel entry with the given ID
        /// </summary>
        /// <param name="id">ID of the TilHavsVessel entry</param>
        /// <returns>TilHavsVessel object. NULL if entry doesn't exists</returns>
        public static TilHavsVessel GetSingleEntry(int id)
        {
            // The catch only rethrows, so database and parse errors reach the caller unchanged;
            // null is returned only when no row matches.
            try
            {
                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM TilHavs WHERE ID = @id";
                    command.Parameters.AddWithValue("@id", id);

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        // Only the first matching row is read; any further rows with the same ID
                        // are ignored.
                        if (dr.Read())
                        {
                            return new TilHavsVessel(
                                int.Parse(dr["ID"].ToString()),
                                int.Parse(dr["FK_FtjID"].ToString()),
                                dr["FtjKendIdent"].ToString(),
                                int.Parse(dr["LogbogsNr"].ToString()),
                                DateTime.Parse(dr["SidsteDeclarationDatoTid"].ToString()),
                                int.Parse(dr["FK_SidsteFarvandID"].ToString()),
                                dr["SidsteFarvandNavn"].ToString(),
                                float.Parse(dr["SidstePosX"].ToString()),
                                float.Parse(dr["SidstePosY"].ToString()),
                                int.Parse(dr["FK_ElogIn_ID"].ToString())
                            );
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return null;
        }

        /// <summary>
        /// Inserts a new TilHavsVessel entry into the DB
        /// </summary>
        /// <param name="tilHavsVessel">TilHavsVessel object of the new entry</param>
        public static void InsertNew(TilHavsVessel tilHavsVessel)
        {
            try
            {
                // The duplicate check loads the whole table through GetAll and compares FK_FtjID
                // in memory. For example, if a stored row has FK_FtjID 42, inserting another
                // vessel with 42 throws before any INSERT runs. The object's ID plays no part in
                // the check.
                TilHavsVessel check_entry = GetAll().Find(t => t.FK_FtjID == tilHavsVessel.FK_FtjID);
                if (check_entry != null)
                {
                    throw new Exception(string.Format("Der findes allerede en til havs indgang med fartøjs id {0}.", tilHavsVessel.FK_FtjID));
                }

                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // The INSERT lists no column names and gives nine values, so it depends on the
                    // table's column order after ID. ID is not supplied and comes from the
                    // database.
                    command.CommandText = "INSERT INTO TilHavs VALUES (@fk_ftjid, @ftjkendident, @logbogs_nr, @datetime, @fk_sidstefarvandid, @sidste_farvand_navn, @sidsteposx, @sidsteposy, @fk_elogin_id)";
                    command.Parameters.AddWithValue("@fk_ftjid", tilHavsVessel.FK_FtjID);
                    command.Parameters.AddWithValue("@ftjkendident", tilHavsVessel.FtjKendIdent);
                    command.Parameters.AddWithValue("@logbogs_nr", tilHavsVessel.LogbogsNr);
                    command.Parameters.AddWithValue("@datetime", tilHavsVessel.SidsteDeclarationDatoTid);
                    command.Parameters.AddWithValue("@fk_sidstefarvandid", tilHavsVessel.FK_SidsteFarvandID);
                    command.Parameters.AddWithValue("@sidste_farvand_navn", tilHavsVessel.SidsteFarvandNavn);
                    command.Parameters.AddWithValue("@sidsteposx", tilHavsVessel.SidstePosX);
                    command.Parameters.AddWithValue("@sidsteposy", tilHavsVessel.SidstePosY);
                    command.Parameters.AddWithValue("@fk_elogin_id", tilHavsVessel.FK_ElogIn_ID);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the TilHavsVessel entry with matching vessel ID
        /// </summary>
        /// <param name="tilHavsVessel">TilHavsVessel object of the entry to update</param>
        /// <returns>Int with error code. (0: ok | -1: error)</returns>
        public static int UpdateSingleByVesselID(TilHavsVessel tilHavsVessel)
        {
            try
            {
                using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // The WHERE clause matches the row's ID, not FK_FtjID, so tilHavsVessel.ID
                    // must hold an existing row ID. The nine other columns are all overwritten
                    // from the object.
                    command.CommandText = "UPDATE TilHavs SET FK_FtjID = @fk_ftjid, FtjKendIdent = @ftjkendident, LogbogsNr = @logbogs_nr, SidsteDeclarationDatoTid = @datetime, FK_SidsteFarvandID = @fk_sidstefarvandid, SidsteFarvandNavn = @sidste_farvand_navn, SidstePosX = @sidsteposx, SidstePosY = @sidsteposy, FK_ElogIn_ID = @fk_elogin_id WHERE ID = @id";
                    command.Parameters.AddWithValue("@fk_ftjid", tilHavsVessel.FK_FtjID);
                    command.Parameters.AddWithValue("@ftjkendident", tilHavsVessel.FtjKendIdent);
                    command.Parameters.AddWithValue("@logbogs_nr", tilHavsVessel.LogbogsNr);
                    command.Parameters.AddWithValue("@datetime", tilHavsVessel.SidsteDeclarationDatoTid);
                    command.Parameters.AddWithValue("@fk_sidstefarvandid", tilHavsVessel.FK_SidsteFarvandID);
                    command.Parameters.AddWithValue("@sidste_farvand_navn", tilHavsVessel.SidsteFarvandNavn);
                    command.Parameters.AddWithValue("@sidsteposx", tilHavsVessel.SidstePosX);
                    command.Parameters.AddWithValue("@sidsteposy", tilHavsVessel.SidstePosY);
                    command.Parameters.AddWithValue("@fk_elogin_id", tilHavsVessel.FK_ElogIn_ID);
                    command.Parameters.AddWithValue("@id", tilHavsVessel.ID);

                    command.ExecuteNonQuery();

                    // Returns 0 even when no row matched, because the affected-row count from
                    // ExecuteNonQuery is not checked.
                    return 0;
                }
            }
            catch (Exception)
            {
                // Every exception, including connection or constraint errors, collapses to -1, and
                // the caller receives no detail about the cause.
                return -1;
            }
        }

        /// <summary>
        /// Removes the entry with the matching ID
        /// </summary>
        /// <param name="id">ID of the TilHavsVessel to remove</param>
		public static void RemoveEntry(int id)
        {
            using (SqlCommand command = DBConfig.GetSqlConnection.CreateCommand())
            {
                // Rows are matched on FK_FtjID, so the argument is a vessel id rather than a row
                // ID. Every row carrying that value is deleted, and an id with no rows deletes
                // nothing without raising an error.
                command.CommandText = "DELETE FROM TilHavs WHERE FK_FtjID = @id";
                command.Parameters.AddWithValue("@id", id);

                command.ExecuteNonQuery();
            }
        }
    }
}
