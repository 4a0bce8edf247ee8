/*
 * Reads and changes rows of the Windows table. The adapter methods only build SqlDataAdapter
 * queries with display column aliases for a caller to fill, while the reader methods turn each row
 * into a Window object. Writes guard against duplicate window names by first calling GetAllWindows
 * with the name. UpdateWindowsEntry and RemoveEntry read the current row with GetSingleWindow,
 * copy it through WindowsBackup.BackUp and pass the backup ID to DBActivityLog before changing the
 * table, so old values are saved first. RemoveEntry refuses to delete a window that UserAccess
 * rows still reference.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MSSqlDBLib.DB.SqlServer.DBModel;
using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class Windows
    {

        /// <summary>
        /// Builds, but does not run, a query joining every window to its access role; the INNER
        /// JOIN leaves out windows whose FK_WindowAccessRoleID matches no role.
        /// </summary>
        public static SqlDataAdapter GetWindowsAdapter()
        {
            return new SqlDataAdapter("SELECT DISTINCT "
                                        + "Windows.ID, "
                                        + "Windows.WindowName AS [Vindue Navn], "
                                        + "Windows.WindowDescription AS [Vindue Beskrivelse], "
                                        + "WindowAccessRole.Role AS [Adgangs Rolle] "
                                        + "FROM Windows "
                                        + "INNER JOIN WindowAccessRole ON Windows.FK_WindowAccessRoleID = WindowAccessRole.ID", DBConfig.GetSqlConnection);
        }

        /// <summary>
        /// Uses the same projection as GetWindowsAdapter, limited to windows whose access role key
        /// equals fk_role_id, which is passed as a parameter rather than spliced into the SQL.
        /// </summary>
        public static SqlDataAdapter GetAllWindowsByRoleAdapter(int fk_role_id)
        {
            SqlDataAdapter da = new SqlDataAdapter("SELECT DISTINCT "
                                                  + "Windows.ID, "
                                                  + "Windows.WindowName AS [Vindue Navn], "
                                                  + "Windows.WindowDescription AS [Vindue Beskrivelse], "
                                                  + "WindowAccessRole.Role AS [Adgangs Rolle] "
                                                  + "FROM Windows "
                                                  + "INNER JOIN WindowAccessRole ON Windows.FK_WindowAccessRoleID = WindowAccessRole.ID "
                                                  + "WHERE FK_WindowAccessRoleID = @fk_role_id"
                                                  , DBConfig.GetSqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@fk_role_id", fk_role_id);
            return da;
        }

        /// <summary>
        /// Lists every window with its role and the open, write and delete flags of the user whose
        /// key is fk_bno_id. The user condition sits in the LEFT OUTER JOIN's ON clause, so a
        /// window the user has no UserAccess row for still appears, with NULL flags; moving the
        /// condition to a WHERE clause would drop such windows.
        /// </summary>
        public static SqlDataAdapter GetWindowsAdapterWithPermissions(int fk_bno_id)
        {
            SqlDataAdapter da = new SqlDataAdapter( "SELECT DISTINCT "
                                                  + "Windows.ID, "
                                                  + "Windows.WindowName AS [Vindue Navn], "
                                                  + "Windows.WindowDescription AS [Vindue Beskrivelse], "
                                                  + "WindowAccessRole.Role AS [Adgangs Rolle], "
                                                  + "UserAccess.MayOpen AS [Må Åbne], "
                                                  + "UserAccess.MayWrite AS [Må Skrive], "
                                                  + "UserAccess.MayDelete AS [Må Slette] "
                                                  + "FROM Windows "
                                                  + "INNER JOIN WindowAccessRole ON Windows.FK_WindowAccessRoleID = WindowAccessRole.ID "
                                                  + "LEFT OUTER JOIN UserAccess ON Windows.ID = UserAccess.FK_WindowID "
                                                  + "AND UserAccess.FK_BNoID = @fk_bno_id"
                                                  , DBConfig.GetSqlConnection);
            da.SelectCommand.Parameters.AddWithValue("@fk_bno_id", fk_bno_id);
            return da;
        }

        /// <summary>
        /// Returns name and ID pairs, for example to bind a lookup list; no ordering is requested,
        /// so row order is left to SQL Server.
        /// </summary>
        public static SqlDataAdapter GetWindowsNamesAdapter()
        {
            return new SqlDataAdapter("SELECT WindowName, ID FROM Windows", DBConfig.GetSqlConnection);
        }

        /// <summary>
        /// Reads every Windows row into a Window, pulling each value by column name so the SELECT *
        /// column order does not matter; an empty table gives an empty list.
        /// </summary>
        public static List<Window> GetAllWindows()
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                List<Window> watchers = new List<Window>();
                command.CommandText = "SELECT * FROM Windows";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        watchers.Add(new Window(int.Parse(reader["ID"].ToString()), reader["WindowName"].ToString(), reader["WindowDescription"].ToString(), int.Parse(reader["FK_WindowAccessRoleID"].ToString())));
                    }
                }
                return watchers;
            }
        }

        /// <summary>
        /// Returns every window with this name, not just one; AddWindow and UpdateWindowsEntry use
        /// the count and IDs in the result to detect duplicate names.
        /// </summary>
        public static List<Window> GetAllWindows(string window_name)
        {
            var windows = new List<Window>();
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Windows WHERE WindowName = @window_name";
                command.Parameters.AddWithValue("@window_name", window_name);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        windows.Add(new Window(int.Parse(reader["ID"].ToString()), reader["WindowName"].ToString(), reader["WindowDescription"].ToString(), int.Parse(reader["FK_WindowAccessRoleID"].ToString())));
                    }
                }
            }
            return windows;
        }

        /// <summary>
        /// Returns the windows whose FK_WindowAccessRoleID equals id, or an empty list when no
        /// window uses that role.
        /// </summary>
        public static List<Window> GetWindowsByAccessRole(int id)
        {
            var windows = new List<Window>();
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Windows WHERE FK_WindowAccessRoleID = @id";
                command.Parameters.AddWithValue("@id", id);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        windows.Add(new Window(int.Parse(reader["ID"].ToString()), reader["WindowName"].ToString(), reader["WindowDescription"].ToString(), int.Parse(reader["FK_WindowAccessRoleID"].ToString())));
                    }
                }
            }
            return windows;
        }

        /// <summary>
        /// Returns the window with this ID, or null when no row matches. Any exception, such as a
        /// failed query or an unparsable value, is also turned into null, so callers cannot tell a
        /// missing row from an error.
        /// </summary>
        public static Window GetSingleWindow(int id)
        {
            try
            {
                using (var command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM Windows WHERE ID = @id";
                    command.Parameters.AddWithValue("@id", id);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return new Window(int.Parse(reader["ID"].ToString()), reader["WindowName"].ToString(), reader["WindowDescription"].ToString(), int.Parse(reader["FK_WindowAccessRoleID"].ToString()));
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks the window up by name and returns the first row read when several share that name,
        /// or null when none does or when anything throws.
        /// </summary>
        public static Window GetSingleWindow(string window_name)
        {
            try
            {
                using (var command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM Windows WHERE WindowName = @w_name";
                    command.Parameters.AddWithValue("@w_name", window_name);
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return new Window(int.Parse(reader["ID"].ToString()), reader["WindowName"].ToString(), reader["WindowDescription"].ToString(), int.Parse(reader["FK_WindowAccessRoleID"].ToString()));
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static void AddWindow(string window_name, string description, string role)
        {
            // Any existing row with this name, whatever its ID, blocks the insert with an
            // exception that names the window.
            var windows = GetAllWindows(window_name);
            if (windows.Count > 0)
            {
                throw new System.Exception("Der findes allerede et vindue med navn " + window_name + ". Vælg et andet navn og prøv igen. ");
            }
            else
            {
                using (var command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // No column list is given, so the three values are matched to the table's
                    // columns by position.
                    command.CommandText = "INSERT INTO Windows VALUES (@window_name, @description, @window)";
                    command.Parameters.AddWithValue("@window_name", window_name);
                    command.Parameters.AddWithValue("@description", description);
                    command.Parameters.AddWithValue("@window", role);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Changes a window's name, description and role after saving its old state; updated_by is
        /// passed on to the activity log entry.
        /// </summary>
        public static void UpdateWindowsEntry(int id, string window_name, string description, int fk_roleID, string updated_by)
        {
            var windows = GetAllWindows(window_name);
            // A clash only counts when the name belongs to another window: renaming window 5 to
            // its current name returns just window 5 and passes, while a name held by window 7
            // throws.
            if (windows.Any(w => w.ID != id))
            {
                throw new System.Exception("Der findes allerede et vindue med navn " + window_name + ". Vælg et andet navn og prøv igen. ");
            }
            else
            {
                //Backup the window that will be changed
                Window window = GetSingleWindow(id);
                // The backup must be taken before the UPDATE below, because afterwards the old
                // values are gone; the returned backup ID ties the log entry to the saved copy.
                int backup = WindowsBackup.BackUp(window);
                DBActivityLog.CreateLogEntry(backup, "Window", "UPDATE", updated_by);

                using (var command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // All three columns are overwritten, so callers must pass the unchanged values
                    // as well.
                    command.CommandText = "UPDATE Windows SET WindowName = @window_name, WindowDescription = @description, FK_WindowAccessRoleID = @fk_roleID WHERE ID = @id";
                    command.Parameters.AddWithValue("@window_name", window_name);
                    command.Parameters.AddWithValue("@description", description);
                    command.Parameters.AddWithValue("@fk_roleID", fk_roleID);
                    command.Parameters.AddWithValue("@id", id);
                    command.ExecuteNonQuery();
                }
            }
        }

        public static void RemoveEntry(int id, string b_number)
        {
            // Any UserAccess row pointing at this window blocks deletion; with none, the window is
            // backed up, passed to the activity log as a DELETE by b_number, and then removed.
            List<UserAccess> accesses = UserAccesses.GetAccessesByWindowFK(id);
            if (accesses.Count == 0)
            {
                //Backup the window that will be deleted
                Window window = GetSingleWindow(id);
                int backup = WindowsBackup.BackUp(window);
                DBActivityLog.CreateLogEntry(backup, "Window", "DELETE", b_number);

                //Delete the window.
                using (var command = DBConfig.GetSqlConnection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM Windows WHERE ID = @id";
                    command.Parameters.AddWithValue("@id", id);
                    command.ExecuteNonQuery();
                }
            }
            else
            {
                // The message lists the blocking UserAccess IDs joined by commas, for example 3,8,
                // so the user knows which accesses to delete first.
                throw new System.Exception($"Kan ikke slette vindue med ID {id}. " +
                                           "Det bliver brugt i bruger adgange med følgende ID'er: " +
                                           string.Join(",", accesses.Select(a => a.ID).ToList()) +
                                           ". Slet disse brugere adgange først og prøv igen. ");
            }
        }

        /// <summary>
        /// Deletes every window one at a time through RemoveEntry, so each one gets its own backup
        /// and log entry.
        /// </summary>
        public static void RemoveAllEntries(string b_number)
        {
            List<int> ids = new List<int>();
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Windows";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ids.Add(int.Parse(reader["ID"].ToString()));
                    }
                }
            }
            // IDs are gathered and the reader disposed before any deletion starts, so no reader is
            // still open while RemoveEntry runs its own commands.
            foreach (int id in ids)
            {
                // A window still used by UserAccess rows throws here and stops the loop; windows
                // already removed stay removed, since no transaction wraps the loop.
                RemoveEntry(id,b_number);
            }
        }

        /// <summary>
        /// Returns true when at least one window has this name; only the first row is read.
        /// </summary>
        public static bool WindowExists(string window_name)
        {
            using (var command = DBConfig.GetSqlConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Windows WHERE WindowName = @w_name";
                command.Parameters.AddWithValue("@w_name", window_name);
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
}
