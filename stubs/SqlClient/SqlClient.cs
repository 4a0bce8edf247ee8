// Stand-in for System.Data.SqlClient (SQL Server can't run here): hands on to SQLite through
// stubs/Sqlite. Only the members MSSqlDBLib calls. A connection string's Database (or Initial
// Catalog) names the SQLite file {Database}.db in $ELOG_SQLITE_FOLDER (by default the working
// directory), made from {Database}.sql beside this assembly when missing; no server is reached.
// Each command opens the file, runs and closes it again, so connections left open cost nothing.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Elog.Stubs.Sqlite;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        readonly string database;

        public SqlConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] kv = part.Split(new[] { '=' }, 2);
                if (kv.Length == 2 && Regex.IsMatch(kv[0].Trim(), "^(Database|Initial Catalog)$", RegexOptions.IgnoreCase))
                    database = kv[1].Trim();
            }
            if (string.IsNullOrEmpty(database))
                throw new ArgumentException("The connection string names no Database.");
        }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            using (OpenFile()) { }
            State = ConnectionState.Open;
        }

        public SqlCommand CreateCommand() => new SqlCommand(null, this);

        public void Dispose() => State = ConnectionState.Closed;

        internal SqliteConnection OpenFile()
        {
            // CodeBase: where the assembly was loaded from, also when a test runner shadow-copies it.
            string schema = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SqlConnection).Assembly.CodeBase).LocalPath), database + ".sql");
            return SqliteHandOn.Open(SqliteHandOn.FileFor(database), schema);
        }
    }

    public sealed class SqlCommand : IDisposable
    {
        readonly SqlConnection connection;

        internal SqlCommand(string commandText, SqlConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlDataReader ExecuteReader()
        {
            SqliteConnection conn = Open();
            try
            {
                return new SqlDataReader(Command(conn).ExecuteReader(CommandBehavior.CloseConnection));
            }
            catch
            {
                conn.Dispose();
                throw;
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = Command(conn))
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqlDataReader r = ExecuteReader())
                return r.Read() ? r[0] : null;
        }

        public void Dispose() { }

        SqliteConnection Open()
        {
            if (connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            return connection.OpenFile();
        }

        static readonly Regex scopeIdentity = new Regex(@";?\s*SELECT\s+SCOPE_IDENTITY\(\)", RegexOptions.IgnoreCase);
        static readonly Regex outputInserted = new Regex(@"\s+OUTPUT\s+INSERTED\.(\w+)", RegexOptions.IgnoreCase);

        /// <summary>T-SQL to SQLite: SELECT SCOPE_IDENTITY() (with or without a ';' before it) and
        /// OUTPUT INSERTED.col (which SQLite writes as RETURNING col at the end).</summary>
        SqliteCommand Command(SqliteConnection conn)
        {
            string sql = scopeIdentity.Replace(CommandText, "; SELECT last_insert_rowid()");
            Match output = outputInserted.Match(sql);
            if (output.Success)
                sql = sql.Remove(output.Index, output.Length).TrimEnd(' ', ';') + " RETURNING " + output.Groups[1].Value;
            return SqliteHandOn.Command(conn, sql, Parameters.Values, false);
        }
    }

    public sealed class SqlParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();

        public void AddWithValue(string parameterName, object value) => Values.Add(new KeyValuePair<string, object>(parameterName, value));
    }

    public sealed class SqlDataReader : IDisposable
    {
        internal readonly SqliteDataReader Rows;

        internal SqlDataReader(SqliteDataReader rows) => Rows = rows;

        public bool Read() => Rows.Read();

        public object this[string name] => Rows[name];

        internal object this[int i] => Rows[i];

        public bool IsDBNull(int i) => Rows.IsDBNull(i);

        public int GetInt32(int i) => Rows.GetInt32(i);

        public void Dispose() => Rows.Dispose();
    }

    public sealed class SqlDataAdapter
    {
        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public SqlCommand SelectCommand { get; }

        /// <summary>Adds the rows of SelectCommand to the table; returns how many.</summary>
        public int Fill(DataTable dataTable)
        {
            using (SqlDataReader r = SelectCommand.ExecuteReader())
                return SqliteHandOn.Fill(r.Rows, dataTable);
        }
    }
}
