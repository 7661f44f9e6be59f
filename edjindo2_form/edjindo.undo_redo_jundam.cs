/*
 * Undo and redo restore the grid's saved term, subject and cell selection, and the picture boxes
 * and labels that trigger them swap their images and colours. The other handlers open helper forms
 * that rebuild progress data, edit a single row, or switch how the '국' table is ordered. Most of
 * these take a backup through re_select_cells and backup_temp before they change anything, so a
 * later undo can return to that state. The rest create and renumber tables in the sj1.mdb,
 * sj2.mdb, bname.mdb and suh_s.mdb Access files through the Jet OLE DB provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using sm_main;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.subj_tong;

namespace dravalio.schoolmaster.edjindo2_form
{

    public sealed partial class edjindo : Form
    {
        /// <summary>
        /// Restores the view saved for one redo step by popping three parallel stacks: stack_re3
        /// holds the term, stack_re2 the combo index, and stack_re1 the cell range. All three are
        /// popped together, so they must hold the same number of entries, or Pop throws
        /// InvalidOperationException.
        /// </summary>
        private void set_form_after_redo()
        {
            string redo_hakgi = stack_re3.Pop();
            // The radio button is only touched when the term differs. Any saved value other than
            // "1" selects the second radio button.
            if (get_hakgi() != redo_hakgi)
            {
                if (redo_hakgi == "1")
                {
                    radioButton_hak1.Checked = true;
                }
                else
                {
                    radioButton_hak2.Checked = true;
                }
            }
            int redo_combo = stack_re2.Pop();
            if (comboBox1.SelectedIndex != redo_combo)
            {
                comboBox1.SelectedIndex = redo_combo;
            }

            // The grid is reloaded for the restored term and subject before any cells are
            // reselected, so the saved row and column indexes refer to the new rows.
            load_data();
            dataGridView1.ClearSelection();

            // The entry has the form "r1-r2-c1-c2-top". For example, "3-5-1-2-0" selects rows 3 to
            // 5 in columns 1 and 2, then scrolls row 0 to the top. Entries with fewer than five
            // parts skip reselection and scrolling entirely.
            string[] cells_pos = stack_re1.Pop().Split('-');
            if (cells_pos.Length >= 5)
            {
                // These four parses sit outside any try block, so a non-numeric part throws out of
                // the method.
                int r1 = int.Parse(cells_pos[0]);
                int r2 = int.Parse(cells_pos[1]);
                int c1 = int.Parse(cells_pos[2]);
                int c2 = int.Parse(cells_pos[3]);

                try
                {
                    for (int r = r1; r <= r2; r++)
                    {
                        // Rows where is_hjg returns a non-empty code are never selected, so a
                        // restored selection contains only ordinary rows.
                        if (is_hjg(r) == "")
                        {
                            for (int c = c1; c <= c2; c++)
                            {
                                // A per-cell try lets the remaining cells still be selected when
                                // one index is out of range for the reloaded grid.
                                try
                                {
                                    dataGridView1.Rows[r].Cells[c].Selected = true;
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
                catch
                { }
                try
                {
                    // The fifth part becomes the first visible row. A value outside the grid's
                    // range is ignored by the empty catch.
                    dataGridView1.FirstDisplayedScrollingRowIndex = int.Parse(cells_pos[4]);
                }
                catch { }
            }
            
            // These flags mark the restored data as changed, and set_tonghap_sisu recomputes the
            // totals.
            data_changed = true;
            do_setchasi = true;
            data_changed_timesave = true;
            set_tonghap_sisu();
        }
        
        /// <summary>
        /// The pressed image is shown only while undo is enabled, so a disabled button never looks
        /// pressed.
        /// </summary>
        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
                pictureBox_undo.Image = Properties.Resources.blue17_back_c;
        }
        private void pictureBox_undo_MouseEnter(object sender, EventArgs e)
        {
            // set_undo_redo_button runs first to refresh the enabled flag, so the hover image is
            // chosen from the current state.
            set_undo_redo_button();

            if (picturebox_undo_enable)
                pictureBox_undo.Image = Properties.Resources.blue17_back_m;
        }
        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            // Undo fires on mouse release, not on press. The button is refreshed afterwards either
            // way, which also replaces the pressed image.
            if (picturebox_undo_enable)
                do_undo();

            set_undo_redo_button();
        }
        private void pictureBox_undo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// The redo handlers mirror the undo handlers, using the "next" images and
        /// picturebox_redo_enable.
        /// </summary>
        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                pictureBox_redo.Image = Properties.Resources.blue17_next_c;
        }
        private void pictureBox_redo_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();

            if (picturebox_redo_enable)
                pictureBox_redo.Image = Properties.Resources.blue17_next_m;
        }
        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                do_redo();

            set_undo_redo_button();
        }
        private void pictureBox_redo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Pressing the first label behaves like pressing the undo picture box, and also turns the
        /// control named label red.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = Properties.Resources.blue17_back_c;
                label.ForeColor = Color.Red;
            }
        }
        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the label restores the black text before undoing. Nothing happens while
            // undo is disabled.
            if (picturebox_undo_enable)
            {
                label.ForeColor = Color.Black;
                do_undo();
                set_undo_redo_button();
            }
        }

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                pictureBox_redo.Image = Properties.Resources.blue17_next_c;
        }
        /// <summary>
        /// Releasing the second label performs redo. Unlike the first label, it changes no text
        /// colour.
        /// </summary>
        private void label2_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                do_redo();
                set_undo_redo_button();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A backup is taken before the dialog opens, so the cancel branch can undo straight
            // back to it.
            re_select_cells(true);	//자동배정의 복붙 오류
            backup_temp();	//자동배정의 복붙 오류

            bool do_adddown = true;
            // In jundam mode the dialog is created with do_adddown false.
            if (isjundam)
                do_adddown = false;

            // The gset.ini "automake" key is reset to "0" each time, before the dialog is shown.
            IniControl.setIni(".\\gset.ini", "gset", "automake", "0");

            edjindoini.Form1 form = new edjindoini.Form1(ayear, do_adddown);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The subject list is read from the dialog before it is disposed, then passed to
                // down_hakgongsj2.
                List<string> subjs = form.Ee_nae;
                form.Dispose();

                Form_haksa form4 = new Form_haksa(1);
                form4.jindo_dell_wnae("", "", "", "");
                form4.Dispose();

                down_hakgongsj2(subjs);

                if (!isjundam)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    popup_subj_edit form2 = new popup_subj_edit(1);
                    form2.fix_jujaetong_subj_jindo_new(get_hakgi(), "", false);
                    form2.Dispose();
                    Cursor.Current = Cursors.Default;
                }

                // This modal form runs with the argument 508 and is disposed as soon as it closes.
                apply_alldata.Form1 form3 = new apply_alldata.Form1(508);
                form3.ShowDialog();
                form3.Dispose();

                // Close() does not leave this method, so the reload and flag updates below still
                // run after the form has been asked to close.
                if (set_ldb_fix(false))
                {
                    reload_from = true;
                    Close();
                }

                if (canedit_gumjung)
                {
                    load_gumjungini();
                    set_gumjung_subj();
                }
                
                load_data();
                
                jucha_changed = true;
                data_changed = true;

                // Unlike the redo path, do_setchasi is cleared here while the other change flags
                // are set.
                do_setchasi = false;
                
                data_changed_timesave = true;
                set_tonghap_sisu();
            }
            else
            {
                form.Dispose();

                // On cancel, the backup taken at the start is undone at once, so the rebuild
                // dialog leaves the grid as it was.
                if (picturebox_undo_enable)
                {
                    do_undo();	//자동배정의 복붙 오류
                    set_undo_redo_button();
                }
            }
            // This check runs on both branches. After OK, set_ldb_fix is therefore called twice.
            if (set_ldb_fix(false))
            {
                reload_from = true;
                Close();
            }
        }

        /// <summary>
        /// Builds the list of subjects the helper form may switch between, then opens that form
        /// without blocking this one. Its edits come back later through the FormSendEvent_sj event.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            string buhwalhakup = "1";
            if (radioButton_hak2.Checked)
                buhwalhakup = "2";

            if (isjundam)
            {
                // In jundam mode every combo item is split on '-', with part 0 as the subject and
                // part 1 as the grade. An item without '-' would throw on index 1.
                string[] subjText = comboBox1.Text.Split('-');

                bool h1check = false, h2check = false;
                List<string> subjlist = new List<string>();
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    string[] subjs = comboBox1.Items[i].ToString().Split(new char[] { '-' });

                    // Items equal to "창체", "A" or "B", and items whose first character passes
                    // is_chang_y, get no per-term entries, though their grade still counts below.
                    if (subjs[0] != "창체" && !is_chang_y(subjs[0][0].ToString()) && subjs[0] != "A" && subjs[0] != "B")
                    {
                        // Each kept item adds two entries, one per term, with duplicates skipped.
                        // For example, "국-1" adds "1학년_1학기_국" and "1학년_2학기_국".
                        string astr = subjs[1] + "학년_1학기_" + subjs[0];
                        if (!subjlist.Contains(astr))
                            subjlist.Add(astr);

                        astr = subjs[1] + "학년_2학기_" + subjs[0];
                        if (!subjlist.Contains(astr))
                            subjlist.Add(astr);
                    }

                    if (subjs[1] == "1")
                        h1check = true;
                    else if (subjs[1] == "2")
                        h2check = true;
                }
                // Both "통합" entries are appended once for each grade seen among the items,
                // whichever subjects set it.
                if (h1check)
                {
                    subjlist.Add("1학년_1학기_통합");
                    subjlist.Add("1학년_2학기_통합");
                }
                if (h2check)
                {
                    subjlist.Add("2학년_1학기_통합");
                    subjlist.Add("2학년_2학기_통합");
                }

                string[] nsubjs = comboBox1.Text.Split(new char[] { '-' });
                // The current entry uses the selected item's grade and subject with the term from
                // get_hakgi, matching one of the names built above.
                string nowsubj = nsubjs[1] + "학년_" + get_hakgi() + "학기_" + nsubjs[0];

                edjindo2_form_gun.edjindo form3 = new edjindo2_form_gun.edjindo(subjText[1], subjText[0], buhwalhakup);
                form3.Ee_subjlist = subjlist;
                form3.Ee_nowsubj = nowsubj;
                form3.Ee_jdsubt = selected_subj;

                // The sub-form is opened with Show, not ShowDialog. This method returns
                // immediately, and each change arrives later in DieaseUpdateEventMethod.
                form3.FormSendEvent_sj += new edjindo2_form_gun.edjindo.FormSendDataHandler(DieaseUpdateEventMethod);
                form3.Show();
            }
            else
            {
                // Outside jundam mode, items are plain subject names, and every entry uses ayear
                // as the grade. Only "A" and "B" are excluded.
                List<string> subjlist = new List<string>();
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    string item = comboBox1.Items[i].ToString();
                    if (item != "A" && item != "B")
                    {
                        subjlist.Add(ayear + "학년_1학기_" + item);
                        subjlist.Add(ayear + "학년_2학기_" + item);
                    }
                }

                string nowsubj = ayear + "학년_" + get_hakgi() + "학기_" + comboBox1.Text;

                edjindo2_form_gun.edjindo form3 = new edjindo2_form_gun.edjindo(ayear, comboBox1.Text, buhwalhakup);
                form3.Ee_subjlist = subjlist;
                form3.Ee_nowsubj = nowsubj;
                form3.FormSendEvent_sj += new edjindo2_form_gun.edjindo.FormSendDataHandler(DieaseUpdateEventMethod);
                form3.Show();
            }
        }

        /// <summary>
        /// Applies one row sent back by the helper form. The payload is split on 'レ', field 0 is
        /// not used, and fields 1 to 10 go to fixed grid columns.
        /// </summary>
        private void DieaseUpdateEventMethod(object arg)
        {
            string[] src = arg.ToString().Split(new char[] { 'レ' });
            // Fewer than eleven fields, or no selected cells, leave the grid untouched.
            if (src.Length < 11)
                return;

            List<int> rs = new List<int>();
            DataGridViewSelectedCellCollection cells = dataGridView1.SelectedCells;
            for (int i = 0; i < cells.Count; i++)
            {
                int r = cells[i].RowIndex;
                if (!rs.Contains(r))
                    rs.Add(r);
            }
            if (rs.Count == 0)
                return;

            rs.Sort();

            // The distinct selected rows are walked in ascending order, so r1 ends as the highest
            // selected row with an empty is_hjg code. For example, if rows 4 and 7 are selected
            // and row 7 has code "2", the edit goes to row 4.
            int r1 = -1;
            string ghs = "";
            for (int i = 0; i < rs.Count; i++)
            {
                int r = rs[i];

                string hjg = is_hjg(r);
                if (hjg == "")
                    r1 = r;
                else if (hjg == "1")
                    ghs = "행사";
                else if (hjg == "2")
                    ghs = "주제통합";
                else if (hjg == "3")
                    ghs = "고정진도";
            }
            // The message names the kind of the last marked row walked, which is the last one
            // mapped from codes "1", "2" or "3".
            if (r1 == -1)
            {
                show_popup_message("선택한 진도는 《" + ghs+ "》이기 때문에 변경할 수 없습니다.", kjuclass.Form1.image_selection.attention);
                return;
            }

            // The backup is taken before any cell changes, so undo can restore the row as it was.
            re_select_cells(true);	//자동배정의 복붙 오류
            backup_temp();	//자동배정의 복붙 오류
            
            re_select_cells(true);	//자동배정의 복붙 오류
            backup_temp();	//자동배정의 복붙 오류
            
            // isnotloading is held false only across these cell writes and set back to true before
            // saving.
            isnotloading = false;

            dataGridView1["Column1", r1].Value = src[1];
            dataGridView1["Column2", r1].Value = src[2];
            dataGridView1["Column5", r1].Value = src[3];
            dataGridView1["Column6", r1].Value = src[4];
            dataGridView1["Column3", r1].Value = src[5];
            dataGridView1["Column4", r1].Value = src[6];
            dataGridView1["Column7", r1].Value = src[7];
            dataGridView1["Column9", r1].Value = src[8];
            dataGridView1["Column55", r1].Value = src[9];
            dataGridView1["Column_sp3", r1].Value = src[10];
            
            // The eleventh value field reaches Column10 only when the payload has it and the combo
            // shows "통합".
            if (src.Length >= 12 && comboBox1.Text == "통합")
                dataGridView1["Column10", r1].Value = src[11];

            isnotloading = true;

            // The edited row is written to the database at once, and the same change flags as
            // after redo are raised.
            save_db();
            data_changed = true;
            do_setchasi = true;
            data_changed_timesave = true;
        }

        /// <summary>
        /// Checks that each name in ar_jlist2 exists as a table in sj1.mdb and then in sj2.mdb. If
        /// either file falls short, it rebuilds through add_jundamsubj without overwriting.
        /// </summary>
        public void set_ini_jundamsubj()
        {
            List<string> subjs_exist_1 = new List<string>();

            OleDbConnection Conn1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn1.Open();
            // The restriction array limits the schema rows to user tables, and ItemArray[2] is the
            // TABLE_NAME column.
            DataTable tables1 = Conn1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables1.Rows.Count; i++)
            {
                string sheetName = tables1.Rows[i].ItemArray[2].ToString();
                if (ar_jlist2.Contains(sheetName))
                {
                    if (!subjs_exist_1.Contains(sheetName))
                        subjs_exist_1.Add(sheetName);
                }
            }
            Conn1.Close();

            // Only distinct matches are counted, so a duplicate name inside ar_jlist2 would make
            // the counts differ and trigger a rebuild every time. sj2.mdb is not checked once
            // sj1.mdb has already caused a rebuild.
            if (subjs_exist_1.Count != ar_jlist2.Count)
            {
                add_jundamsubj(false);
                return;
            }

            subjs_exist_1.Clear();
            OleDbConnection Conn2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn2.Open();
            tables1 = Conn2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables1.Rows.Count; i++)
            {
                string sheetName = tables1.Rows[i].ItemArray[2].ToString();
                if (ar_jlist2.Contains(sheetName))
                {
                    if (!subjs_exist_1.Contains(sheetName))
                        subjs_exist_1.Add(sheetName);
                }
            }
            Conn2.Close();

            if (subjs_exist_1.Count != ar_jlist2.Count)
                add_jundamsubj(false);
        }

        /// <summary>
        /// Creates any missing progress tables for every jundam entry in both sj1.mdb and sj2.mdb.
        /// With overwrite set, it also empties the tables that already exist.
        /// </summary>
        public void add_jundamsubj(bool overwrite)
        {
            Form_smhamsu form_smhamsu = new Form_smhamsu(1, this.Location, this.Size);
            string gaedam = form_smhamsu.gaedb_amho_search();
            form_smhamsu.Dispose();
            // Nothing is done unless gaedb_amho_search returns "2".
            if (gaedam != "2")
                return;

            string ban1 = "0";
            List<string> ban2s = new List<string>();
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn.Open();
            OleDbCommand com1 = new OleDbCommand("Select jyear, jsubj, jban, hakgi1, hakgi2 From jundam order by jyear, jsubj", Conn);
            OleDbDataReader Reader = com1.ExecuteReader();
            while (Reader.Read())
            {
                // Each key is jyear, the first character of jsubj, and jban, joined by '_'. For
                // example, "3", "국어", "2" gives "3_국_2". An empty jsubj would throw here.
                string ban2 = Reader[0].ToString() + "_" + Reader[1].ToString()[0].ToString() + "_" + Reader[2].ToString();
                if (!ban2s.Contains(ban2))
                    ban2s.Add(ban2);
            }
            Reader.Close();

            // This call must come before Conn.Close, because it reads the jundam table through the
            // same open connection.
            add_bname_suh_s_db_j(Conn);

            Conn.Close();
            
            string[] gubuns = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split(new char[] { '_' });

            SubjectNameHelper class_1 = new SubjectNameHelper();
            class_1.copy_jindo_table_j("sj", ban2s, ban1, gubuns, overwrite);

            OleDbConnection Conn1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn1.Open();
            OleDbConnection Conn2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn2.Open();

            List<string> subjs1 = new List<string>();
            List<string> subjs2 = new List<string>();

            DataTable tables1 = Conn1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables1.Rows.Count; i++)
            {
                string sheetName = tables1.Rows[i].ItemArray[2].ToString();
                // Names containing "TMPCLP" are left out of the lists of existing tables.
                if (!sheetName.Contains("TMPCLP"))
                    subjs1.Add(sheetName);
            }

            tables1 = Conn2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables1.Rows.Count; i++)
            {
                string sheetName = tables1.Rows[i].ItemArray[2].ToString();
                if (!sheetName.Contains("TMPCLP"))
                    subjs2.Add(sheetName);
            }
            
            foreach (string ban3 in ban2s)
            {
                string[] ai_words = ban3.Split('_');
                string ay = ai_words[0];
                string bn = ai_words[1];
                string subja = ai_words[2];
                // The key "3_국_2" yields the tables "3국cc", "3국mm", "3국_2cc" and "3국_2mm". The
                // first two are shared by every key with the same first two parts.
                string allsubj1 = ay + bn;
                string allsubj2 = ay + bn + "_" + subja;
                string jtablename = allsubj1 + "mm";
                string stablename = allsubj1 + "cc";
                string jtablename2 = allsubj2 + "mm";
                string stablename2 = allsubj2 + "cc";
                string[] stablenames = new string[] { stablename, jtablename, stablename2, jtablename2 };

                // Overwrite deletes all rows but keeps each table's structure, and a table missing
                // from either file is simply skipped.
                if (overwrite)
                {
                    foreach (string stablename3 in stablenames)
                    {
                        //====테이블삭제====
                        if (subjs1.Contains(stablename3))
                        {
                            OleDbCommand Cmdfix10 = new OleDbCommand("delete from " + stablename3, Conn1);
                            Cmdfix10.ExecuteNonQuery();
                        }
                        //==================

                        if (subjs2.Contains(stablename3))
                        {
                            OleDbCommand Cmdfix10 = new OleDbCommand("delete from " + stablename3, Conn2);
                            Cmdfix10.ExecuteNonQuery();
                        }
                    }
                }

                // Every created name is added to its list, so a later key sharing the same "cc" or
                // "mm" table does not issue a second CREATE TABLE for it.
                foreach (string stablename3 in stablenames)
                {
                    //=====존재하지 않으면 만들기==============================================
                    if (!subjs1.Contains(stablename3))
                    {
                        OleDbCommand Cmdfix1 = new OleDbCommand("Create table " + stablename3 + " (" +
                            "sno counter primary key not null, dan varchar(50), dana memo, nae varchar(200), youngyuk varchar(10), " +
                            "dan1 varchar(50), dana1 memo, nae1 varchar(200), youngyuk1 varchar(10), " +
                            "dan2 varchar(50), dana2 memo, nae2 varchar(200), youngyuk2 varchar(10), " +
                            "idx int, bigo memo, jj varchar(1), pp varchar(1) default 1, sp1 varchar(100), sp2 varchar(200), sp3 memo" +
                            ")", Conn1);
                        Cmdfix1.ExecuteNonQuery();

                        subjs1.Add(stablename3);
                    }
                    //========================================================================

                    if (!subjs2.Contains(stablename3))
                    {
                        OleDbCommand Cmdfix1 = new OleDbCommand("Create table " + stablename3 + " (" +
                            "sno counter primary key not null, dan varchar(50), dana memo, nae varchar(200), youngyuk varchar(10), " +
                            "dan1 varchar(50), dana1 memo, nae1 varchar(200), youngyuk1 varchar(10), " +
                            "dan2 varchar(50), dana2 memo, nae2 varchar(200), youngyuk2 varchar(10), " +
                            "idx int, bigo memo, jj varchar(1), pp varchar(1) default 1, sp1 varchar(100), sp2 varchar(200), sp3 memo" +
                            ")", Conn2);
                        Cmdfix1.ExecuteNonQuery();

                        subjs2.Add(stablename3);
                    }
                }
            }
            Conn1.Close();
            Conn2.Close();
        }

        /// <summary>
        /// From the open jundam connection, collects distinct jyear+jban names and jyear+jsubj
        /// names. It then adds the missing per-class tables to bname.mdb and the missing
        /// per-subject tables to suh_s.mdb, and finally copies both files with copy_db_to_user.
        /// </summary>
        private void add_bname_suh_s_db_j(OleDbConnection Connj)
        {
            List<string> bnames = new List<string>();
            List<string> suh_ss = new List<string>();
            OleDbCommand com1 = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jyear, jban", Connj);
            OleDbDataReader Reader = com1.ExecuteReader();
            while (Reader.Read())
            {
                string ban2 = Reader[0].ToString() + Reader[1].ToString();
                if (!bnames.Contains(ban2))
                    bnames.Add(ban2);

                ban2 = Reader[0].ToString() + Reader[2].ToString();
                if (!suh_ss.Contains(ban2))
                    suh_ss.Add(ban2);
            }
            Reader.Close();

            List<string> tablenames = new List<string>();
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();
            DataTable tables = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables.Rows.Count; i++)
            {
                string sheetName = tables.Rows[i].ItemArray[2].ToString();
                if (!sheetName.Contains("TMPCLP"))
                    tablenames.Add(sheetName);
            }

            foreach (string ban2 in bnames)
            {
                // A missing class table is copied from the template tables "ban" and "seat" into
                // the class name and "s_" plus the class name. SELECT INTO does not copy keys, so
                // each copy gets its bno primary key added right after.
                if (!tablenames.Contains(ban2))
                {
                    OleDbCommand cmd20 = new OleDbCommand("select * into " + ban2 + " from ban", Conn);
                    cmd20.ExecuteNonQuery();
                    cmd20 = new OleDbCommand("alter table " + ban2 + " add primary key(bno)", Conn);
                    cmd20.ExecuteNonQuery();

                    cmd20 = new OleDbCommand("select * into s_" + ban2 + " from seat", Conn);
                    cmd20.ExecuteNonQuery();
                    cmd20 = new OleDbCommand("alter table s_" + ban2 + " add primary key(bno)", Conn);
                    cmd20.ExecuteNonQuery();
                }
            }

            Conn.Close();

            //===서수요일자 테이블 만들기==

            tablenames.Clear();
            Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn.Open();
            tables = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });	//시트목록 불러오기
            for (int i = 0; i < tables.Rows.Count; i++)
            {
                string sheetName = tables.Rows[i].ItemArray[2].ToString();
                if (!sheetName.Contains("TMPCLP"))
                    tablenames.Add(sheetName);
            }

            foreach (string suh_s in suh_ss)
            {
                // Each missing subject table is copied from "ex" and given a primary key on prim.
                if (!tablenames.Contains(suh_s))
                {
                    OleDbCommand cmd20 = new OleDbCommand("select * into " + suh_s + " from ex", Conn);
                    cmd20.ExecuteNonQuery();
                    cmd20 = new OleDbCommand("alter table " + suh_s + " add primary key(prim)", Conn);
                    cmd20.ExecuteNonQuery();
                }
            }

            Conn.Close();

            copy_db_to_user("bname.mdb");
            copy_db_to_user("suh_s.mdb");
        }

        /// <summary>
        /// The current mode is read from the label text: "1" when it shows "(요일별고정)", otherwise
        /// "0". The label text is also what guksun_set_jindo later uses to choose the mode.
        /// </summary>
        private void button_guk_Click(object sender, EventArgs e)
        {
            string guksun = "0";
            if (label_guksun.Text == "(요일별고정)")
                guksun = "1";

            popup_guk form = new popup_guk(ayear, guksun);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                
                // A backup is taken before reordering, so the change can be undone. The wait
                // cursor is only shown on the OK path.
                re_select_cells(true);	//자동배정의 복붙 오류
                backup_temp();	//자동배정의 복붙 오류

                if (form.Guksun == "1")
                {
                    label_guksun.Text = "(요일별고정)";
                    guk_youl();
                }
                else
                {
                    label_guksun.Text = "(단원별)";
                    guk_sun();
                }

                data_changed = true;

                // After either reorder, set_chasi_all runs and the grid is reloaded.
                apply_guksun.Class1 class1 = new apply_guksun.Class1();
                class1.set_chasi_all();

                load_data();

                this.Cursor = Cursors.Default;
            }
            form.Dispose();
        }

        private void guksun_set_jindo()
        {
            // Any label text other than "(단원별)" routes to guk_youl.
            if (label_guksun.Text == "(단원별)")
                guk_sun();
            else
                guk_youl();
        }

        /// <summary>
        /// Renumbers sno in the '국' table of sj1.mdb and then sj2.mdb, grouped by unit prefix and
        /// then by area. Before that, it rewrites year_table rows whose asubj is '듣', '읽' or '쓰'
        /// and whose ailsu is '1' or '5' to '국'.
        /// </summary>
        private void guk_sun()
        {
            OleDbConnection cn = new OleDbConnection(ConStr);
            cn.Open();
            OleDbCommand cm = new OleDbCommand("update year_table set asubj = '국' where asubj in ('듣', '읽', '쓰') and ailsu in ('1', '5')", cn);
            cm.ExecuteNonQuery();
            cn.Close();

            OleDbConnection myConnection;
            OleDbCommand myCommand;
            OleDbDataReader myReader;
            string SQL;

            //==================1을=====================
            myConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            myConnection.Open();
            // First every row is moved to 5000 and up, keeping its current order. A value of 5000
            // or more then marks a row not yet placed, and the new numbers from 1 upward cannot
            // clash with old ones.
            int value = 5000;

            SQL = "Select sno2 From 국 order by sno";
            myCommand = new OleDbCommand(SQL, myConnection);
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                value++;
            }
            myReader.Close();
            //=========================================

            string[] dan = new string[] { "1.%", "2.%", "3.%", "4.%", "5.%", "6.%", "7.%", "8.%", "9.%", "10.%" };

            string[] yus; ;
            // Grades "11", "12" and "13" use three areas, and every other grade uses two. guk_youl
            // applies the same rule.
            if (ayear == "11" || ayear == "12" || ayear == "13")
                yus = new string[] { "듣말", "읽기", "쓰기" };
            else
                yus = new string[] { "듣말쓰", "읽기" };

            // For each unit prefix in turn, rows of each area get the next numbers. For example,
            // with three areas, unit 1 "듣말" rows get 1 to k and unit 1 "읽기" rows continue from
            // k+1. The pattern "1.%" needs a dot after the 1, so it does not match "10." units.
            value = 1;
            foreach (string danA in dan)
            {
                for (int i = 0; i < yus.Length; i++)
                {
                    SQL = "Select sno2 From 국 where sno >= 5000 and ayoung = '" + yus[i] + "' and sdan like '" + danA.Replace("'", "''") + "' order by sno";
                    myCommand = new OleDbCommand(SQL, myConnection);
                    myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                        value++;
                    }
                    myReader.Close();
                }
            }

            //=====나머지return=========
            SQL = "Select sno2 From 국 where sno >= 5000 order by sno";
            myCommand = new OleDbCommand(SQL, myConnection);
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                value++;
            }
            myReader.Close();
            //==========================

            myConnection.Close();
            //============================================================

            //==================2를=====================
            myConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            myConnection.Open();

            // sj2.mdb goes through the same three passes with its own counter.
            value = 5000;

            SQL = "Select sno2 From 국 order by sno";
            myCommand = new OleDbCommand(SQL, myConnection);
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                value++;
            }
            myReader.Close();
            //==========================================

            value = 1;
            foreach (string danA in dan)
            {
                for (int i = 0; i < yus.Length; i++)
                {
                    SQL = "Select sno2 From 국 where sno >= 5000 and ayoung = '" + yus[i].Replace("'", "''") + "' and sdan like '" + danA.Replace("'", "''") + "' order by sno";
                    myCommand = new OleDbCommand(SQL, myConnection);
                    myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                        value++;
                    }
                    myReader.Close();
                }
            }

            //=====나머지return=========
            SQL = "Select sno2 From 국 where sno >= 5000 order by sno";
            myCommand = new OleDbCommand(SQL, myConnection);
            myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                new OleDbCommand("update 국 set sno = " + value.ToString() + " where sno2 = " + myReader[0].ToString(), myConnection).ExecuteNonQuery();
                value++;
            }
            myReader.Close();
            //==========================

            myConnection.Close();
            //============================================================
        }

        /// <summary>
        /// Chooses the same area list as guk_sun by grade and hands it to guk_youl_gojung.
        /// </summary>
        private void guk_youl()
        {
            string[] yus;
            if (ayear == "11" || ayear == "12" || ayear == "13")
            {
                yus = new string[] { "듣말", "읽기", "쓰기" };
                guk_youl_gojung(yus);
            }
            else
            {
                yus = new string[] { "듣말쓰", "읽기" };
                guk_youl_gojung(yus);
            }
        }
    }
}
