// The school's target hours of the grade, one row per subject and semester (gsisup.mdb gsisup or gsisup<grade>, as sisu reads them), edited and saved.
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace sisucom
{
    public class form_gijun : Form
    {
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb";
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// load sets both fields and save reads them, so save only works after the Load event has
        /// run.
        /// </summary>
        string ayear, table;

        public form_gijun()
        {
            Text = "학교 기준 시수";
            ClientSize = new Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
            grid.Columns.Add("subj", "과목");
            grid.Columns.Add("h1", "1학기");
            grid.Columns.Add("h2", "2학기");
            grid.Columns[0].ReadOnly = true;
            var ok = new Button { Text = "저장", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { save(); DialogResult = DialogResult.OK; };
            Controls.Add(grid);
            Controls.Add(ok);
            Load += (s, e) => load();
        }

        void load()
        {
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            string[] subj = dravalio.schoolmaster.inicls.IniControl.getIni(@".\orid.ini", "subjlong", ayear).Split(',');
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            object gc = new OleDbCommand("Select gc From gmemo Where gg = '0' ", Conn).ExecuteScalar();
            // When gmemo's row gg = '0' has gc "1", the shared table gsisup is used. For any other
            // value, or no row, the grade's own table is used: grade "3" gives gsisup3.
            table = gc != null && gc.ToString() == "1" ? "gsisup" : "gsisup" + ayear;
            // Each subject from orid.ini [subjlong] for the grade gets one row, with both terms
            // starting at "0" until the database fills them.
            foreach (string s in subj) grid.Rows.Add(s, "0", "0");
            for (int h = 1; h <= 2; h++)
            {
                OleDbCommand Cmd = new OleDbCommand("Select gsisuin From " + table + " where gyear = ? and ghakgi = ? order by gnum", Conn);
                Cmd.Parameters.AddWithValue("?", ayear);
                Cmd.Parameters.AddWithValue("?", h.ToString());
                OleDbDataReader rd = Cmd.ExecuteReader();
                // Hours are matched to grid rows by position in gnum order, not by subject name.
                // Database rows past the subject count are ignored, and rows with no match keep
                // "0".
                for (int i = 0; rd.Read() && i < subj.Length; i++) grid.Rows[i].Cells[h].Value = rd[0].ToString();
                rd.Close();
            }
            Conn.Close();
        }

        void save()
        {
            // EndEdit commits the cell still being edited, so its value is included in the save.
            grid.EndEdit();
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // Saving replaces every row of the grade in the table. The delete is followed by two
            // inserts per subject, one for each term.
            OleDbCommand Cmd = new OleDbCommand("delete From " + table + " where gyear = ?", Conn);
            Cmd.Parameters.AddWithValue("?", ayear);
            Cmd.ExecuteNonQuery();
            for (int h = 1; h <= 2; h++)
                foreach (DataGridViewRow r in grid.Rows)
                {
                    int n;
                    // An empty or non-numeric cell is saved as 0, because TryParse sets n to 0
                    // when it fails.
                    int.TryParse((r.Cells[h].Value ?? "").ToString(), out n);
                    Cmd = new OleDbCommand("insert into " + table + " (gyear, ghakgi, gsisuin, gsub) values (?, ?, ?, ?)", Conn);
                    // OleDb parameters are positional, so the values are added in the order of the
                    // ? marks: gyear, ghakgi, gsisuin, gsub.
                    foreach (object v in new object[] { ayear, h.ToString(), n, r.Cells[0].Value.ToString() }) Cmd.Parameters.AddWithValue("?", v);
                    Cmd.ExecuteNonQuery();
                }
            Conn.Close();
        }
    }
}
