/*
 * Handles dataGridView1 on the edjindo form. Mouse handlers guard restricted cells and keep the
 * selection on the pressed cell, and a mouse release rebuilds which context menu items are enabled
 * from the selected rows. The paste commands write clipboard HTML tables or plain text into the
 * grid. Rows whose is_hjg code is non-empty are kept out of moves, merges and pastes. Moving rows
 * down rewrites the sort column, renumbers and sets now_changed, and leaving button2 then saves
 * through an OleDb connection, reloads and restores the selection. Selections are often reduced to
 * sortable integers built with conv_threeint, and re_select_cells also pushes selection and filter
 * state onto undo or redo stacks.
 */
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.loading_form;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.get_clipboard_html;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.exc_jindo;
using image_selection = dravalio.schoolmaster.kjuclass.Form1.image_selection;

namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo : Form
    {
        #region 보수- 차시 수정 및 차시 이동

        /// <summary>
        /// Moves the rows whose ano values are in selectrows_ano to sit just below the first
        /// unselected row at or after up_ano, among rows with an empty is_hjg code. The existing
        /// columidx values are handed out again in the new row order, then the grid is sorted by
        /// columidx and ano is renumbered. Example: unfixed ano 1–5 with columidx 10–50, selected
        /// [2,3], up_ano 4: the list becomes [1,4,2,3,5], those rows get 10,20,30,40,50, and after
        /// sorting rows 2 and 3 follow row 4. Returns false with a message when no target exists.
        /// </summary>
        private bool movedown_gridview(string columidx, string column_ano, List<string> selectrows_ano, string up_ano, DataGridView dg)
        {
            int count = dg.Rows.Count;
            // The trailing new-row placeholder is left out when the grid allows adding rows.
            if (dg.AllowUserToAddRows) count--;
            List<string> ano_exframe_list = new List<string>(count);
            List<string> sno_list = new List<string>(count);
            for (int i = 0; i < count; i++)
            {
                // Only rows with an empty is_hjg code take part. sno_list keeps every such row's
                // columidx value in grid order, while ano_exframe_list keeps only the unselected
                // ones. When every selected row is itself one of these rows, both lists line up
                // index for index once the selected anos are inserted back.
                if (is_hjg(i)=="")
                {
                    if (!selectrows_ano.Contains(dg[column_ano, i].FormattedValue.ToString()))
                        ano_exframe_list.Add(dg[column_ano, i].FormattedValue.ToString());
                    sno_list.Add(dg[columidx, i].FormattedValue.ToString());
                }
            }
            int movehere_idx = -1;
            int there_ano = int.Parse(up_ano);
            // This walks upward from up_ano looking for the first ano that is both unselected and
            // movable. The loop bound of count + 1 caps the search, so it cannot spin forever when
            // none exists. Example: with up_ano 4, where 4 is selected and 5 is free, the loop
            // picks 5. A selected number is skipped by advancing there_ano past it.
            for (int i = 0; i < count + 1; i++)
            {
                if (!selectrows_ano.Contains(there_ano.ToString()))
                {
                    int ff = ano_exframe_list.IndexOf(there_ano.ToString());
                    if (ff > -1)
                    {
                        movehere_idx = ff;
                        break;
                    }
                }
                there_ano++;
            }
            if (movehere_idx < 0)
            {
                show_popup_message("더이상 아래로 옮길 곳이 없습니다..", image_selection.오류);
                return false;
            }

            // Inserting each selected ano right after the target, and advancing the position each
            // time, keeps the selected rows in their given order below it.
            for (int i = 0; i < selectrows_ano.Count; i++)
            {
                ano_exframe_list.Insert(movehere_idx + 1, selectrows_ano[i]);
                movehere_idx++;
            }
            // Each row whose ano is in the rebuilt list takes the columidx value at that position.
            // Unselected rows with a non-empty is_hjg code are not in the list and keep their
            // value.
            for (int i = 0; i < count; i++)
            {
                int ff = ano_exframe_list.IndexOf(dg[column_ano, i].FormattedValue.ToString());
                if (ff >= 0) dg[columidx, i].Value = sno_list[ff];
            }
            // Sorting by columidx puts the rows in the new order. ano is then renumbered to match,
            // and now_changed lets button2_MouseLeave save the result.
            dg.Sort(dg.Columns[columidx], ListSortDirection.Ascending);
            arrange_grid_ano_sun(column_ano, dg);
            now_changed = true;

            return true;
        }
        /// <summary>
        /// Writes 1, 2, 3, … into column_ano in current display order for every row except the
        /// new-row placeholder, including rows with a non-empty is_hjg code.
        /// </summary>
        private void arrange_grid_ano_sun(string column_ano, DataGridView dg)
        {
            int count = dg.Rows.Count;
            if (dg.AllowUserToAddRows) count--;

            int ano = 1;
            for (int i = 0; i < count; i++)
            {
                dg[column_ano, i].Value = ano.ToString();
                ano++;
            }
        }
        #endregion

        private void button2_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when now_changed is set. The selected cell coordinates are captured before
        /// saving because re_load_data repopulates the grid. They are reapplied afterwards, and an
        /// index that is no longer valid silently stops the rest from being reselected.
        /// </summary>
        private void button2_MouseLeave(object sender, EventArgs e)
        {
            if (now_changed)
            {
                List<int> rrc = new List<int>(20);
                List<int> rrr = new List<int>(20);
                DataGridViewSelectedCellCollection aa = dataGridView1.SelectedCells;
                for (int i = 0; i < aa.Count; i++)
                {
                    rrc.Add(aa[i].ColumnIndex);
                    rrr.Add(aa[i].RowIndex);
                }
                Cursor.Current = Cursors.WaitCursor;

                // save_db and re_load_data share the one connection opened here, which is closed
                // after both have run.
                OleDbConnection Conn = new OleDbConnection(ConStr1);
                Conn.Open();

                save_db(Conn);
                re_load_data(Conn);

                Conn.Close();
                try
                {
                    dataGridView1.ClearSelection();
                    for (int i = 0; i < rrc.Count; i++) dataGridView1[rrc[i], rrr[i]].Selected = true;
                }
                catch { }
                set_haldongsisu();
                Cursor.Current = Cursors.Default;
                // When set_ldb_fix(false) returns true, the form sets reload_from and closes
                // itself.
                if (set_ldb_fix(false))
                {
                    reload_from = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// aa true records onto the undo stacks (stack_un1 to stack_un3), false onto the redo
        /// stacks. Every call pushes once onto each of the three stacks of that kind, with a zero
        /// entry when nothing is selected, so the three stay the same depth.
        /// </summary>
        private void re_select_cells(bool aa)
        { // 재구성후에 되돌아오기
            if (aa)
            {   //텀감안한 보정-되돌리기 한방에 가능하게
                stack_un2.Push(comboBox2.SelectedIndex);
                stack_un3.Push(get_hakgi());
            }
            else
            {   //텀감안한 보정-다시 실행
                stack_re2.Push(comboBox2.SelectedIndex);
                stack_re3.Push(get_hakgi());
            }

            List<int> rrrcc = new List<int>();
            DataGridViewSelectedCellCollection ds = dataGridView1.SelectedCells;
            if (ds.Count > 0)
            {
                for (int i = 0; i < ds.Count; i++)
                {
                    // Each selected cell becomes one integer by concatenating conv_threeint of its
                    // row and column. The row is read back from characters 1–3 and the column from
                    // characters 5–7 of its text, so the sorted list is ordered by row and then
                    // column, and rer and rerr become the first and last rows.
                    rrrcc.Add(int.Parse(conv_threeint(ds[i].RowIndex) + conv_threeint(ds[i].ColumnIndex)));
                }
                rrrcc.Sort();
                string r1 = rrrcc[0].ToString();
                rer = int.Parse(r1[1].ToString() + r1[2].ToString() + r1[3].ToString());
                string r2 = rrrcc[rrrcc.Count - 1].ToString();
                rerr = int.Parse(r2[1].ToString() + r2[2].ToString() + r2[3].ToString());

                // cc1 and cc2 are the columns of the first and last entries in that order, not the
                // leftmost and rightmost columns of the selection. The first displayed scrolling
                // row goes in as the fifth field.
                string cc1 = r1[5].ToString() + r1[6].ToString() + r1[7].ToString();
                string cc2 = r2[5].ToString() + r2[6].ToString() + r2[7].ToString();
                int kaka = dataGridView1.FirstDisplayedScrollingRowIndex;
                if (aa)
                {
                    // 선택영역-선택영역-column_idx-column_idx-스크롤행
                    stack_un1.Push(rer.ToString() + "-" + rerr.ToString() + "-" + cc1 + "-" + cc2 + "-" + kaka.ToString());
                }
                else
                {
                    stack_re1.Push(rer.ToString() + "-" + rerr.ToString() + "-" + cc1 + "-" + cc2 + "-" + kaka.ToString());
                }
            }
            else
            {
                if (aa)
                {
                    stack_un1.Push("0-0-0-0-0");
                }
                else
                {
                    stack_re1.Push("0-0-0-0-0");
                }
            }
        }
        /// <summary>
        /// Only refreshes rer and rerr from the current selection and touches no stack. With
        /// nothing selected they keep their old values.
        /// </summary>
        private void re_select_cells()
        { // 재구성에서 되돌아온 후 
            List<int> rrrcc = new List<int>();
            DataGridViewSelectedCellCollection ds = dataGridView1.SelectedCells;
            if (ds.Count > 0)
            {
                for (int i = 0; i < ds.Count; i++)
                {
                    rrrcc.Add(int.Parse(conv_threeint(ds[i].RowIndex) + conv_threeint(ds[i].ColumnIndex)));
                }
                rrrcc.Sort();
                string r1 = rrrcc[0].ToString();
                rer = int.Parse(r1[1].ToString() + r1[2].ToString() + r1[3].ToString());
                string r2 = rrrcc[rrrcc.Count - 1].ToString();
                rerr = int.Parse(r2[1].ToString() + r2[2].ToString() + r2[3].ToString());
            }
        }
        #region  □ 마우스관련



        #region 마우스 X-------------------------------------------------------
        /// <summary>
        /// Rejects protected Column9 edits, then reconciles the selection with the pressed cell so
        /// that right-click menus act on it, and records that cell in rrr and ccc.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            string colname = dataGridView1.Columns[e.ColumnIndex].Name;
            string hjg = is_hjg(e.RowIndex);
            // On Column9, a press on a row whose is_hjg code is 1, 2 or 3 is refused with the
            // matching message and a reload. A press on an unfixed row while comboBox2 is not on
            // 전체 is refused the same way, so the edit never starts.
            if (colname == "Column9")
            {
                if (hjg == "1")
                {
                    show_popup_message("행사에 적용된 차시입니다. 영역을 수정하시려면 행사설정메뉴에서 행사를 해제하시기 바랍니다.", image_selection.오류);
                    re_load_data();
                    return;
                }
                else if (hjg == "2")
                {
                    show_popup_message("주제통합에 적용된 차시입니다. 영역을 바꾸시려면 주제통합메뉴에서 주제통합을 해제하시기바랍니다.", image_selection.오류);
                    re_load_data();
                    return;
                }
                else if (hjg == "3")
                {
                    show_popup_message("날짜와 진도가 고정된 차시입니다. 영역을 변경하시려면 먼저 고정진도를 해제하시기 바랍니다.", image_selection.오류);
                    re_load_data();
                    return;
                }
                else if (comboBox2.Text != "전체"&&hjg=="")
                {
                    show_popup_message("영역을 바꾸시려면 영역을 전체로 선택하신 후에 바꿀 수 있습니다.", image_selection.오류);
                    re_load_data();
                    return;
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                isfirstclick = false;
            }
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // A right press with at most one selected cell moves the selection to the pressed
                // cell and deselects the previously recorded rrr/ccc cell. The catch covers a
                // recorded position that no longer exists.
                if (dataGridView1.SelectedCells.Count < 2 && e.Button == MouseButtons.Right)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                    if (e.RowIndex != rrr || e.ColumnIndex != ccc)
                    {
                        try { dataGridView1.Rows[rrr].Cells[ccc].Selected = false; } catch { }
                    }
                }
                else
                {
                    // 선택되지 안은 셀에 마우스가 들어왔을때의 예외처리
                    List<int> rrrcc = new List<int>();
                    DataGridViewSelectedCellCollection ds = dataGridView1.SelectedCells;
                    // Pressing outside the current selection replaces it with the pressed cell, or
                    // adds the pressed cell while Shift is held. Pressing inside a multi-cell
                    // selection keeps the selection so the context menu acts on all of it.
                    for (int i = 0; i < ds.Count; i++)
                    {
                        rrrcc.Add(int.Parse(conv_threeint(ds[i].RowIndex) + conv_threeint(ds[i].ColumnIndex)));
                    }
                    if (!rrrcc.Contains(int.Parse(conv_threeint(e.RowIndex) + conv_threeint(e.ColumnIndex))))
                    {
                        foreach (DataGridViewCell vv in dataGridView1.SelectedCells)
                        {
                            if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                                vv.Selected = false;
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                    }
                }
                rrr = e.RowIndex;
                ccc = e.ColumnIndex;
                contextMenuStrip2.Enabled = true;
                // isfirstclick was cleared above on a left press, so this focus bounce through
                // label1 happens only for other buttons, while the flag is still set and the
                // pressed row is the first.
                if (isfirstclick && rrr == 0) { label1.Focus(); dataGridView1.Focus(); }
            }
            else
            {
                try
                {
                    dataGridView1.Rows[rrr].Cells[ccc].Selected = false;
                    contextMenuStrip2.Enabled = false;
                }
                catch { }
            }
        }
        /// <summary>
        /// Tracks a single clicked cell in rrr/ccc and undoes edits that the current filter or row
        /// type forbids by reloading the grid. click_chasi is cleared when nothing is selected.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            if (dataGridView1.SelectedCells.Count < 1)
            {
                click_chasi = false;
                return;
            }

            if (dataGridView1.SelectedCells.Count == 1)
            {
                rrr = e.RowIndex;
                ccc = e.ColumnIndex;
            }

            if (comboBox2.Text != "전체" && e.ColumnIndex == 1)
            {
                show_popup_message("영역을 바꾸시려면 영역을 전체로 선택하신 후에 바꿀 수 있습니다.", image_selection.오류);
                re_load_data();
                return;
            }
            int rr = dataGridView1.SelectedCells[0].RowIndex;
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            // The check uses the cell at index 0 of SelectedCells, not necessarily the clicked
            // one. The scroll position is saved around load_data so the view does not jump.
            if (is_hjg(rr) == "2" && cc == 1)
            {
                show_popup_message("주제통합으로 선택된 차시입니다. 수정하시려면 주제통합메뉴를 이용하세요", image_selection.오류);
                int kaka = dataGridView1.FirstDisplayedScrollingRowIndex;
                load_data();
                dataGridView1.FirstDisplayedScrollingRowIndex = kaka;
                return;
            }
        }

        /// <summary>
        /// Rebuilds the context menu state after each mouse release. set_contextmenu_all must run
        /// first because it resets the baseline. The later calls mostly switch items off, but
        /// set_hapchigi_contextmenu and set_jujae_contextmenu also switch some on, so moving them
        /// after the others could re-enable items those had disabled.
        /// </summary>
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            set_contextmenu_all();
            try { set_selected_rows(); } catch { } //점수설정과 동기화
            set_hapchigi_contextmenu();
            set_jujae_contextmenu();
            set_youngyuk_contextmenu();
            set_selectjoung_contextmenu();
            set_gojungjindo_contextmenu();
        }

        /// <summary>
        /// Resets the baseline: the cut, fill and clear items are hidden and most editing items are
        /// enabled. Paste is enabled only when cells are selected and the clipboard holds HTML or
        /// text, and the copy and delete group is disabled when nothing is selected.
        /// </summary>
        private void set_contextmenu_all()
        {
            내용짤라내기ToolStripMenuItem.Visible = 내용채우기ToolStripMenuItem.Visible = 내용지우기ToolStripMenuItem.Visible = false;
            붙여넣기ToolStripMenuItem.Enabled = false;
            행추가해서붙여넣기ToolStripMenuItem.Enabled = false;
            복사하기ToolStripMenuItem.Enabled =
            내용지우기ToolStripMenuItem.Enabled =
            내용짤라내기ToolStripMenuItem.Enabled =
            내용채우기ToolStripMenuItem.Enabled =
            선택된셀삭ToolStripMenuItem.Enabled =
            제ToolStripMenuItem.Enabled =
            선택된행아래에행추가ToolStripMenuItem.Enabled =
            선택행복사후삭제ToolStripMenuItem.Enabled =
            진도수정재구성ToolStripMenuItem.Enabled = 
            다른학기로보내기ToolStripMenuItem.Enabled =
            다른학기로복사하기ToolStripMenuItem.Enabled =
            차시늘리기ToolStripMenuItem.Enabled =
            다음차시와합치기ToolStripMenuItem.Enabled =
            이전차시와합치기ToolStripMenuItem.Enabled =
            선택된셀아래에행추가ToolStripMenuItem.Enabled = true;
            if (dataGridView1.SelectedCells.Count != 0)
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                if (dataObj != null && (dataObj.GetDataPresent(DataFormats.Html) || dataObj.GetDataPresent(DataFormats.Text)))
                {
                    붙여넣기ToolStripMenuItem.Enabled = true;
                    행추가해서붙여넣기ToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                복사하기ToolStripMenuItem.Enabled =
                내용지우기ToolStripMenuItem.Enabled =
                내용짤라내기ToolStripMenuItem.Enabled =
                내용채우기ToolStripMenuItem.Enabled =
                선택된셀삭ToolStripMenuItem.Enabled =
                제ToolStripMenuItem.Enabled =
                선택된행아래에행추가ToolStripMenuItem.Enabled = false;
            }
            set_send_contextmenu_text();
            행추가해서붙여넣기ToolStripMenuItem.Visible = false; // 전체기록에서 파스틍 기록되는 경우로 변경 (2018-05-23)
            
            // 주제통합에서제외 is enabled only when get_jujaetonghal_senolist returns at least one entry.
            if (get_jujaetonghal_senolist().Count == 0)
            {
                주제통합에서제외ToolStripMenuItem.Enabled = false;
            }
            else
            {
                주제통합에서제외ToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// The labels and icons point at the other semester: with radioButton_hak1 checked the
        /// items target semester 2, otherwise semester 1. Icons are loaded from the relative imag
        /// folder, and a failed load is ignored, leaving the previous image. Both items are enabled
        /// only when there is a selection and ismain is true.
        /// </summary>
        private void set_send_contextmenu_text()
        {
            if (radioButton_hak1.Checked)
            {
                다른학기로보내기ToolStripMenuItem.Text = "2학기로 보내기";
                try { 다른학기로보내기ToolStripMenuItem.Image = Image.FromFile(@".\imag\arr_forward"); } catch { }
                다른학기로복사하기ToolStripMenuItem.Text = "2학기로 복사하기";
                try { 다른학기로복사하기ToolStripMenuItem.Image = Image.FromFile(@".\imag\pink01_next"); } catch { }
            }
            else
            {
                다른학기로보내기ToolStripMenuItem.Text = "1학기로 보내기";
                try { 다른학기로보내기ToolStripMenuItem.Image = Image.FromFile(@".\imag\arr_back"); } catch { }
                다른학기로복사하기ToolStripMenuItem.Text = "1학기로 복사하기";
                try { 다른학기로복사하기ToolStripMenuItem.Image = Image.FromFile(@".\imag\pink01_back"); } catch { }
            }
            if (dataGridView1.SelectedCells.Count != 0 && ismain)
            {
                다른학기로보내기ToolStripMenuItem.Enabled = 다른학기로복사하기ToolStripMenuItem.Enabled = true;
            }
            else
            {
                다른학기로보내기ToolStripMenuItem.Enabled = 다른학기로복사하기ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Counts distinct selected rows with an empty is_hjg code. Exactly two enables 선택한차시합치기감축,
        /// and more than one disables 차시늘리기 and both merge items. Otherwise those three are enabled
        /// for the row of the cell at index 0 of SelectedCells, except merging with the previous
        /// row on row 0 and with the next row on the last row. A selection made only of rows with
        /// non-empty codes counts zero and reaches the enabling path; set_jujae_contextmenu
        /// switches those items off afterwards.
        /// </summary>
        private void set_hapchigi_contextmenu()
        {
            // 합치기 단일시수일 때만 적용 가능 (진도누적고정값시수제외)
            if (dataGridView1.SelectedCells.Count < 1)
            {
                차시늘리기ToolStripMenuItem.Enabled =
                    다음차시와합치기ToolStripMenuItem.Enabled =
                    이전차시와합치기ToolStripMenuItem.Enabled =
                    선택한차시합치기감축ToolStripMenuItem.Enabled = false;
                return;
            }
            List<int> rowidxs = new List<int>();
            DataGridViewSelectedCellCollection aa = dataGridView1.SelectedCells;
            for (int i = 0; i < aa.Count; i++)
            {
                int rowidx = aa[i].RowIndex;
                if (!rowidxs.Contains(rowidx)&&is_hjg(rowidx)=="")
                {
                    rowidxs.Add(rowidx);
                }
            }
            rowidxs.Sort();
            if (rowidxs.Count == 2)
            {
                선택한차시합치기감축ToolStripMenuItem.Enabled = true;
            }
            else
            {
                선택한차시합치기감축ToolStripMenuItem.Enabled = false;
            }

            if (rowidxs.Count > 1)
            {
                차시늘리기ToolStripMenuItem.Enabled =
                다음차시와합치기ToolStripMenuItem.Enabled =
                이전차시와합치기ToolStripMenuItem.Enabled = false;
                return;
            }

            int rowidx_ss = dataGridView1.SelectedCells[0].RowIndex;
            if (rowidx_ss < 0)
            {
                차시늘리기ToolStripMenuItem.Enabled =
                다음차시와합치기ToolStripMenuItem.Enabled =
                이전차시와합치기ToolStripMenuItem.Enabled = false;
                return;
            }

            차시늘리기ToolStripMenuItem.Enabled =
            다음차시와합치기ToolStripMenuItem.Enabled =
            이전차시와합치기ToolStripMenuItem.Enabled = true;

            int up_row_idx = fix_index_except_fixchasi_up(rowidx_ss - 1);
            int down_row_idx = fix_index_except_fixchasi_down(rowidx_ss + 1);
            // RowCount - 1 is the highest row index, used to block merging the last row with a
            // following one.
            int total_rows_count = dataGridView1.RowCount - 1;

            string now_gu = dataGridView1["Column1", rowidx_ss].FormattedValue.ToString();
            string now_gu_sub = dataGridView1["Column2", rowidx_ss].FormattedValue.ToString();


            string up_gu = "ロ";
            if (up_row_idx != -1)
            {
                up_gu = dataGridView1["Column1", up_row_idx].FormattedValue.ToString();
                string up_gu_sub = dataGridView1["Column2", up_row_idx].FormattedValue.ToString();
            }

            string down_gu = "ヲ";
            if (down_row_idx != -1)
            {
                down_gu = dataGridView1["Column1", down_row_idx].FormattedValue.ToString();
                string down_gu_sub = dataGridView1["Column2", down_row_idx].FormattedValue.ToString();
            }

            if (rowidx_ss == 0) 이전차시와합치기ToolStripMenuItem.Enabled = false;
            if (rowidx_ss == total_rows_count) 다음차시와합치기ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// rowidxs holds one row index per selected cell, duplicates included, sorted descending so
        /// the first entry is the bottom-most selected row. If the row directly below it has a
        /// non-empty is_hjg code, the add-row-below items and add-and-paste are disabled. Any
        /// selected row with a non-empty code disables the editing, moving and merging items,
        /// leaving 진도수정재구성 on only when exactly one cell is selected. A code of 1 also disables
        /// copying to the other semester. An exception midway is swallowed and leaves the items as
        /// far as they were set.
        /// </summary>
        private void set_jujae_contextmenu()
        {
            try
            {
                if (dataGridView1.SelectedCells.Count < 1) return;
                int rowidxofselectedcell = dataGridView1.SelectedCells[0].RowIndex;
                List<int> rowidxs = new List<int>();
                for (int i = 0; i < dataGridView1.SelectedCells.Count; i++) { rowidxs.Add(dataGridView1.SelectedCells[i].RowIndex); }
                rowidxs.Sort();
                rowidxs.Reverse();
                if (rowidxs[0] < dataGridView1.Rows.Count - 1 && is_hjg(rowidxs[0] + 1) != "")
                {
                    선택된행아래에행추가ToolStripMenuItem.Enabled = 선택된셀아래에행추가ToolStripMenuItem.Enabled = 행추가해서붙여넣기ToolStripMenuItem.Enabled = false;
                }

                bool isovresion = false;
                bool isla = false;
                for (int i = 0; i < rowidxs.Count; i++)
                {
                    string hjg_nv = is_hjg(rowidxs[i]);
                    if (hjg_nv != "")
                    {
                        isovresion = true;
                    }
                    if (hjg_nv == "1")
                    {
                        isla = true;
                    }
                }

                if (isovresion)
                {
                    다른학기로보내기ToolStripMenuItem.Enabled =
                    차시늘리기ToolStripMenuItem.Enabled =
                    다음차시와합치기ToolStripMenuItem.Enabled =
                    이전차시와합치기ToolStripMenuItem.Enabled =
                    제ToolStripMenuItem.Enabled =
                    선택된셀삭ToolStripMenuItem.Enabled =
                    선택행복사후삭제ToolStripMenuItem.Enabled =
                    행추가해서붙여넣기ToolStripMenuItem.Enabled =
                    내용지우기ToolStripMenuItem.Enabled = 내용짤라내기ToolStripMenuItem.Enabled = 내용채우기ToolStripMenuItem.Enabled =
                    진도수정재구성ToolStripMenuItem.Enabled = 붙여넣기ToolStripMenuItem.Enabled = false;
                    if (rowidxs.Count == 1) { 진도수정재구성ToolStripMenuItem.Enabled = true; }
                }
                if (isla)
                {
                    다른학기로복사하기ToolStripMenuItem.Enabled = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// When the cell at index 0 of SelectedCells sits on a row whose Column9 text is empty,
        /// several items are disabled: semester transfer, merge, reconstruct, paste, cut, fill and
        /// copy-then-delete. Only that one row is examined.
        /// </summary>
        private void set_youngyuk_contextmenu()
        {
            try
            {
                if (dataGridView1.SelectedCells.Count > 0)
                {
                    int rowidxofselectedcell = dataGridView1.SelectedCells[0].RowIndex;
                    if (dataGridView1["Column9", rowidxofselectedcell].FormattedValue.ToString() == "")
                    {
                        다른학기로보내기ToolStripMenuItem.Enabled = 다른학기로복사하기ToolStripMenuItem.Enabled =
                            차시늘리기ToolStripMenuItem.Enabled = 다음차시와합치기ToolStripMenuItem.Enabled = 이전차시와합치기ToolStripMenuItem.Enabled =
                            선택행복사후삭제ToolStripMenuItem.Enabled = 진도수정재구성ToolStripMenuItem.Enabled = 붙여넣기ToolStripMenuItem.Enabled =
                            내용짤라내기ToolStripMenuItem.Enabled = 내용채우기ToolStripMenuItem.Enabled =
                            선택행복사후삭제ToolStripMenuItem.Enabled = false;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// With comboBox2 on 전체, add-and-paste, add-row-below and copy-then-delete are disabled.
        /// Under any other filter they keep the state set earlier.
        /// </summary>
        private void set_selectjoung_contextmenu()
        {
            if (comboBox2.Text == "전체")
            {
                행추가해서붙여넣기ToolStripMenuItem.Enabled =
                                선택된행아래에행추가ToolStripMenuItem.Enabled =
                                선택행복사후삭제ToolStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Both items start disabled. Each distinct selected row with an empty is_hjg code enables
        /// 날짜진도고정시키기, and each row with code 3 enables 날짜진도고정해제; rows with other codes enable
        /// neither. The loop stops once both are on. Example: rows coded "", "3" and "1" enable
        /// both items.
        /// </summary>
        private void set_gojungjindo_contextmenu()
        {

            날짜진도고정시키기ToolStripMenuItem.Enabled =
                날짜진도고정해제ToolStripMenuItem.Enabled = false;
            
            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }
            if (dataGridView1.SelectedCells[0].RowIndex < 0)
            {
                return;
            }
            
            
            bool fix1 = false;
            bool fix2 = false;
            List<int> alreadyselect_rowidx = new List<int>();
            DataGridViewSelectedCellCollection aa = dataGridView1.SelectedCells;
            
            for (int i = 0; i < aa.Count; i++)
            {
                int rowidx = aa[i].RowIndex;
                if (!alreadyselect_rowidx.Contains(rowidx))
                {
                    alreadyselect_rowidx.Add(rowidx);
                    string hjg = is_hjg(rowidx);
                    
                    if (hjg == "")
                    {
                        fix1 = 날짜진도고정시키기ToolStripMenuItem.Enabled = true;
                    }
                    else if (hjg == "3")
                    {
                        fix2 = 날짜진도고정해제ToolStripMenuItem.Enabled = true;
                    }
                    if (fix1 & fix2) { break; }
                }
            }
        }
        #endregion

        #region 붙이기 O -153-377   

        /// <summary>
        /// Pastes from the selection's first cell, without the copyall column override.
        /// </summary>
        private void paste_html() { paste_html(false); } //(2018-11-25)
        /// <summary>
        /// Writes an HTML table from the clipboard into the grid, starting at the first selected
        /// cell in row-then-column order. Each clipboard row goes into the next grid row with an
        /// empty is_hjg code, and without a table it falls back to paste_text. Every written cell
        /// is recorded in past_grid_row and past_grid_cell at matching indexes. copyall forces the
        /// start column to 2, and a fixed marker string in the clipboard's Riff format forces it to
        /// 1.
        /// </summary>
        private void paste_html(bool copyall)
        {
            past_grid_cell.Clear();
            past_grid_row.Clear();
            islinebreak = false;

            string doc = "";
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj.GetDataPresent(DataFormats.Html))
            {
                byte[] bytes = Class1.GetHtml(dataObj);
                doc = Encoding.UTF8.GetString(bytes);
            }

            // Only the table tags are case-folded before the search, so the first table is cut out
            // from its opening tag through its closing tag. The following replacements fold the
            // row, cell, paragraph and break tags that the column count and get_rnnum_idx rely on.
            doc = doc.Replace("<TABLE", "<table");
            doc = doc.Replace("</TABLE>", "</table>");
            if (doc.Contains("</table>"))
            {
                doc = doc.Substring(doc.IndexOf("<table"));
                doc = doc.Substring(0, doc.IndexOf("</table>") + 8);

                doc = doc.Replace("</TR>", "</tr>");
                doc = doc.Replace("</TD>", "</td>");
                doc = doc.Replace("</P>", "</p>");
                doc = doc.Replace("<P>", "<p>");
                doc = doc.Replace("<BR>", "<br>");

                // The number of </td> before the first </tr> is taken as the column count of every
                // pasted row. Example: a first row of <td>a</td><td>b</td><td>c</td> gives
                // line_sun 3, so six values fill two grid rows of three cells.
                string jr = doc.Remove(doc.IndexOf("</tr>"));
                int line_sun = 0;
                while (jr.IndexOf("</td>") != -1)
                {
                    line_sun++;
                    jr = jr.Remove(jr.IndexOf("</td>"), 5);
                }

                List<string> ttdd = new List<string>();

                // The values themselves come from the clipboard plain text, split by
                // get_list_by_tap. The HTML only supplies the column count and the positions of
                // in-cell line breaks.
                ttdd = get_list_by_tap(doc);
                List<int> rrrcc = new List<int>();
                DataGridViewSelectedCellCollection ds = dataGridView1.SelectedCells;
                for (int i = 0; i < ds.Count; i++)
                {
                    rrrcc.Add(int.Parse(conv_threeint(ds[i].RowIndex) + conv_threeint(ds[i].ColumnIndex)));
                }
                rrrcc.Sort();

                // The selection is captured before paste_rows_other, which may insert rows and
                // reload the grid, so the start cell still refers to the original selection.
                paste_rows_other();

                string r1 = rrrcc[0].ToString();
                int ri = int.Parse(r1[1].ToString() + r1[2].ToString() + r1[3].ToString());
                int ci = int.Parse(r1[5].ToString() + r1[6].ToString() + r1[7].ToString());

                if (dataObj.GetDataPresent(DataFormats.Riff)
                    && (string)dataObj.GetData(DataFormats.Riff) == "レ999レ")
                {
                    ci = 1;
                }
                if (copyall)
                {
                    ci = 2;
                }

                // aa walks the flat value list in step with the cells, and k advances by line_sun
                // per grid row until all values are consumed.
                int aa = 0;
                for (int k = 0; k < ttdd.Count; )
                {
                    // ri is replaced by the result of find_downidx_except_fixchasi_fromidx for the
                    // current row, and a negative result ends the paste.
                    ri = find_downidx_except_fixchasi_fromidx(ri);
                    if (ri < 0 ) break;
                    if (ri >= 0 && ri < dataGridView1.Rows.Count)
                    for (int p = 0; p < line_sun; p++)
                    {
                        // An exception here, such as running past the value list or past the last
                        // grid column, sets islinebreak and the loop moves on.
                        try
                        {
                            // gumsa_count returns the value to store for this column, or ロ to
                            // leave the cell alone. Cells are also skipped on rows with a
                            // non-empty is_hjg code and on hidden columns, but the value is still
                            // consumed, so later values keep their positions.
                            string gumsa_count_seunggab = gumsa_count((ci + p), ttdd[aa]);
                            if (gumsa_count_seunggab != "ロ" 
                                && is_hjg(ri) == ""
                                && dataGridView1.Columns[ci + p].Visible)
                            {
                                try
                                {
                                    // Empty values and &nbsp; clear the cell instead of storing
                                    // the converted text.
                                    if (ttdd[aa] != "" && ttdd[aa] != null && ttdd[aa] != "&nbsp;")
                                    {
                                        dataGridView1.Rows[ri].Cells[ci + p].Value = gumsa_count_seunggab;
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[ri].Cells[ci + p].Value = "";
                                    }
                                    past_grid_row.Add(ri);
                                    past_grid_cell.Add(ci + p);
                                }
                                catch { }
                            }
                        }
                        catch { islinebreak = true; }
                        aa++;
                    }
                    ri++;
                    k += line_sun;
                }
                if (islinebreak)
                {
                    islinebreak = false;
                    return;
                }
            }
            else
            {
                // Without a table in the HTML the text path is used, and any failure there,
                // including having no selected cell, ends in a message box.
                try
                {
                    paste_text();
                }
                catch
                {
                    MessageBox.Show("  형식에 맞는 데이터가 존재하지 않습니다.  ");
                }
            }
        }
        /// <summary>
        /// Splits the clipboard plain text into one entry per table cell while keeping line breaks
        /// that belong inside a cell, using the piece indexes from get_rnnum_idx.
        /// </summary>
        private List<string> get_list_by_tap(string doc)
        {
            List<int> rn_idxs = get_rnnum_idx(doc);
            // Leading and trailing line breaks are trimmed, then tabs and line breaks alike become
            // ヲ, so a break inside a cell splits it as well.
            List<string> ttdd = new List<string>(Clipboard.GetText().TrimStart('\r').TrimStart('\n').
                                                      TrimEnd('\n').TrimEnd('\r').TrimEnd('\n').TrimEnd('\r').
                                                      Replace("\r\n", "ヲ").Replace("\n", "ヲ").Replace("\t", "ヲ").Split('ヲ'));
            string kkkaka = "";
            // Pieces whose index is in rn_idxs are rejoined to the previous piece with \r\n, which
            // restores the in-cell breaks. Example: cells a and b\r\nc give the text pieces [a, b,
            // c]; with rn_idxs [2] this rebuilds a, b\r\nc.
            for (int i = 0; i < ttdd.Count; i++)
            {
                //일단 ttdd[i]에셀병합으로 먹혀 있는 문자의 \r\n을 없앴다
                //다시 복원해 준다.
                if (rn_idxs.Contains(i))
                {
                    kkkaka += "\r\n" + ttdd[i];
                }
                else if (i == 0)
                {
                    kkkaka += ttdd[i];
                }
                else
                {
                    kkkaka += "ヲ" + ttdd[i];
                }
            }
            return new List<string>(kkkaka.Split('ヲ'));
        }

        /// <summary>
        /// Walks the HTML cell by cell, splitting at &lt;/td&gt;, and keeps a running index of
        /// plain-text pieces. Each line break inside a cell beyond the expected count adds the
        /// index of the extra piece it will produce. afr is decided by the first cell: 2 when it
        /// contains &lt;/p&gt;, because the last paragraph leaves a trailing piece, otherwise 1.
        /// Example: &lt;td&gt;a&lt;/td&gt;&lt;td&gt;b&lt;br&gt;c&lt;/td&gt; yields [2]. An
        /// exception returns what was collected so far.
        /// </summary>
        private List<int> get_rnnum_idx(string doc)
        {
            List<int> rnidxs = new List<int>();
            int emerg_idx = 0;
            try
            {
                int afr = 2; bool isf = true;
                foreach (string kk in doc.Replace("</td>", "ロ").Split('ロ'))
                {
                    if (kk != "")
                    {
                        if (isf && !kk.Contains("</p>")) { afr = 1; }
                        isf = false;
                        string[] kkt = kk.Replace("</p>", "ヲ").Replace("<br>", "ヲ").Split('ヲ');
                        if (kkt.Length > afr)
                        {
                            for (int i = 0; i < kkt.Length - afr; i++)
                            {
                                emerg_idx++;
                                rnidxs.Add(emerg_idx);
                            }
                        }
                        emerg_idx++;
                    }
                }
            }
            catch { }
            return rnidxs;
        }

        /// <summary>
        /// Inserts blank rows into the selected_subj table when the clipboard has more rows than
        /// the unfixed grid rows from the first selected cell's row to the end, then reloads. It
        /// runs only with comboBox2 on 전체.
        /// </summary>
        private void paste_rows_other()
        {

            if (comboBox2.Text != "전체") { return; }
            int pastessun = 0;
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj.GetDataPresent(DataFormats.Html))
            {
                string sm_doc = (string)dataObj.GetData(DataFormats.Html);
                sm_doc = sm_doc.ToLower();
                if (sm_doc.Contains("</table>"))
                {
                    sm_doc = sm_doc.Substring(sm_doc.IndexOf("<table"));
                    sm_doc = sm_doc.Replace("</span>", "");
                    sm_doc = sm_doc.Replace("<o:p>", "");
                    sm_doc = sm_doc.Replace("</o:p>", "");
                    sm_doc = sm_doc.Replace("</p>", "");
                }

                string sm_doctr = "<tr";
                int k = 0;
                // Counts every "<tr" from the first table to the end of the HTML as one row. Plain
                // text counts as a single row.
                while (sm_doc.IndexOf(sm_doctr, k) != -1)
                {
                    pastessun++;
                    k = sm_doc.IndexOf(sm_doctr, k) + 3;
                }
            }
            else if (dataObj.GetDataPresent(DataFormats.Text))
            {
                pastessun = 1;
            }
            int n_dtaview = dataGridView1.RowCount;
            int n_selected = 0; //선택된셀에서 끝까지 행수
            // Rows with a non-empty is_hjg code are not counted, since the paste skips them.
            for (int i = dataGridView1.SelectedCells[0].RowIndex; i < dataGridView1.Rows.Count; i++)
            { if (is_hjg(i) == "") { n_selected++; } }
            if (n_selected >= pastessun) return;

            // overrow and overrowsell record that rows were added and which row was scrolled to
            // the top before the reload.
            overrow = true;
            overrowsell = dataGridView1.FirstDisplayedScrollingRowIndex;

            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            int n_actioncount = pastessun - n_selected;
            if (comboBox2.Text != "전체")
            {
                n_dtaview = (int)(new OleDbCommand("Select count(sno) From 창", Conn).ExecuteScalar());
            }
            string add_sgubn = "";
            if (comboBox2.Text != "전체")
            {
                add_sgubn = comboBox2.Text;
            }
            // New sno values continue from the grid's RowCount, each with sgs set to add_sgubn.
            // Example: with RowCount 30 and 3 rows missing, the inserts use 31, 32 and 33.
            for (int i = 0; i < n_actioncount; i++)
            {
                n_dtaview++;
                OleDbCommand insert_cmd = new OleDbCommand("insert into " + selected_subj + "(sno, sgs) values(" + n_dtaview.ToString() + ", ?)", Conn);
                insert_cmd.Parameters.AddWithValue("?", add_sgubn);
                insert_cmd.ExecuteNonQuery();
            }
            Conn.Close();
            // Reloading makes the new rows present in the grid before paste_html writes into them.
            load_data();
            load_month_day();
            isnotloading = false;
        }

        /// <summary>
        /// Pastes the whole clipboard text, with \r\n pairs removed, as one value into the first
        /// selected cell in row-then-column order. It applies the same gumsa_count and is_hjg
        /// checks as the HTML path, without the visible-column check, and records the cell in
        /// past_grid_row and past_grid_cell.
        /// </summary>
        private void paste_text()
        {
            past_grid_cell.Clear();
            past_grid_row.Clear();
            string thisis = Clipboard.GetText();
            thisis = thisis.Replace("\r\n", "");
            List<string> sdsdsd = new List<string>();
            sdsdsd.Add(thisis);
            List<int> rrrcc = new List<int>();
            DataGridViewSelectedCellCollection ds = dataGridView1.SelectedCells;
            for (int i = 0; i < ds.Count; i++)
            {
                rrrcc.Add(int.Parse(conv_threeint(ds[i].RowIndex) + conv_threeint(ds[i].ColumnIndex)));
            }
            rrrcc.Sort();
            string r1 = rrrcc[0].ToString();
            int ri = int.Parse(r1[1].ToString() + r1[2].ToString() + r1[3].ToString());
            int ci = int.Parse(r1[5].ToString() + r1[6].ToString() + r1[7].ToString());
            string gumsa_count_seunggab = gumsa_count(ci, sdsdsd[0]);
            if (gumsa_count_seunggab != "ロ" && is_hjg(ri) == "")
            {
                try
                {
                    if (sdsdsd[0] != "" && sdsdsd[0] != null && sdsdsd[0] != "&nbsp;")
                    {
                        dataGridView1.Rows[ri].Cells[ci].Value = gumsa_count_seunggab;
                    }
                    else
                    {
                        dataGridView1.Rows[ri].Cells[ci].Value = "";
                    }
                    past_grid_row.Add(ri);
                    past_grid_cell.Add(ci);
                }
                catch { }
            }
        }

        #endregion

        #endregion
    }
}
