// Stand-in support for the database hosts that can't run here (SQL Server for 005, MS Access/Jet for the
// client): the one hand-on to SQLite, through Mono's Mono.Data.Sqlite, that the SqlClient and OleDb
// stand-ins share. It opens the file, makes it from a schema file when missing, runs a command and
// reads its rows. Each stand-in translates its own dialect first; what both dialects share is here.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Elog.Stubs.Sqlite
{
    internal static class SqliteHandOn
    {
        /// <summary>Environment variable naming the folder of the SQLite files; by default the working directory.</summary>
        public const string FolderVariable = "ELOG_SQLITE_FOLDER";

        static readonly object creating = new object();

        /// <summary>The SQLite file that stands in for the named database: {database}.db in the folder.</summary>
        public static string FileFor(string database)
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            return Path.Combine(string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder, database + ".db");
        }

        /// <summary>Opens the file; when it doesn't exist, makes it and runs the schema file in it.</summary>
        public static SqliteConnection Open(string file, string schemaFile)
        {
            lock (creating)
            {
                bool create = !File.Exists(file);
                if (create)
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                var conn = new SqliteConnection("Data Source=" + file + ";Version=3");
                conn.Open();
                if (create)
                {
                    try
                    {
                        using (var tx = conn.BeginTransaction())
                        using (var cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = File.ReadAllText(schemaFile);
                            cmd.ExecuteNonQuery();
                            tx.Commit();
                        }
                    }
                    catch
                    {
                        conn.Dispose();
                        File.Delete(file);
                        throw;
                    }
                }
                return conn;
            }
        }

        static readonly Regex markers = new Regex(@"'(?:[^']|'')*'|@\w+|\?");
        static readonly Regex top = new Regex(@"\bSELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        static readonly Regex insertWithoutColumns = new Regex(@"\bINSERT\s+INTO\s+\[?(\w+)\]?\s+VALUES\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// A command on conn for sql (already in SQLite's dialect but for what this class translates).
        /// byPosition: the n-th value binds to the n-th marker (@name or ?), as Jet does; else by name.
        /// </summary>
        public static SqliteCommand Command(SqliteConnection conn, string sql, IEnumerable<KeyValuePair<string, object>> values, bool byPosition)
        {
            if (byPosition)
                sql = markers.Replace(sql, m => m.Value.StartsWith("'") ? m.Value : "?");
            var cmd = conn.CreateCommand();
            cmd.CommandText = Translate(conn, sql);
            foreach (var v in values)
                cmd.Parameters.Add(byPosition ? new SqliteParameter { Value = v.Value } : new SqliteParameter(v.Key, v.Value));
            return cmd;
        }

        /// <summary>Adds the reader's rows to the table as a data adapter's Fill does: missing columns are
        /// added by name and type, without the keys and NOT NULLs of the tables read. Returns how many.</summary>
        public static int Fill(SqliteDataReader rows, DataTable table)
        {
            for (int i = 0; i < rows.FieldCount; i++)
                if (!table.Columns.Contains(rows.GetName(i)))
                    table.Columns.Add(rows.GetName(i), rows.GetFieldType(i));
            int count = 0;
            var values = new object[rows.FieldCount];
            for (; rows.Read(); count++)
            {
                rows.GetValues(values);
                DataRow row = table.NewRow();
                for (int i = 0; i < values.Length; i++)
                    row[rows.GetName(i)] = values[i];
                table.Rows.Add(row);
            }
            return count;
        }

        /// <summary>What SQL Server and Jet share and SQLite lacks: SELECT TOP n, and INSERT INTO t VALUES
        /// with no column list, which leaves out the table's identity (autoincrement) column.</summary>
        static string Translate(SqliteConnection conn, string sql)
        {
            sql = insertWithoutColumns.Replace(sql, m => "INSERT INTO [" + m.Groups[1].Value + "] (" + string.Join(", ", ValueColumns(conn, m.Groups[1].Value)) + ") VALUES");
            Match t = top.Match(sql);
            if (t.Success)
                sql = top.Replace(sql, "SELECT $1", 1).TrimEnd(' ', ';', '\r', '\n') + " LIMIT " + t.Groups[2].Value;
            return sql;
        }

        /// <summary>The table's columns in order, without its INTEGER PRIMARY KEY (the identity).</summary>
        static List<string> ValueColumns(SqliteConnection conn, string table)
        {
            var columns = new List<string>();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "PRAGMA table_info([" + table + "])";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (!(System.Convert.ToInt32(r["pk"]) == 1 && string.Equals(r["type"].ToString(), "INTEGER", StringComparison.OrdinalIgnoreCase)))
                            columns.Add("[" + r["name"] + "]");
            }
            return columns;
        }
    }
}
