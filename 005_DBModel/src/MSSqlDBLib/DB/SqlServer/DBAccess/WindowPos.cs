/*
 * Stores per-window layout for each FK_BNoID value in the WindowPos table: position, size and an
 * OpenClosed flag, with one row per window and FK_BNoID pair. PopulateUserWindowPositions creates
 * these rows with zero geometry and a closed flag for every window that Windows.GetAllWindows
 * returns. The save methods only UPDATE existing rows, so the rows must exist first or a save
 * changes nothing. Saving marks a window open, SetAllWindowsClosed clears the flag for the whole
 * set, and GetAllOpenWindowPositions returns the rows still flagged open. Readers build each
 * WindowPosition by parsing the text form of each integer column and casting OpenClosed to bool.
 */
using System.Collections.Generic;
using MSSqlDBLib.DB.SqlServer.DBModel;
using System.Data.SqlClient;

namespace MSSqlDBLib.DB.SqlServer.DBAccess
{
    public class WindowPos
    {

        /// <summary>
        /// Takes the window ID first and FK_BNoID second, and returns null when no row matches the
        /// pair, otherwise the first row read. A NULL numeric column fails int.Parse, because
        /// DBNull turns into an empty string, and a NULL OpenClosed fails the bool cast.
        /// </summary>
        public static WindowPosition GetSingleWindowPosition(int fk_window_id, int fk_bno_id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            { 
                cmd.CommandText = "SELECT * FROM WindowPos WHERE FK_BNoID = @fk_bno_id AND FK_WindowID = @fk_window_id";

                cmd.Parameters.AddWithValue("@fk_bno_id", fk_bno_id);
                cmd.Parameters.AddWithValue("@fk_window_id", fk_window_id);

                using (var reader = cmd.ExecuteReader())
                {
                    WindowPosition wp = null;

                    if (reader.Read())
                    {
                        wp = new WindowPosition(int.Parse(reader["ID"].ToString()), int.Parse(reader["FK_WindowID"].ToString()),
                            int.Parse(reader["FK_BNoID"].ToString()), int.Parse(reader["WindowPosX"].ToString()),
                            int.Parse(reader["WindowPosY"].ToString()), int.Parse(reader["WindowSizeX"].ToString()),
                            int.Parse(reader["WindowSizeY"].ToString()), (bool)reader["OpenClosed"]);
                    }

                    return wp;
                }
            }
        }

        /// <summary>
        /// Returns every row for this FK_BNoID, open or closed, or an empty list when none exist.
        /// </summary>
        public static List<WindowPosition> GetAllWindowPositions(int id)
        {
            List<WindowPosition> wp = new List<WindowPosition>();

            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowPos " +
                    "WHERE FK_BNoID = @fk_bno_id";

                cmd.Parameters.AddWithValue("@fk_bno_id", id);

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        wp.Add(new WindowPosition(int.Parse(reader["ID"].ToString()), int.Parse(reader["FK_WindowID"].ToString()),
                            int.Parse(reader["FK_BNoID"].ToString()), int.Parse(reader["WindowPosX"].ToString()),
                            int.Parse(reader["WindowPosY"].ToString()), int.Parse(reader["WindowSizeX"].ToString()),
                            int.Parse(reader["WindowSizeY"].ToString()), (bool) reader["OpenClosed"]));
                    }
                }
            }

            return wp;
        }

        /// <summary>
        /// Filters on OpenClosed = true, so it returns only the windows set open since the last
        /// SetAllWindowsClosed.
        /// </summary>
        public static List<WindowPosition> GetAllOpenWindowPositions(int id)
        {
            List<WindowPosition> wp = new List<WindowPosition>();

            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM WindowPos WHERE OpenClosed = @open_closed AND FK_BNoID = @fk_bno_id";

                cmd.Parameters.AddWithValue("@open_closed", true);
                cmd.Parameters.AddWithValue("@fk_bno_id", id);

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        wp.Add(new WindowPosition(int.Parse(reader["ID"].ToString()), int.Parse(reader["FK_WindowID"].ToString()),
                            int.Parse(reader["FK_BNoID"].ToString()), int.Parse(reader["WindowPosX"].ToString()),
                            int.Parse(reader["WindowPosY"].ToString()), int.Parse(reader["WindowSizeX"].ToString()),
                            int.Parse(reader["WindowSizeY"].ToString()), (bool)reader["OpenClosed"]));
                    }
                }
            }

            return wp;
        }

        /// <summary>
        /// Inserts one row for each window that Windows.GetAllWindows returns, with position and
        /// size 0 and the closed flag. Each insert is its own command with no transaction, so a
        /// failure part way through keeps the rows inserted before it.
        /// </summary>
        public static void PopulateUserWindowPositions(int id)
        {
            List<Window> windows = Windows.GetAllWindows();

            foreach(Window w in windows)
            {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    // Without a column list, these seven values must follow the table's column
                    // order. The readers also read an ID column, so the database must supply that
                    // ID.
                    cmd.CommandText = "INSERT INTO WindowPos VALUES (@fk_window_id, @fk_bno_id, @window_pos_x" +
                        ", @window_pos_y, @window_size_x, @window_size_y, @open_closed)";

                    cmd.Parameters.AddWithValue("@fk_window_id", w.ID);
                    cmd.Parameters.AddWithValue("@fk_bno_id", id);
                    cmd.Parameters.AddWithValue("@window_pos_x", 0);
                    cmd.Parameters.AddWithValue("@window_pos_y", 0);
                    cmd.Parameters.AddWithValue("@window_size_x", 0);
                    cmd.Parameters.AddWithValue("@window_size_y", 0);
                    cmd.Parameters.AddWithValue("@open_closed", false);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Clears OpenClosed on every row for this FK_BNoID, so later saves mark as open only the
        /// windows saved after this call.
        /// </summary>
        public static void SetAllWindowsClosed(int id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "UPDATE WindowPos SET OpenClosed = @open_closed WHERE FK_BNoID = @fk_bno_id";

                cmd.Parameters.AddWithValue("@open_closed", false);
                cmd.Parameters.AddWithValue("@fk_bno_id", id);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Matches the row by window ID and FK_BNoID, not by window_pos's own ID. OpenClosed is
        /// always written as true, whatever value window_pos carries. If no row matches, the update
        /// affects nothing and raises no error.
        /// </summary>
        public static void SaveSingleWindowPosition(WindowPosition window_pos)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "UPDATE WindowPos SET WindowPosX = @window_pos_x, WindowPosY = @window_pos_y" +
                    ", WindowSizeX = @window_size_x, WindowSizeY = @window_size_y, OpenClosed = @open_closed" +
                    " WHERE FK_WindowID = @fk_window_id AND FK_BNoID = @fk_bno_id";

                cmd.Parameters.AddWithValue("@window_pos_x", window_pos.WindowPosX);
                cmd.Parameters.AddWithValue("@window_pos_y", window_pos.WindowPosY);
                cmd.Parameters.AddWithValue("@window_size_x", window_pos.WindowSizeX);
                cmd.Parameters.AddWithValue("@window_size_y", window_pos.WindowSizeY);
                cmd.Parameters.AddWithValue("@open_closed", true);

                cmd.Parameters.AddWithValue("@fk_window_id", window_pos.FK_WindowID);
                cmd.Parameters.AddWithValue("@fk_bno_id", window_pos.FK_BNo_ID);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the same update as SaveSingleWindowPosition for each element, each as its own
        /// command without a transaction. An empty list does nothing, and a failure keeps the
        /// elements saved before it.
        /// </summary>
        public static void SaveOpenWindowsPositions(List<WindowPosition> windows)
        {
            foreach (WindowPosition window_pos in windows) {
                using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
                {
                    cmd.CommandText = "UPDATE WindowPos SET WindowPosX = @window_pos_x, WindowPosY = @window_pos_y" +
                        ", WindowSizeX = @window_size_x, WindowSizeY = @window_size_y, OpenClosed = @open_closed" +
                        " WHERE FK_WindowID = @fk_window_id AND FK_BNoID = @fk_bno_id";

                    cmd.Parameters.AddWithValue("@window_pos_x", window_pos.WindowPosX);
                    cmd.Parameters.AddWithValue("@window_pos_y", window_pos.WindowPosY);
                    cmd.Parameters.AddWithValue("@window_size_x", window_pos.WindowSizeX);
                    cmd.Parameters.AddWithValue("@window_size_y", window_pos.WindowSizeY);
                    cmd.Parameters.AddWithValue("@open_closed", true);

                    cmd.Parameters.AddWithValue("@fk_window_id", window_pos.FK_WindowID);
                    cmd.Parameters.AddWithValue("@fk_bno_id", window_pos.FK_BNo_ID);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes every row for this FK_BNoID; saves for it change nothing until
        /// PopulateUserWindowPositions creates the rows again.
        /// </summary>
        public static void RemoveAllForUser(int id)
        {
            using (var cmd = DBConfig.GetSqlConnection.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM WindowPos WHERE FK_BNoID = @fk_bno_id";

                cmd.Parameters.AddWithValue("@fk_bno_id", id);

                cmd.ExecuteNonQuery();
            }
        }
    }
}
