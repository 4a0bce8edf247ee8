/*
 * Reads Fartoj rows into Vessel objects or into data adapters. Each Vessel is built from the ID,
 * Name and FK_FarvandID columns, with the two ids parsed through their string form, so a NULL in
 * either makes int.Parse throw. The adapter methods only prepare queries that run when the caller
 * fills from them.
 */
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class Fartoj
    {
        public static SqlDataAdapter GetAllAdapter()
        {
            string selectSQL = "SELECT Name, ID FROM Fartoj";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            return adapter;
        }

        public static SqlDataAdapter GetVesselsByWaterAdapter(int id)
        {
            string selectSQL = "SELECT * FROM Fartoj WHERE FK_FarvandID = @id";

            SqlDataAdapter adapter = new SqlDataAdapter(selectSQL, DBConfig.GetSqlConnection);

            adapter.SelectCommand.Parameters.AddWithValue("@id", id);

            return adapter;
        }

        /// <summary>
        /// The id is passed as a string and compared with the ID column. Only the first row is
        /// mapped, and null is returned when nothing matches.
        /// </summary>
        public static Vessel GetSingleVessel(string id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM Fartoj WHERE ID = @id";

                cmd.Parameters.AddWithValue("@id", id);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        return new Vessel(int.Parse(dr["ID"].ToString()), dr["Name"].ToString(), int.Parse(dr["FK_FarvandID"].ToString()));
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list, not null, when no vessel has the given FK_FarvandID.
        /// </summary>
        public static List<Vessel> GetVesselsByWater(int id)
        {
            List<Vessel> vessels = new List<Vessel>();

            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM Fartoj WHERE FK_FarvandID = @id";

                cmd.Parameters.AddWithValue("@id", id);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        vessels.Add(new Vessel(int.Parse(dr["ID"].ToString()), dr["Name"].ToString(), int.Parse(dr["FK_FarvandID"].ToString())));
                    }
                }
            }

            return vessels;
        }

        /// <summary>
        /// Runs one query per entry and appends the results in the order the ids appear. An empty
        /// list returns an empty list without opening a connection, and a repeated id adds its
        /// vessels twice.
        /// </summary>
        public static List<Vessel> GetVesselsByWater(List<int> waters)
        {
            List<Vessel> vessels = new List<Vessel>();

            foreach (var id in waters)
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM Fartoj WHERE FK_FarvandID = @id";

                    cmd.Parameters.AddWithValue("@id", id);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            vessels.Add(new Vessel(int.Parse(dr["ID"].ToString()), dr["Name"].ToString(), int.Parse(dr["FK_FarvandID"].ToString())));
                        }
                    }
                }
            }

            return vessels;
        }
    }
}
