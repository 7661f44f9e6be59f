/*
 * Reorders and swaps progress rows in a term table, searches progress rows by keyword, builds the
 * right-click menu, and runs mouse drag-and-drop on dataGridView2 for popup_subj_edit. Reordering
 * rewrites the sno column by parking rows in temporary bands (-2000 upward, -1000, then 1000
 * upward) and renumbering everything from 1. Swapping goes through the placeholder value 3000. A
 * drag starts in CellMouseDown, which records downsell_X/downsell_Y and mdown. CellMouseMove turns
 * it into a drag, CellMouseEnter moves the selection, and CellMouseUp (do_drag) or MouseLeave
 * (drop onto dataGridView1) ends it; ini_dragsell and ini_dragsell_fail reset that shared state.
 * Search builds 'レ'-joined keys that start with a sortable number, then jumps to a single hit or
 * lists several in pop_search_jujae.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using System.Data.OleDb;
using dravalio.schoolmaster;
namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {

        #region 진도표조정

        /// <summary>
        /// Moves the row whose sno is move_from_sno to position move_to_sno and renumbers every row
        /// of the table as 1..N. It needs an open connection and works best when sno already runs
        /// 1..N with no gaps. Each pass reads sno values and issues one UPDATE per row on the same
        /// connection, so the steps must run in this order.
        /// </summary>
        public void move_selected_row_sj(string move_from_sno, string move_to_sno, string subj, string sdan, bool set_conchasi, OleDbConnection Conn)
        {
            int i;

            // Equal positions leave the table untouched and also skip the set_conchasi fix-up.
            if (move_from_sno == move_to_sno)
                return;

            // int.Parse throws FormatException on text that is not a whole number, before anything
            // is written.
            int from_sno = int.Parse(move_from_sno);
            int to_sno = int.Parse(move_to_sno);
            // The table written here is the fix_subjsave form of subj, and the same name is handed
            // to set_conchasi_fix at the end.
            string subj_save = fix_subjsave(subj);

            // Upward move. Example with rows 1..5, moving 4 to 2: row 4 becomes -1000, row 1
            // becomes -2000, and rows 2, 3 and 5 become 1000, 1001 and 1002. Sorting then gives
            // old 1, old 4, old 2, old 3, old 5, which are renumbered 1..5, so the moved row lands
            // at 2.
            if (from_sno > to_sno)
            {
                // The moved row is parked at -1000 so that it sorts after the rows kept ahead of
                // it (-2000 band) and before every later row (1000 band).
                string Query1 = "update " + subj_save + " set sno = -1000 where sno = " + move_from_sno;
                OleDbCommand cmd00 = new OleDbCommand(Query1, Conn);
                cmd00.ExecuteNonQuery();

                // Rows 1..to_sno-1 get -2000, -1999, ... in their old order, so they stay first
                // after the final renumbering.
                int rank1 = -2000;

                // This loop addresses rows by literal sno i, so a gap in 1..to_sno-1 simply
                // updates nothing for that i.
                for (i = 1; i < to_sno; i++)
                {

                    string Query2 = "update " + subj_save + " set sno = " + rank1.ToString() + " where sno = " + i;
                    OleDbCommand cmd01 = new OleDbCommand(Query2, Conn);
                    cmd01.ExecuteNonQuery();

                    rank1++;
                }

                // Every row still positive, meaning old to_sno onward without the moved row, is
                // shifted to 1000 upward in sno order and falls behind the -1000 row.
                rank1 = 1000;
                string Query5 = "Select sno From " + subj_save + " where sno > 0 order by sno";
                OleDbCommand cmd3 = new OleDbCommand(Query5, Conn);
                OleDbDataReader RE3 = cmd3.ExecuteReader();

                while (RE3.Read())
                {
                    string Query2 = "update " + subj_save + " set sno = " + rank1.ToString() + " where sno = " + RE3[0].ToString();
                    OleDbCommand cmd01 = new OleDbCommand(Query2, Conn);
                    cmd01.ExecuteNonQuery();

                    rank1++;
                }

                RE3.Close();

                // The final pass reads all rows by sno, so the negative band, then -1000, then the
                // 1000 band come out in the target order and are rewritten as 1, 2, 3, ...
                rank1 = 1;
                string Query6 = "Select sno From " + subj_save + " order by sno";
                OleDbCommand cmd4 = new OleDbCommand(Query6, Conn);
                OleDbDataReader RE4 = cmd4.ExecuteReader();

                while (RE4.Read())
                {
                    string Query2 = "update " + subj_save + " set sno = " + rank1.ToString() + " where sno = " + RE4[0].ToString();
                    OleDbCommand cmd01 = new OleDbCommand(Query2, Conn);
                    cmd01.ExecuteNonQuery();

                    rank1++;
                }

                RE4.Close();
            }
            else // 아래쪽으로 옮긴다면
            {
                // Downward move. Example with rows 1..5, moving 2 to 4: row 2 becomes -1000, and
                // rows 1, 3 and 4 (sno up to to_sno) become -2000, -1999 and -1998. Row 5 becomes
                // 1000, so the order is 1, 3, 4, 2, 5 and the moved row ends at 4.
                string Query1 = "update " + subj_save + " set sno = -1000 where sno = " + move_from_sno;
                OleDbCommand cmd10 = new OleDbCommand(Query1, Conn);
                cmd10.ExecuteNonQuery();

                int rank0 = -2000;

                // This branch also runs when from_sno < to_sno. Unlike the upward branch, the rows
                // up to and including to_sno go ahead of the moved row.
                string Query2 = "Select sno From " + subj_save + " where sno > 0 and sno <= " + to_sno.ToString() + " order by sno";
                OleDbCommand cmd20 = new OleDbCommand(Query2, Conn);
                OleDbDataReader RE20 = cmd20.ExecuteReader();

                while (RE20.Read())
                {
                    string Query3 = "update " + subj_save + " set sno = " + rank0.ToString() + " where sno = " + RE20[0].ToString();
                    OleDbCommand cmd21 = new OleDbCommand(Query3, Conn);
                    cmd21.ExecuteNonQuery();

                    rank0++;
                }

                RE20.Close();

                // 마지막으로 본래대로 순서를 맞추어 준다.

                rank0 = 1000;
                // The rows after to_sno are lifted into the 1000 band so they follow the parked
                // row.
                string Query5 = "Select sno From " + subj_save + " where sno > 0 order by sno";
                OleDbCommand cmd3 = new OleDbCommand(Query5, Conn);
                OleDbDataReader RE3 = cmd3.ExecuteReader();

                while (RE3.Read())
                {
                    string Query4 = "update " + subj_save + " set sno = " + rank0.ToString() + " where sno = " + RE3[0].ToString();
                    OleDbCommand cmd01 = new OleDbCommand(Query4, Conn);
                    cmd01.ExecuteNonQuery();

                    rank0++;
                }

                RE3.Close();

                // Renumbering from 1 over the full sorted table restores a gap-free 1..N sequence.
                rank0 = 1;
                string Query6 = "Select sno From " + subj_save + " order by sno";
                OleDbCommand cmd4 = new OleDbCommand(Query6, Conn);
                OleDbDataReader RE4 = cmd4.ExecuteReader();

                while (RE4.Read())
                {
                    string Query4 = "update " + subj_save + " set sno = " + rank0.ToString() + " where sno = " + RE4[0].ToString();
                    OleDbCommand cmd01 = new OleDbCommand(Query4, Conn);
                    cmd01.ExecuteNonQuery();

                    rank0++;
                }

                RE4.Close();

            }

            // When requested, a throwaway apply_alldata.Form1 recalculates the related period data
            // for this table, sdan and the current hakgi, and is disposed right after.
            if (set_conchasi == true)
            {
                apply_alldata.Form1 fm4 = new apply_alldata.Form1("1");
                fm4.set_conchasi_fix(subj_save, sdan, hakgi, Conn);
                fm4.Dispose();
            }

        }

        /// <summary>
        /// Convenience overload that opens its own connection from ConStr for a single swap and
        /// closes it afterwards.
        /// </summary>
        public void exchange_selected_row_sj(string move_from_sno, string move_to_sno, string subj)
        {
            if (move_from_sno == move_to_sno)
                return;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            exchange_selected_row_sj(move_from_sno, move_to_sno, subj, Conn);
            Conn.Close();
        }

        /// <summary>
        /// Swaps the sno values of two rows in table subj using 3000 as a placeholder. Example for
        /// 3 and 7: row 3 becomes 3000, row 7 becomes 3, then the 3000 row becomes 7. This assumes
        /// no other row already holds sno 3000, because that row would also be set to move_to_sno.
        /// </summary>
        public void exchange_selected_row_sj(string move_from_sno, string move_to_sno, string subj, OleDbConnection Conn)
        {
            if (move_from_sno == move_to_sno)
                return;

            // The comparison above is on the raw strings, so "3" and "03" count as different and
            // go through the full swap.
            string Query9701 = "update " + subj + " set sno = 3000" + " where sno = " + move_from_sno;
            OleDbCommand cmd9701 = new OleDbCommand(Query9701, Conn);
            cmd9701.ExecuteNonQuery();

            // This step must come after the placeholder step; otherwise both rows would carry
            // move_from_sno and the last update could not tell them apart.
            string Query9702 = "update " + subj + " set sno =" + move_from_sno + " where sno = " + move_to_sno;
            OleDbCommand cmd9702 = new OleDbCommand(Query9702, Conn);
            cmd9702.ExecuteNonQuery();


            string Query9703 = "update " + subj + " set sno =" + move_to_sno + " where sno = 3000";
            OleDbCommand cmd9703 = new OleDbCommand(Query9703, Conn);
            cmd9703.ExecuteNonQuery();

            // After the swap the period fix-up runs on fix_subjsave(subj) with an empty sdan,
            // while the updates above used subj unchanged as the table name.
            apply_alldata.Form1 fm4 = new apply_alldata.Form1("1");
            fm4.set_conchasi_fix(fix_subjsave(subj), "", hakgi, Conn);
            ((Component)fm4).Dispose();
        }

        #endregion

        #region 우클릭 메뉴에 표시할 과목출력
        /// <summary>
        /// Rebuilds contextMenuStrip1 with one item per grid row whose column 1 matches the
        /// selected row's column 1. Each item is labeled "column 2-column 3" and opens the
        /// other-subject progress view when clicked.
        /// </summary>
        private void set_contexmenu_item_sj()
        {
            // No selection or a header row leaves the existing menu items as they are.
            if (dataGridView2.SelectedCells.Count == 0)
                return;
            int nowrow = dataGridView2.SelectedCells[0].RowIndex;
            if (nowrow < 0)
                return;

            List<string> list1 = new List<string>(100);

            // Column 1 of the selected row is the grouping key; the scan over all rows includes
            // the selected row itself.
            string selected_subj = dataGridView2[1, nowrow].FormattedValue.ToString();
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string subjj = dataGridView2[1, i].FormattedValue.ToString();
                if (subjj == selected_subj)
                    list1.Add(dataGridView2[2, i].FormattedValue.ToString() + "-" + dataGridView2[3, i].FormattedValue.ToString());
            }

            int CCCC = list1.Count;
            // The old items are cleared before the new array is added, so repeated right-clicks do
            // not pile up duplicates.
            contextMenuStrip1.Items.Clear();

            ToolStripItem[] tsm1 = new ToolStripItem[CCCC];

            for (int i = 0; i < CCCC; i++)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
                // Items are named tsm0, tsm1, ... by position. Every item shares the same Click
                // handler, so the handler does not tell them apart by name.
                toolStripMenuItem.Name = "tsm" + i.ToString();
                toolStripMenuItem.Text = list1[i];
                toolStripMenuItem.Click += new System.EventHandler(this.교과목진도표ToolStripMenuItem_Click);

                tsm1[i] = toolStripMenuItem;
            }

            contextMenuStrip1.Items.AddRange(tsm1);
        }
        #endregion

        #region 우측 진도 체크된 차시를 우측진도표에 보이는 대로 차이정리
        /// <summary>
        /// 우측 진도 체크된 차시를 우측진도표에 보이는 대로 차이정리  //우측진도표에 연계차시 적용
        /// </summary>
        private void apply_changche_jindo()
        {
            apply_changche_jindo_fill.JindoFillHelper cjf = new apply_changche_jindo_fill.JindoFillHelper();
            cjf.set_changche_jindo_hakgi(ayear, hakgi, true, false);      // 내 과목의 우측진도에 표시
        }


        /// <summary>
        /// Same as the parameterless version, except that the term comes from ahakgi instead of the
        /// hakgi field and the caller supplies both connections.
        /// </summary>
        private void apply_changche_jindo(OleDbConnection Conny, OleDbConnection Connsj, string ahakgi)
        {
            apply_changche_jindo_fill.JindoFillHelper cjf = new apply_changche_jindo_fill.JindoFillHelper();
            cjf.set_changche_jindo_hakgi(ayear, ahakgi, true, false, Conny, Connsj);      // 내 과목의 우측진도에 표시
        }

        /// <summary>
        /// Differs from apply_changche_jindo only in passing false as the third argument to
        /// set_changche_jindo_hakgi.
        /// </summary>
        private void apply_changche_jindo_drop()
        {
            apply_changche_jindo_fill.JindoFillHelper cjf = new apply_changche_jindo_fill.JindoFillHelper();
            cjf.set_changche_jindo_hakgi(ayear, hakgi, false, false);      // 내 과목의 우측진도에 표시
        }
        /// <summary>
        /// 우측 진도 체크된 차시를 우측진도표에 보이는 대로 차이정리  //우측진도표에 연계차시 적용해제
        /// </summary>
        private void apply_changche_jindo_drop(OleDbConnection Conny, OleDbConnection Connsj)
        {
            apply_changche_jindo_fill.JindoFillHelper cjf = new apply_changche_jindo_fill.JindoFillHelper();
            cjf.set_changche_jindo_hakgi(ayear, hakgi, false, false, Conny, Connsj);      // 내 과목의 우측진도에 표시
        }


        /// <summary>
        /// 연계차시에 선정된 시간의 영역 그대로 연간시간표 영역에 적용시킨다.
        /// </summary>
        private void apply_changche_younggyuk_to_yeartable(OleDbConnection Conny, OleDbConnection Connsj)
        {
            // Delegates to apply_alldata.Form1 with the current hakgi and the caller's two
            // connections; the helper form is created only to reach that method.
            apply_alldata.Form1 fm4 = new apply_alldata.Form1("1");
            fm4.apply_jindo_chang_yungyuk_year_table(hakgi, Conny, Connsj);

        }

        /// <summary>
        /// 연계차시에 선정된 시간의 영역 그대로 연간시간표 영역에 적용시킨다.
        /// </summary>
        private void apply_changche_younggyuk_to_yeartable()
        {
            // Overload without connections; apply_jindo_chang_yungyuk_year_table receives only
            // hakgi.
            apply_alldata.Form1 fm4 = new apply_alldata.Form1("1");
            fm4.apply_jindo_chang_yungyuk_year_table(hakgi);
        }
        #endregion

        #region 부분검색

        private void button1_Click(object sender, EventArgs e)
        {
            search_jujae(true);
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter and clicking button1 both run the search including the database
                // pass.
                search_jujae(true);
            }
        }


        /// <summary>
        /// Finds progress rows matching textBox1 in two ways: by text in grid columns 2, 3, 8 and
        /// 9, and, if search_alldb is set, by the sp_t field of the term's tables. No hits shows a
        /// message, one hit selects and scrolls to its row, and several hits open pop_search_jujae.
        /// That dialog can edit the database, in which case the grid is reloaded.
        /// </summary>
        private void search_jujae(bool search_alldb)
        {
            // All spaces and single quotes are removed. The grid text is also compared with its
            // spaces removed, so "ab c" finds "a bc".
            string findchar = textBox1.Text.Trim().Replace(" ", "").Replace("'", "");
            if (findchar == "")
            {
                show_popup_message("검색할 주제를 입력해 주세요.", kjuclass.Form1.image_selection.warning);
                textBox1.Focus();
                return;
            }

            // The busy cursor is set here and reset to Default on every exit path below, including
            // the empty-result return.
            this.Cursor = Cursors.AppStarting;

            List<string> foundlist = new List<string>();

            List<int> foundnum = new List<int>();

            // foundnum keeps the grid row indexes already added, so the database pass cannot list
            // the same row twice.
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string jujaee = dataGridView2[2, i].FormattedValue.ToString().Replace(" ", "");
                string prota = dataGridView2[3, i].FormattedValue.ToString().Replace(" ", "");
                string spt = dataGridView2[8, i].FormattedValue.ToString().Replace(" ", "");
                string hgpj = dataGridView2[9, i].FormattedValue.ToString().Replace(" ", "");

                // The search text has no spaces, so a match can never run across the ", "
                // separator from one column into the next.
                if ((jujaee + ", " + prota + ", " + spt + ", " + hgpj).Contains(findchar))
                {
                    // Rows whose Column_ilsu2 is "6" are left out of the text match. The database
                    // pass below has no such filter.
                    if (dataGridView2["Column_ilsu2", i].FormattedValue.ToString() != "6")  /// 창체실습시간은 빼고 검색한다
                    {
                        // Key layout split on 'レ': [0] padded column 5, [1..5] columns 0-4, [6]
                        // grid row index, [7] column 9, [8] column 6, [9] Column_ilsu2. The popup
                        // and the single-hit branch read the row index from field 6.
                        foundlist.Add(conv_4num(dataGridView2[5, i].FormattedValue.ToString()) + "レ" + dataGridView2[0, i].FormattedValue.ToString() + "レ" +
                        dataGridView2[1, i].FormattedValue.ToString() + "レ" + dataGridView2[2, i].FormattedValue.ToString() + "レ" +
                        dataGridView2[3, i].FormattedValue.ToString() + "レ" + dataGridView2[4, i].FormattedValue.ToString() + "レ" + i.ToString() +
                        "レ" + dataGridView2[9, i].FormattedValue.ToString() + "レ" + dataGridView2[6, i].FormattedValue.ToString() +
                        "レ" + dataGridView2["Column_ilsu2", i].FormattedValue.ToString());

                        foundnum.Add(i);
                    }
                }
            }

            // dball_search becomes true only when the database adds a new row, because only then
            // can the list leave grid order and need sorting.
            bool dball_search = false;
            if (search_alldb)
            {
                // Any exception in the database pass is swallowed, and the search continues with
                // the hits gathered so far.
                try
                {
                    // Tables come from set_year_subj_tableall, and the .mdb file name is built
                    // from the current hakgi.
                    List<string> all_table_list_new = set_year_subj_tableall(ayear);
                    OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall" + hakgi + ".mdb");
                    Conn.Open();

                    foreach (string item in all_table_list_new)
                    {
                        // The LIKE value is passed as a positional OleDb parameter wrapped in %,
                        // so any sp_t containing the text matches.
                        string Query = "Select sdan, ssub From " + item + " Where sp_t like ?";
                        OleDbCommand cmd = new OleDbCommand(Query, Conn);
                        cmd.Parameters.AddWithValue("@sp_t", "%" + findchar + "%");
                        OleDbDataReader RE = cmd.ExecuteReader();
                        while (RE.Read())
                        {
                            for (int i = 0; i < dataGridView2.Rows.Count; i++)
                            {
                                // A database hit maps back to a grid row only when column 2 equals
                                // sdan and column 3 equals ssub. Hits with no matching grid row
                                // are dropped.
                                if (dataGridView2[2, i].FormattedValue.ToString() == RE[0].ToString() && dataGridView2[3, i].FormattedValue.ToString() == RE[1].ToString())
                                {

                                    // A single database hit can match several grid rows, and each
                                    // new one is added.
                                    if (!foundnum.Contains(i))
                                    {
                                        foundlist.Add(conv_4num(dataGridView2[5, i].FormattedValue.ToString()) + "レ" + dataGridView2[0, i].FormattedValue.ToString() + "レ" +
                                                        dataGridView2[1, i].FormattedValue.ToString() + "レ" + dataGridView2[2, i].FormattedValue.ToString() + "レ" +
                                                        dataGridView2[3, i].FormattedValue.ToString() + "レ" + dataGridView2[4, i].FormattedValue.ToString() + "レ" + i.ToString() +
                                                        "レ" + dataGridView2[9, i].FormattedValue.ToString() + "レ" + dataGridView2[6, i].FormattedValue.ToString() +
                                                        "レ" + dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                                        foundnum.Add(i);

                                        dball_search = true;
                                    }
                                }

                            }
                        }
                        RE.Close();
                    }
                    Conn.Close();
                }
                catch
                {
                }
            }

            // Because each key starts with the padded column 5 value, sorting orders the merged
            // results by that value instead of by discovery.
            if (dball_search)
                foundlist.Sort();


            this.Cursor = Cursors.Default;

            if (foundlist.Count == 0)
            {
                show_popup_message("검색한 내용에 해당되는 진도를 찾지 못했습니다.", kjuclass.Form1.image_selection.information);
                textBox1.Focus();
                return;
            }
            else if (foundlist.Count == 1)
            {
                // Field 6 of the key is the grid row index, so the only hit is selected directly.
                int xxxx = int.Parse(foundlist[0].Split('レ')[6]);

                dataGridView2[3, xxxx].Selected = true;
                try
                {
                    // The grid scrolls so the hit sits five rows below the top only when at least
                    // five rows follow it. For row 3, scr is -2, the setter throws, and the empty
                    // catch keeps the current scroll. Focus returns to the grid either way.
                    if (dataGridView2.Rows.Count > xxxx + 5)
                    {
                        int scr = xxxx - 5;
                        dataGridView2.FirstDisplayedScrollingRowIndex = scr;
                    }
                }
                catch
                {
                }
                finally
                {
                    dataGridView2.Focus();
                }
                this.Cursor = Cursors.Default;
                return;
            }
            else
            {
                // backup_bin_temp runs before the dialog opens because the dialog can write to the
                // database.
                backup_bin_temp();

                /// 일부검색창을 띄운다.
                pop_search_jujae psj = new pop_search_jujae(foundlist);
                // The dialog receives the current term and both hakja_sungchigijun values through
                // its properties.
                psj.Hakgi = hakgi;
                psj.Ee_hakja_sungchi_a = hakja_sungchigijun_a;
                psj.Ee_hakja_sungchi_b = hakja_sungchigijun_b;

                if (psj.ShowDialog() == DialogResult.OK)
                {
                    // After OK with edits, an undo/redo backup is taken before load_data_sj
                    // repopulates the grid.
                    if (psj.Dbedit == true)
                    {
                        backup_db_undoredo(true);
                        load_data_sj();
                    }

                    int okcli = psj.Okclick;


                    // Okclick is a grid row index. A negative value means nothing was chosen, so
                    // the selection is left alone.
                    if (okcli >= 0)
                    {
                        dataGridView2[3, okcli].Selected = true;
                        try
                        {
                            if (dataGridView2.Rows.Count > okcli + 5)
                            {
                                int scr = okcli - 5;
                                dataGridView2.FirstDisplayedScrollingRowIndex = scr;
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            dataGridView2.Focus();
                        }
                    }
                }
                else
                {
                    // After Cancel with edits, only the grid is reloaded, with no undo/redo
                    // backup. The first visible row is saved and put back; if the reloaded grid is
                    // shorter, the restore throws and is ignored.
                    if (psj.Dbedit == true)
                    {
                        int bscr = dataGridView2.FirstDisplayedScrollingRowIndex;
                        load_data_sj();

                        try
                        {
                            dataGridView2.FirstDisplayedScrollingRowIndex = bscr;
                        }
                        catch
                        {
                        }
                    }

                }

            }
            this.Cursor = Cursors.Default;
        }




        /// <summary>
        /// Lists the table names to search, each being ayearr followed by the name
        /// ContinueNameHelper builds from a subject code and the '_'-split list read from smm.ini.
        /// With allsubj_view there is one name per subjarr_tong entry; otherwise only the first
        /// character of comboBox2.Text is used. That character requires the combo text to be
        /// non-empty.
        /// </summary>
        private List<string> set_year_subj_tableall(string ayearr)
        {
            string[] gumsubj = IniControl.getIni(".\\smm.ini", "gumjung", "subj").Split('_');
            List<string> all_table_list_new = new List<string>(subjarr_tong.Length);
            if (allsubj_view == true)
            {
                foreach (string item in subjarr_tong)
                {
                    all_table_list_new.Add(ayearr + smhamsu.ContinueNameHelper.get_gumsubj_a_subj1(ayearr, item, gumsubj));
                }
            }
            else
            {
                string xsubj = comboBox2.Text[0].ToString();
                all_table_list_new.Add(ayearr + smhamsu.ContinueNameHelper.get_gumsubj_a_subj1(ayearr, xsubj, gumsubj));
            }

            return all_table_list_new;
        }

        /// <summary>
        /// Left-pads one zero when the text is not exactly four characters long, e.g. "930" becomes
        /// "0930" and "1230" stays the same. Only one zero is added, so "5" becomes "05". Sort
        /// order therefore lines up only for three- and four-character values.
        /// </summary>
        private string conv_4num(string sgno)
        {
            if (sgno.Length == 4)
                return sgno;
            else
                return "0" + sgno;
        }



        /// <summary>
        /// Paints columns 0-3 yellow for every row index stored in jujae_check. Columns 2 and 3 are
        /// set through the indexer, while columns 0 and 1 go through the Style objects fetched
        /// first; the effect is the same.
        /// </summary>
        private void set_jujae_check_color()
        {
            foreach (int i in jujae_check)
            {
                DataGridViewCellStyle dcs = dataGridView2[0, i].Style;
                DataGridViewCellStyle gcs = dataGridView2[1, i].Style;
                dataGridView2[2, i].Style.BackColor = dataGridView2[3, i].Style.BackColor = Color.Yellow;
                gcs.BackColor = dcs.BackColor = Color.Yellow;
            }

        }
        #endregion

        private void 교과목진도표ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            show_nwe_listview_form(); //다른과목 진도테이블보기
        }

        #region 시간표 수정 모듈
        /// <summary>
        /// In ee_subjedit_all mode a click refreshes the linked form only when the row's
        /// Column2+'レ'+Column6 key differs from the last one in sub_sgno_allsubj, which avoids
        /// reloading on repeated clicks of the same period. In the other mode dataGridView1 is
        /// synced instead.
        /// </summary>
        private void dataGridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ee_subjedit_all == true)
            {
                if (dataGridView2.SelectedCells.Count == 0)
                    return;
                int nowrow = dataGridView2.SelectedCells[0].RowIndex;
                string nowsgs = dataGridView2["Column2", nowrow].FormattedValue.ToString();
                string nowsgn = dataGridView2["Column6", nowrow].FormattedValue.ToString();

                string fnd = nowsgs + "レ" + nowsgn;

                // The key is stored after the refresh, so the next click with the same key is
                // skipped.
                if (sub_sgno_allsubj != fnd)
                {
                    refresh_yunchasi_form(fnd);
                    sub_sgno_allsubj = fnd;
                }
            }
            else
                auto_select_gv1_from_gv2();
        }

        /// <summary>
        /// Syncs comboBox1 and the topic selection with the selected dataGridView2 row. It does
        /// nothing in ee_subjedit_all mode, so callers in that mode get no sync.
        /// </summary>
        private void auto_select_gv1_from_gv2()
        {
            if (dataGridView2.SelectedCells.Count == 0)
                return;

            if (ee_subjedit_all == true)
                return;
            int nowrow = dataGridView2.SelectedCells[0].RowIndex;

            // The ano lookup runs only for rows whose column 2 is painted all_jujae; other rows go
            // straight to select_jujae_selected_sell.
            if (dataGridView2[2, nowrow].Style.BackColor == all_jujae)
            {
                string groupyungyuk = "";
                string lastsno = dataGridView2[6, nowrow].FormattedValue.ToString();
                string now_ilsu = dataGridView2["Column_ilsu2", nowrow].FormattedValue.ToString();

                OleDbConnection Conn = new OleDbConnection(ConStr);
                Conn.Open();

                // Column 6 holds the seno looked up. Column_ilsu2 "4" or "6" switches the lookup
                // from tongnae to tong_h, but only when column 6 is non-empty.
                string Query9 = "Select ano From tongnae Where seno = " + lastsno;
                if (lastsno != "")
                {
                    if (now_ilsu == "4" || now_ilsu == "6")
                        Query9 = "Select ano From tong_h Where seno = " + lastsno;
                }

                OleDbCommand cmd9 = new OleDbCommand(Query9, Conn);
                OleDbDataReader RE9 = cmd9.ExecuteReader();

                // Only the first row read is used. With no rows, groupyungyuk stays empty and
                // comboBox1 is left unchanged.
                if (RE9.HasRows)
                {
                    RE9.Read();
                    groupyungyuk = RE9[0].ToString();
                }
                RE9.Close();

                Conn.Close();

                if (groupyungyuk != "")
                {
                    // If the ano is not in bigTitleAnoList, IndexOf returns -1, which clears the
                    // combo selection.
                    comboBox1.SelectedIndex = bigTitleAnoList.IndexOf(groupyungyuk);
                }
            }

            select_jujae_selected_sell();
        }


        /// <summary>
        /// During a drag the single selected cell follows the pointer, so on mouse-up
        /// SelectedCells[0] is the drop target. previousSelect stores the row in X and the column
        /// in Y.
        /// </summary>
        private void dataGridView2_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dragging == true)
            {
                int col = e.ColumnIndex;
                int row = e.RowIndex;

                if (col < 0 || row < 0 || row >= dataGridView2.Rows.Count)
                    return;
                // The previous cell is deselected only while its row index still exists, which
                // guards against a grid that shrank during the drag.
                if (previousSelect.X < dataGridView2.Rows.Count)
                {
                    dataGridView2.Rows[previousSelect.X].Cells[previousSelect.Y].Selected = false;
                    dataGridView2.Rows[row].Cells[col].Selected = true;
                    previousSelect = new Point(row, col);
                }
            }
        }

        /// <summary>
        /// Selects the pressed cell first so that auto_select_gv1_from_gv2 reads this row and not
        /// the previous selection.
        /// </summary>
        private void dataGridView2_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                auto_select_gv1_from_gv2();
            }


            int col = e.ColumnIndex;
            int row = e.RowIndex;

            // Header cells and column 0 never start a drag, but the selection sync above has
            // already run for column 0.
            if (col < 0 || row < 0 || row >= dataGridView2.Rows.Count)
                return;
            if (col == 0)
                return;
            // Only the left button arms a drag. downsell_X stores the row and downsell_Y the
            // column of the origin, and mouseDownX/Y hold the press point used for the movement
            // threshold.
            if (e.Button == MouseButtons.Left)   // 셀에서 좌측 마우스 버튼이 눌러졌을 경우...
            {
                mdown = true;

                mouseDownX = e.X;
                mouseDownY = e.Y;

                downsell_X = row;
                downsell_Y = col;
            }
        }

        /// <summary>
        /// Turns a held left button into a drag. It exits early without a recorded origin, in grid
        /// edit mode, without mdown, or when the selected row has an empty column 2 or sits in
        /// column 0.
        /// </summary>
        private void dataGridView2_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;
            if (downsell_X == -1)
                return;
            if (dv2_editmode == true)
                return;
            if (mdown == false)
                return;
            if (dataGridView2.SelectedCells.Count == 0)
                return;
            int nowrow = dataGridView2.SelectedCells[0].RowIndex;
            if (dataGridView2[2, nowrow].FormattedValue.ToString() == "")
                return;
            int nowcol = dataGridView2.SelectedCells[0].ColumnIndex;
            if (nowcol == 0)
                return;

            // The checks run only before dragging is set, so the messages below appear at most
            // once per attempted drag.
            if (e.Button == MouseButtons.Left && mdown == true && dragging == false)  // 마우스 왼쪽버튼으로 드래그를 할때
            {
                // hangsa_drag is recorded here and checked again on mouse-up. Outside
                // ee_subjedit_all mode an event row may still start a drag and is refused only at
                // drop time.
                if (is_hangsa_dv2(nowrow) == true)
                {
                    hangsa_drag = true;

                    if (ee_subjedit_all == true)
                    {
                        show_popup_message("행사로 설정된 시간은 옮길 수가 없습니다. 연간시간표나 행사설정메뉴에서 수정하기 바랍니다.", kjuclass.Form1.image_selection.warning);
                        return;
                    }
                }
                else
                    hangsa_drag = false;

                // In ee_subjedit_all mode, rows with Column_sp1 "g" or a non-empty Column7 are
                // refused before the drag starts, which leaves mdown set but dragging false.
                if (ee_subjedit_all == true)
                {
                    if (dataGridView2["Column_sp1", nowrow].FormattedValue.ToString() == "g")
                    {
                        show_popup_message("날짜-진도가 고정된 시간은 옮길 수가 없습니다. 먼저 고정진도를 해제하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
                        return;
                    }

                    if (dataGridView2["Column7", nowrow].FormattedValue.ToString() != "")
                    {
                        show_popup_message("주제통합으로 설정된 시간은 옮길 수가 없습니다. 먼저 주제통합창에서 해제하시기 바랍니다.", kjuclass.Form1.image_selection.warning);
                        return;
                    }
                }

                // The drag starts only after moving more than 2 pixels on either axis from the
                // press point, e.g. press at (10,10) and move to (13,10). This keeps plain clicks
                // from starting drags.
                if (Math.Abs(mouseDownY - e.Y) > 2 || Math.Abs(mouseDownX - e.X) > 2)
                {
                    // selected a cell and dragging set 'dragging' to true
                    dragging = true;

                    // row position selectecd
                    Color xcolor = dataGridView2[downsell_Y, downsell_X].Style.BackColor;


                    /// 마우스에 커서표시
                    string set_cusor_ati = "";
                    // The cursor label and the PeachPuff highlight depend on the selected column:
                    // column 1 in all-subject view shows column 0 ◆ column 1, while columns 2-3 or
                    // single-subject view show column 1 ◈ column 2 ▶ column 3. Other columns in
                    // all-subject view get an empty label and no highlight.
                    if (nowcol == 1 && allsubj_view == true)
                    {
                        dataGridView2[1, downsell_X].Style.BackColor = Color.PeachPuff;
                        set_cusor_ati = dataGridView2[0, downsell_X].FormattedValue.ToString() + " ◆" + dataGridView2[1, downsell_X].FormattedValue.ToString();
                    }
                    else if (nowcol == 2 || nowcol == 3 || allsubj_view == false)
                    {
                        dataGridView2[1, downsell_X].Style.BackColor = dataGridView2[2, downsell_X].Style.BackColor = dataGridView2[3, downsell_X].Style.BackColor = Color.PeachPuff;

                        set_cusor_ati = dataGridView2[1, downsell_X].FormattedValue.ToString() + " ◈" + dataGridView2[2, downsell_X].FormattedValue.ToString()
                            + " ▶" + dataGridView2[3, downsell_X].FormattedValue.ToString();
                    }

                    // xcolor was read before the highlight was painted, so it still reflects the
                    // topic coloring: now_jujae or all_jujae give jujae_e 1, anything else 0.
                    int jujae_e = 0;
                    if (xcolor == now_jujae || xcolor == all_jujae)
                        jujae_e = 1;  /// 선택된 시간이 하늘색이나 노란색일때


                    set_cusor_status(set_cusor_ati, jujae_e);
                }
            }

        }

        /// <summary>
        /// Left release ends a drag by moving the origin row to the row under the final selection.
        /// Right release configures which context-menu items are visible and enabled for the
        /// clicked row.
        /// </summary>
        private void dataGridView2_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left && dragging == true) // 왼쪽버튼을 놓았을때
            {
                // Each refusal calls ini_dragsell, so flags, colors and cursor are reset even when
                // nothing moves.
                if (hangsa_drag == true)
                {
                    show_popup_message("행사로 설정된 차시는 날짜를 옮길 수가 없습니다.", kjuclass.Form1.image_selection.warning);
                    ini_dragsell();
                    return;
                }

                // The checks below look at the drop target row, not the origin; the origin was
                // checked in CellMouseMove only in ee_subjedit_all mode.
                int nowrow = dataGridView2.SelectedCells[0].RowIndex;

                if (dataGridView2["Column_sp1", nowrow].FormattedValue.ToString() == "g")
                {
                    show_popup_message("날짜-진도가 고정된 시간이므로 옮길 수가 없습니다. 고정진도를 해제한 후에 옮길 수가 있습니다.", kjuclass.Form1.image_selection.warning);
                    ini_dragsell();
                    return;
                }


                if (dataGridView2["Column_ilsu2", nowrow].FormattedValue.ToString() == "4" || dataGridView2["Column_ilsu2", nowrow].FormattedValue.ToString() == "6")
                {
                    show_popup_message("행사로 설정된 시간이므로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.warning);
                    ini_dragsell();
                    return;
                }


                if (dataGridView2["Column7", nowrow].FormattedValue.ToString() != "")
                {
                    show_popup_message("이미 주제통합으로 설정된 시간이므로 옮길 수가 없습니다.\r\n주제통합시간을 클릭해서 옮기시기 바랍니다.", kjuclass.Form1.image_selection.warning);
                    ini_dragsell();
                    return;
                }

                // Dropping back on the origin row counts as no move and just resets the state.
                if (downsell_X != -1 && dragging == true && downsell_X != nowrow)
                {
                    do_drag(downsell_X, nowrow);   // row인 dataGridView2 안에서 움직이기

                    ini_dragsell();

                    // After a move in ee_subjedit_all mode, a changed period key refreshes the
                    // linked form with the key plus "レr"; an unchanged key refreshes it with an
                    // empty string.
                    if (ee_subjedit_all == true)
                    {

                        if (dataGridView2.SelectedCells.Count == 0)
                            return;
                        int nowrow1 = dataGridView2.SelectedCells[0].RowIndex;
                        string nowsgs = dataGridView2["Column2", nowrow1].FormattedValue.ToString();
                        string nowsgn = dataGridView2["Column6", nowrow1].FormattedValue.ToString();

                        string fnd = nowsgs + "レ" + nowsgn;
                        if (sub_sgno_allsubj != fnd)
                        {
                            refresh_yunchasi_form(fnd + "レr");
                            sub_sgno_allsubj = fnd;
                        }
                        else
                        {
                            refresh_yunchasi_form("");
                        }
                    }

                }
                else
                {
                    ini_dragsell();
                    return;
                }
            }
            else if (e.Button == MouseButtons.Right)  // 우측버튼을 눌렀을때
            {
                int r = e.RowIndex;
                int c = e.ColumnIndex;

                // Topic-integration items become visible only outside ee_subjedit_all mode. Both
                // fixing items start disabled and are enabled only by the regular-period check at
                // the end.
                if (ee_subjedit_all == false)
                {
                    주제통합으로선택ToolStripMenuItem.Visible = true;
                    주제통합학습에서제외ToolStripMenuItem.Visible = true;
                    toolStripSeparator1.Visible = true;
                }

                교과목진도표ToolStripMenuItem.Visible = true;
                진ToolStripMenuItem.Visible = true;
                선택한진도삭제ToolStripMenuItem.Visible = true;
                선택한차시날짜시간변경ToolStripMenuItem.Visible = true;
                
                날짜진도고정해제ToolStripMenuItem.Enabled = false;
                날짜진도고정시키기ToolStripMenuItem.Enabled = false;

                // A header-area click hides the menu and stops before any row column is read.
                if (r != -1 && c != -1)
                {
                    try
                    {
                        string g1 = dataGridView2[1, r].FormattedValue.ToString();
                        string g2 = dataGridView2[2, r].FormattedValue.ToString();
                        string g3 = dataGridView2[3, r].FormattedValue.ToString();
                        string gx = dataGridView2[4, r].FormattedValue.ToString();

                        if (g2 != "" || ((g3 != "" && gx != "") && (g1 != "" && g1 != " ")))
                            contextMenuStrip1.Visible = true;
                        else
                            contextMenuStrip1.Visible = true;
                    }
                    catch
                    {
                        contextMenuStrip1.Visible = false;
                    }
                }
                else
                {
                    contextMenuStrip1.Visible = false;
                    return;
                }


                // Column 6 splits the rows: empty enables the editing items and "select for
                // integration", non-empty enables only "exclude from integration".
                string lastsno = dataGridView2[6, r].FormattedValue.ToString();
                if (lastsno == "")
                {
                    주제통합으로선택ToolStripMenuItem.Enabled = true;
                    주제통합학습에서제외ToolStripMenuItem.Enabled = false;
                    교과목진도표ToolStripMenuItem.Enabled = true;
                    진ToolStripMenuItem.Enabled = true;
                    선택한진도삭제ToolStripMenuItem.Enabled = true;
                    선택한시간에새차시삽입ToolStripMenuItem.Enabled = true;
                   
                    선택한차시날짜시간변경ToolStripMenuItem.Enabled = true;

                }
                else
                {
                    주제통합으로선택ToolStripMenuItem.Enabled = false;
                    주제통합학습에서제외ToolStripMenuItem.Enabled = true;
                    교과목진도표ToolStripMenuItem.Enabled = false;
                    진ToolStripMenuItem.Enabled = false;
                    선택한진도삭제ToolStripMenuItem.Enabled = false;
                    선택한시간에새차시삽입ToolStripMenuItem.Enabled = false;
                    
                    선택한차시날짜시간변경ToolStripMenuItem.Enabled = false;

                }

                string nowilsu = dataGridView2["Column_ilsu2", r].FormattedValue.ToString();
                // A row with a blank column 1, unless Column_ilsu2 is "6", hides almost every item
                // but keeps "insert new period" enabled. The later Column_ilsu2 checks can still
                // disable it.
                if(dataGridView2[1, r].FormattedValue.ToString().Trim() == "" && nowilsu != "6")
                {
                    주제통합으로선택ToolStripMenuItem.Visible = false;
                    주제통합학습에서제외ToolStripMenuItem.Visible = false;
                    교과목진도표ToolStripMenuItem.Visible = false;
                    진ToolStripMenuItem.Visible = false;
                    선택한진도삭제ToolStripMenuItem.Visible = false; 
                    
                    선택한차시날짜시간변경ToolStripMenuItem.Visible = false;

                    toolStripSeparator1.Visible = false;
                    선택한시간에새차시삽입ToolStripMenuItem.Enabled = true;

                }

                // These blocks run after the column 6 settings and override them, e.g. a "4" row
                // keeps 진ToolStripMenuItem enabled even when column 6 had disabled it.
                if (nowilsu == "4") // 행사로 설정된 경우
                {
                    교과목진도표ToolStripMenuItem.Enabled = false;
                    진ToolStripMenuItem.Enabled = true;
                    선택한진도삭제ToolStripMenuItem.Enabled = false;
                    선택한시간에새차시삽입ToolStripMenuItem.Enabled = false;
                    선택한차시날짜시간변경ToolStripMenuItem.Enabled = false;
                }
                else if (nowilsu == "6") // 창의적체험활동 ATI 실습으로 설정된경우
                {
                    교과목진도표ToolStripMenuItem.Enabled = false;
                    진ToolStripMenuItem.Enabled = false;
                    선택한진도삭제ToolStripMenuItem.Enabled = false;
                    선택한시간에새차시삽입ToolStripMenuItem.Enabled = false;
                    선택한차시날짜시간변경ToolStripMenuItem.Enabled = false;
                }


                string sd_ck = dataGridView2["Column_sp1", r].FormattedValue.ToString();


                // Date-fixing is offered only for rows with Column2 set, an empty column 6 and
                // Column_ilsu2 "1" or "5". A "g" row can only be released and has its editing
                // items disabled; any other such row can be fixed.
                if (dataGridView2["Column2", r].FormattedValue.ToString() != "") // 정규시간인 경우
                {
                    if (lastsno == "" && (nowilsu == "1" || nowilsu == "5"))  // 정규시간인경우
                    {

                        if (sd_ck == "g")
                        {
                            날짜진도고정해제ToolStripMenuItem.Enabled = true;
                            선택한시간에새차시삽입ToolStripMenuItem.Enabled = 교과목진도표ToolStripMenuItem.Enabled = 선택한진도삭제ToolStripMenuItem.Enabled = 선택한차시날짜시간변경ToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            날짜진도고정시키기ToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a drag that leaves dataGridView2. A drag, or a cursor still not Default, ends
        /// here. If the pointer is over dataGridView1, the origin row is added as a topic period
        /// unless its column 6 is already set.
        /// </summary>
        private void dataGridView2_MouseLeave(object sender, EventArgs e)
        {
            if ((downsell_X != -1 && dragging == true) || this.Cursor != Cursors.Default)
            {
                // The origin row is copied first because ini_dragsell_fail resets downsell_X to
                // -1.
                int downX = downsell_X;

                ini_dragsell_fail();

                // The pointer is converted to this form's client coordinates and tested against
                // dataGridView1.Bounds.
                if (dataGridView1.Bounds.Contains(this.PointToClient(Control.MousePosition)))
                {

                    if (dataGridView2[6, downX].FormattedValue.ToString() != "")
                    {
                        show_popup_message("이미 주제 통합으로 선정된 차시입니다.", kjuclass.Form1.image_selection.warning);
                    }
                    else
                    {
                        sellect_jujae_chasi(downX);
                    }
                }

                // Colors are reapplied and dragging is cleared whether or not a drop onto
                // dataGridView1 happened.
                set_selected_jujae_color_jindo_datagridview2();
                dragging = false;
            }
        }


        /// <summary>
        /// 마우스관련 초기화
        /// </summary>
        private void ini_dragsell()
        {
            // Clears the drag flags, repaints all cells when an origin or an event drag was
            // recorded, and resets the origin to -1. If repainting throws, the empty catch skips
            // the origin reset, but finally still restores the Default cursor.
            try
            {
                dragging = false;
                mdown = false;

                if (hangsa_drag == true || (downsell_X != -1 && downsell_Y != -1))
                {
                    set_allcell_color_jindo_datagridview2();
                }

                downsell_X = -1;
                downsell_Y = -1;
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same steps as ini_dragsell; MouseLeave calls this one when a drag ends outside the grid.
        /// </summary>
        private void ini_dragsell_fail()
        {
            try
            {
                dragging = false;
                mdown = false;

                if (hangsa_drag == true || (downsell_X != -1 && downsell_Y != -1))
                {
                    set_allcell_color_jindo_datagridview2();
                }

                downsell_X = -1;
                downsell_Y = -1;
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }
        #endregion


    }
}
