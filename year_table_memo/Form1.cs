// The month's memo window of the annual timetable (035): one note per lesson period of the month, kept in year_table.mdb binn (week, cell), as the weekly screen reads them.
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.year_table_memo
{
    /// <summary>
    /// Lists every lesson period of the chosen month with its note and writes edited notes back to
    /// binn. Each row's Tag carries the week key, the cell number and the note as loaded, so
    /// save_mm can tell which rows changed.
    /// </summary>
    public class Form1 : Form
    {
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly ComboBox combo_mm = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        /// <summary>
        /// Set while OnLoad picks the first month, so that selection change does not run load_mm;
        /// OnLoad then calls load_mm once itself.
        /// </summary>
        bool loading;

        public Form1()
        {
            Text = "월별 메모";
            ClientSize = new Size(460, 520);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string h in new[] { "날짜", "요일", "교시", "과목", "메모" }) grid.Columns.Add(h, h);
            // Only the memo column stays editable; date, weekday, period and subject are display
            // only.
            for (int i = 0; i < 4; i++) { grid.Columns[i].ReadOnly = true; grid.Columns[i].FillWeight = 15; }
            grid.Columns[4].FillWeight = 60;
            var save = new Button { Text = "저장", Width = 60 };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            // Months run in school-year order, March through February.
            foreach (int m in new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2 }) combo_mm.Items.Add(m.ToString());
            top.Controls.AddRange(new Control[] { new Label { Text = "월:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, combo_mm, save });
            Controls.Add(grid);
            Controls.Add(top);
            combo_mm.SelectedIndexChanged += (s, e) => { if (!loading) load_mm(); };
            save.Click += (s, e) => save_mm();
        }

        /// <summary>The month shown first ("3" … "2").</summary>
        public string Ee_mm { get; set; } = "3";
        /// <summary>True when a note was saved.</summary>
        public bool Ee_dbchanged { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            loading = true;
            // A month not in the list, or null, falls back to "3".
            combo_mm.SelectedItem = combo_mm.Items.Contains(Ee_mm) ? Ee_mm : "3";
            loading = false;
            load_mm();
        }

        void load_mm()
        {
            grid.Rows.Clear();
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // Only rows whose ailsu is '1', '5' or '4' are listed, in ano order, with the month
            // passed as a string parameter.
            OleDbCommand Cmd = new OleDbCommand("Select adate, aday, achasi, asubj, aweekt, ano From year_table Where amm = ? and ailsu in ('1', '5', '4') order by ano", Conn);
            Cmd.Parameters.AddWithValue("?", (string)combo_mm.SelectedItem);
            OleDbDataReader rd = Cmd.ExecuteReader();
            while (rd.Read())
            {
                // The binn cell number is ano minus one, wrapped at 60: ano 1 gives "0", ano 75
                // gives "14", ano 120 gives "59".
                string tagn = ((int.Parse(rd[5].ToString()) - 1) % 60).ToString();
                OleDbCommand Cmdn = new OleDbCommand("Select nae From binn Where weekt = ? and tagn = ?", Conn);
                Cmdn.Parameters.AddWithValue("?", rd[4].ToString());
                Cmdn.Parameters.AddWithValue("?", tagn);
                // ExecuteScalar gives null when binn has no note for this week and cell, which
                // shows as an empty memo.
                object nae = Cmdn.ExecuteScalar();
                // achasi is shown one higher, so a stored 0 appears as period 1.
                int r = grid.Rows.Add(rd[0].ToString(), rd[1].ToString(), (int.Parse(rd[2].ToString()) + 1).ToString(), rd[3].ToString(), nae == null ? "" : nae.ToString());
                grid.Rows[r].Tag = new[] { rd[4].ToString(), tagn, nae == null ? "" : nae.ToString() };
            }
            rd.Close();
            Conn.Close();
        }

        void save_mm()
        {
            // Commits a cell still being edited so its text is in Cells[4].Value before the rows
            // are compared.
            grid.EndEdit();
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            foreach (DataGridViewRow row in grid.Rows)
            {
                string[] t = (string[])row.Tag;
                string nae = (row.Cells[4].Value ?? "").ToString();
                // Rows whose memo equals the note loaded into the Tag are left untouched.
                if (nae == t[2]) continue;
                // The old note is deleted first, so a row ends with at most one note, and clearing
                // the memo simply removes it.
                OleDbCommand Cmd = new OleDbCommand("delete From binn Where weekt = ? and tagn = ?", Conn);
                Cmd.Parameters.AddWithValue("?", t[0]);
                Cmd.Parameters.AddWithValue("?", t[1]);
                Cmd.ExecuteNonQuery();
                if (nae != "")
                {
                    Cmd = new OleDbCommand("insert into binn (weekt, tagn, nae) values (?, ?, ?)", Conn);
                    Cmd.Parameters.AddWithValue("?", t[0]);
                    Cmd.Parameters.AddWithValue("?", t[1]);
                    Cmd.Parameters.AddWithValue("?", nae);
                    Cmd.ExecuteNonQuery();
                }
                // Recording the saved text means a second save does not write the same row again.
                t[2] = nae;
                Ee_dbchanged = true;
            }
            Conn.Close();
        }
    }
}
