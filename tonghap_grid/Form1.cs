// The big-theme manager (tonghap_grid.Form1) that 026 opens: add, rename and delete the terms' big themes (tong); it gathers no periods (Copydb stays false).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.tonghap_grid
{
    public class Form1 : Form
    {
        /// <summary>
        /// Term chooser: index 0 or 1 picks both the database file (sj1.mdb or sj2.mdb) and the
        /// hakgi value ("1학기" or "2학기") that fill, save and delete use, so every query follows the
        /// shown term.
        /// </summary>
        ComboBox hh = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        /// <summary>
        /// Row to focus when the form loads; -1 means none, and an index past the loaded rows is
        /// ignored.
        /// </summary>
        int select_idx = -1;
        public int Ee_djujae_idx { set { select_idx = value; } }
        /// <summary>
        /// Any value other than "2" selects the first term; setting it changes SelectedIndex, which
        /// runs fill and opens that term's database at once.
        /// </summary>
        public string Ee_hakgi { set { hh.SelectedIndex = value == "2" ? 1 : 0; } }
        public bool Dbchanged { get; private set; }
        public bool Copydb { get; private set; }
        public bool Ee_dajuae_dell { get; private set; }

        public Form1()
        {
            Text = "대주제 관리";
            Size = new System.Drawing.Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            hh.Items.AddRange(new object[] { "1학기", "2학기" });
            // The hidden ano column holds the tong key; it stays "" for rows added here and not
            // yet saved, which is how save and delete tell new rows from stored ones.
            grid.Columns.Add("ano", "ano");
            grid.Columns.Add("big_title", "대주제");
            grid.Columns.Add("sigi", "시기");
            grid.Columns[0].Visible = false;
            grid.Columns[1].Width = 300;
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            Button add = new Button { Text = "추가" }, del = new Button { Text = "삭제" }, save = new Button { Text = "저장" }, close = new Button { Text = "닫기" };
            add.Click += (s, e) => grid.Rows.Add("", "새 대주제", "");
            del.Click += (s, e) => delete();
            save.Click += (s, e) => this.save();
            close.Click += (s, e) => Close();
            p.Controls.AddRange(new Control[] { add, del, save, close });
            Controls.Add(grid);
            Controls.Add(hh);
            Controls.Add(p);
            hh.SelectedIndexChanged += (s, e) => fill();
            Load += (s, e) =>
            {
                // With no term set yet, choosing index 0 here triggers fill, so the rows exist
                // before the focus step below reads select_idx.
                if (hh.SelectedIndex < 0) hh.SelectedIndex = 0;
                if (select_idx >= 0 && select_idx < grid.Rows.Count) grid.CurrentCell = grid[1, select_idx];
            };
        }

        OleDbConnection open()
        {
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + (hh.SelectedIndex + 1) + ".mdb");
            c.Open();
            return c;
        }

        static void exec(OleDbConnection c, string sql, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, c);
            // OLE DB binds ? markers by position, not by name, so values must come in the order
            // their ? appear in sql.
            foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
            cmd.ExecuteNonQuery();
        }

        void fill()
        {
            grid.Rows.Clear();
            using (OleDbConnection c = open())
            {
                OleDbCommand cmd = new OleDbCommand("Select ano, big_title, sigi From tong Where hakgi = ? order by sigi, ano", c);
                cmd.Parameters.AddWithValue("?", (hh.SelectedIndex + 1) + "학기");
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) grid.Rows.Add(dr[0].ToString(), dr[1].ToString(), dr[2].ToString());
                dr.Close();
            }
        }

        /// <summary>Writes new and renamed themes; a blank title is skipped.</summary>
        void save()
        {
            // Commits the cell being typed in; without it the last edit would not be in
            // FormattedValue and would not be saved.
            grid.EndEdit();
            using (OleDbConnection c = open())
                foreach (DataGridViewRow r in grid.Rows)
                {
                    string ano = r.Cells[0].FormattedValue.ToString(), t = r.Cells[1].FormattedValue.ToString().Trim(), sigi = r.Cells[2].FormattedValue.ToString();
                    if (t == "") continue;
                    // Rows with no key are inserted under the shown term with an empty bigo; other
                    // rows are updated by key, e.g. ano "12" updates row 12.
                    if (ano == "") exec(c, "insert into tong (big_title, sigi, hakgi, bigo) values (?, ?, ?, '')", t, sigi, (hh.SelectedIndex + 1) + "학기");
                    else exec(c, "update tong set big_title = ?, sigi = ? where ano = ?", t, sigi, int.Parse(ano));
                }
            // Dbchanged is set even when every title was blank; the refill loads the keys of
            // inserted rows, so saving again updates them instead of inserting copies.
            Dbchanged = true;
            fill();
        }

        /// <summary>Deletes the selected theme with its lessons and event periods, and unlinks the lessons from the subject tables.</summary>
        void delete()
        {
            if (grid.CurrentRow == null) return;
            string ano = grid.CurrentRow.Cells[0].FormattedValue.ToString();
            if (ano != "")
            {
                if (MessageBox.Show(grid.CurrentRow.Cells[1].FormattedValue + " 대주제를 삭제할까요?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                string ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
                // Subject table names come from orid.ini for the login year, with "바,슬,즐" replaced
                // by "통" before the split; A and B are always added.
                List<string> tables = new List<string>(IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통").Split(','));
                tables.AddRange(new[] { "A", "B" });
                using (OleDbConnection c = open())
                {
                    // Links are cleared first because the subquery reads the tongnae rows that the
                    // next delete removes; entries "" and "error" are skipped.
                    foreach (string t in tables)
                        if (t != "" && t != "error") exec(c, "update " + t + " set sp_i = null where sp_i in (select seno from tongnae where ano = ?)", int.Parse(ano));
                    exec(c, "delete from tongnae where ano = ?", int.Parse(ano));
                    exec(c, "delete from tong_h where ano = ?", int.Parse(ano));
                    exec(c, "delete from tong where ano = ?", int.Parse(ano));
                }
                // Both flags are set only when a stored row was deleted.
                Dbchanged = Ee_dajuae_dell = true;
            }
            // A row that was never saved is dropped without asking and without touching the
            // database.
            grid.Rows.Remove(grid.CurrentRow);
        }
    }
}
