// edjindo's members: selection for undo/redo, copy and paste, sort keys, last year's tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form3
{
    public partial class edjindo
    {
        /// <summary>A missing image file gives a blank one (it must not stop the window).</summary>
        private static Image img(string file)
        {
            return dravalio.schoolmaster.school_schedule.ss_dlg.img(file);
        }

        private void show_popup_message(string aa)
        {
            show_popup_message(aa, kjuclass.Form1.image_selection.Warning);
        }

        /// <summary>rer and rerr: the first and last selected row, -1 with nothing selected.</summary>
        private void sel_rows()
        {
            List<int> r = dataGridView1.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).ToList();
            rer = r.Count == 0 ? -1 : r.Min();
            rerr = r.Count == 0 ? -1 : r.Max();
        }

        /// <summary>
        /// Pushes the view ("term-area index-grade index") and the selection ("first row-last row-first column-last column-first shown row")
        /// onto the undo stacks (aa) or the redo stacks, as set_form_after_undo/redo read them back.
        /// </summary>
        private void re_select_cells(bool aa)
        {
            sel_rows();
            List<int> c = dataGridView1.SelectedCells.Cast<DataGridViewCell>().Select(x => x.ColumnIndex).ToList();
            string sel = rer == -1 ? "0-0-0-0-0" : rer + "-" + rerr + "-" + c.Min() + "-" + c.Max() + "-" + dataGridView1.FirstDisplayedScrollingRowIndex;
            string view = hakgii() + "-" + comboBox2.SelectedIndex + "-" + comboBox_hakyun.SelectedIndex;
            (aa ? stack_un1 : stack_re1).Push(sel);
            (aa ? stack_un2 : stack_re2).Push(view);
        }

        private void set_contextmenu_all()
        {
            붙여넣기ToolStripMenuItem.Enabled = 행추가해서붙여넣기ToolStripMenuItem.Enabled = Clipboard.ContainsText();
        }

        /// <summary>The selected cells to the clipboard (text and HTML table); the callers that want whole rows select them first.</summary>
        private void copy_select_html(bool wholerows = false)
        {
            DataObject d = dataGridView1.GetClipboardContent();
            if (d != null) Clipboard.SetDataObject(d, true);
        }

        /// <summary>
        /// The clipboard's text (a line a row, tab between cells) into the grid from the top-left selected cell, after reloading the
        /// table (rows may have been added to it); event rows, hidden and grade columns are skipped, and so is a value gumsa_count refuses.
        /// The pasted cells are kept for set_past_cell_color and the table is saved.
        /// </summary>
        private void past_nobackup()
        {
            if (dataGridView1.SelectedCells.Count == 0 || !Clipboard.ContainsText()) return;
            int r0 = dataGridView1.SelectedCells.Cast<DataGridViewCell>().Min(c => c.RowIndex);
            int c0 = dataGridView1.SelectedCells.Cast<DataGridViewCell>().Min(c => c.ColumnIndex);
            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            load_data();
            past_grid_row.Clear();
            past_grid_cell.Clear();
            jo1 = jo2 = jo3 = jo4 = jo5 = jo6 = jo7 = jo8 = jo9 = true;
            for (int i = 0; i < lines.Length && r0 + i < dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1["Column_sno2", r0 + i].FormattedValue.ToString() == "행사") continue;
                string[] cells = lines[i].Split('\t');
                for (int j = 0; j < cells.Length && c0 + j < dataGridView1.Columns.Count; j++)
                {
                    DataGridViewColumn col = dataGridView1.Columns[c0 + j];
                    if (!col.Visible || col is DataGridViewCheckBoxColumn || !gumsa_count(c0 + j, cells[j])) continue;
                    dataGridView1[c0 + j, r0 + i].Value = cells[j];
                    past_grid_row.Add(r0 + i);
                    past_grid_cell.Add(c0 + j);
                }
            }
            save_db();
            set_chasi_with_gridview();
        }

        private void set_past_cell_color()
        {
            for (int i = 0; i < past_grid_row.Count; i++)
                dataGridView1[past_grid_cell[i], past_grid_row[i]].Style.BackColor = Color.LightYellow;
        }

        /// <summary>In an activity area's table a row whose 영역 was emptied gets the area's name back, as a new row does; the table is saved.</summary>
        private void set_yungyuk_afterpast()
        {
            if (!is_changche(comboBox2.Text)) return;
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                if (dataGridView1["Column_sno2", i].FormattedValue.ToString() != "행사" && dataGridView1["Column9", i].FormattedValue.ToString() == "")
                    dataGridView1["Column9", i].Value = comboBox2.Text;
            save_db();
        }

        // The grid has no column headed "날짜 지정" (this table holds no dates), so the double click that calls this never comes.
        private void add_naldata()
        {
        }

        // Nothing in this form reads what a web thread would fetch (baninfo_web), so none is started.
        private void start_web_load_thread()
        {
        }

        /// <summary>The sort key sp1 as five digits ("12" gives "00012").</summary>
        private string conv_5string(string ss)
        {
            return ss.PadLeft(5, '0');
        }

        private void set_gridview1_sno()
        {
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                dataGridView1[xcolumn_ano, i].Value = (i + 1).ToString();
        }

        /// <summary>Renumbers sp1 "00001", "00002", … in sp1 order: in the table youngyuk, or in every table of the list when it is "".</summary>
        private void arrang_db_sp1(string youngyuk, OleDbConnection Conn)
        {
            foreach (string t in youngyuk == "" ? subjlist_all : new List<string> { youngyuk })
            {
                List<int> ids = new List<int>();
                OleDbDataReader rd = new OleDbCommand("Select sno2 From " + t + " order by sp1, sno2", Conn).ExecuteReader();
                while (rd.Read()) ids.Add(int.Parse(rd[0].ToString()));
                rd.Close();
                for (int i = 0; i < ids.Count; i++)
                {
                    OleDbCommand cmd = new OleDbCommand("update " + t + " set sp1 = ? where sno2 = ?", Conn);
                    cmd.Parameters.AddWithValue("@sp1", conv_5string((i + 1).ToString()));
                    cmd.Parameters.AddWithValue("@sno2", ids[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Last year's tables (the downloaded file downdb) into this file, every table of the list, emptied first with delldb.</summary>
        private void apply_downdb(string downdb, bool delldb, OleDbConnection Conn)
        {
            foreach (string t in subjlist_all)
            {
                if (delldb) new OleDbCommand("delete from " + t, Conn).ExecuteNonQuery();
                DataView dv = new DataView(Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, t, null })) { Sort = "ORDINAL_POSITION" };
                string mat = string.Join(", ", dv.Cast<DataRowView>().Select(r => r.Row.ItemArray[3].ToString()).Where(n => n != "sno2"));
                new OleDbCommand("insert into " + t + " (" + mat + ") select " + mat + " from " + t + " in '" + downdb + "'", Conn).ExecuteNonQuery();
            }
            arrang_db_sp1("", Conn);
        }
    }
}
