/*
 * Records a version and load time for each reference-table ID in a catalog table of a Jet (Access)
 * database, and checks whether a named user table exists there. Each method opens its own
 * connection from the string set in the constructor. The update method counts the ID's rows, then
 * inserts or updates through the same command, and the check reads the provider's table schema.
 */
using System.Data;
using System.Data.OleDb;
using System.Text;
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

public partial class Model : IModel {
  public string? connectionString { get; set; }
  public Model() {
    connectionString =
      "Provider = Microsoft.Jet.OLEDB.4.0; " +
      "Data Source=" + FolderInfo.DataFolder + "\\elog.mdb;" +
      "Persist Security Info=False;";
  }

  // ========== methods ==========

  public bool UpdateRefDataCatalog(
    string tableId,
    int version) {

    string sqlRefDataCatalog =
    $"SELECT COUNT(*) FROM RefDataCatalog" +
    $"\r\n            WHERE TableID =ANY(SELECT TableID FROM RefDataCatalog WHERE TableID=@TableID" +
    $"\r\n                )";
    using (OleDbConnection conn = new OleDbConnection(connectionString)) {
      try {
        conn.Open();
        OleDbCommand oleDbCommand =
          new OleDbCommand(sqlRefDataCatalog, conn);

        _ = oleDbCommand.Parameters.AddWithValue(
          "@TableID", tableId);
        _ = oleDbCommand.Parameters.AddWithValue(
          "@Version", version);
        var loadDateTime = DateTime.Now.ToString();

        StringBuilder sbCmd = new StringBuilder();

        int result = Convert.ToInt32(
          oleDbCommand.ExecuteScalar());

        // A count of zero means no catalog row has this TableID yet, so a new row is inserted;
        // otherwise the existing row is updated.
        if (result == 0) {
          sbCmd.Append(
            "INSERT INTO RefDataCatalog ");
          sbCmd.Append(
            "([TableID], [Version], [LoadDateTime]) ");
          sbCmd.Append(
            "VALUES (@TableID, @version,@LoadDateTime) ");

          // The count query's parameters are cleared so they are not bound to the INSERT's
          // placeholders.
          oleDbCommand.Parameters.Clear();
          _ = oleDbCommand.Parameters.AddWithValue(
            "@TableID", tableId);
          _ = oleDbCommand.Parameters.AddWithValue(
            "@Version", version);
          _ = oleDbCommand.Parameters.AddWithValue(
            "@LoadDateTime", DateTime.Now.ToString());

          oleDbCommand.CommandText = sbCmd.ToString();

          oleDbCommand.ExecuteNonQuery();
        } else {
          sbCmd.Append(
            $"UPDATE RefDataCatalog ");
          sbCmd.Append(
            "SET [Version]=@Version, [LoadDateTime]=@LoadDateTime ");
          sbCmd.Append(
            "WHERE [TableID] = @TableID");

          // OleDb binds parameters by position, so they are added in placeholder order: Version
          // and LoadDateTime for SET, then TableID for WHERE.
          oleDbCommand.Parameters.Clear();
          _ = oleDbCommand.Parameters.AddWithValue(
            "@Version", version);
          _ = oleDbCommand.Parameters.AddWithValue(
            "@LoadDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
          _ = oleDbCommand.Parameters.AddWithValue(
            "@TableID", tableId);

          oleDbCommand.CommandText = sbCmd.ToString();

          oleDbCommand.ExecuteNonQuery();
        }
      } catch (Exception ex) {
        string s = ex.Message;
        // Errors are logged here and not rethrown.
        Logger.Log(
          $"FEJL i UpdateRefDataCatalog1:\r\n" + ex.Message + " ");
      }
    }

    return false;
  }

  #region RefDataCatalog methods

  public bool TableNotFound(string tableName) {
    List<string> tables = new List<string>();
    using (OleDbConnection conn = new OleDbConnection(connectionString)) {

      string[] restrictions = new string[4];
      // The fourth restriction is the table type, so only user tables are listed, without views or
      // system tables.
      restrictions[3] = "TABLE";
      try {
        conn.Open();
      } catch (Exception) {
        // If the database cannot be opened, the table is reported as found.
        return false;
      }
      DataTable schema = conn.GetSchema("Tables", restrictions);

      foreach (DataRow row in schema.Rows) {
        // Column 2 of the "Tables" schema holds the table name.
        tables.Add(row.ItemArray[2].ToString()!);
      }
    }

    return !tables.Exists(t => t == tableName);

  }
}
#endregion
