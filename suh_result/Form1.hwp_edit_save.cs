/*
 * Moves per-student results between this form's list and grid, the Access files bname.mdb and
 * suh_s.mdb, tables copied from a document to the clipboard, and .hwp files. A result sits in a
 * bname.mdb table and column given together as one "tableレcolumn" key, with one row per student
 * number (bno). A stored cell holds the result before an optional 'ヲ' and further text after it,
 * and writes keep that text. make_tt_cc_suhs creates a missing table (a copy of bans) or missing
 * columns, and save_suh_s_nae_todb calls it before its updates. Exports gather parallel lists of
 * titles, keys and grade/class pairs and pass each one, with a path cleaned by ReplaceFileName, to
 * pop_hwpForm.load_nae.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using dravalio.schoolmaster.kjuclass;
using System.Data.OleDb;
using dravalio.schoolmaster.sm_hml_maker;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.input_sub_jnuu;


namespace dravalio.schoolmaster.suh_result
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the state of the result buttons into column 4 of list rows as three 'レ'-joined
        /// slots, and copies the slot with the lowest leading digit into columns 1 and 2. With
        /// applyall set, it changes only bbb's slot in every checked row. Otherwise it rebuilds all
        /// three slots of one row from the GreenYellow button in each group. Both paths end by
        /// rebuilding the grid from the list and setting nnchanged.
        /// </summary>
        private void save_nudan_listview(Button bbb)
        {
            if (listView1.Items.Count == 0)
                return;
            
            if (applyall)
            {
                if (listView1.CheckedItems.Count == 0)
                {
                    show_popup_message("먼저 적용시킬 학생을 체크하시기 바랍니다.", kjuclass.Form1.image_selection.춤추는느낌표);
                    return;
                }
                foreach (ListViewItem lv in listView1.CheckedItems)
                {
                    string[] ss = new string[] { "", "", "" };
                    string sca = lv.SubItems[4].Text;
                    if (sca != "")
                    {                        
                        // A non-empty column 4 must hold at least three 'レ'-separated parts, or
                        // slot_list[1] or slot_list[2] is out of range. When column 4 is empty, all three
                        // slots stay empty.
                        string[] slot_list = sca.Split('レ');
                        // The slot index comes from the button name. An unlit (WhiteSmoke) button
                        // clears its slot; any other color writes Tag followed by Text, so Tag "2"
                        // and Text "B" give "2B".
                        int idx = get_idx_from_apht(bbb.Name);
                        if (bbb.BackColor == Color.WhiteSmoke)
                            slot_list[idx] = "";
                        else
                            slot_list[idx] = bbb.Tag.ToString() + bbb.Text;
                        ss[0] = slot_list[0];
                        ss[1] = slot_list[1];
                        ss[2] = slot_list[2];

                    }
                    // The minimum is taken over the first character of each slot. It starts at
                    // 100, above any single digit, and on a tie the earlier slot wins because the
                    // comparison is strict. A slot that does not start with a digit is skipped for
                    // the minimum by the catch but is still saved in column 4.
                    int minn = 100;
                    string minstr = "";

                    string slots_text = "";
                    foreach (string slot in ss)
                    {
                        slots_text += slot + "レ";
                        try
                        {
                            if (slot != "")
                            {
                                int aa = int.Parse(slot[0].ToString());
                                if (aa < minn)
                                {
                                    minstr = slot;
                                    minn = aa;
                                }
                            }
                        }
                        catch { }
                    }
                    // Drops the trailing separator. slots_text always has at least three characters
                    // here.
                    slots_text = slots_text.Substring(0, slots_text.Length - 1);
                    lv.SubItems[4].Text = slots_text;
                    // Example: slots "3Aレ1Cレ" give minstr "1C", so column 1 becomes "C" and column
                    // 2 "1". When every slot is empty, both columns are cleared.
                    if (minstr == "")
                    {
                        lv.SubItems[1].Text = "";
                        lv.SubItems[2].Text = "";
                    }
                    else
                    {
                        lv.SubItems[1].Text = minstr.Substring(1);
                        lv.SubItems[2].Text = minstr[0].ToString();
                    }
                    
                }
            }
            else
            {
                // Each entry of button_nuarr is one slot's group of buttons, so ss can hold at
                // most three groups. Only the first GreenYellow button in a group counts, and here
                // the whole Tag is parsed for the minimum instead of only its first character.
                int minn = 100;
                string minstr = "";
                string[] ss = new string[] { "", "", ""};
                for (int i = 0; i < button_nuarr.Count; i++)
                {
                    Button[] btns = button_nuarr[i];
                    foreach (Button bb in btns)
                    {
                        if (bb.BackColor == Color.GreenYellow)
                        {
                            string nnn = bb.Tag.ToString();
                            ss[i] = nnn + bb.Text;
                            try
                            {
                                int aa = int.Parse(nnn);
                                if (aa < minn)
                                {
                                    minstr = nnn + bb.Text;
                                    minn = aa;
                                }
                            }
                            catch { }
                            break;
                        }
                    }
                }
                string slots_text = "";
                foreach (string slot in ss)
                    slots_text += slot + "レ";
                slots_text = slots_text.Substring(0, slots_text.Length - 1);
                // With no selection, the row at pre_listView1_idx is written and selected again so
                // that the written row stays marked.
                int idx = -1;
                if (listView1.SelectedItems.Count == 0)
                {
                    idx = pre_listView1_idx;
                    listView1.Items[idx].Selected = true;
                }
                else
                    idx = listView1.SelectedItems[0].Index;
                if (idx >= 0)
                {
                    listView1.Items[idx].SubItems[4].Text = slots_text;
                    if (minstr == "")
                    {
                        listView1.Items[idx].SubItems[1].Text = "";
                        listView1.Items[idx].SubItems[2].Text = "";
                    }
                    else
                    {
                        listView1.Items[idx].SubItems[1].Text = minstr.Substring(1);
                        listView1.Items[idx].SubItems[2].Text = minstr[0].ToString();
                    }
                }
            }
            // The grid is rebuilt from the list after either path, so the two stay in step.
            input_result_to_datagridview_from_listview();
            nnchanged = true;

        }

        /// <summary>
        /// Maps a button name to slot 0, 1 or 2 from the second character of its second
        /// '_'-separated part: "a" gives 0, "b" gives 1 and anything else gives 2. Example: "x_1b"
        /// gives the part "1b" and slot 1. A name with no '_', or with a one-character second part,
        /// throws inside the try and yields 0.
        /// </summary>
        private int get_idx_from_apht(string namee)
        {
            try
            {
                string letter = namee.Split('_')[1][1].ToString();
                if (letter == "a")
                    return 0;
                if (letter == "b")
                    return 1;
                return 2;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// F1 calls pre_st and F2 calls next_st whatever the checkboxes show. Any other key clicks
        /// a button only when checkBox_nu and checkBox_susul are both unchecked. number_arr and
        /// button_arr are matched by position, so the key at index k of number_arr clicks
        /// button_arr[k].
        /// </summary>
        private void button_mu_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                pre_st();
                return;
            }
            if (e.KeyCode == Keys.F2)
            {
                next_st();
                return;
            }
            if (!checkBox_nu.Checked && !checkBox_susul.Checked)
            {
                int kv = e.KeyValue;
                if (number_arr.IndexOf(kv) != -1)
                    click_sanjungha(button_arr[number_arr.IndexOf(kv)]);
            }
        }

        /// <summary>
        /// When checkBox_susul is checked, textBox_susul gets focus with the caret moved to the end
        /// and scrolled into view, so typing adds to the existing text. Otherwise focus goes back
        /// to listView1.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
                return;
            }
            listView1.Focus();
        }


        /// <summary>
        /// Returns Column1 and Column2 of the row holding the first selected grid cell, joined with
        /// 'レ'. With no selection or a negative row index it returns a lone "レ", which splits into
        /// two empty parts.
        /// </summary>
        private string get_dan_nae()
        {
            if (dataGridView1.SelectedCells.Count == 0)
                return "レ";
            int row_idx = dataGridView1.SelectedCells[0].RowIndex;
            if (row_idx < 0)
                return "レ";
            return dataGridView1["Column1", row_idx].FormattedValue.ToString() + "レ" + dataGridView1["Column2", row_idx].FormattedValue.ToString();
        }


        #region hwp편집하기 관련
        //hwp편집하기를 클릭한 경우
        private void hwp편집하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // save_nae runs before the selection checks, so it runs even when the handler stops at
            // one of them.
            save_nae();
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            int row_idx = dataGridView1.SelectedCells[0].RowIndex;
            if (row_idx < 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            string title = dataGridView1["Column1", row_idx].FormattedValue.ToString() + "レ" + dataGridView1["Column2", row_idx].FormattedValue.ToString();
            // nn names the result table and column as "tableレcolumn", where the column is
            // bname_ex1 with "a" added. get_suhim_nae splits it back into its two parts.
            string nn = bname_tt + "レ" + bname_ex1 + "a";
            string hakban = hak_ban;
            // In isjundam mode the grade and class come from parts 1 and 2 of bname_tt split on
            // '_', not from hak_ban. A name whose second and third parts are 2 and 3 gives "2レ3".
            if (isjundam)
            {
                string[] ssh = bname_tt.Split('_');
                hakban = ssh[1] + "レ" + ssh[2];
            }
            if (title == "")
                return;
            string[] hsc = hakban.Split('レ');
            // hwp_title joins the heading pieces with 'レ' and ends with a trailing 'レ'.
            string hwp_title = title + "レ" + get_hakgi() + "학기 - " + bname_tt.Split('_')[0] + "レ" + hsc[0] + "학년 " + hsc[1] + "반レ";
            // gij is the file-name text: semester, the first '_' part of bname_tt, grade, class
            // and both title columns, joined with '_' and with spaces then removed.
            string gij = get_hakgi() + "학기_" + bname_tt.Split('_')[0] + "_" + hsc[0] + "학년_" + hsc[1] + "반_" + dataGridView1["Column1", row_idx].FormattedValue.ToString() + "_" + dataGridView1["Column2", row_idx].FormattedValue.ToString();
            gij = gij.Replace(" ", "");
            // A name over 200 characters is cut to 190, so 230 characters become 190. Names of 191
            // to 200 characters are kept whole.
            if (gij.Length > 200)
                gij = gij.Substring(0, 190);
            // Student names are read from table "ban" normally. In isjundam mode they come from a
            // table named by grade and class written together, such as "23" for grade 2, class 3.
            string banword = "ban";
            if (isjundam)
                banword = hsc[0] + hsc[1];
            List<string> ghh = get_suhim_nae(nn, banword);
            
            // The heading, the per-student lines and the file-name text go to hml_suh_imhwp.
            new sm_hml_maker.Form1(1).hml_suh_imhwp(hwp_title, ghh, gij);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds one line per entry of bunholist: number, name, bmw value and result, joined with
        /// 'も'. Each number takes two queries on one bname.mdb connection: name and bmw from the
        /// ban table, then column nns[1] of table nns[0]. When several rows match, the last one
        /// read wins; when none match, the field stays empty. Only the text before the first 'ヲ' is
        /// kept, which is the result part that save_suh_s_nae_todb writes.
        /// </summary>
        private List<string> get_suhim_nae(string nn, string ban)
        {
            string[] nns = nn.Split('レ');
            List<string> rt = new List<string>();

            
            OleDbConnection Conn_b = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_b.Open();

            foreach (string bunho in bunholist)
            {
                string bname = "";
                string gender = "";
                string suhim = "";



                // bunho is placed into the SQL without quotes, so each entry of bunholist must be
                // a numeric literal.
                OleDbCommand Cmd_b = new OleDbCommand("Select bname, bmw From " + ban + " Where bno = " + bunho, Conn_b);
                OleDbDataReader reader_b = Cmd_b.ExecuteReader();
                while (reader_b.Read())
                {
                    bname = reader_b[0].ToString();
                    gender = reader_b[1].ToString();
                }
                reader_b.Close();


                OleDbCommand Cmd_bb = new OleDbCommand("Select " + nns[1] + " From " + nns[0] + " Where bno = " + bunho, Conn_b);
                reader_b = Cmd_bb.ExecuteReader();

                while (reader_b.Read())
                {
                    suhim = reader_b[0].ToString().Split('ヲ')[0];
                }
                reader_b.Close();
                rt.Add(bunho + "も" + bname + "も" + gender + "も" + suhim);
            }
            Conn_b.Close();

            return rt;
        }      

        //hwp편집하기를 클릭한 경우 이전 버전
        private void hwp_edit_old()
        {
            save_nae();
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            int row_idx = dataGridView1.SelectedCells[0].RowIndex;
            if (row_idx < 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            
            string title = dataGridView1["Column1", row_idx].FormattedValue.ToString() + "レ" + dataGridView1["Column2", row_idx].FormattedValue.ToString();
            string nn = bname_tt + "レ" + bname_ex1 + "a";
            string hakban = hak_ban;
            if (isjundam)
            {
                string[] ssh = bname_tt.Split('_');
                hakban = ssh[1] + "レ" + ssh[2];
            }
            if (title == "")
                return;
            bool edit_ok = false;
            Cursor.Current = Cursors.WaitCursor;

            pop_hwpForm hwpform = new pop_hwpForm();
            hwpform.Ee_title = title;
            hwpform.Ee_nn = nn;
            hwpform.Ee_hak_ban = hakban;
            hwpform.Ee_numlist = bunholist;
            hwpform.Ee_jundam = isjundam;
            hwpform.Ee_hakgi = get_hakgi();
            this.Visible = false;
            hwpform.ShowDialog();
            edit_ok = hwpform.Ee_changed;
            hwpform.Dispose();

            Cursor.Current = Cursors.Default;
            
            if (edit_ok)
            {
                load_suh();
                //다른 폼에 수행평가 반영
                if(sff != null)
                    sff.set_hakgi_subjlist(get_hakgi(), get_selectsubj_listname());
                if (sff2 != null)
                {
                    string[] as1 = get_ayear_selectsubj_prim();
                    sff2.load_db(as1[0], as1[1]);
                }
            }
            this.Visible = true;
        }
        #endregion


        //hwp에서 복사한 것을 작업 시작한 경우
        private void hwp에서복사한것적용ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads a table copied to the clipboard and stores the last column of each row as the
            // result for a student number. get_html_clipboard returns the cells in order, and cntm
            // is used as the number of cells in each row.
            save_nae();
            int cntm = 0;


            List<string> clipped_html = new edjindo2_form.edjindo(1).get_html_clipboard(false, ref cntm);
            if (clipped_html.Count == 0)
            {
                show_popup_message("복사한 내용이 없습니다.\r\n한글 문서에서 입력한 내용을 선택한 다음 복사한 후에 클릭하세요.", kjuclass.Form1.image_selection.물음표);
                return;
            }
            // If the first cell, with spaces removed, equals one of the header labels, it is
            // treated as a copied header row and the first cntm cells are dropped.
            string h_p = clipped_html[0].Replace(" ", "");
            if (clipped_html.Count >= 1)
            {
                if (h_p == "수행평가결과" || h_p == "번호" || h_p == "이름" || h_p == "성별")
                {
                    for (int i = 0; i < cntm; i++)
                    {
                        clipped_html.RemoveAt(0);
                    }
                }
            }

            #region 번호 찾는 루틴
            // The copy counts as carrying numbers only when it has more than one column and the
            // first cell of every row parses as an integer. One failing row clears with_number for
            // good.
            bool with_number = false;
            if (cntm > 1)
            {
                int tidx = 0;
                int tnum = 0;
                with_number = true;
                for (int i = 0; i < clipped_html.Count; i += cntm)
                {
                    for (int j = 0; j < cntm; j++)
                    {
                        string c_p = clipped_html[tidx];
                        tidx++;
                        if (j == 0)
                        {
                            if (!int.TryParse(c_p, out tnum))
                            {
                                with_number = false;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            //아래 default값이 만들어지는 중요성이 있음. 번호가 누락되는 경우에 대한 대안임. 이거 이상하게 하면 저장하거나 다른 폼에서 연결시킬 때 에러 생김
            List<string> bb = new List<string>();
            List<string> scnn = new List<string>();

            // With numbers, the first cell of a row is the student number and the last cell is the
            // result; the middle columns are ignored. Example: with cntm 3, the cells "5", a name
            // and "A" store "A" for number 5.
            if (with_number)
            {
                int tidx = 0;
                for (int i = 0; i < clipped_html.Count; i += cntm)
                {
                    string b_p = "";
                    string s_p = "";
                    for (int j = 0; j < cntm; j++)
                    {
                        string ch_p = clipped_html[tidx];
                        tidx++;
                        if (j == 0)
                            b_p = ch_p;
                        else if (j == cntm - 1)
                            s_p = ch_p;
                    }

                    if (b_p != "")
                    {
                        bb.Add(b_p);
                        scnn.Add(s_p);
                    }
                }
            }
            else
            {
                // Without numbers, results are paired with bunholist by position. With cntm 2 and
                // cells n1, r1, n2, r2, the results r1 and r2 go to bunholist[0] and bunholist[1].
                // bunholist must have at least as many entries as there are rows.
                int tidx = 0;
                int tidx2 = 0;
                for (int i = 0; i < clipped_html.Count; i += cntm)
                {
                    for (int j = 0; j < cntm; j++)
                    {
                        if (j == cntm - 1)
                        {
                            string ch_p = clipped_html[tidx];
                            scnn.Add(ch_p);
                            bb.Add(bunholist[tidx2]);
                            tidx2++;
                        }
                        tidx++;
                    }
                }
            }
            if (bb.Count == 0)
            {
                show_popup_message("복사한 내용이 없습니다.\r\n한글 문서에서 입력한 내용을 선택한 다음 복사한 후에 클릭하세요.", kjuclass.Form1.image_selection.물음표);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            OleDbConnection Conn_b = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_b.Open();
            // Save errors are caught so the list is still reloaded.
            bool saved = true;
            try
            {
                string sss = bname_tt + "レ" + bname_ex1 + "a";
                List<string>[] bbnn = new List<string>[] { bb, scnn };
                // bb and scnn go in as the number list and the result list, which
                // save_suh_s_nae_todb reads as bbnn[0] and bbnn[1].
                save_suh_s_nae_todb(bbnn, sss, Conn_b);
            }
            catch { saved = false; }
            Conn_b.Close();

            // load_suh runs whether or not the save succeeded. Only the message differs.
            load_suh();
            Cursor.Current = Cursors.Default;
            if (saved)
                show_popup_message("선택한 한글파일의 수행평가 결과를 불러왔습니다.", kjuclass.Form1.image_selection.물음표);
            else
                show_popup_message("수행평가 결과를 저장하지 못했습니다.", kjuclass.Form1.image_selection.물음표);
        }

        #region 수행평가를 hwp파일로 저장하는 함수

        /// <summary>
        /// Asks which results to export. DialogResult.Yes exports the selected grid row, No exports
        /// every result of the current semester, and any other answer does nothing. The dialog is
        /// placed relative to the top-level window.
        /// </summary>
        private void hwp파일로저장ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            kjuclass.Form1 yn = new kjuclass.Form1(3, true, "hwp파일로 저장할 " + get_hakgi() + "학기 수행평가 종류를 선택하세요.", "선택된 수행평가", "모든 수행평가", "취소", kjuclass.Form1.poptext_aligion.가운데)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = kjuclass.Form1.image_selection.전구,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10,
                kju_button_width = 110
            };
            DialogResult result = yn.ShowDialog();
            if (result == DialogResult.Yes)
            {
                save_hwpfile_one();
            }
            else if (result == DialogResult.No)
            {
                save_hwpfile_all();
            }
            else { }

            yn.Dispose();
            
        }

        /// <summary>
        /// Imports results from each chosen file. pop_hwpForm.get_suh_nn_fromfile turns a file into
        /// a number list, a result list and a table/column key, and save_suh_s_nae_todb writes
        /// them. A file that throws is skipped without moving the progress bar. Afterwards the
        /// results are reloaded and the forms in sff and sff2 refreshed.
        /// </summary>
        private void hwp파일불러오기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_nae();

            // The working directory is saved and restored in finally because the file dialog can
            // change it, and both databases are opened by a relative path.
            string currDirectory = System.Environment.CurrentDirectory;
            try
            {
                pop_hwpForm hwpform = new pop_hwpForm();
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    OleDbConnection Conn_p = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
                    Conn_p.Open();


                    OleDbConnection Conn_b = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
                    Conn_b.Open();
                    string[] ftt = openFileDialog1.FileNames;

                    panel_progress.Visible = true;
                    // The maximum is one more than the file count, so the bar stops one step short
                    // of full even when every file succeeds.
                    progressBar1.Maximum = ftt.Length + 1;
                    progressBar1.Value = 0;

                    foreach (string flyl in ftt)
                    {
                        try
                        {
                            string s_ss = "";
                            List<string>[] bbnn = hwpform.get_suh_nn_fromfile(flyl,out s_ss, isjundam, Conn_p);
                            save_suh_s_nae_todb(bbnn, s_ss, Conn_b);

                            progressBar1.Value++;
                        }
                        catch { }
                    }
                    Conn_p.Close();
                    Conn_b.Close();
                    load_suh();
                    //다른 폼에 수행평가 반영
                    if (sff != null)
                        sff.set_hakgi_subjlist(get_hakgi(), get_selectsubj_listname());
                    if (sff2 != null)
                    {
                        string[] as1 = get_ayear_selectsubj_prim();
                        sff2.load_db(as1[0], as1[1]);
                    }
                    panel_progress.Visible = false;

                    Cursor.Current = Cursors.Default;
                    show_popup_message("선택한 파일에서 수행평가 결과를 불러왔습니다.", kjuclass.Form1.image_selection.물음표);
                }
            }
            catch
            {
            }
            finally
            {
                // The outer catch swallows every exception, so finally restores the directory, the
                // cursor and the hidden progress panel on failure too.
                System.Environment.CurrentDirectory = currDirectory;
                Cursor.Current = Cursors.Default;
                panel_progress.Visible = false;
            }
        }

        /// <summary>
        /// Writes each result in bbnn[1] to the row whose bno equals the entry at the same index of
        /// bbnn[0], in the table and column named by tt_cc ("tableレcolumn"). make_tt_cc_suhs runs
        /// first so that the table and column exist. A number with no row in the table changes
        /// nothing, because the update matches no row.
        /// </summary>
        private void save_suh_s_nae_todb(List<string>[] bbnn, string tt_cc, OleDbConnection Conn)
        {

            make_tt_cc_suhs(tt_cc, Conn);

            string[] sc = tt_cc.Split('レ');
            for (int i = 0; i < bbnn[0].Count; i++)
            {
                // The text after the first 'ヲ' in the stored cell is kept after the new result.
                // Stored "oldヲnote" with new "new" gives "newヲnote". Stored "aヲbヲc" gives "newヲb",
                // and a cell without 'ヲ' is simply replaced.
                string[] existing_nae = get_suh_s_nae(sc[0], sc[1], bbnn[0][i], Conn).Split('ヲ');
                string toSave = bbnn[1][i];
                if (existing_nae.Length > 1)
                {
                    toSave += "ヲ" + existing_nae[1];
                }
                // OleDb binds '?' placeholders by position, so the value parameter must be added
                // before the bno parameter.
                OleDbCommand Conn_u = new OleDbCommand("update " + QuoteName(sc[0]) + " set " + QuoteName(sc[1]) + " = ? where bno = ?", Conn);
                Conn_u.Parameters.AddWithValue("?", toSave);
                Conn_u.Parameters.AddWithValue("?", bbnn[0][i]);
                Conn_u.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the cell in column cc of table tt for number bn, or "" when no row matches. If
        /// several rows match, the last one read wins.
        /// </summary>
        private string get_suh_s_nae(string tt, string cc, string bn, OleDbConnection Conn)
        {
            string rt = "";
            OleDbCommand Conn_1 = new OleDbCommand("Select " + QuoteName(cc) + " From " + QuoteName(tt) + " Where bno = ?", Conn);
            Conn_1.Parameters.AddWithValue("?", bn);
            OleDbDataReader reader = Conn_1.ExecuteReader();
            while (reader.Read())
            {
                rt = reader[0].ToString();
            }
            reader.Close();
            return rt;
        }

        /// <summary>
        /// Wraps a table or column name in square brackets for Access SQL. A name that contains '['
        /// or ']' is refused with ArgumentException, because it could close the brackets early.
        /// </summary>
        private static string QuoteName(string name)
        {
            if (name.IndexOf('[') >= 0 || name.IndexOf(']') >= 0)
                throw new ArgumentException("Invalid table or column name.", "name");
            return "[" + name + "]";
        }


        #endregion

        private void button_hwp_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens slightly right of and above the mouse point, measured from
            // button_hwp.
            Point point = new Point(e.X + 7, e.Y - 15);
            contextMenuStrip2.Show(button_hwp, point);
        }




        /// <summary>
        /// Exports only the selected grid row. The title comes from Column1 and Column2, the key
        /// from bname_tt and bname_ex1 plus "a", and the grade/class from hak_ban or, in isjundam
        /// mode, from parts 1 and 2 of bname_tt.
        /// </summary>
        private void save_hwpfile_one()
        {
            save_nae();
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            int row_idx = dataGridView1.SelectedCells[0].RowIndex;
            if (row_idx < 0)
            {
                show_popup_message("수행평가 내용을 선택하세요.", kjuclass.Form1.image_selection.물음표);
                dataGridView1.Focus();
                return;
            }
            string hakgi = get_hakgi();
            string dn = dataGridView1["Column1", row_idx].FormattedValue.ToString() + "レ" + dataGridView1["Column2", row_idx].FormattedValue.ToString();
            string sc = bname_tt + "レ" + bname_ex1 + "a";
            string hb = hak_ban;
            if (isjundam)
            {
                string[] ssh = bname_tt.Split('_');
                hb = ssh[1] + "レ" + ssh[2];
            }
            if (dn == "")
                return;

            save_suh_susul_hwp(hakgi, dn, sc, hb);
        }


        /// <summary>
        /// Gathers every result of the current semester from suh_s.mdb into three parallel lists:
        /// heading text, "tableレcolumn" key and grade/class, one entry for each row read.
        /// make_tt_cc_suhs runs on bname.mdb for each row before the lists go to the export
        /// together with that connection.
        /// </summary>
        private void save_hwpfile_all()
        {
            string hakgi = get_hakgi();

            List<string> k1 = new List<string>();  //number title hakgi
            List<string> gk = new List<string>();  //suheng names
            List<string> hb = new List<string>(); //hakban value
            Cursor.Current = Cursors.WaitCursor;

            OleDbConnection Conn_b = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_b.Open();
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn.Open();
            if (isjundam)
            {
                // In isjundam mode each ar_jlist entry is split on '_'. Parts 1 and 0 written
                // together name the suh_s.mdb table, and parts 1 and 2 give the grade/class. An
                // entry that fails to split or to query is skipped.
                foreach (string name_hak_ban in ar_jlist)
                {
                    string ssa = "";
                    string gaa = "";
                    try
                    {
                        string[] ss = name_hak_ban.Split('_');
                        string tabb = ss[1] + ss[0];
                        OleDbCommand Commm = new OleDbCommand("Select sdan, anae, prim, ayung From " + tabb + " Where ahak = '" + hakgi + "'", Conn);
                        OleDbDataReader reader_PPP = Commm.ExecuteReader();
                        while (reader_PPP.Read())
                        {
                            // The heading is the ayung value inside 【】, followed by sdan and anae
                            // joined with 'レ'. The column key is "r", then the prim value, then
                            // "a", so prim 7 gives "r7a".
                            ssa = "【" + reader_PPP[3].ToString() + "】" + reader_PPP[0].ToString() + "レ" + reader_PPP[1].ToString();
                            string prim = "r" + reader_PPP[2].ToString() + "a";
                            gaa = name_hak_ban + "レ" + prim;
                            k1.Add(ssa);
                            gk.Add(gaa);
                            hb.Add(ss[1] + "レ" + ss[2]);
                            make_tt_cc_suhs(gaa, Conn_b);
                        }
                        reader_PPP.Close();
                    }
                    catch { }
                }

            }
            else
            {
                // Otherwise every user table of suh_s.mdb is read except those whose names contain
                // TMPCLP and the tables ex, print and spp. Item 2 of a Tables schema row is the
                // table name.
                List<string> tname = new List<string>();

                DataTable tbt = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < tbt.Rows.Count; i++)
                {
                    string s1 = tbt.Rows[i].ItemArray[2].ToString();
                    if (!s1.Contains("TMPCLP") && s1 != "ex" && s1 != "print" && s1 != "spp")
                        tname.Add(s1);
                }

                foreach (string st in tname)
                {
                    string ssa = "";
                    string gaa = "";
                    OleDbCommand Commm = new OleDbCommand("Select sdan, anae, prim, ayung From " + st + " Where ahak = '" + hakgi + "'", Conn);//그래서 ex테이블을 포함시키지 못함. 검사해서 제외시킴
                    OleDbDataReader reader_PPP = Commm.ExecuteReader();
                    while (reader_PPP.Read())
                    {
                        ssa = "【" + reader_PPP[3].ToString() + "】" + reader_PPP[0].ToString() + "レ" + reader_PPP[1].ToString();
                        string prim = "r" + reader_PPP[2].ToString() + "a";
                        gaa = st + "レ" + prim;
                        k1.Add(ssa);
                        gk.Add(gaa);
                        hb.Add(hak_ban);
                        make_tt_cc_suhs(gaa, Conn_b);
                    }
                    reader_PPP.Close();

                }
            }

            // The cursor is reset before the folder dialog opens.
            Cursor.Current = Cursors.Default;

            save_suh_susul_hwp(hakgi, k1, gk, hb, Conn_b);
            Conn.Close();
            Conn_b.Close();
        }

        /// <summary>
        /// Makes sure the table named by the first 'レ' part of sc exists, creating it as a copy of
        /// bans. It then adds two memo columns: the second part with trailing 'a' characters
        /// trimmed, and the second part as given. Example: "t1レr7a" adds columns r7 and r7a. Only
        /// the trimmed name is checked, so if it already exists neither column is added. The method
        /// returns true only when columns were added.
        /// </summary>
        bool make_tt_cc_suhs(string sc, OleDbConnection Conn)
        {
            bool ch = false;
            string[] ss = sc.Split('レ');
            bool t_exist = false;
            DataTable db1 = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < db1.Rows.Count; i++)
            {
                if (db1.Rows[i].ItemArray[2].ToString() == ss[0])
                {
                    t_exist = true;
                    break;
                }
            }
            if (!t_exist)//없으면 만들어냄. 필드명 쓰기
            {
                // SELECT INTO copies both the columns and the rows of bans, so a new table starts
                // with every row of bans.
                OleDbCommand Commm = new OleDbCommand("select * into " + QuoteName(ss[0]) + " from bans", Conn);
                Commm.ExecuteNonQuery();

            }
            //열 이름 추가
            string col_name = ss[1].TrimEnd('a');
            // TrimEnd removes every trailing 'a', so "r1aa" becomes "r1".
            bool nn_exist = false;

            // Item 3 of a Columns schema row is the column name. The sort by position does not
            // affect the search.
            DataView sd = new DataView(Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, ss[0], null }));
            sd.Sort = "ORDINAL_POSITION";
            for (int i = 0; i < sd.Count; i++)
            {
                if (sd[i].Row.ItemArray[3].ToString() == col_name)
                    nn_exist = true;
            }
            if (!nn_exist)
            {
                OleDbCommand Commm = new OleDbCommand("alter table " + QuoteName(ss[0]) + " add column " + QuoteName(col_name) + " memo", Conn);
                Commm.ExecuteNonQuery();
                OleDbCommand Commm2 = new OleDbCommand("alter table " + QuoteName(ss[0]) + " add column " + QuoteName(ss[1]) + " memo", Conn);
                Commm2.ExecuteNonQuery();
                ch = true;
            }
            return ch;
        }

        /// <summary>
        /// Puts the one title, key and grade/class into one-element lists and runs the list version
        /// with its own bname.mdb connection.
        /// </summary>
        void save_suh_susul_hwp(string hakgi, string dn, string sc, string hb)
        {
            List<string> k1 = new List<string>();  //number title hakgi
            List<string> gk = new List<string>();
            List<string> ggg1 = new List<string>();  //hakban
            k1.Add(dn);
            gk.Add(sc);
            ggg1.Add(hb);
            OleDbConnection Conn_b = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_b.Open();
            save_suh_susul_hwp(hakgi, k1, gk, ggg1, Conn_b);
            Conn_b.Close();
        }

        /// <summary>
        /// Asks for a folder, then writes one .hwp file per index through pop_hwpForm.load_nae. dn,
        /// sc and hb are read at the same index, so sc and hb must be at least as long as dn.
        /// Cancelling the folder dialog writes nothing.
        /// </summary>
        void save_suh_susul_hwp(string hakgi, List<string> dn, List<string> sc, List<string> hb, OleDbConnection Connb)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string a = folderBrowserDialog1.SelectedPath;
                if (a != "")
                {
                    pop_hwpForm hwpform = new pop_hwpForm();
                    hwpform.Ee_numlist = bunholist;
                    hwpform.Ee_jundam = isjundam;
                    panel_progress.Visible = true;
                    progressBar1.Maximum = dn.Count + 1;
                    progressBar1.Value = 0;

                    Cursor.Current = Cursors.WaitCursor;
                    for (int i = 0; i < dn.Count; i++)
                    {
                        // The file name is the semester, the table part of the key and the title
                        // with 'レ' turned into '_'. Example: hakgi "1", key "t1レr7a" and title
                        // "AレB" give "1학기_t1_A_B.hwp".
                        string filename = hakgi + "학기_" + sc[i].Split('レ')[0] + "_" + dn[i].Replace("レ", "_") + ".hwp";
                        filename = ReplaceFileName(filename, "", a);
                        string tofile = a + "\\" + filename;
                        hwpform.load_nae(sc[i], hb[i], dn[i], hakgi, tofile, Connb);
                        
                        progressBar1.Value++;
                    }
                    hwpform.Dispose();
                    panel_progress.Visible = false;

                    Cursor.Current = Cursors.Default;
                    string stringg = "수행평가를 hwp파일로 저장했습니다.";
                    // The closing dialog opens the folder in Explorer when it returns No. Any
                    // other answer only closes it.
                    kjuclass.Form1 yn = new kjuclass.Form1(2, true, stringg, "확인", "폴더 열기", "취소", kjuclass.Form1.poptext_aligion.가운데)
                    {
                        kju_margin_x = 20,
                        kju_image_view = true,
                        kju_image_size = new Size(40, 40),
                        kju_image = kjuclass.Form1.image_selection.전구,
                        kju_Parent_location = this.Location,
                        kju_Parent_size = this.Size,

                        kju_X_move = -10
                    };

                    DialogResult result = yn.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                    }
                    else if (result == DialogResult.No)
                    {
                        Process.Start("explorer.exe", a);
                    }
                    else
                    {
                    }

                    yn.Dispose();

                }
            }
        }



        /// <summary>
        /// Removes every character that is invalid in a file name from s1, putting s2 in its place
        /// (callers pass ""). It then shortens the base name so that todir, a backslash and the
        /// name fit in 250 characters, keeping the extension. Example: a 40-character folder and a
        /// 230-character name make 271 characters, so 21 are cut from the base name and the path
        /// becomes 250.
        /// </summary>
        string ReplaceFileName(string s1, string s2, string todir)
        {
            Regex rgx = new Regex(string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars()))));
            s1 = rgx.Replace(s1, s2);
            string dds = todir + "\\" + s1;
            if(dds.Length > 250)
            {
                int overnn = dds.Length - 250;
                string unreal = Path.GetFileNameWithoutExtension(s1);
                string extt = Path.GetExtension(s1);
                s1 = unreal.Substring(0,unreal.Length - overnn) + extt;
            }
            return s1;
        }

        /// <summary>
        /// Opens the help page only when the computer is online. The address comes from key
        /// suhimhwp in section homep of setm.ini, and a result of "error" means no address was
        /// found. Process.Start opens the address with the system's default handler.
        /// </summary>
        private void 사용설명서ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!smhamsu.Class1.IsConnectedToInternet())
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.couple);
                return;
            }
            string helpp = inicls.IniControl.getIni(@".\setm.ini", "homep", "suhimhwp");
            if (helpp != "error")
                Process.Start(helpp);
            else
                show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.couple);
        }

        /// <summary>
        /// components is disposed only on an explicit dispose call; the base form is disposed in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
