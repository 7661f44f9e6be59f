/*
 * Handles changing the subject of lesson periods and moving periods to another date or time, using
 * the popup's two grids and OleDb databases. Cell edits on dataGridView2 are first checked, then
 * the database is backed up, the new subject is saved, periods are renumbered through
 * apply_jucha_new and the grids are reloaded. The pop_change_nae and pop_change_mmdd dialogs
 * receive grid rows as parallel lists that share one index, and the index the user picks drives a
 * drag-style move or a database edit. Connections are opened from ConStr and ConStr2 for each
 * operation and closed at its end. The preselectedsubj and dv2_editmode fields carry state from
 * CellBeginEdit to CellEndEdit.
 */
using System.Data.OleDb;
using System;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;


namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
		#region add_sjndo

		/// <summary>
		/// Renumbers the sno column of the subject's table to 1..n in ascending sno order, then
		/// appends one extra row whose sno is n+1. For example, sno values 3, 7 and 9 become 1, 2
		/// and 3, and the new row gets 4. Tables mapped to "통" or "창" are skipped, and a blank
		/// subject does nothing.
		/// </summary>
		private void add_sjndo(string subj, OleDbConnection Connsj)
		{
			// Whitespace-only input counts as empty, so no table name is built from it.
			if (subj.Trim() == "")
			{
				return;
			}

			// The normalised code from fix_subjsave is used directly as the table name in every
			// query below.
			var subj6 = fix_subjsave(subj);
			if (!(subj6 == "통" || subj6 == "창"))
			{
				var index = 1;
				var oleDbCommand = new OleDbCommand("Select sno From " + subj6 + " order by sno", Connsj);
				var oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					// Each update runs while the reader is still open on the same connection.
					// Because rows arrive in ascending order, index never exceeds the sno being
					// replaced.
					new OleDbCommand("update " + subj6 + " set sno = " + index + " where sno = " + oleDbDataReader[0], Connsj).ExecuteNonQuery();
					index++;
				}

				oleDbDataReader.Close();
				// After renumbering, the sno values run 1..count, so count+1 is the next free
				// number.
				var num = (int)new OleDbCommand("Select count(sno) From " + subj6, Connsj).ExecuteScalar() + 1;
				// Adds the fixed end-of-term summary row with scs and sct both set to '1'.
				new OleDbCommand("insert into " + subj6 + "(sno, sdan, ssub, scs, sct) values(" + num + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Connsj).ExecuteNonQuery();
			}
		}

		#endregion
		
		#region apply_changed_subj_yeartime
		/// <summary>
		/// Applies a pair of subject/time changes using connections opened here. Nothing runs when
		/// both subjects map to the same code. The order is fixed: save both changes, then
		/// recalculate the "창" or "통" groups, then reload, so each later step reads what the
		/// earlier one wrote.
		/// </summary>
		public void apply_changed_subj_yeartime(string subb1, string mmdd1, string chasi1, string subb2, string mmdd2, string chasi2, bool reload_data)
		{
			string subjsave1 = fix_subjsave(subb1);
			string subjsave2 = fix_subjsave(subb2);
			if (subjsave1 != subjsave2)
			{
				var Conn = new OleDbConnection(this.ConStr);
				Conn.Open();

				#region Conny:OleDbConnection(ConStr2)
				// Conny (ConStr2) receives the saved changes, while Conn (ConStr) is the second
				// connection passed to the group recalculations and the reload.
				var Conny = new OleDbConnection(this.ConStr2);
				Conny.Open();
				#endregion

				save_changed_yeartime_two(subb1, mmdd1, chasi1, subb2, mmdd2, chasi2, Conny);

				// A "창" recalculation runs when either side belongs to that group. It needs both
				// connections and the current hakgi.
				if (subjsave1 == "창" || subjsave2 == "창")
				{
					apply_changche_jindo(Conny, Conn, this.hakgi);
				}
				// The "통" setup runs independently of the "창" step, so a swap between a "창" period
				// and a "통" period runs both.
				if (subjsave1 == "통" || subjsave2 == "통")
				{
					set_yeartime_tong(Conny, Conn);
				}

				if (reload_data)
				{
					// The year-time view reloads only when a grouped code is involved. The
					// selected subject reloads whenever reload_data is true.
					if (subjsave1 == "창" || subjsave2 == "창" || subjsave1 == "통" || subjsave2 == "통")
					{
						reload_subj_yeartime(Conny);
					}
					reload_selected_subj(fix_subjname(subjsave1, subjsave2), Conn);
				}

				Conn.Close();
				Conny.Close();
			}
		}

		/// <summary>
		/// Same flow as the overload above, but it reuses connections the caller supplies. A null
		/// connection is opened here and recorded in flag or flag2, so that only connections
		/// created here are closed. Caller-owned connections stay open.
		/// </summary>
		public void apply_changed_subj_yeartime(string subb1, string mmdd1, string chasi1, string subb2, string mmdd2, string chasi2, bool reload_data,
			OleDbConnection Conn, OleDbConnection Conny)
		{
			string subjsave1 = fix_subjsave(subb1);
			string subjsave2 = fix_subjsave(subb2);
			bool flag = false;
			bool flag2 = false;
			if (subjsave1 != subjsave2)
			{
				if (Conny == null)
				{
					flag = true;
					Conny = new OleDbConnection(this.ConStr2);
					Conny.Open();
				}
				if (Conn == null)
				{
					flag2 = true;
					Conn = new OleDbConnection(this.ConStr);
					Conn.Open();
				}
				this.save_changed_yeartime_two(subb1, mmdd1, chasi1, subb2, mmdd2, chasi2, Conny);
				if (subjsave1 == "창" || subjsave2 == "창")
				{
					// While a drag is in progress, the drop-specific "창" recalculation is used
					// instead of the per-hakgi one.
					if (this.dragging)
					{
						this.apply_changche_jindo_drop(Conny, Conn);
					}
					else
					{
						this.apply_changche_jindo(Conny, Conn, this.hakgi);
					}
				}
				if (subjsave1 == "통" || subjsave2 == "통")
				{
					this.set_yeartime_tong(Conny, Conn);
				}
				if (reload_data)
				{
					if (subjsave1 == "창" || subjsave2 == "창" || subjsave1 == "통" || subjsave2 == "통")
					{
						this.reload_subj_yeartime(Conny);
					}
					this.reload_selected_subj(this.fix_subjname(subjsave1, subjsave2), Conn);
				}
				if (flag)
				{
					Conny.Close();
				}
				if (flag2)
				{
					Conn.Close();
				}
			}
		} 
		#endregion

		#region Event Function

        /// <summary>
        /// Decides whether the selected dataGridView2 cell may be edited. Row and column come from
        /// SelectedCells[0], not from e, so a selection must exist. Each blocking case shows a
        /// message, cancels the edit and returns before dv2_editmode is set.
        /// </summary>
        private void dataGridView2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            int columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;

            // Column7, Column_sp1 and Column_ilsu2 are read as formatted text, so an empty cell
            // compares as "".
            string formattedstr_dv2_7 = dataGridView2["Column7", rowIndex].FormattedValue.ToString();
            string formattedstr_spd = dataGridView2["Column_sp1", rowIndex].FormattedValue.ToString();
            string formattedstr_ilsu2 = dataGridView2["Column_ilsu2", rowIndex].FormattedValue.ToString();
            //모주제 연관학습이 설정된 차시인 경우
            if (formattedstr_dv2_7 != "")
            {
                show_popup_message("『주제 통합 학습』으로 선정된 차시의 과목은 변경할 수 없습니다.\r\n" +
											   "과목을 변경하시려면 먼저 『주제 통합 학습』에서 제외시킨 후에 변경하시면 됩니다."
											   , kjuclass.Form1.image_selection.오류);
                // Cancelling and then calling EndEdit keeps the grid out of edit mode, so the
                // subject cell stays unchanged.
                e.Cancel = true;
                this.dataGridView2.EndEdit();
                return;
            }
            //날짜-진도가 고정된 차시인 경우
            if (formattedstr_spd == "g")
            {
                show_popup_message("날짜-진도가 고정된 차시입니다.\r\n" +
											   "과목을 변경하시려면 먼저 날짜-진도 고정을 해제한 후에 변경하시면 됩니다."
											   , kjuclass.Form1.image_selection.오류);
                // A "g" in Column_sp1 marks the fixed date-progress case named in the message.
                e.Cancel = true;
                this.dataGridView2.EndEdit();
                return;
            }
            //행사, 수시학습인 경우
            if (formattedstr_ilsu2 == "4" || formattedstr_ilsu2 == "6")
            {
                show_popup_message("행사에 적용된 시간은 변경할 수가 없습니다.", kjuclass.Form1.image_selection.오류);
                this.dataGridView2.EndEdit();
                e.Cancel = true;
                return;
            }

            // Reached only when no check blocked the edit. The current subject is stored so
            // CellEndEdit can tell whether it really changed.
            dv2_editmode = true;
            string subj = dataGridView2[1, rowIndex].FormattedValue.ToString();
            this.preselectedsubj = subj;
            // With no subject yet, the columns at index 2 and 3 show a message and end the edit.
            // Any other column, such as the subject column, may still be edited.
            if (subj == "")
            {
                //소주제, 학습주제 셀을 수정하려고 할 때
                //과목 설정이 안되어있으면 안된다.
                if (columnIndex == 2 || columnIndex == 3)
                {
                    show_popup_message("먼저 해당 시간의 교과목을 설정하신 후에 편집하시기 바랍니다.", kjuclass.Form1.image_selection.오류);
                    this.dataGridView2.EndEdit();
                }
            }
        }
		
        /// <summary>
        /// Acts only on the subject column (index 1) and only when its value differs from the one
        /// stored in CellBeginEdit. It then backs up, saves, renumbers, reloads and recolours the
        /// grid. The row again comes from SelectedCells[0].
        /// </summary>
        private void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dv2_editmode = false;
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            int columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;
            //2번째 셀(과목명)만 변경
            if (columnIndex == 1)
            {
                string subj = dataGridView2[1, rowIndex].FormattedValue.ToString();
                //과목이 달라진 경우만 변경
                if (this.preselectedsubj != subj)
                {
					//changed cursor
					Cursor = Cursors.WaitCursor;

					#region 차시 변경 전 db백업
					// The backup is taken before any database write, so an undo/redo step can
					// restore the state before the change.
					this.backup_db_undoredo();
					#endregion

					var Conny = new OleDbConnection(this.ConStr2);
					Conny.Open();

					#region Conn:OleDbConnection(ConStr)
					var Conn =new OleDbConnection(this.ConStr);
					Conn.Open();
					#endregion

					// Column6 holds the sgno key that save_changed_yeartime_by_anow uses to find
					// the period.
					string sgno = dataGridView2["Column6", rowIndex].FormattedValue.ToString();
					save_changed_yeartime_by_anow(subj, sgno, Conny);

					bool flag = false;
					// When tongbun is "1" and both the old and new subjects map to "통", the
					// usd.ini inout flag is set to "1" for the recalculation. It is reset to "0"
					// only after both connections close.
					if (this.tongbun == "1")
					{
						string sjname = this.fix_subjsave(this.preselectedsubj);
						string sjname2 = this.fix_subjsave(subj);

						if (sjname == "통" && sjname2 == "통")
						{
							IniControl.setIni(".\\usd.ini", "banname", "inout", "1");
							flag = true;
						}
					}
					// Receives both the new and the previous subject so both subjects' periods are
					// renumbered.
					apply_jucha_new(subj, preselectedsubj, Conny, Conn);
					// Reloads with the same two connections before they are closed below.
					this.reload_data_sj(true, Conny, Conn);

					#region ***Close Connection
					Conn.Close();
					Conny.Close(); 
					#endregion

					if (flag)
					{
						IniControl.setIni(".\\usd.ini", "banname", "inout", "0");
					}

					//changed cursor
					Cursor = Cursors.WaitCursor;

					// Cell colours and the topic selection are reapplied after the reload, which
					// refreshed the rows.
					this.set_allcell_color_jindo_datagridview2();
					this.set_selected_jujae_color_jindo_datagridview2();
					this.select_jujae_selected_sell();
					this.get_all_subj_junggam();

					// Marks the data as changed and printing as needing a refresh, for use
					// elsewhere in the form.
					this.db_changed = true;
					this.printapply = true;

					//changed cursor
					Cursor = Cursors.Default;
				}
			}
		}

        /// <summary>
        /// The button's own text serves as the toggle state. Each branch swaps the text, shows or
        /// hides the same five controls together with Panel2, and writes "1" or "0" to smm.ini
        /// yeartable_ex.
        /// </summary>
        private void button_ex_Click(object sender, EventArgs e)
        {
            if (this.button_ex.Text == "◀진도표보기")
            {
                this.button_ex.Text = "▶진도표감추기";

                // A chained assignment sets all five Visible properties to the same value.
                comboBox3.Visible = 
                label4.Visible = 
                comboBox2.Visible = 
                textBox1.Visible = 
                button1.Visible = true;

                this.splitContainer2.Panel2Collapsed = false;
                IniControl.setIni(".\\smm.ini", "setm", "yeartable_ex", "1");
            }
            else
            {
                this.button_ex.Text = "◀진도표보기";

                comboBox3.Visible =
                label4.Visible =
                comboBox2.Visible =
                textBox1.Visible =
                button1.Visible = false;

                this.splitContainer2.Panel2Collapsed = true;
                IniControl.setIni(".\\smm.ini", "setm", "yeartable_ex", "0");
            }
        }
		#endregion

		/// <summary>
		/// Collects every dataGridView2 row in the same subject group as the selected row into nine
		/// parallel lists, one entry per matching row at the same position, and opens
		/// pop_change_nae. On OK it moves the chosen period and renumbers the subjects involved. A
		/// value of Select_idx returned by the dialog indexes these filtered lists, not grid rows.
		/// </summary>
		private void show_nwe_listview_form()
        {
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            var list = new System.Collections.Generic.List<string>(100);
            var list2 = new System.Collections.Generic.List<string>(100);
            var list3 = new System.Collections.Generic.List<string>(100);
            var list4 = new System.Collections.Generic.List<string>(100);
            var list5 = new System.Collections.Generic.List<string>(100);
            var list6 = new System.Collections.Generic.List<string>(100);
            var list7 = new System.Collections.Generic.List<string>(100);
            var list8 = new System.Collections.Generic.List<string>(100);
            var list9 = new System.Collections.Generic.List<string>(100);
            // text is the selected row's subject (column 1). text2 (column 4) is the move target
            // passed to move_selected_row_sj. text3 (column 5) is the clicked sgno given to the
            // dialog.
            string text = this.dataGridView2[1, rowIndex].FormattedValue.ToString();
            string a = this.fix_subjsave(text);
            string text2 = this.dataGridView2[4, rowIndex].FormattedValue.ToString();
            string text3 = this.dataGridView2[5, rowIndex].FormattedValue.ToString();
            this.dataGridView2[0, rowIndex].FormattedValue.ToString();
            // Column 4 must parse as an integer, otherwise int.Parse throws before the dialog
            // opens. For example, "5" gives value 4.
            int value = int.Parse(text2) - 1;
            for (int i = 0; i < this.dataGridView2.Rows.Count; i++)
            {
                // A code of "통" matches the subjects "통", "바", "슬" and "즐". A code of "창" matches
                // "창", "자", "동", "봉", "진" and "안". Any other code matches only rows whose subject
                // equals it exactly.
                if (a == "통")
                {
                    string text4 = this.dataGridView2[1, i].FormattedValue.ToString();
                    if (text4 == "통" || text4 == "바" || text4 == "슬" || text4 == "즐")
                    {
                        // Column mapping is the same in every branch: list gets column 2, list2
                        // column 3, list3 column 4, list4 column 1, list5 column 6, list6 column
                        // 5, list7 column 0, list8 Column_ilsu2 and list9 Column_sp1.
                        list.Add(this.dataGridView2[2, i].FormattedValue.ToString());
                        list2.Add(this.dataGridView2[3, i].FormattedValue.ToString());
                        list3.Add(this.dataGridView2[4, i].FormattedValue.ToString());
                        list4.Add(this.dataGridView2[1, i].FormattedValue.ToString());
                        list5.Add(this.dataGridView2[6, i].FormattedValue.ToString());
                        list6.Add(this.dataGridView2[5, i].FormattedValue.ToString());
                        list7.Add(this.dataGridView2[0, i].FormattedValue.ToString());
                        list8.Add(this.dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                        list9.Add(this.dataGridView2["Column_sp1", i].FormattedValue.ToString());
                    }
                }
                else if (a == "창")
                {
                    string text5 = this.dataGridView2[1, i].FormattedValue.ToString();
                    if (text5 == "창" || text5 == "자" || text5 == "동" || text5 == "봉" || text5 == "진" || text5 == "안")
                    {
                        list.Add(this.dataGridView2[2, i].FormattedValue.ToString());
                        list2.Add(this.dataGridView2[3, i].FormattedValue.ToString());
                        list3.Add(this.dataGridView2[4, i].FormattedValue.ToString());
                        list4.Add(this.dataGridView2[1, i].FormattedValue.ToString());
                        list5.Add(this.dataGridView2[6, i].FormattedValue.ToString());
                        list6.Add(this.dataGridView2[5, i].FormattedValue.ToString());
                        list7.Add(this.dataGridView2[0, i].FormattedValue.ToString());
                        list8.Add(this.dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                        list9.Add(this.dataGridView2["Column_sp1", i].FormattedValue.ToString());
                    }
                }
                else
                {
                    string text6 = this.dataGridView2[1, i].FormattedValue.ToString();
                    if (text6 == a)
                    {
                        list.Add(this.dataGridView2[2, i].FormattedValue.ToString());
                        list2.Add(this.dataGridView2[3, i].FormattedValue.ToString());
                        list3.Add(this.dataGridView2[4, i].FormattedValue.ToString());
                        list4.Add(this.dataGridView2[1, i].FormattedValue.ToString());
                        list5.Add(this.dataGridView2[6, i].FormattedValue.ToString());
                        list6.Add(this.dataGridView2[5, i].FormattedValue.ToString());
                        list7.Add(this.dataGridView2[0, i].FormattedValue.ToString());
                        list8.Add(this.dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                        list9.Add(this.dataGridView2["Column_sp1", i].FormattedValue.ToString());
                    }
                }
            }
            string subj = this.dataGridView2[0, rowIndex].FormattedValue.ToString();
            // Places the dialog 8 pixels right of and 120 pixels above the mouse pointer.
            Point point = new Point(Control.MousePosition.X + 8, Control.MousePosition.Y - 120);

            var popup_changsj = new pop_change_nae(list, list2, list3, list4, list5, list6, list7, point, subj, value, a, list8, list9);
            popup_changsj.Ee_clicksgno = text3;
            if(popup_changsj.ShowDialog() == DialogResult.OK)
            {
				//changed cursor
				Cursor = Cursors.WaitCursor;

				#region 차시 변경 전 db백업
				this.backup_db_undoredo();
				#endregion

				// In this method Conny is opened on ConStr and Conn on year_table.mdb through the
				// Jet provider. Each call below receives them in its own parameter order.
				var Conny = new OleDbConnection(this.ConStr);
				Conny.Open();
				var Conn =new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
				Conn.Open();

				#region select_idx와 danok
				int select_idx = popup_changsj.Select_idx;
				string danok = popup_changsj.Danok;
				#endregion

				#region 기준 차시 뽑아오기
				// sgno1 is the chosen row's column 5. A non-empty column 6 (list5) selects the
				// topic-integration path through drag_jujaechasi.
				string sgno1 = list6[select_idx];
				bool flag_jeoljang = false;
				if(list5[select_idx] != "")
				{
					flag_jeoljang = true;
				}
				#endregion


				if (flag_jeoljang)
				{
					// The method returns without moving anything if the clicked sgno, the chosen
					// sgno or the subject code is empty.
					if (text3 == "" || sgno1 == "" || a == "")
					{
						return;
					}
					else
					{
						string subbjsave2nd = "";
						if (list4[select_idx] != "")
						{
							// Only the first character of the chosen row's subject is passed. It
							// is empty when that subject is blank.
							subbjsave2nd = list4[select_idx][0].ToString();
						}
						drag_jujaechasi(sgno1, text3, list5[select_idx], subbjsave2nd, text[0].ToString(), Conny, Conn);
					}
				}
				else
				{
					#region move selected row on 창체와 통합
					// Moves the period whose number the dialog returns in Snook to the selected
					// row's column 4 position, within the danok unit, without the fixed-period
					// setting.
					move_selected_row_sj(popup_changsj.Snook, text2, a, danok, false, Conny);
					// Within the "창" group, when the two rows carry different subjects, the
					// subject labels are swapped between the two sgno values so each period keeps
					// its text.
					if (a == "창" && text != list4[select_idx])
					{
						edit_year_table_subj_by_anow(sgno1, text, Conn);
						edit_year_table_subj_by_anow(text3, list4[select_idx], Conn);
					}
					#endregion
				}

				//changed cursor
				Cursor = Cursors.WaitCursor;

				//차시 재조정
				apply_jucha_new(a, list4[select_idx] != "" ? list4[select_idx][0].ToString() : "", Conn, Conny);
				//고정차시가 있을 수 있으니 마지막에 한번 더 실행해줌
				string sjname = a + "," + fix_subjsave(list4[select_idx]);
				// Joins both subject codes with a comma. The Trim removes a leading or trailing
				// comma when one side is empty, and setting_con_chasi_fix runs again so fixed
				// periods are reapplied after renumbering.
				setting_con_chasi_fix(sjname.Trim(new char[]{
							','
						}), "", Conny);


				// The form and grid data are refreshed with the open connections before they are
				// closed.
				this.refresh_yunchasi_form("", Conny, Conn);
                this.reload_data_sj(true, Conn, Conny);
                this.db_changed = true;
                this.printapply = true;
				//changed cursor
				Cursor = Cursors.Default;
				Conny.Close();
				Conn.Close();
            }
        }


        /// <summary>
        /// Context-menu entry for moving the period selected in dataGridView1.
        /// </summary>
        private void 날짜시간변경ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.show_nwe_listview_for_changgetime();
        }

        /// <summary>
        /// Opens pop_change_mmdd for the period selected in dataGridView1. Every dataGridView2 row
        /// goes into the parallel lists, and list11 marks the row indices in the same subject
        /// group. On OK the chosen slot is swapped by a drag on one of the grids, and the original
        /// period is then reselected by its sgno.
        /// </summary>
        private void show_nwe_listview_for_changgetime()
        {
            if ((dataGridView1).SelectedCells.Count == 0)
            {
                return;
            }
            //현재 선택된 칸
            int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
            int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            // Also needs a selection in dataGridView2. Its column 4 value is parsed only as a
            // check, since int.Parse throws if it is not a number.
            int rowIndex2 = dataGridView2.SelectedCells[0].RowIndex;
            // The sgno (column 6) is saved before any move, because rows can change position
            // during the drag.
            string sgno_selected = dataGridView1[6, rowIndex].FormattedValue.ToString();
            if (rowIndex < 0)
            {
                return;
            }
            var list = new System.Collections.Generic.List<int>(1500);
            var list2 = new System.Collections.Generic.List<string>(1500);
            var list3 = new System.Collections.Generic.List<string>(1500);
            var list4 = new System.Collections.Generic.List<string>(1500);
            var list5 = new System.Collections.Generic.List<string>(1500);
            var list6 = new System.Collections.Generic.List<string>(1500);
            var list7 = new System.Collections.Generic.List<string>(1500);
            var list8 = new System.Collections.Generic.List<string>(1500);
            var list9 = new System.Collections.Generic.List<string>(1500);
            var list10 = new System.Collections.Generic.List<string>(1500);
            var list11 = new System.Collections.Generic.List<int>(200);
            var text = dataGridView1[2, rowIndex].FormattedValue.ToString();

            var sjsjsave = this.fix_subjsave(text);
            string text3 = dataGridView2[4, rowIndex2].FormattedValue.ToString();
            string text4 = dataGridView1[8, rowIndex].FormattedValue.ToString();
            string value2 = dataGridView1[0, rowIndex].FormattedValue.ToString();
            int.Parse(text3);
            for (int i = 0; i < this.dataGridView2.Rows.Count; i++)
            {
                // Here list holds every row index, so list[select_idx] equals select_idx.
                list.Add(i);
                list2.Add(this.dataGridView2[2, i].FormattedValue.ToString());
                list3.Add(this.dataGridView2[3, i].FormattedValue.ToString());
                list4.Add(this.dataGridView2[4, i].FormattedValue.ToString());
                list5.Add(this.dataGridView2[1, i].FormattedValue.ToString());
                list6.Add(this.dataGridView2[6, i].FormattedValue.ToString());
                list7.Add(this.dataGridView2[5, i].FormattedValue.ToString());
                list8.Add(this.dataGridView2[0, i].FormattedValue.ToString());
                list9.Add(dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                list10.Add(dataGridView2["Column_sp1", i].FormattedValue.ToString());
                // Grouping follows the same rules as in show_nwe_listview_form, but list11 stores
                // row indices instead of filtering the other lists.
                if (sjsjsave == "통")
                {
                    var v = dataGridView2[1, i].FormattedValue.ToString();
                    if (v == "통" || v == "바" || v == "슬" || v == "즐")
                    {
                        list11.Add(i);
                    }
                }
                else if (sjsjsave == "창")
                {
                    var v2 = dataGridView2[1, i].FormattedValue.ToString();
                    if (v2 == "창" || v2 == "자" || v2 == "동" || v2 == "봉" || v2 == "진" || v2 == "안")
                    {
                        list11.Add(i);
                    }
                }
                else if (dataGridView2[1, i].FormattedValue.ToString() == sjsjsave)
                {
                    list11.Add(i);
                }
            }
            var stringList = new System.Collections.Generic.List<string>();
            for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
            {
                // Column_7 of every dataGridView1 row is handed to the dialog through Ee_seno.
                stringList.Add(this.dataGridView1["Column_7", j].FormattedValue.ToString());
            }
            Point point = new Point(Control.MousePosition.X + 8, Control.MousePosition.Y - 120);
            pop_change_mmdd popup_changge = new pop_change_mmdd(list2, list3, list4, list5, list6, list7, list8, point,
                dataGridView1[0, rowIndex].FormattedValue.ToString(), text4, text, list11, list9, list10)
            {
                Ee_seno = stringList
            };
            if (popup_changge.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                int select_idx = popup_changge.Select_idx;
                int rowIndex3 = list[select_idx];

                // An empty column 6 in the chosen row means a plain dataGridView2 drag. Otherwise
                // the dataGridView1 row whose Column9 equals the chosen column 5 is found, and the
                // drag is done there.
                if (list6[select_idx] == "")
                {
                    this.do_drag(rowIndex2, rowIndex3);
                }
                else
                {
                    int dv1_rowsidx = this.get_dv1_rowsidx(list7[select_idx]);
                    // When no dataGridView1 row matches, nothing is moved.
                    if (dv1_rowsidx != -1)
                    {
                        this.do_drag_dg1(rowIndex, dv1_rowsidx);
                    }
                }
                int i;
                // Finds the first row carrying the saved sgno and selects the same column. If no
                // row matches, nothing is selected.
                for (i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (this.dataGridView1[6, i].FormattedValue.ToString() == sgno_selected)
                    {
                        this.dataGridView1[columnIndex, i].Selected = true;
                        break;
                    }
                }

                // Syncs the dataGridView2 selection with the newly selected dataGridView1 cell.
                this.auto_select_gridview2_from_dg1();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Linear search returning the first dataGridView1 row whose Column9 text equals sgno, or
        /// -1 when none does.
        /// </summary>
        private int get_dv1_rowsidx(string sgno)
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if(this.dataGridView1["Column9", i].FormattedValue.ToString() == sgno)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Context-menu entry for moving the period selected in dataGridView2.
        /// </summary>
        private void 선택한차시날짜시간변경ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.show_nwe_listview_for_changgetime_dg2();
        }

        /// <summary>
        /// Like show_nwe_listview_for_changgetime, but starting from the selected dataGridView2
        /// row. It always performs a dataGridView2 drag, then selects and scrolls to the row whose
        /// column 5 matches the sgno returned by the dialog.
        /// </summary>
        private void show_nwe_listview_for_changgetime_dg2()
        {
            int rowIndex = this.dataGridView2.SelectedCells[0].RowIndex;
            int columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;
            string text = this.dataGridView2[6, rowIndex].FormattedValue.ToString();
            if (rowIndex < 0)
            {
                return;
            }
            var list = new System.Collections.Generic.List<int>(1500);
            var list2 = new System.Collections.Generic.List<string>(1500);
            var list3 = new System.Collections.Generic.List<string>(1500);
            var list4 = new System.Collections.Generic.List<string>(1500);
            var list5 = new System.Collections.Generic.List<string>(1500);
            var list6 = new System.Collections.Generic.List<string>(1500);
            var list7 = new System.Collections.Generic.List<string>(1500);
            var list8 = new System.Collections.Generic.List<string>(1500);
            var list9 = new System.Collections.Generic.List<string>(1500);
            var list10 = new System.Collections.Generic.List<string>(1500);
            var list11 = new System.Collections.Generic.List<int>(200);
            string text3 = this.dataGridView2[1, rowIndex].FormattedValue.ToString();
            string text4 = this.fix_subjsave(text3);
            string text5 = this.dataGridView2[4, rowIndex].FormattedValue.ToString();
            string text6 = this.dataGridView2[5, rowIndex].FormattedValue.ToString();
            // risessgno (column 0) and text6 (column 5) identify the selected period to the
            // dialog. text3 is its subject.
            string risessgno = this.dataGridView2[0, rowIndex].FormattedValue.ToString();
            this.dataGridView2[2, rowIndex].FormattedValue.ToString();
            // Parsed only as a check: a non-numeric column 4 throws here.
            int.Parse(text5);
            for (int i = 0; i < this.dataGridView2.Rows.Count; i++)
            {
                list2.Add(this.dataGridView2[2, i].FormattedValue.ToString());
                list3.Add(this.dataGridView2[3, i].FormattedValue.ToString());
                list4.Add(this.dataGridView2[4, i].FormattedValue.ToString());
                list5.Add(this.dataGridView2[1, i].FormattedValue.ToString());
                list6.Add(this.dataGridView2[6, i].FormattedValue.ToString());
                list7.Add(this.dataGridView2[5, i].FormattedValue.ToString());
                list8.Add(this.dataGridView2[0, i].FormattedValue.ToString());
                list.Add(i);
                list9.Add(dataGridView2["Column_ilsu2", i].FormattedValue.ToString());
                list10.Add(dataGridView2["Column_sp1", i].FormattedValue.ToString());
                if (text4 == "통")
                {
                    string text7 = this.dataGridView2[1, i].FormattedValue.ToString();
                    if (text7 == "통" || text7 == "바" || text7 == "슬" || text7 == "즐")
                    {
                        list11.Add(i);
                    }
                }
                else if (text4 == "창")
                {
                    string text8 = this.dataGridView2[1, i].FormattedValue.ToString();
                    if (text8 == "창" || text8 == "자" || text8 == "동" || text8 == "봉" || text8 == "진" || text8 == "안")
                    {
                        list11.Add(i);
                    }
                }
                else if (this.dataGridView2[1, i].FormattedValue.ToString() == text4)
                {
                    list11.Add(i);
                }
            }
            Point point = new Point(Control.MousePosition.X + 8, Control.MousePosition.Y - 120);
            var pop_dd = new pop_change_mmdd(list2, list3, list4, list5, list6, list7, list8, point, risessgno, text6, text3, list11, list9, list10);
            if (pop_dd.ShowDialog() == DialogResult.OK)
            {
                int idx = pop_dd.Select_idx;
                int rowIndex3 = list[idx];
                // Sgnook is read before the drag so the moved period can be found again afterwards
                // by its column 5 value.
                string sgnook = pop_dd.Sgnook;
                Cursor.Current = Cursors.WaitCursor;
                this.do_drag(rowIndex, rowIndex3);
                Cursor.Current = Cursors.Default;
                for (int i = 0; i < this.dataGridView2.Rows.Count; i++)
                {
                    if (sgnook == this.dataGridView2[5, i].FormattedValue.ToString())
                    {
                        this.dataGridView2[3, i].Selected = true;
                        try
                        {
                            // Scrolls so the match sits about five rows below the top, only when
                            // more than i+5 rows exist. When i is below 5 the index is negative,
                            // the setter throws, and the catch leaves the scroll position
                            // unchanged.
                            if (this.dataGridView2.Rows.Count > i + 5)
                            {
                                this.dataGridView2.FirstDisplayedScrollingRowIndex = i - 5;
                            }
                            break;
                        }
                        catch
                        {
                            break;
                        }
                    }
                }
                // Refreshes the related form once the move is finished.
                this.refresh_yunchasi_form("");
            }
            // The dialog is disposed whether or not OK was chosen.
            pop_dd.Dispose();
        }

        /// <summary>
        /// Appends an end-of-term row to the subject's table with sno set to the row count plus 2.
        /// For example, 10 rows give sno 12. "통" also stores the raw subject in ayoung. "창" stores
        /// the full name from convert_to_fullname in sgs and leaves sdan and ssub empty.
        /// </summary>
        private void insert_daimjaerang_jindo(string subj, OleDbConnection Conn)
        {
            string subjsave = this.fix_subjsave(subj);
            string cmdText = "Select count(sno) From " + subjsave;
            int num = (int)new OleDbCommand(cmdText, Conn).ExecuteScalar() + 2;
            string textValue = null;
            cmdText = "insert into " + subjsave + "(sno, sdan, ssub, scs, sct) values(" + num.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
            if (subjsave == "통")
            {
                cmdText = "insert into " + subjsave + "(sno, ayoung, sdan, ssub, scs, sct) values(" + num.ToString() + ", ?, '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                textValue = subj ?? "";
            }
            else if (subjsave == "창")
            {
                var spann = smhamsu.ContinueNameHelper.convert_to_fullname(subj);
                cmdText = "insert into " + subjsave + "(sno, sdan, ssub, scs, sct, sgs) values(" + num.ToString() + ", '', '', '1', '1', ?)";
                textValue = spann ?? "";
            }
            // OleDb binds "?" placeholders by position, so the "@text" name only labels the single
            // value.
            var command = new OleDbCommand(cmdText, Conn);
            // Only the "통" and "창" commands contain a placeholder. textValue stays null for the
            // others, so no parameter is added.
            if (textValue != null)
            {
                command.Parameters.AddWithValue("@text", textValue);
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens a ConStr connection, delegates to the overload below and closes the connection.
        /// </summary>
        private void edit_tongnae_chasi_mmddyuilgosisgon_by_sgno(string sgno_where, string sgno_to, string mmddyuilgosi)
        {
            var Conn = new OleDbConnection(this.ConStr);
            Conn.Open();
            this.edit_tongnae_chasi_mmddyuilgosisgon_by_sgno(sgno_where, sgno_to, mmddyuilgosi, Conn);
            Conn.Close();
        }

        /// <summary>
        /// Moves tongnae rows from sgno_where to sgno_to and rewrites their date fields from
        /// mmddyuilgosi. Either sgno being empty does nothing. Text without "(" or "-" throws while
        /// parsing.
        /// </summary>
        private void edit_tongnae_chasi_mmddyuilgosisgon_by_sgno(string sgno_where, string sgno_to, string mmddyuilgosi, OleDbConnection ConnSj)
        {
            if (sgno_to == "" || sgno_where == "")
            {
                return;
            }
            // mmdd is the text before the first "(", yuil is the first character after it, and
            // gyosi is the second "-" segment. For example, "0305(W)-2" gives "0305", "W" and "2".
            var header = mmddyuilgosi.Split(new char[]
            {
                '('
            })[0];
            var yoil = mmddyuilgosi.Split(new char[]{ '(' })[1][0].ToString().ToString();
            //수업일수로 하면 좀 이상하니까, 교시라고 수정함
            var gyosi = mmddyuilgosi.Split(new char[]
            {
                '-'
            })[1];
            // The three parameters are added in the same order as the placeholders mmdd, yuil and
            // gyosi.
            var command = new OleDbCommand("update tongnae set sgno =" + sgno_to + ", mmdd = ?, yuil = ?, gyosi = ?  where sgno = " + sgno_where, ConnSj);
            command.Parameters.AddWithValue("@mmdd", header);
            command.Parameters.AddWithValue("@yuil", yoil);
            command.Parameters.AddWithValue("@gyosi", gyosi);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens a ConStr connection, delegates to the swap overload below and closes the
        /// connection.
        /// </summary>
        private void edit_tongnae_chasi_mmddyuilgosisgon_by_sgno_ex(string sgno1, string sgno2, string mmddyuilgosi1, string mmddyuilgosi2)
        {
            var Conn = new OleDbConnection(this.ConStr);
            Conn.Open();
            this.edit_tongnae_chasi_mmddyuilgosisgon_by_sgno_ex(sgno1, sgno2, mmddyuilgosi1, mmddyuilgosi2, Conn);
            Conn.Close();
        }

        /// <summary>
        /// Swaps the tongnae rows of sgno1 and sgno2 and gives each side the other slot's date
        /// fields, parsed the same way as in the single-move overload. Either sgno being empty does
        /// nothing.
        /// </summary>
        private void edit_tongnae_chasi_mmddyuilgosisgon_by_sgno_ex(string sgno1, string sgno2, string mmddyuilgosi1, string mmddyuilgosi2, OleDbConnection ConnSj)
        {
            if (sgno1 == "" || sgno2 == "")
            {
                return;
            }
            
            string header1 = mmddyuilgosi1.Split(new char[]
            {
                '('
            })[0];
            string yoil1 = mmddyuilgosi1.Split(new char[]{'('})[1][0].ToString().ToString();
            //수업일수로 하면 좀 이상하니까, 교시라고 수정함
            string gyosi1 = mmddyuilgosi1.Split(new char[]
            {
                '-'
            })[1];
            string subjsik2 = mmddyuilgosi2.Split(new char[]
            {
                '('
            })[0];
            string yoil2 = mmddyuilgosi2.Split(new char[]{'('})[1][0].ToString().ToString();
            //수업일수로 하면 좀 이상하니까, 교시라고 수정함
            string gyosi2 = mmddyuilgosi2.Split(new char[]
            {
                '-'
            })[1];
            // -1 is a temporary key. sgno1 rows are parked there first, so that after sgno2 rows
            // take sgno1 the two sets can still be told apart. For example, rows at 10 go to -1,
            // rows at 20 go to 10, then the -1 rows go to 20.
            new OleDbCommand("update tongnae set sgno = -1  where sgno = " + sgno1, ConnSj).ExecuteNonQuery();
            // The rows formerly at sgno2 get sgno1 and the first date string's fields.
            var command1 = new OleDbCommand("update tongnae set sgno =" + sgno1 + ", mmdd = ?, yuil = ?, gyosi = ?  where sgno = " + sgno2, ConnSj);
            command1.Parameters.AddWithValue("@mmdd", header1);
            command1.Parameters.AddWithValue("@yuil", yoil1);
            command1.Parameters.AddWithValue("@gyosi", gyosi1);
            command1.ExecuteNonQuery();
            // The parked rows get sgno2 and the second date string's fields. Any row already at -1
            // would be moved as well.
            var command2 = new OleDbCommand("update tongnae set sgno =" + sgno2 + ", mmdd = ?, yuil = ?, gyosi = ?  where sgno = -1", ConnSj);
            command2.Parameters.AddWithValue("@mmdd", subjsik2);
            command2.Parameters.AddWithValue("@yuil", yoil2);
            command2.Parameters.AddWithValue("@gyosi", gyosi2);
            command2.ExecuteNonQuery();
        }

		#region 차시 옮기기 sj
		/// <summary>
		/// Does nothing when the source and target sno are equal. Otherwise it opens a ConStr
		/// connection, runs the overload that takes a connection, and closes it.
		/// </summary>
		public void move_selected_row_sj(string move_from_sno, string move_to_sno, string subj, string sdan, bool set_conchasi)
		{
			if (move_from_sno == move_to_sno)
			{
				return;
			}

			var Conn = new OleDbConnection(this.ConStr);
			Conn.Open();
			move_selected_row_sj(move_from_sno, move_to_sno, subj, sdan, set_conchasi, Conn);
			Conn.Close(); 
		}
        #endregion
	}
}
