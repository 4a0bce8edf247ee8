// Stand-in for System.Data.OleDb over the Microsoft Jet 4.0 provider (MS Access elog.mdb; neither can
// run here, and Mono's own OleDbConnection kills the process at garbage collection): hands on to SQLite
// through stubs/Sqlite. Only the members the client's Model calls. The connection string's Data Source
// names the data file (a SQLite file under the name elog.mdb); where it does not exist it is made from
// elog.sql beside this assembly. It speaks Jet as the client sends it: IDENTITY(1,1), TOP n, DELETE *,
// =ANY, bare names and [@name] in VALUES as parameters, parameters bound by position; it reads back
// what Jet gives: COUNT and other whole numbers as Int32, column names without regard to case, numbers
// and dates that the code wrote as text in the user's culture as decimal and DateTime.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Elog.Stubs.Sqlite;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
        Boolean = 11, Variant = 12, Decimal = 14, TinyInt = 16, BigInt = 20, VarChar = 200, VarWChar = 202,
        DBDate = 133, DBTime = 134, DBTimeStamp = 135, Numeric = 131, LongVarWChar = 203, WChar = 130,
    }

    public sealed class OleDbConnection : IDisposable
    {
        readonly string file;
        internal SqliteConnection Sqlite;
        internal readonly List<OleDbDataReader> Readers = new List<OleDbDataReader>();

        public OleDbConnection(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                string[] kv = part.Split(new[] { '=' }, 2);
                if (kv.Length == 2 && string.Equals(kv[0].Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                    file = kv[1].Trim().Replace('\\', Path.DirectorySeparatorChar);
            }
            if (string.IsNullOrEmpty(file))
                throw new ArgumentException("The connection string names no Data Source.");
        }

        public ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        /// <summary>Opens the data file; makes it from the schema that ships with the client where it is missing.</summary>
        public void Open()
        {
            if (Sqlite != null)
                throw new InvalidOperationException("The connection is already open.");
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file))))
                throw new InvalidOperationException("Could not find file '" + file + "'.");
            // CodeBase: where the assembly was loaded from, also when a test runner shadow-copies it.
            string schema = Path.Combine(Path.GetDirectoryName(new Uri(typeof(OleDbConnection).Assembly.CodeBase).LocalPath), "elog.sql");
            Sqlite = SqliteHandOn.Open(file, schema);
            using (var cmd = Sqlite.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 10000";
                cmd.ExecuteNonQuery();
            }
        }

        public OleDbTransaction BeginTransaction()
        {
            if (Sqlite == null)
                throw new InvalidOperationException("The connection is not open.");
            return new OleDbTransaction(this, Sqlite.BeginTransaction());
        }

        /// <summary>GetSchema("Tables", {catalog, schema, name, type}) in OLE DB's layout: TABLE_CATALOG,
        /// TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE; the user's tables are of type TABLE.</summary>
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Only the Tables collection is known here.", nameof(collectionName));
            var table = new DataTable("Tables");
            foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                table.Columns.Add(column, typeof(string));
            using (var cmd = Sqlite.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        table.Rows.Add(null, null, r.GetString(0), "TABLE");
            }
            string[] want = restrictionValues ?? new string[0];
            foreach (DataRow row in table.Select())
                for (int i = 0; i < want.Length && i < 4; i++)
                    if (want[i] != null && !string.Equals(want[i], row[i] as string, StringComparison.OrdinalIgnoreCase))
                    {
                        table.Rows.Remove(row);
                        break;
                    }
            return table;
        }

        public void Dispose()
        {
            foreach (OleDbDataReader r in Readers.ToArray())
                r.Dispose();
            Sqlite?.Dispose();
            Sqlite = null;
        }
    }

    public sealed class OleDbTransaction : IDisposable
    {
        internal readonly OleDbConnection Connection;
        internal readonly SqliteTransaction Sqlite;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction sqlite)
        {
            Connection = connection;
            Sqlite = sqlite;
        }

        public void Commit() => Sqlite.Commit();

        public void Rollback() => Sqlite.Rollback();

        public void Dispose() => Sqlite.Dispose();
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Command())
                return cmd.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = Command();
            var reader = new OleDbDataReader(cmd.ExecuteReader(), cmd, Connection);
            Connection.Readers.Add(reader);
            return reader;
        }

        public object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.Read() ? r[0] : null;
        }

        public void Dispose() { }

        static readonly Regex identity = new Regex(@"\b(?:int|integer)\s+NOT\s+NULL\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase);
        static readonly Regex deleteStar = new Regex(@"\bDELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
        static readonly Regex equalsAny = new Regex(@"=\s*ANY\s*\(", RegexOptions.IgnoreCase);
        static readonly Regex bracketedParameter = new Regex(@"\[(@\w+)\]");
        static readonly Regex values = new Regex(@"\bVALUES\s*\(([^()']*)\)", RegexOptions.IgnoreCase);
        static readonly Regex bareName = new Regex(@"^\s*\[?[\p{L}_][\w]*\]?\s*$");
        static readonly Regex markers = new Regex(@"'(?:[^']|'')*'|@\w+|\?");

        /// <summary>Jet SQL to SQLite; the n-th parameter binds to the n-th marker, as Jet binds them.</summary>
        internal static string Translate(string sql)
        {
            sql = identity.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
            sql = deleteStar.Replace(sql, "DELETE FROM");
            sql = equalsAny.Replace(sql, " IN (");
            sql = bracketedParameter.Replace(sql, "$1");
            // Jet takes a name it doesn't know for a parameter: VALUES (@a, Navn, @c).
            sql = values.Replace(sql, m => "VALUES (" + string.Join(",", m.Groups[1].Value.Split(',').Select(v => bareName.IsMatch(v) ? "?" : v)) + ")");
            return sql;
        }

        SqliteCommand Command()
        {
            if (Connection?.Sqlite == null)
                throw new InvalidOperationException("The command needs an open connection.");
            string sql = Translate(CommandText);
            int count = markers.Matches(sql).Cast<Match>().Count(m => !m.Value.StartsWith("'"));
            var bound = Parameters.Items.Take(count).Select(p => new KeyValuePair<string, object>(p.ParameterName, p.Value ?? DBNull.Value));
            SqliteCommand cmd = SqliteHandOn.Command(Connection.Sqlite, sql, bound, true);
            if (Transaction != null)
                cmd.Transaction = Transaction.Sqlite;
            return cmd;
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public int Count => Items.Count;

        public OleDbParameter AddWithValue(string parameterName, object value) => Add(new OleDbParameter(parameterName, value));

        public OleDbParameter Add(string parameterName, OleDbType oleDbType) => Add(new OleDbParameter(parameterName, null));

        [Obsolete("Add(String parameterName, Object value) has been deprecated. Use AddWithValue(String parameterName, Object value).")]
        public OleDbParameter Add(string parameterName, object value) => Add(new OleDbParameter(parameterName, value));

        public void Clear() => Items.Clear();

        OleDbParameter Add(OleDbParameter p)
        {
            Items.Add(p);
            return p;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader rows;
        readonly SqliteCommand command;
        readonly OleDbConnection connection;
        readonly Dictionary<string, int> ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        internal OleDbDataReader(SqliteDataReader rows, SqliteCommand command, OleDbConnection connection)
        {
            this.rows = rows;
            this.command = command;
            this.connection = connection;
            for (int i = 0; i < rows.FieldCount; i++)
                if (!ordinals.ContainsKey(rows.GetName(i)))
                    ordinals.Add(rows.GetName(i), i);
        }

        public bool HasRows => rows.HasRows;

        public int FieldCount => rows.FieldCount;

        public bool Read() => rows.Read();

        public object this[string name] => this[Ordinal(name)];

        public object this[int i] => Value(i);

        public int GetInt32(int i) => Convert.ToInt32(Value(i));

        public bool IsDBNull(int i) => rows.IsDBNull(i);

        /// <summary>The .NET 5 DataReaderExtensions.IsDBNull(name) the client calls.</summary>
        public bool IsDBNull(string name) => rows.IsDBNull(Ordinal(name));

        public void Close() => Dispose();

        public void Dispose()
        {
            rows.Dispose();
            command.Dispose();
            connection.Readers.Remove(this);
        }

        int Ordinal(string name)
        {
            if (ordinals.TryGetValue(name, out int i))
                return i;
            throw new IndexOutOfRangeException(name);
        }

        static readonly Regex invariantNumber = new Regex(@"^\s*[-+]?\d*(\.\d+)?([eE][-+]?\d+)?\s*$");

        /// <summary>The value as Jet gives it: whole numbers as Int32 (where they fit), and numbers and dates
        /// the code wrote as text in the user's culture read back as decimal and DateTime.</summary>
        object Value(int i)
        {
            if (rows.IsDBNull(i))
                return DBNull.Value;
            Type type = rows.GetFieldType(i);
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(DateTime))
            {
                string text;
                try
                {
                    text = rows.GetString(i);
                }
                catch (InvalidCastException)
                {
                    // stored as a number, not as text: the provider's own value
                    return rows.GetValue(i);
                }
                if (type == typeof(DateTime))
                    return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime iso) && text.Contains("-") && text.IndexOf('-') == 4
                        ? iso : DateTime.Parse(text, CultureInfo.CurrentCulture);
                decimal number = invariantNumber.IsMatch(text)
                    ? decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture)
                    : decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
                return type == typeof(decimal) ? number : (object)Convert.ChangeType(number, type);
            }
            object v = rows.GetValue(i);
            if (v is long l && l >= int.MinValue && l <= int.MaxValue)
                return (int)l;
            return v;
        }
    }
}
