/*
 * Sets up, opens, closes and edits rows of a per-subject progress grid whose data lives in Jet
 * .mdb files and whose settings live in several ini files. set_subj_year reads the login year from
 * usd.ini, switches to the jundam mode when it is "0", and fills comboBox1 with subjects. The
 * Shown handler selects the row passed in sgno_come and rebuilds undo/redo stacks when setm.ini's
 * ldb flag marked a restart. On close the user is asked whether to save; FormClosed then either
 * relaunches edjindo2_form.dll with the undo state written to setm.ini, or runs apply_alldata
 * post-processing and may start ssmain.dll. Row insertion renumbers the sno column in the subject
 * table, corrected for event rows that is_hjg marks with "1".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.inicls;

using System.Data.OleDb;
using System.Diagnostics;
using System.IO;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hover texts for the toolbar; the texts for button_damimload and button4 depend on
        /// isjundam at the time of the call, so the mode must already be known.
        /// </summary>
        void set_tooltip()
        {
            toolTip1.SetToolTip(this.pictureBox_undo, "되돌리기");
            toolTip1.SetToolTip(this.pictureBox_redo, "다시실행");
            toolTip1.SetToolTip(this.checkBox_autochasi, "체크하면 진도표를 닫을 때마다 자동으로 차시를 재정렬해줍니다.");
            toolTip1.SetToolTip(this.button1, "진도표를 최신자료로 업데이트하며 초기화합니다.");
            toolTip1.SetToolTip(this.button8, "학년군 진도표를 조회하고 필요한 부분을 복사할 수 있습니다.");
            toolTip1.SetToolTip(this.button5, "재구성 현황을 조회하고 수정 및 출력할 수 있습니다.");
            toolTip1.SetToolTip(this.button_autoarr, "평성시수에 알맞게 진도표를 자동으로 조절해 줍니다.");
            toolTip1.SetToolTip(this.button_cloud, "진도표를 동학년이나 우리반 클라우드에 올리거나 내려받을 수 있습니다.");
            toolTip1.SetToolTip(this.button_hwpedit, "아래한글 프로그램으로 진도표를 편집할 수 있습니다.");
            toolTip1.SetToolTip(this.button6, "자동으로 차시를 재정렬합니다.");
            toolTip1.SetToolTip(this.button_excel, "진도표를 나이스용 엑셀파일로 저장할 수 있습니다.");
            toolTip1.SetToolTip(this.button_gojung, "날짜-진도를 고정시킨 진도들을 조회할 수 있습니다.");
            toolTip1.SetToolTip(this.button_lastyear, "작년에 사용한 진도표를 조회하고 불러올 수 있습니다.");
            toolTip1.SetToolTip(this.button_jujae, "주제어를 쉽게 입력할 수 있습니다.");
            toolTip1.SetToolTip(this.button12hak, "1-2학기 진도표를 모두 보며 편집할 수 있습니다.");
            toolTip1.SetToolTip(this.checkBox_oneline, "체크하면 진도내용들이 한줄로 보여집니다.");
            toolTip1.SetToolTip(this.button_addsj, "원하는 날짜와 시간에 새로운 진도를 추가할 수 있습니다.");
            toolTip1.SetToolTip(this.button9, "전과목 진도표를 보며 편집할 수 있습니다.");
            toolTip1.SetToolTip(this.button2, "진도표에서 선택한 줄들을 한 칸 위로 올릴 수 있습니다.");
            toolTip1.SetToolTip(this.button3, "진도표에서 선택한 줄들을 한 칸 아래로 내릴 수 있습니다.");
            if (isjundam)
            {
                toolTip1.SetToolTip(this.button_damimload, "담임자료를 가져올 수 있습니다.");
                toolTip1.SetToolTip(this.button4, "현재 선택된 과목의 진도표를 동학년의 모든 반 같은 과목에 동일하게 적용합니다.");
            }
            else
            {
                toolTip1.SetToolTip(this.button_damimload, "전담자료를 가져올 수 있습니다.");
                toolTip1.SetToolTip(this.button4, "행사에 적용된 시간을 조회하여 내용을 수정할 수 있습니다.");
            }
        }

        /// <summary>
        /// autochasi is checked unless the ini value is exactly "0", so a missing or unexpected
        /// value turns it on; oneline is only ever switched on here, on "1", and is otherwise left
        /// in its designer state.
        /// </summary>
        void set_ini()
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0")
            {
                this.checkBox_autochasi.Checked = false;
            }
            else
            {
                this.checkBox_autochasi.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "subjindo", "oneline") == "1")
            {
                this.checkBox_oneline.Checked = true;
            }
        }

        private void edjindo_Shown(object sender, EventArgs e)
        {
            // On a normal open of the main instance, each file in backup_file_arr is passed to
            // copy_db_to_user; a restarted instance skips this.
            if (ismain && restart_form == false)
            {
                for (int k = 0; k < backup_file_arr.Length; k++)
                {
                    copy_db_to_user(backup_file_arr[k]);
                }
            }

            // Finds the first row whose Column_sgno matches sgno_come and selects only its visible
            // cells.
            if (sgno_come != "")
            {
                for (int n = 0; n < dataGridView1.Rows.Count; n++)
                {
                    if (dataGridView1["Column_sgno", n].FormattedValue.ToString() == sgno_come)
                    {
                        for (int k = 0; k < dataGridView1.ColumnCount; k++)
                        {
                            if (dataGridView1[k, n].Visible == true)
                            {
                                dataGridView1[k, n].Selected = true;
                            }
                        }

                        // For rows past index 5 the grid scrolls so four rows show above the
                        // target, e.g. n = 10 puts row 6 at the top; if setting the scroll index
                        // throws, the current cell is moved to column 3 of that row instead. Rows
                        // 0 to 5 are left unscrolled.
                        if (n > 5)
                        {
                            try
                            {
                                dataGridView1.FirstDisplayedScrollingRowIndex = n - 4;
                            }
                            catch { dataGridView1.CurrentCell = dataGridView1[3, n]; }
                        }
                        break;
                    }
                }
            }

            // For non-jundam years 1 and 2 the tongbun setting is forced to "0" while the form is
            // open; the old value stays in tongbunw, and resave tells both FormClosed paths to
            // write it back.
            if (this.isjundam == false)
            {
                if (this.ayear == "1" || this.ayear == "2")
                {
                    tongbunw = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "tongbun");
                    if (tongbunw == "1")
                    {
                        inicls.IniControl.setIni(".\\smm.ini", "subjindo", "tongbun", "0");
                        resave = true;
                    }
                    button7.Visible = false;
                }
            }

            // Clears the restart flag so a later normal open is not treated as a restart, and
            // marks data and week data as changed so closing still asks to save and runs the
            // post-processing.
            if (restart_form == true)
            {
                inicls.IniControl.setIni(".\\setm.ini", "set", "ldb", "0");
                restart_form = false;
                data_changed = true;
                jucha_changed = true;
                this.set_restart_stack();
            }

            this.stokk = true;

            dataGridView1.Focus();

            superuser = true;

            // geinuser is set only when the login region is exactly "개인"; it is never cleared
            // here.
            if (inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk") == "개인")
            {
                geinuser = true;
            }

            if (this.isjundam == false)
                get_hakja_sungchigijun();

            // Passing 0 makes sj_update_info scan the whole grid.
            sj_update_info(0);
        }

        /// <summary>
        /// Shows a one-time notice about an updated Korean/moral progress table; sj_infoed stops it
        /// from running again. Only years 3 and 4 with subject 국 or 도 are checked. mm limits how
        /// many rows are scanned: 0 means all rows, and larger values are clamped. Because the loop
        /// runs while k &lt; yy, the last row is never checked, e.g. 20 rows with mm = 0 gives yy =
        /// 19 and checks rows 0 to 18.
        /// </summary>
        void sj_update_info(int mm)
        {
            if (sj_infoed == true)
            {
                return;
            }

            if (ayear == "3" || ayear == "4")
            {
                if (selected_subj == "국" || selected_subj == "도")
                {
                    bool huisun = false;
                    int yy = mm;
                    if (mm == 0)
                    {
                        yy = dataGridView1.Rows.Count - 1;
                    }
                    if (yy > dataGridView1.Rows.Count - 1)
                    {
                        yy = dataGridView1.Rows.Count - 1;
                    }

                    for (int k = 0; k < yy; k++)
                    {
                        try
                        {
                            // Exceptions from reading a cell are swallowed, so an unreadable row
                            // is just skipped.
                            if (dataGridView1["Column2", k].FormattedValue.ToString().Contains("1월경에 업데이트될"))
                            {
                                show_popup_message("3,4학년 국어(1학기), 도덕(1-2학기) 진도표가 업데이트되었습니다. <진도표업데이트> 버튼을 클릭해서 업데이트하시면 됩니다.", kjuclass.Form1.image_selection.out_light_bulb);
                                sj_infoed = true;
                                huisun = true;
                                break;
                            }
                        }
                        catch { }
                    }

                    // guk_update always rewrites table 국 in sj2.mdb, even when the notice was
                    // triggered while 도 was selected.
                    if (huisun == true)
                    {
                        guk_update();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites every ssub in sj2.mdb table 국 that contains "12~1월경에" to upstr, matching rows
        /// by sno2. Each update runs on the same connection while the reader is still open.
        /// Exceptions are not caught here and reach the caller.
        /// </summary>
        void guk_update()
        {
            string upstr = "7~8월경에 업데이트될 예정입니다.";
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select ssub, sno2 From 국", Conn);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (reader[0].ToString().Contains("12~1월경에"))
                {
                    OleDbCommand Cmd33 = new OleDbCommand("update 국 set ssub = ? where sno2 = ?", Conn);
                    Cmd33.Parameters.AddWithValue("@ssub", upstr);
                    Cmd33.Parameters.AddWithValue("@sno2", reader[1]);
                    Cmd33.ExecuteNonQuery();
                }
            }
            reader.Close();
            Conn.Close();
        }


        /// <summary>
        /// Rebuilds the undo/redo state saved by FormClosed before a relaunch. ldbnum holds
        /// "undoCount-redoCount"; e.g. "3-1" pushes three placeholder entries onto each undo stack
        /// and one onto each redo stack, all tagged with the current comboBox1 index and semester.
        /// The real database numbers come from the comma lists ldb_undodb and ldb_redodb and from
        /// ldb_redo_current. If ldbnum does not split into exactly two parts, nothing is restored.
        /// </summary>
        void set_restart_stack()
        {
            try
            {
                string[] sp = IniControl.getIni(".\\setm.ini", "set", "ldbnum").Split(new char[] { '-' });
                if (sp.Length == 2)
                {
                    string hg = get_hakgi();
                    int no_undo = this.comboBox1.SelectedIndex; //상대적인 것. 해당 데이터베이스 번호
                    int ido = int.Parse(sp[0]);
                    int iri = int.Parse(sp[1]);
                    for (int k = 0; k < ido; k++)
                    {
                        stack_un1.Push("0");//보여지는거 무시
                        stack_un2.Push(no_undo);
                        stack_un3.Push(hg);
                    }
                    for (int k = 0; k < iri; k++)
                    {
                        stack_re1.Push("0");//보여지는거 무시
                        stack_re2.Push(no_undo);
                        stack_re3.Push(hg);
                    }

                    string phrase = IniControl.getIni(".\\setm.ini", "set", "ldb_undodb");
                    // A value of "error" is skipped, and empty entries from a blank value or a
                    // trailing comma are ignored before int.Parse.
                    if (phrase != "error")
                    {
                        sp = phrase.Split(new char[] { ',' });
                        for (int k = 0; k < sp.Length; k++)
                        {
                            if (sp[k] != "")
                            {
                                undo_db.Add(int.Parse(sp[k]));
                            }
                        }
                    }
                    phrase = IniControl.getIni(".\\setm.ini", "set", "ldb_redodb");
                    if (phrase != "error")
                    {
                        sp = phrase.Split(new char[] { ',' });
                        for (int k = 0; k < sp.Length; k++)
                        {
                            if (sp[k] != "")
                            {
                                redo_db.Add(int.Parse(sp[k]));
                            }
                        }
                    }
                    phrase = IniControl.getIni(".\\setm.ini", "set", "ldb_redo_current");
                    if (phrase != "error")
                    {
                        redo_current = int.Parse(phrase);
                    }
                }
            }
            catch
            {
                // Any parse failure discards all six stacks and takes a fresh first backup, so
                // undo starts over rather than using partial data; the button state is refreshed
                // either way.
                this.stack_un1.Clear();
                this.stack_un2.Clear();
                this.stack_un3.Clear();
                this.stack_re1.Clear();
                this.stack_re2.Clear();
                this.stack_re3.Clear();
                this.backup_first_db();
            }
            set_undo_redo_button();
        }


        /// <summary>
        /// save_regi runs on every close attempt, even one that is then cancelled. When reload_from
        /// is set, all saving is skipped here and left to the relaunch in FormClosed.
        /// </summary>
        private void edjindo_FormClosing(object sender, FormClosingEventArgs e)
        {
            save_regi();

            if (reload_from)
            {
                return;
            }

            // Blank ayoung values are filled before the save question, so this also happens when
            // the user answers No or Cancel.
            set_tonghap_yungyuk_bin();

            // Commits any cell still being edited before data_changed is checked.
            dataGridView1.EndEdit();
            if (data_changed == true)
            {
                Form1 fm3 = new Form1(3, true, " 변경된 내용을 저장하시겠습니까?  ", "예", "아니오", "취소", Form1.poptext_aligion.center);
                fm3.kju_margin_x = 20;
                fm3.kju_image_view = true;
                fm3.kju_image_size = new Size(40, 40);
                fm3.kju_image = Form1.image_selection.out_save_icon;
                fm3.kju_Parent_location = this.Location;
                fm3.kju_Parent_size = this.Size;
                fm3.kju_X_move = -10;
                DialogResult dr7 = fm3.ShowDialog();
                // Yes saves and forces jucha_changed, so FormClosed runs the week post-processing
                // and the gydbchanged flags are set in setschool.ini.
                if (dr7 == System.Windows.Forms.DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    save_db();
                    this.jucha_changed = true;
                    inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                    inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                    inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "교과진도표 작업 후");
                    Cursor.Current = Cursors.Default;
                }
                else if (dr7 == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the form open; the edits stay in place.
                    e.Cancel = true;
                }
                else
                {
                    // No passes the same five files that do_save gives to copy_db_to_user to
                    // copy_db_form_user instead.
                    copy_db_form_user("sj1.mdb");
                    copy_db_form_user("sj2.mdb");
                    copy_db_form_user("sm_md.mdb");
                    copy_db_form_user("year_table.mdb");
                    copy_db_form_user("smm.ini");
                }
                fm3.Dispose();
            }
        }


        private void edjindo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Relaunch path: restores tongbun, sets ldb to "1" so the next instance's
            // set_subj_year sets restart_form, stores the undo/redo counts as "undo-redo", writes
            // the database lists, and starts edjindo2_form.dll. Any failure while doing this is
            // ignored, and the normal close path below is not run.
            if (reload_from)
            {
                if (this.resave)
                {
                    IniControl.setIni(".\\smm.ini", "subjindo", "tongbun", this.tongbunw);
                }
                try
                {
                    IniControl.setIni(".\\setm.ini", "set", "ldb", "1");
                    IniControl.setIni(".\\setm.ini", "set", "ldbnum", stack_un1.Count.ToString() + "-" + stack_re1.Count.ToString());

                    this.save_undoredo_db();

                    Process pc = new Process()
                    {
                        StartInfo =
                        {
                            FileName = "edjindo2_form.dll",
                            UseShellExecute = false
                        }
                    };
                    pc.Start();
                }
                catch { }
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // Event-applied periods are saved only for the non-jundam mode.
            if (this.save_hangsa_chasi && this.isjundam==false)//행사 적용 차시 저장. 진도표 수정 경우.
            {                
                apply_alldata.Form1 th = new apply_alldata.Form1(1);
                th.save_hangsa_chasi_hangsasubj();
                th.Dispose();
            }
            if (this.jucha_changed)//주차에 관련된 경우
            {
                Cursor.Current = Cursors.WaitCursor;
                // The main instance runs apply_alldata mode 508 as a modal dialog, then the
                // fixed-period/topic step, then copies the five data files. A non-main instance
                // only recalculates weeks for the first character of the current subject and
                // reports Retry to its caller; comboBox1.Text must not be empty, or Text[0]
                // throws.
                if (ismain)
                {
                    apply_alldata.Form1 alda150 = new apply_alldata.Form1(508);
                    alda150.ShowDialog();
                    alda150.Dispose();


                    apply_alldata.Form1 alda151 = new apply_alldata.Form1("1");
                    alda151.fix_sj_gojung_jujae_applyall(this.Location, this.Size);
                    alda151.Dispose();
                    copy_db_to_user("sj1.mdb");
                    copy_db_to_user("sj2.mdb");
                    copy_db_to_user("sm_md.mdb");
                    copy_db_to_user("year_table.mdb");
                    copy_db_to_user("smm.ini");
                }
                else
                {
                    apply_alldata.Form1 alda2 = new apply_alldata.Form1("1");
                    alda2.set_jucha_jindo_new_subj(this.get_hakgi(), this.comboBox1.Text[0].ToString());
                    alda2.Dispose();
                    this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                }
            }


            if (this.resave)
            {
                IniControl.setIni(".\\smm.ini", "subjindo", "tongbun", this.tongbunw);
            }

            try
            {
                // Deleting back_dir and creating it again leaves it empty for the next session; a
                // failed delete is ignored, and the directory is created only if it is missing.
                Directory.Delete(back_dir, true);
            }
            catch { }

            if (!Directory.Exists(back_dir))
            {
                Directory.CreateDirectory(back_dir);
            }
            if (!Directory.Exists("excel"))
            {
                Directory.CreateDirectory("excel");
            }

            // ldb is reset so the next open is a normal one.
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb", "0");
            // ssmain.dll is started only by a jundam instance with ee_jdmain set, or by a
            // non-jundam main instance, each after copy_sj_to_backupdir; a failed start is
            // ignored.
            if (isjundam)
            {
                if (ee_jdmain)
                {
                    smhamsu.SubjectNameHelper.copy_sj_to_backupdir();
                    try
                    {
                        Process pc = new Process()
                        {
                            StartInfo =
                            {
                                FileName = "ssmain.dll",
                                UseShellExecute = false
                            }
                        };
                        pc.Start();
                    }
                    catch { }
                }
            }
            else
            {
                if (ismain)
                {
                    smhamsu.SubjectNameHelper.copy_sj_to_backupdir();
                    try
                    {
                        Process pc = new Process()
                        {
                            StartInfo =
                            {
                                FileName = "ssmain.dll",
                                UseShellExecute = false
                            }
                        };
                        pc.Start();
                    }
                    catch { }
                }
            }
        }

        

        /// <summary>
        /// Writes undo_db and redo_db as comma lists, e.g. [4, 7] becomes "4,7" and an empty list
        /// becomes "", in the format set_restart_stack reads back.
        /// </summary>
        void save_undoredo_db()
        {
            string mm = "";
            for (int k = 0; k < undo_db.Count; k++)
            {
                mm += undo_db[k].ToString() + ",";
            }
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_undodb", mm.TrimEnd(new char[] { ',' }));

            mm = "";
            for (int k = 0; k < redo_db.Count; k++)
            {
                mm += redo_db[k].ToString() + ",";
            }
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_redodb", mm.TrimEnd(new char[] { ',' }));
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_redo_current", redo_current.ToString());
        }

        /// <summary>
        /// For non-jundam years 1 and 2, fills every empty ayoung in table 통 of both sj1.mdb and
        /// sj2.mdb with '즐', the same default insert_row gives new 통 rows. DBNull.ToString()
        /// returns "", so null values are filled too. Any exception ends the method silently.
        /// </summary>
        void set_tonghap_yungyuk_bin()
        {
            if (this.isjundam)
                return;

            try
            {
                if (this.ayear == "1" || this.ayear == "2")
                {
                    OleDbConnection ConW = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                    ConW.Open();
                    OleDbCommand Cmdw1 = new OleDbCommand("Select sno2, ayoung From 통", ConW);
                    OleDbDataReader readerw11 = Cmdw1.ExecuteReader();
                    while (readerw11.Read())
                    {
                        if (readerw11[1].ToString() == "")
                        {
                            OleDbCommand Cmdw2 = new OleDbCommand("update 통 set ayoung ='즐' where sno2 = ?", ConW);
                            Cmdw2.Parameters.AddWithValue("@sno2", readerw11[0]);
                            Cmdw2.ExecuteNonQuery();
                        }
                    }
                    readerw11.Close();
                    ConW.Close();

                    ConW = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                    ConW.Open();
                    Cmdw1 = new OleDbCommand("Select sno2, ayoung From 통", ConW);
                    readerw11 = Cmdw1.ExecuteReader();
                    while (readerw11.Read())
                    {
                        if (readerw11[1].ToString() == "")
                        {
                            OleDbCommand Cmdw2 = new OleDbCommand("update 통 set ayoung ='즐' where sno2 = ?", ConW);
                            Cmdw2.Parameters.AddWithValue("@sno2", readerw11[0]);
                            Cmdw2.ExecuteNonQuery();
                        }
                    }
                    readerw11.Close();
                    ConW.Close();
                }
            }
            catch
            {
                return;
            }
        }

        void get_haksim_no()
        {
            g_siilsu_get.Form1 gf11 = new g_siilsu_get.Form1(1);
            haksim_code = gf11.sungch_get_haksim_code(ayear);
        }

        /// <summary>
        /// Returns the first row whose xcolumn_idx cell equals sgno; when there is no match it
        /// returns 0, which looks the same as a match in row 0.
        /// </summary>
        int get_dgidx(string sgno)
        {
            string sg = sgno;
            int huidaro = 0;
            for (int k = 0; k < dataGridView1.Rows.Count; k++)
            {
                if (dataGridView1[xcolumn_idx, k].FormattedValue.ToString() == sg)
                {
                    huidaro = k;
                    break;
                }
            }
            return huidaro;
        }

        /// <summary>
        /// Locks the form to the current subject and semester by disabling the selectors and hiding
        /// the load, export, cloud and add buttons. The chained assignments set every control they
        /// name to false.
        /// </summary>
        void set_juan_visual()
        {
            this.radioButton_hak1.Enabled = false;
            this.radioButton_hak2.Enabled = false;
            this.button_guk.Enabled = false;
            this.comboBox1.Enabled = false;
            this.comboBox2.Enabled = false;
            this.button1.Enabled = false;
            this.button8.Enabled = false;
            this.button_autoarr.Visible = false;
            this.button_print.Visible = false;
            this.button_excel.Visible = false;
            this.button_jindojoung.Visible = false;
            this.button_cloud.Visible = false;
            this.button_hwp_j.Visible = false;
            this.comboBox_jj.Visible = false;
            this.button_damimload.Visible = this.button_cloud.Visible = this.button5.Enabled = false;
            this.button_damimload.Visible = this.button_lastyear.Visible = this.button8.Visible = this.button1.Visible = this.button5.Visible = false;
            this.학교자율과목으로보내기ToolStripMenuItem.Enabled = false;
            this.button12hak.Visible = this.button9.Visible = this.button_addsj.Visible = false;
        }

        /// <summary>
        /// Must run before the jundam-dependent setup, because it sets isjundam and restart_form
        /// from the ini files.
        /// </summary>
        void set_subj_year()
        {
            this.ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");

            if (inicls.IniControl.getIni(".\\setm.ini", "set", "ldb") == "1")
            {
                restart_form = true;
            }

            // Year "0" selects the jundam mode: subjects come from jundam.mdb instead of the year
            // lists, and the method returns early.
            if (ayear == "0")
            {
                isjundam = true;

                this.button4.Text = "동학년모두적용";
                this.button_hwp_j.Visible = false;
                this.button_lastyear.Visible = false;
                this.set_subj_year_jundam();

                this.set_ini_jundamsubj();
                this.set_haldonglist();
                this.학교자율과목으로보내기ToolStripMenuItem.Visible = this.toolStripSeparator10.Visible = false;
                return;
            }

            if (ayear == "1" || ayear == "2")
            {
                string[] subarr = new string[] { "국어", "수학", "통합", "A", "B" };
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(subarr);
            }
            else
            {
                // The ini list has ",창체" replaced by ",A,B", e.g. "국어,수학,창체" becomes "국어,수학,A,B";
                // a leading 창체 without a comma before it stays as it is.
                string[] ststr = inicls.IniControl.getIni(".\\orid.ini", "subjlong", ayear).Replace(",창체", ",A,B").Split(new char[] { ',' });
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(ststr);
            }
        }

        /// <summary>
        /// Builds two lists from each jundam row: ar_jlist gets "subject-year-class", e.g. 과학, 5, 2
        /// gives "과학-5-2", and ar_jlist2 gets year, first subject character, "_" and class, e.g.
        /// "5과_2", with duplicates skipped. An empty jsubj would throw on the [0] index.
        /// </summary>
        void set_subj_year_jundam()
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn.Open();
            OleDbCommand Cmd1 = new OleDbCommand("Select jyear, jban, jsubj From jundam order by jsubj, jyear, jban", Conn);
            OleDbDataReader reader = Cmd1.ExecuteReader();
            while (reader.Read())
            {
                string tempstr = reader[2].ToString() + "-" + reader[0].ToString() + "-" + reader[1].ToString();
                ar_jlist.Add(tempstr);

                string tempstr2 = reader[0] + reader[2].ToString()[0].ToString() + "_" + reader[1].ToString();
                if (ar_jlist2.Contains(tempstr2) == false)
                {
                    ar_jlist2.Add(tempstr2);
                }
            }
            // The reader is closed before set_jundamsubj reuses the same connection.
            reader.Close();

            this.set_jundamsubj(Conn);
            Conn.Close();

            set_combox_subjlist();
        }

        /// <summary>
        /// Returns vv - 5 when vv is above 5 and 0 otherwise, e.g. 12 gives 7 and 3 gives 0.
        /// </summary>
        int set_first_cell(int vv)
        {
            int allow = vv;
            int first_cell = 0;
            if (allow > 5)
            {
                first_cell = allow - 5;
            }
            return first_cell;
        }

        /// <summary>
        /// Loads halgong_list only when some subject in comboBox1 starts with 자, 동, 봉, 진 or 안, the
        /// prefixes fix_cyungyukfull expands; an empty item throws on [0] and is skipped by the
        /// catch.
        /// </summary>
        void set_haldonglist()
        {
            bool ss = false;
            for (int k = 0; k < comboBox1.Items.Count; k++)
            {
                try
                {
                    string hdd = comboBox1.Items[k].ToString()[0].ToString();
                    if (hdd == "자" || hdd == "동" || hdd == "봉" || hdd == "진" || hdd == "안")
                    {
                        ss = true;
                        break;
                    }
                }catch { }
            }
            if (ss)
            {
                edjindo2_form2.edjindo fmall = new edjindo2_form2.edjindo(1);
                halgong_list = fmall.get_haldonglist("0", true);
            }
        }

        private void button_save_Click(object sender, EventArgs e){

        }

        private void button_save_MouseUp(object sender, MouseEventArgs e)
        {
            // Saving is triggered on MouseUp; the Click handler is empty.
            do_save();
        }

        /// <summary>
        /// Clearing data_changed stops the close prompt, while jucha_changed stays true so
        /// FormClosed still runs the week post-processing. A cloud backup is made only if rows were
        /// inserted since the last save, which insert_row marks through data_changed_timesave.
        /// </summary>
        private void do_save()
        {
            this.Cursor = Cursors.WaitCursor;            
            save_db();
            this.data_changed = false;
            this.jucha_changed = true;
            copy_db_to_user("sj1.mdb");
            copy_db_to_user("sj2.mdb");
            copy_db_to_user("sm_md.mdb");
            copy_db_to_user("year_table.mdb");
            copy_db_to_user("smm.ini");
            if (data_changed_timesave == true)
            {
                cloud_sisuhak_form.Form2 fm099 = new cloud_sisuhak_form.Form2(1);
                fm099.backup_db2("교과진도표 작업 중 저장 클릭", false);
                fm099.Dispose();
                data_changed_timesave = false;
            }
            smhamsu.SubjectNameHelper.copy_sj_to_backupdir();
            inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "교과진도표 작업 후");
            this.Cursor = Cursors.Default;
        }

        private void button_save_MouseEnter(object sender, EventArgs e)
        {

        }

        private void button_add_MouseUp(object sender, MouseEventArgs e)
        {
            // Insertion needs a selected cell as its anchor; the choice of above or below is then
            // shown in contextMenuStrip1, placed at offset (35, 5) on the button.
            if (dataGridView1.SelectedCells.Count == 0)
            {
                MessageBox.Show("행을 추가하실 위치를 먼저 선택해주세요.");
                return;
            }
            contextMenuStrip1.Show(button_add, 35, 5);
        }

        private void 선택된셀위에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.insert_up_blank_row();
        }

        private void 선택된셀아래에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.insert_down_blank_row();
        }

        private void 제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.insert_up_blank_row();
        }

        private void 선택된행아래에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.insert_down_blank_row();
        }

        /// <summary>
        /// Inserts a blank row above the selection. rowErrorCount is used as the zero-based grid
        /// row, and insert_row receives it plus one because sno numbers start at 1; the new row
        /// then takes that grid index and is selected across all columns. do_setchasi marks periods
        /// for renumbering.
        /// </summary>
        private void insert_up_blank_row()
        {
            this.re_select_cells(true);
            this.backup_temp();

            int hui = rowErrorCount + 1;
            insert_row(hui);
            dataGridView1.Rows[0].Cells[0].Selected = false;
            for (int k = dataGridView1.ColumnCount, l = 0; l < k; l++)
            {
                dataGridView1.Rows[rowErrorCount].Cells[l].Selected = true;
            }
            this.data_changed = true;
            this.now_changed = true;
            this.do_setchasi = true;
            set_tonghap_sisu();
        }

        private void insert_down_blank_row()
        {
            this.re_select_cells(true);
            this.backup_temp();

            // Below-insert uses rerr + 2 as the sno, so the new row lands at grid index rerr + 1.
            int hui = rerr + 2;
            insert_row(hui);
            dataGridView1.Rows[0].Cells[0].Selected = false;
            for (int k = dataGridView1.ColumnCount, l = 0; l < k; l++)
            {
                dataGridView1.Rows[rerr + 1].Cells[l].Selected = true;
            }
            this.data_changed = true;
            this.now_changed = true;
            this.do_setchasi = true;
            set_tonghap_sisu();
        }

        /// <summary>
        /// Each overload opens its own connection on ConStr1 and closes it after the four-argument
        /// version finishes.
        /// </summary>
        void insert_row(int aa)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();

            insert_row(aa, Conn);

            Conn.Close();
        }
        void insert_row(int aa, bool loaddb)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();

            insert_row(aa, Conn, loaddb);

            Conn.Close();
        }

        void insert_row(int aa, OleDbConnection Conn)
        {
            insert_row(aa, Conn, true);
        }

        /// <summary>
        /// Inserts a table row at one-based position aa. Event rows (is_hjg "1") above it are
        /// subtracted first, e.g. aa = 5 with one event row among rows 0 to 3 gives aa = 4. sno
        /// values from Rows.Count + 1 down to aa are then raised by one, starting from the top so
        /// no two rows ever share a number mid-way; e.g. with 10 rows and aa = 4, 11 becomes 12,
        /// then 10 becomes 11, down to 4 becoming 5, leaving 4 free.
        /// </summary>
        void insert_row(int aa, OleDbConnection Conn, bool loaddb)
        {
            aa = aa - get_hangsa_up_num(aa - 1);
            int count = dataGridView1.Rows.Count + 1;
            int huii = count + 1;

            for (int k = count; k >= aa; k--)
            {
                OleDbCommand Cmd4 = new OleDbCommand("update " + selected_subj + " set sno = " + huii.ToString() + " where sno = " + k.ToString(), Conn);
                Cmd4.ExecuteNonQuery();
                huii--;
            }
            // The default content depends on the subject: '읽기' for "국@@", '즐' for 통, and the full
            // activity name in sgs for non-창 subjects in jundam_chang mode; any other subject gets
            // only sno.
            if (selected_subj == "국@@")
            {
                OleDbCommand Cmd2 = new OleDbCommand("insert into " + selected_subj + "(sno, ayoung) values(" + aa.ToString() + ", '읽기')", Conn);
                Cmd2.ExecuteNonQuery();
            }
            else if (selected_subj == "통")
            {
                OleDbCommand Cmd2 = new OleDbCommand("insert into " + selected_subj + "(sno, ayoung) values(" + aa.ToString() + ", '즐')", Conn);
                Cmd2.ExecuteNonQuery();
            }
            else if (jundam_chang == true && comboBox1.Text[0].ToString() != "창")
            {
                string yy = fix_cyungyukfull(comboBox1.Text[0].ToString());
                OleDbCommand Cmd2 = new OleDbCommand("insert into " + selected_subj + "(sno, sgs) values(" + aa.ToString() + ", ?)", Conn);
                Cmd2.Parameters.AddWithValue("@sgs", yy);
                Cmd2.ExecuteNonQuery();
            }
            else
            {
                OleDbCommand Cmd2 = new OleDbCommand("insert into " + selected_subj + "(sno) values(" + aa.ToString() + ")", Conn);
                Cmd2.ExecuteNonQuery();
            }
            //해당 차시에 적용하기
            OleDbConnection ConS = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            ConS.Open();
            // Week assignment is recalculated from year_table.mdb for the current semester before
            // the grid is reloaded; with loaddb false the caller must reload.
            set_selected_subj_jucha_new(get_hakgi(), ConS, Conn);
            ConS.Close();

            if (loaddb)
                re_load_data(Conn);

            this.data_changed = true;
            do_setchasi = true;
            data_changed_timesave = true;
        }

        /// <summary>
        /// Expands a one-character activity prefix to its full name; any other input is returned
        /// unchanged, e.g. "국" stays "국".
        /// </summary>
        string fix_cyungyukfull(string y)
        {
            if (y == "자")
                return "자율활동";
            else if (y == "동")
                return "동아리활동";
            else if (y == "봉")
                return "봉사활동";
            else if (y == "진")
                return "진로활동";
            else if (y == "안")
                return "안전한생활";
            else
                return y;
        }

        /// <summary>
        /// Counts event rows (is_hjg "1") in grid rows 0 to idx - 1; idx is capped at the row
        /// count, and 0 or a negative value gives 0.
        /// </summary>
        int get_hangsa_up_num(int idx)
        {
            int hang = 0;

            if (idx > dataGridView1.Rows.Count)
            {
                idx = dataGridView1.Rows.Count;
            }

            for (int k = 0; k < idx; k++)
            {
                if (this.is_hjg(k) == "1")
                    hang++;
            }

            return hang;
        }

        /// <summary>
        /// Turns a grid row into a table sno by taking the ano column minus the event rows above
        /// it, e.g. ano 8 with two event rows above gives 6; if the cell does not parse, it falls
        /// back to idx + 1.
        /// </summary>
        int get_hangsa_fix_sno(int idx)
        {
            try
            {
                int hang = this.get_hangsa_up_num(idx);
                return int.Parse(dataGridView1[xcolumn_ano, idx].FormattedValue.ToString()) - hang;
            }
            catch
            {
                return idx + 1;
            }
        }

        /// <summary>
        /// Shifts an index down by the number of event rows above it, the reverse of the
        /// subtraction done in insert_row.
        /// </summary>
        int fix_hangsa_index(int idx)
        {
            int hang = this.get_hangsa_up_num(idx);
            return idx + hang;
        }

        /// <summary>
        /// Returns the nearest row at or above idx with no is_hjg marker, or -1 when idx is out of
        /// range, no such row exists, or a lookup throws.
        /// </summary>
        int fix_index_except_fixchasi_up(int idx)
        {
            try
            {
                if (idx < 0 || idx >= dataGridView1.Rows.Count)
                {
                    return -1;
                }
                for (int k = idx; k >= 0; k--)
                {
                    if (this.is_hjg(k) == "")
                    {
                        return k;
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
        /// Same search as the upward version, going toward the end of the grid from idx inclusive.
        /// </summary>
        int fix_index_except_fixchasi_down(int idx)
        {
            try
            {
                if (idx < 0 || idx >= dataGridView1.Rows.Count)
                {
                    return -1;
                }
                for (int k = idx; k < dataGridView1.Rows.Count; k++)
                {
                    if (this.is_hjg(k) == "")
                    {
                        return k;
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
        /// Unlike the fix_index variants, this searches strictly below idx; the last row or
        /// anything past it returns -1.
        /// </summary>
        int find_downidx_except_fixchasi(int idx)
        {
            int rowcount = dataGridView1.Rows.Count - 1;
            if (idx >= rowcount)
            {
                return -1;
            }
            else
            {
                try
                {
                    for (int k = idx + 1; k < dataGridView1.Rows.Count; k++)
                    {
                        if (this.is_hjg(k) == "")
                        {
                            return k;
                        }
                    }
                }
                catch
                {
                    return -1;
                }
                return -1;
            }
        }

        /// <summary>
        /// Passing idx - 1 makes the search start at idx itself, e.g. fromidx(3) checks rows 3, 4
        /// and onward.
        /// </summary>
        int find_downidx_except_fixchasi_fromidx(int idx)
        {
            return this.find_downidx_except_fixchasi(idx - 1);
        }

        private void 선택된셀삭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // rowErrorCount of -1 is treated as no selected row.
            if (rowErrorCount != -1)
            {
                this.dell_selected_row();
            }
            else
                MessageBox.Show("삭제하실 행을 먼저 선택해 주세요.");
        }
        private void button_dell_Click(object sender, EventArgs e)
        {
            // Collects the distinct row indexes behind the selected cells.
            if (rowErrorCount != -1 && dataGridView1.SelectedCells.Count != 0)
            {
                List<int> ali = new List<int>();
                DataGridViewSelectedCellCollection selected = dataGridView1.SelectedCells;
                for (int k = 0; k < selected.Count; k++)
                {
                    int selectidx = selected[k].RowIndex;
                    if (ali.Contains(selectidx) == false)
                    {
                        ali.Add(selectidx);
                    }
                }
                
                // The protected-row checks (2 topic merge, 1 event, 3 fixed period) run only when
                // exactly one row is selected; a selection of several rows goes straight to
                // dell_selected_row without them.
                if (ali.Count == 1)
                {
                    foreach (int k in ali)
                    {
                        string yy = this.is_hjg(k);
                        if (yy == "2")//주제 통합인 경우는
                        {
                            show_popup_message("주제 통합으로 선택된 차시입니다. 삭제하려면 주제통합메뉴에서 삭제하시기 바랍니다.", kjuclass.Form1.image_selection.Caution);
                            return;
                        }
                        else if (yy == "1")//행사 조정인 경우
                        {
                            show_popup_message("행사에 적용된 차시입니다. 삭제하려면 행사설정메뉴를 이용하시기 바랍니다.", kjuclass.Form1.image_selection.Caution);
                            return;
                        }
                        else if (yy == "3")//고정진도인경우
                        {
                            show_popup_message("고정진도로 설정된 차시입니다. 삭제하려면 우클릭을 해서 고정진도를 해제하시기 바랍니다.", kjuclass.Form1.image_selection.Caution);
                            return;
                        }
                    }
                }
                this.dell_selected_row();
            }
            else
                MessageBox.Show("삭제하실 행을 먼저 선택해 주세요.");
        }
    }
}
