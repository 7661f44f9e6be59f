// When the term's assessments fall (suh_sigiedit.Form1): the week (aweekt) of each item in suh_s.mdb, editable.
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.suh_sigiedit
{
    public class Form1 : Form
    {
        /// <summary>
        /// With AllowUserToAddRows off, every row comes from a loaded record, so save never meets a
        /// row without a subject or key.
        /// </summary>
        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        public string Hakgi_com { get; set; }

        public Form1()
        {
            Text = "수행평가 시기";
            ClientSize = new System.Drawing.Size(640, 420);
            // Columns are subject, prim key, unit, content and week, and save reads cells 0, 1 and
            // 4 by position, so this order must stay.
            foreach (string c in new[] { "교과", "번호", "단원", "평가 내용", "주" }) grid.Columns.Add(c, c);
            // Only the week column, index 4, stays editable.
            for (int i = 0; i < 4; i++) grid.Columns[i].ReadOnly = true;
            // The key column is hidden but still carries prim for save.
            grid.Columns[1].Visible = false;
            grid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Button ok = new Button { Text = "저장", Dock = DockStyle.Bottom };
            // Saves before closing, and closing the form any other way writes nothing.
            ok.Click += (s, e) => { save(); Close(); };
            Controls.Add(grid);
            Controls.Add(ok);
        }

        OleDbConnection open()
        {
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            c.Open();
            return c;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OleDbConnection c = open();
            // The year in usd.ini picks the subjlong entry in orid.ini, a comma list in which each
            // name is a table in suh_s.mdb.
            foreach (string subj in IniControl.getIni(".\\orid.ini", "subjlong", IniControl.getIni(".\\usd.ini", "login", "ayear")).Split(','))
                try
                {
                    // Rows are filtered by Hakgi_com, so it must be set before the form loads, and
                    // a subject whose query fails adds no rows.
                    OleDbCommand cmd = new OleDbCommand("Select prim, sdan, anae, aweekt From " + subj + " Where ahak = ? order by sgno", c);
                    cmd.Parameters.AddWithValue("?", Hakgi_com);
                    OleDbDataReader r = cmd.ExecuteReader();
                    while (r.Read()) grid.Rows.Add(subj, r[0].ToString(), r[1].ToString(), r[2].ToString(), r[3].ToString());
                    r.Close();
                }
                catch { }
            c.Close();
        }

        void save()
        {
            OleDbConnection c = open();
            foreach (DataGridViewRow r in grid.Rows)
            {
                // The row's subject names the table, and prim picks the record.
                OleDbCommand cmd = new OleDbCommand("update " + r.Cells[0].Value + " set aweekt = ? where prim = ?", c);
                // An emptied week cell is stored as an empty string.
                cmd.Parameters.AddWithValue("?", (r.Cells[4].Value ?? "").ToString());
                cmd.Parameters.AddWithValue("?", int.Parse(r.Cells[1].Value.ToString()));
                cmd.ExecuteNonQuery();
            }
            c.Close();
        }
    }
}
