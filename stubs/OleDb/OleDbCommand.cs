// Stand-in for System.Data.OleDb (Jet): commands, readers and parameters over SQLite, with the Jet SQL forms that SQLite lacks translated.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static int aliases;
        readonly string sql;
        readonly OleDbConnection conn;

        public OleDbCommand(string cmdText, OleDbConnection connection) { sql = cmdText; conn = connection; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbDataReader ExecuteReader() { return Run(c => new OleDbDataReader(c)); }

        // SELECT … INTO answers the rows it copied, as Jet does.
        public int ExecuteNonQuery()
        {
            return Run(c =>
            {
                using (c)
                {
                    int n = c.ExecuteNonQuery();
                    Match m = Regex.Match(c.CommandText, @"^\s*create table (\S+) as select", I);
                    return m.Success ? Convert.ToInt32(new SqliteCommand("select count(*) from " + m.Groups[1].Value, c.Connection).ExecuteScalar()) : n;
                }
            });
        }

        public object ExecuteScalar() { return Run(c => { using (c) return OleDbDataReader.Jet(c.ExecuteScalar()); }); }

        /// <summary>
        /// Dispose does nothing in this stub, unlike OleDbCommand, which releases its resources
        /// when disposed.
        /// </summary>
        public void Dispose() { }

        internal T Run<T>(Func<SqliteCommand, T> run)
        {
            SqliteConnection db = conn.Db;
            var attached = new List<string>();
            try
            {
                string s = Translate(db, attached);
                Match m = Regex.Match(s, @"^\s*alter\s+table\s+(.+?)\s+(?:add\s+primary\s+key\s*\(\s*(.+?)\s*\)|alter\s+column\s+(\S+)\s+(.+?))\s*$", I);
                if (m.Success)
                {
                    Rebuild(db, m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value, m.Groups[2].Success ? null : m.Groups[4].Value);
                    return default(T);
                }
                var c = new SqliteCommand(s, db);
                foreach (OleDbParameter p in Parameters)
                    c.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
                return run(c);
            }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            finally
            {
                foreach (string a in attached)
                    try { Exec(db, "detach database " + a); } catch (SqliteException) { }
            }
        }

        // Outside string literals only: `t IN 'file.mdb'` -> alias.t on the attached file, names starting with a
        // digit (5국_2, 3cc) or all digits after FROM/INTO/UPDATE/TABLE/JOIN (32) bracketed, Jet DDL types memo/counter, `SELECT … INTO t FROM` -> CREATE TABLE t AS SELECT,
        // and `INSERT INTO t SELECT a, b FROM` given its column list (Jet matches the columns by name).
        string Translate(SqliteConnection db, List<string> attached)
        {
            string[] parts = Regex.Split(sql, "('(?:[^']|'')*')");
            bool ddl = Regex.IsMatch(sql, @"^\s*(create|alter)\s", I);
            for (int i = 0; i < parts.Length; i += 2)
            {
                string p = Regex.Replace(parts[i], @"(?<![\w\[.])\d+[^\W\d]\w*", "[$0]");
                p = Regex.Replace(p, @"\b(from|into|update|table|join)(\s+)(\d+)\b", "$1$2[$3]", I);
                if (ddl) p = Regex.Replace(Regex.Replace(p, @"\bmemo\b", "text", I), @"\bcounter\b", "integer", I);
                Match m = Regex.Match(p, @"(\S+)\s+in\s*$", I);
                if (m.Success && i + 1 < parts.Length)
                {
                    string a = "jet" + ++aliases, f = parts[i + 1];
                    f = OleDbConnection.Resolve(f.Substring(1, f.Length - 2).Replace("''", "'"));
                    if (!IO.File.Exists(f)) OleDbConnection.OpenFile(f).Dispose();
                    Exec(db, "attach database '" + f.Replace("'", "''") + "' as " + a);
                    attached.Add(a);
                    p = p.Substring(0, m.Index) + a + "." + m.Groups[1].Value + " ";
                    parts[i + 1] = "";
                }
                parts[i] = p;
            }
            // SELECT * INTO keeps the source's columns as declared, its AutoNumber among them, as Jet does.
            Match all = Regex.Match(parts[0], @"^\s*select\s+\*\s+into\s+(\S+)\s+from\s+(\S+)", I);
            string src = all.Success ? new SqliteCommand("select sql from sqlite_master where type = 'table' and name = '" + all.Groups[2].Value.Trim('[', ']') + "'", db).ExecuteScalar() as string : null;
            if (src != null)
            {
                Exec(db, Regex.Replace(src, @"^\s*create\s+table\s+(""[^""]*""|\[[^\]]*\]|\S+)", "create table " + all.Groups[1].Value, I));
                parts[0] = "insert into " + all.Groups[1].Value + " select * from " + parts[0].Substring(all.Groups[2].Index);
            }
            parts[0] = Regex.Replace(parts[0], @"^\s*select\s+(.*?)\s+into\s+(\S+)\s+from\b", "create table $2 as select $1 from", I);
            parts[0] = Regex.Replace(parts[0], @"^\s*insert\s+into\s+(\S+)\s+select\s+(?!\*)(.*?)\s+from\b", "insert into $1 ($2) select $2 from", I);
            return string.Concat(parts);
        }

        // ALTER TABLE … ADD PRIMARY KEY(col) / ALTER COLUMN col type: SQLite has neither, so the table is made anew.
        static void Rebuild(SqliteConnection db, string table, string col, string type)
        {
            var defs = new List<string>();
            string pk = null;
            using (var c = new SqliteCommand("pragma table_info(" + table + ")", db))
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    string n = r.GetString(1), t = r.IsDBNull(2) ? "" : r.GetString(2);
                    bool me = string.Equals(n, col.Trim('[', ']'), StringComparison.OrdinalIgnoreCase);
                    if (me && type != null) t = type;
                    if (me && type == null && Regex.IsMatch(t, "int|num", RegexOptions.IgnoreCase)) t = "integer primary key";
                    else if (me && type == null || Convert.ToInt32(r.GetValue(5)) > 0) pk = (pk == null ? "" : pk + ", ") + "[" + n + "]";
                    defs.Add("[" + n + "] " + t + (r.IsDBNull(4) ? "" : " default " + r.GetValue(4)));
                }
            if (defs.Count == 0) throw new OleDbException("The table '" + table + "' does not exist.", null);
            if (pk != null) defs.Add("primary key(" + pk + ")");
            string tmp = "[" + table.Trim('[', ']') + "_jet]";
            Exec(db, "savepoint jet");
            try
            {
                Exec(db, "create table " + tmp + " (" + string.Join(", ", defs) + ")");
                Exec(db, "insert into " + tmp + " select * from " + table);
                Exec(db, "drop table " + table);
                Exec(db, "alter table " + tmp + " rename to " + table);
                Exec(db, "release jet");
            }
            catch { Exec(db, "rollback to jet"); Exec(db, "release jet"); throw; }
        }

        static void Exec(SqliteConnection db, string s)
        {
            using (var c = new SqliteCommand(s, db)) c.ExecuteNonQuery();
        }
    }

    public class OleDbDataReader : IDisposable
    {
        readonly SqliteCommand cmd;
        readonly SqliteDataReader r;

        internal OleDbDataReader(SqliteCommand c) { cmd = c; r = c.ExecuteReader(); HasRows = r.HasRows; }

        public bool HasRows { get; }

        public object this[int i] { get { return GetValue(i); } }

        public object this[string name] { get { return GetValue(r.GetOrdinal(name)); } }

        public bool Read()
        {
            if (r.IsClosed) return false;
            // When the rows run out, this stub closes the reader and disposes its command, unlike
            // OleDb, where the reader stays open until Close is called.
            try { if (r.Read()) return true; }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            Close();
            return false;
        }

        object GetValue(int i) { return Jet(r.GetValue(i)); }

        /// <summary>
        /// Convert.ToInt32 converts any convertible value here, whereas OleDbDataReader.GetInt32
        /// throws unless the column already holds an Int32.
        /// </summary>
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }

        /// <summary>
        /// A DBNull field gives an empty string here through Convert.ToString, whereas
        /// OleDbDataReader.GetString throws on DBNull.
        /// </summary>
        public string GetString(int i) { return Convert.ToString(GetValue(i)); }

        public void Close() { r.Close(); cmd.Dispose(); }

        public void Dispose() { Close(); }

        // Jet reads whole numbers (COUNT, Long columns) as Int32, and the code casts them with (int).
        internal static object Jet(object v)
        {
            return v is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : v;
        }
    }

    public class OleDbParameter
    {
        public object Value { get; set; }
    }

    // Jet binds parameters by position: the names are not used.
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var p = new OleDbParameter { Value = value };
            Add(p);
            return p;
        }

        /// <summary>
        /// The OleDbType is ignored in this stub, whereas OleDb keeps it on the new parameter.
        /// </summary>
        public OleDbParameter Add(string parameterName, OleDbType type) { return AddWithValue(parameterName, null); }
    }

    public enum OleDbType { LongVarWChar = 203 }

    public class OleDbDataAdapter
    {
        readonly string sql, connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            sql = selectCommandText;
            connectionString = selectConnectionString;
        }

        public int Fill(DataTable dataTable)
        {
            using (var c = new OleDbConnection(connectionString))
            {
                c.Open();
                new OleDbCommand(sql, c).Run(x => { using (x) using (var r = x.ExecuteReader()) dataTable.Load(r); return 0; });
            }
            // This stub answers with the table's total row count, rows it held before included,
            // whereas DataAdapter.Fill answers only the rows it added or refreshed.
            return dataTable.Rows.Count;
        }
    }
}
