/*
 * Event handlers and helpers for a form that shows a grid of stored sentences (dataGridView1)
 * beside an editing box, reading and writing them in OLE DB databases. The database file and table
 * are picked from the year digit at the start of comboBox1, the chosen subject, the semester
 * database name in con_sdb and the mysample flag, which switches between the user's own sentences
 * (ConStr2) and the example sets. Editing a row goes through pop_editdb; a changed row's before
 * and after text is sent on a background thread, and the grid is reloaded. Achievement codes
 * stored per student are matched against codes at the start of each row, and matching cells are
 * set in bold. Most toolbar handlers first save the edit box with save_textbox1_to_subma, open
 * another dialog, and on success refresh through set_banname_color and load_subma_sub.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.input_sub;
using dravalio.schoolmaster.sm_hml_maker;
using dravalio.schoolmaster.simple_hy;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.input_sub_jd
{
    public partial class inputsub : Form
    {
        private void button11_Click(object sender, EventArgs e)
        {
            // Only the first character of the combo text is taken as the year folder, so a combo
            // entry such as "3-2-국어" reads from .\ssi\3\ plus the current semester file in
            // con_sdb.
            ayear = comboBox1.Text[0].ToString();
            var conpath4 = (ConStr3 + ".\\ssi\\" + ayear) + "\\" + con_sdb;
            // Subjects containing 창체 or 진로 are kept in one shared ctotal.dll file rather than in a
            // per-year folder.
            if (checked_sub1.Contains("창체") || checked_sub1.Contains("진로"))
            {
                conpath4 = ConStr3 + ".\\ssi\\" + "ctotal.dll";
            }

            // My sentences keep a table for each subject name as chosen, not the 창체 it folds into.
            var text = checked_sub1;
            // In my-sentence mode both the connection and the table name are replaced, so the year
            // folder and ctotal.dll choices above are ignored.
            if (mysample)
            {
                conpath4 = ConStr2;
                text = checked_sub;
            }

            var oleDbConnection = new OleDbConnection(conpath4);
            oleDbConnection.Open();
            // Resets the score column to 0 for every sentence number loaded into sno_db and clears
            // the matching click counter at the same index; click_cellnum must therefore hold at
            // least as many entries as sno_db.
            for (var i = 0; i < sno_db.Count; i++)
            {
                var cmdText  = "update " + text + " set sco = 0 where sno = " + sno_db[i];
                var oleDbCommand = new OleDbCommand(cmdText, oleDbConnection);
                oleDbCommand.ExecuteNonQuery();
                click_cellnum[i] = 0;
            }

            oleDbConnection.Close();
            // After the scores are reset, the highlight on column 2 is cleared by painting every
            // non-empty sentence cell white.
            for (var j = 0; j < dt.Rows.Count; j++)
            {
                if (dataGridView1.Rows[j].Cells[2].Value.ToString() != "")
                {
                    dataGridView1.Rows[j].Cells[2].Style.BackColor = Color.White;
                }
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click arrives with RowIndex -1; returning here keeps sno_db and the grid
            // from being indexed with it.
            if (e.RowIndex < 0)
            {
                return;
            }

            // The scroll position is saved before the dialog opens, so the grid can be reloaded
            // after an edit.
            save_firstrow_idx();
            // Only the sentence-number column (1) and the sentence column (2) open the editor;
            // double-clicks elsewhere do nothing.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 1)
            {
                ayear = comboBox1.Text[0].ToString();
                var conpath4 = (ConStr3 + ".\\ssi\\" + ayear) + "\\" + con_sdb;
                // This test differs from the one in button11_Click: it looks at the whole combo
                // text and at its third dash-separated part after fix_changchejd, so a combo entry
                // whose subject maps to 창체 also uses ctotal.dll.
                if (comboBox1.Text.Contains("창체") || fix_changchejd(comboBox1.Text.Split('-')[2]) == "창체")
                {
                    conpath4 = ConStr3 + ".\\ssi\\" + "ctotal.dll";
                }

                var text = fix_changchejd(checked_sub1);
                if (mysample)
                {
                    conpath4 = ConStr2;
                    text = checked_sub;
                }

                // Semester code passed to the editor and uploaded with the edit: "0" when the
                // semester choice is hidden, "2" when the second-semester option is checked,
                // otherwise "1".
                var text2 = "1";
                if (!groupBox_samplehakgi.Visible)
                {
                    text2 = "0";
                }
                else if (radioButton_sample2.Checked)
                {
                    text2 = "2";
                }

                // The editor gets the sentence number of the clicked row, the chosen database and
                // table, and the text of column 0 of that row as Aa3.
                var pop_editdb = new pop_editdb(sno_db[e.RowIndex], conpath4, text)
                {
                    Haksubj = (ayear + fix_changchejd(checked_sub)),
                    Username = user_jyuk_hak,
                    Mymode = mysample,
                    Aa1 = text2,
                    Aa2 = regok,
                    Aa3 = dataGridView1[0, e.RowIndex].Value.ToString()
                };
                // Any upload still running from an earlier edit is stopped before the modal dialog
                // opens.
                stop_thread();
                var dialogResult = pop_editdb.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // W3 to W7 are joined as the text before editing and E1 to E5 as the text
                    // after, each with the "レ" separator, so one string comparison detects whether
                    // any field changed.
                    var before =
                        pop_editdb.W3 + "レ" +
                        pop_editdb.W4 + "レ" +
                        pop_editdb.W5 + "レ" +
                        pop_editdb.W6 + "レ" +
                        pop_editdb.W7;
                    var after =
                        pop_editdb.E1 + "レ" +
                        pop_editdb.E2 + "レ" +
                        pop_editdb.E3 + "レ" +
                        pop_editdb.E4 + "レ" +
                        pop_editdb.E5;
                    // Nothing is uploaded when all five fields are unchanged; the grid is still
                    // reloaded below.
                    if (before != after)
                    {
                        // Both records share user, year plus subject, semester code, regok, Aa3
                        // and yundo2; only the content and the marker after it differ, "0" for the
                        // old text and "1" for the new.
                        var nae =
                            user_jyuk_hak + "レ" +
                            ayear +
                            checked_sub1 + "レ" +
                            before + "レ0レ" +
                            text2 + "レ" +
                            regok + "レ" +
                            pop_editdb.Aa3 + "レ" +
                            yundo2;
                        var nae2 =
                            user_jyuk_hak + "レ" +
                            ayear +
                            checked_sub1 + "レ" +
                            after + "レ1レ" +
                            text2 + "レ" +
                            regok + "レ" +
                            pop_editdb.Aa3 + "レ" +
                            yundo2;
                        start_web_load_thread(nae, nae2);
                    }

                    if (mysample)
                    {
                        load_dlistview2_my();
                        return;
                    }

                    load_dlistview2();
                    return;
                }

                // Retry from the editor reloads the grid without uploading anything.
                if (dialogResult == DialogResult.Retry)
                {
                    if (mysample)
                    {
                        load_dlistview2_my();
                        return;
                    }

                    load_dlistview2();
                }
            }
        }

        /// <summary>
        /// Aborts the upload thread if it is running; any exception from the check or from Abort is
        /// swallowed, so calling it with no thread or a finished thread does nothing.
        /// </summary>
        private void stop_thread()
        {
            try
            {
                if (webthread != null)
                {
                    if (webthread.IsAlive)
                    {
                        webthread.Abort();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The two records are joined with "ヲ" because a thread start takes a single object;
        /// loadweb_setlabel splits them again, so neither record may contain "ヲ" itself. Any
        /// earlier upload is stopped first, so at most one upload thread is running.
        /// </summary>
        private void start_web_load_thread(string nae1, string nae2)
        {
            stop_thread();
            // A background thread does not keep the process alive, so closing the application ends
            // an unfinished upload.
            webthread = new Thread(loadweb_setlabel)
            {
                IsBackground = true
            };
            webthread.Start(nae1 + "ヲ" + nae2);
        }

        private void loadweb_setlabel(object edit_nae)
        {
            // Sentences from my-sentence mode are never uploaded, and neither are edits made
            // without an internet connection; both cases end quietly.
            if (mysample)
            {
                return;
            }

            if (!dravalio.schoolmaster.smhamsu.Class1.IsConnectedToInternet())
            {
                return;
            }

            try
            {
                var form1 = new dravalio.web_hamsu.Form1(1);
                var array = ((string)edit_nae).Split('ヲ');
                var text = array[0];
                // The old text is sent first and then the new text, each through its own call; an
                // exception from either is swallowed, so if the first call fails the second is
                // skipped.
                form1.save_subjmal_edit2_noform(text);
                text = array[1];
                form1.save_subjmal_edit2_noform(text);
            }
            catch
            {
            }
        }

        private void button4_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu opens 7 pixels right of and 10 pixels above the pointer, in
            // button4's coordinates.
            var position = new Point(e.X + 7, e.Y - 10);
            contextMenuStrip1.Show(button4, position);
        }

        private void 최신예시문으로업데이ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            down_update_ex();
        }

        private void 내가수정한내역불러오기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            my_edit_down_jd();
        }

        private void down_update_ex()
        {
            // The grid is reloaded only when the download reports success, using whichever list
            // (mine or the examples) is showing.
            if (new Form_smhamsu(1, Location, Size).download_ssm())
            {
                if (mysample)
                {
                    load_dlistview2_my();
                    return;
                }

                load_dlistview2();
            }
        }

        private void my_edit_down_jd()
        {
            // A separate input_sub.inputsub instance performs the download of the user's own edits
            // for user_jyuk_hak and yundo2; a true result triggers a reload of the list that is
            // showing.
            var inputsub1 = new dravalio.schoolmaster.input_sub.inputsub(1, Location, Size);
            if (inputsub1.myedit_down_jd(user_jyuk_hak, yundo2, true))
            {
                if (mysample)
                {
                    load_dlistview2_my();
                    return;
                }

                load_dlistview2();
            }
        }

        /// <summary>
        /// Keeps the first visible row in one of three slots: one for my-sentence mode and one for
        /// each semester of the examples, picked by radioButton18. An exception from
        /// FirstDisplayedScrollingRowIndex leaves the stored value unchanged.
        /// </summary>
        private void save_firstrow_idx()
        {
            if (mysample)
            {
                try
                {
                    firstidx_my = dataGridView1.FirstDisplayedScrollingRowIndex;
                    return;
                }
                catch
                {
                    return;
                }
            }

            try
            {
                if (radioButton18.Checked)
                {
                    firstidx_ex1hak = dataGridView1.FirstDisplayedScrollingRowIndex;
                }
                else
                {
                    firstidx_ex2hak = dataGridView1.FirstDisplayedScrollingRowIndex;
                }
            }
            catch
            {
            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // The edit box is saved first, so the export includes text that has not been stored
            // yet.
            save_textbox1_to_subma();

            var text = "";
            for (var i = 0; i < comboBox1.Items.Count; i++)
            {
                var array = comboBox1.Items[i].ToString().Split('-');
                text = text + array[0] + "-" + array[1] + "_" + array[2] + checked_hak + ",";
            }

            text = text.TrimEnd(',') + "j";
            var text2 = IniControl.getIni(".\\usd.ini", "login", "user");
            var today = DateTime.Now;
            var year = today.Year;
            var text3 = year + "년" + today.Month + "월" + today.Day + "일";
            var str = "전담교과의견_" + text3;
            // The export file name is "전담교과의견_" followed by the current year, month and day,
            // written without zero padding.
            var form1 = new dravalio.schoolmaster.db_out_in.Form1(1, Location, Size)
            {
                Ee_save_filename = str
            };
            // The export form is disposed as soon as out_user_total_subj returns; the form is
            // never shown.
            form1.out_user_total_subj(true);
            form1.Dispose();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // The edit box is saved before an import, so pending text is written before the data
            // is replaced.
            save_textbox1_to_subma();

            var text = "";

            // Builds one key per combo entry as "grade-class_subject" plus the semester,
            // comma-separated, with a final "j". For entries "3-2-A" and "3-2-B" with checked_hak
            // "1", the result is "3-2_A'1,3-2_B'1j", where A' and B' are the names after
            // fix_subjname.
            for (var i = 0; i < comboBox1.Items.Count; i++)
            {
                var array = comboBox1.Items[i].ToString().Split('-');
                text = text + array[0] + "-" +
                       array[1] + "_" +
                       fix_subjname(array[2]) + checked_hak + ",";
            }

            text = text.TrimEnd(',') + "j";
            var form1 = new dravalio.schoolmaster.db_out_in.Form1(1, Location, Size);
            var flag = form1.load_user_total_subj(text, checked_hak);
            form1.Dispose();

            // After a successful import, the undo stacks are cleared when stok is set, since they
            // describe text that has just been replaced; then the class colors and current student
            // are reloaded and the next grid click is treated as the first.
            if (flag)
            {
                if (stok)
                {
                    clear_stack();
                    clear_stack2();
                }

                set_banname_color();
                load_subma_sub(checked_num);
                firstclick = true;
            }
        }

        private void button_hwp_Click(object sender, EventArgs e)
        {
            save_textbox1_to_subma();

            // The combo text is expected as "grade-class-subject"; the first two parts become the
            // "grade_class" key and the subject is passed through fix_subjname with the semester
            // appended.
            var array = comboBox1.Text.Split('-');
            // With hml_prt the file is written directly by sm_hml_maker; otherwise the simple_hy
            // form is shown first and then asked to save.
            if (hml_prt)
            {
                var list = new List<string>
                {
                    fix_subjname(array[2]) + checked_hak
                };
                new dravalio.schoolmaster.sm_hml_maker.Form1(1).hml_save_subjmal_all(array[0] + "_" + array[1], list, "");
                return;
            }

            var form_simple_hy = new dravalio.schoolmaster.simple_hy.Form1();
            form_simple_hy.Show();
            form_simple_hy.save_subjmal(array[0] + "_" + array[1], fix_subjname(array[2]) + checked_hak, "");
        }

        private void button_dbroom_Click(object sender, EventArgs e)
        {
            var form1 = new dravalio.schoolmaster.load_autodb.Form1(1);
            // Only an OK result refreshes the class list, colors and current student; the dialog
            // is disposed on either result.
            if (form1.ShowDialog() == DialogResult.OK)
            {
                if (stok)
                {
                    clear_stack();
                    clear_stack2();
                }

                load_bandata();
                set_banname_color();
                load_subma_sub(checked_num);
                firstclick = true;
            }

            form1.Dispose();
        }

        private void textBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records that the edit box was clicked with the mouse; the flag is read elsewhere in
            // the class.
            textboxclick = true;
        }

        private void radioButton_sample1_Click(object sender, EventArgs e)
        {
            // The semester's example sentences are loaded before exmal_hakgi is updated, because
            // load_sampledata_hakgi reads the old exmal_hakgi value to know which scroll position
            // to save.
            load_sampledata_hakgi();
            if (radioButton_sample1.Checked)
            {
                // firstclick is set only when the chosen example semester differs from the
                // student's current semester checked_hak, for example picking the first-semester
                // examples while checked_hak is "2".
                if (checked_hak == "2")
                {
                    firstclick = true;
                }

                exmal_hakgi = 1;
            }
            else
            {
                if (checked_hak == "1")
                {
                    firstclick = true;
                }

                exmal_hakgi = 2;
            }

            // Bold marks are recomputed from the cached code lists (reset false), since only the
            // grid rows changed.
            set_suhresult_backcolor(false);
        }

        /// <summary>
        /// Switches the example database between subsam1.dll and subsam2.dll and reloads the grid;
        /// my-sentence mode keeps one list, so it returns at once.
        /// </summary>
        private void load_sampledata_hakgi()
        {
            if (mysample)
            {
                return;
            }

            if (radioButton_sample1.Checked)
            {
                // Before leaving the second semester's examples, its first visible row is saved
                // into firstidx_ex2hak, and the same is done for the first semester in the branch
                // below. The index is read before the grid is reloaded, so it records the view
                // being left.
                if (stok)
                {
                    if (exmal_hakgi == 2)
                    {
                        firstidx_ex2hak = dataGridView1.FirstDisplayedScrollingRowIndex;
                    }
                }

                // Cell click colors are saved before the reload, in both branches.
                save_cell_click_color();
                con_sdb = "subsam1.dll";
                load_dlistview2("1");
                return;
            }

            if (stok)
            {
                if (exmal_hakgi == 1)
                {
                    firstidx_ex1hak = dataGridView1.FirstDisplayedScrollingRowIndex;
                }
            }

            save_cell_click_color();
            con_sdb = "subsam2.dll";
            load_dlistview2("2");
        }

        private void set_sampledb_hakgi_button()
        {
            // The semester choice is shown for ordinary subjects outside my-sentence mode; of the
            // special subjects only "안전" also shows it, and it does so even in my-sentence mode
            // because it falls through to the second test.
            if (!is_changche(checked_sub) && checked_sub != "창체" && checked_sub != "종합" && checked_sub != "진로" &&
                !mysample)
            {
                groupBox_samplehakgi.Visible = true;
            }
            else if (checked_sub == "안전")
            {
                groupBox_samplehakgi.Visible = true;
            }
            else
            {
                groupBox_samplehakgi.Visible = false;
            }

            // The default example semester follows radioButton18: checked selects the first
            // semester, otherwise the second.
            if (radioButton18.Checked)
            {
                radioButton_sample1.Checked = true;
                return;
            }

            radioButton_sample2.Checked = true;
        }

        private void comboBox_ex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // load_ex is false while the combo is being filled, so filling it does not scroll the
            // grid.
            if (!load_ex)
            {
                return;
            }

            try
            {
                // ex_sum holds a grid row for each entry in ex_list at the same index; a text not
                // in ex_list gives index -1, the lookup throws, and the exception is swallowed,
                // leaving the grid where it was.
                var index = ex_list.IndexOf(comboBox_ex.Text);
                var firstDisplayedScrollingRowIndex = ex_sum[index];
                dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            }
            catch
            {
            }

            dataGridView1.Focus();
        }

        private void button14_Click(object sender, EventArgs e)
        {
            if (!dravalio.schoolmaster.smhamsu.Class1.IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.경고아이콘);
                return;
            }

            // A value of "error" from getIni is treated as no help address being set, which shows
            // the second message instead of opening a page.
            var ini = IniControl.getIni(".\\setm.ini", "homep", "hakgimal");
            if (ini != "error")
            {
                Process.Start(ini);
                return;
            }

            show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.경고아이콘);
        }

        private void checkBox_sound_CheckedChanged(object sender, EventArgs e)
        {
            var text = "0";
            if (checkBox_sound.Checked)
            {
                text = "1";
            }

            // The sound option is stored as "1" or "0" in suh.ini at once, on every change.
            IniControl.setIni(".\\suh.ini", "submal", "sound", text);
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // The edit box is saved and bname.mdb is copied to the user's data; a failure in
            // either is ignored and the period dialog still opens.
            try
            {
                save_textbox1_to_subma();
                copy_db_to_user("bname.mdb");
            }
            catch
            {
            }

            loadview_inputnow(true);
        }

        private void loadview_inputnow(bool allsubj)
        {
            save_textbox1_to_subma();
            var pop_gigan = new pop_gigan(checked_sub);
            // The dialog gets semester 1 when radioButton18 is checked and 2 otherwise, along with
            // both semesters' subject lists and the selected class and subject.
            var num = 2;
            if (radioButton18.Checked)
            {
                num = 1;
            }

            pop_gigan.Hakgi = num;
            pop_gigan.Ar_subjnamelist_hak1 = ar_subjnamelist_hak1;
            pop_gigan.Ar_subjnamelist_hak2 = ar_subjnamelist_hak2;
            pop_gigan.Jundam = true;
            pop_gigan.Select_hakban_come = comboBox1.Text;
            pop_gigan.ShowDialog();
            // Only a confirmed dialog (Okok) reloads the current student and returns focus to the
            // grid.
            if (pop_gigan.Okok)
            {
                load_subma_sub(checked_num);
                dataGridView1.Focus();
            }
        }

        private void comboBox_maxium_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_mal_maxinum();
        }

        private void button16_Click(object sender, EventArgs e)
        {
            var inputsub1 = new dravalio.schoolmaster.input_sub.inputsub(1);
            // Printing is handed to a separate input_sub.inputsub instance, which gets the title
            // from label1 and this form's grid.
            inputsub1.print_testpaaper(label1.Text, dataGridView1);
        }

        /// <summary>
        /// Fills dic_suhresult, which maps an achievement code to a grid column (3, 4 or 5) for
        /// student bno. Non-subject areas have no codes, so all four collections are emptied and no
        /// database is opened; the same list is checked again in set_suhresult_backcolor.
        /// </summary>
        private void select_suhresult(string bno, string subj, bool reset_suhlist)
        {
            if (subj == "창체" || subj == "진로" || subj == "종합" || subj == "안전" || subj == "자율" || subj == "동아" ||
                subj == "봉사" || subj == "동아리")
            {
                ar_prim.Clear();
                ar_snum.Clear();
                ar_column.Clear();
                dic_suhresult.Clear();
                return;
            }

            // is_changche repeats most of the list above; together the two tests also exclude
            // "종합", which is_changche does not cover.
            if (is_changche(subj))
            {
                ar_prim.Clear();
                ar_snum.Clear();
                ar_column.Clear();
                dic_suhresult.Clear();
                return;
            }

            // The class database connection stays open for the inner call and is closed
            // afterwards; errors from the inner call are swallowed here.
            var oleDbConnection = new OleDbConnection(ConStr4);
            oleDbConnection.Open();
            try
            {
                select_suhresult(bno, subj, reset_suhlist, oleDbConnection);
            }
            catch
            {
            }

            oleDbConnection.Close();
        }

        /// <summary>
        /// Works in two steps. When reset_suhlist is set, it rebuilds the code lists: each
        /// r-prefixed column name is paired with the code it stands for (ar_prim and ar_snum at the
        /// same index), and ar_column lists the r columns that exist in the class table. In both
        /// cases it then reads this student's value from each of those columns.
        /// </summary>
        private void select_suhresult(string bno, string subj, bool reset_suhlist, OleDbConnection Conn_ban)
        {
            try
            {
                // The combo text must have at least three dash-separated parts; with fewer, or
                // when the third part is a 창체-type subject, all data is cleared and nothing is
                // read.
                var text = comboBox1.Text.Split('-');
                if (text.Length < 3)
                {
                    ar_prim.Clear();
                    ar_snum.Clear();
                    ar_column.Clear();
                    dic_suhresult.Clear();
                    return;
                }

                if (is_changche(text[2]))
                {
                    ar_prim.Clear();
                    ar_snum.Clear();
                    ar_column.Clear();
                    dic_suhresult.Clear();
                    return;
                }

                // The class table name puts the subject first: combo text "3-2-국어" gives table
                // "국어_3_2".
                var text2 = text[2] + "_" + text[0] + "_" + text[1];
                if (reset_suhlist)
                {
                    ar_prim.Clear();
                    ar_snum.Clear();
                    ar_column.Clear();
                    var oleDbConnection = new OleDbConnection(ConStr_suh);
                    oleDbConnection.Open();
                    // Each row of the year-plus-subject table has a prim key and a sungchi text
                    // that may list several codes; get_sungchcode splits that text into one code
                    // per line.
                    var oleDbCommand  = new OleDbCommand("Select prim, sungchi From " + ayear + subj, oleDbConnection);
                    var oleDbDataReader = oleDbCommand.ExecuteReader();
                    while (oleDbDataReader.Read())
                    {
                        var array = get_sungchcode(oleDbDataReader[1].ToString());
                        foreach (var array2 in array)
                        {
                            // Every non-empty code adds a column name "r" plus prim to ar_prim, so
                            // one prim value can appear several times, once for each code it
                            // lists.
                            if (!(array2 == ""))
                            {
                                ar_prim.Add("r" + oleDbDataReader[0]);
                                ar_snum.Add(array2);
                            }
                        }
                    }

                    oleDbDataReader.Close();
                    oleDbConnection.Close();
                    try
                    {
                        // Column names of the class table are read from the OLE DB schema in
                        // column order; the fourth schema field is the column name, and only names
                        // starting with "r" are kept. A schema failure leaves ar_column empty,
                        // which ends the method below.
                        var dataView = new DataView(Conn_ban.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                            new object[]
                            {
                                null,
                                null,
                                text2,
                                null
                            }))
                        {
                            Sort = "ORDINAL_POSITION"
                        };
                        for (var j = 0; j < dataView.Count; j++)
                        {
                            var text3 = dataView[j].Row.ItemArray[3].ToString();
                            if (text3[0].ToString() == "r")
                            {
                                ar_column.Add(text3);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // The student's results are rebuilt on every call, even when the code lists are
                // reused.
                dic_suhresult.Clear();
                if (ar_column.Count == 0)
                {
                    return;
                }

                // Only pairs whose r column exists in the class table are read; rows are looked up
                // by bno.
                for (var k = 0; k < ar_prim.Count; k++)
                {
                    if (ar_column.Contains(ar_prim[k]))
                    {
                        var oleDbCommand2 =
                            new OleDbCommand(
                                "Select " + ar_prim[k] + " From " + text2 + " Where bno =" + bno, Conn_ban);
                        var oleDbDataReader2 = oleDbCommand2.ExecuteReader();
                        // Only the first returned row is used: every path ends the loop with
                        // break. An empty value is skipped.
                        while (oleDbDataReader2.Read())
                        {
                            var text4 = oleDbDataReader2[0].ToString();
                            if (!(text4 != ""))
                            {
                                break;
                            }

                            var pdan = get_pdan(text4);
                            // When several columns share a code, the lowest column index wins. For
                            // example, if one column gives 4 for a code and a later one gives 3,
                            // the entry becomes 3; a later 5 leaves it at 3.
                            if (dic_suhresult.ContainsKey(ar_snum[k]))
                            {
                                if (dic_suhresult[ar_snum[k]] <= pdan)
                                {
                                    break;
                                }

                                dic_suhresult[ar_snum[k]] = pdan;
                                break;
                            }

                            dic_suhresult.Add(ar_snum[k], pdan);
                            break;
                        }

                        oleDbDataReader2.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the first character of a stored result to a grid column index, 3, 4 or 5, according
        /// to the scale in suh_pdan. On scale "3", "1"→3, "2"→4 and anything else→5; on scale "4"
        /// and on any other scale, "1"→3, "2" and "3"→4 and anything else→5. An empty string throws
        /// at the index read.
        /// </summary>
        private int get_pdan(string a)
        {
            var value = a[0].ToString();
            if (suh_pdan == "3")
            {
                if (value == "1")
                {
                    return 3;
                }

                if (value == "2")
                {
                    return 4;
                }

                return 5;
            }

            if (suh_pdan == "4")
            {
                if (value == "1")
                {
                    return 3;
                }

                if (value == "2")
                {
                    return 4;
                }

                if (value == "3")
                {
                    return 4;
                }

                return 5;
            }

            if (value == "1")
            {
                return 3;
            }

            if (value == "2")
            {
                return 4;
            }

            if (value == "3")
            {
                return 4;
            }

            return 5;
        }

        /// <summary>
        /// Applies the per-student results to the grid. Rows whose sentence starts with a code get
        /// the form font on columns 2 to 5; where the student has a result for that code, the
        /// result column is set bold in the 궁서 face and the sentence bold in the form face.
        /// </summary>
        private void set_suhresult_backcolor(bool reset_suhlist)
        {
            if (checked_sub == "창체" || checked_sub == "진로" || checked_sub == "종합" || checked_sub == "안전" ||
                checked_sub == "자율" || checked_sub == "동아" || checked_sub == "봉사" || checked_sub == "동아리")
            {
                ar_prim.Clear();
                ar_snum.Clear();
                ar_column.Clear();
                dic_suhresult.Clear();
                return;
            }

            select_suhresult(checked_num, checked_sub, reset_suhlist);
            // When the student has no results but lists were reused and codes exist, the second
            // branch below still resets the fonts on coded rows, which removes bold left from the
            // previous student.
            if (dic_suhresult.Count > 0)
            {
                // The 궁서 base font is only a template: the bold fonts are new Font objects built
                // from it, so disposing it after the loop does not affect the cells.
                var font = new Font("궁서", 12f);
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    // FormattedValue is used so the displayed sentence text is read; rows whose
                    // sentence has no leading code are left untouched.
                    var code = get_get_sungchcode2(dataGridView1[2, i].FormattedValue.ToString());
                    if (!(code == ""))
                    {
                        var style  = dataGridView1.Rows[i].Cells[2].Style;
                        var style2 = dataGridView1.Rows[i].Cells[3].Style;
                        var style3 = dataGridView1.Rows[i].Cells[4].Style;
                        var style4 = dataGridView1.Rows[i].Cells[5].Style;
                        style.Font = Font;
                        style2.Font = Font;
                        style3.Font = Font;
                        style4.Font = Font;
                        if (dic_suhresult.ContainsKey(code))
                        {
                            dataGridView1.Rows[i].Cells[dic_suhresult[code]].Style.Font =
                                new Font(font, FontStyle.Bold);
                            dataGridView1.Rows[i].Cells[2].Style.Font = new Font(Font, FontStyle.Bold);
                        }
                    }
                }

                font.Dispose();
                return;
            }

            if (!reset_suhlist && ar_prim.Count > 0)
            {
                for (var j = 0; j < dt.Rows.Count; j++)
                {
                    if (!(get_get_sungchcode2(dataGridView1[2, j].FormattedValue.ToString()) == ""))
                    {
                        var style5 = dataGridView1.Rows[j].Cells[2].Style;
                        var style6 = dataGridView1.Rows[j].Cells[3].Style;
                        var style7 = dataGridView1.Rows[j].Cells[4].Style;
                        var style8 = dataGridView1.Rows[j].Cells[5].Style;
                        style5.Font = Font;
                        style6.Font = Font;
                        style7.Font = Font;
                        style8.Font = Font;
                    }
                }
            }
        }

        /// <summary>
        /// Extracts one code per line of a multi-line text. A line starting with "[" yields
        /// everything up to the first "]" plus the "]", so "[4국01-02] …" gives "[4국01-02]". Other
        /// lines need a "."; the part before the first "." is kept with any leading "국" removed, so
        /// "국12. …" gives "12". Lines matching neither form are dropped.
        /// </summary>
        private List<string> get_sungchcode(string a)
        {
            var list  = new List<string>();
            var array = a.Split('\n');
            foreach (var text in array)
            {
                if (!(text == ""))
                {
                    if (text[0].ToString() == "[")
                    {
                        var array2 = text.Split(']');
                        if (array2.Length >= 2)
                        {
                            list.Add(array2[0] + "]");
                        }
                    }
                    else
                    {
                        var array3 = text.Split('.');
                        if (array3.Length >= 2)
                        {
                            list.Add(array3[0].TrimStart('국'));
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Single-string version of get_sungchcode, applied to a grid sentence after trimming; it
        /// returns "" when no code is found, which callers treat as no code.
        /// </summary>
        private string get_get_sungchcode2(string a)
        {
            var text = a.Trim();
            if (!(text == ""))
            {
                if (text[0].ToString() == "[")
                {
                    var array = text.Split(']');
                    if (array.Length >= 2)
                    {
                        return array[0] + "]";
                    }
                }
                else
                {
                    var array2 = text.Split('.');
                    if (array2.Length >= 2)
                    {
                        return array2[0].TrimStart('국');
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Seven area names count as 창체 type; "종합" is not among them, so callers that must exclude
        /// it test it separately.
        /// </summary>
        private bool is_changche(string sub)
        {
            return sub == "창체" || sub == "자율" || sub == "동아리" || sub == "동아" || sub == "봉사" || sub == "진로" || sub == "안전";
        }

        private void radioButton18_Click(object sender, EventArgs e)
        {
            // Changing the semester or the student re-applies bold from the cached code lists
            // rather than rereading them.
            set_suhresult_backcolor(false);
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            set_suhresult_backcolor(false);
        }

        private void inputsub_Shown(object sender, EventArgs e)
        {
            // The code lists are read from the database only on the first showing of the form;
            // later updates pass false and reuse them.
            set_suhresult_backcolor(true);
            set_simpo();
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // show_suh_form and nuganuga are set before Close so that whatever handles closing can
            // read them; this button sets nuganuga false, while button_nuga_Click sets it true.
            Cursor.Current = Cursors.WaitCursor;
            show_suh_form = true;
            nuganuga = false;
            Close();
        }

        /// <summary>
        /// Sets the separator yyy to ", " when checkBox_sim is checked and to a single space
        /// otherwise, and clears do_setsimpo.
        /// </summary>
        private void set_simpo()
        {
            if (!checkBox_sim.Checked)
            {
                yyy = " ";
            }
            else
            {
                yyy = ", ";
            }

            do_setsimpo = false;
        }

        private void listView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Only while the edit box has focus, sends a key-down and then a key-up (flag 2) event
            // for virtual key 28, with 10 ms pauses, each time the mouse moves over the list.
            if (textBox1.Focused)
            {
                keybd_event(28, 0, 0, 0);
                Thread.Sleep(10);
                keybd_event(28, 0, 2, 0);
                Thread.Sleep(10);
            }
        }

        private void button18_Click(object sender, EventArgs e)
        {
            save_textbox1_to_subma();
            // The form is hidden while the print dialog is open and shown again afterwards,
            // whichever dialog is used and whatever it returns.
            Visible = false;
            if (hml_prt)
            {
                var pop_hwphml = new pop_hwphml
                {
                    Ee_jundam = true,
                    Ee_hakgi = checked_hak,
                    Ee_subj = comboBox1.Text,
                    Ee_subjlist = ar_jlist
                };
                pop_hwphml.ShowDialog();
                if (pop_hwphml.Ee_applychanged)
                {
                    set_banname_color();
                    load_subma_sub(checked_num);
                }
            }
            else
            {
                // The sjmal form gets grade and class joined without a separator, so "3-2-국어"
                // gives "32".
                var array  = comboBox1.Text.Split('-');
                var text   = array[0] + array[1];
                var form_sjmal = new Form_sjmal
                {
                    Ee_hakgi = checked_hak,
                    Ee_subj = checked_sub,
                    Ee_subjlist = ar_jlist,
                    Ee_hakban = text
                };
                form_sjmal.ShowDialog();
                if (form_sjmal.Ee_changed)
                {
                    set_banname_color();
                    load_subma_sub(checked_num);
                }
            }

            Visible = true;
        }

        private void button20_Click(object sender, EventArgs e)
        {
            save_textbox1_to_subma();
            try
            {
                // dbchanged2 is cleared and the ini note written only when the backup returns
                // without throwing; an exception skips both.
                var form1 = new dravalio.schoolmaster.db_out_in.Form1(0);
                form1.auto_backup_totalsibj(user_dir, true);
                form1.Dispose();
                dbchanged2 = false;
                IniControl.setIni(".\\tempset.ini", "set", "timem", "교과-창체-종합의견 작업 후");
            }
            catch
            {
            }
        }

        private void button19_Click(object sender, EventArgs e)
        {
            // A backup is taken before the merge dialog, which may change stored sentences.
            save_textbox1_to_subma();
            save_autobackup();
            var pop_hapcigi = new pop_hapcigi
            {
                Ee_jundam = true,
                Ee_subj = comboBox1.Text
            };
            if (pop_hapcigi.ShowDialog() == DialogResult.OK)
            {
                if (stok)
                {
                    clear_stack();
                    clear_stack2();
                }

                set_banname_color();
                load_subma_sub(checked_num);
                firstclick = true;
            }
        }

        private void button_nuga_Click(object sender, EventArgs e)
        {
            // Unlike button17_Click, this path takes a backup first and sets nuganuga to true
            // before closing.
            save_autobackup();
            Cursor.Current = Cursors.WaitCursor;
            show_suh_form = true;
            nuganuga = true;
            Close();
        }

        private void button_search_Click(object sender, EventArgs e)
        {
            search_nae();
        }

        private void textBox_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                search_nae();
            }
        }

        private void search_nae()
        {
            // The five characters [ ] ? # * are removed from the search term, and single quotes
            // are doubled, which is how a quote is written inside a quoted SQL text literal.
            string[] array =
            {
                "[",
                "]",
                "?",
                "#",
                "*"
            };
            var text = textBox_search.Text;
            foreach (var oldValue in array)
            {
                text = text.Replace(oldValue, "");
            }

            // search_nn holds the term only while the list reloads and is reset to "" at the end,
            // so later reloads show the full list.
            search_nn = text.Replace("'", "''");
            Cursor.Current = Cursors.WaitCursor;
            if (mysample)
            {
                load_dlistview2_my();
            }
            else
            {
                load_dlistview2();
            }

            firstclick = true;
            dataGridView1.Focus();
            Cursor.Current = Cursors.Default;
            search_nn = "";
        }

        private void checkBox_sim_Click(object sender, EventArgs e)
        {
            set_simpo();
        }

        private void button_big_Click(object sender, EventArgs e)
        {
            // change_text_size is set by all four size buttons; each font change here adds or
            // removes one point from the current size.
            change_text_size = true;
            textBox1.Font = new System.Drawing.Font(textBox1.Font.Name, textBox1.Font.Size + 1f);
            textBox1.ScrollToCaret();
            textBox1.Focus();
        }

        private void button_small_Click(object sender, EventArgs e)
        {
            change_text_size = true;
            textBox1.Font = new System.Drawing.Font(textBox1.Font.Name, textBox1.Font.Size - 1f);
            textBox1.ScrollToCaret();
            textBox1.Focus();
        }

        private void 복사ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Copy();
        }

        private void 붙여넣기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Paste();
        }

        private void 잘라내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Cut();
        }

        private void 모두선택ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Focus();
            textBox1.SelectAll();
        }

        private void button_narrow_Click(object sender, EventArgs e)
        {
            change_text_size = true;
            // The panel shrinks by 3 pixels per click but never below 69: a height of 72 becomes
            // 69, while a height of 71 stays as it is because 68 is under the limit.
            var num = tableLayoutPanel_1.Size.Height - 3;
            if (num >= 69)
            {
                tableLayoutPanel_1.Size = new Size(tableLayoutPanel_1.Size.Width, num);
            }
        }

        private void button_wide_Click(object sender, EventArgs e)
        {
            change_text_size = true;
            // Widening has no upper limit; each click adds 3 pixels of height.
            tableLayoutPanel_1.Size = new Size(tableLayoutPanel_1.Size.Width, tableLayoutPanel_1.Size.Height + 3);
        }

        /// <summary>
        /// Runs at most once per form instance, guarded by myabfix. In subsammy.mdb it checks the
        /// user tables, skipping names containing "TMPCLP", for tables named A and B; each missing
        /// one is created as a copy of table ex with sno as its primary key.
        /// </summary>
        private void fix_abmydb_temp()
        {
            if (myabfix)
            {
                return;
            }

            var flag  = false;
            var flag2 = false;
            var oleDbConnection = new OleDbConnection(
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=subsammy.mdb");
            oleDbConnection.Open();
            var dataTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[]
                {
                    null,
                    null,
                    null,
                    "TABLE"
                });
            for (var i = 0; i < dataTable.Rows.Count; i++)
            {
                var text = dataTable.Rows[i].ItemArray[2].ToString();
                if (!text.Contains("TMPCLP"))
                {
                    if (text == "A")
                    {
                        flag = true;
                    }

                    if (text == "B")
                    {
                        flag2 = true;
                    }
                }
            }

            if (!flag)
            {
                // SELECT INTO copies both the columns and the rows of ex, and the key is then
                // added with a separate statement.
                var cmdText  = "select * into A from ex";
                var cmdText2 = "alter table A add primary key(sno)";
                new OleDbCommand(cmdText, oleDbConnection).ExecuteNonQuery();
                new OleDbCommand(cmdText2, oleDbConnection).ExecuteNonQuery();
            }

            if (!flag2)
            {
                var cmdText3  = "select * into B from ex";
                var cmdText4 = "alter table B add primary key(sno)";
                new OleDbCommand(cmdText3, oleDbConnection).ExecuteNonQuery();
                new OleDbCommand(cmdText4, oleDbConnection).ExecuteNonQuery();
            }

            oleDbConnection.Close();
            // myabfix is set only after both tables are checked; an exception before this point
            // leaves it false.
            myabfix = true;
        }

        private void button21_Click(object sender, EventArgs e)
        {
            save_textbox1_to_subma();
            save_autobackup();
            var pop_replacemunja = new pop_replacemunja
            {
                Ee_jundam = true,
                Ee_ban = ar_jlist2
            };
            pop_replacemunja.ShowDialog();
            // Ee_num counts the replacements made; with none, nothing is refreshed and the
            // database is not marked as changed.
            if (pop_replacemunja.Ee_num > 0)
            {
                if (stok)
                {
                    clear_stack();
                    clear_stack2();
                }

                set_banname_color();
                load_subma_sub(checked_num);
                firstclick = true;
                IniControl.setIni(".\\tempset.ini", "set", "timem", "교과-창체-종합의견 작업 후");
                dbchanged2 = true;
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // Dispose call, not when a finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
