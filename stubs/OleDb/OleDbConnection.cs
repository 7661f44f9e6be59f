// Stand-in for System.Data.OleDb (Jet): the connection, over a SQLite file of the same name (Mono.Data.Sqlite).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        // One SQLite connection per file, shared by every OleDbConnection open on it: Jet lets one
        // connection write while another still reads, which separate SQLite connections would not.
        class Shared { public SqliteConnection Db; public int Users; }
        static readonly Dictionary<string, Shared> files = new Dictionary<string, Shared>();
        Shared shared;
        ExcelBook book;
        string file;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal SqliteConnection Db
        {
            get
            {
                if (book != null) return book.Db;
                if (shared == null) throw new InvalidOperationException("The connection is not open.");
                return shared.Db;
            }
        }

        public void Open()
        {
            if (shared != null || book != null) throw new InvalidOperationException("The connection was not closed.");
            Match m = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            file = Resolve(m.Groups[1].Value);
            if (Regex.IsMatch(ConnectionString, @"Excel|\.xlsx?\b", RegexOptions.IgnoreCase))
            {
                // Only .xlsx workbooks open in this stub and anything else throws, unlike the real
                // provider, which also opens .xls workbooks through Jet.
                if (!file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)) throw new OleDbException("Only .xlsx workbooks (Excel 12.0 Xml) are supported.", null);
                book = new ExcelBook(file);
                return;
            }
            lock (files)
            {
                if (!files.TryGetValue(file, out shared))
                    files[file] = shared = new Shared { Db = OpenFile(file) };
                shared.Users++;
            }
        }

        public void Close()
        {
            if (book != null) { book.Close(); book = null; }
            if (shared == null) return;
            lock (files)
                if (--shared.Users == 0)
                {
                    files.Remove(file);
                    try { shared.Db.Dispose(); } catch (SqliteException) { }
                }
            shared = null;
        }

        public void Dispose() { Close(); }

        // Tables: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE; Columns: ... TABLE_NAME, COLUMN_NAME (3), ..., ORDINAL_POSITION.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            bool columns = schema == OleDbSchemaGuid.Columns;
            var t = new DataTable();
            foreach (string c in (columns ? "TABLE_CATALOG TABLE_SCHEMA TABLE_NAME COLUMN_NAME COLUMN_GUID COLUMN_PROPID" : "TABLE_CATALOG TABLE_SCHEMA TABLE_NAME TABLE_TYPE").Split(' '))
                t.Columns.Add(c);
            if (columns) t.Columns.Add("ORDINAL_POSITION", typeof(long));
            // Only the third restriction, the table name, is applied here. Rows carry only these
            // few columns with null catalog and schema, and user tables only. The real method
            // applies every restriction, returns more columns, and also lists views and system
            // tables.
            string only = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            var names = new List<string>();
            using (var c = new SqliteCommand("select name from sqlite_master where type = 'table' and name not like 'sqlite%' order by name", Db))
            using (var r = c.ExecuteReader())
                while (r.Read())
                    if (only == null || string.Equals(only, r.GetString(0), StringComparison.OrdinalIgnoreCase)) names.Add(r.GetString(0));
            foreach (string n in names)
            {
                if (!columns) { t.Rows.Add(null, null, n, "TABLE"); continue; }
                using (var c = new SqliteCommand("pragma table_info([" + n + "])", Db))
                using (var r = c.ExecuteReader())
                    while (r.Read()) t.Rows.Add(null, null, n, r.GetString(1), null, null, Convert.ToInt64(r.GetValue(0)) + 1);
            }
            return t;
        }

        // Data Source with Windows separators, relative to the current folder; each part matched without case,
        // and a file still to be made is named in lower case like its script.
        internal static string Resolve(string source)
        {
            string f = Find(Path.GetFullPath(Regex.Replace(source.Trim().Trim('"'), @"[\\/]+", "/")));
            return File.Exists(f) ? f : Path.Combine(Path.GetDirectoryName(f), Path.GetFileName(f).ToLowerInvariant());
        }

        static string Find(string path)
        {
            if (File.Exists(path) || Directory.Exists(path)) return path;
            string dir = Path.GetDirectoryName(path), name = Path.GetFileName(path);
            if (string.IsNullOrEmpty(dir) || name == "") return path;
            dir = Find(dir);
            if (Directory.Exists(dir))
                foreach (string e in Directory.GetFileSystemEntries(dir))
                    if (string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase)) return e;
            return Path.Combine(dir, name);
        }

        // At the start every database of db/ that the data folder lacks is made, as the installed program has them all (its file copies need them).
        public static void MakeMissing()
        {
            foreach (string r in typeof(OleDbConnection).Assembly.GetManifestResourceNames())
                if (r.StartsWith("db/") && r.EndsWith(".sql"))
                {
                    string f = Resolve(r.Substring(3, r.Length - 7));
                    if (!File.Exists(f)) OpenFile(f).Dispose();
                }
        }

        // A database missing from the data folder is made from its script db/<file name>.sql; elsewhere it is an error as in Jet.
        internal static SqliteConnection OpenFile(string file)
        {
            string script = null;
            // A missing file in the current or program folder is created here from its embedded
            // script, whereas Jet would fail to find it.
            if (!File.Exists(file))
            {
                string dir = Path.GetDirectoryName(file);
                Stream s = dir == Path.GetFullPath(".") || dir == Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/')
                    ? typeof(OleDbConnection).Assembly.GetManifestResourceStream("db/" + Path.GetFileName(file) + ".sql") : null;
                if (s == null) throw new OleDbException("Could not find file '" + file + "'.", null);
                using (var r = new StreamReader(s)) script = r.ReadToEnd();
            }
            var db = new SqliteConnection("Data Source=" + file);
            db.Open();
            if (script != null)
                using (var c = new SqliteCommand(script, db)) c.ExecuteNonQuery();
            return db;
        }
    }

    public class OleDbException : DbException
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }
}
