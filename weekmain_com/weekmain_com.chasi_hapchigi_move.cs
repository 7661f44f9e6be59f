/*
 * Handles the weekly schedule control's context-menu commands that rearrange lesson rows in the
 * per-subject tables of the term database file sj<term>.mdb. The commands rotate every movable row
 * by one position, duplicate a row to lengthen a lesson, hand doubling and merging to the edjindo
 * form, and insert a row at a given position. The clicked cell comes from the shared fields
 * click_sub1 and click_tag. click_tag is turned into a row number through arrsubsun, or through
 * set_tongindex over arranow for 통, 바, 슬 and 즐, which share the "통" table. Rows with sp_i filled,
 * and in most searches also sp1, are treated as fixed and are skipped or refused. The commands
 * save an undo backup before changing data and, when the change succeeds, tidy the applied lessons
 * and reload the week view with load_weekdata.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace weekmain_com
{
	/// <summary>
	/// weekmain_com : 기본컨트롤
	/// </summary>
	public sealed partial class weekmain_com : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Chooses the operation by the clicked item's displayed Text, so a menu caption must match
		/// one of the strings below exactly. An unmatched caption leaves bres true, so only the
		/// tidy-up and reload run.
		/// </summary>
		private void 한차시뒤로ToolStripMenuItem_Click(object sender, System.EventArgs e) //이전차시로,다음차시로
		{
			bool bres = true;
			// No subject behind the clicked cell means there is nothing to move.
			if (click_sub1 == "")
				return;
			// Rows whose subject maps to "창" are excluded from these commands.
			if (output_subj(click_sub1, ayear) == "창")
				return;

			bool is_tongsub = false;
			// These four subjects share the "통" table, so their row number is looked up through
			// set_tongindex instead of arrsubsun.
			if (click_sub1 == "통" || click_sub1 == "바" || click_sub1 == "슬" || click_sub1 == "즐")
			{
				is_tongsub = true;
			}

			Cursor = Cursors.WaitCursor;
			// Taken before any connection or change so that undo can restore the state from before
			// this command.
			backup_db_undoredo();

			// The file name is built from the current term; for example, get_hakgi() returning "2"
			// opens sj2.mdb in the working directory.
			System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + get_hakgi() + ".mdb");
			Conn.Open();
			// ConStr2 is a field; double_select_chasi and hakchgi_chasi reassign it to
			// year_table.mdb under the startup path.
			System.Data.OleDb.OleDbConnection Connyear_table = new System.Data.OleDb.OleDbConnection(ConStr2);
			Connyear_table.Open();

			string func_nae = ((ToolStripMenuItem)sender).Text;
			if (func_nae == "이전 차시로 이동")
			{
				// Rotates all movable rows of the subject by one position; move_chasi_all_new
				// shows what true and false each do.
				bres = move_chasi_all_new(click_sub1, true, Conn);
			}
			else if (func_nae == "다음 차시로 이동")
			{
				bres = move_chasi_all_new(click_sub1, false, Conn);
			}
			else if (func_nae == "이전 차시를 한시간 늘리기")
			{
				// click_tag holds the clicked cell index as text, and arrsubsun maps it to the row
				// number (sno) in the subject table.
				int select_arr_index = arrsubsun[int.Parse(click_tag)];
				if (is_tongsub)
					select_arr_index = set_tongindex(arranow[int.Parse(click_tag)]);

				// Row number 1 is the first row, so there is no earlier row to duplicate.
				if (select_arr_index == 1)
				{
					show_popup_message("진도표의 맨 처음 차시기 때문에 이전차시를 늘릴 수 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.오류);
					Cursor = Cursors.Default;
					return;
				}
				// Index 0 duplicates the movable row just before the clicked one. move_chasi_back
				// opens its own connection from the ConStr field rather than using Conn.
				bres = move_chasi_back(output_subj(click_sub1, ayear), 0);
			}
			else if (func_nae == "현재 차시를 한시간 늘리기")
			{
				int select_arr_index = arrsubsun[int.Parse(click_tag)];
				if (is_tongsub)
					select_arr_index = set_tongindex(arranow[int.Parse(click_tag)]);
				// Index 1 duplicates the clicked row itself, so that lesson occupies one more
				// slot.
				bres = move_chasi_back(output_subj(click_sub1, ayear), 1);
			}
			else if (func_nae == "연차시 한시간 줄이기")
			{
				int select_arr_index = arrsubsun[int.Parse(click_tag)];
				if (is_tongsub)
					select_arr_index = set_tongindex(arranow[int.Parse(click_tag)]);
				// Calls the two-argument move_chasi_forward with true; the one-argument overload
				// at the end of this class passes false.
				bres = move_chasi_forward(output_subj(click_sub1, ayear), true);
			}

			// move_chasi_all_new returns false when fewer than two movable rows exist, and
			// move_chasi_back returns false when no row can be duplicated; in those cases the
			// tidy-up and reload are skipped.
			if (bres == true)//정상 실행되었다면...
			{	//적용되어 있는 차시 정리한다.
				set_jucha_apply_new(click_sub1, "", Connyear_table, Conn);
				load_weekdata(Connyear_table, Conn);
			}
			
			Conn.Close();
			Connyear_table.Close();

			// Set even when bres is false.
			db_changed = true;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Resolves the clicked row number, mapping 통/바/슬/즐 to the shared "통" table, and passes it
		/// to double_select_chasi with the current term.
		/// </summary>
		private void 증배toolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			bool is_tongsub = false;
			string new_sub = click_sub1;
			if (click_sub1 == "통" || click_sub1 == "바" || click_sub1 == "슬" || click_sub1 == "즐")
			{
				is_tongsub = true;
				new_sub = "통";
			}
			int select_arr_index = arrsubsun[int.Parse(click_tag)];
			if (is_tongsub)
				select_arr_index = set_tongindex(arranow[int.Parse(click_tag)]);

			double_select_chasi(new_sub, select_arr_index, get_hakgi());
		}
		/// <summary>
		/// Reads row select_sno and refuses it if sp_i or sp1 is filled. It then gathers the
		/// content of every row sharing the row's sno2 and asks the edjindo form to double it. On a
		/// "1" result it reopens both databases, tidies the applied lessons and reloads the week
		/// view.
		/// </summary>
		private void double_select_chasi(string sub, int select_sno, string hakgi)
		{
			string selected_sno2 = "";
			string newsub = sub;
			bool is_week = false;

			string newsub2 = sub;
			// The "창" subject is opened in week mode in the edjindo form.
			if (sub == "창")
			{
				is_week = true;
			}
			bool selectable = true;
			//진도표를 먼저 구한다.
			string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
			System.Data.OleDb.OleDbConnection Connsj = new System.Data.OleDb.OleDbConnection(ConStr);
			Connsj.Open();
			// Both the table name and select_sno are concatenated unquoted, so they must be a
			// subject table name and a number.
			System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sp_i, sp1, sno2 From " + newsub2 + " Where sno = " + select_sno.ToString(), Connsj);
			System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
			// If several rows share the number, the last row's sno2 wins, and any filled sp_i or
			// sp1 among them blocks the request, with one popup per hit.
			while (masterReader2.Read())
			{
				if (masterReader2[0].ToString() != "")
				{
					show_popup_message("주제통합적용 차시는 여기서 증배할 수 없습니다.\r\n수정하시려면 <교과주제통합>메뉴에서 하시기 바랍니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.오류);
					selectable = false;
				}
				if (masterReader2[1].ToString() != "")
				{
					show_popup_message("고정진도로 설정된 차시는 여기서 증배할 수 없습니다.\r\n수정하시려면 먼저 고정진도를 해제 하시기 바랍니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.오류);
					selectable = false;
				}
				selected_sno2 = masterReader2[2].ToString();

			}
			masterReader2.Close();
			// An empty sno2 means the row was not found or has no sno2, so the method returns
			// without a popup.
			if (selected_sno2 == "")
			{
				Connsj.Close();
				return;
			}
			//선택한 차시의 진도를 구한다.
			List<string> select_c_arr = get_sjnae_bysno2(newsub2, selected_sno2, Connsj);

			// The content is read before the selectable check, so the connection is closed on both
			// paths.
			Connsj.Close();
			if (selectable == false)
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			// The backup is taken only after the checks pass, so a refused request leaves the undo
			// state untouched.
			backup_db_undoredo();

			dravalio.schoolmaster.edjindo2_form.edjindo edjindo_form = new dravalio.schoolmaster.edjindo2_form.edjindo(1, hakgi, newsub2, is_week, this.Location, this.Size);

			// The form carries out the database change; only the return value "1" is treated as
			// success.
			string retvaaa = edjindo_form.twomake_selected_jindo(newsub2, 0, true, hakgi, select_c_arr, select_sno, selected_sno2);

			if (retvaaa == "1")
			{
				ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
				Connsj = new System.Data.OleDb.OleDbConnection(ConStr);
				Connsj.Open();

				// Overwrites the ConStr2 field that 한차시뒤로ToolStripMenuItem_Click also uses.
				ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\year_table.mdb";
				System.Data.OleDb.OleDbConnection Connyear_table = new System.Data.OleDb.OleDbConnection(ConStr2);
				Connyear_table.Open();

				//적용되어 있는 차시 정리한다.
				dravalio.schoolmaster.apply_alldata.Form1 aa = new dravalio.schoolmaster.apply_alldata.Form1(1);
				aa.set_conchasi_fix(newsub2, "", hakgi, Connsj);

				load_weekdata(Connyear_table, Connsj);

				Connsj.Close();
				Connyear_table.Close();

				db_changed = true;
				Cursor.Current = Cursors.Default;
			}
		}

		private void 이전차시와합치기감축ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// 1 merges the clicked lesson with the nearest earlier movable lesson.
			chasi_hapchigi(1);
		}

		private void 다음차시와합치기감축ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// 2 merges the clicked lesson with the nearest later movable lesson.
			chasi_hapchigi(2);
		}
		/// <summary>
		/// Resolves the clicked row number in the same way as the doubling handler and passes the
		/// direction hjj on to hakchgi_chasi.
		/// </summary>
		private void chasi_hapchigi(int hjj)
		{
			bool is_tongsub = false;
			string new_sub = click_sub1;
			if (click_sub1 == "통" || click_sub1 == "바" || click_sub1 == "슬" || click_sub1 == "즐")
			{
				is_tongsub = true;
				new_sub = "통";
			}
			int select_arr_index = arrsubsun[int.Parse(click_tag)];
			if (is_tongsub)
				select_arr_index = set_tongindex(arranow[int.Parse(click_tag)]);

			hakchgi_chasi(new_sub, get_hakgi(), select_arr_index, hjj);
		}
		/// <summary>
		/// Finds the clicked row and its nearest movable neighbour in direction hjj, always orders
		/// the pair earlier first and later second, loads both rows' content and asks the edjindo
		/// form to merge them.
		/// </summary>
		private void hakchgi_chasi(string sub, string hakgi, int sno, int hjj)
		{
			string selected_sno = "";
			string selected_sno2 = "";
			string selected_sno22 = "";
			string newsub = sub;
			bool is_week = false;

			string newsub2 = sub;
			bool is_chang = false;
			if (sub == "창")
			{
				is_week = true;
			}

			string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
			System.Data.OleDb.OleDbConnection Connsj = new System.Data.OleDb.OleDbConnection(ConStr);
			Connsj.Open();

			string hapgi_newsbase = newsub;
			// get_normal_chasi yields empty strings when the clicked row is missing or has sp_i or
			// sp1 filled.
			string[] sno_sno2_1 = get_normal_chasi(hapgi_newsbase, sno, Connsj); //일반차시
			string[] sno_sno2_2 = get_hapchasi_sno_sno2(hapgi_newsbase, sno, Connsj, hjj);

			// For hjj 1 the neighbour comes first; for hjj 2 the clicked row comes first. Example:
			// clicked sno 7 with previous movable sno 5 gives selected_sno "5", then the sno2 of
			// row 5, then the sno2 of row 7.
			if (hjj == 1)
			{
				selected_sno = sno_sno2_2[0];
				selected_sno2 = sno_sno2_2[1];
				selected_sno22 = sno_sno2_1[1];
			}
			else if (hjj == 2)
			{
				selected_sno = sno_sno2_1[0];
				selected_sno2 = sno_sno2_1[1];
				selected_sno22 = sno_sno2_2[1];
			}

			// An empty value means the clicked row is fixed or no movable neighbour exists in that
			// direction. An hjj other than 1 or 2 also ends here, because all three values stay
			// empty.
			if (selected_sno == "" || selected_sno2 == "" || selected_sno22 == "")
			{
				Connsj.Close();
				show_popup_message("합치기가 가능한 진도가 존재하지 않습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.관리자님);
				return;
			}

			List<string> select_c_arr = get_sjnae_bysno2(newsub, selected_sno2, Connsj);
			List<string> select_c_arr2 = get_sjnae_bysno2(newsub, selected_sno22, Connsj);

			Connsj.Close();
			if (selected_sno2 == "" || selected_sno22 == "")
			{
				show_popup_message("합치기가 가능한 진도가 존재하지 않습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.관리자님);
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			backup_db_undoredo();

			dravalio.schoolmaster.edjindo2_form.edjindo edjindo_form = new dravalio.schoolmaster.edjindo2_form.edjindo(1, hakgi, newsub, is_week, this.Location, this.Size);

			// selected_sno holds a row number written by the search helpers and was checked
			// non-empty above, so it parses as an int.
			string retvaaa = edjindo_form.hapchigi_selected_jindo(newsub, 0, 0, true, 200, hakgi, select_c_arr, select_c_arr2, int.Parse(selected_sno), selected_sno2, selected_sno22, is_chang);
			if (retvaaa == "1")
			{
				ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
				Connsj = new System.Data.OleDb.OleDbConnection(ConStr);
				Connsj.Open();

				ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\year_table.mdb";
				System.Data.OleDb.OleDbConnection Connyear_table = new System.Data.OleDb.OleDbConnection(ConStr2);
				Connyear_table.Open();

				//적용되어 있는 차시 정리한다.
				dravalio.schoolmaster.apply_alldata.Form1 aa = new dravalio.schoolmaster.apply_alldata.Form1(1);
				aa.set_conchasi_fix(newsub, "", hakgi, Connsj);

				load_weekdata(Connyear_table, Connsj);

				Connsj.Close();
				Connyear_table.Close();

				db_changed = true;
				Cursor.Current = Cursors.Default;
			}
		}

		private string[] get_hapchasi_sno_sno2(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj, int hjj)
		{
			// hjj 1 searches toward smaller row numbers; any other value searches toward larger
			// ones.
			if (hjj == 1)
			{
				return get_pre_normal_chasi(subjt, sno, Connsj);
			}
			else
			{
				return get_next_normal_chasi(subjt, sno, Connsj);
			}
		}
		/// <summary>
		/// Returns "2" when sp1 is filled, otherwise "1" when sp_i is filled, otherwise "". sp1 is
		/// checked second, so it wins when both are set. With several matching rows, later rows
		/// overwrite earlier results, and with no row the result is "".
		/// </summary>
		private string is_gojung_jujaetonghap(string subjt, string sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			string retvvv = "";
			System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sp_i, sp1, sno2 From " + subjt + " Where sno = " + sno, Connsj);
			System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
			while (masterReader2.Read())
			{
				if (masterReader2[0].ToString() != "")
				{
					retvvv = "1";
				}
				if (masterReader2[1].ToString() != "")
				{
					retvvv = "2";
				}
			}
			masterReader2.Close();
			return retvvv;
		}
		/// <summary>
		/// Returns {sno, sno2} for row sno only when both sp_i and sp1 are empty; otherwise it
		/// returns {"", ""}.
		/// </summary>
		private string[] get_normal_chasi(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			string[] sno_sno2 = new string[] { "", "" };

			System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sp_i, sp1, sno2 From " + subjt + " Where sno = " + sno.ToString(), Connsj);
			System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
			while (masterReader2.Read())
			{
				if (masterReader2[0].ToString() == "" && masterReader2[1].ToString() == "")
				{
					sno_sno2[0] = sno.ToString();
					sno_sno2[1] = masterReader2[2].ToString();
				}
			}
			masterReader2.Close();
			return sno_sno2;
		}
		/// <summary>
		/// Walks row numbers downward from sno-1 to 0 with one query per number and returns
		/// {number, sno2} of the first row whose sp_i and sp1 are empty. For "창" that row must also
		/// have the same sgs as the clicked row. Example: sno 6, row 5 with sp1 filled, row 4 clear
		/// gives {"4", sno2 of row 4}. If no row qualifies, the result is {"", ""}.
		/// </summary>
		private string[] get_pre_normal_chasi(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			string[] sno_sno2 = new string[] { "", "" };
			string chang_youngyuk = get_chang_youngyuk(subjt, sno, Connsj);

			for (int i = sno - 1; i >= 0; i--)
			{
				System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sp_i, sp1, sno2, sgs From " + subjt + " Where sno = " + i.ToString(), Connsj);
				System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
				while (masterReader2.Read())
				{
					if (masterReader2[0].ToString() == "" && masterReader2[1].ToString() == "" && chang_youngyuk == fix_changyoung(subjt, masterReader2[3].ToString()))
					{
						sno_sno2[0] = i.ToString();
						sno_sno2[1] = masterReader2[2].ToString();
						// Leaves only the read loop; the check below then stops the outer search.
						break;
					}
				}
				masterReader2.Close();
				if (sno_sno2[0] != "")
				{
					break;
				}
			}
			return sno_sno2;
		}
		private string[] get_next_normal_chasi(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			string[] sno_sno2 = new string[] { "", "" };
			string chang_youngyuk = get_chang_youngyuk(subjt, sno, Connsj);

			// The upper bound is the row count, so every row is reached only if the numbers run
			// contiguously from 1; for example, 20 rows numbered 1 to 20 are scanned up to 20.
			int maxsno = get_max_records(subjt, sno, Connsj);

			for (int i = sno + 1; i <= maxsno; i++)
			{
				System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sp_i, sp1, sno2, sgs From " + subjt + " Where sno = " + i.ToString(), Connsj);
				System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
				while (masterReader2.Read())
				{
					if (masterReader2[0].ToString() == "" && masterReader2[1].ToString() == "" && chang_youngyuk == fix_changyoung(subjt, masterReader2[3].ToString()))
					{
						sno_sno2[0] = i.ToString();
						sno_sno2[1] = masterReader2[2].ToString();
						break;
					}
				}
				masterReader2.Close();
				if (sno_sno2[0] != "")
				{
					break;
				}
			}
			return sno_sno2;
		}
		private int get_max_records(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			// Counts the non-null sno values across the whole table.
			System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select count(sno) From " + subjt, Connsj);
			int maxsno = (int)reader_csm.ExecuteScalar();
			return maxsno;
		}
		/// <summary>
		/// Only the "창" table is split by area (sgs). Other tables return "", so the area match in
		/// the neighbour searches always holds for them.
		/// </summary>
		private string get_chang_youngyuk(string subjt, int sno, System.Data.OleDb.OleDbConnection Connsj)
		{
			if (subjt != "창")
				return "";
			string chang_y = ""; //재창조 가능하기 때문에 영역의 확인이 필요하다.

			System.Data.OleDb.OleDbCommand reader_csm = new System.Data.OleDb.OleDbCommand("Select sgs From " + subjt + " Where sno = " + sno.ToString(), Connsj);
			System.Data.OleDb.OleDbDataReader masterReader2 = reader_csm.ExecuteReader();
			while (masterReader2.Read())
			{
				chang_y = masterReader2[0].ToString();
				// Only the first row with that number is used.
				break;
			}
			masterReader2.Close();
			return chang_y;
		}
		/// <summary>
		/// Brings a row's sgs into the same form as get_chang_youngyuk: the value itself for "창"
		/// and "" elsewhere, so comparisons for other tables are always equal.
		/// </summary>
		private string fix_changyoung(string subjt, string nn)
		{
			if (subjt == "창")
			{
				return nn;
			}
			return "";
		}
		/// <summary>
		/// Returns nine columns per row sharing sno2, flattened in the order sdan through ayoung,
		/// so two matching rows give 18 entries. sno2 is inserted unquoted and must be numeric
		/// text; callers check it for empty first.
		/// </summary>
		private List<string> get_sjnae_bysno2(string sub, string sno2, System.Data.OleDb.OleDbConnection Connsj)
		{
			List<string> carr = new List<string>();
			System.Data.OleDb.OleDbCommand reader_sj = new System.Data.OleDb.OleDbCommand("Select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung From " + sub + " Where sno2 = " + sno2, Connsj);
			System.Data.OleDb.OleDbDataReader masterReader = reader_sj.ExecuteReader();

			while (masterReader.Read())
			{
				for (int i = 0; i < 9; i++)
				{
					carr.Add(masterReader[i].ToString());
				}
			}
			masterReader.Close();
			return carr;
		}

		/// <summary>
		/// 모든 차시 이동-마지막차시를 첫차시로, 첫차시를 마지막차시로 이동함
		/// </summary>
		public bool move_chasi_all_new(string sub, bool ijun, System.Data.OleDb.OleDbConnection Connsj)
		{
			// Position values (sno, sgno, aweekt) stay in place while the content, identified by
			// sno2, moves one position. Example with contents A, B, C at sno 1, 2, 3: ijun true
			// gives A→2, B→3, C→1, and ijun false gives A→3, B→1, C→2. Rows left out of the lists
			// keep their positions.
			bool is_tongsub = false;
			string is_tongsub_ss = fix_subjsave(sub);
			// When fix_subjsave gives "통" and the smm.ini key tongbun under subjindo is "1", the
			// shared table is rotated per ayoung value, so each of its subjects moves separately.
			if (is_tongsub_ss == "통" && dravalio.schoolmaster.inicls.IniControl.getIni(".\\smm.ini", "subjindo", "tongbun") == "1")
			{
				is_tongsub = true;
			}

			List<string> arrsgno = new List<string>(200);
			List<string> arrsno = new List<string>(200);
			List<string> arrsno2 = new List<string>(200);
			List<string> arraweekt = new List<string>(200);

			string query = "Select sgno, sno, sno2, sp_i, sp1, aweekt From " + is_tongsub_ss + " order by sno";
			if (is_tongsub)
				query = "Select sgno, sno, sno2, sp_i, sp1, aweekt From " + is_tongsub_ss + " where ayoung = '" + sub.Replace("'", "''") + "' order by sno";

			System.Data.OleDb.OleDbCommand masterTable = new System.Data.OleDb.OleDbCommand(query, Connsj);
			System.Data.OleDb.OleDbDataReader masterReader = masterTable.ExecuteReader();

			while (masterReader.Read())
			{
				// Only rows with empty sp_i and sp1 and a non-empty sgno take part in the
				// rotation.
				if (masterReader[3].ToString() == "" && masterReader[4].ToString() == "" && masterReader[0].ToString() != "")
				{
					arrsgno.Add(masterReader[0].ToString());
					arrsno.Add(masterReader[1].ToString());
					arrsno2.Add(masterReader[2].ToString());
					arraweekt.Add(masterReader[5].ToString());
				}
			}
			masterReader.Close();

			if (arrsgno.Count < 2) //재량, 학말, 고정진도가 너무 많이 들어 있는경우 오류
			{
				return false;
			}

			if (ijun)
			{
				// The first position's values go to the end, so each content receives the position
				// after its own.
				string cccng = arrsgno[0];
				string asnso = arrsno[0];
				string bbweekt = arraweekt[0];

				arrsgno.RemoveAt(0);
				arrsgno.Add(cccng);

				arrsno.RemoveAt(0);
				arrsno.Add(asnso);

				arraweekt.RemoveAt(0);
				arraweekt.Add(bbweekt);
			}
			else
			{
				// The last position's values go to the front, so each content receives the
				// position before its own.
				string cccng = arrsgno[arrsgno.Count - 1];
				string asnso = arrsno[arrsno.Count - 1];
				string bbweekt = arraweekt[arraweekt.Count - 1];

				arrsgno.RemoveAt(arrsgno.Count - 1);
				arrsgno.Insert(0, cccng);

				arrsno.RemoveAt(arrsno.Count - 1);
				arrsno.Insert(0, asnso);

				arraweekt.RemoveAt(arraweekt.Count - 1);
				arraweekt.Insert(0, bbweekt);
			}
			// Updates are keyed by sno2, not sno, so rows briefly sharing a sno during the loop do
			// not misdirect any update. The ayoung condition keeps the shared table's other
			// subjects untouched.
			for (int i = 0; i < arrsno2.Count; i++)
			{
				if (is_tongsub)
				{
					query = "update " + is_tongsub_ss + " set sno = " + arrsno[i] + ", sgno ='" + arrsgno[i].Replace("'", "''") + "', aweekt = '" + arraweekt[i].Replace("'", "''") + "' where ayoung = '" + sub.Replace("'", "''") + "' and sno2 = " + arrsno2[i];
				}
				else
				{
					query = "update " + is_tongsub_ss + " set sno = " + arrsno[i] + ", sgno ='" + arrsgno[i].Replace("'", "''") + "', aweekt = '" + arraweekt[i].Replace("'", "''") + "' where sno2 = " + arrsno2[i];
				}
				System.Data.OleDb.OleDbCommand custCmd = new System.Data.OleDb.OleDbCommand(query, Connsj);
				custCmd.ExecuteNonQuery();
			}

			return true;
		}
		/// <summary>
		/// 선택된 진도 앞으로 가기-한 셀을 작성했을 때, 한 칸 앞에 차시를 앞으로 이동함
		/// </summary>
		private bool move_chasi_back(string subjj)
		{
			// Index -1 selects the search mode in the two-argument overload.
			return move_chasi_back(subjj, -1);
		}
		/// <summary>
		/// 선택된 진도 앞으로 가기-한 셀을 작성했을 때, 한 칸 앞에 차시를 앞으로 이동함
		/// </summary>
		private bool move_chasi_back(string subjj, int selected_indexx)
		{
			// Copies one movable row next to itself and pushes every later movable row down one
			// position, ending with a new last row; rows with sp_i filled keep their original
			// positions. selected_indexx 0 copies the row before the clicked one, 1 copies the
			// clicked row, and other values search from the start for an earlier differing lesson.
			bool is_tongsub = false;
			if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐")
			{
				is_tongsub = true;
				subjj = "통";
			}
			// clicked_index is zero-based, one less than the row number.
			int clicked_index = arrsubsun[int.Parse(click_tag)] - 1;
			if (is_tongsub)
			{
				clicked_index = set_tongindex(arranow[int.Parse(click_tag)]) - 1;
			}
			List<string> arr1 = new List<string>(200);
			List<string> arrs = new List<string>(200);
			List<string> arrsno = new List<string>(200);
			List<string> arrsno2 = new List<string>(200);
			List<string> arrdel = new List<string>(200);
			List<string> arrdel1 = new List<string>(200);
			List<int> arrdel2 = new List<int>(10);
			List<string> arrdel3 = new List<string>(10);
			int selected_no = -1;
			int select_no = -1;

			System.Data.OleDb.OleDbConnection Connsj = new System.Data.OleDb.OleDbConnection(ConStr);
			Connsj.Open();
			// These columns become the 12 'レ'-separated fields used below: 5 is stjun, 7 sgno, 8
			// ayoung, 10 sp_i and 11 sp3.
			string query = "Select sdan, ssub, sgs, sgt, sjun, stjun, sil, sgno, ayoung, sp_t, sp_i, sp3 From " + subjj + " order by sno";

			int bunwong_idx = 0;
			System.Data.OleDb.OleDbCommand masterTable = new System.Data.OleDb.OleDbCommand(query, Connsj);
			System.Data.OleDb.OleDbDataReader masterReader = masterTable.ExecuteReader();

			while (masterReader.Read())
			{
				string sp_t_is = masterReader[9].ToString();
				string sp_i_is = masterReader[10].ToString();
				// An empty sp_i becomes the literal null, so the later statements, which write
				// sp_i unquoted, store NULL.
				if (sp_i_is == "")
					sp_i_is = "null";

				string bunrr = masterReader[0].ToString() + "レ" + masterReader[1].ToString() + "レ" + masterReader[2].ToString() + "レ" + masterReader[3].ToString() + "レ" + masterReader[4].ToString() + "レ" + masterReader[5].ToString() + "レ" + masterReader[6].ToString() + "レ" + masterReader[7].ToString() + "レ" + masterReader[8].ToString() + "レ" + sp_t_is + "レ" + sp_i_is + "レ" + masterReader[11].ToString();
				if (sp_i_is == "null")
				{
					// select_no counts movable rows up to the clicked position, giving the clicked
					// row's index in arr1; if the clicked row has sp_i, it points at the last
					// movable row before it. Example: rows A, F (fixed), B, C with B clicked
					// (index 2) gives select_no 1.
					arr1.Add(bunrr);
					arrs.Add(masterReader[0].ToString());
					arrsno.Add(masterReader[1].ToString());
					arrsno2.Add(masterReader[8].ToString());
					if (bunwong_idx <= clicked_index)
						select_no++;
				}
				else
				{
					// Fixed rows are set aside with their zero-based position and reinserted after
					// the shift.
					arrdel1.Add(bunrr);
					arrdel2.Add(bunwong_idx);
				}
				arrdel.Add(masterReader[7].ToString());
				arrdel3.Add(masterReader[8].ToString());
				if (is_tongsub)
				{
					if (masterReader[7].ToString() != "")
						selected_no++;
				}
				bunwong_idx++;
			}
			masterReader.Close();
			string selected_3 = "";
			if (is_tongsub)
			{
				// In the shared table the search is limited to rows with the clicked row's ayoung.
				selected_3 = arrdel3[clicked_index];
			}
			string select_sno = arrsno[select_no];
			string select_s = arrs[select_no];

			string dell = "";
			int dell_idx = 99999;
			if (selected_indexx == 0)
			{
				dell_idx = select_no - 1;
				dell = arr1[dell_idx];
			}
			else if (selected_indexx == 1)
			{
				dell_idx = select_no;
				dell = arr1[dell_idx];
			}
			else
			{
				if (is_tongsub)
				{
					// First pass: the earliest earlier row whose ssub get_continue_nae_chasi
					// reports as "0" and whose sdan or ssub differs from the clicked row.
					for (int i = 0; i < select_no; i++)
					{
						string it_sno = arrsno[i];
						if (arrsno2[i] == selected_3 && get_continue_nae_chasi(it_sno) == "0")
						{
							if ((select_s != arrs[i] || select_sno != arrsno[i]))
							{
								dell = arr1[i];
								dell_idx = i;
								break;
							}
						}
					}
				}
				else
				{
					for (int i = 0; i < select_no; i++)
					{
						string it_sno = arrsno[i];
						if (get_continue_nae_chasi(it_sno) == "0")
						{
							if ((select_s != arrs[i] || select_sno != arrsno[i]))
							{
								dell = arr1[i];
								dell_idx = i;
								break;
							}
						}
					}
				}
				// Second pass, when the first found nothing: the earliest earlier row whose sdan,
				// or whose get_continue_nae value, differs from the clicked row's.
				if (dell_idx == 99999)
				{
					string con_s_nn = get_continue_nae(select_sno);
					if (is_tongsub)
					{
						for (int i = 0; i < select_no; i++)
						{
							if (arrsno2[i] == selected_3)
							{
								string con_s_mn = get_continue_nae(arrsno[i]);
								if ((select_s != arrs[i] || con_s_nn != con_s_mn))
								{
									dell = arr1[i];
									dell_idx = i;
									break;
								}
							}
						}
					}
					else
					{
						for (int i = 0; i < select_no; i++)
						{
							string con_s_mn = get_continue_nae(arrsno[i]);

							if ((select_s != arrs[i] || con_s_nn != con_s_mn))
							{
								dell = arr1[i];
								dell_idx = i;
								break;
							}
						}
					}
				}
				// A value still at 99999 means no earlier row qualified.
				if (dell_idx == 99999)
				{
					Connsj.Close();
					show_popup_message("진도표의 가장 앞이여서 더 이상 이전 차시로 옮길 수가 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.오류);
					return false;
				}
			}

			string[] dell_parts = dell.Split('レ');
			// Rebuilds the copy with field 5 (stjun) empty.
			dell = dell_parts[0] + "レ" + dell_parts[1] + "レ" + dell_parts[2] + "レ" + dell_parts[3] + "レ" + dell_parts[4] + "レレ" + dell_parts[6] + "レ" + dell_parts[7] + "レ" + dell_parts[8] + "レ" + dell_parts[9] + "レ" + dell_parts[10] + "レ" + dell_parts[11];

			// The copy goes before the original, so the two occupy consecutive positions.
			arr1.Insert(dell_idx, dell);
			arrdel.Add("");
			// Fixed rows go back at their original indexes in ascending order, so each lands where
			// it was. Continuing the example, A, B', B, C becomes A, F, B', B, C.
			for (int i = 0; i < arrdel2.Count; i++)
			{
				int idx_wq = arrdel2[i];
				arr1.Insert(idx_wq, arrdel1[i]);
			}
			int i9 = 0;
			int j9 = 1;
			// Every entry but the last overwrites rows 1 to n-1 by number, assuming contiguous
			// numbering. sgno (field 7) is not written, so it stays with each position.
			while (i9 < arr1.Count - 1)
			{
				string[] row_fields = arr1[i9].Split('レ');

				System.Data.OleDb.OleDbCommand custCmd = new System.Data.OleDb.OleDbCommand("update " + subjj + " set sdan = '" + row_fields[0].Replace("'", "''") + "', ssub = '" + row_fields[1].Replace("'", "''") + "', sgs = '" + row_fields[2].Replace("'", "''") + "', sgt = '" + row_fields[3].Replace("'", "''") + "', sjun = '" + row_fields[4].Replace("'", "''") + "', stjun = '" + row_fields[5].Replace("'", "''") + "', sil = '" + row_fields[6].Replace("'", "''") + "', ayoung = '" + row_fields[8].Replace("'", "''") + "', sp_t = '" + row_fields[9].Replace("'", "''") + "', sp_i = " + row_fields[10] + ", sp3 = '" + row_fields[11].Replace("'", "''") + "' where sno = " + j9.ToString(), Connsj);
				custCmd.ExecuteNonQuery();
				i9++;
				j9++;
			}

			int ccmm = arr1.Count;

			// The last entry, pushed past the old end, becomes a new row numbered with the new
			// count and an empty sgno.
			string[] ara1 = arr1[ccmm - 1].Split('レ');

			System.Data.OleDb.OleDbCommand custCmd2 = new System.Data.OleDb.OleDbCommand("insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, sjun, stjun, sil, sgno, ayoung, sp_t, sp_i, sp3) values(" + ccmm.ToString() + ", '" + ara1[0].Replace("'", "''") + "', '" + ara1[1].Replace("'", "''") + "', '" + ara1[2].Replace("'", "''") + "', '" + ara1[3].Replace("'", "''") + "', '" + ara1[4].Replace("'", "''") + "', '" + ara1[5].Replace("'", "''") + "', '" + ara1[6].Replace("'", "''") + "', '', '" + ara1[8].Replace("'", "''") + "', '" + ara1[9].Replace("'", "''") + "',  " + ara1[10] + ", '" + ara1[11].Replace("'", "''") + "')", Connsj);
			custCmd2.ExecuteNonQuery();

			// Renumbers titles repeated within a unit, which the copy has just created.
			setting_con_chasi_fix(subjj, "", Connsj);
			Connsj.Close();

			return true;
		}
		/// <summary>
		/// 지정한 번호에 진도 하나를 삽입한다
		/// </summary>
		/// <param name="jindo_idx">0번부터 담임 재량전까지 붙은 죄차 번호</param>
		/// <param name="jindo_nae">단원레"과목레진도번호레과목레지도번호레과목레재창조구분레성취기준레차시목표</param>
		/// <param name="Conn"></param>
		public void insert_jindo_one_at_idx(string sub, int jindo_idx, string jindo_nae, System.Data.OleDb.OleDbConnection Conn)
		{
			// Inserts jindo_nae as a new row at zero-based position jindo_idx and renumbers all
			// rows 1 to n in order. An index greater than the row count returns without change,
			// and an index equal to the count appends.
			if (jindo_idx < 0)
				return;

			int doc_cnt = (int)new System.Data.OleDb.OleDbCommand("Select count(sno) From " + sub, Conn).ExecuteScalar();

			if (doc_cnt == jindo_idx)
			{
				doc_cnt++;
				// Fifteen 'レ'-separated fields are expected. Index 13 (sp_i) is written unquoted,
				// so it must be an SQL literal such as a number or null.
				string[] g1idx = jindo_nae.Split('レ');
				//sdan@ssub@scs@sct@sgs@sgt@sjun@stjun@sil@sgno@aweekt@ayoung보부터 들어가야 함
				bool is_oks = g1idx[13] == "";
				System.Data.OleDb.OleDbCommand custCmd = new System.Data.OleDb.OleDbCommand("insert into " + sub + "( sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, sp3) values(" + doc_cnt.ToString() + ", '" + g1idx[0].Replace("'", "''") + "', '" + g1idx[1].Replace("'", "''") + "', '" + g1idx[2].Replace("'", "''") + "', '" + g1idx[3].Replace("'", "''") + "', '" + g1idx[4].Replace("'", "''") + "', '" + g1idx[5].Replace("'", "''") + "', '" + g1idx[6].Replace("'", "''") + "', '" + g1idx[7].Replace("'", "''") + "', '" + g1idx[8].Replace("'", "''") + "', '" + g1idx[9].Replace("'", "''") + "', '" + g1idx[10].Replace("'", "''") + "', '" + g1idx[11].Replace("'", "''") + "', '" + g1idx[12].Replace("'", "''") + "', " + g1idx[13] + ", '" + g1idx[14].Replace("'", "''") + "')", Conn);
				custCmd.ExecuteNonQuery();
				// -1 never matches knumber, so the loop below only renumbers.
				jindo_idx = -1;
			}
			else if (jindo_idx > doc_cnt)
				return;


			// Rows before the position get temporary numbers -3000, -2999 and so on; the new row
			// gets -2000 and later rows continue from -1999. Example with 3 rows and index 1: old
			// 1→-3000, new→-2000, old 2→-1999, old 3→-1998, then 1 to 4. This order holds while
			// fewer than 1000 rows precede the position.
			int knumber = 0;
			int knumber2 = -3000;

			System.Data.OleDb.OleDbCommand csmdd = new System.Data.OleDb.OleDbCommand("Select sno From " + sub + " order by sno", Conn);
			System.Data.OleDb.OleDbDataReader masterReader = csmdd.ExecuteReader();

			while (masterReader.Read())
			{
				if (knumber != jindo_idx)
				{
					System.Data.OleDb.OleDbCommand custCm1 = new System.Data.OleDb.OleDbCommand("update " + sub + " set sno = " + knumber2.ToString() + " where sno = " + masterReader[0].ToString(), Conn);
					custCm1.ExecuteNonQuery();
				}
				else
				{
					knumber2 = -2000;
					string[] g1idx = jindo_nae.Split('レ');

					bool is_oks = g1idx[13] == "";

					System.Data.OleDb.OleDbCommand custCmd = new System.Data.OleDb.OleDbCommand("insert into " + sub + "( sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, sp3) values(" + knumber2.ToString() + ", '" + g1idx[0].Replace("'", "''") + "', '" + g1idx[1].Replace("'", "''") + "', '" + g1idx[2].Replace("'", "''") + "', '" + g1idx[3].Replace("'", "''") + "', '" + g1idx[4].Replace("'", "''") + "', '" + g1idx[5].Replace("'", "''") + "', '" + g1idx[6].Replace("'", "''") + "', '" + g1idx[7].Replace("'", "''") + "', '" + g1idx[8].Replace("'", "''") + "', '" + g1idx[9].Replace("'", "''") + "', '" + g1idx[10].Replace("'", "''") + "', '" + g1idx[11].Replace("'", "''") + "', '" + g1idx[12].Replace("'", "''") + "', " + g1idx[13] + ", '" + g1idx[14].Replace("'", "''") + "')", Conn);
					custCmd.ExecuteNonQuery();
					knumber2++;
					System.Data.OleDb.OleDbCommand custCm1 = new System.Data.OleDb.OleDbCommand("update " + sub + " set sno = " + knumber2.ToString() + " where sno = " + masterReader[0].ToString(), Conn);
					custCm1.ExecuteNonQuery();
				}
				knumber2++;
				knumber++;
			}
			masterReader.Close();

			// The final pass renumbers from 1 by ascending temporary number.
			knumber2 = 1;

			System.Data.OleDb.OleDbCommand csmdd2 = new System.Data.OleDb.OleDbCommand("Select sno From " + sub + " order by sno", Conn);
			System.Data.OleDb.OleDbDataReader masterReader2 = csmdd2.ExecuteReader();

			while (masterReader2.Read())
			{
				System.Data.OleDb.OleDbCommand custCm1 = new System.Data.OleDb.OleDbCommand("update " + sub + " set sno = " + knumber2.ToString() + " where sno = " + masterReader2[0].ToString(), Conn);
				custCm1.ExecuteNonQuery();

				knumber2++;
			}
			masterReader2.Close();
		}
		/// <summary>
		/// 고정차시 설정(묶음을 유지해 준다)
		/// </summary>
		/// <param name="subjj">과목약자. '창','바'등</param>
		/// <param name="danwon">confirm후에 반영일 경우에는 단원명이 필요할 것 같다</param>
		/// <param name="ConnSj">Data source=sj2.mdb를 참조하는 커넥션</param>
		public void setting_con_chasi_fix(string subjj, string danwon, System.Data.OleDb.OleDbConnection ConnSj)
		{
			//배열로 보내면 배열, 아니면 하나
			string[] subjj_all = subjj.Split(',');
			// For each table, the first pass rewrites continued titles to their base and finds
			// unit-plus-title keys occurring more than once. The second pass numbers each repeated
			// group in row order. Example: two rows in one unit with base title X become "X -1-"
			// and "X -2-"; a title appearing once is left unchanged.
			foreach (string onesub in subjj_all)
			{
				List<string> arr = new List<string>();
				List<string> arr2 = new List<string>();
				//1.오류 체크
				//묶음이 떨어져 있는지 체크할 필요가 있음.
				string aa = "Select sdan, ssub, sno From " + onesub + " order by sno";
				if (danwon != "")
				{
					aa = "Select sdan, ssub, sno From " + onesub + " where sdan = '" + danwon.Replace("'", "''") + "' order by sno";
				}
				System.Data.OleDb.OleDbCommand oosai = new System.Data.OleDb.OleDbCommand(aa, ConnSj);
				System.Data.OleDb.OleDbDataReader masterReader = oosai.ExecuteReader();
				while (masterReader.Read())
				{
					string row_sdan = masterReader[0].ToString();
					string eas = masterReader[1].ToString();
					// A result other than "0" marks a continued title; the text before its first
					// 'ロ' is taken as the base title.
					string etu = dravalio.schoolmaster.smhamsu.SmHelper.get_continue_nae_chasi(eas);//ssub저장되지 않도록
					string sdans = etu.Split('ロ')[0];

					string group_key = "";
					if (etu == "0")
					{
						group_key = row_sdan + "ロ" + eas;
					}
					else
					{
						group_key = row_sdan + "ロ" + sdans;
						//여기서 실제 바꿔 저장
						System.Data.OleDb.OleDbCommand chg2 = new System.Data.OleDb.OleDbCommand("update " + onesub + " set ssub = '" + sdans.Replace("'", "''") + "' where sno = " + masterReader[2].ToString(), ConnSj);
						chg2.ExecuteNonQuery();
					}

					// Rows in these two units are never numbered.
					if (row_sdan != "담임 재량" && row_sdan != "학기말 총정리")
					{
						// The first occurrence is recorded in arr; the second occurrence adds the
						// key to arr2 once.
						if (!arr.Contains(group_key))
						{
							arr.Add(group_key);
						}
						else//arr에 포함되어진 것제목
						{
							if (!arr2.Contains(group_key))
							{
								arr2.Add(group_key);
							}
						}
					}
				}
				masterReader.Close();

				foreach (string rrrrr in arr2)
				{
					string[] rwwwr = rrrrr.Split('ロ');
					string punw = rwwwr[0];
					string noname = rwwwr[1];
					int seq_num = 1;
					// This query is not filtered by danwon, but the key carries the unit, so only
					// that unit's rows are renumbered.
					aa = "Select sno From " + onesub + " where sdan = '" + punw.Replace("'", "''") + "' and ssub = '" + noname.Replace("'", "''") + "' order by sno";

					System.Data.OleDb.OleDbCommand oosai2 = new System.Data.OleDb.OleDbCommand(aa, ConnSj);
					masterReader = oosai2.ExecuteReader();

					while (masterReader.Read())
					{
						string wwwww = noname + " -" + seq_num.ToString() + "-";
						System.Data.OleDb.OleDbCommand chg2 = new System.Data.OleDb.OleDbCommand("update " + onesub + " set ssub = '" + wwwww.Replace("'", "''") + "' where sno = " + masterReader[0].ToString(), ConnSj);
						chg2.ExecuteNonQuery();
						seq_num++;
					}
					masterReader.Close();
				}
			}

		}
		private bool move_chasi_forward(string subjj)
		{
			// The one-argument form passes false.
			return move_chasi_forward(subjj, false);
		}
	}
}
