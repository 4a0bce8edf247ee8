/*
 * Reads and changes rows of the WindowAccessRole table, which pairs an integer ID with a Role
 * name. Two adapters give callers role lists to fill from, while the lookups each run one command
 * and build WindowsAccessRole objects or an ID from the reader. Adding and renaming first check
 * name clashes through the private lookups, and deleting first checks window usage through
 * Windows.GetWindowsByAccessRole, throwing an Exception on conflict. Renames and deletes copy the
 * current row with WindowAccessRolesBackup.BackUp and log the returned backup ID through
 * DBActivityLog before the write runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class WindowAccessRoles
    {
        /// <summary>
        /// Returns an adapter that has not run yet, with Role aliased to the column heading Rolle;
        /// the caller runs Fill.
        /// </summary>
        public static SqlDataAdapter GetWindowsAdapter()
        {
            string querystring = "SELECT ID AS ID, Role AS [Rolle] FROM WindowAccessRole";
            SqlDataAdapter adapter = new SqlDataAdapter(querystring, DBConfig.GetSqlConnection);
            return adapter;
        }

        /// <summary>
        /// Same rows as GetWindowsAdapter, but the column keeps the name Role and comes before ID.
        /// </summary>
        public static SqlDataAdapter GetRolesNamesAdapter()
        {
            
                string querystring = "SELECT Role, ID FROM WindowAccessRole";
                SqlDataAdapter adapter = new SqlDataAdapter(querystring, DBConfig.GetSqlConnection);
                return adapter;
            
        }

        /// <summary>
        /// Returns null when no row has this ID, otherwise the first row read.
        /// </summary>
        private static WindowsAccessRole GetSingleAccessRole(int id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowAccessRole WHERE ID = @id";

                cmd.Parameters.AddWithValue("@id", id);

                using (var reader = cmd.ExecuteReader())
                {
                    WindowsAccessRole waccess = null;

                    if (reader.Read())
                    {
                        waccess = new WindowsAccessRole(int.Parse(reader["ID"].ToString()), reader["Role"].ToString());
                    }

                    return waccess;
                }
            }
        }



        /// <summary>
        /// Matches the exact Role value; returns null when it is absent and only the first row if
        /// several share the name.
        /// </summary>
        public static WindowsAccessRole GetSingleAccessRole(string name)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowAccessRole WHERE Role = @name";

                cmd.Parameters.AddWithValue("@name", name);

                using (var reader = cmd.ExecuteReader())
                {
                    WindowsAccessRole waccess = null;

                    if (reader.Read())
                    {
                        waccess = new WindowsAccessRole(int.Parse(reader["ID"].ToString()), reader["Role"].ToString());
                    }

                    return waccess;
                }
            }
        }

        /// <summary>
        /// Collects every row with this name so callers can tell zero, one or several matches
        /// apart; an empty list means the name is free.
        /// </summary>
        private static List<WindowsAccessRole> GetAllAccessRoles(string role)
        {
            List<WindowsAccessRole> waccessrole = new List<WindowsAccessRole>();

            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowAccessRole WHERE Role = @role";

                cmd.Parameters.AddWithValue("@role", role);

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        waccessrole.Add(new WindowsAccessRole(int.Parse(reader["ID"].ToString()), reader["Role"].ToString()));
                    }
                }
            }

            return waccessrole;
        }

        /// <summary>
        /// Returns the first matching ID, or -1 when no row has this name.
        /// </summary>
        public static int GetRoleID(string role)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT ID FROM WindowAccessRole WHERE Role = @role";
                cmd.Parameters.AddWithValue("@role", role);

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return int.Parse(reader["ID"].ToString());
                    }

                    return -1;
                }
            }
        }

        /// <summary>
        /// Any existing row with the name blocks the insert. The INSERT has no column list and a
        /// single value, so the table's ID must be supplied by the database.
        /// </summary>
        public static void AddWindowsAccessRole(string role)
        {
            List<WindowsAccessRole> waccessrole = GetAllAccessRoles(role);
            if (waccessrole.Count > 0)
            {
                throw new Exception("Der findes allerede en vindue adgangs rolle med betegnelse " + role + ". Vælg et andet navn og prøv igen. ");
            }
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO WindowAccessRole VALUES (@role)";

                cmd.Parameters.AddWithValue("@role", role);

                cmd.ExecuteNonQuery();
            }
        }

        public static void UpdateWindowsAccessRoleEntry(int id, string role, string updated_by)
        {
            // A clash is more than one row with the new name, or one row whose ID differs from id.
            // Example: renaming ID 3 to a name held by ID 5 gives count 1 and GetRoleID 5, so it
            // throws; renaming ID 3 to its own current name returns ID 3 and passes.
            List<WindowsAccessRole> waccessrole = GetAllAccessRoles(role);
            if (waccessrole.Count > 1 || (waccessrole.Count == 1 && GetRoleID(role) != id))
            {
                throw new Exception("Der findes allerede en vindue adgangs rolle med betegnelse " + role + ". Vælg et andet navn og prøv igen. ");
            }
            // The backup is read before the UPDATE, so it holds the old name, and the log entry
            // ties that backup ID to the UPDATE and updated_by.
            WindowsAccessRole wa = GetSingleAccessRole(id);

            int backup_id = WindowAccessRolesBackup.BackUp(wa);

            DBActivityLog.CreateLogEntry(backup_id, "WindowAccessRole", "UPDATE", updated_by);

            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {


               cmd.CommandText = "UPDATE WindowAccessRole SET Role = @role WHERE ID = @id";

                cmd.Parameters.AddWithValue("@role", role);
                cmd.Parameters.AddWithValue("@id", id);

            cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes only while no window refers to this role ID; otherwise the Exception lists the
        /// using windows' names joined by commas.
        /// </summary>
        public static void RemoveEntry(int id, string b_number)
        {
            List<Window> windows = Windows.GetWindowsByAccessRole(id);
            if (windows.Count == 0)
            {
                // Same backup-then-log order as the update, so the deleted row can be traced from
                // the log's backup ID.
                WindowsAccessRole wa = GetSingleAccessRole(id);

                int backup_id = WindowAccessRolesBackup.BackUp(wa);

                DBActivityLog.CreateLogEntry(backup_id, "WindowAccessRole", "DELETE", b_number);
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM WindowAccessRole WHERE ID = @id";

                    cmd.Parameters.AddWithValue("@id", id);

                    cmd.ExecuteNonQuery();
                }

            }
            else
            {
                throw new Exception("Kan ikke slette vindue adgang rolle med ID "+ id + ". "+
                    "Den bliver brugt i følgende vinduer: " + string.Join(",", windows.Select(w => w.WindowName).ToList())+". Slet disse vinduer først og prøv igen. ");
            }
        }

        /// <summary>
        /// All IDs are read into a list, and the reader is disposed before any delete runs. Each ID
        /// goes through RemoveEntry, so the first role still used by a window throws and ends the
        /// loop, while roles removed before it stay deleted.
        /// </summary>
        public static void RemoveAllEntries(string b_number)
        {
            List<int> ids = new List<int>();
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowAccessRole";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ids.Add(int.Parse(reader["ID"].ToString()));
                    }
                }
            }

            foreach (int id in ids)
            {
                RemoveEntry(id, b_number);
            }
        }
    }
}
