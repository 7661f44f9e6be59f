/*
 * Lets the user edit the rows of the activity or subject table named by comboBox2, and handles
 * loading and closing that editing form. Grid rows map to database rows through their sno2 value.
 * The sp1 column sets the row order. Each insert or delete changes the database first and then
 * rebuilds the grid with load_data, putting back the scroll position and selected cell afterwards.
 * On load, the form tries to download the shared changche_h.mdb and falls back to the local or
 * archived copy before the controls are set up. On close, it asks to save and may upload the file.
 * It also writes zipped, time-stamped backups and keeps only the newest 100.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.kju_datagridview;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.edjindo2_form3
{
	public partial class edjindo : Form
	{
		/// <summary>
		/// Maps a one-character abbreviation to its full activity name. These five names are the
		/// same table names that insert_row treats as activity tables.
		/// </summary>
		private string conv_to_youngyuk(string abbreviation)
		{
			if (abbreviation == "자")
			{
				return "자율활동";
			}
			if (abbreviation == "동")
			{
				return "동아리활동";
			}
			if (abbreviation == "봉")
			{
				return "봉사활동";
			}
			if (abbreviation == "진")
			{
				return "진로활동";
			}
			if (abbreviation == "안")
			{
				return "안전한생활";
			}
			// Any other input, including an empty string, is returned unchanged.
			return abbreviation;
		}
		/// <summary>
		/// Turns a check-box formatted value into a flag: only the exact text "True" gives "1", and
		/// "False", "" or anything else gives "0".
		/// </summary>
		private string get_yyvalue(string value)
		{
			if (value == "True")
			{
				return "1";
			}
			return "0";
		}
		private void button_save_Click(object sender, EventArgs e)
		{
			// Commits a cell that is still being edited, so that its value reaches the data before
			// the database file is copied.
			dataGridView1.EndEdit();
			Cursor = Cursors.WaitCursor;
			// The backup is made and jucha_changed is set only when something changed.
			// jucha_changed later makes FormClosing upload the file and write its flags.
			if (data_changed)
			{
				jucha_changed = true;
				backup_userdir();
			}
			// The copy to the user area runs on every save. Clearing data_changed afterwards stops
			// FormClosing from asking to save again.
			copy_db_to_user("changche_h.mdb");
			data_changed = false;
			Cursor = Cursors.Default;
		}
		/// <summary>
		/// Chooses the first row to scroll to, so that row first_selectsellnum shows about five
		/// rows below the top. For example, 12 gives 7; any value of 5 or less gives 0.
		/// </summary>
		private int set_first_cell()
		{
			int firstRow = 0;
			if (first_selectsellnum > 5)
			{
				firstRow = first_selectsellnum - 5;
			}
			return firstRow;
		}


		/// <summary>
		/// An empty number is replaced by the running counter, which is then advanced through the
		/// ref argument, so two empty calls starting at 5 return "5" and then "6". A
		/// three-character value is padded to four ("123" becomes "0123"). Any other length passes
		/// through unchanged.
		/// </summary>
		private string conv_4_sgno(string sgno, ref int sson)
		{
			if (sgno == "")
			{
				string text = sson.ToString();
				sson++;
				return text;
			}
			if (sgno.Length == 3)
			{
				return "0" + sgno;
			}
			return sgno;
		}
		/// <summary>
		/// Renumbers the xcolumn_ano column from 1 down through every grid row, including the last
		/// one.
		/// </summary>
		private void set_gridview_sno()
		{
			int num = 1;
			for (int i = 0; i < dataGridView1.Rows.Count; i++)
			{
				dataGridView1[xcolumn_ano, i].Value = num.ToString();
				num++;
			}
		}
		private void button_add_MouseUp(object sender, MouseEventArgs e)
		{
			// Insertion needs one specific table, because inserts go to the table named by
			// comboBox2.Text, so the "전체" view is refused.
			if (comboBox2.Text == "전체")
			{
				show_popup_message("행추가, 삽입은 영역을 전체에서 해당 영역으로 바꾼 후에 사용하세요.");
				comboBox2.Focus();
				return;
			}
			if (dataGridView1.SelectedCells.Count == 0)
			{
				show_popup_message("행을 추가하실 위치를 먼저 선택해주세요.");
				return;
			}
			// Opens the insert menu just beside the button, at offset 35,5 from its corner.
			contextMenuStrip1.Show(button_add, 35, 5);
		}
		/// <summary>
		/// The four menu handlers below share two actions: two entries insert above the selection
		/// and two insert below it.
		/// </summary>
		private void 선택된셀위에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			insert_up_blank_row();
		}
		private void 선택된셀아래에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			insert_down_blank_row();
		}
		private void 제ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			insert_up_blank_row();
		}
		private void 선택된행아래에행추가ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			insert_down_blank_row();
		}
		private void insert_up_blank_row()
		{
			insert_up_blank_row("");
		}
		private void insert_up_blank_row(string yy)
		{
			// The selection is refreshed and a temporary backup is taken before the table changes.
			// The new row goes in at row rer.
			re_select_cells(true);
			backup_temp();
			int num = rer;
			insert_row(num, yy);
			// Scroll position and the first selected cell are saved here, because load_data
			// rebuilds the grid and loses them.
			int firstDisplayedScrollingRowIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
			load_data();
			// The saved cell may no longer exist after the reload. Any exception from putting the
			// selection back is ignored, and the grid is left unselected.
			try
			{
				dataGridView1.ClearSelection();
				dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
				dataGridView1[columnIndex, rowIndex].Selected = true;
			}
			catch
			{
			}
			data_changed = true;
			// Clearing closeok makes FormClosing upload and back up the file, since jucha_changed
			// is also set by saving or by confirming the close dialog.
			closeok = false;
			set_toolstrip_label();
			add_changed_subjlist(get_tablename());
		}
		private void insert_down_blank_row()
		{
			re_select_cells(true);
			backup_temp();
			// The row goes in below the selection, at index rerr + 1. No sgs text is passed, so
			// insert_row picks its default.
			int rowNum = rerr + 1;
			insert_row(rowNum);
			int firstDisplayedScrollingRowIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
			load_data();
			try
			{
				dataGridView1.ClearSelection();
				dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
				dataGridView1[columnIndex, rowIndex].Selected = true;
			}
			catch
			{
			}
			data_changed = true;
			closeok = false;
			set_toolstrip_label();
			add_changed_subjlist(get_tablename());
		}
		private void insert_row(int aa)
		{
			insert_row(aa, "");
		}
		private void insert_row(int aa, string yy)
		{
			// Negative indexes do nothing. An index at or past the last grid row, Rows.Count - 1,
			// is appended with add_binrow2 instead of a database insert.
			if (aa < 0)
			{
				return;
			}
			if (aa >= dataGridView1.Rows.Count - 1)
			{
				add_binrow2();
				return;
			}
			// Opens its own connection just for this insert. The overload that takes a connection
			// lets callers reuse one they already have open.
			OleDbConnection oleDbConnection = new OleDbConnection(ConStrc);
			oleDbConnection.Open();
			insert_row(aa, yy, oleDbConnection);
			oleDbConnection.Close();
		}
		private void insert_row(int aa, OleDbConnection Conn)
		{
			insert_row(aa, "", Conn);
		}
		private void insert_row(int aa, string yy, OleDbConnection Conn)
		{
			if (aa < 0)
			{
				return;
			}
			if (aa >= dataGridView1.Rows.Count - 1)
			{
				add_binrow2();
				return;
			}
			// Finds the database row behind grid row aa through its sno2 value, then reads that
			// row's sp1 sort key.
			string text = dataGridView1["Column_sno2", aa].FormattedValue.ToString();
			string s = "";
			OleDbCommand selectCommand = new OleDbCommand("Select sp1 From " + comboBox2.Text + " Where sno2 = " + text, Conn);
			OleDbDataReader oleDbDataReader = selectCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				s = oleDbDataReader[0].ToString();
				break;
			}
			oleDbDataReader.Close();
			// If no matching row or no sp1 value is found, nothing is inserted.
			if (s == "")
			{
				return;
			}
			// Every row at or after the target position, in sp1 order, is renumbered from 90001
			// upward. The new row then gets '90000', so it sorts just before them. For example,
			// target sp1 "3" followed by "4" and "5" becomes 90001, 90002 and 90003, with the new
			// row at 90000.
			int num = 90001;
			selectCommand = new OleDbCommand("Select sno2 From " + comboBox2.Text + " Where sp1 >= ? order by sp1", Conn);
			selectCommand.Parameters.AddWithValue("?", s);
			oleDbDataReader = selectCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				new OleDbCommand(string.Concat(new string[]
				{
					"update ",
					comboBox2.Text,
					" set sp1 = '",
					num.ToString(),
					"' where sno2 = ",
					oleDbDataReader[0].ToString()
				}), Conn).ExecuteNonQuery();
				num++;
			}
			oleDbDataReader.Close();
			string text2 = yy;
			// With no sgs text given, the five activity tables use their own table name as sgs,
			// and any other table gets an empty string.
			if (yy == "")
			{
				string text3 = comboBox2.Text;
				if (text3 == "자율활동" || text3 == "동아리활동" || text3 == "봉사활동" || text3 == "진로활동" || text3 == "안전한생활")
				{
					text2 = text3;
				}
			}
			// The y_h value and the y1 to y6 values come from hakgii() and yysql() as SQL
			// fragments. Only sgs is passed as a parameter.
			OleDbCommand insertCommand = new OleDbCommand("insert into " + comboBox2.Text + " (sgs, sp1, y_h, y1, y2, y3, y4, y5, y6) values(?, '90000', '" + hakgii() + "', " + yysql() + ")", Conn);
			insertCommand.Parameters.AddWithValue("?", text2 ?? "");
			insertCommand.ExecuteNonQuery();
			// Puts the sp1 values back into a normal sequence after the temporary 9000x numbers.
			arrang_db_sp1(comboBox2.Text, Conn);
		}
		private void 선택된셀삭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// rer == -1 means no row position has been recorded, so nothing is deleted.
			if (rer != -1)
			{
				dell_selected_row();
				return;
			}
			MessageBox.Show("삭제하실 행을 먼저 선택해 주세요.");
		}
		private void button_dell_Click(object sender, EventArgs e)
		{
			if (rer != -1 && dataGridView1.SelectedCells.Count != 0)
			{
				dell_selected_row();
				return;
			}
			MessageBox.Show("삭제하실 행을 먼저 선택해 주세요.");
		}
		private void dell_selected_row()
		{
			// Opens one connection that is shared by every delete, the renumbering and the reload.
			if (dataGridView1.SelectedCells.Count == 0)
			{
				return;
			}
			OleDbConnection oleDbConnection = new OleDbConnection(ConStrc);
			oleDbConnection.Open();
			dell_selected_row(oleDbConnection);
			oleDbConnection.Close();
		}
		private void dell_selected_row(OleDbConnection Conn)
		{
			if (dataGridView1.SelectedCells.Count == 0)
			{
				return;
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
			// A header cell (index -1) cannot be deleted.
			if (rowIndex < 0 || columnIndex < 0)
			{
				return;
			}
			re_select_cells(true);
			backup_temp();
			int firstDisplayedScrollingRowIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
			// Each selected row is deleted from the database by its sno2. sp1 is then renumbered
			// to close the gaps, and the grid is reloaded on the same connection before the
			// position is restored.
			List<int> list = select_rowindex();
			foreach (int current in list)
			{
				string sno = dataGridView1["Column_sno2", current].FormattedValue.ToString();
				dell_selected_row_db(sno, Conn);
			}
			arrang_db_sp1(comboBox2.Text, Conn);
			load_data(Conn);
			data_changed = true;
			closeok = false;
			add_changed_subjlist(get_tablename());
			try
			{
				dataGridView1.ClearSelection();
				dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
				dataGridView1[columnIndex, rowIndex].Selected = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Collects the distinct row indexes of the selected cells in selection order and skips the
		/// last grid row. For example, cells in rows 2, 2 and 5 of a 6-row grid give [2], because
		/// row 5 is the last row.
		/// </summary>
		private List<int> select_rowindex()
		{
			int num = dataGridView1.Rows.Count - 1;
			List<int> list = new List<int>();
			DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
			for (int i = 0; i < selectedCells.Count; i++)
			{
				int rowIndex = selectedCells[i].RowIndex;
				if (!list.Contains(rowIndex) && rowIndex < num)
				{
					list.Add(rowIndex);
				}
			}
			return list;
		}
		/// <summary>
		/// sno2 is placed into the WHERE clause without quotes, so it must be numeric text. The row
		/// is deleted from the table currently named in comboBox2.
		/// </summary>
		private void dell_selected_row_db(string sno2, OleDbConnection Conn)
		{
			new OleDbCommand(string.Concat(new string[]
			{
				"delete from ",
				comboBox2.Text,
				" where sno2 = ",
				sno2
			}), Conn).ExecuteNonQuery();
		}
		/// <summary>
		/// Enables the delete button and its menu entry together.
		/// </summary>
		private void set_dell_rowbutton()
		{
			button_dell.Enabled = true;
			선택된셀삭ToolStripMenuItem.Enabled = true;
		}
		private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (dataGridView1.SelectedCells.Count < 0)
				{
					return;
				}
				int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
				int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
				if (rowIndex < 0 || columnIndex < 0)
				{
					return;
				}
				// Rows whose sno2 cell shows "행사" ignore all the keys handled here.
				if (dataGridView1["Column_sno2", rowIndex].FormattedValue.ToString() == "행사")
				{
					return;
				}
				// Key value 46 is the Delete key. It deletes the selected rows, and Handled stops
				// the grid from clearing the cells itself.
				if (e.KeyValue == 46)
				{
					if (rer != -1)
					{
						dell_selected_row();
					}
					else
					{
						MessageBox.Show("삭제하실 행을 먼저 선택해 주세요.");
					}
					e.Handled = true;
					return;
				}
				// Ctrl+Z and Ctrl+Y run undo and redo only while their picture buttons are
				// enabled. The label colour is reset before the button states are refreshed.
				if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Z)
				{
					if (picturebox_undo_enable)
					{
						label1.ForeColor = Color.Black;
						do_undo();
						set_undo_redo_button();
						return;
					}
				}
				else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Y && picturebox_redo_enable)
				{
					label2.ForeColor = Color.Black;
					do_redo();
					set_undo_redo_button();
					return;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Cuts rows. Each selected cell becomes a numeric key made from its row and column text.
		/// The keys are sorted, and the row range is read from the second to fourth digits of the
		/// smallest and largest key. Every cell of each row in that range is selected, copied as
		/// HTML and then deleted.
		/// </summary>
		private void 선택행복사후삭제ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (rer != -1)
			{
				int firstRow = 0;
				int num = 0;
				List<int> list = new List<int>();
				DataGridViewSelectedCellCollection selectedCells = dataGridView1.SelectedCells;
				if (selectedCells.Count > 0)
				{
					for (int i = 0; i < selectedCells.Count; i++)
					{
						list.Add(int.Parse(conv_threeint(selectedCells[i].RowIndex) + conv_threeint(selectedCells[i].ColumnIndex)));
					}
					list.Sort();
					string text = list[0].ToString();
					firstRow = int.Parse(text[1].ToString() + text[2].ToString() + text[3].ToString());
					string text2 = list[list.Count - 1].ToString();
					num = int.Parse(text2[1].ToString() + text2[2].ToString() + text2[3].ToString());
				}
				for (int j = firstRow; j <= num; j++)
				{
					for (int k = 0; k < dataGridView1.ColumnCount; k++)
					{
						dataGridView1.Rows[j].Cells[k].Selected = true;
					}
				}
				copy_select_html(true);
				dell_selected_row();
				return;
			}
			MessageBox.Show("잘라내기 할 행을 먼저 선택해 주세요.");
		}
		/// <summary>
		/// Counts rows above idx (not including idx) whose spi cell is "h". idx is capped at the
		/// row count. For example, spi values "", "h", "", "h" with idx 4 give 2.
		/// </summary>
		private int get_hangsa_up_num(int idx)
		{
			int num = 0;
			if (idx > dataGridView1.Rows.Count)
			{
				idx = dataGridView1.Rows.Count;
			}
			for (int i = 0; i < idx; i++)
			{
				if (dataGridView1[xcolumn_spi, i].FormattedValue.ToString() == "h")
				{
					num++;
				}
			}
			return num;
		}
		/// <summary>
		/// Subtracts the "h" rows above idx from the number shown in xcolumn_ano. For example, 7
		/// with two such rows gives 5. If parsing fails or the index is invalid, idx + 1 is
		/// returned.
		/// </summary>
		private int get_hangsa_fix_sno(int idx)
		{
			int result;
			try
			{
				int hangsa_up_num = get_hangsa_up_num(idx);
				result = int.Parse(dataGridView1[xcolumn_ano, idx].FormattedValue.ToString()) - hangsa_up_num;
			}
			catch
			{
				result = idx + 1;
			}
			return result;
		}
		/// <summary>
		/// Adds the number of "h" rows above idx, counted against idx itself and not against the
		/// result.
		/// </summary>
		private int fix_hangsa_index(int idx)
		{
			return idx + get_hangsa_up_num(idx);
		}
		/// <summary>
		/// Walks up from idx, including idx, to the nearest row whose spi cell is empty. It returns
		/// -1 if idx is out of range or no such row exists.
		/// </summary>
		private int fix_index_except_fixchasi_up(int idx)
		{
			int result;
			try
			{
				if (idx < 0 || idx >= dataGridView1.Rows.Count)
				{
					result = -1;
				}
				else
				{
					for (int i = idx; i >= 0; i--)
					{
						if (dataGridView1[xcolumn_spi, i].FormattedValue.ToString() == "")
						{
							result = i;
							return result;
						}
					}
					result = -1;
				}
			}
			catch
			{
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Same search as the upward one, but moving down from idx (including idx) to the end of
		/// the grid.
		/// </summary>
		private int fix_index_except_fixchasi_down(int idx)
		{
			int result;
			try
			{
				if (idx < 0 || idx >= dataGridView1.Rows.Count)
				{
					result = -1;
				}
				else
				{
					for (int i = idx; i < dataGridView1.Rows.Count; i++)
					{
						if (dataGridView1[xcolumn_spi, i].FormattedValue.ToString() == "")
						{
							result = i;
							return result;
						}
					}
					result = -1;
				}
			}
			catch
			{
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Searches only the rows strictly below idx. It returns -1 at once when idx is at or past
		/// the last row index.
		/// </summary>
		private int find_downidx_except_fixchasi(int idx)
		{
			int result = -1;
			int num = dataGridView1.Rows.Count - 1;
			if (idx >= num)
			{
				return result;
			}
			try
			{
				for (int i = idx + 1; i < dataGridView1.Rows.Count; i++)
				{
					if (dataGridView1[xcolumn_spi, i].FormattedValue.ToString() == "")
					{
						result = i;
						return result;
					}
				}
				result = -1;
			}
			catch
			{
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Starting from idx - 1 makes the search begin at idx itself. For example, idx 4 checks
		/// rows 4, 5 and so on.
		/// </summary>
		private int find_downidx_except_fixchasi_fromidx(int idx)
		{
			return find_downidx_except_fixchasi(idx - 1);
		}
		private void edjindo_Load(object sender, EventArgs e)
		{
			// HML printing is on only when orid.ini enables it and syss.ini does not set it to
			// "0".
			if (IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1" && IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0")
			{
				hml_prt = true;
			}
			settooltip();
			// When loginuserok(false) passes, the shared file is downloaded into webdown and
			// copied over the local changche_h.mdb. A warning is shown only when the download
			// fails but the file does exist on the server.
			if (new Class1().loginuserok(false))
			{
				string url = IniControl.getIni(".\\inis.ini", "server", "gong_time");
				string text = "0학기-" + "0-창체";
				List<string> list = new List<string>();
				list.Add(text);
				dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1();
				if (form.down_file_fromweb(url, ".\\webdown\\", list, list, true, "0"))
				{
					File.Copy("webdown\\" + text, "changche_h.mdb", true);
				}
				else if (form.file_exist(url + text))
				{
					show_popup_message("최근 학교공유 진도표를 내려받는 데 실패했습니다.", kjuclass.Form1.image_selection.Warning);
					form.Dispose();
				}
			}
			else
			{
				// Without a passing login check, the form closes before any setup, so the steps
				// below do not run.
				show_popup_message("컴퓨터가 인터넷에 연결이 안되어 있어서 본 작업을 수행할 수가 없습니다.\r\n" + "인터넷연결을 확인하시기 바랍니다.", kjuclass.Form1.image_selection.Stop);
				Close();
				return;
			}
			// If there is still no database, it is restored from the bundled archive.
			// Where the archive is not there either, the table is made empty on first open.
			if (!File.Exists("changche_h.mdb") && new kju_zip().unzip_files("sdb\\admin\\admin", "bin2"))
			{
				File.Copy("bin2\\changche_h.mdb", "changche_h.mdb", true);
			}
			// set_goga may rebuild the comboBox2 items. It must run before SelectedIndex is set
			// and before load_data reads the chosen table.
			set_goga();
			dell_otheryear_nae();
			halgong_list = get_halgonglist();
			stokk = true;
			load_hak_changche_gijusisu();
			kjudg = new kju_datagridview.Form1(1);
			comboBox_hakyun.SelectedIndex = 0;
			comboBox2.SelectedIndex = 0;
			set_datagridview_colume_readonly();
			load_regi();
			load_data();
			load_data2();
			set_ex_visual();
			set_toolstrip_label();
			Activate();

			// Closes the form that was shown during loading. It is ignored if that form is missing
			// or already closed.
			try{((Form)loadform).Close();}catch{}
			try
			{
				dataGridView1.FirstDisplayedScrollingRowIndex = set_first_cell();
				set_editsell_sellected(first_selectsellnum);
			}
			catch
			{
			}
			// Loading may raise change events, so the flag is cleared only after all loading has
			// finished.
			data_changed = false;
			try
			{
				dataGridView1.Rows[0].Cells[0].Selected = false;
			}
			catch
			{
			}
			set_sample_color();
			stok = true;
			set_hakyunform();
			if (Class1.reg_user_not())
			{
				button_cloud.Enabled = false;
			}
			// The user copy and the first backup are taken from the database as it was opened,
			// before any edits.
			copy_db_to_user("changche_h.mdb");
			backup_first_db();
			// The background web load starts only for registered users with an internet
			// connection.
			if (!Class1.reg_user_not() && Class1.IsConnectedToInternet())
			{
				start_web_load_thread();
			}
		}
		private void set_hakyunform()
		{
			// Applies only when ee_ayear is a specific value rather than "0". That value is parsed
			// as the grade index, and the grade box is then locked.
			if (ee_ayear == "0")
			{
				return;
			}
			button5.Visible = false;
			comboBox_hakyun.SelectedIndex = int.Parse(ee_ayear);
			comboBox_hakyun.Enabled = false;
			if (ee_goga)
			{
				string goga2 = IniControl.getIni(".\\tempset.ini", "set", "goga2");
				string hakgi = IniControl.getIni(".\\usd.ini", "login", "hakgi");
				for (int i = 0; i < comboBox2.Items.Count; i++)
				{
					if (comboBox2.Items[i].ToString() == goga2)
					{
						comboBox2.SelectedIndex = i;
						break;
					}
				}
				// In goga mode, the semester comes from usd.ini: "1" selects the first radio
				// button, and any other value selects the second.
				if (hakgi == "1")
				{
					radioButton_hak1.Checked = true;
					return;
				}
				radioButton_hak2.Checked = true;
			}
		}
		private void edjindo_Shown(object sender, EventArgs e)
		{
			// Sets stokk again when the form is first shown and gives the grid keyboard focus.
			stokk = true;
			dataGridView1.Focus();
		}
		private void set_up_daown_enable()
		{
			// Applies only when ee_ayear is "0". The two buttons are enabled only for the "전학년"
			// view. For other views they are disabled together with the copy and paste menu items,
			// which this method never re-enables.
			if (ee_ayear != "0")
			{
				return;
			}
			if (comboBox_hakyun.Text == "전학년")
			{
				button2.Enabled = (button3.Enabled = true);
				return;
			}
			button2.Enabled = (button3.Enabled = false);
			복사하기ToolStripMenuItem.Enabled = (붙여넣기ToolStripMenuItem.Enabled = false);
		}
		private void set_selected_hakyun()
		{
			if (ee_ayear != "0")
			{
				return;
			}
			// For a single grade, the column name comes from the first character of the grade
			// text, so "3학년" gives "Column_y3". Rows without a tick there are painted gray, and
			// other rows keep their colour.
			if (comboBox_hakyun.Text != "전학년")
			{
				string columnName = "Column_y" + comboBox_hakyun.Text[0].ToString();
				for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
				{
					if (dataGridView1[columnName, i].FormattedValue.ToString() != "True")
					{
						dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Gray;
					}
				}
			}
		}
		private void settooltip()
		{
			// Sets hover tooltips for the clear-all, undo, redo and restore-backup controls.
			toolTip1.SetToolTip(button7, "입력한 자료를 모두 삭제합니다.");
			toolTip1.SetToolTip(pictureBox_undo, "되돌리기");
			toolTip1.SetToolTip(pictureBox_redo, "다시실행");
			toolTip1.SetToolTip(button_bokgu, "이전에 백업된 자료로 되돌릴 수 있습니다.");
		}
		private void set_goga()
		{
			// tempset.ini goga "1" switches to goga mode and rebuilds the subject list. Otherwise,
			// an ee_ayear value other than "0", "1" or "2" drops the last comboBox2 item.
			if (IniControl.getIni(".\\tempset.ini", "set", "goga") == "1")
			{
				ee_goga = true;
				set_gogaform();
			}
			else
			{
				ee_goga = false;
				if (ee_ayear != "0" && !(ee_ayear == "1") && !(ee_ayear == "2"))
				{
					comboBox2.Items.RemoveAt(comboBox2.Items.Count - 1);
				}
			}
			// Appends every current item to subjlist_all without clearing that list first.
			for (int i = 0; i < comboBox2.Items.Count; i++)
			{
				subjlist_all.Add(comboBox2.Items[i].ToString());
			}
		}
		private void set_gogaform()
		{
			// Goga mode hides the search, example and status-bar controls and collapses the second
			// panel. It also renames the unit and content headers.
			Text = "학교공유 진도표 설정";
			toolStripStatusLabel1.Visible = false;
			toolStripStatusLabel2.Visible = false;
			toolStripStatusLabel3.Visible = false;
			toolStripStatusLabel4.Visible = false;
			toolStripStatusLabel5.Visible = false;
			toolStripStatusLabel6.Visible = false;
			toolStripStatusLabel7.Visible = false;
			button_ex.Visible = false;
			label3.Visible = false;
			comboBox1.Visible = false;
			button6.Visible = false;
			button_search.Visible = false;
			textBox_search.Visible = false;
			splitContainer1.Panel2Collapsed = true;
			Column16.Visible = false;
			Column1.HeaderText = "단 원";
			Column2.HeaderText = "학습 내용";
			label4.Text = "◈과목:";

			comboBox2.Items.Clear();
			List<string> list = new List<string>();
			// Builds the subject list from orid.ini subjlong keys: keys "6" and then "1" when
			// ee_ayear is "0", otherwise the ee_ayear key alone. Entries are trimmed, "창체" is
			// dropped and duplicates are skipped, keeping first-seen order. For example, "국어,
			// 수학,창체" followed by "수학,영어" gives 국어, 수학, 영어.
			if (ee_ayear == "0")
			{
				string[] array = IniControl.getIni(".\\orid.ini", "subjlong", "6").Split(new char[]
				{
					','
				});
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i].Trim();
					if (text != "창체" && !list.Contains(text))
					{
						list.Add(text);
					}
				}
				string[] array2 = IniControl.getIni(".\\orid.ini", "subjlong", "1").Split(new char[]
				{
					','
				});
				for (int i = 0; i < array2.Length; i++)
				{
					string text = array2[i].Trim();
					if (text != "창체" && !list.Contains(text))
					{
						list.Add(text);
					}
				}
			}
			else
			{
				button_cloud.Enabled = false;
				string[] array3 = IniControl.getIni(".\\orid.ini", "subjlong", ee_ayear).Split(new char[]
				{
					','
				});
				for (int i = 0; i < array3.Length; i++)
				{
					string text = array3[i].Trim();
					if (text != "창체" && !list.Contains(text))
					{
						list.Add(text);
					}
				}
			}
			foreach (string current in list)
			{
				comboBox2.Items.Add(current);
			}
		}
		private void set_ex_visual()
		{
			// Goga mode has no example view. Otherwise, the button text follows smm.ini chang_ex
			// before set_exview applies the view.
			if (ee_goga)
			{
				return;
			}
			if (IniControl.getIni(".\\smm.ini", "setm", "chang_ex") == "1")
			{
				button_ex.Text = "예시자료보기";
			}
			else
			{
				button_ex.Text = "예시자료감추기";
			}
			set_exview();
		}
		/// <summary>
		/// Finds every distinct pair of table name and ayoung value in the four activity tables of
		/// changche_h.mdb, joined with 'レ'. It compares them with the dae_y1 and dae_y2 pairs in
		/// changche_y of gsisup.mdb and inserts each pair that is missing there.
		/// </summary>
		private void add_haldonglist_from_sj()
		{
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			string[] array = new string[]
			{
				"자율활동",
				"동아리활동",
				"봉사활동",
				"진로활동"
			};
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
			oleDbConnection2.Open();
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string text = array2[i];
				OleDbCommand selectCommand = new OleDbCommand("Select ayoung From " + text, oleDbConnection);
				OleDbDataReader oleDbDataReader = selectCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					string text2 = text + "レ" + oleDbDataReader[0].ToString();
					if (!list.Contains(text2))
					{
						list.Add(text2);
					}
				}
				oleDbDataReader.Close();
			}
			OleDbCommand selectCommand2 = new OleDbCommand("Select dae_y1, dae_y2 From changche_y order by sno, sno2, dae_y2", oleDbConnection2);
			OleDbDataReader oleDbDataReader2 = selectCommand2.ExecuteReader();
			while (oleDbDataReader2.Read())
			{
				list2.Add(oleDbDataReader2[0].ToString() + "レ" + oleDbDataReader2[1].ToString());
			}
			oleDbDataReader2.Close();
			foreach (string current in list)
			{
				if (!list2.Contains(current))
				{
					string[] array3 = current.Split(new char[]
					{
						'レ'
					});
					string text3 = get_y_string(array3[0]);
					// Single quotes are doubled because the values are written straight into the
					// SQL text. sno comes from get_y_string.
					new OleDbCommand(string.Concat(new string[]
					{
						"insert into changche_y (dae_y1, dae_y2, sno) values('",
						array3[0].Replace("'", "''"),
						"', '",
						array3[1].Replace("'", "''"),
						"', '",
						text3,
						"')"
					}), oleDbConnection2).ExecuteNonQuery();
				}
			}
			oleDbConnection.Close();
			oleDbConnection2.Close();
		}
		/// <summary>
		/// Gives each activity name its number, 1 to 5. Unknown names fall back to "1", the same as
		/// 자율활동.
		/// </summary>
		private string get_y_string(string nn)
		{
			if (nn == "자율활동")
			{
				return "1";
			}
			if (nn == "동아리활동")
			{
				return "2";
			}
			if (nn == "봉사활동")
			{
				return "3";
			}
			if (nn == "진로활동")
			{
				return "4";
			}
			if (nn == "안전한생활")
			{
				return "5";
			}
			return "1";
		}
		/// <summary>
		/// Returns every changche_y pair as dae_y1 + 'レ' + dae_y2, ordered by sno, sno2 and dae_y2.
		/// This is the same format that add_haldonglist_from_sj compares against.
		/// </summary>
		private List<string> get_halgonglist()
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
			oleDbConnection.Open();
			List<string> list = new List<string>();
			OleDbCommand selectCommand = new OleDbCommand("Select dae_y1, dae_y2 From changche_y order by sno, sno2, dae_y2", oleDbConnection);
			OleDbDataReader oleDbDataReader = selectCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				list.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[1].ToString());
			}
			oleDbDataReader.Close();
			oleDbConnection.Close();
			return list;
		}
		private void set_datagridview_colume_readonly()
		{
			// Locks these grid columns against direct typing.
			Column55.ReadOnly = true;
			Column3.ReadOnly = true;
			Column7.ReadOnly = true;
			Column6.ReadOnly = true;
			Column5.ReadOnly = true;
			Column2.ReadOnly = true;
			Column1.ReadOnly = true;
			Column8.ReadOnly = true;
		}
		private void set_juan_visual()
		{
			// Disables both semester radio buttons.
			radioButton_hak1.Enabled = false;
			radioButton_hak2.Enabled = false;
		}
		private void edjindo_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With unsaved changes, a three-way dialog decides what happens. Yes marks the file
			// for upload, Cancel keeps the form open, and No copies the user copy back over the
			// database, but only when ee_ayear is "0", with errors ignored.
			if (data_changed)
			{
				kjuclass.Form1 form = new kjuclass.Form1(
					3, 
					true, " 변경된 내용을 저장하시겠습니까?  ", 
					"예", 
					"아니오", 
					"취소", 
					kjuclass.Form1.poptext_aligion.center_center)
				{
					kju_margin_x = 20,
					kju_image_view = true,
					kju_image_size = new Size(40, 40),
					kju_image = kjuclass.Form1.image_selection.QuestionRed,
					kju_Parent_location = base.Location,
					kju_Parent_size = base.Size,
					kju_X_move = -10
				};
				DialogResult dialogResult = form.ShowDialog();
				if (dialogResult == DialogResult.Yes)
				{
					jucha_changed = true;
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else if (dialogResult == DialogResult.No)
				{
					try
					{
						if (ee_ayear == "0")
						{
							copy_db_form_user("changche_h.mdb");
						}
					}
					catch
					{
					}
				}
				form.Dispose();
			}
			// Upload and backup run only if something was saved or confirmed and closeok is false.
			// ee_ayear "@0" asks before calling upload_changche_cloud, and any other value calls
			// upload_changche_cloud2 directly.
			if (jucha_changed && !closeok)
			{
				if (ee_ayear == "@0")
				{
					kjuclass.Form1 form2 = new kjuclass.Form1(
						2, 
						true, "변경된 내용을 공유시키려면 클라우드에 올려놓아야합니다. 지금 올려놓을까요?", 
						"예", 
						"아니오", 
						"취소", 
						kjuclass.Form1.poptext_aligion.center_center)
					{
						kju_margin_x = 20,
						kju_image_view = true,
						kju_image_size = new Size(40, 40),
						kju_image = kjuclass.Form1.image_selection.QuestionRed,
						kju_Parent_location = base.Location,
						kju_Parent_size = base.Size,
						kju_X_move = -10
					};
					if (form2.ShowDialog() == DialogResult.Yes)
					{
						upload_changche_cloud();
					}
				}
				else if (ee_ayear == "@0")
				{
					upload_changche_cloud();
				}
				else
				{
					upload_changche_cloud2();
				}
				IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
				IniControl.setIni(".\\tempset.ini", "set", "timem", "학교공유 진도표 작업 후");
				backup_userdir();
			}
			// Registry settings are saved on every close attempt, including one that was just
			// cancelled.
			save_regi();
		}

		private void backup_userdir()
		{
			try
			{
				string value = IniControl.getIni(".\\usd.ini", "login", "user");
				string fileName = "changche_h.mdb";
				DateTime now = DateTime.Now;
				// The name is built from zero-padded date and time fields, such as
				// 2024_03_05_09_07_01.cmbd. With the same year width, sorting the names as text
				// puts them in time order.
				string text = string.Concat(new string[]
				{
					now.Year.ToString(),
					"_",
					two_out(now.Month),
					"_",
					two_out(now.Day),
					"_",
					two_out(now.Hour),
					"_",
					two_out(now.Minute),
					"_",
					two_out(now.Second),
					".cmbd"
				});
				string destbackupFileName = "backup_db\\" + value + "\\" + text;
				new kju_zip().zip_files(fileName, destbackupFileName);
				string text2 = "backup_db\\" + value;
				// At most 100 backups are kept. The count includes the zip just written, and the
				// oldest names are deleted first, so 103 files lose 3. Errors on single files, and
				// on the whole backup, are ignored.
				int num = 100;
				string[] files = Directory.GetFiles(text2, "*.cmbd");
				if (files.Length >= num)
				{
					List<string> list = new List<string>();
					string[] array = files;
					for (int i = 0; i < array.Length; i++)
					{
						string fileName2 = Path.GetFileName(array[i]);
						list.Add(fileName2);
					}
					list.Sort();
					int num2 = files.Length - num;
					for (int i = 0; i < num2; i++)
					{
						try
						{
							File.Delete(text2 + "\\" + list[i]);
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Pads to two digits: 7 becomes "07" and 12 stays "12".
		/// </summary>
		private string two_out(int aa)
		{
			string text = aa.ToString();
			if (text.Length > 1)
			{
				return text;
			}
			return "0" + text;
		}
		private void edjindo_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Renumbers sp1 with an empty table name once the form has closed.
			arrang_db_sp1("");
			if (ee_ayear == "0")
			{
				copy_db_to_user("changche_h.mdb");
			}
			// Only when ee_ayear is "0", the file is started as a process without the shell. Any
			// failure to start is ignored.
			if (ee_ayear == "0")
			{
				try
				{
					new System.Diagnostics.Process
					{
						StartInfo = 
						{
							FileName = "ssmain_adm.dll",
							UseShellExecute = false
						}
					}.Start();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Opens its own connection for the overload of the same name that takes a connection, and
		/// closes it afterwards.
		/// </summary>
		private void arrang_db_sp1(string youngyuk)
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStrc);
			oleDbConnection.Open();
			arrang_db_sp1(youngyuk, oleDbConnection);
			oleDbConnection.Close();
		}
	}
}
