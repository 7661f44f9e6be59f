// edjindo's members: undo/redo over DB snapshots, rows, paste, totals, print, clipboard.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.get_clipboard_html;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo
    {
        /// <summary>A missing image file gives a blank one (it must not stop the window).</summary>
        static System.Drawing.Image img(string file)
        {
            return dravalio.schoolmaster.school_schedule.ss_dlg.img(file);
        }

        /// <summary>002's progress-table buttons: 1 uploads this class's table, 2 downloads the school's shared one, as the cloud menu does.</summary>
        public void cloudform_open_call(int jj)
        {
            if (comboBox1 == null) { InitializeComponent(); set_subj_year(); load_hakgi_sub(); } // the headless constructors made no window
            if (jj == 1) 시간표올리기ToolStripMenuItem_Click(this, EventArgs.Empty);
            else down_hakgongsj();
        }

        /// <summary>The term's subjects (orid.ini [subj] of the grade) into one Excel workbook through 008, as 017's 학기 Excel menu asks.</summary>
        public void save_allsubj_execl()
        {
            var subj = new System.Collections.Generic.List<string>(inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Split(','));
            new exc_jindo.Form1(1).save_jindo_excel(subj, radioButton_hak1.Checked ? 1 : 2, false, ayear);
        }

        /// <summary>엑셀저장/엑셀불러오기: the subject (or the term's subjects) to or from a workbook of 008's NEIS form.</summary>
        private void excel(bool all, bool load)
        {
            save_db();
            Directory.CreateDirectory("excel");
            var subj = all ? new List<string>(inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Split(',')) : new List<string> { selected_subj };
            int hak = radioButton_hak2.Checked ? 2 : 1;
            string cur = Environment.CurrentDirectory, name = ayear + "학년_" + hak + "학기_" + (all ? "전과목" : comboBox1.Text) + "_진도표.xlsx";
            FileDialog d = load ? (FileDialog)new OpenFileDialog() : new SaveFileDialog { FileName = name };
            d.Filter = "엑셀파일 (*.xlsx)|*.xlsx";
            d.InitialDirectory = Path.Combine(cur, "excel");
            if (!load) new exc_jindo.Form1(1).save_jindo_excel(subj, hak, false, ayear);
            if (d.ShowDialog() == DialogResult.OK)
            {
                if (!load) File.Copy(Path.Combine(cur, "excel", "sampexl.xlsx"), d.FileName, true);
                else { re_select_cells(true); backup_temp(); new exc_jindo.Form1(1).load_jindo_excel(subj, hak, ayear, d.FileName); load_data(); data_changed = jucha_changed = true; }
            }
            Environment.CurrentDirectory = cur;
        }

        private bool hwpMenuMode = false;

        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            show_popup_message2(aa, icon);
        }

        private string get_hakgi()
        {
            if (radioButton_hak2 == null)
                return ConStr1.EndsWith("sj2.mdb") ? "2" : "1";
            return radioButton_hak2.Checked ? "2" : "1";
        }

        /// <summary>Jet keeps a .ldb file beside an open .mdb: a leftover one means the tables are locked and the form must restart.</summary>
        private bool set_ldb_fix(bool clearstack)
        {
            foreach (string f in new string[] { "sj1.ldb", "sj2.ldb" })
                if (File.Exists(f))
                {
                    if (clearstack) show_popup_message("자료가 잠겨있어서 되돌릴 수가 없습니다.", kjuclass.Form1.image_selection.refresh3);
                    return true;
                }
            return false;
        }

        /// <summary>"1" and three digits (7 gives "1007"), so that row and column sort as one number.</summary>
        private string conv_threeint(int aa)
        {
            return "1" + aa.ToString("000");
        }

        /// <summary>The value to write into column col, or "ロ" when the column refuses it (an area not in the area list).</summary>
        private string gumsa_count(int col, string value)
        {
            DataGridViewComboBoxColumn c = dataGridView1.Columns[col] as DataGridViewComboBoxColumn;
            if (c != null && value != "" && !c.Items.Contains(value))
                return "ロ";
            return value;
        }

        /// <summary>Renumbers sno 1..n in its order.</summary>
        private void arrange_sno(string subjj, OleDbConnection ConnSj)
        {
            List<string> ids = new List<string>();
            OleDbDataReader rd = new OleDbCommand("Select sno2 From " + subjj + " order by sno", ConnSj).ExecuteReader();
            while (rd.Read()) ids.Add(rd[0].ToString());
            rd.Close();
            for (int i = 0; i < ids.Count; i++)
            {
                OleDbCommand cmd = new OleDbCommand("update " + subjj + " set sno = ? where sno2 = ?", ConnSj);
                cmd.Parameters.AddWithValue("@sno", i + 1);
                cmd.Parameters.AddWithValue("@sno2", int.Parse(ids[i]));
                cmd.ExecuteNonQuery();
            }
        }

        private void set_dell_rowbutton()
        {
            button_dell.Enabled = 선택된셀삭ToolStripMenuItem.Enabled = dataGridView1.Rows.Count > 0;
        }

        /// <summary>Deletes the selected lesson rows (event, theme and date-locked rows stay): the grid is saved first, so a row's sno is its place among the lessons.</summary>
        private void dell_selected_row()
        {
            List<int> snos = new List<int>();
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
            {
                if (is_hjg(c.RowIndex) != "") continue;
                int sno = 0;
                for (int k = 0; k <= c.RowIndex; k++) if (is_hjg(k) != "1") sno++;
                if (!snos.Contains(sno)) snos.Add(sno);
            }
            if (snos.Count == 0) return;
            re_select_cells(true);
            backup_temp();
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            save_db(Conn);
            foreach (int sno in snos)
            {
                OleDbCommand cmd = new OleDbCommand("delete from " + selected_subj + " where sno = ?", Conn);
                cmd.Parameters.AddWithValue("@sno", sno);
                cmd.ExecuteNonQuery();
            }
            arrange_sno(selected_subj, Conn);
            OleDbConnection ConS = new OleDbConnection(ConStr);
            ConS.Open();
            set_selected_subj_jucha_new(get_hakgi(), ConS, Conn);
            ConS.Close();
            re_load_data(Conn);
            Conn.Close();
            data_changed = true;
            do_setchasi = true;
            set_dell_rowbutton();
            set_tonghap_sisu();
        }

        // Move up: button3_Click's counterpart.
        private void button2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.경고);
                return;
            }
            int top = dataGridView1.Rows.Count;
            foreach (DataGridViewCell c in dataGridView1.SelectedCells) top = Math.Min(top, c.RowIndex);
            if (fix_index_except_fixchasi_up(top - 1) < 0) return;
            if (!now_changed)
            {
                re_select_cells(true);
                backup_temp();
            }
            int fidx = dataGridView1.FirstDisplayedScrollingRowIndex;
            stok = false;
            isnotloading = false;
            bool rtok = moveup_selectcell(-1);
            isnotloading = true;
            dataGridView1.Focus();
            if (rtok)
            {
                try { dataGridView1.FirstDisplayedScrollingRowIndex = Math.Min(fidx, Math.Max(0, scell_fidx)); } catch { }
                set_dell_rowbutton();
                load_month_day();
                data_changed = true;
                do_setchasi = true;
                data_changed_timesave = true;
            }
            stok = true;
        }

        private void 복사하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataObject d = dataGridView1.GetClipboardContent();
            if (d != null) Clipboard.SetDataObject(d);
        }

        private void 붙여넣기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            past(false);
        }

        /// <summary>Clears the selected cells of lesson rows.</summary>
        private void 내용지우기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0) return;
            re_select_cells(true);
            backup_temp();
            foreach (DataGridViewCell c in dataGridView1.SelectedCells)
                if (is_hjg(c.RowIndex) == "" && !c.ReadOnly && !(c is DataGridViewComboBoxCell)) c.Value = "";
            save_db();
            data_changed = true;
        }

        private void 선택행짤라내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            복사하기ToolStripMenuItem_Click(sender, e);
            dell_selected_row();
        }

        /// <summary>Pastes the clipboard into the grid from the selection (all columns from the top with copyall) and saves the table.</summary>
        private void past(bool copyall)
        {
            if (dataGridView1.SelectedCells.Count == 0) return;
            re_select_cells(true);
            backup_temp();
            isnotloading = false;
            paste_html(copyall);
            isnotloading = true;
            save_db();
            data_changed = true;
            do_setchasi = true;
        }

        /// <summary>The whole clipboard text, line breaks removed, into the top-left selected cell.</summary>
        private void paste_text()
        {
            int r = dataGridView1.Rows.Count, c = dataGridView1.Columns.Count;
            foreach (DataGridViewCell x in dataGridView1.SelectedCells) { r = Math.Min(r, x.RowIndex); c = Math.Min(c, x.ColumnIndex); }
            string v = gumsa_count(c, Clipboard.GetText().Replace("\r\n", ""));
            if (v != "ロ" && is_hjg(r) == "")
                dataGridView1.Rows[r].Cells[c].Value = v;
        }

        /// <summary>Adds empty lessons at the end when the pasted table has more rows than the lesson rows from the selection down.</summary>
        private void paste_rows_other()
        {
            int n = 0;
            IDataObject d = Clipboard.GetDataObject();
            if (d.GetDataPresent(DataFormats.Html))
            {
                string doc = System.Text.Encoding.UTF8.GetString(Class1.GetHtml(d)).ToLower();
                for (int k = doc.IndexOf("<tr"); k != -1; k = doc.IndexOf("<tr", k + 3)) n++;
            }
            int r0 = dataGridView1.Rows.Count;
            foreach (DataGridViewCell x in dataGridView1.SelectedCells) r0 = Math.Min(r0, x.RowIndex);
            for (int i = r0; i < dataGridView1.Rows.Count; i++) if (is_hjg(i) == "") n--;
            if (n <= 0) return;
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            int sno = (int)new OleDbCommand("Select count(*) From " + selected_subj, Conn).ExecuteScalar();
            for (int i = 1; i <= n; i++)
            {
                OleDbCommand cmd = new OleDbCommand("insert into " + selected_subj + "(sno) values(?)", Conn);
                cmd.Parameters.AddWithValue("@sno", sno + i);
                cmd.ExecuteNonQuery();
            }
            load_data(Conn);
            Conn.Close();
            isnotloading = false;
        }

        /// <summary>
        /// The cells of the first table of the HTML on the clipboard (an HWP table copy), row by row; cols is set to its
        /// number of columns. Empty when the clipboard holds no table. Both callers pass false for the flag.
        /// </summary>
        public List<string> get_html_clipboard(bool copyall, ref int cols)
        {
            cols = 0;
            IDataObject d = Clipboard.GetDataObject();
            if (d == null || !d.GetDataPresent(DataFormats.Html)) return new List<string>();
            string doc = System.Text.Encoding.UTF8.GetString(Class1.GetHtml(d)).Replace("<TABLE", "<table").Replace("</TABLE>", "</table>")
                .Replace("</TR>", "</tr>").Replace("</TD>", "</td>").Replace("</P>", "</p>").Replace("<BR>", "<br>");
            if (!doc.Contains("</table>")) return new List<string>();
            doc = doc.Substring(doc.IndexOf("<table"));
            doc = doc.Substring(0, doc.IndexOf("</table>") + 8);
            string row = doc.Remove(doc.IndexOf("</tr>"));
            for (int k = row.IndexOf("</td>"); k != -1; k = row.IndexOf("</td>", k + 5)) cols++;
            return get_list_by_tap(doc);
        }

        /// <summary>Periods in the table against dated periods of the plan; for 통 the periods of 바, 슬, 즐.</summary>
        private void set_tonghap_sisu()
        {
            int n = 0, ba = 0, sl = 0, jul = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[xcolumn_spi, i].FormattedValue.ToString() == "h") continue;
                n++;
                if (selected_subj != "통") continue;
                string a = dataGridView1["Column10", i].FormattedValue.ToString();
                if (a == "바") ba++; else if (a == "슬") sl++; else if (a == "즐") jul++;
            }
            toolStripStatusLabel2.Text = "▶ 진도: " + n + "차시";
            toolStripStatusLabel3.Text = "▶ 배정: " + total_datachasi + "시간";
            toolStripStatusLabel_ba.Visible = toolStripStatusLabel_sl.Visible = toolStripStatusLabel_jul.Visible = selected_subj == "통";
            toolStripStatusLabel_ba.Text = "바 " + ba;
            toolStripStatusLabel_sl.Text = "슬 " + sl;
            toolStripStatusLabel_jul.Text = "즐 " + jul;
        }

        private void load_tong_schoolsisu()
        {
            tong_schoolsisu = new g_siilsu_get.Form1(1).get_school_psisu_hakgi(ayear == "" ? inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") : ayear, true);
        }

        private void button_print_MouseUp(object sender, MouseEventArgs e)
        {
            if (selected_subj == "통")
                contextMenuStrip8.Show(button_print, e.Location);
            else
                dodo_print();
        }

        /// <summary>The table of the subject as a document (바, 슬, 즐 apart or as 통).</summary>
        private void dodo_print()
        {
            save_db();
            string subj = selected_subj == "통" && print_basuljul ? "바,슬,즐" : comboBox1.Text;
            new simple_hy.Form1("vsj2", ayear) { Pjj_arg_hakgi = get_hakgi(), Pjj_arg1 = subj, Savefilename_come = comboBox1.Text + " 진도표", Text = comboBox1.Text + " 진도표" }.Show();
        }

        private void save_cloud()
        {
            save_db();
        }

        // Undo/redo: each snapshot is the files of backup_file_arr copied to back_dir as "<serial>_<i>".
        private void snap_db(string from)
        {
            Directory.CreateDirectory(back_dir);
            for (int i = 0; i < backup_file_arr.Length; i++)
                if (File.Exists(Path.Combine(from, backup_file_arr[i]))) File.Copy(Path.Combine(from, backup_file_arr[i]), back_dir + redo_current + "_" + i, true);
        }

        private void push_db(List<int> list)
        {
            list.Add(redo_current++);
            if (list.Count > db_saved_maxinum)
            {
                for (int i = 0; i < backup_file_arr.Length; i++) File.Delete(back_dir + list[0] + "_" + i);
                list.RemoveAt(0);
            }
        }

        private void restore_db(List<int> list)
        {
            int n = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string f = back_dir + n + "_" + i;
                if (File.Exists(f)) { File.Copy(f, backup_file_arr[i], true); File.Delete(f); }
            }
        }

        private void backup_temp()
        {
            snap_db("");
            push_db(undo_db);
            set_undo_redo_button();
            data_changed = true;
        }

        /// <summary>As backup_temp, from the copies made in bin\ before the change.</summary>
        private void backup_db_undoredo2()
        {
            snap_db("bin");
            push_db(undo_db);
            set_undo_redo_button();
            data_changed = true;
        }

        private void backup_first_db()
        {
            try { if (Directory.Exists(back_dir)) Directory.Delete(back_dir, true); } catch { }
            Directory.CreateDirectory(back_dir);
        }

        private void copy_to_bin()
        {
            Directory.CreateDirectory("bin");
            foreach (string f in backup_file_arr)
                if (File.Exists(f)) File.Copy(f, "bin\\" + f, true);
        }

        private void do_undo()
        {
            re_select_cells(false);
            snap_db("");
            push_db(redo_db);
            restore_db(undo_db);
            stack_re1.Push(stack_un1.Pop());
            stack_re2.Push(stack_un2.Pop());
            stack_re3.Push(stack_un3.Pop());
            set_form_after_redo();
        }

        private void do_redo()
        {
            re_select_cells(true);
            snap_db("");
            push_db(undo_db);
            restore_db(redo_db);
            set_form_after_redo();
        }

        private void set_undo_redo_button()
        {
            picturebox_undo_enable = undo_db.Count > 0 && stack_un1.Count > 0;
            picturebox_redo_enable = redo_db.Count > 0 && stack_re1.Count > 0;
            if (pictureBox_undo == null) return;
            pictureBox_undo.Image = picturebox_undo_enable ? Properties.Resources.blue17_back : Properties.Resources.blue17_back_b7;
            pictureBox_redo.Image = picturebox_redo_enable ? Properties.Resources.blue17_next : Properties.Resources.blue17_next_b7;
            label.Enabled = picturebox_undo_enable;
        }
    }
}
