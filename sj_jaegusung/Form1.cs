// The reorganisation status (sj_jaegusung): the lessons whose note (stjun) marks them reorganised (◆재구성…), and its print dialog.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sj_jaegusung
{
    public class Form1 : Form
    {
        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        /// <summary>The subject whose lessons are listed: a table code, "subject-grade-class" of a specialist, or "" for all.</summary>
        public string Ee_sub { get; set; }

        /// <summary>
        /// This constructor adds no grid columns or handlers, so load_db can be called without
        /// building the window.
        /// </summary>
        public Form1(int anyok) { }

        public Form1()
        {
            Text = "재구성 현황";
            Size = new Size(900, 500);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string h in new[] { "학기", "과목", "단원", "학습 내용", "차시", "재구성" }) grid.Columns.Add(h, h);
            Controls.Add(grid);
            Load += (s, e) =>
            {
                // With "음악-3-2", p is [음악, 3, 2], and the table name becomes p[1] + first
                // character of p[0] + "_" + p[2], which is "3음_2".
                string[] p = (Ee_sub ?? "").Split('-');
                // With fewer than three parts, an empty or null Ee_sub gives null, which means all
                // tables. Any other value is used as the table name directly.
                List<string> subjs = p.Length >= 3 ? new List<string> { p[1] + p[0][0] + "_" + p[2] } : Ee_sub == "" || Ee_sub == null ? null : new List<string> { Ee_sub };
                // Semester "1" reads sj1.mdb and "2" reads sj2.mdb, because load_db builds the
                // file name from hakgi.
                foreach (string h in new[] { "1", "2" })
                    foreach (string r in load_db(h, subjs, true))
                    {
                        string[] f = r.Split('も');
                        // The columns get, in order: semester, table name, sdan, ssub, "scs/sct"
                        // and stjun. The remaining fields of each record are not shown.
                        grid.Rows.Add(h, f[0], f[1], f[2], f[3], f[4]);
                    }
            };
        }

        /// <summary>
        /// The reorganised lessons of semester hakgi in the tables subjlist (null or empty: all), each
        /// "tableもsdanもssubもscs/sctもstjunもsp3もsgnoもsgsも1".
        /// </summary>
        public List<string> load_db(string hakgi, List<string> subjlist, bool anyok)
        {
            List<string> l = new List<string>();
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb"))
            {
                c.Open();
                // When no list is given, table names are taken from the schema's third column (the
                // table name). Tables named 행, tables starting with "tong" and tables ending in
                // "mm" or "cc" are excluded.
                if (subjlist == null || subjlist.Count == 0)
                    subjlist = c.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows.Cast<System.Data.DataRow>()
                        .Select(r => r[2].ToString()).Where(t => t != "행" && !t.StartsWith("tong") && !t.EndsWith("mm") && !t.EndsWith("cc")).ToList();
                foreach (string t in subjlist)
                {
                    OleDbDataReader r;
                    // A table name cannot be bound as a parameter, so it is concatenated into the
                    // SQL. Tables that fail the query, for example because they lack these
                    // columns, are skipped by the catch. Results come in sno order.
                    try { r = new OleDbCommand("Select sdan, ssub, scs, sct, stjun, sp3, sgno, sgs From " + t + " Where stjun like '%재구성%' order by sno", c).ExecuteReader(); }
                    catch { continue; }
                    while (r.Read())
                        l.Add(t + "も" + r[0] + "も" + r[1] + "も" + r[2] + "/" + r[3] + "も" + r[4] + "も" + r[5] + "も" + r[6] + "も" + r[7] + "も1");
                    r.Close();
                }
            }
            return l;
        }
    }

    /// <summary>Prints the reorganisation status of a semester as a document.</summary>
    public class Form2_printjae : Form
    {
        public Form2_printjae()
        {
            Text = "재구성 현황 출력";
            ClientSize = new Size(260, 80);
            StartPosition = FormStartPosition.CenterParent;
            ComboBox h = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10) };
            h.Items.AddRange(new object[] { "1학기", "2학기" });
            h.SelectedIndex = 0;
            Button b = new Button { Text = "출 력", Location = new Point(150, 10) };
            b.Click += (s, e) =>
            {
                string y = IniControl.getIni(".\\usd.ini", "login", "ayear");
                // The subject list is the orid.ini entry under section subj for the logged-in
                // grade, split on commas. Empty items and the literal "error" are dropped.
                List<string> subjs = IniControl.getIni(".\\orid.ini", "subj", y).Split(',').Where(x => x != "" && x != "error").ToList();
                // Combo index 0 gives semester "1" and index 1 gives "2". The window closes after
                // the document call returns.
                new sm_hml_maker.Form1(1).hml_sj_jaegusung1_hap(y, (h.SelectedIndex + 1).ToString(), subjs);
                Close();
            };
            Controls.Add(h);
            Controls.Add(b);
        }
    }
}
