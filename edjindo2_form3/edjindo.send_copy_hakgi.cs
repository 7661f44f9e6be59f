/*
 * Edits a lesson-progress table stored in an OleDb database for the edjindo form, one table per
 * subject named by comboBox2's text, with dataGridView1 as the editing surface. Grid handlers open
 * pop_edit_nae_chang to add or change a row, write the grade checkboxes back, and copy or move
 * selected rows to the other semester or to another subject table. After a write, the handlers
 * call load_data to rebuild the grid, set data_changed, record the table through
 * add_changed_subjlist and clear closeok. Backups are taken before edits, through the bin3 file
 * copies, backup_temp or backup_db_undoredo2. Panel visibility and the 행사 display setting are kept
 * in smm.ini, and last year's data is downloaded once per form and its path cached in
 * down_lastyeardb.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.sm_hml_maker;

namespace dravalio.schoolmaster.edjindo2_form3
{
    /// <summary>
    /// Edjindo 클래스입니다.
    /// </summary>
    public partial class edjindo : Form
    {
        public void save_excel_file(List<string> sub, Boolean yungyuk, Boolean openfile)
        {
        }

        /// <summary>
        /// [예시자료보기] 버튼을 눌렀을때 발생합니다.
        /// 예시자료를 보여주는 패널의 상태를 변경합니다.
        /// </summary>
        private void button_ex_Click(object sender, EventArgs e)
        {
            set_exview();
        }

        /// <summary>
        /// 예시자료를 보여주는 패널의 상태를 변경합니다.
        /// </summary>
        private void set_exview()
        {
            // The button's own caption holds the panel state: while it reads 예시자료보기 the sample
            // panel is hidden, so this branch shows it and flips the caption.
            if (button_ex.Text == "예시자료보기")
            {
                button_ex.Text = "예시자료감추기";
                comboBox1.Visible = true;
                label3.Visible = true;
                button_search.Visible = textBox_search.Visible = true;
                splitContainer1.Panel2Collapsed = false;
                // Records the shown state as "1" under setm/chang_ex in smm.ini; the hidden branch
                // below writes "0".
                IniControl.setIni(".\\smm.ini", "setm", "chang_ex", "1");
            }
            else
            {
                button_ex.Text = "예시자료보기";
                comboBox1.Visible = false;
                label3.Visible = false;
                button_search.Visible = textBox_search.Visible = false;
                // Collapsing Panel2 gives the whole split area to the main grid.
                splitContainer1.Panel2Collapsed = true;
                IniControl.setIni(".\\smm.ini", "setm", "chang_ex", "0");
            }
        }

        private void dataGridView1_MouseHover(object sender, EventArgs e)
        {
        }

        private void load_sample_dbnae(string youngk, ref List<string> sdan, ref List<string> ssub)
        {
        }

        /// <summary>
        /// Builds a comma-separated list of grade numbers whose Column_y1..Column_y6 checkbox in
        /// row rr displays True.
        /// </summary>
        private string get_checkyear(int rr)
        {
            string rtstr = "";
            for (int i = 1; i <= 6; i++)
            {
                // The checkbox cell is read through its formatted text, so only the exact string
                // "True" counts as checked.
                if (dataGridView1["Column_y" + i.ToString(), rr].FormattedValue.ToString() == "True")
                {
                    rtstr += i.ToString() + ",";
                }
            }

            // Drops the trailing comma, then collapses the full set to "0", the same all-grades
            // code yysql2 uses. Example: y2 and y4 checked gives "2,4"; all six gives "0"; none
            // gives an empty string.
            return rtstr.TrimEnd(new char[] { ',' }).Replace("1,2,3,4,5,6", "0");

        }


        private void dataGridView2_MouseHover(object sender, EventArgs e)
        {
            dataGridView2.Focus();
        }

        private void dataGridView1_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 진도표 자료를 수정할 수 있도록 설정된 자료수정창을 표시합니다.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the header row or the row-header column carry index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }
            // Rows whose Column_sno2 shows 행사 are not editable from this grid.
            if (dataGridView1["Column_sno2", e.RowIndex].FormattedValue.ToString() == "행사")
            {
                return;
            }

            int cc = dataGridView1.SelectedCells[0].ColumnIndex;

            // A double-click in the column headed 날짜 지정 goes to add_naldata; any other column
            // opens the row editor.
            if (dataGridView1.Columns[e.ColumnIndex].HeaderText == "날짜 지정")
            {
                add_naldata();
            }
            else
            {
                edit_selectt_jindo();
            }

        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reload only runs once stok is set. ttemp is held false for the whole reload and
            // set back to true afterwards.
            if (stok)
            {
                ttemp = false;
                load_data();
                set_sample_color();
                set_toolstrip_label();
                ttemp = true;
            }
            // When ee_goga is false, the sample-data combobox is kept on the same index as the
            // subject combobox.
            if (!ee_goga)
            {
                comboBox1.SelectedIndex = comboBox2.SelectedIndex;
            }
        }

        private void comboBox_hakyun_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same reload as for a subject change, without refreshing the toolstrip label.
            if (stok)
            {
                ttemp = false;
                load_data();
                set_sample_color();
                ttemp = true;
            }
        }

        /// <summary>
        /// 진도표의 마지막 행 다음에 자료를 추가합니다.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            add_binrow();
        }

        /// <summary>
        /// 진도표에 빈 행을 추가하는 양식창을 표시합니다.
        /// </summary>
        private void add_binrow()
        {
            // Column index 2 is the fallback when no cell is selected; the empty catch absorbs the
            // index error from SelectedCells[0].
            int cc = 2;
            try
            {
                cc = dataGridView1.SelectedCells[0].ColumnIndex;
            }
            catch
            {
            }

            // Distinct unit/content pairs already in the grid are handed to the dialog as choices.
            List<string>[] dan_list = get_grid_danlist();

            // Before the dialog opens, each file named in backup_file_arr is copied into bin3
            // under the working directory, overwriting any earlier copy.
            if (!System.IO.Directory.Exists("bin3"))
            {
                System.IO.Directory.CreateDirectory("bin3");
            }
            foreach (string bname in backup_file_arr)
            {
                System.IO.File.Copy(bname, "bin3\\" + bname, true);
            }

            pop_edit_nae_chang f = new pop_edit_nae_chang();
            f.Ee_goga = ee_goga;
            // The dialog receives its context: table name, semester from hakgii, grade code from
            // yysql2 ("0" for all grades), login year and focused column.
            f.youngyuk = get_tablename();
            f.Ee_hakgi = hakgii();
            f.Ee_year = yysql2();
            f.Ee_loginyear = ee_ayear;
            f.Ee_cidx = cc;

            f.Ee_dan_list = dan_list[0];
            f.Ee_nae_list = dan_list[1];
            f.Ee_haldong_list = halgong_list;

            // page1 is only set when ee_goga is false, and then it is the subject name.
            if (!ee_goga)
            {
                f.page1 = comboBox2.Text;
            }


            if (f.ShowDialog() == DialogResult.OK)
            {
                // The undo snapshot is taken only after the dialog returns OK; a cancelled dialog
                // leaves the grid and flags untouched.
                re_select_cells(true);

                backup_db_undoredo2();

                int rr = 0;
                int ccc = 0;
                int sidx = 0;

                // The selected cell and the scroll position are saved before load_data rebuilds
                // the rows. Each stays 0 if there is no selection.
                try
                {
                    rr = dataGridView1.SelectedCells[0].RowIndex;
                    ccc = dataGridView1.SelectedCells[0].ColumnIndex;
                    sidx = dataGridView1.FirstDisplayedScrollingRowIndex;
                }
                catch
                {

                }

                load_data();


                // Restoring can fail if the rebuilt grid has fewer rows or columns; such errors
                // are ignored and the view stays where load_data left it.
                try
                {
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[rr].Cells[ccc].Selected = true;
                    dataGridView1.FirstDisplayedScrollingRowIndex = sidx;
                }
                catch
                {

                }

                data_changed = true;
                add_changed_subjlist(get_tablename());
                closeok = false;

                add_changed_subjlist(get_tablename());

            }

            // The dialog is disposed whatever the result.
            f.Dispose();

        }

        /// <summary>
        /// Opens its own connection for a single insert and closes it afterwards.
        /// </summary>
        private void add_binrow2()
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            add_binrow2(Conn);

            Conn.Close();

        }

        private void add_binrow2(OleDbConnection Conn)
        {
            string up_sp1 = "";
            string up_sno = "";

            // Descending order on sp1 puts the highest sort key first; the loop reads only that
            // row and breaks.
            OleDbCommand Comm1 = new OleDbCommand("Select sp1, sno From " + comboBox2.Text + " order by sp1 desc", Conn);
            OleDbDataReader RSet1 = Comm1.ExecuteReader();
            // On an empty table, up_sp1 and up_sno stay empty, so the parse helpers fall back to
            // sno 1 and sp1 "00001".
            while (RSet1.Read())
            {
                up_sp1 = RSet1[0].ToString();
                up_sno = RSet1[1].ToString();
                break;
            }
            RSet1.Close();

            // The six grade flags are spliced in as SQL literals from yysql. The four ?
            // placeholders are OleDb positional parameters, so the AddWithValue calls must stay in
            // column order; their names are ignored.
            string addquery = "insert into " + comboBox2.Text + " (sno, sp1, sgs, y_h, y1, y2, y3, y4, y5, y6) "
                + "values(?, ?, ?, ?, " + yysql() + ")";

            OleDbCommand Comm = new OleDbCommand(addquery, Conn);
            // Example: if the top row holds sno 7 and sp1 "00007", the new row gets sno 8 and sp1
            // from conv_5string("8"), which places it after every existing row.
            Comm.Parameters.AddWithValue("@sno", get_snoadd(up_sno));
            Comm.Parameters.AddWithValue("@sp1", conv_sp1add(up_sp1));
            Comm.Parameters.AddWithValue("@sgs", comboBox2.Text);
            Comm.Parameters.AddWithValue("@y_h", hakgii());
            Comm.ExecuteNonQuery();

        }

        /// <summary>
        /// Returns six quoted literals for y1..y6, flagging which grades the new row applies to.
        /// </summary>
        private string yysql()
        {
            // 전학년 marks all six grades.
            if (comboBox_hakyun.Text == "전학년")
            {
                return "'1', '1', '1', '1', '1', '1'";
            }
            else
            {
                // Only the first character of the combobox text is examined; text starting with
                // "3", for example, sets only y3.
                string n1 = comboBox_hakyun.Text[0].ToString();

                if (n1 == "1")
                {
                    return "'1', '0', '0', '0', '0', '0'";
                }
                else if (n1 == "2")
                {
                    return "'0', '1', '0', '0', '0', '0'";
                }
                else if (n1 == "3")
                {
                    return "'0', '0', '1', '0', '0', '0'";
                }
                else if (n1 == "4")
                {
                    return "'0', '0', '0', '1', '0', '0'";
                }
                else if (n1 == "5")
                {
                    return "'0', '0', '0', '0', '1', '0'";
                }
                else if (n1 == "6")
                {
                    return "'0', '0', '0', '0', '0', '1'";
                }
                else
                {
                    // Any first character other than 1-6 is treated like 전학년 and flags every
                    // grade.
                    return "'1', '1', '1', '1', '1', '1'";
                }
            }
        }

        /// <summary>
        /// Gives the grade code passed to the editor dialog: "0" for 전학년, otherwise the first
        /// character of the combobox text. Unlike yysql, a non-digit first character is passed
        /// through unchanged.
        /// </summary>
        private string yysql2()
        {
            if (comboBox_hakyun.Text == "전학년")
            {
                return "0";
            }
            else
            {
                return comboBox_hakyun.Text[0].ToString();
            }
        }

        /// <summary>
        /// Next sort key after ss. Example: "00012" parses to 12 and the result is
        /// conv_5string("13").
        /// </summary>
        private string conv_sp1add(string ss)
        {
            try
            {
                int sint = int.Parse(ss) + 1;
                return conv_5string(sint.ToString());
            }
            catch
            {
                // An empty or non-numeric key (including the empty-table case) restarts at
                // "00001".
                return "00001";
            }
        }

        /// <summary>
        /// Next sequence number after ss; empty or non-numeric input gives 1.
        /// </summary>
        private int get_snoadd(string ss)
        {
            try
            {
                return int.Parse(ss) + 1;
            }
            catch
            {
                return 1;
            }
        }


        private void 진도수정재구성ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_selectt_jindo();
        }

        /// <summary>
        /// 선택된 행을 수정하는 양식창을 표시합니다.
        /// </summary>
        private void edit_selectt_jindo()
        {

            // Acts on the first selected cell only, whatever else is selected.
            int rr = dataGridView1.SelectedCells[0].RowIndex;
            if (rr < 0)
            {
                return;
            }
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (cc < 0)
            {
                return;
            }

            // The last grid row is also left out by get_grid_danlist; editing it opens the add
            // form instead, and the change flags are set here whatever that form returned.
            if (rr == (dataGridView1.Rows.Count - 1))
            {
                add_binrow();
                data_changed = true;
                add_changed_subjlist(get_tablename());
                closeok = false;
                return;
            }


            // Current field values are read by fixed column names (Column1 unit, Column2 content,
            // Column7, Column3, Column55, Column16) to prefill the dialog.
            string sno2 = dataGridView1["Column_sno2", rr].FormattedValue.ToString();

            string dan = dataGridView1["Column1", rr].FormattedValue.ToString();
            string nae = dataGridView1["Column2", rr].FormattedValue.ToString();
            string Junbimul = dataGridView1["Column7", rr].FormattedValue.ToString();
            string Bigo = dataGridView1["Column3", rr].FormattedValue.ToString();
            string Sp_t = dataGridView1["Column55", rr].FormattedValue.ToString();
            string Ee_haldong = dataGridView1["Column16", rr].FormattedValue.ToString();

            // All grades checked arrives as "0"; see get_checkyear.
            string Ee_year = get_checkyear(rr);

            string youngyuk = comboBox2.Text;

            List<string>[] dan_list = get_grid_danlist();
            string Ee_sch = dataGridView1["Column20", rr].FormattedValue.ToString();
            string page1 = dataGridView1["Column9", rr].FormattedValue.ToString();

            // As in add_binrow, page1 becomes the subject name when ee_goga is false, replacing
            // the Column9 value.
            if (!ee_goga)
            {
                page1 = youngyuk;
            }

            string page2 = dataGridView1["Column21", rr].FormattedValue.ToString();


            // Same bin3 file backup as add_binrow, taken before the dialog.
            if (!Directory.Exists("bin3"))
            {
                Directory.CreateDirectory("bin3");
            }
            foreach (string bname in backup_file_arr)
            {
                File.Copy(bname, "bin3\\" + bname, true);
            }


            pop_edit_nae_chang f = new pop_edit_nae_chang();
            f.Ee_goga = ee_goga;
            f.Sno2 = sno2;
            f.dan = dan;
            f.nae = nae;
            f.Junbimul = Junbimul;
            f.Bigo = Bigo;
            f.Sp_t = Sp_t;
            f.Ee_haldong = Ee_haldong;
            f.Ee_year = Ee_year;
            f.Ee_loginyear = ee_ayear;
            f.Ee_hakgi = hakgii();
            f.youngyuk = youngyuk;
            f.Ee_dan_list = dan_list[0];
            f.Ee_nae_list = dan_list[1];
            f.Ee_haldong_list = halgong_list;
            f.Ee_cidx = cc;
            f.Ee_sch = Ee_sch;
            f.page1 = page1;
            f.page2 = page2;


            // The undo snapshot and change flags are only applied on OK.
            if (f.ShowDialog() == DialogResult.OK)
            {
                re_select_cells(true);

                backup_db_undoredo2();

                data_changed = true;
                add_changed_subjlist(get_tablename());
                closeok = false;
            }
            // The grid is reloaded even after Cancel, then the cell and scroll position are
            // restored on a best-effort basis.
            int sidx = 0;
            sidx = dataGridView1.FirstDisplayedScrollingRowIndex;

            load_data();

            try
            {
                dataGridView1.ClearSelection();
                dataGridView1.Rows[rr].Cells[cc].Selected = true;
                dataGridView1.FirstDisplayedScrollingRowIndex = sidx;
            }
            catch
            {

            }

            // Sample highlighting is recomputed after the rebuilt rows are in place.
            set_sample_color();
        }

        /// <summary>
        /// Scans every grid row except the last. It returns three lists: [0] units and [1]
        /// contents, index-aligned for each distinct unit-content pair in first-seen order, and [2]
        /// the non-empty Column16 values of those same rows, which can be shorter and out of step
        /// with the first two.
        /// </summary>
        private List<string>[] get_grid_danlist()
        {
            List<string> p_dan_list = new List<string>(50);
            List<string> p_nae_list = new List<string>(50);
            List<string> p_halgong_list = new List<string>(50);

            List<string> checked_list = new List<string>(50);

            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                string dan = dataGridView1["Column1", i].FormattedValue.ToString();
                string nae = dataGridView1["Column2", i].FormattedValue.ToString();
                string halgong = dataGridView1["Column16", i].FormattedValue.ToString();
                // Pairs are deduplicated on the joined string unit-content.
                string chk = dan + "-" + nae;

                // Both unit and content must be non-empty. The single & still evaluates both
                // comparisons, with the same result as &&.
                if (dan != "" & nae != "" && checked_list.Contains(chk) == false)
                {
                    checked_list.Add(chk);
                    p_dan_list.Add(dan);
                    p_nae_list.Add(nae);
                    if (halgong != "")
                    {
                        p_halgong_list.Add(halgong);
                    }
                }

            }

            return new List<string>[] { p_dan_list, p_nae_list, p_halgong_list };
        }




        #region Contex Menu

        /// <summary>
        /// 오른쪽 버튼 클릭으로 contextmenustrip2(dataGridView1용 컨텍스트메뉴)를 표시합니다.
        /// </summary>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks and 행사 rows get no context menu.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            if (dataGridView1["Column_sno2", e.RowIndex].FormattedValue.ToString() == "행사")
            {
                return;
            }

            // Everything below runs inside a try whose errors are swallowed, so a failure only
            // means no menu appears.
            if (e.RowIndex >= 0)
            {
                try
                {
                    if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.Button == MouseButtons.Right)
                    {
                        // The last grid row is excluded, as in the other row operations.
                        if (e.RowIndex == dataGridView1.Rows.Count - 1)
                        {
                            return;
                        }
                        // Right-clicking outside the current selection replaces it; right-clicking
                        // inside keeps a multi-cell selection, so menu actions apply to every
                        // selected row.
                        if (is_in_selectedcell(e.ColumnIndex, e.RowIndex) == false)
                        {
                            dataGridView1.ClearSelection();
                        }

                        dataGridView1[e.ColumnIndex, e.RowIndex].Selected = true;
                        set_contextmenu_all();
                        // The menu is placed 8 pixels right of and 35 pixels above the cursor in
                        // screen coordinates.
                        Point p = new Point(Control.MousePosition.X + 8, Control.MousePosition.Y - 35);
                        contextMenuStrip2.Show(p);

                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Checks by comparing "column-row" strings against each selected cell in turn, a linear
        /// scan over the selection.
        /// </summary>
        private bool is_in_selectedcell(int cc, int rr)
        {
            string ss = cc.ToString() + "-" + rr.ToString();

            DataGridViewSelectedCellCollection Ds = dataGridView1.SelectedCells;

            for (int i = 0; i < Ds.Count; i++)
            {
                string ss2 = Ds[i].ColumnIndex.ToString() + "-" + Ds[i].RowIndex.ToString();
                if (ss2 == ss)
                {
                    return true;
                }
            }
            return false;
        }

        private void 다른학기로보내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // false means move: the rows change semester in place.
            send_other_hakgi(false);
        }

        private void 다른학기로복사하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // true means copy: a duplicate is inserted in the other semester and the original
            // remains.
            send_other_hakgi(true);
        }

        private void 다른과목으로복사하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fromsubj = comboBox2.Text;
            string tosubj = "";

            pop_selectsubj M1 = new pop_selectsubj();
            // A cancelled dialog or an empty Ee_nn leaves tosubj empty, and nothing is copied.
            if (M1.ShowDialog() == DialogResult.OK)
            {
                tosubj = M1.Ee_nn;
            }
            M1.Dispose();
            if (tosubj == "")
            {
                return;
            }

            copy_other_hakgi_subj(fromsubj, tosubj, hakgii());
        }

        private void 선택차시복제해서추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Source and target are the same table and semester, so the selected rows are
            // duplicated next to themselves.
            copy_other_hakgi_subj(comboBox2.Text, comboBox2.Text, hakgii());
        }



        /// <summary>
        /// 선택된 진도를 다른 학기로 보냅니다.
        /// </summary>
        private void send_other_hakgi(bool copy)
        {
            // Moves or copies every selected row into the other semester of the current subject
            // table.
            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }

            // The target is "2" only when the current semester is "1"; any other value maps to
            // "1".
            string hh = "1";
            if (hakgii() == "1")
            {
                hh = "2";
            }

            int rr = dataGridView1.SelectedCells[0].RowIndex;
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rr < 0 || cc < 0)
            {
                return;
            }


            // The selection is normalized and a backup taken before any database write.
            re_select_cells(true);

            backup_temp();

            int sidx = dataGridView1.FirstDisplayedScrollingRowIndex;

            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            // Each selected row gets a temporary sp1 counting up from 90000 (90000, 90001, 90002
            // for three rows), keeping their relative order. arrang_db_sp1 then runs over the
            // table.
            List<int> sel_r = select_rowindex();
            int sp1 = 90000;
            foreach (int r in sel_r)
            {
                string sno2 = "";
                sno2 = dataGridView1["Column_sno2", r].FormattedValue.ToString();

                if (copy)
                {
                    copy_other_hakgi_db(sno2, hh, sp1.ToString(), Conn);
                }
                else
                {
                    send_other_hakgi_db(sno2, hh, sp1.ToString(), Conn);
                }




                sp1 += 1;
            }

            // All writes, the renumbering and the reload share one open connection.
            arrang_db_sp1(comboBox2.Text, Conn);

            load_data(Conn);

            Conn.Close();

            data_changed = true;
            add_changed_subjlist(get_tablename());
            closeok = false;

            // Only the scroll position is restored; the selection is cleared.
            try
            {
                dataGridView1.ClearSelection();
                dataGridView1.FirstDisplayedScrollingRowIndex = sidx;
            }
            catch
            {
            }


        }

        /// <summary>
        /// Convenience overload that opens and closes its own connection around a single move.
        /// </summary>
        private void send_other_hakgi_db(string sno2, string y_h, string sp1)
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            send_other_hakgi_db(sno2, y_h, sp1, Conn);

            Conn.Close();
        }


        /// <summary>
        /// Moves a record by rewriting its y_h to the target semester and its sp1 to the temporary
        /// key, and blanks sgno and mdhban. Parameters bind positionally in the order y_h, sp1,
        /// sno2.
        /// </summary>
        private void send_other_hakgi_db(string sno2, string y_h, string sp1, OleDbConnection Conn)
        {
            string query = "update " + comboBox2.Text + " set y_h = ?, sp1 = ?"
                + ", sgno = '', mdhban = ''"
                + " where sno2 = ?";

            OleDbCommand Comm = new OleDbCommand(query, Conn);
            Comm.Parameters.AddWithValue("@y_h", y_h);
            Comm.Parameters.AddWithValue("@sp1", sp1);
            Comm.Parameters.AddWithValue("@sno2", int.Parse(sno2));

            Comm.ExecuteNonQuery();

        }

        private void copy_other_hakgi_db(string sno2, string y_h, string sp1)
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            copy_other_hakgi_db(sno2, y_h, sp1, Conn);

            Conn.Close();
        }

        /// <summary>
        /// Copies one record within the current table. The column list comes from the OleDb schema
        /// rowset for the table, where item 3 is COLUMN_NAME, sorted by ORDINAL_POSITION.
        /// </summary>
        private void copy_other_hakgi_db(string sno2, string y_h, string sp1, OleDbConnection Conn)
        {
            string fnames = "";
            DataView Dview1 = new DataView(Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, comboBox2.Text, null }));
            Dview1.Sort = "ORDINAL_POSITION";
            for (int di = 0; di < Dview1.Count; di++)
            {
                DataRowView DRV = Dview1[di];
                string colname = DRV.Row.ItemArray[3].ToString();
                // sno2, y_h, sgno and mdhban are left out, so the copy gets the table's values for
                // them rather than the source row's.
                if (colname != "sno2" && colname != "y_h" && colname != "sgno" && colname != "mdhban")
                {
                    fnames += DRV.Row.ItemArray[3].ToString() + ", ";
                }
            }
            // Removes the trailing ", " left by the loop.
            fnames = fnames.TrimEnd().TrimEnd(new char[] { ',' });


            string cquery = "insert into " + comboBox2.Text + " "
                + "select " + fnames + " from " + comboBox2.Text + " where sno2 = ?";
            OleDbCommand Comm = new OleDbCommand(cquery, Conn);
            Comm.Parameters.AddWithValue("@sno2", int.Parse(sno2));
            Comm.ExecuteNonQuery();

            // The new copy is picked out by y_h being '3', empty or null, not by key. Every row of
            // the table in that state receives the target semester and temporary sp1.
            string query = "update " + comboBox2.Text + " set y_h = ?, sp1 = ?"
                + " where y_h = '3' or y_h = '' or y_h is null";
            OleDbCommand Comm2 = new OleDbCommand(query, Conn);
            Comm2.Parameters.AddWithValue("@y_h", y_h);
            Comm2.Parameters.AddWithValue("@sp1", sp1);
            Comm2.ExecuteNonQuery();
        }

        /// <summary>
        /// Works like send_other_hakgi, but the target table and semester come from the arguments,
        /// temporary keys start at 70000, and the target table is renumbered and recorded as
        /// changed.
        /// </summary>
        private void copy_other_hakgi_subj(string fromsubj, string tosubj, string hh)
        {
            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }

            int rr = dataGridView1.SelectedCells[0].RowIndex;
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rr < 0 || cc < 0)
            {
                return;
            }


            re_select_cells(true);

            backup_temp();

            int sidx = dataGridView1.FirstDisplayedScrollingRowIndex;

            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            List<int> sel_r = select_rowindex();
            int sp1 = 70000;
            foreach (int r in sel_r)
            {
                string sno2 = "";
                sno2 = dataGridView1["Column_sno2", r].FormattedValue.ToString();

                copy_other_hakgi_subj_db(sno2, hh, sp1.ToString(), fromsubj, tosubj, Conn);


                sp1 += 1;
            }

            arrang_db_sp1(tosubj, Conn);

            load_data(Conn);

            Conn.Close();

            data_changed = true;
            // The change is recorded against the target subject, not the displayed one.
            add_changed_subjlist(tosubj);
            closeok = false;

            try
            {
                dataGridView1.ClearSelection();
                dataGridView1.FirstDisplayedScrollingRowIndex = sidx;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Convenience overload that opens and closes its own connection around one copy.
        /// </summary>
        private void copy_other_hakgi_subj_db(string sno2, string y_h, string sp1, string fromsubj, string tosubj)
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            copy_other_hakgi_subj_db(sno2, y_h, sp1, fromsubj, tosubj, Conn);

            Conn.Close();
        }

        /// <summary>
        /// Copies one record from fromsubj into tosubj. The column list is taken from the source
        /// schema, so the target table must have columns of the same names for the INSERT ...
        /// SELECT to succeed.
        /// </summary>
        private void copy_other_hakgi_subj_db(string sno2, string y_h, string sp1, string fromsubj, string tosubj, OleDbConnection Conn)
        {
            string fnames = "";
            DataView Dview1 = new DataView(Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, fromsubj, null }));
            Dview1.Sort = "ORDINAL_POSITION";
            for (int di = 0; di < Dview1.Count; di++)
            {
                DataRowView DRV = Dview1[di];
                string colname = DRV.Row.ItemArray[3].ToString();
                if (colname != "sno2" && colname != "y_h" && colname != "sgno" && colname != "mdhban")
                {
                    fnames += DRV.Row.ItemArray[3].ToString() + ", ";
                }
            }
            fnames = fnames.TrimEnd().TrimEnd(new char[] { ',' });

            string addquery = "insert into " + tosubj + " "
                    + "select " + fnames + " from " + fromsubj + " where sno2 = ?";

            OleDbCommand Comm = new OleDbCommand(addquery, Conn);
            Comm.Parameters.AddWithValue("@sno2", int.Parse(sno2));
            Comm.ExecuteNonQuery();

            // When the target name passes is_changche, sgs on the new row is set to the target
            // name. When only the source does, sgs is blanked. Otherwise sgs keeps the copied
            // value.
            if (is_changche(tosubj))
            {
                string query22 = "update " + tosubj + " set sgs = ? where y_h = '3' or y_h = '' or y_h is null";
                OleDbCommand Comm22 = new OleDbCommand(query22, Conn);
                Comm22.Parameters.AddWithValue("@sgs", tosubj);
                Comm22.ExecuteNonQuery();
            }
            else if (is_changche(fromsubj))
            {
                string query22 = "update " + tosubj + " set sgs = '' where y_h = '3' or y_h = '' or y_h is null";
                OleDbCommand Comm22 = new OleDbCommand(query22, Conn);
                Comm22.ExecuteNonQuery();
            }

            // As in copy_other_hakgi_db, the fresh row is found by its y_h being '3', empty or
            // null, and given the semester and temporary sp1.
            string query = "update " + tosubj + " set y_h = ?, sp1 = ?"
                + " where y_h = '3' or y_h = '' or y_h is null";
            OleDbCommand Comm2 = new OleDbCommand(query, Conn);
            Comm2.Parameters.AddWithValue("@y_h", y_h);
            Comm2.Parameters.AddWithValue("@sp1", sp1);
            Comm2.ExecuteNonQuery();

            // set_yhakyun_value runs only for cross-table copies.
            if (fromsubj != tosubj)
            {
                set_yhakyun_value(tosubj, Conn);
            }
        }

        /// <summary>
        /// True when the first character of ss is one of 자, 동, 봉, 진 or 안. An empty string throws
        /// inside the try and yields false.
        /// </summary>
        private bool is_changche(string ss)
        {
            try
            {
                string ss2 = ss[0].ToString();
                if (ss2 == "자" || ss2 == "동" || ss2 == "봉" || ss2 == "진" || ss2 == "안")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion



        /// <summary>
        /// 선택된 셀의 상태를 변경(toggle)합니다.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            // Only the grade checkbox columns (names containing Column_y) are handled here.
            string ss = dataGridView1.Columns[e.ColumnIndex].Name;

            if (ss.Contains("Column_y") == false)
            {
                return;
            }

            if (dataGridView1["Column_sno2", e.RowIndex].FormattedValue.ToString() == "행사")
            {
                return;
            }

            // EndEdit commits the toggled checkbox first, so the formatted values read by
            // update_selectrow reflect the new state.
            dataGridView1.EndEdit();

            update_selectrow();

            data_changed = true;
            add_changed_subjlist(get_tablename());
            closeok = false;

            int sidx = 0;
            sidx = dataGridView1.FirstDisplayedScrollingRowIndex;
            // The grid is reloaded from the database after the write, then the clicked cell and
            // scroll position are restored where possible.
            load_data();

            try
            {
                dataGridView1.ClearSelection();
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                dataGridView1.FirstDisplayedScrollingRowIndex = sidx;
            }
            catch
            {

            }

        }

        /// <summary>
        /// Opens a connection just for this single update.
        /// </summary>
        private void update_selectrow()
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            update_selectrow(Conn);
            Conn.Close();
        }

        /// <summary>
        /// 지정된 id값의 진도표 내용을 수정합니다.
        /// </summary>
        private void update_selectrow(OleDbConnection Conn)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }

            // The row comes from the first selected cell.
            int rr = dataGridView1.SelectedCells[0].RowIndex;

            string sno2 = dataGridView1["Column_sno2", rr].FormattedValue.ToString();
            // Each checkbox's formatted text is converted by get_yyvalue into the stored flag
            // value.
            string y1 = get_yyvalue(dataGridView1["Column_y1", rr].FormattedValue.ToString());
            string y2 = get_yyvalue(dataGridView1["Column_y2", rr].FormattedValue.ToString());
            string y3 = get_yyvalue(dataGridView1["Column_y3", rr].FormattedValue.ToString());
            string y4 = get_yyvalue(dataGridView1["Column_y4", rr].FormattedValue.ToString());
            string y5 = get_yyvalue(dataGridView1["Column_y5", rr].FormattedValue.ToString());
            string y6 = get_yyvalue(dataGridView1["Column_y6", rr].FormattedValue.ToString());

            // Rows without an sno2 have no database record and are skipped.
            if (sno2 != "")
            {
                // Parameters bind positionally: y1..y6 first, then sno2 for the WHERE clause.
                string query = "update " + comboBox2.Text + " set y1 = ?, y2 = ?, y3 = ?"
                    + ", y4 = ?, y5 = ?, y6 = ? where sno2 = ?";

                OleDbCommand Comm = new OleDbCommand(query, Conn);
                Comm.Parameters.AddWithValue("@y1", y1);
                Comm.Parameters.AddWithValue("@y2", y2);
                Comm.Parameters.AddWithValue("@y3", y3);
                Comm.Parameters.AddWithValue("@y4", y4);
                Comm.Parameters.AddWithValue("@y5", y5);
                Comm.Parameters.AddWithValue("@y6", y6);
                Comm.Parameters.AddWithValue("@sno2", int.Parse(sno2));

                Comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes every editable field of the first selected row back to its record, using the grid
        /// contents as the source of truth.
        /// </summary>
        private void update_selectrow_all(OleDbConnection Conn)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }

            int rr = dataGridView1.SelectedCells[0].RowIndex;

            string sno2 = dataGridView1["Column_sno2", rr].FormattedValue.ToString();
            string dan = dataGridView1["Column1", rr].FormattedValue.ToString();
            string nae = dataGridView1["Column2", rr].FormattedValue.ToString();
            string Junbimul = dataGridView1["Column7", rr].FormattedValue.ToString();
            string Bigo = dataGridView1["Column3", rr].FormattedValue.ToString();
            string Sp_t = dataGridView1["Column55", rr].FormattedValue.ToString();
            string y1 = get_yyvalue(dataGridView1["Column_y1", rr].FormattedValue.ToString());
            string y2 = get_yyvalue(dataGridView1["Column_y2", rr].FormattedValue.ToString());
            string y3 = get_yyvalue(dataGridView1["Column_y3", rr].FormattedValue.ToString());
            string y4 = get_yyvalue(dataGridView1["Column_y4", rr].FormattedValue.ToString());
            string y5 = get_yyvalue(dataGridView1["Column_y5", rr].FormattedValue.ToString());
            string y6 = get_yyvalue(dataGridView1["Column_y6", rr].FormattedValue.ToString());


            if (sno2 != "")
            {
                string query = "update " + comboBox2.Text + " set "
                    + "sgs = ?, "
                    + "sdan = ?, "
                    + "ssub = ?, "
                    + "sjun = ?, "
                    + "stjun = ?, "
                    + "sp_t = ?, "
                    + "y1 = ?, "
                    + "y2 = ?, "
                    + "y3 = ?, "
                    + "y4 = ?, "
                    + "y5 = ?, "
                    + "y6 = ? where sno2 = ?";

                OleDbCommand Comm = new OleDbCommand(query, Conn);
                // sgs is overwritten with the current subject name.
                Comm.Parameters.AddWithValue("@sgs", comboBox2.Text);
                Comm.Parameters.AddWithValue("@sdan", dan);
                Comm.Parameters.AddWithValue("@ssub", nae);
                Comm.Parameters.AddWithValue("@sjun", Junbimul);
                Comm.Parameters.AddWithValue("@stjun", Bigo);
                Comm.Parameters.AddWithValue("@sp_t", Sp_t);
                Comm.Parameters.AddWithValue("@y1", y1);
                Comm.Parameters.AddWithValue("@y2", y2);
                Comm.Parameters.AddWithValue("@y3", y3);
                Comm.Parameters.AddWithValue("@y4", y4);
                Comm.Parameters.AddWithValue("@y5", y5);
                Comm.Parameters.AddWithValue("@y6", y6);
                Comm.Parameters.AddWithValue("@sno2", int.Parse(sno2));
                Comm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 설정된 도움말 홈페이지로 이동합니다.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // Offline, the local help form is shown instead of the web page.
            if (smhamsu.Class1.IsConnectedToInternet() == false)
            {
                pop_help_Form1 x = new pop_help_Form1();
                x.ShowDialog();
                x.Dispose();
                return;
            }

            // getIni reports a missing key as the text "error", which also leads to the local help
            // form. Any other value is opened through the shell by Process.Start.
            string ss = IniControl.getIni(".\\setm.ini", "homep", "changcheh");
            if (ss != "error")
            {
                System.Diagnostics.Process.Start(ss);
            }
            else
            {
                pop_help_Form1 x = new pop_help_Form1();
                x.ShowDialog();
                x.Dispose();
            }
        }


        /// <summary>
        /// 예시창의 도움말을 표시합니다.
        /// </summary>
        private void help_ex()
        {
            // Unlike button4_Click, there is no local fallback: failures end in a popup message.
            // It reads a different key, changche_h.
            if (smhamsu.Class1.IsConnectedToInternet() == false)
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.Error);
                return;
            }

            string ss = IniControl.getIni(".\\setm.ini", "homep", "changche_h");
            if (ss != "error")
            {
                System.Diagnostics.Process.Start(ss);
            }
            else
            {
                show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.Error);
                return;
            }
        }


        /// <summary>
        /// 창의적체험활동 영역 시수 항목의 표시 여부를 변경합니다.
        /// </summary>
        private void checkBox_hangsa_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while stok is false neither write the ini nor reload the grid.
            if (stok == false)
            {
                return;
            }


            string ss = "0";
            if (checkBox_hangsa.Checked == true)
            {
                ss = "1";
            }
            // The 행사 display choice is stored as "1" or "0" under subjindo/changsamhangsa before
            // the reload that applies it.
            IniControl.setIni(".\\smm.ini", "subjindo", "changsamhangsa", ss);

            load_data();
        }

        private void button5_MouseUp(object sender, MouseEventArgs e)
        {
            Button bt = (Button)sender;
            // The menu opens at the click point, offset 7 right and 20 up, relative to the button.
            Point pp = new Point(e.X + 7, e.Y - 20);
            contextMenuStrip4.Show(bt, pp);
        }

        private void 불러오기기존자료삭제하고ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            kjuclass.Form1 f = new kjuclass.Form1(2, true, "작년자료를 불러올까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Misstake;
            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;

            DialogResult sb = f.ShowDialog();
            // Yes continues; No and Cancel abandon the import. Any other result also continues.
            switch (sb)
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
                case DialogResult.Cancel:
                    return;
            }
            f.Dispose();

            // An empty string means the file could not be obtained; the message explaining why has
            // already been shown.
            string downdb = this.load_lastyear_db();
            if (downdb == "")
            {
                return;
            }

            re_select_cells(true);

            // Backup is taken before apply_downdb modifies the database.
            backup_temp();

            // delldb is true here. The sibling handler below is identical apart from its prompt
            // text and passing false.
            apply_downdb(downdb, true);
            load_data();
            data_changed = true;
            add_changed_subjlist(get_tablename());
            closeok = false;

            show_popup_message("작년자료를 성공적으로 불러왔습니다.", kjuclass.Form1.image_selection.Infomation);

        }

        private void 불러오기기존자료보존ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            kjuclass.Form1 f = new kjuclass.Form1(2, true, "기존의 자료를 유지하고 작년자료를 불러올까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Misstake;
            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;

            DialogResult sb = f.ShowDialog();
            switch (sb)
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
                case DialogResult.Cancel:
                    return;
            }
            f.Dispose();

            string downdb = this.load_lastyear_db();
            if (downdb == "")
            {
                return;
            }

            re_select_cells(true);
            backup_temp();

            // delldb is false here; everything else matches the handler above.
            apply_downdb(downdb, false);
            load_data();
            data_changed = true;
            add_changed_subjlist(get_tablename());
            closeok = false;
            show_popup_message("작년자료를 성공적으로 불러왔습니다.", kjuclass.Form1.image_selection.Infomation);
        }

        private void 미리보기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string downdb = this.load_lastyear_db();
            if (downdb == "")
            {
                return;
            }

            // The downloaded file is copied over lastyear\changche_h.mdb; File.Copy does not
            // create the lastyear folder.
            File.Copy(downdb, "lastyear\\changche_h.mdb", true);

            // The viewer opens non-modally with "sjch" and last-year mode set, so this form stays
            // usable.
            dravalio.schoolmaster.simple_hy.Form1 f = new simple_hy.Form1("sjch");
            f.Ee_lastyear = true;
            f.Pjj_arg_year = ee_ayear;
            f.Savefilename_come = "학교공유 진도표";
            f.Text = "학교공유 진도표";

            f.Show();
        }
        /// <summary>
        /// Converts a comma-separated flag list into 1-based positions of the "1" entries. Example:
        /// "0,1,0,1,0,0" gives "2,4", and no "1" gives an empty string.
        /// </summary>
        private string get_year_check(string yy)
        {
            string[] aa = yy.Split(new char[] { ',' });
            string rt = "";
            for (int i = 0; i < aa.Length; i++)
            {
                if (aa[i] == "1")
                {
                    rt += (i + 1).ToString() + ",";
                }
            }
            rt = rt.TrimEnd().TrimEnd(new char[] { ',' });
            return rt;
        }

        /// <summary>
        /// Returns the path of last year's shared data file, or an empty string on failure.
        /// </summary>
        private string load_lastyear_db()
        {
            // Once a download has succeeded, the cached path is reused for the life of the form
            // without contacting the server again.
            if (down_lastyeardb != "")
            {
                return down_lastyeardb;
            }

            if (smhamsu.Class1.IsConnectedToInternet() == false)
            {
                show_popup_message("컴퓨터가 인터넷에 연결되지않아 자료를 불러올 수가 없습니다."
                    + "\r\n인터넷 연결을 확인하신 후 다시 시도해 보시기 바랍니다.", kjuclass.Form1.image_selection.PopUp_needed);
                return "";
            }


            Form_smhamsu hamsu = new Form_smhamsu(1, this.Location, this.Size);

            // ".\" in front: under Mono, File.Exists maps a path with backslashes only so.
            string target = @".\temp\0학기-0-창체";
            // The server value comes from server/gong_time in inis.ini and is passed to the
            // download routine.
            string os = IniControl.getIni(".\\inis.ini", "server", "gong_time");
            string readfilename = "0학기-" + "0-창체";
            string writefilename = readfilename + "2";
            // Success requires both a "0" result from download_lastyear_file2 and the target file
            // existing in temp; only then is the path cached.
            if (hamsu.download_lastyear_file2(os, readfilename, writefilename, "temp", true, "0", false, true, true) == "0")
            {
                if (File.Exists(target) == true)
                {
                    down_lastyeardb = target;
                    return target;
                }
            }

            // Failure returns an empty string and leaves the cache empty, so the next call tries
            // again.
            return "";
        }

        /// <summary>
        /// Opens a connection for apply_downdb and closes it after the import.
        /// </summary>
        private void apply_downdb(string downdb, bool delldb)
        {
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();

            apply_downdb(downdb, delldb, Conn);

            Conn.Close();
        }
    }
}
