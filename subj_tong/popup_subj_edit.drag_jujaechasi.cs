/*
 * Handles drag-and-drop moves of timetable rows in two grids and writes each move to two OleDb
 * databases: one opened from ConStr and one holding year_table. dataGridView1's mouse handlers
 * share mdown_dg1, dragging_dg1, downsell_X_dg1 and downsell_Y_dg1. Mouse-down records the pressed
 * cell, a move of more than 2 pixels starts a drag with a drawn cursor, and release calls
 * do_drag_dg1, which swaps two tongnae entries through drag_jujaechasi2. do_drag does the same job
 * for dataGridView2 by one of three paths. After writing, the move paths run apply_jucha_new and
 * setting_con_chasi_fix, reload both grids with reload_data_sj, and set db_changed and printapply.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using dravalio.schoolmaster.subj_tong.Properties;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.subj_tong;

public partial class popup_subj_edit : Form
{
	/// <summary>
	/// Moves the dataGridView2 row at st_idx onto end_idx. It does nothing when the indexes are
	/// equal or out of range, when both subject cells are blank, or when downsell_Y is 1 and both
	/// rows have the same subject text.
	/// </summary>
	private void do_drag(int st_idx, int end_idx)
	{
		base.Cursor = Cursors.AppStarting;
		if (st_idx == end_idx)
		{
			return;
		}
		int rowCount = dataGridView2.Rows.Count;
		if (st_idx >= rowCount || end_idx >= rowCount)
		{
			return;
		}
		string st_sub = dataGridView2[1, st_idx].FormattedValue.ToString().Trim();
		string end_sub = dataGridView2[1, end_idx].FormattedValue.ToString().Trim();
		if (st_sub == "" && end_sub == "")
		{
			return;
		}
		if (st_sub == end_sub && downsell_Y == 1)
		{
			return;
		}
		string st_sgno = dataGridView2[5, st_idx].FormattedValue.ToString().Trim();
		string end_sgno = dataGridView2[5, end_idx].FormattedValue.ToString().Trim();
		// The undo snapshot is taken before the Column7 and "g" refusals below, so a refused drag
		// still records a snapshot.
		backup_db_undoredo();
		// fix_subjsave gives the key that chooses the branch below. It is also passed on as the
		// subject table name.
		string st_subject = fix_subjsave(st_sub);
		string end_subject = fix_subjsave(end_sub);
		string st_spi = dataGridView2[5, st_idx].FormattedValue.ToString();
		string st_sp1 = dataGridView2[0, st_idx].FormattedValue.ToString();
		string end_spi = "";
		string end_spi2 = dataGridView2[5, end_idx].FormattedValue.ToString();
		string end_sp1 = dataGridView2[0, end_idx].FormattedValue.ToString();
		bool jujae_selected_st = false;
		bool jujae_selected_end = false;
		// A non-empty Column7 marks a row as selected. The start row's Column7 value is kept in
		// end_spi and used as the tongnae seno in drag_jujaechasi.
		end_spi = dataGridView2["Column7", st_idx].FormattedValue.ToString();
		if (end_spi != "")
		{
			jujae_selected_st = true;
		}
		if (dataGridView2["Column7", end_idx].FormattedValue.ToString() != "")
		{
			jujae_selected_end = true;
		}
		if (jujae_selected_end)
		{
			show_popup_message("주제통합으로 선정된 곳입니다. 먼저 주제통합시간을 옮기셔야 합니다.", (Form1.image_selection)5);
			return;
		}
		// A "g" in Column_sp1 on either row blocks the move.
		if (dataGridView2["Column_sp1", st_idx].FormattedValue.ToString() == "g" || dataGridView2["Column_sp1", end_idx].FormattedValue.ToString() == "g")
		{
			show_popup_message("날짜-진도가 고정된 시간입니다. 고정진도를 해제하시기 바랍니다.", (Form1.image_selection)5);
			return;
		}
		OleDbConnection Connsj = new OleDbConnection(ConStr);
		Connsj.Open();
		// This opens year_table.mdb by a relative path, so it resolves against the process's
		// current directory. do_drag_dg1 uses ConStr2 here instead.
		OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
		Conny.Open();
		// There are three paths. A marked start row moves its tongnae entry. Rows with the same
		// subject key reorder inside that subject. Any other pair swaps subjects in year_table.
		if (jujae_selected_st)
		{
			// The tongnae move needs both column-5 slot values and a start subject; otherwise both
			// connections are closed and nothing is written.
			if (st_spi == "" || end_spi2 == "" || st_sub == "")
			{
				Conny.Close();
				Connsj.Close();
				return;
			}
			// Only the first character of each subject is passed on. A blank target gives "",
			// which still differs from the start subject, so the year_table swap in
			// drag_jujaechasi runs.
			string end_jang = "";
			if (end_sub != "")
			{
				end_jang = end_sub[0].ToString();
			}
			drag_jujaechasi(st_spi, end_spi2, end_spi, st_sub[0].ToString(), end_jang, Connsj, Conny);
		}
		else if (st_subject == end_subject)
		{
			string st_anow = dataGridView2["Column5", st_idx].FormattedValue.ToString();
			string end_anow = dataGridView2["Column5", end_idx].FormattedValue.ToString();
			move_selected_row_sj(st_anow, end_anow, st_subject, "", true, Connsj);
			// Only "창" with differing full subject texts also swaps the two year_table entries.
			// For "통" no year_table change is made here.
			if (st_subject == "창" || st_subject == "통")
			{
				if (st_subject == "창")
				{
					if (st_sub != end_sub)
					{
						edit_year_table_subj_by_anow(end_sgno, st_sub, Conny);
						edit_year_table_subj_by_anow(st_sgno, end_sub, Conny);
					}
				}
			}
		}
		else
		{
			// For downsell_Y 2 or 3, the start row is first moved within its own subject to the
			// row of that subject nearest the target. On an upward drag the search runs down from
			// end_idx and falls back to "1". On a downward drag it runs up from end_idx and falls
			// back to the row's own value.
			if ((downsell_Y == 2 || downsell_Y == 3) && st_sub != "")
			{
				string st_anow2 = dataGridView2[4, st_idx].FormattedValue.ToString();
				string target_anow = "1";
				if (st_idx > end_idx)
				{
					for (int i = end_idx; i < dataGridView2.Rows.Count; i++)
					{
						if (fix_subjsave(dataGridView2[1, i].FormattedValue.ToString()) == st_subject)
						{
							target_anow = dataGridView2[4, i].FormattedValue.ToString();
							break;
						}
					}
				}
				else
				{
					target_anow = st_anow2;
					for (int i2 = end_idx; i2 >= 0; i2--)
					{
						if (fix_subjsave(dataGridView2[1, i2].FormattedValue.ToString()) == st_subject)
						{
							target_anow = dataGridView2[4, i2].FormattedValue.ToString();
							// Only the downward search normalises the value, so "07" becomes "7".
							// Non-numeric text in column 4 throws here.
							target_anow = int.Parse(target_anow).ToString();
							break;
						}
					}
				}
				move_selected_row_sj(st_anow2, target_anow, st_subject, "", true, Connsj);
			}
			// The year_table subjects of the two slots are swapped whether or not the shift above
			// ran.
			edit_year_table_subj_by_anow(end_sgno, st_sub, Conny);
			edit_year_table_subj_by_anow(st_sgno, end_sub, Conny);
		}
		apply_jucha_new(st_subject, end_subject, Conny, Connsj);
		// Trim(',') drops the separator when one key is empty. For example, "A" and "" give "A,"
		// and then "A".
		string sqlsubj = st_subject + "," + end_subject;
		setting_con_chasi_fix(sqlsubj.Trim(','), "", Connsj);
		// The reload uses the still-open connections, so both are closed only after it.
		reload_data_sj(first_toggle: true, Conny, Connsj);
		Conny.Close();
		Connsj.Close();
		db_changed = true;
		printapply = true;
		base.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Renumbers the sgno of subject table sub from year_table order, then copies date, day and
	/// period into tongnae for linked rows. A row whose tongnae update matches nothing has its sp_i
	/// cleared. An empty sub does nothing.
	/// </summary>
	private void synk_jindo_to_jujae(string sub, OleDbConnection Conn, OleDbConnection Conny)
	{
		if (sub == "")
		{
			return;
		}
		new List<string>();
		List<string> list_anow = new List<string>();
		// Only year_table rows with ailsu 1 or 5 count. "통" and "창" each stand for a fixed set of
		// single-letter subjects.
		string sqlcal = "Select anow From year_table Where ailsu in ('1', '5') and asubj = '" + sub + "'";
		if (sub == "통")
		{
			sqlcal = "Select anow From year_table Where ailsu in ('1', '5') and asubj in ('바', '슬', '즐')";
		}
		else if (sub == "창")
		{
			sqlcal = "Select anow From year_table Where ailsu in ('1', '5') and asubj in ('자', '동', '봉', '진', '안')";
		}
		// The k-th anow read becomes the sgno of the row with sno = k, starting at 1, in the order
		// the reader returns rows.
		int i = 1;
		OleDbCommand cc = new OleDbCommand(sqlcal, Conny);
		OleDbDataReader dr4 = cc.ExecuteReader();
		while (dr4.Read())
		{
			list_anow.Add(dr4[0].ToString());
			new OleDbCommand("update " + sub + " set sgno = '" + dr4[0]?.ToString() + "' where sno = " + i, Conn).ExecuteNonQuery();
			i++;
		}
		dr4.Close();
		sqlcal = "Select sgno, sp_i, sno From " + sub + " where sp_i is not null";
		OleDbCommand c = new OleDbCommand(sqlcal, Conn);
		dr4 = c.ExecuteReader();
		while (dr4.Read())
		{
			string mmdd = "";
			string yoil = "";
			string gyosi = "";
			// If no year_table row matches, mmdd stays empty and tongnae is not touched for this
			// row.
			OleDbCommand cc2 = new OleDbCommand("Select adate, aday, achasi From year_table Where anow = '" + dr4[0]?.ToString() + "'", Conny);
			OleDbDataReader dr5 = cc2.ExecuteReader();
			if (dr5.HasRows)
			{
				dr5.Read();
				mmdd = dr5[0].ToString();
				yoil = dr5[1].ToString();
				gyosi = dr5[2].ToString();
			}
			dr5.Close();
			// sno and sgno are written unquoted, so these values must be numeric text. An update
			// affecting fewer than 1 row unlinks the subject row below.
			if (mmdd != "" && new OleDbCommand("update tongnae set mmdd ='" + mmdd + "', yuil ='" + yoil + "', gyosi ='" + gyosi + "' , sno = " + dr4[2]?.ToString() + ", sgno = " + dr4[0]?.ToString() + " where seno = " + dr4[1]?.ToString(), Conn).ExecuteNonQuery() < 1)
			{
				new OleDbCommand("update " + sub + " set sp_i = null where sno = " + dr4[2]?.ToString(), Conn).ExecuteNonQuery();
			}
		}
		dr4.Close();
	}

	/// <summary>
	/// Returns true when Column_ilsu2 is "4" or "6". sellect_jujae_chasi uses the same pair to send
	/// a row to tong_h instead of tongnae.
	/// </summary>
	private bool is_hangsa_dv2(int rr)
	{
		string iks = dataGridView2["Column_ilsu2", rr].FormattedValue.ToString();
		if (iks == "4" || iks == "6")
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Moves the tongnae entry seno = spi into slot sgno2 and copies that slot's date, day, period
	/// and aweekt from year_table. It then retargets the subject row linked by sp_i. sgno1 is used
	/// only for the year_table subject swap.
	/// </summary>
	private void drag_jujaechasi(string sgno1, string sgno2, string spi, string sub1, string sub2, OleDbConnection Conn, OleDbConnection Conny)
	{
		string subj_eng = fix_subjsave(sub1);
		// If sgno2 has no year_table row, the four values come back empty and blanks are written.
		string[] dates_change = get_mmdd_yuil_gyosi_aweekt_form_yeartable(sgno2, Conny);
		new OleDbCommand("update tongnae set sgno = " + sgno2 + " , mmdd = '" + dates_change[0] + "', yuil = '" + dates_change[1] + "', gyosi = '" + dates_change[2] + "', aweekt = '" + dates_change[3] + "' where seno = " + spi, Conn).ExecuteNonQuery();
		new OleDbCommand("update " + subj_eng + " set sgno = '" + sgno2 + "' , aweekt = '" + dates_change[3] + "' where sp_i = " + spi, Conn).ExecuteNonQuery();
		if (sub1 != sub2)
		{
			edit_year_table_subj_by_anow(sgno2, sub1, Conny);
			edit_year_table_subj_by_anow(sgno1, sub2, Conny);
		}
	}

	/// <summary>
	/// Swaps two tongnae entries: spi1 takes slot sgno2's data and spi2 takes sgno1's. The subject
	/// rows in each slot are swapped the same way.
	/// </summary>
	private void drag_jujaechasi2(string sgno1, string sgno2, string spi1, string spi2, string sub1, string sub2, OleDbConnection Conn, OleDbConnection Conny)
	{
		string subj_eng = fix_subjsave(sub1);
		string subj_eng2 = fix_subjsave(sub2);
		// Both slots' year_table data are read before any write, so each side gets the other's
		// original values.
		string[] dates_change = get_mmdd_yuil_gyosi_aweekt_form_yeartable(sgno1, Conny);
		string[] dates_change2 = get_mmdd_yuil_gyosi_aweekt_form_yeartable(sgno2, Conny);
		new OleDbCommand("update tongnae set sgno = " + sgno2 + " , mmdd = '" + dates_change2[0] + "', yuil = '" + dates_change2[1] + "', gyosi = '" + dates_change2[2] + "', aweekt = '" + dates_change2[3] + "' where seno = " + spi1, Conn).ExecuteNonQuery();
		new OleDbCommand("update tongnae set sgno = " + sgno1 + " , mmdd = '" + dates_change[0] + "', yuil = '" + dates_change[1] + "', gyosi = '" + dates_change[2] + "', aweekt = '" + dates_change[3] + "' where seno = " + spi2, Conn).ExecuteNonQuery();
		string sno_syunchul = "";
		string sno_syunchul2 = "";
		// Both sno2 values are found before either update. If both subjects share a table,
		// updating the first row to sgno2 first would make the sgno2 lookup find that moved row.
		OleDbCommand cc = new OleDbCommand("Select sno2 From " + subj_eng + " Where sgno = '" + sgno1 + "'", Conn);
		OleDbDataReader dr4 = cc.ExecuteReader();
		// If several rows share the sgno, the last sno2 read wins. If none does, the value stays
		// empty and the later update for that subject row is skipped.
		while (dr4.Read())
		{
			sno_syunchul = dr4[0].ToString();
		}
		dr4.Close();
		cc = new OleDbCommand("Select sno2 From " + subj_eng2 + " Where sgno = '" + sgno2 + "'", Conn);
		dr4 = cc.ExecuteReader();
		while (dr4.Read())
		{
			sno_syunchul2 = dr4[0].ToString();
		}
		dr4.Close();
		if (sno_syunchul != "")
		{
			// sno2 is matched unquoted, so it must be numeric text.
			new OleDbCommand("update " + subj_eng + " set sgno = '" + sgno2 + "' , aweekt = '" + dates_change2[3] + "' where sno2 = " + sno_syunchul, Conn).ExecuteNonQuery();
		}
		if (sno_syunchul2 != "")
		{
			new OleDbCommand("update " + subj_eng2 + " set sgno = '" + sgno1 + "' , aweekt = '" + dates_change[3] + "' where sno2 = " + sno_syunchul2, Conn).ExecuteNonQuery();
		}
		if (sub1 != sub2)
		{
			edit_year_table_subj_by_anow(sgno2, sub1, Conny);
			edit_year_table_subj_by_anow(sgno1, sub2, Conny);
		}
	}

	/// <summary>
	/// Returns adate, aday, achasi and aweekt of the first year_table row whose anow equals sgno.
	/// If no row matches, it returns four empty strings.
	/// </summary>
	private string[] get_mmdd_yuil_gyosi_aweekt_form_yeartable(string sgno, OleDbConnection Conny)
	{
		string[] out_ = new string[4] { "", "", "", "" };
		OleDbCommand cc = new OleDbCommand("Select adate, aday, achasi, aweekt From year_table Where anow = '" + sgno + "'", Conny);
		OleDbDataReader dr5 = cc.ExecuteReader();
		while (dr5.Read())
		{
			out_[0] = dr5[0].ToString();
			out_[1] = dr5[1].ToString();
			out_[2] = dr5[2].ToString();
			out_[3] = dr5[3].ToString();
			break;
		}
		dr5.Close();
		return out_;
	}

	/// <summary>
	/// Builds a cursor from a bitmap with the given hotspot. The static pointeurCurseur keeps the
	/// last handle made, and it is destroyed on the next call, so only one such handle is kept at a
	/// time. fIcon = false makes the Win32 icon a cursor so the hotspot is used. GetIconInfo hands
	/// back bitmap copies, which are deleted here along with the temporary icon from GetHicon.
	/// </summary>
	public static Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
	{
		if (pointeurCurseur != IntPtr.Zero)
		{
			DestroyIcon(pointeurCurseur);
		}
		IntPtr pointeur = bmp.GetHicon();
		IconInfo tmp = default(IconInfo);
		GetIconInfo(pointeur, ref tmp);
		tmp.xHotspot = xHotSpot;
		tmp.yHotspot = yHotSpot;
		tmp.fIcon = false;
		pointeurCurseur = CreateIconIndirect(ref tmp);
		if (tmp.hbmColor != IntPtr.Zero)
		{
			DeleteObject(tmp.hbmColor);
		}
		if (tmp.hbmMask != IntPtr.Zero)
		{
			DeleteObject(tmp.hbmMask);
		}
		if (pointeur != IntPtr.Zero)
		{
			DestroyIcon(pointeur);
		}
		return new Cursor(pointeurCurseur);
	}

	/// <summary>
	/// Draws the drag cursor on a 604×50 bitmap. Resources.ggg is placed at x = (604 − 95) / 2 =
	/// 254. The label box sits at y 21–36, centred, and the hotspot is the top centre (302, 0).
	/// joung 1 gives a translucent orange box with a SaddleBrown border; any other value gives grey
	/// with black.
	/// </summary>
	private void set_cusor_status(string ilsuc, int joung)
	{
		string str = "";
		Pen pen = null;
		int[] rgb = new int[4] { 180, 84, 72, 251 };
		str = ilsuc;
		if (joung == 1)
		{
			rgb[1] = 255;
			rgb[2] = 160;
			rgb[3] = 22;
			pen = Pens.SaddleBrown;
		}
		else
		{
			rgb[1] = 128;
			rgb[2] = 128;
			rgb[3] = 128;
			pen = Pens.Black;
		}
		// Text longer than 61 characters is cut to 60, so a 61-character label is kept whole.
		if (str.Length > 61)
		{
			str = str.Substring(0, 60);
		}
		int Allwid = 604;
		int sx = Allwid / 2;
		Bitmap canvas = new Bitmap(Allwid, 50);
		Graphics gd = Graphics.FromImage(canvas);
		int startpointx = (Allwid - 95) / 2;
		Image image = Resources.ggg;
		gd.DrawImage(image, startpointx, 0);
		Font ftt = new Font("굴림", 8f);
		// The box is the text width plus 4, capped at 604. For a width of 200, the box starts at
		// (604 − 200) / 2 = 202.
		float strWid = gd.MeasureString(str, ftt).Width + 4f;
		if (strWid > (float)Allwid)
		{
			strWid = Allwid;
		}
		float startpointx2 = ((float)Allwid - strWid) / 2f;
		SolidBrush myBrush = new SolidBrush(Color.FromArgb(rgb[0], rgb[1], rgb[2], rgb[3]));
		gd.FillRectangle(myBrush, startpointx2, 21f, strWid, 15f);
		gd.DrawRectangle(pen, startpointx2, 21f, strWid, 15f);
		myBrush.Dispose();
		StringFormat stft = new StringFormat();
		stft.Alignment = StringAlignment.Center;
		gd.DrawString(str, ftt, Brushes.White, sx + 1, 24f, stft);
		ftt.Dispose();
		stft.Dispose();
		base.Cursor = CreateCursor(canvas, sx, 0);
		gd.Dispose();
		canvas.Dispose();
	}

	/// <summary>
	/// Selects the pressed cell and syncs dataGridView2. A right press enables the
	/// merge-with-previous and merge-with-next items only when that neighbour exists and is not
	/// coloured hangsa_color or hangsa_color_junil. A coloured selected row disables both items and
	/// the date-time item.
	/// </summary>
	private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.RowIndex > -1 && e.ColumnIndex > -1)
		{
			dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
			auto_select_gridview2_from_dg1();
		}
		if (e.Button == MouseButtons.Right)
		{
			int selidx = dataGridView1.SelectedCells[0].RowIndex;
			if (selidx > 0)
			{
				int before_index = selidx - 1;
				if (dataGridView1.Rows[before_index].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[before_index].DefaultCellStyle.BackColor == hangsa_color_junil)
				{
					이전차시와합치기ToolStripMenuItem.Enabled = false;
				}
				else
				{
					이전차시와합치기ToolStripMenuItem.Enabled = true;
				}
			}
			else
			{
				이전차시와합치기ToolStripMenuItem.Enabled = false;
			}
			int row_max = dataGridView1.RowCount;
			if (selidx < row_max - 1)
			{
				int after_index = selidx + 1;
				if (dataGridView1.Rows[after_index].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[after_index].DefaultCellStyle.BackColor == hangsa_color_junil)
				{
					다음차시와합치기ToolStripMenuItem.Enabled = false;
				}
				else
				{
					다음차시와합치기ToolStripMenuItem.Enabled = true;
				}
			}
			else
			{
				다음차시와합치기ToolStripMenuItem.Enabled = false;
			}
			if (dataGridView1.Rows[selidx].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[selidx].DefaultCellStyle.BackColor == hangsa_color_junil)
			{
				다음차시와합치기ToolStripMenuItem.Enabled = false;
				이전차시와합치기ToolStripMenuItem.Enabled = false;
				날짜시간변경ToolStripMenuItem.Enabled = false;
			}
		}
		int cc = e.ColumnIndex;
		int rr = e.RowIndex;
		// Only a left press on a data cell outside column 0 arms a drag. It records the press
		// point and the (row, column) pair.
		if (cc >= 0 && rr >= 0 && rr < dataGridView1.Rows.Count && cc != 0 && e.Button == MouseButtons.Left)
		{
			mdown_dg1 = true;
			xfp_dg1 = e.X;
			yfp_dg1 = e.Y;
			downsell_X_dg1 = rr;
			downsell_Y_dg1 = cc;
		}
	}

	/// <summary>
	/// While dragging, the single selection follows the hovered cell, so SelectedCells[0] is the
	/// drop target on release. previousSelect_dg1 holds row in X and column in Y.
	/// </summary>
	private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
	{
		if (dragging_dg1)
		{
			int vsell_y = e.ColumnIndex;
			int vsell_x = e.RowIndex;
			if (vsell_y >= 0 && vsell_x >= 0 && vsell_x < dataGridView1.Rows.Count && previousSelect_dg1.X < dataGridView1.Rows.Count)
			{
				dataGridView1.Rows[previousSelect_dg1.X].Cells[previousSelect_dg1.Y].Selected = false;
				dataGridView1.Rows[vsell_x].Cells[vsell_y].Selected = true;
				previousSelect_dg1 = new Point(vsell_x, vsell_y);
			}
		}
	}

	private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right || downsell_X_dg1 == -1 || dv2_editmode_dg1 || !mdown_dg1 || dataGridView1.SelectedCells.Count == 0)
		{
			return;
		}
		int new_Cell_sell = dataGridView1.SelectedCells[0].RowIndex;
		// No drag starts while the selected row has a blank column 3 or 4 or carries either hangsa
		// colour.
		if (dataGridView1[3, new_Cell_sell].FormattedValue.ToString() == "" || dataGridView1[4, new_Cell_sell].FormattedValue.ToString() == "" || dataGridView1.Rows[new_Cell_sell].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[new_Cell_sell].DefaultCellStyle.BackColor == hangsa_color_junil)
		{
			return;
		}
		// A drag starts once the pointer is more than 2 pixels from the press point on either
		// axis. With a press at (10,10), a move to (13,10) starts it but (12,10) does not.
		if (e.Button == MouseButtons.Left && mdown_dg1 && !dragging_dg1 && (Math.Abs(yfp_dg1 - e.Y) > 2 || Math.Abs(xfp_dg1 - e.X) > 2))
		{
			_ = dataGridView1.SelectedCells[0].RowIndex;
			int colSelected = dataGridView1.SelectedCells[0].ColumnIndex;
			// Only columns 2–4 start a drag. The source row's columns 1–5 turn PeachPuff, and the
			// cursor shows column 2, ◈ column 3 and ▶ column 4.
			if (colSelected == 2 || colSelected == 3 || colSelected == 4)
			{
				dragging_dg1 = true;
				Color cur = dataGridView1[downsell_Y_dg1, downsell_X_dg1].Style.BackColor;
				string tf = "";
				DataGridViewCellStyle style = dataGridView1[1, downsell_X_dg1].Style;
				DataGridViewCellStyle style2 = dataGridView1[2, downsell_X_dg1].Style;
				DataGridViewCellStyle style3 = dataGridView1[3, downsell_X_dg1].Style;
				dataGridView1[4, downsell_X_dg1].Style.BackColor = (dataGridView1[5, downsell_X_dg1].Style.BackColor = Color.PeachPuff);
				Color backColor = (style3.BackColor = (style2.BackColor = (style.BackColor = dataGridView1[4, downsell_X_dg1].Style.BackColor)));
				tf = dataGridView1[2, downsell_X_dg1].FormattedValue.ToString() + " ◈" + dataGridView1[3, downsell_X_dg1].FormattedValue.ToString() + " ▶" + dataGridView1[4, downsell_X_dg1].FormattedValue.ToString();
				int on_vuri = 1;
				set_cusor_status(tf, on_vuri);
			}
		}
	}

	/// <summary>
	/// On a left release during a drag, a drop on a row with either hangsa colour is refused with a
	/// message. A drop on another row runs do_drag_dg1, and a drop on the source row only resets.
	/// Every path ends in ini_dragsell_dg1.
	/// </summary>
	private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && dragging_dg1)
		{
			int selidx = dataGridView1.SelectedCells[0].RowIndex;
			endsell_Y_dg1 = dataGridView1.SelectedCells[0].ColumnIndex;
			if (dataGridView1.Rows[selidx].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[selidx].DefaultCellStyle.BackColor == hangsa_color_junil)
			{
				show_popup_message("행사 적용 차시는 시간을 변경할 수 없습니다.", (Form1.image_selection)5);
				ini_dragsell_dg1();
			}
			else if (downsell_X_dg1 != -1 && dragging_dg1 && downsell_X_dg1 != selidx)
			{
				do_drag_dg1(downsell_X_dg1, selidx);
				ini_dragsell_dg1();
			}
			else
			{
				ini_dragsell_dg1();
			}
		}
	}

	/// <summary>
	/// If a drag is still flagged when the grid itself reports the release, it is cancelled without
	/// moving data.
	/// </summary>
	private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
	{
		if (dragging_dg1)
		{
			ini_dragsell_fail_dg1();
		}
	}

	/// <summary>
	/// Leaving the grid mid-drag cancels it the same way.
	/// </summary>
	private void dataGridView1_MouseLeave(object sender, EventArgs e)
	{
		if (downsell_X_dg1 != -1 && dragging_dg1)
		{
			ini_dragsell_fail_dg1();
		}
	}

	/// <summary>
	/// Clears the drag flags, returns the source row's cells 1–5 to the row's default colour and
	/// recolours dataGridView2. It then sets the pressed cell back to -1. Exceptions are swallowed,
	/// and the finally block restores the default cursor either way.
	/// </summary>
	private void ini_dragsell_dg1()
	{
		try
		{
			dragging_dg1 = false;
			mdown_dg1 = false;
			if (downsell_X_dg1 != -1 && downsell_Y_dg1 != -1)
			{
				DataGridViewCellStyle style = dataGridView1[1, downsell_X_dg1].Style;
				DataGridViewCellStyle style2 = dataGridView1[2, downsell_X_dg1].Style;
				DataGridViewCellStyle style3 = dataGridView1[3, downsell_X_dg1].Style;
				dataGridView1[4, downsell_X_dg1].Style.BackColor = (dataGridView1[5, downsell_X_dg1].Style.BackColor = dataGridView1.Rows[downsell_X_dg1].DefaultCellStyle.BackColor);
				Color backColor = (style3.BackColor = (style2.BackColor = (style.BackColor = dataGridView1[4, downsell_X_dg1].Style.BackColor)));
				set_allcell_color_jindo_datagridview2();
			}
			downsell_X_dg1 = -1;
			downsell_Y_dg1 = -1;
		}
		catch
		{
		}
		finally
		{
			base.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Same reset as ini_dragsell_dg1 but without recolouring dataGridView2.
	/// </summary>
	private void ini_dragsell_fail_dg1()
	{
		try
		{
			dragging_dg1 = false;
			mdown_dg1 = false;
			if (downsell_X_dg1 != -1 && downsell_Y_dg1 != -1)
			{
				DataGridViewCellStyle style = dataGridView1[1, downsell_X_dg1].Style;
				DataGridViewCellStyle style2 = dataGridView1[2, downsell_X_dg1].Style;
				DataGridViewCellStyle style3 = dataGridView1[3, downsell_X_dg1].Style;
				dataGridView1[4, downsell_X_dg1].Style.BackColor = (dataGridView1[5, downsell_X_dg1].Style.BackColor = dataGridView1.Rows[downsell_X_dg1].DefaultCellStyle.BackColor);
				Color backColor = (style3.BackColor = (style2.BackColor = (style.BackColor = dataGridView1[4, downsell_X_dg1].Style.BackColor)));
			}
			downsell_X_dg1 = -1;
			downsell_Y_dg1 = -1;
		}
		catch
		{
		}
		finally
		{
			base.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Swaps the tongnae entries of two dataGridView1 rows. Column 8 gives the slots and senoColumn
	/// the seno values. Equal or out-of-range indexes, or two blank subjects, do nothing.
	/// </summary>
	private void do_drag_dg1(int st_idx, int end_idx)
	{
		base.Cursor = Cursors.AppStarting;
		if (st_idx == end_idx)
		{
			return;
		}
		int rowCount = dataGridView1.Rows.Count;
		if (st_idx >= rowCount || end_idx >= rowCount)
		{
			return;
		}
		string st_sub = dataGridView1[2, st_idx].FormattedValue.ToString().Trim();
		string end_sub = dataGridView1[2, end_idx].FormattedValue.ToString().Trim();
		if (!(st_sub == "") || !(end_sub == ""))
		{
			string st_sgno = dataGridView1[8, st_idx].FormattedValue.ToString().Trim();
			string end_sgno = dataGridView1[8, end_idx].FormattedValue.ToString().Trim();
			string st_sno2 = dataGridView1[senoColumn.Name, st_idx].FormattedValue.ToString().Trim();
			string end_sno2 = dataGridView1[senoColumn.Name, end_idx].FormattedValue.ToString().Trim();
			backup_db_undoredo();
			OleDbConnection Conny = new OleDbConnection(ConStr2);
			Conny.Open();
			OleDbConnection Connsub = new OleDbConnection(ConStr);
			Connsub.Open();
			drag_jujaechasi2(st_sgno, end_sgno, st_sno2, end_sno2, st_sub, end_sub, Connsub, Conny);
			string st_subject = fix_subjsave(st_sub);
			string end_subject = fix_subjsave(end_sub);
			apply_jucha_new(st_subject, end_subject, Conny, Connsub);
			string sqlsubj = st_subject + "," + end_subject;
			setting_con_chasi_fix(sqlsubj.Trim(','), "", Connsub);
			reload_data_sj(first_toggle: true, Conny, Connsub);
			Conny.Close();
			Connsub.Close();
			db_changed = true;
			printapply = true;
			base.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Swaps entry seno with each entry in seno_list in turn. When applydata is false, the backup,
	/// apply_jucha_new, setting_con_chasi_fix and reload are all skipped, but the flags are still
	/// set.
	/// </summary>
	public void move_up_down_multy(string seno, List<string> seno_list, bool applydata)
	{
		base.Cursor = Cursors.AppStarting;
		if (applydata)
		{
			backup_db_undoredo();
		}
		OleDbConnection Conny = new OleDbConnection(ConStr2);
		Conny.Open();
		OleDbConnection Connsj = new OleDbConnection(ConStr);
		Connsj.Open();
		for (int i = 0; i < seno_list.Count; i++)
		{
			// seno is re-read on every pass because the previous swap changed its slot. With seno
			// at A and the list [x at B, y at C], the result is seno at C, x at A and y at B.
			string[] items = get_subj_sgno_from_tongnae(seno, Connsj);
			string st_sub = items[0];
			string st_sgno = items[1];
			string[] items2 = get_subj_sgno_from_tongnae(seno_list[i], Connsj);
			string end_sub = items2[0];
			string end_sno = items2[1];
			// Pairs where either subject is empty are skipped.
			if (!(st_sub == "") && !(end_sub == ""))
			{
				drag_jujaechasi2(st_sgno, end_sno, seno, seno_list[i], st_sub, end_sub, Connsj, Conny);
				string st_subject = fix_subjsave(st_sub);
				string end_subject = fix_subjsave(end_sub);
				if (applydata)
				{
					apply_jucha_new(st_subject, end_subject, Conny, Connsj);
					string sqlsubj = st_subject + "," + end_subject;
					setting_con_chasi_fix(sqlsubj.Trim(','), "", Connsj);
				}
			}
		}
		if (applydata)
		{
			reload_data_sj(first_toggle: true, Conny, Connsj);
		}
		Conny.Close();
		Connsj.Close();
		db_changed = true;
		printapply = true;
		base.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Returns subj and sgno of the first tongnae row with this seno, or two empty strings. seno is
	/// unquoted, so it must be numeric text.
	/// </summary>
	private string[] get_subj_sgno_from_tongnae(string seno, OleDbConnection Connsj)
	{
		string sub = "";
		string sgno = "";
		OleDbCommand cc = new OleDbCommand("Select subj, sgno From tongnae Where seno = " + seno, Connsj);
		OleDbDataReader dr4 = cc.ExecuteReader();
		while (dr4.Read())
		{
			sub = dr4[0].ToString();
			sgno = dr4[1].ToString();
			break;
		}
		dr4.Close();
		return new string[2] { sub, sgno };
	}

	private void 주제통합으로선택ToolStripMenuItem_Click(object sender, EventArgs e)
	{
		sellect_jujae_chasi();
	}

	/// <summary>
	/// -100 is the sentinel meaning "use the current dataGridView2 selection".
	/// </summary>
	private void sellect_jujae_chasi()
	{
		sellect_jujae_chasi(-100);
	}

	/// <summary>
	/// Records a dataGridView2 row in tong_h when Column_ilsu2 is 4 or 6, otherwise in tongnae.
	/// Column 5 serves as the slot value in the queries. The new seno is written to column 6, and
	/// the matching dataGridView1 row is selected.
	/// </summary>
	private void sellect_jujae_chasi(int selectsell_rowindex)
	{
		if (ee_subjedit_all)
		{
			return;
		}
		int selSell = selectsell_rowindex;
		if (selectsell_rowindex == -100)
		{
			selSell = dataGridView2.SelectedCells[0].RowIndex;
		}
		if (dataGridView2[2, selSell].FormattedValue.ToString() == "")
		{
			return;
		}
		// With no comboBox1 items, a registration dialog opens first. Cancelling it shows a
		// message and stops; OK refreshes the items and continues, taking a second undo snapshot
		// below.
		if (comboBox1.Items.Count < 1)
		{
			backup_db_undoredo();
			pop_reg_subj reg_pop = new pop_reg_subj(hakgi);
			if (reg_pop.ShowDialog() == DialogResult.OK)
			{
				set_dae_title_items(hakgi);
			}
			else
			{
				show_popup_message("먼저 대주제를 등록하셔야 『주제 통합 학습』으로 선정할 수 있습니다.", (Form1.image_selection)5);
				return;
			}
		}
		backup_db_undoredo();
		string subj = dataGridView2[1, selSell].FormattedValue.ToString();
		string cdate = dataGridView2[4, selSell].FormattedValue.ToString();
		string mmdd = dataGridView2[5, selSell].FormattedValue.ToString();
		string pan = dataGridView2[0, selSell].FormattedValue.ToString();
		string atitle = dataGridView2[2, selSell].FormattedValue.ToString();
		string gyosi = dataGridView2[3, selSell].FormattedValue.ToString();
		string nen = dataGridView2[6, selSell].FormattedValue.ToString();
		string ilsu = dataGridView2["Column_ilsu2", selSell].FormattedValue.ToString();
		string goo = dataGridView2["Column11", selSell].FormattedValue.ToString();
		string comment = dataGridView2["Column_sc2", selSell].FormattedValue.ToString();
		string sp_i = dataGridView2["Column_sp1", selSell].FormattedValue.ToString();
		// stok stays false while the grids are being changed and is set back to true after
		// load_data_subj_tong.
		stok = false;
		for (int i = 0; i < dataGridView2.ColumnCount; i++)
		{
			dataGridView2[i, selSell].Style.BackColor = now_jujae;
		}
		OleDbConnection Connsubj = new OleDbConnection(ConStr);
		Connsubj.Open();
		OleDbConnection Conny = new OleDbConnection(ConStr2);
		Conny.Open();
		// The check refuses only above 500, so a row can still be added at exactly 500, giving
		// 501.
		if ((int)new OleDbCommand("Select count(seno) From tongnae", Connsubj).ExecuteScalar() > 500)
		{
			show_popup_message("주제통합에 적용된 시간은 학기당 총 500시간을 초과할 수 없습니다.\r\n\r\n500시간 이상되면 진도표 정렬시 데이터 오류가 발생할 수 있기 때문에 500시간 이하로 설정해 주시기 바랍니다.", (Form1.image_selection)5);
			Connsubj.Close();
			Conny.Close();
			return;
		}
		string seno = "";
		if (ilsu == "4" || ilsu == "6")
		{
			// Existing entries for this slot are deleted before inserting, which keeps one entry
			// per slot.
			OleDbCommand cc = new OleDbCommand("Select seno From tong_h Where sgno = " + mmdd, Connsubj);
			OleDbDataReader dr4 = cc.ExecuteReader();
			while (dr4.Read())
			{
				new OleDbCommand("delete from tong_h where seno = " + dr4[0], Connsubj).ExecuteNonQuery();
			}
			dr4.Close();
			seno = insert_hangsa_tong_db(anoc, subj, mmdd, pan, atitle, gyosi, cdate, ilsu, goo, comment, Connsubj);
			dataGridView2[6, selSell].Value = seno;
		}
		else
		{
			OleDbCommand cc2 = new OleDbCommand("Select seno From tongnae Where sgno = " + mmdd, Connsubj);
			OleDbDataReader dr5 = cc2.ExecuteReader();
			while (dr5.Read())
			{
				new OleDbCommand("delete from tongnae where seno = " + dr5[0], Connsubj).ExecuteNonQuery();
			}
			dr5.Close();
			seno = insert_subj_tong_db(anoc, subj, mmdd, pan, atitle, gyosi, cdate, Connsubj);
			edit_sj_sp_i(subj, cdate, seno, Connsubj);
			dataGridView2[6, selSell].Value = seno;
			// Only the tongnae path marks the slot in year_table.
			set_jujaetonghap_yeartable(mmdd, true, Conny);
		}
		load_data_subj_tong(anoc, hakgi, Connsubj);
		stok = true;
		// Finds the dataGridView1 row whose column 6 equals the new seno and selects its column-4
		// cell.
		for (int j = 0; j < dataGridView1.Rows.Count; j++)
		{
			if (dataGridView1[6, j].FormattedValue.ToString() == seno)
			{
				dataGridView1[4, j].Selected = true;
				break;
			}
		}
		Conny.Close();
		Connsubj.Close();
		db_changed = true;
		printapply = true;
	}
}
