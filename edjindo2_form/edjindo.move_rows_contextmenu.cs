/*
 * Moves the selected rows of dataGridView1 up or down, records selection state for undo and redo,
 * sets which context-menu items are enabled for the current selection, and pastes copied HTML
 * tables into the grid cell by cell. A move runs from button3_Click or a caller of
 * moveup_selectcell into moveup_selectcell or movedown_selectcell. Those pick the movable rows and
 * the target row, then call moveup_gridview or movedown_gridview, which hand out the xcolumn_idx
 * values in a new order, sort on them and renumber xcolumn_ano through arrange_grid_ano_sun. Rows
 * for which is_hjg returns non-empty text count as fixed: they stay out of moves and pastes, and
 * selecting them disables many menu items. Moves only change the grid and set now_changed. The
 * database is written when the pointer leaves either move button, which saves, reloads and
 * reselects the same cells.
 */
using System;
using System.Windows.Forms;
using dravalio.schoolmaster;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.get_clipboard_html;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        /// <summary>
        /// Down-button handler. It checks that a move is possible, pushes undo state once per
        /// unsaved batch, moves the selected movable rows one step down, and then scrolls so the
        /// moved block stays in view.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.경고);
                return;
            }
            // Distinct row indices of the selected cells, sorted so that the last entry is the
            // lowest selected row.
            List<int> rowi = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            for (int j = 0; j < dgsc.Count; j++)
            {
                int i = dgsc[j].RowIndex;
                if (i > -1 && !rowi.Contains(i))
                {
                    rowi.Add(i);
                }
            }
            rowi.Sort();
            if (rowi.Count == 0)
            {
                return;
            }
            // Nothing happens when the lowest selected row is already the last row, or when every
            // row below it is fixed. Returning here also keeps a move that cannot happen from
            // adding an undo entry.
            int maxtru = dataGridView1.Rows.Count - 1;
            int tru = rowi[rowi.Count - 1];
            if (tru == maxtru)
            {
                return;
            }
            else
            {
                bool hndf = false;
                for (int i = tru + 1; i < dataGridView1.Rows.Count; i++)
                {
                    if (is_hjg(i) == "")
                    {
                        hndf = true;
                        break;
                    }
                }
                if (!hndf)
                {
                    return;
                }
            }

            // Undo state is pushed only while now_changed is false, so consecutive moves made
            // before it is cleared share one undo entry.
            if (!now_changed)
            {
                re_select_cells(true);
                //undo, redo 틀어쥠
                backup_temp();
            }
            // The first visible row is read before the move and written back afterwards, so the
            // view does not jump after the grid is sorted.
            int fidx = dataGridView1.FirstDisplayedScrollingRowIndex;
            // stok stays false until the last line of the method, whether the move succeeds or
            // not; isnotloading is false only around the move call.
            stok = false;
            isnotloading = false;
            bool rtok = movedown_selectcell(-1);
            isnotloading = true;
            dataGridView1.Focus();
            if (rtok)
            {
                // bj is the next movable row below the moved block. If it lies past the last
                // visible row, the view scrolls so that bj becomes the bottom row. Example: fidx
                // 10 and 20 displayed rows give maxidx 29; bj 31 sets fidx to 31 - 20 + 1 = 12.
                int bj = fix_index_except_fixchasi_down(scell_lastidx + 1);
                int dispmax = dataGridView1.DisplayedRowCount(true);
                int maxidx = dispmax + fidx - 1;
                if (bj > maxidx)
                {
                    fidx = bj - dispmax + 1;
                }
                // Setting the first displayed row throws for an index out of range or a hidden
                // row. Such failures are ignored and the view keeps its position.
                try
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = fidx;
                }
                catch { }
                // Only a successful move refreshes the delete-row button and month/day data and
                // raises the three change flags.
                set_dell_rowbutton();
                rowRetryCount--;
                load_month_day();
                data_changed = true;
                do_setchasi = true;
                data_changed_timesave = true;
            }
            stok = true;
        }

        private void button2_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the MouseLeave of both move buttons. Moves collected while now_changed is true
        /// are saved and reloaded here in one step, not on each click.
        /// </summary>
        private void button2_MouseLeave(object sender, EventArgs e)
        {
            if (now_changed)
            {
                // The selected cells are stored by column and row index so that the same positions
                // can be selected again after the reload.
                List<int> ccis = new List<int>(20);
                List<int> rrls = new List<int>(20);
                DataGridViewSelectedCellCollection secell = dataGridView1.SelectedCells;
                for (int i = 0; i < secell.Count; i++)
                {
                    ccis.Add(secell[i].ColumnIndex);
                    rrls.Add(secell[i].RowIndex);
                }


                // One connection serves both save_db and re_load_data. It is opened here and
                // closed only after both have run.
                OleDbConnection conn2 = new OleDbConnection(ConStr1);
                conn2.Open();

                save_db(conn2);
                Cursor.Current = Cursors.WaitCursor;
                re_load_data(conn2);
                conn2.Close();
                set_tonghap_sisu();

                // If a stored index no longer exists after the reload, the exception ends the
                // reselection early and the rest of the method still runs.
                try
                {
                    dataGridView1.ClearSelection();
                    for (int i = 0; i < ccis.Count; i++)
                    {
                        dataGridView1[ccis[i], rrls[i]].Selected = true;
                    }
                }
                catch { }

                // When set_ldb_fix(false) returns true, the form closes with reload_from set, and
                // the cursor is reset after Close returns.
                if (set_ldb_fix(false))
                {
                    reload_from = true;
                    Close();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        //수동으로 한 행씩 이동
        private bool moveup_selectcell(int upnum)
        {
            // Chooses the rows to move up and the row they go above. An upnum of -1 means the row
            // just above the first selected movable row; any other value names the target row
            // directly. Returns false with a message when nothing movable is selected or the
            // target would be above row 0.
            DataGridView dg = dataGridView1;
            List<int> i_defcolumrow = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            // Cells on fixed rows are deselected along the way, so only cells on movable rows stay
            // selected for the move.
            for (int i = 0; i < dgsc.Count; i++)
            {
                int j = dgsc[i].RowIndex;
                if (!i_defcolumrow.Contains(j))
                {
                    string t = is_hjg(j);
                    if (t == "")
                    {
                        i_defcolumrow.Add(j);
                    }
                    else
                    {
                        dgsc[i].Selected = false;
                    }
                }
            }
            // dgsc.Count is read from the collection taken before deselection. Cells that were
            // selected but all on fixed rows get the "cannot move" message; an empty selection
            // gets the "select first" message.
            if (i_defcolumrow.Count == 0)
            {
                if (dgsc.Count > 0)
                {
                    string s = "주제통합, 고정시간, 행사적용시간은 이동할 수가 없습니다.";
                    show_popup_message(s.TrimStart(','), kjuclass.Form1.image_selection.경고);
                }
                else
                {
                    show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.경고);
                }
                return false;
            }
            else
            {
                i_defcolumrow.Sort();
                // scell_fidx and scell_lastidx keep the first and last movable selected row from
                // before the move; button3_Click scrolls using scell_lastidx.
                scell_fidx = i_defcolumrow[0];
                scell_lastidx = i_defcolumrow[i_defcolumrow.Count - 1];
                int act_upnum = i_defcolumrow[0] - 1;
                if (upnum != -1)
                {
                    act_upnum = upnum;
                }
                if (act_upnum < 0)
                {
                    show_popup_message("더이상 위로 옮길 곳이 없습니다.", kjuclass.Form1.image_selection.경고);
                    return false;
                }
                // Rows to move are named by their xcolumn_ano text, not by row index, because the
                // sort in the grid methods changes row indices.
                List<string> mov_selected = new List<string>(i_defcolumrow.Count);
                foreach (int i in i_defcolumrow)
                {
                    mov_selected.Add(dg[xcolumn_ano, i].FormattedValue.ToString());
                }
                string t_uphang = dg[xcolumn_ano, act_upnum].FormattedValue.ToString();
                return moveup_gridview(xcolumn_idx, xcolumn_ano, mov_selected, t_uphang, dg);
            }
        }

        //up_ano기준으로 위로 한칸 올리기
        private bool moveup_gridview(string columidx, string column_ano, List<string> selectrows_ano, string up_ano, DataGridView dg)
        {
            // Moves the rows whose ano is in selectrows_ano to sit just above the row with ano
            // up_ano. Fixed rows are not reordered. The new order is written into the columidx
            // column, the grid is sorted on it, and the ano column is renumbered. The placeholder
            // new row is excluded from dgrc when AllowUserToAddRows is set.
            int dgrc = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
            {
                dgrc--;
            }
            // orderanolist holds, in grid order, the ano of each movable row that is not being
            // moved. orderidxlist holds the idx of every movable row, moved ones included. These
            // idx values are handed out again in the new order, so fixed rows keep their idx.
            List<string> orderanolist = new List<string>(dgrc);
            List<string> orderidxlist = new List<string>(dgrc);
            for (int i = 0; i < dgrc; i++)
            {
                if (is_hjg(i) == "")
                {
                    if (!selectrows_ano.Contains(dg[column_ano, i].FormattedValue.ToString()))
                    {
                        orderanolist.Add(dg[column_ano, i].FormattedValue.ToString());
                    }
                    orderidxlist.Add(dg[columidx, i].FormattedValue.ToString());
                }
            }
            int no_exceptnotpop = -1;
            // Starting at up_ano and counting down, finds the nearest ano that is neither being
            // moved nor on a fixed row; its position in orderanolist is the insertion point. The
            // loop stops after dgrc + 1 steps, so an empty search ends in the message below.
            // int.Parse needs ano values as integer text, which arrange_grid_ano_sun writes.
            int ixup = int.Parse(up_ano);
            for (int i = 0; i < dgrc + 1; i++)
            {
                if (!selectrows_ano.Contains(ixup.ToString()))
                {
                    int iy = orderanolist.IndexOf(ixup.ToString());
                    if (iy > -1)
                    {
                        no_exceptnotpop = iy;
                        break;
                    }
                }
                ixup--;
            }
            if (no_exceptnotpop < 0)
            {
                show_popup_message("더이상 위로 옮길 곳이 없습니다....", kjuclass.Form1.image_selection.경고);
                return false;
            }

            // Moved rows go in one after another at the insertion point, in their original order.
            // Example: anos 1 to 5, moving 3 and 4 above 2, gives [1,2,5] and then [1,3,4,2,5].
            for (int i = 0; i < selectrows_ano.Count; i++)
            {
                orderanolist.Insert(no_exceptnotpop, selectrows_ano[i]);
                no_exceptnotpop++;
            }

            // The k-th ano in the new order receives the k-th idx of the old order. Continuing the
            // example with idx values 1 to 5: ano 3 gets 2, ano 4 gets 3 and ano 2 gets 4, so the
            // sort gives the rows 1,3,4,2,5.
            for (int i = 0; i < dgrc; i++)
            {
                int j = orderanolist.IndexOf(dg[column_ano, i].FormattedValue.ToString());
                if (j >= 0)
                {
                    dg[columidx, i].Value = orderidxlist[j];
                }
            }
            // After sorting on idx, the ano column is renumbered to match the new positions, and
            // now_changed marks the grid as needing a save.
            dg.Sort(dg.Columns[columidx], System.ComponentModel.ListSortDirection.Ascending);

            arrange_grid_ano_sun(column_ano, dg);

            now_changed = true;
            return true;
        }

        /// <summary>
        /// Mirror of moveup_selectcell. The default target is the row below the last selected
        /// movable row, and it must not be past the last data row; the placeholder new row is not
        /// counted.
        /// </summary>
        private bool movedown_selectcell(int upnum)
        {
            DataGridView dg = dataGridView1;
            List<int> i_defcolumrow = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            for (int i = 0; i < dgsc.Count; i++)
            {
                int j = dgsc[i].RowIndex;
                if (!i_defcolumrow.Contains(j))
                {
                    string t = is_hjg(j);
                    if (t == "")
                    {
                        i_defcolumrow.Add(j);
                    }
                    else
                    {
                        dgsc[i].Selected = false;
                    }
                }
            }
            if (i_defcolumrow.Count == 0)
            {
                if (dgsc.Count > 0)
                {
                    string s = "주제통합, 고정진도, 행사적용시간은 이동할 수가 없습니다.";
                    show_popup_message(s, kjuclass.Form1.image_selection.경고);
                }
                else
                {
                    show_popup_message("이동시킬 셀을 먼저 선택해 주세요.", kjuclass.Form1.image_selection.경고);
                }
                return false;
            }
            else
            {
                i_defcolumrow.Sort();
                scell_fidx = i_defcolumrow[0];
                scell_lastidx = i_defcolumrow[i_defcolumrow.Count - 1];
                int act_upnum = i_defcolumrow[i_defcolumrow.Count - 1] + 1;
                if (upnum != -1)
                {
                    act_upnum = upnum;
                }
                int maxi = dg.Rows.Count;
                if (dg.AllowUserToAddRows)
                {
                    maxi--;
                }

                if (act_upnum > maxi - 1)
                {
                    show_popup_message("더이상 아래로 옮길 곳이 없습니다.", kjuclass.Form1.image_selection.경고);
                    return false;
                }
                List<string> mov_selected = new List<string>(i_defcolumrow.Count);
                foreach (int i in i_defcolumrow)
                {
                    mov_selected.Add(dg[xcolumn_ano, i].FormattedValue.ToString());
                }
                string t_uphang = dg[xcolumn_ano, act_upnum].FormattedValue.ToString();
                return movedown_gridview(xcolumn_idx, xcolumn_ano, mov_selected, t_uphang, dg);
            }
        }

        /// <summary>
        /// Mirror of moveup_gridview. The search for the target steps upward through ano numbers,
        /// and the moved rows are inserted after the target, not before it.
        /// </summary>
        private bool movedown_gridview(string columidx, string column_ano, List<string> selectrows_ano, string up_ano, DataGridView dg)
        {
            int dgrc = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
            {
                dgrc--;
            }
            List<string> orderanolist = new List<string>(dgrc);
            List<string> orderidxlist = new List<string>(dgrc);
            for (int i = 0; i < dgrc; i++)
            {
                if (is_hjg(i) == "")
                {
                    if (!selectrows_ano.Contains(dg[column_ano, i].FormattedValue.ToString()))
                    {
                        orderanolist.Add(dg[column_ano, i].FormattedValue.ToString());
                    }
                    orderidxlist.Add(dg[columidx, i].FormattedValue.ToString());
                }
            }
            int no_exceptnotpop = -1;
            int ixup = int.Parse(up_ano);
            // The search starts at up_ano and counts up; it finds the nearest ano below the
            // selection that is neither being moved nor on a fixed row.
            for (int i = 0; i < dgrc + 1; i++)//선택된 셀만큼 무한루프 회피
            {
                if (!selectrows_ano.Contains(ixup.ToString()))
                {
                    int iy = orderanolist.IndexOf(ixup.ToString());
                    if (iy > -1)
                    {
                        no_exceptnotpop = iy;
                        break;
                    }
                }
                ixup++;
            }
            if (no_exceptnotpop < 0)
            {
                show_popup_message("더이상 아래로 옮길 곳이 없습니다.", kjuclass.Form1.image_selection.경고);
                return false;
            }

            // Example: anos 1 to 5, moving 2 and 3 below 4. orderanolist is [1,4,5] with 4 at
            // position 1, so 2 goes in at 2 and 3 at 3, giving [1,4,2,3,5]. With idx values 1 to
            // 5, the grid sorts to 1,4,2,3,5.
            for (int i = 0; i < selectrows_ano.Count; i++)
            {
                orderanolist.Insert(no_exceptnotpop + 1, selectrows_ano[i]);
                no_exceptnotpop++;
            }

            for (int i = 0; i < dgrc; i++)
            {
                int j = orderanolist.IndexOf(dg[column_ano, i].FormattedValue.ToString());
                if (j >= 0)
                {
                    dg[columidx, i].Value = orderidxlist[j];
                }
            }
            dg.Sort(dg.Columns[columidx], System.ComponentModel.ListSortDirection.Ascending);

            arrange_grid_ano_sun(column_ano, dg);

            now_changed = true;
            return true;
        }

        /// <summary>
        /// Renumbers the ano column 1, 2, 3 and so on in the current row order, so ano is always
        /// row index + 1 after a move. The move methods parse and step through these numbers.
        /// </summary>
        private void arrange_grid_ano_sun(string column_ano, DataGridView dg)
        {
            int dgrc = dg.Rows.Count;
            if (dg.AllowUserToAddRows)
            {
                dgrc--;
            }

            int sun = 1;
            for (int i = 0; i < dgrc; i++)
            {
                dg[column_ano, i].Value = sun.ToString();
                sun++;
            }
        }

        /// <summary>
        /// Records the current combo index, semester and selection on the undo stacks when aa is
        /// true, or on the redo stacks when it is false. Each call pushes exactly one entry onto
        /// each of the three stacks on that side, so the stacks stay in step.
        /// </summary>
        private void re_select_cells(bool aa)
        {

            if (aa)
            {
                stack_un2.Push(comboBox1.SelectedIndex);
                stack_un3.Push(get_hakgi());
            }
            else
            {
                stack_re2.Push(comboBox1.SelectedIndex);
                stack_re3.Push(get_hakgi());                
            }

            List<int> rowcol = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            if (dgsc.Count > 0)
            {
                for (int i = 0; i < dgsc.Count; i++)
                {
                    // Each selected cell becomes one integer built from conv_threeint of its row
                    // followed by conv_threeint of its column. The code below reads characters 1–3
                    // of a code's decimal text as the row and characters 5–7 as the column, so the
                    // codes need at least eight digits in that layout.
                    rowcol.Add(int.Parse(conv_threeint(dgsc[i].RowIndex) + conv_threeint(dgsc[i].ColumnIndex)));
                }
                rowcol.Sort();
                string s1 = rowcol[0].ToString();
                // The smallest code gives the first selected row, stored in rowErrorCount; the
                // largest code gives the last selected row, stored in rerr.
                rowErrorCount = int.Parse("" + s1[1] + s1[2] + s1[3]);
                string s2 = rowcol[rowcol.Count - 1].ToString();
                rerr = int.Parse("" + s2[1] + s2[2] + s2[3]);
                string rc1 = "" + s1[5] + s1[6] + s1[7];
                string rc2 = "" + s2[5] + s2[6] + s2[7];
                // The entry has the form "firstRow-lastRow-firstCol-lastCol-firstDisplayedRow".
                // Here the columns are those of the smallest and largest codes, not the column
                // range.
                int dfd = dataGridView1.FirstDisplayedScrollingRowIndex;
                if (aa)
                {
                    stack_un1.Push(rowErrorCount.ToString() + "-" + rerr.ToString() + "-" + rc1 + "-" + rc2 + "-" + dfd.ToString());
                }
                else
                {
                    stack_re1.Push(rowErrorCount.ToString() + "-" + rerr.ToString() + "-" + rc1 + "-" + rc2 + "-" + dfd.ToString());
                    
                }
            }
            else
            {
                // An empty selection still pushes an entry, "0-0-0-0-0", so the selection stack
                // stays in step with the combo and semester stacks.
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
        /// Same decoding as the overload above, but it only updates rowErrorCount and rerr and
        /// pushes nothing.
        /// </summary>
        private void re_select_cells()
        {
            List<int> rowcol = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            if (dgsc.Count > 0)
            {
                for (int i = 0; i < dgsc.Count; i++)
                {
                    rowcol.Add(int.Parse(conv_threeint(dgsc[i].RowIndex) + conv_threeint(dgsc[i].ColumnIndex)));
                }
                rowcol.Sort();
                string s1 = rowcol[0].ToString();
                rowErrorCount = int.Parse("" + s1[1] + s1[2] + s1[3]);
                string s2 = rowcol[rowcol.Count - 1].ToString();
                rerr = int.Parse("" + s2[1] + s2[2] + s2[3]);
            }
        }

        /// <summary>
        /// Header clicks (row or column -1) are ignored. For cell clicks, the method keeps a
        /// multi-cell selection when the press lands inside it, and otherwise moves the selection
        /// to the clicked cell. It then records that cell as the tracked cell and enables the
        /// grid's context menu.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                isfirstclick = false;
            }

            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // A right press with at most one cell selected selects the clicked cell and
                // deselects the previously tracked cell, so the single selection moves to where
                // the menu opens.
                if (dataGridView1.SelectedCells.Count < 2 && e.Button == MouseButtons.Right)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                    if (e.RowIndex != rowRetryCount || e.ColumnIndex != cellCounter)
                    {
                        // The tracked indices can point past the current rows; the exception that
                        // causes is ignored.
                        try
                        {
                            dataGridView1.Rows[rowRetryCount].Cells[cellCounter].Selected = false;
                        }
                        catch { }
                    }
                }
                else
                {
                    // The clicked cell is looked up among the selected cells using the same
                    // row/column codes as re_select_cells.
                    List<int> rowcol = new List<int>();
                    DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
                    for (int i = 0; i < dgsc.Count; i++)
                    {
                        rowcol.Add(int.Parse(conv_threeint(dgsc[i].RowIndex) + conv_threeint(dgsc[i].ColumnIndex)));
                    }

                    if (!rowcol.Contains(int.Parse(conv_threeint(e.RowIndex) + conv_threeint(e.ColumnIndex))))
                    {
                        foreach (DataGridViewCell selectedCell in dataGridView1.SelectedCells)
                        {
                            // With Shift held, the existing selection is kept and the clicked cell
                            // is added to it.
                            if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                            {
                                selectedCell.Selected = false;
                            }
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                    }
                }
                rowRetryCount = e.RowIndex;
                cellCounter = e.ColumnIndex;
                contextMenuStrip2.Enabled = true;
                // This is reachable only for a press with a button other than left, because a left
                // press cleared isfirstclick above. Focus goes to the label and back to the grid.
                if (isfirstclick && rowRetryCount == 0)
                {
                    label.Focus();
                    dataGridView1.Focus();
                }
            }
            else 
            {
                try
                {
                    dataGridView1.Rows[rowRetryCount].Cells[cellCounter].Selected = false;
                    contextMenuStrip2.Enabled = false;
                }
                catch { }
            }
        }


        private bool ctrl_pressed()
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A click that leaves exactly one cell selected makes that cell the tracked cell used by
        /// dataGridView1_CellMouseDown.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 1)
            {
                rowRetryCount = e.RowIndex;
                cellCounter = e.ColumnIndex;
            }
        }

        /// <summary>
        /// Rebuilds the context-menu state after every mouse release on the grid.
        /// </summary>
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            set_contextmenu_all();
        }

        /// <summary>
        /// First resets the menu to a base state: the three content items are hidden, paste is off
        /// and the rest are on. It then narrows that state by selection, clipboard content,
        /// semester, fixed rows and topic grouping.
        /// </summary>
        private void set_contextmenu_all()
        {
            내용지우기ToolStripMenuItem.Visible = 내용짤라내기ToolStripMenuItem.Visible = 내용채우기ToolStripMenuItem.Visible = false;
            붙여넣기ToolStripMenuItem.Enabled = false;
            행추가해서붙여넣기ToolStripMenuItem.Enabled = false;
            복사하기ToolStripMenuItem.Enabled = true;
            내용지우기ToolStripMenuItem.Enabled = true;
            내용짤라내기ToolStripMenuItem.Enabled = true;
            내용채우기ToolStripMenuItem.Enabled = true;
            선택된셀삭ToolStripMenuItem.Enabled = true;
            제ToolStripMenuItem.Enabled = true;
            선택된행아래에행추가ToolStripMenuItem.Enabled = true;
            다른학기로보내기ToolStripMenuItem.Enabled = true;
            차시늘리기ToolStripMenuItem.Enabled = true;
            다음차시와합치기ToolStripMenuItem.Enabled = true;
            이전차시와합치기ToolStripMenuItem.Enabled = true;
            선택행짤라내기ToolStripMenuItem.Enabled = true;
            선택된셀아래에행추가ToolStripMenuItem.Enabled = true;
            진도수정재구성ToolStripMenuItem.Enabled = true;
            // Paste is enabled only when cells are selected and the clipboard holds HTML or text.
            if (dataGridView1.SelectedCells.Count != 0)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null && (iData.GetDataPresent(DataFormats.Html) || iData.GetDataPresent(DataFormats.Text))) // Mono gives null for an empty clipboard
                {
                    붙여넣기ToolStripMenuItem.Enabled = true;
                    행추가해서붙여넣기ToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                복사하기ToolStripMenuItem.Enabled = false;
                내용지우기ToolStripMenuItem.Enabled = false;
                내용짤라내기ToolStripMenuItem.Enabled = false;
                내용채우기ToolStripMenuItem.Enabled = false;
                선택된셀삭ToolStripMenuItem.Enabled = false;
                제ToolStripMenuItem.Enabled = false;
                선택된행아래에행추가ToolStripMenuItem.Enabled = false;
            }
            // The helpers run in this order: set_jujae_contextmenu only disables items, so running
            // it after the two helpers that enable merge and send keeps its limits for fixed rows
            // in force.
            set_send_contextmenu_text();
            set_hapchigi_contextmenu();
            set_jujae_contextmenu();
            set_gojungjindo_contextmenu();

            // Hidden after every helper has run, so this item never shows, whatever its enabled
            // state.
            행추가해서붙여넣기ToolStripMenuItem.Visible = false;

            // When isjundam is true, this item keeps whatever enabled state it already had.
            if (!isjundam)
            {
                if (get_jujaetonghal_senolist().Count == 0)
                {
                    주제통합에서제외ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    주제통합에서제외ToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The send item's label and arrow icon point to the other semester than the one checked.
        /// The item is enabled only when cells are selected and ismain is true.
        /// </summary>
        private void set_send_contextmenu_text()
        {
            if (radioButton_hak1.Checked)
            {
                다른학기로보내기ToolStripMenuItem.Text = "2학기로 보내기";
                다른학기로보내기ToolStripMenuItem.Image = img(@".\imag\arr_forward");
            }
            else
            {
                다른학기로보내기ToolStripMenuItem.Text = "1학기로 보내기";
                다른학기로보내기ToolStripMenuItem.Image = img(@".\imag\arr_back");
            }

            if (dataGridView1.SelectedCells.Count != 0 && ismain)
            {
                다른학기로보내기ToolStripMenuItem.Enabled = true;
            }
            else
            {
                다른학기로보내기ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Splitting and merging act on one movable row. Two movable rows enable the merge-selected
        /// item, and more than one disables split and both merge-with-neighbour items.
        /// </summary>
        private void set_hapchigi_contextmenu()
        {
            if (dataGridView1.SelectedCells.Count < 1)
            {
                차시늘리기ToolStripMenuItem.Enabled = false;
                다음차시와합치기ToolStripMenuItem.Enabled = false;
                이전차시와합치기ToolStripMenuItem.Enabled = false;
            }
            else
            {
                List<int> rowtemp = new List<int>();
                DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
                for (int i = 0; i < dgsc.Count; i++)
                {
                    int j = dgsc[i].RowIndex;
                    if (!rowtemp.Contains(j))
                    {
                        if (is_hjg(j) == "")
                        {
                            rowtemp.Add(j);
                        }
                    }
                }
                rowtemp.Sort();
                if (rowtemp.Count == 2)
                {
                    선택한차시합치기감축ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    선택한차시합치기감축ToolStripMenuItem.Enabled = false;
                }

                if (rowtemp.Count > 1)
                {
                    차시늘리기ToolStripMenuItem.Enabled = false;
                    다음차시와합치기ToolStripMenuItem.Enabled = false;
                    이전차시와합치기ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // With zero or one movable rows, the row of the first selected cell decides;
                    // it may itself be fixed, and set_jujae_contextmenu later disables these items
                    // in that case.
                    int rowidx = dataGridView1.SelectedCells[0].RowIndex;
                    if (rowidx < 0)
                    {
                        차시늘리기ToolStripMenuItem.Enabled = false;
                        다음차시와합치기ToolStripMenuItem.Enabled = false;
                        이전차시와합치기ToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        차시늘리기ToolStripMenuItem.Enabled = true;
                        다음차시와합치기ToolStripMenuItem.Enabled = true;
                        이전차시와합치기ToolStripMenuItem.Enabled = true;
                        int temp1 = fix_index_except_fixchasi_up(rowidx - 1);
                        int temp2 = fix_index_except_fixchasi_down(rowidx + 1);
                        int maxlen = dataGridView1.RowCount - 1;
                        string hjgtype = dataGridView1["Column1", rowidx].FormattedValue.ToString();
                        string hjgtype2 = dataGridView1["Column2", rowidx].FormattedValue.ToString();

                        string nmhjgtype = "ロ";
                        if (temp1 != -1)
                        {
                            nmhjgtype = dataGridView1["Column1", temp1].FormattedValue.ToString();
                            string nmhjgtype2 = dataGridView1["Column2", temp1].FormattedValue.ToString();
                        }
                        string nexthjgtype = "ヲ";
                        if (temp2 != -1)
                        {
                            nexthjgtype = dataGridView1["Column1", temp2].FormattedValue.ToString(); ;
                            string nexthjgtype2 = dataGridView1["Column2", temp2].FormattedValue.ToString(); ;
                        }
                        // There is nothing to merge with before the first row or after the last
                        // row (RowCount - 1).
                        if (rowidx == 0)
                        {
                            이전차시와합치기ToolStripMenuItem.Enabled = false;
                        }
                        if (rowidx == maxlen)
                        {
                            다음차시와합치기ToolStripMenuItem.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the limits for fixed rows. Rows can't be added below the selection when the row
        /// right below is fixed, and most editing items are disabled when any selected row is
        /// fixed.
        /// </summary>
        private void set_jujae_contextmenu()
        {
            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }
            int rowidx = dataGridView1.SelectedCells[0].RowIndex;

            List<int> rowi = new List<int>();

            bool hndff = false;
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                rowi.Add(dataGridView1.SelectedCells[i].RowIndex);
            }
            // rowi has one entry per selected cell, duplicates kept. After the descending sort,
            // rowi[0] is the lowest selected row.
            rowi.Sort();
            rowi.Reverse();
            if (rowi[0] < dataGridView1.Rows.Count - 1)
            {
                if (is_hjg(rowi[0] + 1) != "")
                {
                    선택된행아래에행추가ToolStripMenuItem.Enabled = false;
                    선택된셀아래에행추가ToolStripMenuItem.Enabled = false;
                    행추가해서붙여넣기ToolStripMenuItem.Enabled = false;
                }
            }

            hndff = false;
            for (int i = 0; i < rowi.Count; i++)
            {
                if (is_hjg(rowi[i]) != "")
                {
                    hndff = true;
                    break;
                }
            }
            if (hndff)
            {
                다른학기로보내기ToolStripMenuItem.Enabled = false;
                차시늘리기ToolStripMenuItem.Enabled = false;
                다음차시와합치기ToolStripMenuItem.Enabled = false;
                이전차시와합치기ToolStripMenuItem.Enabled = false;
                제ToolStripMenuItem.Enabled = false;
                선택된셀삭ToolStripMenuItem.Enabled = false;
                선택행짤라내기ToolStripMenuItem.Enabled = false;
                행추가해서붙여넣기ToolStripMenuItem.Enabled = false;
                내용지우기ToolStripMenuItem.Enabled = false;
                내용짤라내기ToolStripMenuItem.Enabled = false;
                내용채우기ToolStripMenuItem.Enabled = false;
                진도수정재구성ToolStripMenuItem.Enabled = false;
                붙여넣기ToolStripMenuItem.Enabled = false;
                // Because rowi counts cells, Count == 1 means exactly one selected cell. In that
                // case editing progress stays available even on a fixed row.
                if (rowi.Count == 1)
                {
                    진도수정재구성ToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Both items start disabled. A selected movable row (is_hjg "") enables fixing the date,
        /// and a selected row whose is_hjg is "3" enables releasing the fix. Any other value
        /// enables neither.
        /// </summary>
        private void set_gojungjindo_contextmenu()
        {
            날짜고정시키기ToolStripMenuItem.Enabled = false;
            날짜진도고정해제ToolStripMenuItem.Enabled = false;
            if (dataGridView1.SelectedCells.Count < 1)
            {
                return;
            }
            int rowidx = dataGridView1.SelectedCells[0].RowIndex;
            if (rowidx < 0)
            {
                return;
            }

            bool lngubun = false;
            bool lngubun2 = false;
            List<int> rowi = new List<int>();
            DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
            for (int j = 0; j < dgsc.Count; j++)
            {
                int i = dgsc[j].RowIndex;
                if (!rowi.Contains(i))
                {
                    rowi.Add(i);
                    string s = is_hjg(i);
                    if (s == "")
                    {
                        lngubun = 날짜고정시키기ToolStripMenuItem.Enabled = true;
                    }
                    else if (s == "3")
                    {
                        lngubun2 = 날짜진도고정해제ToolStripMenuItem.Enabled = true;
                    }

                    // The scan stops once both items are enabled, since later rows can change
                    // nothing.
                    if (lngubun & lngubun2)
                    {
                        break;
                    }
                }
            }
        }

        private void paste_html()
        {
            paste_html(false);
        }

        /// <summary>
        /// Pastes an HTML table from the clipboard starting at the first selected cell. If there is
        /// no table, it falls back to paste_text. With copyall, pasting starts at column 1 and a
        /// header row is dropped.
        /// </summary>
        private void paste_html(bool copyall)
        {
            islinebreak = false;

            string resultstring = "";
            IDataObject iData = Clipboard.GetDataObject();
            // The HTML bytes are decoded as UTF-8. Without HTML on the clipboard, resultstring
            // stays empty and the text branch below is taken.
            if (iData.GetDataPresent(DataFormats.Html))
            {
                byte[] htmlBytes = Class1.GetHtml(iData);
                resultstring = System.Text.Encoding.UTF8.GetString(htmlBytes);
            }

            // Tags are put in lower case so that the fixed-case searches below match markup
            // written in either case.
            resultstring = resultstring.Replace("<TABLE", "<table");
            resultstring = resultstring.Replace("</TABLE>", "</table>");
            if (resultstring.Contains("</table>"))
            {
                // Keeps only the first table: from the first "<table" through the end of the first
                // "</table>", which is 8 characters long.
                resultstring = resultstring.Substring(resultstring.IndexOf("<table"));
                resultstring = resultstring.Substring(0, resultstring.IndexOf("</table>") + 8);
                resultstring = resultstring.Replace("</TR>", "</tr>");
                resultstring = resultstring.Replace("</TD>", "</td>");
                resultstring = resultstring.Replace("</P>", "</p>");
                resultstring = resultstring.Replace("<P>", "<p>");
                resultstring = resultstring.Replace("<BR>", "<br>");

                //총 몇칸인지 셈
                string cooo = resultstring.Remove(resultstring.IndexOf("</tr>"));
                // maxcolumn is the number of cells in the first row. Example:
                // "<tr><td>a</td><td>b</td><td>c</td></tr>" gives 3. Every later row is assumed to
                // have the same width.
                int maxcolumn = 0;
                while (cooo.IndexOf("</td>") != -1)
                {
                    maxcolumn++;
                    cooo = cooo.Remove(cooo.IndexOf("</td>"), 5);
                }

                List<string> stcoclip = new List<string>();
                // One string per cell, row after row, with line breaks inside a cell kept.
                stcoclip = get_list_by_tap(resultstring);

                // With copyall, a first row of 11 cells starting "영역", "단원", or of 10 cells
                // starting "단원", "학습내용" (spaces ignored), is a header. Its maxcolumn entries are
                // removed.
                if (copyall)
                {
                    if (maxcolumn == 11)
                    {
                        if (stcoclip.Count >= 11)
                        {
                            if (stcoclip[0] == "영역" && stcoclip[1] == "단원")
                            {
                                for (int i = 0; i < maxcolumn; i++)
                                {
                                    stcoclip.RemoveAt(0);//영역
                                }
                            }
                        }
                    }
                    else if (maxcolumn == 10)
                    {
                        if (stcoclip.Count >= 10)
                        {
                            if (stcoclip[0] == "단원" && stcoclip[1].Replace(" ","") == "학습내용")
                            {
                                for (int i = 0; i < maxcolumn; i++)
                                {
                                    stcoclip.RemoveAt(0);
                                }
                            }
                        }
                    }
                }

                // The smallest cell code gives the starting row (ntru) and column (nyou), decoded
                // the same way as in re_select_cells.
                List<int> rowcol = new List<int>();
                DataGridViewSelectedCellCollection dgsc = dataGridView1.SelectedCells;
                for (int i = 0; i < dgsc.Count; i++)
                {
                    rowcol.Add(int.Parse(conv_threeint(dgsc[i].RowIndex) + conv_threeint(dgsc[i].ColumnIndex)));
                }
                rowcol.Sort();

                paste_rows_other();
                string s1 = rowcol[0].ToString();
                int ntru = int.Parse("" + s1[1] + s1[2] + s1[3]);
                int nyou = int.Parse("" + s1[5] + s1[6] + s1[7]);

                // A Riff entry equal to the marker string checked here makes the paste start at
                // column 1, just as copyall does.
                if (iData.GetDataPresent(DataFormats.Riff) && (string)iData.GetData(DataFormats.Riff) == "レ999レ")
                {
                    nyou = 1;
                }

                if (copyall)
                {
                    nyou = 1;
                }
                int stcocli = 0;

                // Each pass pastes one clipboard row. find_downidx_except_fixchasi_fromidx picks
                // the grid row for it starting from ntru, and a negative result ends the paste.
                for (int i = 0; i < stcoclip.Count; i = i + maxcolumn)
                {
                    ntru = find_downidx_except_fixchasi_fromidx(ntru);
                    if (ntru < 0)
                    {
                        break;
                    }
                    if (ntru >= 0 && ntru < dataGridView1.Rows.Count)
                    {
                        for (int j = 0; j < maxcolumn; j++)
                        {
                            // An exception on a cell, such as a column index past the last column,
                            // sets islinebreak, and the paste goes on with the next cell.
                            try
                            {
                                // gumsa_count gives the text to write into the column. A result of
                                // "ロ" skips the cell, as do a fixed row or a hidden column.
                                string gumsas_count = gumsa_count(nyou + j, stcoclip[stcocli]);
                                if (gumsas_count != "ロ")
                                {
                                    if (is_hjg(ntru) == "")
                                    {
                                        if (dataGridView1.Columns[nyou + j].Visible)
                                        {
                                            try
                                            {
                                                // Empty, null and "&nbsp;" cells clear the target.
                                                // Every cell written is tinted Beige to mark it as
                                                // pasted.
                                                if (stcoclip[stcocli] != "" && stcoclip[stcocli] != null && stcoclip[stcocli] != "&nbsp;")
                                                {
                                                    dataGridView1.Rows[ntru].Cells[nyou + j].Value = gumsas_count;
                                                    dataGridView1.Rows[ntru].Cells[nyou + j].Style.BackColor = Color.Beige;
                                                }
                                                else
                                                {
                                                    dataGridView1.Rows[ntru].Cells[nyou + j].Value = "";
                                                    dataGridView1.Rows[ntru].Cells[nyou + j].Style.BackColor = Color.Beige;
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                            catch { islinebreak = true; }
                            // stcocli advances for every column, written or skipped, so it stays
                            // aligned with the cell list.
                            stcocli++;
                        }
                    }
                    ntru++;
                    
                }
                if (islinebreak)
                {
                    islinebreak = false;
                    return;
                }
            }
            else
            {
                // Without an HTML table, the clipboard is pasted as text. Any failure there shows
                // the format message.
                try
                {
                    paste_text();
                }
                catch
                {
                    MessageBox.Show("형식에 맞는 데이터가 존재하지 않습니다.");
                }
            }
        }

        /// <summary>
        /// Splits the clipboard's plain text into cells. The text is first cut at every tab and
        /// line break; then the pieces get_rnnum_idx marks as in-cell line breaks are joined back
        /// to the piece before them with "\r\n".
        /// </summary>
        private List<string> get_list_by_tap(string doc)
        {
            List<int> rnnum_idx = get_rnnum_idx(doc);
            // Line breaks at both ends are trimmed, then CRLF, LF and tab all become the separator
            // ヲ, so row ends, cell ends and breaks inside a cell all split the text.
            List<string> list2 = new List<string>(Clipboard.GetText().TrimStart('\r').TrimStart('\n').TrimEnd('\n').TrimEnd('\r').TrimEnd('\n').TrimEnd('\r').Replace("\r\n", "ヲ").Replace("\n", "ヲ").Replace("\t", "ヲ").Split('ヲ'));
            string ntrn = "";
            // Example: for the table A | B1<br>B2 | C, get_rnnum_idx returns [2]. If the plain
            // text splits into A, B1, B2, C, then B2 is joined with "\r\n", and the result is A,
            // "B1\r\nB2", C.
            for (int i = 0; i < list2.Count; i++)
            {
                if (rnnum_idx.Contains(i))
                {
                    ntrn += "\r\n" + list2[i];
                }
                else if (i == 0)
                {
                    ntrn += list2[i];
                }
                else
                {
                    ntrn += "ヲ" + list2[i];
                }
            }
            return new List<string>(ntrn.Split('ヲ'));
        }

        /// <summary>
        /// Returns the piece indices in the split plain text where a line break inside a cell
        /// starts a new piece. rowidx counts one piece per cell plus one per extra line. Any
        /// exception ends the scan and returns the indices found so far.
        /// </summary>
        private List<int> get_rnnum_idx(string doc)
        {
            List<int> rtnlist = new List<int>();
            int rowidx = 0;
            try
            {
                // findnum is the number of parts a one-line cell splits into. It is 2 when the
                // first cell contains "</p>", because a trailing "</p>" leaves an empty part. It
                // is 1 otherwise.
                int findnum = 2;
                bool firstrm = true;
                foreach (string value4 in doc.Replace("</td>", "ロ").Split('ロ'))
                {
                    if (value4 == "")
                    {
                        continue;
                    }
                    if (firstrm && !value4.Contains("</p>"))
                    {
                        findnum = 1;
                    }
                    firstrm = false;
                    // Every part past findnum is an extra line, so its piece index is recorded as
                    // an in-cell break.
                    string[] skdf = value4.Replace("</p>", "ヲ").Replace("<br>", "ヲ").Split('ヲ');
                    if (skdf.Length > findnum)
                    {
                        for (int i = 0; i < skdf.Length - findnum; i++)
                        {
                            rowidx++;
                            rtnlist.Add(rowidx);
                        }
                    }

                    // This counts the cell's own first piece.
                    rowidx++;
                }
            }
            catch { }
            return rtnlist;
        }
    }
}
