// Stand-in for the ACE OLE DB provider's Excel workbooks (.xlsx, through EPPlus): each sheet is a table "<sheet>$" of
// text columns named by its first row, held in an in-memory SQLite database while the connection is open; the sheets
// are written back to the workbook when it closes after a change (INSERT on a sheet, as 008 and 012 send).
using System.IO;
using Mono.Data.Sqlite;
using OfficeOpenXml;

namespace System.Data.OleDb
{
    class ExcelBook
    {
        public readonly SqliteConnection Db = new SqliteConnection("Data Source=:memory:");
        readonly string file;
        long changes;

        public ExcelBook(string file)
        {
            if (!File.Exists(file)) throw new OleDbException("Could not find file '" + file + "'.", null);
            this.file = file;
            Db.Open();
            using (var p = new ExcelPackage(new FileInfo(file)))
                foreach (ExcelWorksheet ws in p.Workbook.Worksheets)
                {
                    var cols = new Collections.Generic.List<string>();
                    // Columns stop at the first empty header cell, and every value is read as the
                    // cell's displayed Text. Numbers and dates therefore come back as formatted
                    // strings, unlike ACE, which gives a column a type guessed from its rows.
                    for (int c = 1; ws.Dimension != null && c <= ws.Dimension.End.Column && ws.Cells[1, c].Text != ""; c++) cols.Add(ws.Cells[1, c].Text);
                    if (cols.Count == 0) cols.Add("F1");
                    Exec("create table [" + ws.Name + "$] ([" + string.Join("] text, [", cols) + "] text)");
                    for (int r = 2; ws.Dimension != null && r <= ws.Dimension.End.Row; r++)
                        using (var cmd = new SqliteCommand("insert into [" + ws.Name + "$] values (" + string.Join(", ", cols.ConvertAll(x => "?")) + ")", Db))
                        {
                            for (int c = 1; c <= cols.Count; c++) cmd.Parameters.Add(new SqliteParameter { Value = ws.Cells[r, c].Text });
                            cmd.ExecuteNonQuery();
                        }
                }
            changes = Changes();
        }

        long Changes() { using (var c = new SqliteCommand("select total_changes()", Db)) return Convert.ToInt64(c.ExecuteScalar()); }

        void Exec(string sql) { using (var c = new SqliteCommand(sql, Db)) c.ExecuteNonQuery(); }

        public void Close()
        {
            if (Changes() != changes)
                using (var p = new ExcelPackage(new FileInfo(file)))
                {
                    var tables = new Collections.Generic.List<string>();
                    using (var c = new SqliteCommand("select name from sqlite_master where type = 'table' and name like '%$'", Db))
                    using (var r = c.ExecuteReader())
                        while (r.Read()) tables.Add(r.GetString(0));
                    foreach (string t in tables)
                    {
                        string name = t.Substring(0, t.Length - 1);
                        ExcelWorksheet ws = p.Workbook.Worksheets[name] ?? p.Workbook.Worksheets.Add(name);
                        using (var c = new SqliteCommand("select * from [" + t + "]", Db))
                        using (var r = c.ExecuteReader())
                        {
                            for (int i = 0; i < r.FieldCount; i++) ws.Cells[1, i + 1].Value = r.GetName(i);
                            for (int row = 2; r.Read(); row++)
                                for (int i = 0; i < r.FieldCount; i++) ws.Cells[row, i + 1].Value = r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i));
                        }
                    }
                    p.Save();
                }
            Db.Dispose();
        }
    }
}
