/*
 * Lets the user move timetable entries up or down, either one topic-integration row in
 * dataGridView1 (through do_drag_dg1) or one period in the full dataGridView2 grid (through
 * exchange_subj, which swaps the two records in two Jet databases). ee_subjedit_all chooses
 * between the two modes, and the same flag turns off the status-bar count label and the companion
 * pop_consj_Form refresh. In whole-grid mode, the first move of a burst takes a temporary backup
 * and sets updown_backup. When the mouse leaves the button, the backup is committed to undo/redo
 * and the flag is cleared. Every write sets db_changed and printapply. The file also builds
 * per-subject count strings from the tongnae and tong_h tables and opens several helper dialogs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;


using System.Collections.Generic;


namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        /// <summary>
        /// When the selected cell is in column 1, writes that row's Column_2 text as so_title to
        /// the record whose seno equals Column_7, and sets db_changed and printapply. Column_ilsu
        /// picks the table. Nothing happens while stok is false or when the selection indexes are
        /// negative. Only the first selected cell is looked at.
        /// </summary>
        private void edit_jujae_jindo_nae(OleDbConnection Conn)
        {
            // DieaseUpdateEventMethod clears stok while it reloads the grids and sets it again
            // afterwards, so edits raised during a reload are ignored.
            if (!stok)
            {
                return;
            }
            int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rowIndex < 0 || columnIndex < 0)
            {
                return;
            }
            if (columnIndex == 1)
            {
                label1.Focus();
                string formattedValue = dataGridView1["Column_ilsu", rowIndex].FormattedValue.ToString();
                string formattedValue2 = dataGridView1["Column_2", rowIndex].FormattedValue.ToString();
                fix_subjsave(dataGridView1["Column_3", rowIndex].FormattedValue.ToString());
                string formattedValue3 = dataGridView1["Column_7", rowIndex].FormattedValue.ToString();
                string cmdText = "";
                // A Column_ilsu of "4" or "6" sends the title to tong_h. Any other value,
                // including an empty one, sends it to tongnae.
                if (formattedValue == "4" || formattedValue == "6")
                {
                    cmdText = "update tong_h set so_title = ? where seno = ?";
                }
                else
                {
                    cmdText = "update tongnae set so_title = ? where seno = ?";
                }
                // The parameters are bound by position: the Column_2 text fills so_title and the
                // Column_7 value fills seno.
                create_command(cmdText, Conn, formattedValue2, formattedValue3).ExecuteNonQuery();
                db_changed = true;
                printapply = true;
            }
        }

        /// <summary>
        /// Builds a command whose values fill the "?" placeholders in the order they are passed.
        /// OleDb binds by position and ignores the "?" names. For example, create_command("update t
        /// set a = ? where b = ?", c, x, y) sets a to x for rows where b equals y. The caller
        /// executes the command.
        /// </summary>
        private static OleDbCommand create_command(string cmdText, OleDbConnection Conn, params object[] values)
        {
            OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn);
            foreach (object value in values)
            {
                oleDbCommand.Parameters.AddWithValue("?", value);
            }
            return oleDbCommand;
        }

        /// <summary>
        /// In whole-grid mode, moves the selected dataGridView2 period up and refreshes the
        /// companion form. Otherwise, moves the selected dataGridView1 row up.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (ee_subjedit_all)
            {
                move_up_allsubj();
                refresh_yunchasi_form("");
                return;
            }
            move_up_selected_one();
        }

        /// <summary>
        /// Finds the nearest row above the selection whose back color is neither event color and
        /// hands both indexes to do_drag_dg1. Rows are classed only by DefaultCellStyle.BackColor,
        /// so event rows are skipped over, not swapped. For example, if row 5 is selected, rows 4
        /// and 3 are event-colored and row 2 is plain, the call is do_drag_dg1(5, 2).
        /// </summary>
        private void move_up_selected_one()
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("위로 옮길려는 주제통합차시를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rowIndex < 0)
            {
                show_popup_message("위로 옮길려는 주제통합차시를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            Color color = dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor;
            // A row painted with either hangsa color is an event row and cannot move itself.
            if (color == hangsa_color_junil || color == hangsa_color)
            {
                show_popup_message("행사적용 차시는 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (rowIndex == 0)
            {
                show_popup_message("맨 위에 있는 차시이므로 더 이상 위로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            // num stays -1 until a movable target row is found.
            int num = -1;
            int num2 = rowIndex - 1;
            while (num2 >= 0 && num == -1)
            {
                color = dataGridView1.Rows[num2].DefaultCellStyle.BackColor;
                if (!(color == hangsa_color_junil) && !(color == hangsa_color))
                {
                    num = num2;
                    break;
                }
                num2--;
            }
            // Every row above the selection is event-colored, so there is no target.
            if (num == -1)
            {
                show_popup_message("더 이상 위로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            do_drag_dg1(rowIndex, num);
            // Selects the cell in the same column at the destination row. A following click reads
            // its position from the selection.
            dataGridView1[columnIndex, num].Selected = true;
        }

        private void button_down_Click(object sender, EventArgs e)
        {
            if (ee_subjedit_all)
            {
                move_down_allsubj();
                refresh_yunchasi_form("");
                return;
            }
            move_down_selected_one();
        }

        /// <summary>
        /// Mirror of move_up_selected_one that searches downward. For example, with row 2 selected
        /// and row 3 event-colored, the call is do_drag_dg1(2, 4) if row 4 is plain.
        /// </summary>
        private void move_down_selected_one()
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("아래로 옮길려는 주제통합차시를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rowIndex < 0)
            {
                show_popup_message("아래로 옮길려는 주제통합차시를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            Color color = dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor;
            if (color == hangsa_color_junil || color == hangsa_color)
            {
                show_popup_message("행사적용 차시는 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            // The last row has nowhere to go, so the method stops before searching.
            if (rowIndex == dataGridView1.Rows.Count - 1)
            {
                show_popup_message("맨 아래에 있는 차시이므로 더 이상 아래로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int num = -1;
            int num2 = rowIndex + 1;
            while (num2 < dataGridView1.Rows.Count && num == -1)
            {
                color = dataGridView1.Rows[num2].DefaultCellStyle.BackColor;
                if (!(color == hangsa_color_junil) && !(color == hangsa_color))
                {
                    num = num2;
                    break;
                }
                num2++;
            }
            if (num == -1)
            {
                show_popup_message("더 이상 아래로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            do_drag_dg1(rowIndex, num);
            dataGridView1[columnIndex, num].Selected = true;
        }

        /// <summary>
        /// Moves one period of the full grid up by swapping it with the nearest earlier movable
        /// period. A period can move only if Column2 is non-empty, it is not an event
        /// (is_hangsa_dv2), Column_sp1 is not "g" and Column7 is empty. The source must pass all
        /// four tests, and the target is the first row above that also passes them.
        /// </summary>
        private void move_up_allsubj()
        {
            if (dataGridView2.SelectedCells.Count == 0)
            {
                show_popup_message("위로 옮길려는 진도를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int rowIndex = dataGridView2.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView2.SelectedCells[0].ColumnIndex;
            if (rowIndex < 0)
            {
                show_popup_message("위로 옮길려는 진도를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column2", rowIndex].FormattedValue.ToString() == "")
            {
                show_popup_message("선택한 곳은 해당 과목이 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (is_hangsa_dv2(rowIndex))
            {
                show_popup_message("선택한 곳은 행사로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 행사설정에서 행사를 삭제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column_sp1", rowIndex].FormattedValue.ToString() == "g")
            {
                show_popup_message("선택한 곳은 고정진도로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 고정진도를 해제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column7", rowIndex].FormattedValue.ToString() != "")
            {
                show_popup_message("선택한 곳은 주제통합으로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 주제통합을 해제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (rowIndex == 0)
            {
                show_popup_message("맨 위에 있는 차시이므로 더 이상 위로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int num = -1;
            int num2 = rowIndex - 1;
            // The loop stops once num is set, so the nearest qualifying row above wins. For
            // example, with row 9 selected and row 8 failing a test, row 7 is chosen if it passes.
            while (num2 >= 0 && num == -1)
            {
                if (!is_hangsa_dv2(num2) && !(dataGridView2["Column_sp1", num2].FormattedValue.ToString() == "g") && !(dataGridView2["Column7", num2].FormattedValue.ToString() != "") && !(dataGridView2["Column2", num2].FormattedValue.ToString() == ""))
                {
                    num = num2;
                }
                num2--;
            }
            if (num == -1)
            {
                show_popup_message("위에 있는 곳은 고정된 시간이므로 더 이상 위로 옮길 수가 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            // Column2 holds each row's subject and Column6 its slot key. exchange_subj uses the
            // slot key as sgno in the subject tables and as anow in year_table.
            string formattedValue = dataGridView2["Column2", rowIndex].FormattedValue.ToString();
            string formattedValue2 = dataGridView2["Column6", rowIndex].FormattedValue.ToString();
            string formattedValue3 = dataGridView2["Column2", num].FormattedValue.ToString();
            string formattedValue4 = dataGridView2["Column6", num].FormattedValue.ToString();
            // Both connections use file names relative to the working directory. The swap and the
            // reload share these connections, so the reload sees the rows just written.
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            oleDbConnection.Open();
            OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + get_hakgi() + ".mdb");
            oleDbConnection2.Open();
            // The argument order is source subject, target subject, source key, target key.
            exchange_subj(formattedValue, formattedValue3, formattedValue2, formattedValue4, oleDbConnection, oleDbConnection2);
            reload_data_sj(true, oleDbConnection, oleDbConnection2);
            set_selected_jujae_color_jindo_datagridview2();
            oleDbConnection.Close();
            oleDbConnection2.Close();
            // Flags the data as changed after the connections are closed. The target row num then
            // becomes current and selected, so a following click starts from there.
            db_changed = true;
            printapply = true;
            dataGridView2.CurrentCell = dataGridView2["Column4", num];
            dataGridView2["Column4", num].Selected = true;
        }

        /// <summary>
        /// Mirror of move_up_allsubj that searches downward under the same four tests. There is no
        /// separate last-row check: if nothing below qualifies, num stays -1 and the "no more times
        /// below" message is shown.
        /// </summary>
        private void move_down_allsubj()
        {
            if (dataGridView2.SelectedCells.Count == 0)
            {
                show_popup_message("아래로 옮길려는 진도를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int rowIndex = dataGridView2.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView2.SelectedCells[0].ColumnIndex;
            if (rowIndex < 0)
            {
                show_popup_message("아래로 옮길려는 진도를 선택해 주세요.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column2", rowIndex].FormattedValue.ToString() == "")
            {
                show_popup_message("선택한 곳은 해당 과목이 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (is_hangsa_dv2(rowIndex))
            {
                show_popup_message("선택한 곳은 행사로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 행사설정에서 행사를 삭제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column_sp1", rowIndex].FormattedValue.ToString() == "g")
            {
                show_popup_message("선택한 곳은 고정진도로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 고정진도를 해제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            if (dataGridView2["Column7", rowIndex].FormattedValue.ToString() != "")
            {
                show_popup_message("선택한 곳은 주제통합으로 설정된 시간이라 시간을 옮길 수가 없습니다.\r\n시간을 옮기려면 먼저 주제통합을 해제해야 합니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            int num = -1;
            int num2 = rowIndex + 1;
            while (num2 < dataGridView2.Rows.Count && num == -1)
            {
                if (!is_hangsa_dv2(num2) && !(dataGridView2["Column_sp1", num2].FormattedValue.ToString() == "g") && !(dataGridView2["Column7", num2].FormattedValue.ToString() != "") && !(dataGridView2["Column2", num2].FormattedValue.ToString() == ""))
                {
                    num = num2;
                }
                num2++;
            }
            if (num == -1)
            {
                show_popup_message("아래에 옮길 수 있는 시간이 더 이상 없습니다.", kjuclass.Form1.image_selection.에러표시);
                return;
            }
            string formattedValue = dataGridView2["Column2", rowIndex].FormattedValue.ToString();
            string formattedValue2 = dataGridView2["Column6", rowIndex].FormattedValue.ToString();
            string formattedValue3 = dataGridView2["Column2", num].FormattedValue.ToString();
            string formattedValue4 = dataGridView2["Column6", num].FormattedValue.ToString();
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            oleDbConnection.Open();
            OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + get_hakgi() + ".mdb");
            oleDbConnection2.Open();
            exchange_subj(formattedValue, formattedValue3, formattedValue2, formattedValue4, oleDbConnection, oleDbConnection2);
            reload_data_sj(true, oleDbConnection, oleDbConnection2);
            set_selected_jujae_color_jindo_datagridview2();
            oleDbConnection.Close();
            oleDbConnection2.Close();
            db_changed = true;
            printapply = true;
            dataGridView2.CurrentCell = dataGridView2["Column4", num];
            dataGridView2["Column4", num].Selected = true;
        }

        /// <summary>
        /// Opens year_table.mdb and the sj&lt;ahakgi&gt;.mdb file, runs the swap on them and closes
        /// both. It returns the swap's result.
        /// </summary>
        private bool exchange_subj(string subj1, string subj2, string sgno1, string sgno2, string ahakgi)
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            oleDbConnection.Open();
            OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + ahakgi + ".mdb");
            oleDbConnection2.Open();
            bool result = exchange_subj(subj1, subj2, sgno1, sgno2, oleDbConnection, oleDbConnection2);
            oleDbConnection.Close();
            oleDbConnection2.Close();
            return result;
        }

        /// <summary>
        /// Swaps two periods: the record at key sgno1 in subj1's table and the one at sgno2 in
        /// subj2's table. Each takes the other's sgno and aweekt, and also its sno when both
        /// subjects share a table. Records are updated by sno2, which is not changed, so the second
        /// update still finds its row after the first. For example, A(sno 3, sgno S1, aweekt W1)
        /// and B(sno 4, sgno S2, aweekt W2) in one table become A(4, S2, W2) and B(3, S1, W1).
        /// Returns false before any write when no record exists at sgno1.
        /// </summary>
        private bool exchange_subj(string subj1, string subj2, string sgno1, string sgno2, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // The first swap of a burst takes a temporary backup. Later swaps skip it until
            // button_up_MouseLeave commits the backup and resets the flag.
            if (!updown_backup)
            {
                backup_bin_temp();
                updown_backup = true;
            }
            // Subjects that share one table map to the same name. For example, "바" and "슬" both
            // give "통", so their sno values are swapped too.
            string subjtablename = get_subjtablename(subj1);
            string subjtablename2 = get_subjtablename(subj2);
            string value = "";
            string value2 = "";
            string value3 = "";
            string value4 = "";
            string value5 = "";
            string value6 = "";
            string cmdText = "Select sno, aweekt, sno2 From " + subjtablename + " Where sgno = ?";
            OleDbDataReader oleDbDataReader = create_command(cmdText, Connsj, sgno1).ExecuteReader();
            // If several rows share the key, the last one read supplies the values.
            while (oleDbDataReader.Read())
            {
                value = oleDbDataReader[0].ToString();
                value2 = oleDbDataReader[1].ToString();
                value3 = oleDbDataReader[2].ToString();
            }
            oleDbDataReader.Close();
            // An empty target subject means the target slot has no subject record, so only its
            // aweekt is read from year_table by anow. value4 and value6 stay empty.
            if (subj2 != "")
            {
                cmdText = "Select sno, aweekt, sno2 From " + subjtablename2 + " Where sgno = ?";
                OleDbDataReader oleDbDataReader2 = create_command(cmdText, Connsj, sgno2).ExecuteReader();
                while (oleDbDataReader2.Read())
                {
                    value4 = oleDbDataReader2[0].ToString();
                    value5 = oleDbDataReader2[1].ToString();
                    value6 = oleDbDataReader2[2].ToString();
                }
                oleDbDataReader2.Close();
            }
            else
            {
                cmdText = "Select aweekt From year_table Where anow = ?";
                OleDbDataReader oleDbDataReader3 = create_command(cmdText, Conny, sgno2).ExecuteReader();
                while (oleDbDataReader3.Read())
                {
                    value5 = oleDbDataReader3[0].ToString();
                }
                oleDbDataReader3.Close();
            }
            if (value == "")
            {
                return false;
            }
            OleDbCommand updateCommand;
            // The tables match only when both subjects map to the same name. sno is exchanged only
            // then, because sno numbers are local to one table.
            if (subjtablename == subjtablename2)
            {
                cmdText = "update " + subjtablename + " set sno = ?, sgno = ?, aweekt = ? where sno2 = ?";
                updateCommand = create_command(cmdText, Connsj, value4, sgno2, value5, value3);
            }
            else
            {
                cmdText = "update " + subjtablename + " set sgno = ?, aweekt = ? where sno2 = ?";
                updateCommand = create_command(cmdText, Connsj, sgno2, value5, value3);
            }
            updateCommand.ExecuteNonQuery();
            // The second record is written only when a target subject exists. With an empty subj2,
            // the empty table name differs from the first one, so only sgno and aweekt are moved.
            if (subj2 != "")
            {
                if (subjtablename == subjtablename2)
                {
                    cmdText = "update " + subjtablename2 + " set sno = ?, sgno = ?, aweekt = ? where sno2 = ?";
                    updateCommand = create_command(cmdText, Connsj, value, sgno1, value2, value6);
                }
                else
                {
                    cmdText = "update " + subjtablename2 + " set sgno = ?, aweekt = ? where sno2 = ?";
                    updateCommand = create_command(cmdText, Connsj, sgno1, value2, value6);
                }
                updateCommand.ExecuteNonQuery();
            }
            // year_table records which subject sits at each anow slot. Its asubj values are
            // exchanged only when the two subjects differ. With an empty subj2, slot sgno1 gets ""
            // and slot sgno2 gets subj1.
            if (subj1 != subj2)
            {
                cmdText = "update year_table set asubj = ? where anow = ?";
                create_command(cmdText, Conny, subj2, sgno1).ExecuteNonQuery();
                cmdText = "update year_table set asubj = ? where anow = ?";
                create_command(cmdText, Conny, subj1, sgno2).ExecuteNonQuery();
            }
            // After sgno changes, sno is recomputed so it follows sgno order again. The second
            // table is renumbered only when it exists and differs from the first.
            set_sno_orderby_sgno(subjtablename, Connsj);
            if (subjtablename2 != "" && subjtablename != subjtablename2)
            {
                set_sno_orderby_sgno(subjtablename2, Connsj);
            }
            return true;
        }

        /// <summary>
        /// Gives every row of the table that has a non-empty sgno a new sno of 1, 2, 3 and so on,
        /// in ORDER BY sgno order, keyed by sno2. Rows with an empty sgno keep their sno. Rows with
        /// a NULL sgno also fail the &lt;&gt; '' test in SQL and are left alone. For example, three
        /// scheduled rows get 1, 2 and 3 in sgno order, whatever sno they had before.
        /// </summary>
        private void set_sno_orderby_sgno(string subjt, OleDbConnection Connsj)
        {
            int num = 1;
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select sno2, sgno From " + subjt + " Where sgno <> '' order by sgno", Connsj).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                // The counter only advances for rows that are actually written, so the numbers
                // have no gaps.
                if (oleDbDataReader[1].ToString() != "")
                {
                    create_command("update " + subjt + " set sno = ? where sno2 = ?", Connsj, num, oleDbDataReader[0]).ExecuteNonQuery();
                    num++;
                }
            }
            oleDbDataReader.Close();
        }

        /// <summary>
        /// Maps a subject to the table that stores its records. "바", "슬" and "즐" share "통", and
        /// "자", "동", "봉", "진" and "안" share "창". Any other value, including "", is returned
        /// unchanged.
        /// </summary>
        private string get_subjtablename(string s)
        {
            if (s == "바" || s == "슬" || s == "즐")
            {
                return "통";
            }
            if (s == "자" || s == "동" || s == "봉" || s == "진" || s == "안")
            {
                return "창";
            }
            return s;
        }

        /// <summary>
        /// Exchanges the displayed values of rows r1 and r2 in dataGridView2 without touching the
        /// database. Columns 0 and 5 always stay in place. Column 4 also stays when both subjects
        /// map to the same table. For example, in a seven-column grid with one shared table,
        /// columns 1, 2, 3 and 6 are swapped. Values are written back as their formatted strings.
        /// </summary>
        private void exchange_datagridview2_nae(int r1, int r2)
        {
            // The capacity of 20 is only a starting size, and the lists grow to fit any number of
            // columns.
            List<string> list = new List<string>(20);
            List<string> list2 = new List<string>(20);
            string subjtablename = get_subjtablename(dataGridView2["Column2", r1].FormattedValue.ToString());
            string subjtablename2 = get_subjtablename(dataGridView2["Column2", r2].FormattedValue.ToString());
            // Both rows are copied first, so writing r1 never changes a value that is then read
            // for r2.
            for (int i = 0; i < dataGridView2.Columns.Count; i++)
            {
                list.Add(dataGridView2[i, r1].FormattedValue.ToString());
                list2.Add(dataGridView2[i, r2].FormattedValue.ToString());
            }
            if (subjtablename == subjtablename2)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    switch (j)
                    {
                        case 0:
                        case 5:
                            break;
                        default:
                            if (j != 4)
                            {
                                dataGridView2[j, r1].Value = list2[j];
                                dataGridView2[j, r2].Value = list[j];
                            }
                            break;
                    }
                }
                return;
            }
            for (int k = 0; k < list.Count; k++)
            {
                switch (k)
                {
                    case 0:
                    case 5:
                        break;
                    default:
                        dataGridView2[k, r1].Value = list2[k];
                        dataGridView2[k, r2].Value = list[k];
                        break;
                }
            }
        }
        /// <summary>
        /// Leaving the button ends a burst of whole-grid moves. The pending backup is committed to
        /// undo/redo once, and the next move starts a new one.
        /// </summary>
        private void button_up_MouseLeave(object sender, EventArgs e)
        {
            if (ee_subjedit_all && updown_backup)
            {
                backup_db_undoredo(true);
                updown_backup = false;
            }
        }
        /// <summary>
        /// new_sisu_jj selects what the status label counts: 0 for both terms, 1 for the current
        /// term, 2 for the chosen title.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new_sisu_jj = 0;
            set_new_sisu_label("");
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            new_sisu_jj = 1;
            set_new_sisu_label("");
        }
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            new_sisu_jj = 2;
            set_new_sisu_label("");
        }
        /// <summary>
        /// Opens the sj file named by the first character of comboBox3.Text, for example sj1.mdb
        /// for "1학기", and fills the label from it.
        /// </summary>
        private void set_new_sisu_label(string ano)
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + comboBox3.Text[0].ToString() + ".mdb");
            oleDbConnection.Open();
            set_new_sisu_label(ano, oleDbConnection);
            oleDbConnection.Close();
        }
        /// <summary>
        /// Does nothing in whole-grid mode. Otherwise it updates the drop-down captions and puts
        /// the count string for the mode in new_sisu_jj into toolStripStatusLabel_newsisu.
        /// </summary>
        private void set_new_sisu_label(string ano, OleDbConnection Conn)
        {
            if (ee_subjedit_all)
            {
                return;
            }
            toolStripMenuItem2.Text = comboBox3.Text + " 주제 통합 적용 시수:";
            if (comboBox1.Text == "")
            {
                toolStripMenuItem3.Text = "";
                toolStripMenuItem3.Visible = false;
            }
            else
            {
                string text = comboBox1.Text;
                // Titles longer than 30 characters are cut to their first 29, so a 35-character
                // title shows 29 characters and a 30-character title shows in full.
                if (text.Length > 30)
                {
                    text = text.Substring(0, 29);
                }
                toolStripMenuItem3.Text = "《" + text + "》 적용 시수:";
                toolStripMenuItem3.Visible = true;
            }
            // When no mode is set yet (-1), the title mode (2) is chosen if a title is present,
            // and the current-term mode (1) if not.
            if (new_sisu_jj == -1)
            {
                if (comboBox1.Text == "")
                {
                    new_sisu_jj = 1;
                }
                else
                {
                    new_sisu_jj = 2;
                }
            }
            if (new_sisu_jj == 0)
            {
                toolStripDropDownButton1.Text = toolStripMenuItem1.Text;
                toolStripStatusLabel_newsisu.Text = get_sisu_new0(Conn);
                return;
            }
            if (new_sisu_jj == 1)
            {
                toolStripDropDownButton1.Text = toolStripMenuItem2.Text;
                toolStripStatusLabel_newsisu.Text = get_sisu_new1(Conn);
                return;
            }
            if (new_sisu_jj == 2)
            {
                toolStripDropDownButton1.Text = toolStripMenuItem3.Text;
                // The title item's text is empty only when comboBox1 is empty. In that case the
                // label is cleared, because there is no title to count.
                if (toolStripMenuItem3.Text == "")
                {
                    toolStripStatusLabel_newsisu.Text = "";
                    return;
                }
                toolStripStatusLabel_newsisu.Text = get_sisu_new2(ano, Conn);
            }
        }

        /// <summary>
        /// Counts how often each subj value appears in tongnae and tong_h, first through Conn and
        /// then in the other term's file. That file is sj2.mdb when comboBox3 reads "1학기" and
        /// sj1.mdb otherwise. Each count lands at the subject's index in subjlist22. Values not in
        /// the list are ignored. The array has 19 slots, one per entry that subjlist22 may hold.
        /// </summary>
        private string get_sisu_new0(OleDbConnection Conn)
        {
            int[] array = new int[19];
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select subj From tongnae", Conn).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num != -1)
                {
                    array[num]++;
                }
            }
            oleDbDataReader.Close();
            oleDbDataReader = new OleDbCommand("Select subj From tong_h", Conn).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num2 = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num2 != -1)
                {
                    array[num2]++;
                }
            }
            oleDbDataReader.Close();
            string text = "1";
            if (comboBox3.Text == "1학기")
            {
                text = "2";
            }
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + text + ".mdb");
            oleDbConnection.Open();
            oleDbDataReader = new OleDbCommand("Select subj From tongnae", oleDbConnection).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num3 = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num3 != -1)
                {
                    array[num3]++;
                }
            }
            oleDbDataReader.Close();
            oleDbDataReader = new OleDbCommand("Select subj From tong_h", oleDbConnection).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num4 = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num4 != -1)
                {
                    array[num4]++;
                }
            }
            oleDbDataReader.Close();
            oleDbConnection.Close();
            int num5 = 0;
            string text2 = "";
            for (int i = 0; i < subjlist22.Count; i++)
            {
                if (array[i] != 0)
                {
                    text2 = text2 + subjlist22[i] + "(" + array[i].ToString() + "), ";
                    num5 += array[i];
                }
            }
            // Entries are joined as "name(count), ". TrimEnd with an empty array removes trailing
            // white space and the second call removes the comma. For example, "X(3), Y(2), "
            // becomes "X(3), Y(2) ●총계: 5", and no matches give " ●총계: 0".
            return text2.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            }) + " ●총계: " + num5.ToString();
        }

        /// <summary>
        /// Same count and format as get_sisu_new0, limited to the tongnae and tong_h tables reached
        /// through Conn.
        /// </summary>
        private string get_sisu_new1(OleDbConnection Conn)
        {
            int[] array = new int[19];
            OleDbDataReader oleDbDataReader = new OleDbCommand("Select subj From tongnae", Conn).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num != -1)
                {
                    array[num]++;
                }
            }
            oleDbDataReader.Close();
            oleDbDataReader = new OleDbCommand("Select subj From tong_h", Conn).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num2 = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num2 != -1)
                {
                    array[num2]++;
                }
            }
            oleDbDataReader.Close();
            int num3 = 0;
            string text = "";
            for (int i = 0; i < subjlist22.Count; i++)
            {
                if (array[i] != 0)
                {
                    text = text + subjlist22[i] + "(" + array[i].ToString() + "), ";
                    num3 += array[i];
                }
            }
            return text.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            }) + " ●총계: " + num3.ToString();
        }

        /// <summary>
        /// Same count and format, limited to rows whose ano matches. An empty ano falls back to
        /// anoc, and if that is empty too the result is "".
        /// </summary>
        private string get_sisu_new2(string ano, OleDbConnection Conn)
        {
            int[] array = new int[19];
            if (ano == "")
            {
                ano = anoc;
            }
            if (ano == "")
            {
                return "";
            }
            OleDbDataReader oleDbDataReader = create_command("Select subj From tongnae where ano = ?", Conn, ano).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num != -1)
                {
                    array[num]++;
                }
            }
            oleDbDataReader.Close();
            oleDbDataReader = create_command("Select subj From tong_h where ano = ?", Conn, ano).ExecuteReader();
            while (oleDbDataReader.Read())
            {
                int num2 = subjlist22.IndexOf(oleDbDataReader[0].ToString());
                if (num2 != -1)
                {
                    array[num2]++;
                }
            }
            oleDbDataReader.Close();
            int num3 = 0;
            string text = "";
            for (int i = 0; i < subjlist22.Count; i++)
            {
                if (array[i] != 0)
                {
                    text = text + subjlist22[i] + "(" + array[i].ToString() + "), ";
                    num3 += array[i];
                }
            }
            return text.TrimEnd(new char[0]).TrimEnd(new char[]
            {
                ','
            }) + " ●총계: " + num3.ToString();
        }
        /// <summary>
        /// Opens contextMenuStrip4 beside button8, 7 pixels right of and 15 pixels above the
        /// release point. The coordinates are relative to button8.
        /// </summary>
        private void button8_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X + 7, e.Y - 15);
            contextMenuStrip4.Show(button8, pt);
        }

        /// <summary>
        /// Takes an undo backup, then shows the grouping dialog modally for the selected title
        /// index and current term. The sj data and the per-subject totals are reloaded only when
        /// the dialog reports a database change or a copy.
        /// </summary>
        private void tonghak_time_mougi()
        {
            backup_db_undoredo();
            tonghap_grid.Form1 form = new tonghap_grid.Form1();
            form.Ee_djujae_idx = comboBox1.SelectedIndex;
            form.Ee_hakgi = get_hakgi();
            form.ShowDialog();
            // Both results are read before Dispose releases the dialog.
            bool dbchanged = form.Dbchanged;
            bool copydb = form.Copydb;
            form.Dispose();
            if (dbchanged || copydb)
            {
                Cursor = Cursors.WaitCursor;
                reload_data_sj(true);
                get_all_subj_junggam();
                Cursor = Cursors.Default;
            }
        }

        private void 주제통합시간자동모으기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tonghak_time_mougi();
        }

        private void 주제통합시간순서조정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tonghap_time_up_down();
        }
        /// <summary>
        /// Shows the multi-move dialog only when a title is selected (anoc non-empty). If the
        /// dialog reports changes, an undo backup is taken and the temp_save2 copies of
        /// sj&lt;hakgi&gt;.mdb and year_table.mdb overwrite the working files. The backup call
        /// comes before the copies replace the files. apply_alldata.Form1 is then shown modally and
        /// the data is reloaded.
        /// </summary>
        private void tonghap_time_up_down()
        {
            pop_up_down_multy form = new pop_up_down_multy();
            form.Ee_ahakgi = hakgi;
            form.Ee_anoo = anoc;
            form.Ee_tt = comboBox1.Text;
            if (!(anoc == ""))
            {
                form.ShowDialog();
                if (form.Ee_changed)
                {
                    backup_db_undoredo();
                    string text = "temp_save2";
                    File.Copy(Path.Combine(text, "sj" + hakgi + ".mdb"), "sj" + hakgi + ".mdb", true);
                    File.Copy(Path.Combine(text, "year_table.mdb"), "year_table.mdb", true);
                    Cursor.Current = Cursors.WaitCursor;
                    apply_alldata.Form1 form2 = new apply_alldata.Form1(508);
                    form2.ShowDialog();
                    reload_data_sj(true);
                    db_changed = true;
                    printapply = true;
                    Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Opens pop_consj_Form only if no form by that name is open, so at most one exists through
        /// this method. Its FormSendEvent strings are routed to DieaseUpdateEventMethod, and conff
        /// keeps the instance for refresh_yunchasi_form.
        /// </summary>
        private void view_consj_form()
        {
            if (Application.OpenForms["pop_consj_Form"] == null)
            {
                conff = new pop_consj_Form();
                conff.Ee_hakgi = hakgi;
                conff.FormSendEvent += this.DieaseUpdateEventMethod;
                conff.Show();
            }
        }

        /// <summary>
        /// "backup" takes an undo backup. "reload" clears the title state and reloads for the term
        /// in comboBox2, with stok false so cell edits are ignored meanwhile. Any other string is
        /// looked up among Column6 values in dataGridView2. The first matching row is brought into
        /// view and its Column4 is selected, and with no match nothing changes.
        /// </summary>
        private void DieaseUpdateEventMethod(object arg)
        {
            string text = arg.ToString();
            if (text == "backup")
            {
                backup_db_undoredo();
                return;
            }
            if (text == "reload")
            {
                stok = false;
                anoc = "";
                comboBox1.Items.Clear();
                bigTitleAnoList.Clear();
                load_data_sj(comboBox2.Text[0].ToString(), true);
                get_all_subj_junggam();
                stok = true;
                Cursor.Current = Cursors.Default;
                return;
            }
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (text == dataGridView2["Column6", i].FormattedValue.ToString())
                {
                    // Rows past index 12 are scrolled so the match appears 10 rows below the top.
                    // For example, with i = 20, row 10 is shown first. Earlier rows instead get
                    // column 3 as the current cell.
                    if (i > 12)
                    {
                        dataGridView2.FirstDisplayedScrollingRowIndex = i - 10;
                    }
                    else
                    {
                        dataGridView2.CurrentCell = dataGridView2[3, i];
                    }
                    dataGridView2["Column4", i].Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Refreshes the open pop_consj_Form only in whole-grid mode and only while a form with
        /// that name is open.
        /// </summary>
        private void refresh_yunchasi_form(string jj)
        {
            if (ee_subjedit_all && Application.OpenForms["pop_consj_Form"] != null)
            {
                conff.set_consjform(hakgi, jj);
            }
        }

        /// <summary>
        /// Same refresh, passing the caller's open connections to the form.
        /// </summary>
        private void refresh_yunchasi_form(string jj, OleDbConnection Conn, OleDbConnection Conny)
        {
            if (ee_subjedit_all && Application.OpenForms["pop_consj_Form"] != null)
            {
                conff.set_consjform(hakgi, jj, Conn, Conny);
            }
        }

        /// <summary>
        /// Reads nn from table "hakja" + ayear in gsisup.mdb for rows whose jj is 'a' or 'b'.
        /// Non-empty values are appended to hakja_sungchigijun_a or hakja_sungchigijun_b by jj. The
        /// lists are not cleared first, so each call adds the rows again.
        /// </summary>
        private void get_hakja_sungchigijun()
        {
            OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            oleDbConnection.Open();
            OleDbCommand oleDbCommand = new OleDbCommand("Select nn, jj From hakja" + ayear + " Where jj in ('a', 'b')", oleDbConnection);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string text = oleDbDataReader[0].ToString();
                if (text != "")
                {
                    if (oleDbDataReader[1].ToString() == "a")
                    {
                        hakja_sungchigijun_a.Add(text);
                    }
                    else
                    {
                        hakja_sungchigijun_b.Add(text);
                    }
                }
            }
            oleDbDataReader.Close();
            oleDbConnection.Close();
        }
    }
}
