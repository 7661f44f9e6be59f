/*
 * Code for a WinForms form that edits a lesson-plan grid (dataGridView1) backed by Access .mdb
 * files over OleDb. The Load handler reads ini settings, runs apply_alldata checks, copies
 * databases to the user folder when those checks return nonzero, and then loads the grid. The
 * closing handlers ask whether to save, repair the sgs column of table 창 in sj1.mdb and sj2.mdb,
 * and then start another process. The move-up and move-down buttons shift the selected rows past
 * fixed rows (those where is_hjg returns non-empty text) by reassigning grid values, with the stok
 * and isnotloading flags switched off so CellValueChanged does not write to the database. Other
 * helpers renumber sno, write sgno_list back by sno order, and save the undo and redo state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.inicls;
using System.Diagnostics;
using dravalio.schoolmaster.edjindo2_form2;
using dravalio.schoolmaster.exc_jindo;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.g_siilsu_get;
using System.Data.SqlClient;
using dravalio.schoolmaster.edit_hangsasubjform;
using System.Runtime.Versioning;

namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo : Form
    {
        /// <summary>
        /// Scans from idx itself downward for the first row whose is_hjg text is empty. Returns -1
        /// when idx is outside the grid, when no such row exists, or when any exception is thrown.
        /// Example: rows 5 and 6 are fixed and row 7 is free; idx 5 returns 7.
        /// </summary>
        private int fix_index_except_fixchasi_down(int idx)
        {
            try
            {
                if (idx < 0 || idx >= dataGridView1.Rows.Count)
                {
                    return -1;
                }

                for (int i = idx; i < dataGridView1.Rows.Count; i++)
                {
                    if (is_hjg(i) == "")
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Like fix_index_except_fixchasi_down, but the scan starts at idx + 1, so idx itself is
        /// never returned. When idx is the last row or beyond it, the method returns -1 without
        /// scanning.
        /// </summary>
        private int find_downidx_except_fixchasi(int idx)
        {
            // maxnum is the index of the last grid row.
            int maxnum = dataGridView1.Rows.Count - 1;
            if (idx >= maxnum)
            {
                return -1;
            }

            try
            {
                for (int i = idx + 1; i < dataGridView1.Rows.Count; i++)
                {
                    if (is_hjg(i) == "")
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        private int find_downidx_except_fixchasi_fromidx(int idx)
        {
            // Passing idx - 1 makes the scan start at idx itself. The early guard then tests idx -
            // 1, so a last-row idx is still scanned. Example: with 10 rows and idx 9, the guard
            // sees 8 < 9, and row 9 is checked.
            return find_downidx_except_fixchasi(idx - 1);
        }

        /// <summary>
        /// Opens a connection on ConStr1 just for this call and renumbers the table named by
        /// selected_subj.
        /// </summary>
        private void arrange_sno()
        {
            OleDbConnection ConnSj = new OleDbConnection(ConStr1);
            ConnSj.Open();
            arrange_sno(selected_subj, ConnSj);
            ConnSj.Close();
        }
        /// <summary>
        /// Same as the parameterless overload, but uses a connection the caller has already opened
        /// and still owns.
        /// </summary>
        private void arrange_sno(OleDbConnection ConnSj)
        {
            arrange_sno(selected_subj, ConnSj);
        }

        /// <summary>
        /// Rewrites sno as 1, 2, 3 and so on, following the current sno order. Example: sno values
        /// 3, 7, 9 become 1, 2, 3. Each row is matched by sno2, so rewriting sno during the read
        /// does not change which row gets which number.
        /// </summary>
        private void arrange_sno(string subjj, OleDbConnection ConnSj)
        {
            int sno = 1;
            OleDbCommand ychk = new OleDbCommand("Select sno2 From " + subjj + " order by sno", ConnSj);
            OleDbDataReader rychk = ychk.ExecuteReader();
            while (rychk.Read())
            {
                // The new sno value is set by a separate command while the reader is still open on
                // the same connection; the table name is put straight into the SQL text.
                new OleDbCommand("update " + subjj + " set sno =" + sno.ToString() + " where sno2 = " + rychk[0].ToString(), ConnSj).ExecuteNonQuery();
                sno++;
            }
            rychk.Close();
        }
        private void save_sgno_to_list()
        {
            // Clears and rebuilds sgno_list in grid display order. Only rows whose is_hjg text is
            // exactly "1" are left out; rows with any other non-empty value are kept.
            sgno_list.Clear();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (is_hjg(i) != "1")
                {
                    // Each value is taken from the xcolumn_idx cell and passed through sgno_conv.
                    sgno_list.Add(sgno_conv(dataGridView1[xcolumn_idx, i].FormattedValue.ToString()));
                }
            }
        }
        /// <summary>
        /// Opens its own ConStr1 connection for the write and closes it afterwards.
        /// </summary>
        private void save_sgno_to_db()
        {
            OleDbConnection ConnSj = new OleDbConnection(ConStr1);
            ConnSj.Open();
            save_sgno_to_db(ConnSj);
            ConnSj.Close();
        }
        /// <summary>
        /// Writes sgno_list into the sgno column by position: entry i goes to the i-th row ordered
        /// by sno. The list must therefore already be in that order, as save_sgno_to_list builds
        /// it.
        /// </summary>
        private void save_sgno_to_db(OleDbConnection Conn)
        {
            List<string> snolist = new List<string>(150);
            OleDbCommand ychk = new OleDbCommand("Select sno2 From " + selected_subj + " order by sno", Conn);
            OleDbDataReader rychk = ychk.ExecuteReader();
            while (rychk.Read())
            {
                snolist.Add(rychk[0].ToString());
            }
            rychk.Close();
            // When the table has more rows than the list has entries, the shared sgno_list is
            // padded with empty strings. Example: 10 rows and 8 entries add 2 blanks, so rows 9
            // and 10 get an empty sgno. Entries beyond the row count are never written.
            int num = snolist.Count - sgno_list.Count;
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    sgno_list.Add("");
                }
            }
            for (int i = 0; i < snolist.Count; i++)
            {
                OleDbCommand ucmd = new OleDbCommand("update " + selected_subj + " set sgno = ? where sno2 = " + snolist[i], Conn);
                // The value goes through a positional ? parameter, and a null entry is stored as
                // an empty string; sno2 is put into the SQL text directly.
                ucmd.Parameters.AddWithValue("@sgno", (object)sgno_list[i] ?? "");
                ucmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The order of steps matters: settings and week data are loaded, then the apply_alldata
        /// fix runs before any grid data is loaded. stok and data_changed are set last, after all
        /// loading.
        /// </summary>
        private void edjindo_Load(object sender, EventArgs e)
        {
            userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            // hml_prt is turned on only when orid.ini hml/hmlp is "1" and syss.ini set/hmlp is
            // anything other than "0". A missing syss value therefore still allows it.
            if (IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1" && IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0")
            {
                hml_prt = true;
            }

            set_tooltip();
            load_ini();
            set_hakgiidx();
            loat_week_gigan();
            apply_alldata.Form1 fd2 = new apply_alldata.Form1("1");
            int chkf = fd2.fix_sj_gojung_jujae_applyall(this.Location, this.Size);
            fd2.Dispose();
            // A nonzero result from fix_sj_gojung_jujae_applyall makes the three databases be
            // copied to the user folder before loading.
            if (chkf != 0)
            {
                copy_db_to_user("year_table.mdb");
                copy_db_to_user("sj1.mdb");
                copy_db_to_user("sj2.mdb");
            }
            stokk = true;
            // When fix_youngyuk_from_yeartable returns true, jucha_changed is set. FormClosed then
            // reruns the apply_alldata steps and copies the databases.
            if (fix_youngyuk_from_yeartable())
            {
                jucha_changed = true;
            }
            load_data();
            load_data2();
            load_gijun_hangsasisu();
            halgong_list = get_haldonglist(ayear, true);
            load_regi();
            Activate();
            try
            {
                // loadform may already be closed or may not exist; any error is ignored.
                loadform.Close();
            }
            catch { }

            try
            {
                dataGridView1.ClearSelection();
            }
            catch { }

            set_toolstrip_label();
            // When the form is not opened as the main window, set_juan_visual disables or hides
            // the semester and export controls.
            if (!ismain)
            {
                set_juan_visual();
            }
            // CellValueChanged only acts while stok is true. Setting it here, after all loads,
            // keeps the events raised while filling the grid from writing to the database.
            stok = true;

            if (smhamsu.Class1.reg_user_not())
            {
                button_cloud.Enabled = button_lastyear.Enabled = false;
            }

            // The first database backup is skipped when the form is being restarted.
            if (!restart_form)
            {
                backup_first_db();
            }

            // Cleared last, so that any flag set by the loading steps does not count as an unsaved
            // edit at close.
            data_changed = false;
        }

        /// <summary>
        /// Attaches Korean tooltip texts to the form's buttons, checkboxes and undo/redo pictures.
        /// </summary>
        private void set_tooltip()
        {
            toolTip1.SetToolTip(checkBox_fixx, "날짜고정을 체크하면 영역변경시 나머지 진도표들이 자동으로 순서가 조절되지 않습니다.");
            toolTip1.SetToolTip(pictureBox_undo, "되돌리기");
            toolTip1.SetToolTip(pictureBox_redo, "다시실행");
            toolTip1.SetToolTip(button5, "행사에 적용된 시간을 조회하여 내용을 수정할 수 있습니다.");
            toolTip1.SetToolTip(checkBox_autochasi, "체크하면 진도표를 닫을 때마다 자동으로 차시를 재정렬해줍니다.");
            toolTip1.SetToolTip(button7, "자동으로 차시를 재정렬합니다.");
            toolTip1.SetToolTip(button_excel, "진도표를 나이스용 엑셀파일로 저장할 수 있습니다.");
            toolTip1.SetToolTip(button_cloud, "진도표를 동학년이나 우리반 클라우드에 올리거나 내려받을 수 있습니다.");
            toolTip1.SetToolTip(button6, "나이스에 창체 누가기록을 쉽게 올릴 수 있습니다.");
            toolTip1.SetToolTip(button_lastyear, "작년 창체 진도표를 불러올 수 있습니다.");
            toolTip1.SetToolTip(button_hwpedit, "아래한글 프로그램으로 진도표를 편집할 수 있습니다.");
            toolTip1.SetToolTip(button_haldongsisu, "활동별 시수를 볼 수 있습니다.");
            toolTip1.SetToolTip(button12hak, "1,2학기 진도표를 모두 보며 편집할 수 있습니다.");
            toolTip1.SetToolTip(checkBox_oneline, "체크하면 진도내용들이 한줄로 보여집니다.");
            toolTip1.SetToolTip(button_iphak, "입학초기적응활동 진도표를 다시 불러옵니다.");
            toolTip1.SetToolTip(button_addsj, "원하는 날짜와 시간에 새로운 진도를 추가할 수 있습니다.");
        }
        private void load_ini()
        {
            // The autochasi checkbox is checked unless smm.ini holds exactly "0"; a missing value
            // also leaves it checked.
            if (IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0")
            {
                checkBox_autochasi.Checked = false;
            }
            else
            {
                checkBox_autochasi.Checked = true;
            }
            // oneline is only ever switched on here. Any value other than "1" leaves the checkbox
            // as it was.
            if (IniControl.getIni(".\\smm.ini", "subjindo", "oneline") == "1")
            {
                checkBox_oneline.Checked = true;
            }
        }

        private void set_juan_visual()
        {
            // The chained assignment sets every listed Enabled and Visible property to false in
            // one statement.
            radioButton_hak1.Enabled = radioButton_hak2.Enabled = button4.Enabled
            = button_excel.Visible = button_ex.Visible = button_print.Visible
            = button_cloud.Visible = button6.Visible = button_lastyear.Visible
            = button_hwpedit.Visible = button_haldongsisu.Visible = button12hak.Visible
            = button_addsj.Visible = false;
            학교자율과목으로보내기ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// When reload_from is set, both the save prompt and save_regi are skipped. Otherwise
        /// save_regi runs at the end, even if closing is cancelled.
        /// </summary>
        private void edjindo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (reload_from)
            {
                return;
            }
            if (data_changed)
            {
                // Three-button dialog: Yes, No or Cancel.
                kjuclass.Form1 fd = new kjuclass.Form1(3, true, " 변경된 내용을 저장하시겠습니까?  ", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데_정렬)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.응,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10
                };
                DialogResult daresult = fd.ShowDialog();
                if (daresult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Yes saves the grid, marks jucha_changed so FormClosed reapplies data, and
                    // sets the changed flags in setschool.ini and tempset.ini.
                    save_db();
                    jucha_changed = true;
                    IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                    IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                    IniControl.setIni(".\\tempset.ini", "set", "timem", "창체진도표 작업 후");
                }
                else if (daresult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the form open.
                    e.Cancel = true;
                }
                else if (daresult == System.Windows.Forms.DialogResult.No)
                {
                    // No copies the four databases back from the user folder, going by the method
                    // name, so unsaved edits already written to the files are dropped.
                    copy_db_form_user("sj1.mdb");
                    copy_db_form_user("sj2.mdb");
                    copy_db_form_user("sm_md.mdb");
                    copy_db_form_user("year_table.mdb");
                }
                fd.Dispose();
            }
            save_regi();
        }

        /// <summary>
        /// When reload_from is set, this handler saves the undo/redo state, starts
        /// edjindo2_form2.dll as a new process and returns, skipping every later step.
        /// </summary>
        private void edjindo_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (reload_from)
            {
                IniControl.setIni(".\\setm.ini", "set", "ldb", "1");
                // Stores the undo and redo stack sizes as "undo-redo". Example: 3 undo and 1 redo
                // entries give "3-1".
                IniControl.setIni(".\\setm.ini", "set", "ldbnum", stack_un1.Count.ToString() + "-" + stack_re1.Count.ToString());
                save_undoredo_db();
                Process sprocess = new Process();
                sprocess.StartInfo.FileName = "edjindo2_form2.dll";
                sprocess.StartInfo.UseShellExecute = false;
                sprocess.Start();
                return;
            }

            // For any ayear other than "0", repairs the sgs column of table 창 in both sj1.mdb and
            // sj2.mdb. A row whose sgs is empty, or whose first character is not one of the four
            // listed, is set to bname, and rerr counts each repair.
            if (ayear != "0")
            {
                string bname = "자율활동";
                // The default label depends on ayear: "1" and "2" get a different text from all
                // other years.
                if (ayear == "1" || ayear == "2")
                {
                    bname = "자율⋅자치활동";
                }

                // These connections use fixed Jet provider strings with relative file names rather
                // than ConStr or ConStr1.
                OleDbConnection ConnSj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                ConnSj1.Open();

                string sqlsel = "Select sno2, sgs From 창";
                OleDbCommand ysel_m = new OleDbCommand(sqlsel, ConnSj1);
                OleDbDataReader rysel_m = ysel_m.ExecuteReader();
                while (rysel_m.Read())
                {
                    bool ckh = false;
                    string ctt = rysel_m[1].ToString();
                    if (ctt == "")
                    {
                        ckh = true;
                    }
                    else
                    {
                        string ctt2 = ctt[0].ToString();
                        if (ctt2 != "자" && ctt2 != "동" && ctt2 != "진" && ctt2 != "봉")
                        {
                            ckh = true;
                        }
                    }
                    if (ckh)
                    {
                        new OleDbCommand("update 창 set sgs = '" + bname + "' where sno2 = " + rysel_m[0].ToString(), ConnSj1).ExecuteNonQuery();
                        rerr++;
                    }
                }
                rysel_m.Close();
                ConnSj1.Close();

                // Same repair loop as for sj1.mdb; it reuses the sqlsel text and the rysel_m
                // variable.
                OleDbConnection ConnSj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                ConnSj2.Open();
                OleDbCommand ysel_m2 = new OleDbCommand(sqlsel, ConnSj2);
                rysel_m = ysel_m2.ExecuteReader();
                while (rysel_m.Read())
                {
                    bool ckh = false;
                    string ctt = rysel_m[1].ToString();
                    if (ctt == "")
                    {
                        ckh = true;
                    }
                    else
                    {
                        string ctt2 = ctt[0].ToString();
                        if (ctt2 != "자" && ctt2 != "동" && ctt2 != "진" && ctt2 != "봉")
                        {
                            ckh = true;
                        }
                    }
                    if (ckh)
                    {
                        new OleDbCommand("update 창 set sgs = '" + bname + "' where sno2 = " + rysel_m[0].ToString(), ConnSj2).ExecuteNonQuery();
                        rerr++;
                    }
                }
                rysel_m.Close();
                ConnSj2.Close();
            }

            // When save_hangsa_chasi is set, apply_alldata's save_hangsa_chasi_hangsasubj is run.
            if (save_hangsa_chasi)
            {
                apply_alldata.Form1 fd2 = new apply_alldata.Form1(1);
                fd2.save_hangsa_chasi_hangsasubj();
                fd2.Dispose();
            }

            // When jucha_changed is set, the Form1(509) dialog runs first, then the fix step. The
            // four databases are copied to the user folder, and DialogResult is set to Retry for
            // whatever opened this form.
            if (jucha_changed)
            {
                Cursor.Current = Cursors.WaitCursor;
                apply_alldata.Form1 fd = new apply_alldata.Form1(509);
                fd.ShowDialog();
                fd.Dispose();

                apply_alldata.Form1 fd2 = new apply_alldata.Form1("1");
                fd2.fix_sj_gojung_jujae_applyall(this.Location, this.Size);
                fd2.Dispose();
                copy_db_to_user("sj1.mdb");
                copy_db_to_user("sj2.mdb");
                copy_db_to_user("sm_md.mdb");
                copy_db_to_user("year_table.mdb");
                this.DialogResult = DialogResult.Retry;
            }

            // back_dir is emptied by deleting and recreating it. A failure there is ignored and
            // may leave the folder missing.
            if (Directory.Exists(back_dir))
            {
                try
                {
                    Directory.Delete(back_dir, true);
                    Directory.CreateDirectory(back_dir);
                }
                catch { }
            }
            else
            {
                Directory.CreateDirectory(back_dir);
            }

            if (!Directory.Exists("excel"))
            {
                Directory.CreateDirectory("excel");
            }

            // Only the main-window instance copies sj files to the backup folder and starts
            // ssmain.dll; a failed start is ignored.
            if (ismain)
            {
                smhamsu.Class1.copy_sj_to_backupdir();
                try
                {
                    Process sprocess = new Process();
                    sprocess.StartInfo.FileName = "ssmain.dll";
                    sprocess.StartInfo.UseShellExecute = false;
                    sprocess.Start();
                }
                catch { }
            }
        }

        /// <summary>
        /// Saves undo_db and redo_db to setm.ini as comma-separated text. Example: undo_db holding
        /// 4 and 7 gives "4,7", and an empty list gives "".
        /// </summary>
        private void save_undoredo_db()
        {
            string str1 = "";
            for (int i = 0; i < undo_db.Count; i++)
            {
                str1 = str1 + undo_db[i].ToString() + ",";
            }
            IniControl.setIni(".\\setm.ini", "set", "ldb_undodb", str1.TrimEnd(','));

            str1 = "";
            for (int i = 0; i < redo_db.Count; i++)
            {
                str1 = str1 + redo_db[i].ToString() + ",";
            }
            IniControl.setIni(".\\setm.ini", "set", "ldb_redodb", str1.TrimEnd(','));
            IniControl.setIni(".\\setm.ini", "set", "ldb_redo_current", redo_current.ToString());
        }

        /// <summary>
        /// Pads sgno with conv_4sgnojd, then returns the first row whose xcolumn_idx cell text
        /// equals it. When nothing matches it returns 0, which looks the same as a match on row 0.
        /// </summary>
        private int get_dgidx(string sgno)
        {
            string sgnon = conv_4sgnojd(sgno);
            int didx = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[xcolumn_idx, i].FormattedValue.ToString() == sgnon)
                {
                    didx = i;
                    break;
                }
            }
            return didx;
        }
        /// <summary>
        /// Adds exactly one leading "0" to any text that is not 4 characters long. Example: "123"
        /// becomes "0123", but "12" becomes "012".
        /// </summary>
        private string conv_4sgnojd(string a)
        {
            if (a.Length == 4)
            {
                return a;
            }
            else
            {
                return "0" + a;
            }
        }

        /// <summary>
        /// For every column except index 1, editing needs a value in Column9 first. If it is empty,
        /// a popup is shown and the grid is reloaded, keeping the scroll position.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex != 1)
            {
                if (dataGridView1["Column9", e.RowIndex].FormattedValue.ToString() == "")
                {
                    show_popup_message("먼저 영역을 선택해 주세요", kjuclass.Form1.image_selection.바);
                    int first = dataGridView1.FirstDisplayedScrollingRowIndex;
                    load_data();
                    dataGridView1.FirstDisplayedScrollingRowIndex = first;
                    return;
                }
            }
            string col_name = dataGridView1.Columns[e.ColumnIndex].Name;
            // Column5 and Column6 set click_chasi, which CellValueChanged uses to decide whether
            // to save. When autochasi is checked, only a hint message is shown.
            if (col_name == "Column5" || col_name == "Column6")
            {
                click_chasi = true;
                if (checkBox_autochasi.Checked)
                {
                    show_popup_message("위의 <차시정렬> 버튼을 클릭하면 차시가 자동 정렬됩니다.\r\n차시를 직접 지정하려면 위에 있는 <차시자동정렬>을 체크하지 않아야 합니다.", kjuclass.Form1.image_selection.바);
                    return;
                }
            }
            else
            {
                // Any other column ends the grid edit and hands editing to edit_selectt_jindo.
                click_chasi = false;
                dataGridView1.EndEdit();
                edit_selectt_jindo();
            }
        }

        /// <summary>
        /// Acts only when stok and isnotloading are both true. The move buttons clear them while
        /// moveup_gridview writes cell values, so those writes do not reach this database code.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            if (stok)
            {
                if (isnotloading)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    int sidx = dataGridView1.SelectedCells[0].RowIndex;
                    if (sidx > -1)
                    {
                        // Column 1 changes the row's area. backup_temp first stores the undo
                        // state. With checkBox_fixx checked, the change goes to year_table through
                        // apply_gridwiew_chang_yungyuk_to_year_table. Otherwise it is written here
                        // and the schedule is recomputed.
                        if (dataGridView1.SelectedCells[0].ColumnIndex == 1)
                        {
                            re_select_cells(true);
                            backup_temp();
                            if (checkBox_fixx.Checked)
                            {
                                apply_gridwiew_chang_yungyuk_to_year_table();
                            }
                            else
                            {
                                OleDbConnection Con = new OleDbConnection(ConStr);
                                Con.Open();
                                OleDbConnection ConnSj = new OleDbConnection(ConStr1);
                                ConnSj.Open();

                                string asubj = dataGridView1["Column9", sidx].FormattedValue.ToString();
                                string sgno = dataGridView1["Column_sgno", sidx].FormattedValue.ToString();
                                if (asubj != "" && sgno != "")
                                {
                                    // A sgno starting with anything other than "5" updates
                                    // year_table.asubj, using only the first character of Column9,
                                    // where anow equals sgno. set_jucha_jindo_new_subj then
                                    // recomputes the 창 schedule for the current semester.
                                    if (sgno[0].ToString() != "5")
                                    {
                                        OleDbCommand ucmd = new OleDbCommand("update year_table set asubj = ? where anow = ?", Con);
                                        ucmd.Parameters.AddWithValue("@asubj", asubj[0].ToString());
                                        ucmd.Parameters.AddWithValue("@anow", sgno);
                                        ucmd.ExecuteNonQuery();
                                        string hakgi = get_hakgi();
                                        apply_alldata.Form1 fd = new apply_alldata.Form1("1");
                                        fd.set_jucha_jindo_new_subj(hakgi, "창", Con, ConnSj);
                                        fd.Dispose();
                                    }
                                    else if (sgno[0].ToString() == "5")
                                    {
                                        // A sgno starting with "5" instead writes the full Column9
                                        // text into 창.sgs for the sno from get_hangsa_fix_sno.
                                        // Single quotes are doubled for the SQL text.
                                        int sdx = dataGridView1.SelectedCells[0].RowIndex;
                                        string nsno = get_hangsa_fix_sno(sdx).ToString();
                                        string sg_data = dataGridView1["Column9", sdx].FormattedValue.ToString();
                                        new OleDbCommand("update 창 set sgs ='" + sg_data.Replace("'", "''") + "' where sno = " + nsno, ConnSj).ExecuteNonQuery();
                                    }
                                }

                                // Reloads the grid on the same connection and restores the first
                                // visible row, so the view does not jump.
                                int first = dataGridView1.FirstDisplayedScrollingRowIndex;
                                load_data(ConnSj);
                                ConnSj.Close();
                                Con.Close();
                                dataGridView1.FirstDisplayedScrollingRowIndex = first;
                                dataGridView1.Focus();
                            }
                        }
                        else
                        {
                            // For other columns, a save happens only when CellBeginEdit marked a
                            // lesson-number column through click_chasi.
                            if (click_chasi)
                            {
                                re_select_cells(true);
                                backup_temp();
                                save_db();
                            }
                        }
                    }

                    // Unsaved-change flags and labels are updated only while ttemp is true.
                    if (ttemp)
                    {
                        data_changed = true;
                        data_changed_timesave = true;
                        set_toolstrip_label();
                        set_haldongsisu();
                    }

                    set_sample_color();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private string get_hakgi()
        {
            // Returns "2" when the second-semester radio button is checked, and "1" otherwise.
            string hakgi = "1";
            if (radioButton_hak2.Checked)
            {
                hakgi = "2";
            }
            return hakgi;
        }

        /// <summary>
        /// The three set_jucha overloads differ only in which connections they open themselves.
        /// Each one closes just the connections it opened.
        /// </summary>
        private void set_jucha()
        {
            OleDbConnection ConnYT = new OleDbConnection(ConStr);
            ConnYT.Open();
            OleDbConnection ConnSj = new OleDbConnection(ConStr1);
            ConnSj.Open();
            string hakgi = get_hakgi();
            apply_alldata.Form1 fd = new apply_alldata.Form1("1");
            fd.set_jucha_jindo_new_subj(hakgi, "창", ConnYT, ConnSj);
            fd.Dispose();
            ConnSj.Close();
            ConnYT.Close();
        }

        private void set_jucha(OleDbConnection Connsj)
        {
            OleDbConnection ConnYT = new OleDbConnection(ConStr);
            ConnYT.Open();
            string hakgi = get_hakgi();
            apply_alldata.Form1 fd = new apply_alldata.Form1("1");
            fd.set_jucha_jindo_new_subj(hakgi, "창", ConnYT, Connsj);
            fd.Dispose();
            ConnYT.Close();
        }
        private void set_jucha(OleDbConnection Conny, OleDbConnection Connsj)
        {
            string hakgi = get_hakgi();
            apply_alldata.Form1 fd = new apply_alldata.Form1("1");
            fd.set_jucha_jindo_new_subj(hakgi, "창", Conny, Connsj);
            fd.Dispose();
        }

        /// <summary>
        /// Moves the selected rows up by one place among movable rows. It stops early when nothing
        /// is selected, when row 0 is included, or when no row above has an empty is_hjg value.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.바);
                return;
            }
            // Collects each selected row index once, leaving out header cells at -1, and sorts
            // them so sel_idx[0] is the topmost row.
            List<int> sel_idx = new List<int>();
            DataGridViewSelectedCellCollection SelectedCells = dataGridView1.SelectedCells;
            for (int i = 0; i < SelectedCells.Count; i++)
            {
                int Ridx = SelectedCells[i].RowIndex;
                if (Ridx > -1)
                {
                    if (!sel_idx.Contains(Ridx))
                    {
                        sel_idx.Add(Ridx);
                    }
                }
            }
            sel_idx.Sort();
            if (sel_idx.Count == 0)
            {
                return;
            }
            if (sel_idx[0] == 0)
            {
                return;
            }

            bool have_empty_row = false;
            for (int i = sel_idx[0] - 1; i >= 0; i--)
            {
                if (is_hjg(i) == "")
                {
                    have_empty_row = true;
                    break;
                }
            }
            if (!have_empty_row)
            {
                return;
            }

            // backup_temp runs only while now_changed is false; moveup_gridview sets it to true
            // after a move.
            if (!now_changed)
            {
                re_select_cells(true);
                backup_temp();
            }

            int first = dataGridView1.FirstDisplayedScrollingRowIndex;
            // Turning off both flags keeps CellValueChanged from acting while moveup_selectcell
            // rewrites the idx column.
            isnotloading = false;
            stok = false;
            bool moved = moveup_selectcell(-1);
            isnotloading = true;
            dataGridView1.Focus();
            if (moved)
            {
                // If the first movable row above the new top of the block lies above the current
                // view, the view scrolls up to show it. The try guards against an index the grid
                // rejects, such as -1.
                int fd_num = fix_index_except_fixchasi_up(scell_fidx - 1);
                if (fd_num < first)
                {
                    first = fd_num;
                }
                try
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = first;
                }
                catch { }
                set_dell_rowbutton();
                rrr--;
                load_month_day();
                data_changed = true;
                data_changed_timesave = true;
                set_dell_rowbutton();
                set_toolstrip_label();
            }
            stok = true;
        }
        /// <summary>
        /// Returns the last row that holds a selected cell, or 0 when none is selected. The break
        /// only leaves the column loop, so later rows keep replacing the result. Example: selected
        /// cells in rows 2 and 5 give 5.
        /// </summary>
        private int get_fselectcellidx()
        {
            int rsno = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                for (int q = 0; q < dataGridView1.ColumnCount; q++)
                {
                    if (dataGridView1[q, i].Selected)
                    {
                        rsno = i;
                        break;
                    }
                }
            }
            return rsno;
        }

        /// <summary>
        /// Moves the selected rows down by one place. It stops early when the last grid row is
        /// selected or when no movable row lies below the block.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.바);
                return;
            }

            List<int> sel_idx = new List<int>();
            DataGridViewSelectedCellCollection SelectedCells = dataGridView1.SelectedCells;
            for (int e_idx = 0; e_idx < SelectedCells.Count; e_idx++)
            {
                int Ridx = SelectedCells[e_idx].RowIndex;
                if (Ridx > -1)
                {
                    if (!sel_idx.Contains(Ridx))
                    {
                        sel_idx.Add(Ridx);
                    }
                }
            }
            sel_idx.Sort();
            if (sel_idx.Count == 0)
            {
                return;
            }
            int maxidx = dataGridView1.Rows.Count - 1;
            int lastidx = sel_idx[sel_idx.Count - 1];
            if (lastidx == maxidx)
            {
                return;
            }

            bool have_empty_row = false;
            for (int i = lastidx + 1; i < dataGridView1.Rows.Count; i++)
            {
                if (is_hjg(i) == "")
                {
                    have_empty_row = true;
                    break;
                }
            }
            if (!have_empty_row)
            {
                return;
            }

            if (!now_changed)
            {
                re_select_cells(true);
                backup_temp();
            }

            int first = dataGridView1.FirstDisplayedScrollingRowIndex;
            stok = false;
            isnotloading = false;
            bool moved = movedown_selectcell(-1);
            isnotloading = true;
            dataGridView1.Focus();
            if (moved)
            {
                // Scrolls only when the next movable row below the block falls past the visible
                // area. Example: first 10 and 20 visible rows give a last visible row of 29. A
                // next row of 33 sets first to 33 - 20 + 1 = 14, so row 33 becomes the bottom
                // visible row.
                int next_downidx = fix_index_except_fixchasi_down(scell_lastidx + 1);
                int displayrows = dataGridView1.DisplayedRowCount(true);
                int display_maxrow = displayrows + first - 1;
                if (next_downidx > display_maxrow)
                {
                    first = next_downidx - displayrows + 1;
                }
                try
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = first;
                }
                catch { }
                set_dell_rowbutton();
                rrr--;
                load_month_day();
                data_changed = true;
                data_changed_timesave = true;
                set_toolstrip_label();
            }
            stok = true;
        }
        /// <summary>
        /// Keeps only selected rows whose is_hjg text is empty and deselects the rest. It stores
        /// the block's first and last row in scell_fidx and scell_lastidx for the button handlers.
        /// The target is the row above the block, or upnum when that is not -1.
        /// </summary>
        private bool moveup_selectcell(int upnum)
        {
            DataGridView dg = dataGridView1;

            List<int> sel_idx = new List<int>();
            DataGridViewSelectedCellCollection SelectedCells = dataGridView1.SelectedCells;
            for (int e_idx = 0; e_idx < SelectedCells.Count; e_idx++)
            {
                int Ridx = SelectedCells[e_idx].RowIndex;
                if (!sel_idx.Contains(Ridx))
                {
                    string hjg = is_hjg(Ridx);
                    if (hjg == "")
                    {
                        sel_idx.Add(Ridx);
                    }
                    else
                    {
                        SelectedCells[e_idx].Selected = false;
                    }
                }
            }
            if (sel_idx.Count == 0)
            {
                // The message depends on whether any selected cells remained before filtering.
                if (SelectedCells.Count > 0)
                {
                    string ms = "주제통합, 고정진도, 행사적용시간은 이동시킬 수가 없습니다.";
                    show_popup_message(ms.TrimStart(','), kjuclass.Form1.image_selection.바);
                }
                else
                {
                    show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.바);
                }
                return false;
            }
            sel_idx.Sort();
            scell_fidx = sel_idx[0];
            scell_lastidx = sel_idx[sel_idx.Count - 1];

            int next_num = sel_idx[0] - 1;
            if (upnum != -1)
            {
                next_num = upnum;
            }

            if (next_num < 0)
            {
                show_popup_message("더이상 위로 옮길 곳이 없습니다.", kjuclass.Form1.image_selection.바);
                return false;
            }

            // Rows are passed on by their xcolumn_ano text rather than by index, because the sort
            // in moveup_gridview changes row positions.
            List<string> sel_sno = new List<string>(sel_idx.Count);
            foreach (int i in sel_idx)
            {
                sel_sno.Add(dg[xcolumn_ano, i].FormattedValue.ToString());
            }
            string up_ano = dg[xcolumn_ano, next_num].FormattedValue.ToString();

            return moveup_gridview(xcolumn_idx, xcolumn_ano, sel_sno, up_ano, dg);
        }
        /// <summary>
        /// Reorders the rows by reassigning the columidx values, then sorting on that column. Fixed
        /// rows never get a new value, so they keep their place. Example: movable anos 1 to 5 with
        /// idx A to E, selected 3 and 4, up_ano 2. sno_list becomes [1,2,5], then [1,3,4,2,5] after
        /// inserting at index 1. Rows 1,3,4,2,5 get A to E, so after sorting the order is
        /// 1,3,4,2,5.
        /// </summary>
        private bool moveup_gridview(string columidx, string column_ano, List<string> selectrows_ano, string up_ano, DataGridView dg)
        {
            int total_num1 = dg.Rows.Count;
            // The grid's new-row placeholder is left out of the count.
            if (dg.AllowUserToAddRows)
            {
                total_num1--;
            }
            List<string> sno_list = new List<string>(total_num1);
            List<string> juza_list = new List<string>(total_num1);
            for (int i = 0; i < total_num1; i++)
            {
                // sno_list holds the ano values of the unselected movable rows; juza_list holds
                // the idx values of every movable row, in grid order.
                if (is_hjg(i) == "")
                {
                    if (!selectrows_ano.Contains(dg[column_ano, i].FormattedValue.ToString()))
                    {
                        sno_list.Add(dg[column_ano, i].FormattedValue.ToString());
                    }
                    juza_list.Add(dg[columidx, i].FormattedValue.ToString());
                }
            }

            int to_address = -1;
            // Counts down from up_ano to the nearest ano that is neither selected nor fixed, and
            // its index in sno_list becomes the insertion point. Matching is done by string, so
            // the ano cell text must be the plain integer.
            int findnum = int.Parse(up_ano);
            for (int i = 0; i < total_num1 + 1; i++)
            {
                if (!selectrows_ano.Contains(findnum.ToString()))
                {
                    int findn = sno_list.IndexOf(findnum.ToString());
                    if (findn > -1)
                    {
                        to_address = findn;
                        break;
                    }
                }
                findnum--;
            }
            if (to_address < 0)
            {
                show_popup_message("더이상 위로 옮길 곳이 없습니다....", kjuclass.Form1.image_selection.바);
                return false;
            }

            for (int i = 0; i < selectrows_ano.Count; i++)
            {
                sno_list.Insert(to_address, selectrows_ano[i]);
                to_address++;
            }

            for (int i = 0; i < total_num1; i++)
            {
                // Row i takes the idx value at its new position. Fixed rows are absent from
                // sno_list, so IndexOf gives -1 and they keep their own value.
                int idx = sno_list.IndexOf(dg[column_ano, i].FormattedValue.ToString());
                if (idx >= 0)
                {
                    dg[columidx, i].Value = juza_list[idx];
                }
            }
            dg.Sort(dg.Columns[columidx], ListSortDirection.Ascending);
            // After the sort, the ano column is renumbered in the new order, and now_changed marks
            // that a move has been made.
            arrange_grid_ano_sun(column_ano, dg);
            now_changed = true;
            return true;
        }

        /// <summary>
        /// Mirror of moveup_selectcell: the target is the row just below the block, or upnum when
        /// that is not -1. It must lie within the grid, not counting the new-row placeholder,
        /// before movedown_gridview is called.
        /// </summary>
        private bool movedown_selectcell(int upnum)
        {
            DataGridView dg = dataGridView1;

            List<int> sel_idx = new List<int>();
            DataGridViewSelectedCellCollection SelectedCells = dataGridView1.SelectedCells;
            for (int e_idx = 0; e_idx < SelectedCells.Count; e_idx++)
            {
                int Ridx = SelectedCells[e_idx].RowIndex;
                if (!sel_idx.Contains(Ridx))
                {
                    string hjg = is_hjg(Ridx);
                    if (hjg == "")
                    {
                        sel_idx.Add(Ridx);
                    }
                    else
                    {
                        SelectedCells[e_idx].Selected = false;
                    }
                }
            }
            if (sel_idx.Count == 0)
            {
                if (SelectedCells.Count > 0)
                {
                    string ms = "주제통합, 고정진도, 행사적용시간은 이동시킬 수가 없습니다.";
                    show_popup_message(ms, kjuclass.Form1.image_selection.바);
                }
                else
                {
                    show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.바);
                }
                return false;
            }

            sel_idx.Sort();
            scell_fidx = sel_idx[0];
            scell_lastidx = sel_idx[sel_idx.Count - 1];

            int next_num = sel_idx[sel_idx.Count - 1] + 1;
            if (upnum != -1)
            {
                next_num = upnum;
            }
            int dr_count = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
            {
                dr_count--;
            }
            if (next_num > dr_count - 1)
            {
                show_popup_message("더이상 아래로 옮길 곳이 없습니다.", kjuclass.Form1.image_selection.바);
                return false;
            }

            List<string> sel_sno = new List<string>(sel_idx.Count);
            foreach (int i in sel_idx)
            {
                sel_sno.Add(dg[xcolumn_ano, i].FormattedValue.ToString());
            }
            string up_ano = dg[xcolumn_ano, next_num].FormattedValue.ToString();

            return movedown_gridview(xcolumn_idx, xcolumn_ano, sel_sno, up_ano, dg);
        }
    }
}
