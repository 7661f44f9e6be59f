/*
 * Handles the main grid's editing commands (paste with row insertion, clear, cut, fill), the
 * file-snapshot undo and redo built on them, the sample grid filled from other databases, and the
 * renumbering of the scs/sct columns. Most editing commands follow the same order:
 * re_select_cells, then backup_temp to copy the database files into back_dir, then the change,
 * then a save or reload and the shared flags data_changed and closeok plus the changed-subject
 * list. Snapshots are named by redo_current, which only grows, and their serials are kept in
 * undo_db and redo_db, each capped at db_saved_maxinum. Undo and redo restore a snapshot's files,
 * then restore the semester, combo boxes and selection from stack_un2/stack_un1 or
 * stack_re2/stack_re1, and reload the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Net.Sockets;
using System.Data;
using Microsoft.Win32;
using System.Drawing;
using System.Media;


using System.Data.SqlClient;
using System.Resources;

namespace dravalio.schoolmaster.edjindo2_form3
{
    public partial class edjindo : Form
    {
        private void 행추가해서붙여넣기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Column indexes of every selected cell, sorted so slices[0] and the last entry give
            // the leftmost and rightmost columns reselected at the end; at least one cell must be
            // selected, since slices[0] is read unconditionally.
            List<int> slices = new List<int>();
            System.Windows.Forms.DataGridViewSelectedCellCollection data3 = dataGridView1.SelectedCells;

            for (int i = 0; i < data3.Count; i++)
            {
                slices.Add(data3[i].ColumnIndex);
            }
            slices.Sort();

            // Number of rows to insert: one per table row in HTML clipboard data, one for plain
            // text, zero when the clipboard holds neither.
            int count_copy = 0;

            IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            if (iData.GetDataPresent(DataFormats.Html))
            {
                String html = (String)iData.GetData(DataFormats.Html);
                // Lowercased so that "<TR" and "<tr" are counted alike.
                html = html.ToLower();
                if (html.Contains("</table>"))
                {
                    // Drops everything before the first table, such as the HTML clipboard header,
                    // so only table markup is counted.
                    html = html.Substring(html.IndexOf("<table"));
                    html = html.Replace("</span>", "");
                    html = html.Replace("<o:p>", "");
                    html = html.Replace("</o:p>", "");
                    html = html.Replace("</p>", "");
                };

                String pattern = "<tr";
                int atindex = 0;
                while (html.IndexOf(pattern, atindex) != -1)
                {
                    // Each hit moves the search three characters past the match, so each "<tr" is
                    // counted once; a copied block of three table rows gives count_copy = 3.
                    count_copy++; atindex = html.IndexOf(pattern, atindex) + 3;
                }
            }
            else if (iData.GetDataPresent(DataFormats.Text))
            {
                // Plain text counts as a single row.
                count_copy = 1;
            }
            /***************************************************************/

            re_select_cells(true);
            // The snapshot is taken before any insert, so one undo step brings back the table as
            // it was before the whole paste.
            backup_temp();

            // New rows go in just below the selection (rerr + 1), the row the selected columns
            // are reselected on further down; the table is this form's (ConStrc). The grid is not
            // reloaded between the inserts, so each goes in before the same row, after the last.
            int inserrow = rerr + 1;
            //이번페이지 화면진도표에 추가하기
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();
            // For all but the last insert the open connection is shared; before the last one Conn
            // is closed and the overload without a connection is used. E.g. count_copy 3 gives two
            // inserts through Conn and a third through insert_row(inserrow); count_copy 0 inserts
            // nothing.
            for (int k = 0; k < count_copy; k++)
            {
                if (k < count_copy - 1)
                {
                    insert_row(inserrow, Conn);
                }
                else
                {
                    Conn.Close();
                    insert_row(inserrow);
                }
            }
            // Conn may already be closed here; closing an OleDbConnection again has no effect.
            Conn.Close();

            dataGridView1.ClearSelection();
            // Reselects the same column span on row rerr + 1 before past_nobackup runs.
            for (int i = slices[0]; i <= slices[slices.Count - 1]; i++)
            {
                dataGridView1.Rows[rerr + 1].Cells[i].Selected = true;
            }

            data_changed = true;
            add_changed_subjlist(get_tablename());
            closeok = false;
            past_nobackup();
            set_past_cell_color();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Turns an index into a four-character code with a leading "1" and the index zero-padded
        /// to three digits: 7 gives "1007", 42 gives "1042", 123 gives "1123". The leading "1"
        /// keeps the padding zeros when the code is parsed as a number in set_selected_rows.
        /// </summary>
        private string conv_threeint(int aa)
        {
            //데이터그리드뷰의 선택부분을 정렬을 위함 라인, 3칸으로 뽑아냄
            string bb = "1" + aa.ToString();

            if (aa < 10) bb = "100" + aa.ToString(); else if (aa < 100) bb = "10" + aa.ToString();

            return bb;
        }

        private void 내용지우기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Column 0 is always taken out of the selection first, so it is never cleared; if
            // nothing else stays selected the command does nothing.
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1.Rows[i].Cells[0].Selected = false;

            if (dataGridView1.SelectedCells.Count == 0) return;

            re_select_cells(true);
            // Snapshot before any cell changes, so undo returns to the content as it was.
            backup_temp();

            // isnotloading stays false from here until save_db has run.
            isnotloading = false;

            DataGridViewSelectedCellCollection data3 = dataGridView1.SelectedCells;
            for (int i = 0; i < data3.Count; i++)
            {
                // Only cells in rows whose Column17 is empty are cleared; other rows keep their
                // content.
                if (dataGridView1["Column17", data3[i].RowIndex].FormattedValue.ToString() == "")
                {
                    data3[i].Value = ""; //지움
                }
            }
            // Runs on the edited grid before save_db, so it sees the cleared cells.
            set_chasi_with_gridview();

            save_db();
            isnotloading = true;
            data_changed = true;
            add_changed_subjlist(get_tablename());
            //진도표의 내용을 변경했을때 파일을 거짓으로 한다 후에 저장할때 참으로 바꿈
            closeok = false;
            set_sample_color();
            set_toolstrip_label();
            // Skipped when comboBox2 shows "전체".
            if (comboBox2.Text != "전체") set_yungyuk_afterpast();
        }

        /// <summary>
        /// Same sequence as the clear command, except that the selection is copied first and the
        /// row guard is the xcolumn_spi column instead of Column17.
        /// </summary>
        private void 내용짤라내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1.Rows[i].Cells[0].Selected = false;

            if (dataGridView1.SelectedCells.Count == 0) return;

            re_select_cells(true);

            backup_temp();

            isnotloading = false;
            // Runs before the loop below, while the selected cells still hold their values.
            copy_select_html();

            DataGridViewSelectedCellCollection data3 = dataGridView1.SelectedCells;
            for (int i = 0; i < data3.Count; i++)
            {
                if (dataGridView1[xcolumn_spi, data3[i].RowIndex].FormattedValue.ToString() == "")
                {
                    data3[i].Value = ""; //지움

                }
            }
            set_chasi_with_gridview();

            save_db();
            isnotloading = true;
            data_changed = true;
            add_changed_subjlist(get_tablename());
            //진도표의 내용을 변경했을때 파일을 거짓으로 한다 후에 저장할때 참으로 바꿈
            closeok = false;
            set_sample_color();
            set_toolstrip_label();
            if (comboBox2.Text != "전체") set_yungyuk_afterpast();
        }

        private void 내용채우기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1.Rows[i].Cells[0].Selected = false;

            if (dataGridView1.SelectedCells.Count == 0) return;

            isnotloading = false;

            // Only a Yes result takes a snapshot and changes cells; set_chasi_with_gridview and
            // save_db below run whatever the dialog returns.
            popup_contex_chaugi popup = new popup_contex_chaugi();
            if (popup.ShowDialog() == DialogResult.Yes)
            {
                re_select_cells(true);
                backup_temp();
                string jpoint = popup.Jpoint;

                // Reset so each kind of warning in gumsa_count appears at most once per fill.
                jo1 = jo2 = jo3 = jo4 = jo5 = jo6 = jo7 = jo8 = jo9 = true;

                DataGridViewSelectedCellCollection data3 = dataGridView1.SelectedCells;
                for (int i = 0; i < data3.Count; i++)
                {
                    // Checked per cell by its column; e.g. filling "abcd" into the y_haegahch
                    // column fails its 3-character limit, so those cells are left as they were.
                    if (gumsa_count(data3[i].ColumnIndex, jpoint) && dataGridView1[xcolumn_spi, data3[i].RowIndex].FormattedValue.ToString() == "")
                    {
                        // A null or empty text clears the cell.
                        if (jpoint == "" || jpoint == null) data3[i].Value = "";
                        else data3[i].Value = jpoint;
                    }
                }
            }
            popup.Dispose();
            set_chasi_with_gridview();

            save_db();
            isnotloading = true;
            data_changed = true;
            add_changed_subjlist(get_tablename());
            //진도표의 내용을 변경했을때 파일을 거짓으로 한다 후에 저장할때 참으로 바꿈
            closeok = false;
            set_sample_color();
            if (comboBox2.Text != "전체") set_yungyuk_afterpast();
            set_toolstrip_label();
            if (comboBox2.Text != "전체") set_yungyuk_afterpast();
        }
        /// <summary>
        /// Returns whether text bb may go into column aa: false when it exceeds the column's length
        /// limit or, for the y_youyeong column, when it is not one of the four listed area names.
        /// Each failure kind shows its message only while its jo flag is true and then clears the
        /// flag, so a batch warns once per kind; columns outside the switch have no limit because
        /// dd stays -1.
        /// </summary>
        private bool gumsa_count(int aa, string bb)
        {
            bool cc = true;
            int dd = -1;
            string ee = "";
            bool ff = true;

            int ssp = bb.Length;

            switch (aa)
            {
                case (int)columns.y_youyeong:
                    dd = 50;
                    if (dd < ssp) { ee = "영역은 5글자 이내여야 합니다."; ff = jo1; jo1 = false; }
                    break;
                case (int)columns.y_jubjae:
                    dd = 50;
                    if (dd < ssp) { ee = "학습주제는50글자 이내여야 합니다."; ff = jo2; jo2 = false; }
                    break;
                case (int)columns.y_hwaldoubse:
                    dd = 100;
                    if (dd < ssp) { ee = "활동내용은 100글자 이내여야 합니다."; ff = jo3; jo3 = false; }
                    break;
                case (int)columns.y_haegahch:
                    dd = 3;
                    if (dd < ssp) { ee = "해당차시는 3글자 이내여야 합니다."; ff = jo4; jo4 = false; }
                    break;
                case (int)columns.y_hapchaseee:
                    dd = 3;
                    if (dd < ssp) { ee = "전체차시는 3글자 이내여야 합니다."; ff = jo5; jo5 = false; }
                    break;
                case (int)columns.y_jebigoojacco:
                    dd = 80;
                    if (dd < ssp) { ee = "준비물은 80글자 이내여야 합니다."; ff = jo6; jo6 = false; }
                    break;
                case (int)columns.y_biigo:
                    dd = 50;
                    if (dd < ssp) { ee = "비고는 50글자 이내여야 합니다."; ff = jo7; jo7 = false; }
                    break;
                case (int)columns.y_juzeeu:
                    dd = 100;
                    if (dd < ssp) { ee = "주제어는 100글자 이내여야 합니다."; ff = jo9; jo9 = false; }
                    break;
            }

            // dd >= 0 excludes columns without a limit; the message itself was chosen in the
            // switch.
            if (dd >= 0 && dd < ssp)
            {
                cc = false;
                if (ee != "" & ff) MessageBox.Show(ee);
            }

            // Also applies to text that passed the length check and rejects an empty string, so
            // clearing y_youyeong cells through the fill command leaves them unchanged.
            if (aa == (int)columns.y_youyeong && bb != "자율활동" && bb != "동아리활동" && bb != "진로활동" && bb != "봉사활동")
            {
                // jo8 is read before being cleared, so only the first rejection in a batch shows
                // the message.
                bool ff2 = jo8; cc = jo8 = false;
                if (ff2) MessageBox.Show("  영역이 잘못되었습니다. 영역이 맞는지 확인해주세요. ");
            }
            return cc;
        }

        /// <summary>
        /// Editing commands in this file take their undo snapshot through here.
        /// </summary>
        private void backup_temp()
        {
            backup_db_undoredo();
        }

        /// <summary>
        /// Grid data errors get no reaction; with a handler attached, DataGridView does not show
        /// its own error dialog.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Clears the four selection stacks and empties the snapshot folder; does nothing while
        /// stok is false, which set_form_after_undo and set_form_after_redo use while they change
        /// the semester and combo boxes. With the stacks empty, set_undo_redo_button disables both
        /// buttons.
        /// </summary>
        private void clear_undoredo_stack()
        {
            if (stok)
            {
                stack_re1.Clear(); stack_re2.Clear(); stack_un1.Clear(); stack_un2.Clear();
                set_undo_redo_button();

                // Failures deleting or recreating the folder are ignored; backup_first_db then
                // runs on it again.
                try
                {
                    Directory.Delete(back_dir, true);
                    Directory.CreateDirectory(back_dir);
                }
                catch { }

                backup_first_db();
            }
        }

        /// <summary>
        /// Records a snapshot serial; once the list holds more than db_saved_maxinum entries, the
        /// oldest snapshot's files (one per entry of backup_file_arr, named serial_index in
        /// back_dir) are deleted and its serial dropped. With a limit of 20, the 21st push removes
        /// undo_db[0].
        /// </summary>
        private void push_undo(int db_serial)
        {
            undo_db.Add(db_serial);
            if (db_saved_maxinum < undo_db.Count)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    File.Delete(back_dir + undo_db[0].ToString() + "_" + i.ToString());
                }
                undo_db.RemoveAt(0);
            }
        }
        /// <summary>
        /// Same trimming as push_undo, applied to redo_db.
        /// </summary>
        private void push_redo(int db_serial)
        {
            redo_db.Add(db_serial);
            if (db_saved_maxinum < redo_db.Count)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    File.Delete(back_dir + redo_db[0].ToString() + "_" + i.ToString());
                }
                redo_db.RemoveAt(0);
            }
        }
        /// <summary>
        /// Takes the most recent serial; the list must not be empty, which the enable flag checked
        /// by the mouse handlers ensures.
        /// </summary>
        private int pop_undo()
        {
            int bb = undo_db.Count - 1; int aa = undo_db[bb]; undo_db.RemoveAt(bb);
            return aa;
        }
        private int pop_redo()
        {
            int bb = redo_db.Count - 1; int aa = redo_db[bb]; redo_db.RemoveAt(bb);
            return aa;
        }

        /// <summary>
        /// Copies each file in backup_file_arr to back_dir + redo_current + "_" + index,
        /// overwriting; back_dir is joined by plain concatenation, so it must end in a path
        /// separator. E.g. redo_current 7 with two files gives "7_0" and "7_1".
        /// </summary>
        private void copydb_to_backup_undoredo()
        {
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string todirdb;
                todirdb = back_dir + redo_current.ToString() + "_" + i.ToString();
                File.Copy(backup_file_arr[i], todirdb, true);
            }
        }

        /// <summary>
        /// Same as copydb_to_backup_undoredo, but reads the files from the bin3 folder relative to
        /// the working directory.
        /// </summary>
        private void copydb_to_backup_undoredo2()
        {
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string todirdb;
                todirdb = back_dir + redo_current.ToString() + "_" + i.ToString();
                File.Copy("bin3\\" + backup_file_arr[i], todirdb, true);
            }
        }

        /// <summary>
        /// Copies each file of a snapshot back over its database file and deletes the copy, so a
        /// snapshot can be restored once only.
        /// </summary>
        private void copydb_from_backup_undoredo(string fromdirdb)
        {
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string fromdirdb2 = fromdirdb + "_" + i.ToString();
                File.Copy(fromdirdb2, backup_file_arr[i], true);
                File.Delete(fromdirdb2);
            }
        }

        /// <summary>
        /// Leaves back_dir existing; when the recursive delete throws, the error is ignored.
        /// </summary>
        private void backup_first_db()
        {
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
        }

        /// <summary>
        /// Snapshots the current database files under serial redo_current, records it for undo and
        /// advances the serial, so no two snapshots share a name.
        /// </summary>
        private void backup_db_undoredo()
        {   /*현재의 db를 백업함 */

            copydb_to_backup_undoredo();
            push_undo(redo_current);
            redo_current++;

            set_undo_redo_button();
            data_changed = true; add_changed_subjlist(get_tablename()); closeok = false;
            button_save.Enabled = true;
        }

        /// <summary>
        /// Same as backup_db_undoredo, but snapshots the files in bin3.
        /// </summary>
        private void backup_db_undoredo2()
        {   /*현재의 db를 백업함 */

            copydb_to_backup_undoredo2();
            push_undo(redo_current);
            redo_current++;

            set_undo_redo_button();
            data_changed = true; add_changed_subjlist(get_tablename()); closeok = false;
            button_save.Enabled = true;
        }

        /// <summary>
        /// Saves the current state as a redo snapshot, then restores the latest undo snapshot.
        /// Trace: redo_current 5, undo_db [3]; files copied to 5_*, 5 pushed to redo_db, 3 popped
        /// and its files restored and deleted, redo_current 6; undo_db is now empty, so the
        /// restored state is saved again as 6 into undo_db and redo_current becomes 7.
        /// </summary>
        private void do_undo()
        {
            set_form_pre_undo();
            copydb_to_backup_undoredo();
            push_redo(redo_current);
            int aa = pop_undo();
            string todirdb = back_dir + aa.ToString();
            copydb_from_backup_undoredo(todirdb);
            redo_current++;
            // Keeps undo_db from ending empty after an undo, so the state just restored is itself
            // kept as a snapshot.
            if (undo_db.Count == 0)
            {
                copydb_to_backup_undoredo();
                push_undo(redo_current);
                redo_current++;
            }
            set_form_after_undo();
        }
        /// <summary>
        /// Mirror of do_undo with the two lists swapped, without refilling redo_db when it runs
        /// out.
        /// </summary>
        private void do_redo()
        {
            set_form_pre_redo();
            copydb_to_backup_undoredo();
            push_undo(redo_current);
            int aa = pop_redo();
            string todirdb = back_dir + aa.ToString();
            copydb_from_backup_undoredo(todirdb);
            redo_current++;
            set_form_after_redo();
        }

        /// <summary>
        /// Undo is offered only when both undo_db and stack_un1 are non-empty, and redo only when
        /// redo_db and stack_re1 are; the flags set here are what the mouse handlers check before
        /// acting.
        /// </summary>
        private void set_undo_redo_button()
        {
            int db_now = 0; //0인경우가 기본, 1인경우 마지막 실제 db를 가리킴
            if (undo_db.Count > db_now && stack_un1.Count > 0)
            {
                picturebox_undo_enable = true;
                pictureBox_undo.Image = edjindo2_form3.Properties.Resources.blue17_back;
                label1.Enabled = true;
            }
            else
            {
                picturebox_undo_enable = false;
                pictureBox_undo.Image = edjindo2_form3.Properties.Resources.blue17_back_b7;
                label1.Enabled = false;
            }
            if (redo_db.Count > 0 && stack_re1.Count > 0)
            {
                picturebox_redo_enable = true;
                pictureBox_redo.Image = edjindo2_form3.Properties.Resources.blue17_next;
                label2.Enabled = true;
            }
            else
            {
                picturebox_redo_enable = false;
                pictureBox_redo.Image = edjindo2_form3.Properties.Resources.blue17_next_b7;
                label2.Enabled = false;
            }
        }

        private void set_form_pre_undo()
        {
            re_select_cells(false);
        }
        private void set_form_pre_redo()
        {
            re_select_cells(true);
        }
        /// <summary>
        /// Restores the view kept for the undo step. stack_un2 holds "semester-comboBox2
        /// index-comboBox_hakyun index", e.g. "2-3-0" checks radioButton_hak2 and selects indexes 3
        /// and 0. stack_un1 holds "startRow-endRow-startCol-endCol-firstVisibleRow", e.g.
        /// "4-6-2-3-0" selects rows 4 to 6 in columns 2 to 3 and scrolls row 0 to the top.
        /// </summary>
        private void set_form_after_undo()
        {
            try
            {
                // stok is false while the controls change, so clear_undoredo_stack does nothing
                // meanwhile; a parse or index error skips the rest of this block.
                stok = false;
                string[] data = stack_un2.Pop().Split('-');
                if (hakgii() != data[0])
                {
                    // Any value other than "1" selects the second semester.
                    if (data[0] == "1") radioButton_hak1.Checked = true; else radioButton_hak2.Checked = true;
                }
                int index_com2 = int.Parse(data[1]);
                if (comboBox2.SelectedIndex != index_com2) comboBox2.SelectedIndex = index_com2;
                index_com2 = int.Parse(data[2]);
                if (comboBox_hakyun.SelectedIndex != index_com2) comboBox_hakyun.SelectedIndex = index_com2;

            }
            catch { }

            stok = true;
            // The grid is reloaded from the restored files before the selection is applied.
            load_data();
            dataGridView1.Rows[0].Cells[0].Selected = false;
            // Outside any try: stack_un1 must hold an entry, which set_undo_redo_button requires
            // before undo is enabled.
            string[] data2 = stack_un1.Pop().Split('-');
            int sr = int.Parse(data2[0]);
            int er = int.Parse(data2[1]);
            int sc = int.Parse(data2[2]);
            int ec = int.Parse(data2[3]);
            try
            {
                for (int i = sr; i <= er; i++)
                {
                    for (int j = sc; j <= ec; j++)
                    {
                        try
                        {
                            // Cells outside the reloaded grid are skipped one by one.
                            dataGridView1.Rows[i].Cells[j].Selected = true;
                        }
                        catch { }
                    }
                }
            }
            catch { }
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = int.Parse(data2[4]);
            }
            catch { }

            set_sample_color();
            set_toolstrip_label();
            data_changed = true; add_changed_subjlist(get_tablename()); closeok = false;
        }

        /// <summary>
        /// Same as set_form_after_undo, using stack_re2 and stack_re1.
        /// </summary>
        private void set_form_after_redo()
        {
            try
            {
                stok = false;
                string[] data = stack_re2.Pop().Split('-');
                if (hakgii() != data[0])
                {
                    if (data[0] == "1") radioButton_hak1.Checked = true; else radioButton_hak2.Checked = true;
                }
                int index_com2 = int.Parse(data[1]);
                if (comboBox2.SelectedIndex != index_com2) comboBox2.SelectedIndex = index_com2;
                index_com2 = int.Parse(data[2]);
                if (comboBox_hakyun.SelectedIndex != index_com2) comboBox_hakyun.SelectedIndex = index_com2;
            }
            catch { }

            stok = true;
            load_data();
            dataGridView1.Rows[0].Cells[0].Selected = false;
            string[] data2 = stack_re1.Pop().Split('-');
            int sr = int.Parse(data2[0]);
            int er = int.Parse(data2[1]);
            int sc = int.Parse(data2[2]);
            int ec = int.Parse(data2[3]);
            try
            {
                for (int i = sr; i <= er; i++)
                {
                    for (int j = sc; j <= ec; j++)
                    {
                        try
                        {
                            dataGridView1.Rows[i].Cells[j].Selected = true;
                        }
                        catch { }
                    }
                }
            }
            catch { }
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = int.Parse(data2[4]);
            }
            catch { }

            set_sample_color();
            set_toolstrip_label();
            data_changed = true; add_changed_subjlist(get_tablename()); closeok = false;
        }

        /// <summary>
        /// Shows only the pressed image; the undo itself happens on MouseUp.
        /// </summary>
        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = edjindo2_form3.Properties.Resources.blue17_back_c;
            }
        }

        /// <summary>
        /// Refreshes first, so the hover image appears only when undo is currently possible.
        /// </summary>
        private void pictureBox_undo_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = edjindo2_form3.Properties.Resources.blue17_back_m;
            }
        }

        /// <summary>
        /// Undo runs on release over the picture box, then the images are refreshed.
        /// </summary>
        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                do_undo();
            }
            set_undo_redo_button();
        }

        private void pictureBox_undo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Redo counterparts of the undo picture handlers above, with the same press, hover,
        /// release and leave behaviour.
        /// </summary>
        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = edjindo2_form3.Properties.Resources.blue17_next_c;
            }
        }

        private void pictureBox_redo_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = edjindo2_form3.Properties.Resources.blue17_next_m;
            }
        }

        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                do_redo();
            }
            set_undo_redo_button();
        }

        private void pictureBox_redo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// The text label works like the undo picture: red while pressed, undo on release, black
        /// again.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = edjindo2_form3.Properties.Resources.blue17_back_c;
                label1.ForeColor = Color.Red;
            }
        }

        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                label1.ForeColor = Color.Black;
                do_undo();
                set_undo_redo_button();
            }
        }

        /// <summary>
        /// Redo counterpart of the label handlers for undo.
        /// </summary>
        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = edjindo2_form3.Properties.Resources.blue17_next_c;
                label2.ForeColor = Color.Red;
            }
        }

        private void label2_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                label2.ForeColor = Color.Black;
                do_redo();
                set_undo_redo_button();
            }
        }

        /// <summary>
        /// Turns a grade digit "1" to "6" into the condition " and yN = '1'"; any other input
        /// returns "1".
        /// </summary>
        private string year_sql(string aa)
        {
            string bb = "1";
            if (aa == "1") bb = " and y1 = '1'";
            else if (aa == "2") bb = " and y2 = '1'";
            else if (aa == "3") bb = " and y3 = '1'";
            else if (aa == "4") bb = " and y4 = '1'";
            else if (aa == "5") bb = " and y5 = '1'";
            else if (aa == "6") bb = " and y6 = '1'";

            return bb;
        }
        /// <summary>
        /// Maps a one-character key to its full area name, e.g. "자" to "자율활동"; unknown keys give an
        /// empty string.
        /// </summary>
        private string conv_yukfull(string aa)
        {
            string bb = "";
            switch (aa)
            {
                case "자": bb = "자율활동"; break;
                case "동": bb = "동아리활동"; break;
                case "봉": bb = "봉사활동"; break;
                case "진": bb = "진로활동"; break;
                case "안": bb = "안전한생활"; break;
            }
            return bb;
        }
        /// <summary>
        /// Fills dataGridView2 by binding a DataTable read through ConStr2; returns at once when
        /// stokk is false or ee_goga is true. The table is named by comboBox1's text, "자율활동" when
        /// empty; rows need y_h '0' or the current semester, and when comboBox_hakyun is not on
        /// index 0 the first character of its text picks the grade column, e.g. text starting with
        /// "3" adds y3 = '1'.
        /// </summary>
        private void load_data2_old()
        {
            if (!stokk) return; if (ee_goga) return;
            string school_gubun_str = comboBox1.Text; if (school_gubun_str == "") school_gubun_str = "자율활동";
            string Query1;
            Query1 = "Select sno, sgs, sdan, ssub, sjun, stjun, sgt, sp_t, y_st, y_r, ayoung" + " From " + school_gubun_str + " where y_h in ('0', '" + hakgii() + "') order by sdan, sun, sno ";
            if (comboBox_hakyun.SelectedIndex != 0)
            {
                Query1 = "Select sno, sgs, sdan, ssub, sjun, stjun, sgt, sp_t, y_st, y_r, ayoung" + " From " + school_gubun_str + " where y_h in ('0', '" + hakgii() + "') and y" + comboBox_hakyun.Text[0].ToString() + " = '1' order by sdan, sun, sno ";
            }
            Ada2 = new OleDbDataAdapter(Query1, ConStr2);
            dt2 = new DataTable("dtt2");
            Ada2.Fill(dt2);
            dataGridView2.DataSource = dt2;
            try
            {
                // Drops the first-cell selection; on an empty grid the exception is ignored.
                dataGridView2.Rows[0].Cells[0].Selected = false;
            }
            catch { }
        }

        /// <summary>
        /// Refills dataGridView2 row by row from changche.mdb with the same filter as
        /// load_data2_old; the select list follows the grid's column order, since each reader row
        /// is added by position.
        /// </summary>
        private void load_data2()
        {
            // No grade text yet: the grid is left as it is.
            if (comboBox_hakyun.Text == "") return;

            dataGridView2.Rows.Clear();

            string school_gubun_str = comboBox1.Text;
            OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche.mdb");
            Conn2.Open();

            string Query1 = "Select sno, sgs, sdan, ssub, stjun, sjun, sgt, sp_t, ayoung, y_st, y_r" + " From " + school_gubun_str + " where y_h in ('0', '" + hakgii() + "') order by sdan, sun, sno ";
            if (comboBox_hakyun.SelectedIndex != 0)
            {
                Query1 = "Select sno, sgs, sdan, ssub, stjun, sjun, sgt, sp_t, ayoung, y_st, y_r" + " From " + school_gubun_str + " where y_h in ('0', '" + hakgii() + "') and y" + comboBox_hakyun.Text[0].ToString() + " = '1' order by sdan, sun, sno ";
            }
            OleDbCommand cmm4 = new OleDbCommand(Query1, Conn2);
            OleDbDataReader reader4 = cmm4.ExecuteReader();
            while (reader4.Read())
            {
                dataGridView2.Rows.Add(new object[] { reader4[0].ToString(), reader4[1].ToString(), reader4[2].ToString(), reader4[3].ToString(), reader4[4].ToString(), reader4[5].ToString(), reader4[6].ToString(), reader4[7].ToString(), reader4[8].ToString(), reader4[9].ToString(), reader4[10].ToString() });
            }
            reader4.Close();

            // Extra rows from sjall1.mdb are added only for the 자율활동 table when the grade text
            // starts with "전" or "1"; their last two cells are fixed to "1".
            if (school_gubun_str == "자율활동")
            {
                if (comboBox_hakyun.Text[0].ToString() == "전" || comboBox_hakyun.Text[0].ToString() == "1")
                {
                    try
                    {
                        // The table name comes from the jiyuk key of usd.ini, or from jiyuk2 when
                        // jiyuk is "개인"; any failure here leaves just the changche.mdb rows.
                        string gogak = inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk");
                        if (gogak == "개인") gogak = inicls.IniControl.getIni(".\\usd.ini", "login", "jiyuk2");

                        OleDbConnection Conn4 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall1.mdb");
                        Conn4.Open();

                        OleDbCommand cmm3 = new OleDbCommand("Select sno, sgs, sdan, ssub, stjun, sjun, sgt, sp_t, ayoung" + " From " + gogak + " where stjun = '입학 초기 적응활동' order by sno", Conn4);
                        OleDbDataReader reader3 = cmm3.ExecuteReader();
                        while (reader3.Read())
                        {
                            dataGridView2.Rows.Add(new object[] { reader3[0].ToString(), reader3[1].ToString(), reader3[2].ToString(), reader3[3].ToString(), reader3[4].ToString(), reader3[5].ToString(), reader3[6].ToString(), reader3[7].ToString(), reader3[8].ToString(), "1", "1" });
                        }
                        reader3.Close();
                        Conn4.Close();
                    }
                    catch { }
                }
            }
            Conn2.Close();
            dataGridView2.ClearSelection();
        }

        /// <summary>
        /// Shades sample rows already in use: a dataGridView2 row turns Lavender when its column 3
        /// text equals Column2 of any main-grid row, otherwise White. E.g. if one main row has
        /// Column2 "X", every sample row whose column 3 is "X" is shaded.
        /// </summary>
        private void set_sample_color()
        {
            // The main grid's last row is left out of the comparison.
            int totalrow1 = dataGridView1.Rows.Count - 1;

            List<string> hh = new List<string>(totalrow1);
            for (int i = 0; i < totalrow1; i++)
            {
                hh.Add(dataGridView1["Column2", i].FormattedValue.ToString());
            }
            int totalrow2 = dataGridView2.Rows.Count;
            for (int i = 0; i < totalrow2; i++)
            {
                if (hh.Contains(dataGridView2.Rows[i].Cells[3].FormattedValue.ToString()))
                {
                    dataGridView2.Rows[i].DefaultCellStyle.BackColor = Color.Lavender;
                }
                else
                {
                    dataGridView2.Rows[i].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// The chosen table is stored in smm.ini (section subjindo, key changsam) before the sample
        /// grid is reloaded and recoloured.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            inicls.IniControl.setIni(".\\smm.ini", "subjindo", "changsam", comboBox1.Text);
            load_data2();
            set_sample_color();
            dataGridView2.Focus();
        }

        /// <summary>
        /// Row colours are reapplied after a column header click.
        /// </summary>
        private void dataGridView2_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            set_sample_color();
        }

        /// <summary>
        /// Finds the first and last selected row in row-major order: each cell becomes an
        /// eight-digit number from conv_threeint(row) + conv_threeint(column), e.g. row 5, column
        /// 12 gives 10051012, so sorting orders by row, then column. Digits 1 to 3 of the smallest
        /// and largest give first_rowindex and last_roeindex. Needs at least one selected cell and
        /// indexes below 1000.
        /// </summary>
        private void set_selected_rows()
        {
            List<int> list1 = new List<int>();
            DataGridViewSelectedCellCollection data3 = dataGridView1.SelectedCells;
            for (int i = 0; i < data3.Count; i++)
            {
                list1.Add(int.Parse(conv_threeint(data3[i].RowIndex) + conv_threeint(data3[i].ColumnIndex)));
            }
            list1.Sort();
            string a1 = list1[0].ToString();
            first_rowindex = int.Parse(a1[1].ToString() + a1[2].ToString() + a1[3].ToString());
            string a2 = list1[list1.Count - 1].ToString();
            last_roeindex = int.Parse(a2[1].ToString() + a2[2].ToString() + a2[3].ToString());
        }

        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            send_ex_jindo();
        }

        /// <summary>
        /// Appends the selected sample row as a new record in the table named by comboBox2, then
        /// reloads the main grid over the same connection. Returns when dataGridView2 has no
        /// selected row; the first selected cell's row is used.
        /// </summary>
        private void send_ex_jindo()
        {
            if (dataGridView2.SelectedRows.Count == 0) return;
            int tn_r = dataGridView2.SelectedCells[0].RowIndex;
            int idxfir_row = dataGridView1.FirstDisplayedScrollingRowIndex;

            isnotloading = false;

            re_select_cells(true);
            backup_temp();
            //데이터그리드 뷰 2번에서 클릭한 디비의 데이터를 한줄 만들어서
            //데이터베이스에 입력후 다시 로드시킴
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();
            string sp1 = "";
            string sno = "";
            // Only the first row is read, which in descending order carries the largest sp1; that
            // value goes through conv_sp1add for the new record.
            OleDbCommand cmm = new OleDbCommand("Select sp1, sno From " + comboBox2.Text + " order by sp1 desc", Conn);
            OleDbDataReader reader = cmm.ExecuteReader();
            while (reader.Read())
            {
                sp1 = reader[0].ToString();
                break;
            }
            reader.Close();

            string stjun = comboBox2.Text;
            string sgs = dataGridView2["Column10", tn_r].FormattedValue.ToString();
            string sdan = dataGridView2["Column11", tn_r].FormattedValue.ToString();
            string ssub = dataGridView2["Column12", tn_r].FormattedValue.ToString();
            string sjun = dataGridView2["Column14", tn_r].FormattedValue.ToString();
            string sp_t = dataGridView2["Column_spt", tn_r].FormattedValue.ToString();
            string ayoung = dataGridView2["Column17", tn_r].FormattedValue.ToString();
            string yst = dataGridView2["Column_yst", tn_r].FormattedValue.ToString();
            string yr = dataGridView2["Column_yr", tn_r].FormattedValue.ToString();

            // OleDb binds ? parameters by position, not by name, so the order of the AddWithValue
            // calls below decides which column gets each value; yysql() is spliced in for y1 to y6
            // and sno comes from get_snoadd.
            OleDbCommand add_gogak2 = new OleDbCommand("insert into " + stjun + " (sno, sp1, sgs, sdan, ssub, sjun, stjun, sp_t, y_h, y_st, y_r, y1, y2, y3, y4, y5, y6, ayoung) values(" + get_snoadd(sno).ToString() + ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " + yysql() + ", ?)", Conn);
            add_gogak2.Parameters.AddWithValue("?", conv_sp1add(sp1));
            add_gogak2.Parameters.AddWithValue("?", stjun);
            add_gogak2.Parameters.AddWithValue("?", sgs);
            add_gogak2.Parameters.AddWithValue("?", sdan);
            add_gogak2.Parameters.AddWithValue("?", sjun);
            add_gogak2.Parameters.AddWithValue("?", ssub);
            add_gogak2.Parameters.AddWithValue("?", sp_t);
            add_gogak2.Parameters.AddWithValue("?", hakgii());
            add_gogak2.Parameters.AddWithValue("?", yst);
            add_gogak2.Parameters.AddWithValue("?", yr);
            add_gogak2.Parameters.AddWithValue("?", ayoung);
            add_gogak2.ExecuteNonQuery();

            // Reloads while the connection is still open, then closes it.
            load_data(Conn);

            Conn.Close();
            
            isnotloading = true;
            data_changed = true;
            add_changed_subjlist(get_tablename());
            //진도표의 내용을 변경했을때 파일을 거짓으로 한다 후에 저장할때 참으로 바꿈
            closeok = false;
            set_sample_color();
            set_toolstrip_label();

            // Puts the current cell in column 3 of the next-to-last row, which needs at least two
            // rows; focus then goes back to dataGridView2 for the next pick.
            dataGridView1.CurrentCell = dataGridView1[3, dataGridView1.Rows.Count - 2];
            dataGridView2.Focus();
        }

        /// <summary>
        /// A right click on a data row selects it and opens contextMenuStrip5 at the cursor, 7
        /// pixels right and 10 up; header clicks (row -1) are ignored and any error is swallowed.
        /// </summary>
        private void dataGridView2_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    dataGridView2.Rows[e.RowIndex].Selected = true;
                    if (e.Button == MouseButtons.Right)
                    {   /*마우스를 누른곳으로 컨텍스를 보여준다 */

                        Point p_conframe = new Point(MousePosition.X + 7, MousePosition.Y - 10);
                        contextMenuStrip5.Show(p_conframe);
                    }
                }
            }
            catch { }
        }

        private void 진도표에넣기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            send_ex_jindo();
        }

        //차시처리용
        private void set_chasi_all(bool aa)
        {
            // Opens its own ConStr1 connection for the renumbering and closes it afterwards.
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            set_chasi_all(aa, Conn); Conn.Close();
        }
        /// <summary>
        /// Rebuilds scs and sct in table 창 for rows with sno up to total_datachasi: rows sharing
        /// the same non-empty sgs and sdan get scs 1..n in sno order and sct n, and a row missing
        /// either gets 1 and 1. E.g. rows 1, 2 and 5 with the same pair get scs 1, 2, 3 and sct 3.
        /// When aa is true the main grid is reloaded over the same connection.
        /// </summary>
        private void set_chasi_all(bool aa, OleDbConnection Conn)
        {
            // Commits any pending cell edit in the grid first.
            dataGridView1.EndEdit();
            string sgs = "", sdan = "", sno = "";
            List<string> snos = new List<string>(100);
            // Every row is cleared first; the loop treats rows with both fields empty as not yet
            // numbered.
            OleDbCommand cmm = new OleDbCommand("update 창 set scs ='', sct=''", Conn);
            cmm.ExecuteNonQuery();
            while (true)
            {
                // Each pass takes the lowest unnumbered sno and numbers at least that row, so the
                // loop ends once this query finds no rows.
                cmm = new OleDbCommand("Select sno, sgs, sdan From 창 where sno <= " + total_datachasi + " and scs = '' and sct = '' order by sno", Conn);
                OleDbDataReader reader = cmm.ExecuteReader();
                if (reader.HasRows == false) break;
                reader.Read();
                sgs = reader[1].ToString(); sdan = reader[2].ToString(); sno = reader[0].ToString();
                reader.Close();
                if (sgs != "" && sdan != "")
                {
                    cmm = new OleDbCommand("Select sno From 창 where  sno <= " + total_datachasi + " and sgs = ? and sdan = ?  order by sno", Conn);
                    cmm.Parameters.AddWithValue("?", sgs);
                    cmm.Parameters.AddWithValue("?", sdan);
                    reader = cmm.ExecuteReader();
                    snos.Clear();
                    while (reader.Read())
                    {
                        snos.Add(reader[0].ToString());
                    }
                    reader.Close();
                    int total = snos.Count;
                    if (total > 0)
                    {
                        for (int i = 1; i <= total; i++)
                        {
                            // Values are written as text, e.g. scs '2' and sct '3' for the second
                            // of three rows.
                            cmm = new OleDbCommand("update 창 set scs = '" + i + "', sct = '" + total + "' Where sno = " + snos[i - 1], Conn);
                            cmm.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    cmm = new OleDbCommand("update 창 set scs = '1', sct = '1' Where sno = " + sno, Conn);
                    cmm.ExecuteNonQuery();
                    
                }
            }

            if (aa)
            {
                load_data(Conn);

            }
        }
    }
}
