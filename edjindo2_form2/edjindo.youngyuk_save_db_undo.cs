// edjindo's members: areas, rows, dates, save, undo/redo, examples, window place.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo
    {
        static readonly string[] area_letters = { "자", "동", "봉", "진", "안" };

        static readonly string[] area_tables = { "자율활동", "동아리활동", "봉사활동", "진로활동", "안전한생활" };

        // As 001 names the autonomous area when it fills the table (grades 1-4: 자율⋅자치활동).
        private string jayul_name { get { return ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4" ? "자율⋅자치활동" : "자율활동"; } }

        /// <summary>The grade from usd.ini, its areas in the area lists, and the restart flag that a locked table left.</summary>
        private void set_subj_year()
        {
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (IniControl.getIni(".\\setm.ini", "set", "ldb") == "1")
            {
                restart_form = true;
                IniControl.setIni(".\\setm.ini", "set", "ldb", "0");
            }
            List<string> areas = new List<string> { jayul_name, area_tables[1], area_tables[2], area_tables[3] };
            if (ayear == "1" || ayear == "2") areas.Remove("봉사활동");
            comboBox2.Items.Clear();
            comboBox2.Items.Add("전체");
            comboBox2.Items.AddRange(areas.ToArray());
            comboBox_ex.Items.Clear();
            comboBox_ex.Items.AddRange(areas.ToArray());
            Column9.Items.Clear();
            Column9.Items.AddRange(areas.ToArray());
            Column9.Items.Add(area_tables[4]);
        }

        /// <summary>An event row's area letter as the area's name.</summary>
        private string conv_to_youngyuk(string a)
        {
            int i = Array.IndexOf(area_letters, a);
            return i == 0 ? jayul_name : i > 0 ? area_tables[i] : "";
        }

        /// <summary>The autonomous area is named after the grade (1-2: 자율⋅자치활동).</summary>
        private void fix_yuounyuk_sj(OleDbConnection Conn)
        {
            OleDbCommand cmd = new OleDbCommand("update " + selected_subj + " set sgs = ? where sgs = ?", Conn);
            cmd.Parameters.AddWithValue("@sgs", jayul_name);
            cmd.Parameters.AddWithValue("@sgs2", jayul_name == "자율활동" ? "자율⋅자치활동" : "자율활동");
            cmd.ExecuteNonQuery();
        }

        /// <summary>Puts each dated 창 row's area letter on its year_table slot (both semesters); true when a slot changed.</summary>
        private bool fix_youngyuk_from_yeartable()
        {
            int n = 0;
            OleDbConnection Cony = new OleDbConnection(ConStr);
            Cony.Open();
            foreach (string db in new[] { "sj1.mdb", "sj2.mdb" })
            {
                OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
                Conn.Open();
                OleDbDataReader rd = new OleDbCommand("Select sgno, sgs From 창 where sgno <> '' and sgs <> ''", Conn).ExecuteReader();
                while (rd.Read())
                {
                    string a = rd[1].ToString().Substring(0, 1);
                    if (Array.IndexOf(area_letters, a) < 0) continue;
                    OleDbCommand cmd = new OleDbCommand("update year_table set asubj = ? where anow = ? and asubj in ('자', '동', '봉', '진', '안') and asubj <> ?", Cony);
                    cmd.Parameters.AddWithValue("@asubj", a);
                    cmd.Parameters.AddWithValue("@anow", rd[0].ToString());
                    cmd.Parameters.AddWithValue("@asubj2", a);
                    n += cmd.ExecuteNonQuery();
                }
                rd.Close();
                Conn.Close();
            }
            Cony.Close();
            return n > 0;
        }

        /// <summary>With the date fixed, the selected rows' areas go to their slots only; the rows keep their places.</summary>
        private void apply_gridwiew_chang_yungyuk_to_year_table()
        {
            OleDbConnection Cony = new OleDbConnection(ConStr);
            Cony.Open();
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
            {
                string a = dataGridView1["Column9", c.RowIndex].FormattedValue.ToString();
                if (a == "" || is_hjg(c.RowIndex) == "1") continue;
                OleDbCommand cmd = new OleDbCommand("update year_table set asubj = ? where anow = ?", Cony);
                cmd.Parameters.AddWithValue("@asubj", a.Substring(0, 1));
                cmd.Parameters.AddWithValue("@anow", dataGridView1["Column_sgno", c.RowIndex].FormattedValue.ToString());
                cmd.ExecuteNonQuery();
            }
            Cony.Close();
            save_db();
        }

        private string get_st2(OleDbConnection Cony)
        {
            object st2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Cony).ExecuteScalar();
            return st2 == null ? "0" : st2.ToString();
        }

        /// <summary>The 창체 lesson slots of the semester (total_datachasi).</summary>
        private void set_jindo_sisu()
        {
            OleDbConnection Cony = new OleDbConnection(ConStr);
            Cony.Open();
            string sql = "Select count(ano) From year_table Where asubj in ('자', '동', '봉', '진', '안') and ailsu in ('1', '5') and ano " + (get_hakgi() == "1" ? "<" : ">=") + " " + get_st2(Cony);
            total_datachasi = (int)new OleDbCommand(sql, Cony).ExecuteScalar();
            Cony.Close();
        }

        /// <summary>Each row's header shows its slot (week, date (weekday), period): a 창체 slot, or any slot for an event hour.</summary>
        private void load_month_day()
        {
            if (!stokk) return;
            Dictionary<string, string[]> slot = new Dictionary<string, string[]>();
            OleDbConnection Cony = new OleDbConnection(ConStr);
            Cony.Open();
            OleDbDataReader rd = new OleDbCommand("Select anow, aweekt, adate, aday, achasi, asubj From year_table", Cony).ExecuteReader();
            while (rd.Read()) slot[rd[0].ToString()] = new[] { rd[1] + "주 " + rd[2] + "(" + rd[3] + ")-" + rd[4], rd[5].ToString() };
            rd.Close();
            Cony.Close();
            dataGridView1.TopLeftHeaderCell.Value = "월.일-교시";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string[] s;
                slot.TryGetValue(dataGridView1[xcolumn_idx, i].FormattedValue.ToString(), out s);
                dataGridView1.Rows[i].HeaderCell.Value = s != null && (is_hjg(i) == "1" || Array.IndexOf(area_letters, s[1]) >= 0) ? s[0] : "";
            }
        }

        /// <summary>"" a lesson, "1" an event hour, "2" theme integration, "3" a date-locked lesson.</summary>
        private string is_hjg(int i)
        {
            string h = dataGridView1[xcolumn_spi, i].FormattedValue.ToString();
            if (h != "") return h == "h" ? "1" : "2";
            return dataGridView1["Column_sp1", i].FormattedValue.ToString() == "g" ? "3" : "";
        }

        private string conv_4_sgno(string a, ref int sson)
        {
            if (a != "") return a;
            sson++;
            return sson.ToString();
        }

        /// <summary>The stored sgno of a grid key: keys of undated rows (5001…) are stored empty.</summary>
        private string sgno_conv(string nn)
        {
            return nn.StartsWith("5") ? "" : nn;
        }

        /// <summary>"1" and three digits (7 gives "1007"), so that row and column sort as one number.</summary>
        private string conv_threeint(int aa)
        {
            return "1" + aa.ToString("000");
        }

        private void set_gridview_sno()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1[xcolumn_ano, i].Value = (i + 1).ToString();
        }

        /// <summary>Event hours sky blue, theme integration gold, date-locked lessons pale green.</summary>
        private void set_jujae_color()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string h = is_hjg(i);
                if (h != "") dataGridView1.Rows[i].DefaultCellStyle.BackColor = h == "1" ? Color.SkyBlue : h == "3" ? Color.PaleGreen : Color.Gold;
            }
        }

        /// <summary>A grid row's sno in the table: its place among the rows that are not event hours.</summary>
        private int get_hangsa_fix_sno(int idx)
        {
            int n = 0;
            for (int k = 0; k <= idx && k < dataGridView1.Rows.Count; k++) if (is_hjg(k) != "1") n++;
            return n;
        }

        /// <summary>The nearest row at or above idx that can move, or -1.</summary>
        private int fix_index_except_fixchasi_up(int idx)
        {
            if (idx >= dataGridView1.Rows.Count) return -1;
            for (int k = idx; k >= 0; k--) if (is_hjg(k) == "") return k;
            return -1;
        }

        private List<string> get_jujaetonghal_senolist()
        {
            List<int> rows = new List<int>();
            List<string> l = new List<string>();
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
                if (!rows.Contains(c.RowIndex) && is_hjg(c.RowIndex) == "2")
                {
                    rows.Add(c.RowIndex);
                    l.Add(dataGridView1[xcolumn_spi, c.RowIndex].FormattedValue.ToString());
                }
            return l;
        }

        /// <summary>The value to write into column col, or "ロ" when the column refuses it (an area not in the area list).</summary>
        private string gumsa_count(int col, string value)
        {
            DataGridViewComboBoxColumn c = dataGridView1.Columns[col] as DataGridViewComboBoxColumn;
            return c != null && value != "" && !c.Items.Contains(value) ? "ロ" : value;
        }

        private void set_selected_rows()
        {
            first_rowindex = dataGridView1.Rows.Count;
            last_roeindex = 0;
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
            {
                first_rowindex = Math.Min(first_rowindex, c.RowIndex);
                last_roeindex = Math.Max(last_roeindex, c.RowIndex);
            }
        }

        private void set_dell_rowbutton()
        {
            button_dell.Enabled = 선택된셀삭ToolStripMenuItem.Enabled = dataGridView1.Rows.Count > 0;
        }

        /// <summary>Event hours and theme-integration lessons are edited in their own menus; other cells in place.</summary>
        private void edit_selectt_jindo()
        {
            if (dataGridView1.SelectedCells.Count == 0) return;
            DataGridViewCell c = dataGridView1.SelectedCells[0];
            string h = is_hjg(c.RowIndex);
            if (h == "1" || h == "2")
            {
                show_popup_message(h == "1" ? "행사에 적용된 차시입니다. 내용은 <행사시간>에서 수정하세요." : "주제 통합으로 선택된 차시입니다. 내용을 수정하시려면 주제통합메뉴에서 수정하세요.", kjuclass.Form1.image_selection.Notify);
                c.ReadOnly = true;
            }
        }

        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 f = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.MiddleLetf)
            {
                kju_image_view = true,
                kju_image = icon,
                kju_Parent_location = Location,
                kju_Parent_size = Size,
                kju_X_move = -10
            };
            f.ShowDialog();
            f.Dispose();
        }

        private void re_load_data()
        {
            int n = dataGridView1.FirstDisplayedScrollingRowIndex;
            load_data();
            try { dataGridView1.FirstDisplayedScrollingRowIndex = n; } catch { }
        }

        // The merge, the split and the save change 창: an area's view takes its copy 창y from it again.
        private void re_load_data(OleDbConnection Conn)
        {
            int n = dataGridView1.FirstDisplayedScrollingRowIndex;
            copy_selected_yungyuk(Conn);
            load_data(Conn);
            try { dataGridView1.FirstDisplayedScrollingRowIndex = n; } catch { }
        }

        private void save_db()
        {
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            save_db(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Writes the grid back in its order: lessons by sno2 (sno 1..n in grid order), event hours' periods to 행 by its sno;
        /// with one area shown, 창y then goes back into 창.
        /// </summary>
        private void save_db(OleDbConnection Conn)
        {
            if (!stokk) return;
            dataGridView1.EndEdit();
            DataGridView g = dataGridView1;
            int sno = 1;
            for (int i = 0; i < g.Rows.Count; i++)
            {
                OleDbCommand cmd;
                if (is_hjg(i) == "1")
                {
                    cmd = new OleDbCommand("update 행 set scs = ?, sct = ? where sno = ?", Conn);
                    cmd.Parameters.AddWithValue("@scs", g["Column5", i].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@sct", g["Column6", i].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@sno", g["Column_sno2", i].FormattedValue.ToString());
                    cmd.ExecuteNonQuery();
                    save_hangsa_chasi = true;
                    continue;
                }
                cmd = new OleDbCommand("update " + selected_subj + " set sno = ?, sgs = ?, sdan = ?, ssub = ?, scs = ?, sct = ?, sjun = ?, stjun = ?, sp_t = ?, ayoung = ?, sgt = ?, sgno = ?, sp1 = ?, sp2 = ?, sp3 = ?, h = ? where sno2 = ?", Conn);
                cmd.Parameters.AddWithValue("@sno", sno++);
                foreach (string c in new[] { "Column9", "Column1", "Column2", "Column5", "Column6", "Column7", "Column3", "Column55", "Column_ayoung", "Column16" })
                    cmd.Parameters.AddWithValue("@" + c, g[c, i].FormattedValue.ToString());
                cmd.Parameters.AddWithValue("@sgno", sgno_conv(g[xcolumn_idx, i].FormattedValue.ToString()));
                foreach (string c in new[] { "Column_sp1", "Column_sp2", "Column_sp3", "Column_h" })
                    cmd.Parameters.AddWithValue("@" + c, g[c, i].FormattedValue.ToString());
                cmd.Parameters.AddWithValue("@sno2", g["Column_sno2", i].FormattedValue.ToString());
                cmd.ExecuteNonQuery();
            }
            save_selected_yungyuk(false, Conn);
            now_changed = false;
        }

        /// <summary>Saves as closing with "yes" does: the table, its dates again, and the schedule on close.</summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            save_db();
            set_jucha();
            copy_selected_yungyuk();
            re_load_data();
            set_toolstrip_label();
            data_changed = false;
            jucha_changed = true;
        }

        /// <summary>Rows of the example grid whose content is already in the table are tinted.</summary>
        private void set_sample_color()
        {
            List<string> l = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++) l.Add(dataGridView1["Column2", i].FormattedValue.ToString());
            foreach (DataGridViewRow r in dataGridView2.Rows)
                r.DefaultCellStyle.BackColor = l.Contains(r.Cells[3].FormattedValue.ToString()) ? Color.Lavender : Color.White;
        }

        /// <summary>The examples of the area (changche.mdb) for the semester, of all grades or of comboBox1's.</summary>
        private void load_data2()
        {
            dataGridView2.Rows.Clear();
            int a = comboBox_ex.Text == "" ? -1 : Array.IndexOf(area_letters, comboBox_ex.Text.Substring(0, 1));
            if (a < 0) return;
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            string grade = comboBox1.SelectedIndex > 0 ? " and y" + comboBox1.SelectedIndex + " = '1'" : "";
            OleDbCommand cmd = new OleDbCommand("Select sno, sgs, sdan, ssub, stjun, sjun, sgt, sp_t From " + area_tables[a] + " where y_h in ('0', ?)" + grade + " order by sdan, sun, sno", Conn);
            cmd.Parameters.AddWithValue("@y_h", get_hakgi());
            try
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    object[] v = new object[8];
                    for (int i = 0; i < 8; i++) v[i] = rd[i].ToString();
                    dataGridView2.Rows.Add(v);
                }
                rd.Close();
            }
            catch { }
            Conn.Close();
            dataGridView2.ClearSelection();
            set_sample_color();
        }

        /// <summary>Semester, area, lessons, event hours and the planned hours in the status bar.</summary>
        private void set_toolstrip_label()
        {
            int n = 0, h = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++) if (is_hjg(i) == "1") h++; else n++;
            bool h1 = get_hakgi() == "1";
            toolStripStatusLabel1.Text = get_hakgi() + "학기 " + comboBox2.Text;
            toolStripStatusLabel2.Text = "▶ 진도: " + n + "차시";
            toolStripStatusLabel3.Text = "▶ 행사: " + h + "시간";
            toolStripStatusLabel4.Text = "▶ 배정: " + total_datachasi + "시간";
            toolStripStatusLabel5.Text = "▶ 기준시수: " + (h1 ? changche_total_1hak_g : changche_total_2hak_g);
            toolStripStatusLabel6.Text = "▶ 행사시수: " + (h1 ? hangsa_total_1hak_h : hangsa_total_2hak_h);
        }

        // The per-activity hours window (ff_haldong) is opened by no code of this part; nothing to refresh.
        private void set_haldongsisu() { }

        // The cloud menu (contextMenuStrip3) has no handler in this part.
        private void set_cloude_buttonimage() { }

        /// <summary>Jet keeps a .ldb file beside an open .mdb: a leftover one means the tables are locked and the form must restart.</summary>
        private bool set_ldb_fix(bool clearstack)
        {
            return File.Exists("sj1.ldb") || File.Exists("sj2.ldb");
        }

        private void copy_db_to_user(string dbname)
        {
            if (userdir == "") userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            try { File.Copy(dbname, userdir + "\\" + dbname, true); } catch { }
        }

        private void copy_db_form_user(string dbname)
        {
            if (userdir == "") userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            try { File.Copy(userdir + "\\" + dbname, dbname, true); } catch { }
        }

        private void save_regi()
        {
            if (WindowState == FormWindowState.Minimized) return;
            try
            {
                RegistryKey k = Registry.CurrentUser.CreateSubKey(RegSetting);
                k.SetValue("positionX", Location.X);
                k.SetValue("positionY", Location.Y);
                k.SetValue("sizeX", Size.Width);
                k.SetValue("sizeY", Size.Height);
                k.SetValue("max", WindowState == FormWindowState.Maximized ? 1 : 0);
                k.Close();
            }
            catch { }
        }

        private void load_regi()
        {
            try
            {
                RegistryKey k = Registry.CurrentUser.OpenSubKey(RegSetting);
                if (k == null) return;
                Rectangle sc = Screen.PrimaryScreen.Bounds;
                Point p = new Point((int)k.GetValue("positionX"), (int)k.GetValue("positionY"));
                Size s = new Size((int)k.GetValue("sizeX"), (int)k.GetValue("sizeY"));
                if (p.X < sc.Width && p.Y < sc.Height) { StartPosition = FormStartPosition.Manual; Location = p; }
                if (s.Width > 100 && s.Height > 100 && s.Width < sc.Width && s.Height < sc.Height) Size = s;
                if ((int)k.GetValue("max") == 1) WindowState = FormWindowState.Maximized;
                k.Close();
            }
            catch { }
        }

        // Undo/redo: each snapshot is the files of backup_file_arr copied to back_dir as "<serial>_<i>".
        private void snap_db(string from, List<int> list)
        {
            Directory.CreateDirectory(back_dir);
            for (int i = 0; i < backup_file_arr.Length; i++)
                if (File.Exists(from + backup_file_arr[i])) File.Copy(from + backup_file_arr[i], back_dir + redo_current + "_" + i, true);
            list.Add(redo_current++);
            if (list.Count > db_saved_maxinum) list.RemoveAt(0);
        }

        private void backup_first_db()
        {
            try { if (Directory.Exists(back_dir)) Directory.Delete(back_dir, true); } catch { }
            Directory.CreateDirectory(back_dir);
        }

        private void backup_temp()
        {
            snap_db("", undo_db);
            redo_db.Clear();
        }

        /// <summary>As backup_temp, from the copies made in bin\ before a split or merge.</summary>
        private void backup_db_undoredo2()
        {
            snap_db("bin\\", undo_db);
            redo_db.Clear();
        }

        /// <summary>Puts back the last snapshot of from (keeping the present state in to), reloads, and scrolls as the snapshot's selection record says.</summary>
        private void undo_redo(List<int> from, List<int> to, Stack<string> rec)
        {
            if (from.Count == 0) return;
            snap_db("", to);
            int n = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            for (int i = 0; i < backup_file_arr.Length; i++)
                if (File.Exists(back_dir + n + "_" + i)) File.Copy(back_dir + n + "_" + i, backup_file_arr[i], true);
            if (comboBox2.Text != "전체") copy_selected_yungyuk();
            load_data();
            try { dataGridView1.FirstDisplayedScrollingRowIndex = int.Parse(rec.Pop().Split('-')[4]); } catch { }
            data_changed = jucha_changed = true;
            set_toolstrip_label();
        }

        private void pictureBox_undo_Click(object sender, EventArgs e)
        {
            re_select_cells(false);
            undo_redo(undo_db, redo_db, stack_un1);
        }

        private void pictureBox_redo_Click(object sender, EventArgs e)
        {
            re_select_cells(true);
            undo_redo(redo_db, undo_db, stack_re1);
        }
    }
}
