/*
 * Partial form code that rebuilds dataGridView2 from per-subject progress tables, merges event
 * rows from table 행 into that list, colors the rows, and writes edits back to the subject tables
 * and to year_table. Reloads read a table's rows by sno into parallel lists. They then insert
 * event rows at positions that hangsa_time_add recorded in periodSlots, and copy the lists in
 * order into grid rows whose column 1 matches the subject. Short codes are folded into group
 * tables: 자/동/봉/진/안 go to 창, and 바/슬/즐 go to 통. Each reload clears stok while it runs and restores
 * it afterwards, so handlers gated on stok, such as the MouseHover handler, ignore the
 * programmatic cell writes. Overloads without a connection open one from ConStr, or ConStr2 for
 * year_table, pass it on and close it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using kjucls = dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.subj_tong {
	public partial class popup_subj_edit : Form {
		/// <summary>
		/// For each comma-separated code, reads that subject's table, merges its event rows from 행,
		/// and writes the merged rows into the matching grid rows in sno order.
		/// </summary>
		private void reload_selected_subj(string subjj, OleDbConnection Conn) {
			// Keeps the caller's stok value so it can be put back at the end, letting nested
			// reloads leave the flag as they found it.
			bool flag = this.stok;
			this.stok = false;
			// Empty input or a lone comma loads nothing.
			bool flag2 = subjj == "" || subjj == ",";
			if (flag2) {
				this.stok = true;
			} else {
				string[] array = subjj.Split(new char[]
				{
					','
				});
				// Selects the column that ends up in Column_sc2: sp3 normally, sgs when
				// ee_subjedit_all is set.
				string text = "sp3";
				bool flag3 = this.ee_subjedit_all;
				if (flag3) {
					text = "sgs";
				}
				foreach (string text2 in array) {
					// Folds group codes to their table, so "동" reads table 창. Input "자,봉" folds
					// both codes to 창 and reloads that table twice.
					string text3 = this.fix_subjsave(text2);
					bool flag4 = text3 != "" && text3 != " ";
					if (flag4) {
						// Eight parallel lists, one per grid column. Position i in every list
						// describes the same output row, which is why each event insert below
						// touches all eight.
						List<string> list = new List<string>(150);
						List<string> list2 = new List<string>(150);
						List<string> list3 = new List<string>(150);
						List<string> list4 = new List<string>(150);
						List<string> list5 = new List<string>(150);
						List<string> list6 = new List<string>(150);
						List<string> list7 = new List<string>(150);
						List<string> list8 = new List<string>(150);
						// The table name is the folded code itself, spliced into the SQL.
						string cmdText = string.Concat(new string[]
						{
							"Select sdan, ssub, sno, sp_i, stjun, sp_t, ",
							text,
							", sp1 From ",
							text3,
							" order by sno"
						});
						OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn);
						OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
						while (oleDbDataReader.Read()) {
							list.Add(oleDbDataReader[0].ToString());
							list2.Add(oleDbDataReader[1].ToString());
							list3.Add(oleDbDataReader[2].ToString());
							list4.Add(oleDbDataReader[3].ToString());
							list5.Add(oleDbDataReader[4].ToString());
							list6.Add(oleDbDataReader[5].ToString());
							list7.Add(oleDbDataReader[6].ToString());
							list8.Add(oleDbDataReader[7].ToString());
						}
						oleDbDataReader.Close();
						// text4 picks which periodSlots list supplies the insert positions.
						// Grouped codes switch it to their group code below.
						string text4 = text2;
						int num = 0;
						// The event query's sixth column becomes Column_sc2: allnae normally, sgs
						// when ee_subjedit_all is set.
						string cmdText2 = "allnae";
						bool flag5 = this.ee_subjedit_all;
						if (flag5) {
							cmdText2 = "sgs";
						}
						cmdText = string.Concat(new string[]
						{
							"Select sub, nae, sno, sgno, sp_t, ",
							cmdText2,
							", sdan From \ud589 where subj = ? order by sno"
						});
						// 창 and 통 gather event rows for every code in their group. Any other code
						// filters 행 by the single bound value.
						bool flag6 = text2 == "창";
						if (flag6) {
							cmdText = "Select sub, nae, sno, sgno, sp_t, " + cmdText2 + ", sdan From 행 where subj in ('창', '자', '동', '봉', '진', '안') order by sno";
							text4 = "창";
						} else {
							bool flag7 = text2 == "바" || text2 == "슬" || text2 == "즐" || text2 == "통";
							if (flag7) {
								cmdText = "Select sub, nae, sno, sgno, sp_t, " + cmdText2 + ", sdan From 행 where subj in ('바', '슬', '즐', '통') order by sno";
								text4 = "통";
							}
						}
						OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, Conn);
						// Only the single-subject query has a placeholder, so the parameter is
						// added only then.
						if (cmdText.Contains("?")) {
							oleDbCommand2.Parameters.AddWithValue("?", text2);
						}
						oleDbDataReader = oleDbCommand2.ExecuteReader();
						while (oleDbDataReader.Read()) {
							try {
								// periodSlots gives the list position for the num-th event row.
								// Positions are absolute in the merged list, so earlier inserts
								// are already counted. Example: rows A,B,C with slots [1,3] give
								// A,E1,B,C and then A,E1,B,E2,C. An unknown subject (IndexOf -1),
								// too few slots or a position past the list end throws; the
								// message is shown and that event is skipped.
								int index = this.periodSlots[this.subjlist.IndexOf(text4)][num];
								// The event's sgno is looked up in tong_h. A non-empty seno later
								// colors the row all_jujae.
								string hangsa_spi = this.get_hangsa_spi(oleDbDataReader[3].ToString(), Conn);
								// The event's sdan is shown when present; otherwise its sub column
								// is used.
								string text5 = oleDbDataReader[6].ToString();
								bool flag8 = text5 == "";
								if (flag8) {
									text5 = oleDbDataReader[0].ToString();
								}
								list.Insert(index, text5);
								list2.Insert(index, oleDbDataReader[1].ToString());
								list3.Insert(index, oleDbDataReader[2].ToString());
								list4.Insert(index, hangsa_spi);
								// Event rows have no stjun or sp1, so those columns get blanks.
								list5.Insert(index, "");
								list6.Insert(index, oleDbDataReader[4].ToString());
								list7.Insert(index, oleDbDataReader[5].ToString());
								list8.Insert(index, "");
							} catch {
								this.show_popup_message("선생님반의 행사진도표에 이상이 있습니다. 자료관리-도움말에서 《데이터 자체점검》을 실행해 보시기 바랍니다.", kjucls.Form1.image_selection.ef);
							}
							// Advances even after a failed insert, so the next event still takes
							// its own slot.
							num++;
						}
						oleDbDataReader.Close();
						// Writes back by walking grid rows whose column 1 holds any 창-group code
						// and handing them list items in order. The counter advances only on
						// matching rows. Grid rows past the list's end throw, the error is
						// swallowed, and those rows keep their old values.
						bool flag9 = text3 == "창";
						if (flag9) {
							int num2 = 0;
							for (int j = 0; j < this.dataGridView2.Rows.Count; j++) {
								string text6 = this.dataGridView2[1, j].FormattedValue.ToString();
								bool flag10 = text6 == "자" || text6 == "동" || text6 == "봉" || text6 == "진" || text6 == "안" || text6 == "창";
								if (flag10) {
									try {
										this.dataGridView2[2, j].Value = list[num2];
										this.dataGridView2[3, j].Value = list2[num2];
										this.dataGridView2[4, j].Value = list3[num2];
										this.dataGridView2[6, j].Value = list4[num2];
										this.dataGridView2[8, j].Value = list5[num2];
										this.dataGridView2[9, j].Value = list6[num2];
										this.dataGridView2["Column_sc2", j].Value = list7[num2];
										this.dataGridView2["Column_sp1", j].Value = list8[num2];
										// Coloring runs after the values are written, because
										// set_dv2_backcolor also reads this row's Column_sp1 and
										// Column_ilsu2.
										this.set_dv2_backcolor(list4[num2], j);
									} catch {
									}
									num2++;
								}
							}
						} else {
							bool flag11 = text3 == "통";
							if (flag11) {
								int num3 = 0;
								for (int k = 0; k < this.dataGridView2.Rows.Count; k++) {
									string text7 = this.dataGridView2[1, k].FormattedValue.ToString();
									bool flag12 = text7 == "바" || text7 == "슬" || text7 == "즐" || text7 == "통";
									if (flag12) {
										try {
											this.dataGridView2[2, k].Value = list[num3];
											this.dataGridView2[3, k].Value = list2[num3];
											this.dataGridView2[4, k].Value = list3[num3];
											this.dataGridView2[6, k].Value = list4[num3];
											this.dataGridView2[8, k].Value = list5[num3];
											this.dataGridView2[9, k].Value = list6[num3];
											this.dataGridView2["Column_sc2", k].Value = list7[num3];
											this.dataGridView2["Column_sp1", k].Value = list8[num3];
											this.set_dv2_backcolor(list4[num3], k);
										} catch {
										}
										num3++;
									}
								}
							} else {
								// Other subjects match column 1 exactly against the folded table
								// name.
								int num4 = 0;
								for (int l = 0; l < this.dataGridView2.Rows.Count; l++) {
									bool flag13 = this.dataGridView2[1, l].FormattedValue.ToString() == text3;
									if (flag13) {
										try {
											this.dataGridView2[2, l].Value = list[num4];
											this.dataGridView2[3, l].Value = list2[num4];
											this.dataGridView2[4, l].Value = list3[num4];
											this.dataGridView2[6, l].Value = list4[num4];
											this.dataGridView2[8, l].Value = list5[num4];
											this.dataGridView2[9, l].Value = list6[num4];
											this.dataGridView2["Column_sc2", l].Value = list7[num4];
											this.dataGridView2["Column_sp1", l].Value = list8[num4];
											this.set_dv2_backcolor(list4[num4], l);
										} catch {
										}
										num4++;
									}
								}
							}
						}
					}
				}
			}
			this.stok = flag;
		}

		/// <summary>
		/// Opens a connection from ConStr just for this reload and closes it afterwards.
		/// </summary>
		private void reload_selected_subj_fixtonghap_youngk(string subj) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.reload_selected_subj_fixtonghap_youngk(subj, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Works like reload_selected_subj, but also reads the ayoung column. For 통 rows it writes
		/// that value into grid column 1, so each row shows its own code instead of the group code.
		/// </summary>
		private void reload_selected_subj_fixtonghap_youngk(string subjj, OleDbConnection Conn) {
			bool flag = this.stok;
			this.stok = false;
			bool flag2 = subjj == "" || subjj == ",";
			if (flag2) {
				// Empty input puts stok back at once.
				this.stok = flag;
			} else {
				string[] array = subjj.Split(new char[]
				{
					','
				});
				string text = "sp3";
				bool flag3 = this.ee_subjedit_all;
				if (flag3) {
					text = "sgs";
				}
				foreach (string text2 in array) {
					string text3 = this.fix_subjsave(text2);
					bool flag4 = text3 != "" && text3 != " ";
					if (flag4) {
						List<string> list = new List<string>(150);
						List<string> list2 = new List<string>(150);
						List<string> list3 = new List<string>(150);
						List<string> list4 = new List<string>(150);
						List<string> list5 = new List<string>(150);
						List<string> list6 = new List<string>(150);
						List<string> list7 = new List<string>(150);
						List<string> list8 = new List<string>(150);
						List<string> list9 = new List<string>(150);
						string cmdText = string.Concat(new string[]
						{
							"Select sdan, ssub, sno, sp_i, ayoung, sgs, stjun, sp_t, ",
							text,
							", sp1 From ",
							text3,
							" order by sno"
						});
						OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn);
						OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
						while (oleDbDataReader.Read()) {
							list.Add(oleDbDataReader[0].ToString());
							list2.Add(oleDbDataReader[1].ToString());
							list3.Add(oleDbDataReader[2].ToString());
							list4.Add(oleDbDataReader[3].ToString());
							list5.Add(oleDbDataReader[4].ToString());
							list6.Add(oleDbDataReader[6].ToString());
							list7.Add(oleDbDataReader[7].ToString());
							list8.Add(oleDbDataReader[8].ToString());
							list9.Add(oleDbDataReader[9].ToString());
						}
						oleDbDataReader.Close();
						string text4 = text2;
						int num = 0;
						string cmdText2 = "allnae";
						bool flag5 = this.ee_subjedit_all;
						if (flag5) {
							cmdText2 = "sgs";
						}
						cmdText = string.Concat(new string[]
						{
							"Select sub, nae, sno, sgno, sp_t, ",
							cmdText2,
							", sdan From \ud589 where subj = ? order by sno"
						});
						bool flag6 = text2 == "창";
						if (flag6) {
							cmdText = "Select sub, nae, sno, sgno, sp_t, " + cmdText2 + ", sdan From 행 where subj in ('창', '자', '동', '봉', '진', '안') order by sno";
							text4 = "창";
						} else {
							bool flag7 = text2 == "바" || text2 == "슬" || text2 == "즐" || text2 == "통";
							if (flag7) {
								cmdText = "Select sub, nae, sno, sgno, sp_t, " + cmdText2 + ", sdan From 행 where subj in ('바', '슬', '즐', '통') order by sno";
								text4 = "통";
							}
						}
						OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, Conn);
						if (cmdText.Contains("?")) {
							oleDbCommand2.Parameters.AddWithValue("?", text2);
						}
						oleDbDataReader = oleDbCommand2.ExecuteReader();
						while (oleDbDataReader.Read()) {
							try {
								int index = this.periodSlots[this.subjlist.IndexOf(text4)][num];
								string hangsa_spi = this.get_hangsa_spi(oleDbDataReader[3].ToString(), Conn);
								string text5 = oleDbDataReader[6].ToString();
								bool flag8 = text5 == "";
								if (flag8) {
									text5 = oleDbDataReader[0].ToString();
								}
								list.Insert(index, text5);
								list2.Insert(index, oleDbDataReader[1].ToString());
								list3.Insert(index, oleDbDataReader[2].ToString());
								list4.Insert(index, hangsa_spi);
								// For event rows, list6 (stjun, grid column 8) and list9
								// (Column_sp1) get blanks.
								list6.Insert(index, "");
								list7.Insert(index, oleDbDataReader[4].ToString());
								list8.Insert(index, oleDbDataReader[5].ToString());
								list9.Insert(index, "");
							} catch {
								this.show_popup_message("선생님반의 행사진도표에 이상이 있습니다. 자료관리-도움말에서 《데이터 자체점검》을 실행해 보시기 바랍니다.", kjucls.Form1.image_selection.ef);
							}
							num++;
						}
						oleDbDataReader.Close();
						bool flag9 = text3 == "창";
						if (flag9) {
							int num2 = 0;
							for (int j = 0; j < this.dataGridView2.Rows.Count; j++) {
								// Column 1 is read to select the row before anything in the row is
								// overwritten.
								string text6 = this.dataGridView2[1, j].FormattedValue.ToString();
								bool flag10 = text6 == "자" || text6 == "동" || text6 == "봉" || text6 == "진" || text6 == "안" || text6 == "창";
								if (flag10) {
									try {
										this.dataGridView2[2, j].Value = list[num2];
										this.dataGridView2[3, j].Value = list2[num2];
										this.dataGridView2[4, j].Value = list3[num2];
										this.dataGridView2[6, j].Value = list4[num2];
										this.dataGridView2[8, j].Value = list6[num2];
										this.dataGridView2[9, j].Value = list7[num2];
										this.dataGridView2["Column_sc2", j].Value = list8[num2];
										this.dataGridView2["Column_sp1", j].Value = list9[num2];
										this.set_dv2_backcolor(list4[num2], j);
									} catch {
									}
									num2++;
								}
							}
						} else {
							bool flag11 = text3 == "통";
							if (flag11) {
								int num3 = 0;
								for (int k = 0; k < this.dataGridView2.Rows.Count; k++) {
									string text7 = this.dataGridView2[1, k].FormattedValue.ToString();
									bool flag12 = text7 == "바" || text7 == "슬" || text7 == "즐" || text7 == "통";
									if (flag12) {
										try {
											// Only the 통 branch replaces column 1, using the table
											// row's ayoung value. The 창 and single-subject
											// branches leave column 1 as it was.
											this.dataGridView2[1, k].Value = list5[num3];
											this.dataGridView2[2, k].Value = list[num3];
											this.dataGridView2[3, k].Value = list2[num3];
											this.dataGridView2[4, k].Value = list3[num3];
											this.dataGridView2[6, k].Value = list4[num3];
											this.dataGridView2[8, k].Value = list6[num3];
											this.dataGridView2[9, k].Value = list7[num3];
											this.dataGridView2["Column_sc2", k].Value = list8[num3];
											this.dataGridView2["Column_sp1", k].Value = list9[num3];
											this.set_dv2_backcolor(list4[num3], k);
										} catch {
										}
										num3++;
									}
								}
							} else {
								int num4 = 0;
								for (int l = 0; l < this.dataGridView2.Rows.Count; l++) {
									bool flag13 = this.dataGridView2[1, l].FormattedValue.ToString() == text3;
									if (flag13) {
										try {
											this.dataGridView2[2, l].Value = list[num4];
											this.dataGridView2[3, l].Value = list2[num4];
											this.dataGridView2[4, l].Value = list3[num4];
											this.dataGridView2[6, l].Value = list4[num4];
											this.dataGridView2[8, l].Value = list6[num4];
											this.dataGridView2[9, l].Value = list7[num4];
											this.dataGridView2["Column_sc2", l].Value = list8[num4];
											this.dataGridView2["Column_sp1", l].Value = list9[num4];
											this.set_dv2_backcolor(list4[num4], l);
										} catch {
										}
										num4++;
									}
								}
							}
						}
					}
				}
			}
			this.stok = flag;
		}

		/// <summary>
		/// Opens a connection from ConStr for the 통-only reload and closes it afterwards.
		/// </summary>
		private void reload_tonghap_subj() {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.reload_tonghap_subj(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Reloads only the 통 rows. It always reads sp3 rather than choosing by ee_subjedit_all,
		/// and its event query reads subj and sp3 from 행. It writes grid columns 1–4, 6, Column_sc2
		/// and Column_sp1, but not columns 8 and 9.
		/// </summary>
		private void reload_tonghap_subj(OleDbConnection Conn) {
			bool flag = this.stok;
			this.stok = false;
			string text = "통";
			// These numbers are only starting capacities; the lists grow past them.
			List<string> list = new List<string>(200);
			List<string> list2 = new List<string>(200);
			List<string> list3 = new List<string>(200);
			List<string> list4 = new List<string>(200);
			List<string> list5 = new List<string>(200);
			List<string> list6 = new List<string>(150);
			List<string> list7 = new List<string>(150);
			List<string> list8 = new List<string>(150);
			List<string> list9 = new List<string>(150);
			// Reader order is sdan, ssub, sno, sp_i, ayoung, stjun, sp_t, sp3, sp1, so list5 is
			// ayoung and list8 is sp3.
			string cmdText = "Select sdan, ssub, sno, sp_i, ayoung, stjun, sp_t, sp3, sp1 From " + text + " order by sno";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read()) {
				list.Add(oleDbDataReader[0].ToString());
				list2.Add(oleDbDataReader[1].ToString());
				list3.Add(oleDbDataReader[2].ToString());
				list4.Add(oleDbDataReader[3].ToString());
				list5.Add(oleDbDataReader[4].ToString());
				list6.Add(oleDbDataReader[5].ToString());
				list7.Add(oleDbDataReader[6].ToString());
				list8.Add(oleDbDataReader[7].ToString());
				list9.Add(oleDbDataReader[8].ToString());
			}
			oleDbDataReader.Close();
			int num = 0;
			string text2 = "통";
			OleDbCommand oleDbCommand2 = new OleDbCommand("Select sub, nae, sno, sgno, sp_t, subj, sp3, sdan From 행 where subj in ('바', '슬', '즐', '통') order by sno", Conn);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			while (oleDbDataReader.Read()) {
				try {
					int index = this.periodSlots[this.subjlist.IndexOf(text2)][num];
					string hangsa_spi = this.get_hangsa_spi(oleDbDataReader[3].ToString(), Conn);
					// Column 7 is the event's sdan; an empty value falls back to sub.
					string text3 = oleDbDataReader[7].ToString();
					bool flag2 = text3 == "";
					if (flag2) {
						text3 = oleDbDataReader[0].ToString();
					}
					list.Insert(index, text3);
					list2.Insert(index, oleDbDataReader[1].ToString());
					list3.Insert(index, oleDbDataReader[2].ToString());
					list4.Insert(index, hangsa_spi);
					list6.Insert(index, "");
					list7.Insert(index, oleDbDataReader[4].ToString());
					// For event rows, Column_sc2 gets 행's sp3 column (reader index 6).
					list8.Insert(index, oleDbDataReader[6].ToString());
					list9.Insert(index, "");
				} catch {
					this.show_popup_message("선생님반의 행사진도표에 이상이 있습니다. 자료관리-도움말에서 《데이터 자체점검》을 실행해 보시기 바랍니다.", kjucls.Form1.image_selection.ef);
				}
				num++;
			}
			oleDbDataReader.Close();
			int num2 = 0;
			for (int i = 0; i < this.dataGridView2.Rows.Count; i++) {
				string text4 = this.dataGridView2[1, i].FormattedValue.ToString();
				bool flag3 = text4 == "바" || text4 == "슬" || text4 == "즐" || text4 == "통";
				if (flag3) {
					try {
						// Column 1 is overwritten with ayoung after the check above has already
						// matched on its old text.
						this.dataGridView2[1, i].Value = list5[num2];
						this.dataGridView2[2, i].Value = list[num2];
						this.dataGridView2[3, i].Value = list2[num2];
						this.dataGridView2[4, i].Value = list3[num2];
						this.dataGridView2[6, i].Value = list4[num2];
						this.dataGridView2["Column_sc2", i].Value = list8[num2];
						this.dataGridView2["Column_sp1", i].Value = list9[num2];
						this.set_dv2_backcolor(list4[num2], i);
					} catch {
					}
					num2++;
				}
			}
			this.stok = flag;
		}

		/// <summary>
		/// Opens a connection from ConStr for the ayoung-only reload and closes it afterwards.
		/// </summary>
		private void reload_tonghap_young_only() {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.reload_tonghap_young_only(oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Refreshes only grid column 1 of the 통 rows from the table's ayoung values. Event rows
		/// are skipped and do not advance the counter, so the values line up with table rows
		/// without any event merge.
		/// </summary>
		private void reload_tonghap_young_only(OleDbConnection Conn) {
			bool flag = this.stok;
			this.stok = false;
			string text = "통";
			List<string> list = new List<string>(200);
			OleDbCommand oleDbCommand = new OleDbCommand("Select ayoung From " + text + " order by sno", Conn);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read()) {
				list.Add(oleDbDataReader[0].ToString());
			}
			oleDbDataReader.Close();
			int num = 0;
			for (int i = 0; i < this.dataGridView2.Rows.Count; i++) {
				string text2 = this.dataGridView2["Column7", i].FormattedValue.ToString();
				// is_hangsa_dv2 decides which grid rows count as event rows here, instead of the
				// position slots used elsewhere.
				bool flag2 = !this.is_hangsa_dv2(i);
				if (flag2) {
					string text3 = this.dataGridView2[1, i].FormattedValue.ToString();
					bool flag3 = text3 == "바" || text3 == "슬" || text3 == "즐" || text3 == "통";
					if (flag3) {
						try {
							this.dataGridView2[1, i].Value = list[num];
						} catch {
						}
						num++;
					}
				}
			}
			this.stok = flag;
		}

		/// <summary>
		/// Builds periodSlots one row at a time. sh_ss keeps a running position per folded subject,
		/// starting at 0 on its first row and adding 1 on each later row. Rows with ilsu "4" also
		/// record their current position as an event slot. Example: 통 rows with ilsu 1,4,1,4 get
		/// positions 0,1,2,3 and slots [1,3]. Rows with ilsu "6" and empty subjects take no
		/// position.
		/// </summary>
		private void hangsa_time_add(string ssubj, string ilsu, Dictionary<string, int> sh_ss) {
			bool flag = ilsu != "6";
			if (flag) {
				bool flag2 = ssubj == "";
				if (!flag2) {
					// Group codes share one counter, so 바 and 슬 rows advance the same 통 position.
					string text = this.conv_youngyuk_to_subj(ssubj);
					bool flag3 = !sh_ss.ContainsKey(text);
					if (flag3) {
						sh_ss.Add(text, 0);
					} else {
						sh_ss[text] = sh_ss[text] + 1;
					}
					bool flag4 = ilsu == "4";
					if (flag4) {
						// Throws when the folded subject is not in subjlist, because IndexOf
						// returns -1.
						this.periodSlots[this.subjlist.IndexOf(text)].Add(sh_ss[text]);
					}
				}
			}
		}

		/// <summary>
		/// Returns seno of the first tong_h row with this sgno, or "" when none matches. The sgno
		/// text is spliced into the SQL as a bare number.
		/// </summary>
		private string get_hangsa_spi(string sgno, OleDbConnection Connsj) {
			string result = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select seno From tong_h Where sgno = " + sgno, Connsj);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read()) {
				result = oleDbDataReader[0].ToString();
				break;
			}
			oleDbDataReader.Close();
			return result;
		}

		/// <summary>
		/// Colors the row from Column_ilsu2 alone: "4" uses hangsa_color, "6" hangsa_color_junil,
		/// "11" danchuck_color, and anything else the row's default back color. The color is set on
		/// every cell's own style, which takes precedence over the row default.
		/// </summary>
		private void set_dv2_backcolor_by_ilsu(int rr) {
			Color color;
			string text = this.dataGridView2["Column_ilsu2", rr].FormattedValue.ToString();
			bool flag = text == "4";
			if (flag) {
				color = this.hangsa_color;
			} else {
				bool flag2 = text == "6";
				if (flag2) {
					color = this.hangsa_color_junil;
				} else {
					bool flag3 = text == "11";
					if (flag3) {
						color = this.danchuck_color;
					} else {
						color = this.dataGridView2.Rows[rr].DefaultCellStyle.BackColor;
					}
				}
			}
			for (int i = 0; i < this.dataGridView2.ColumnCount; i++) {
				this.dataGridView2[i, rr].Style.BackColor = color;
			}
		}

		/// <summary>
		/// Uses the row's Column7 text as the seno value for the overload below.
		/// </summary>
		private void set_dv2_backcolor(int rr) {
			this.set_dv2_backcolor(this.dataGridView2["Column7", rr].FormattedValue.ToString(), rr);
		}

		/// <summary>
		/// Color precedence: a non-empty spi gives all_jujae; otherwise Column_sp1 "g" gives
		/// PaleGreen; otherwise the ilsu rules apply. Example: spi "", sp1 "g", ilsu "4" gives
		/// PaleGreen, not hangsa_color.
		/// </summary>
		private void set_dv2_backcolor(string spi, int rr) {
			Color color;
			bool flag = spi != "";
			if (flag) {
				color = this.all_jujae;
			} else {
				string text = this.dataGridView2["Column_sp1", rr].FormattedValue.ToString();
				bool flag2 = text == "g";
				if (flag2) {
					color = Color.PaleGreen;
				} else {
					string text2 = this.dataGridView2["Column_ilsu2", rr].FormattedValue.ToString();
					bool flag3 = text2 == "4";
					if (flag3) {
						color = this.hangsa_color;
					} else {
						bool flag4 = text2 == "6";
						if (flag4) {
							color = this.hangsa_color_junil;
						} else {
							bool flag5 = text2 == "11";
							if (flag5) {
								color = this.danchuck_color;
							} else {
								color = this.dataGridView2.Rows[rr].DefaultCellStyle.BackColor;
							}
						}
					}
				}
			}
			for (int i = 0; i < this.dataGridView2.ColumnCount; i++) {
				this.dataGridView2[i, rr].Style.BackColor = color;
			}
		}

		/// <summary>
		/// Same folding as fix_subjsave, except that codes outside both groups come back without
		/// trimming.
		/// </summary>
		private string conv_youngyuk_to_subj(string subj) {
			bool flag = subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안";
			string result;
			if (flag) {
				result = "창";
			} else {
				bool flag2 = subj == "바" || subj == "슬" || subj == "즐";
				if (flag2) {
					result = "통";
				} else {
					result = subj;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads every matching tong_h row and keeps the last ssub, or returns "" when none
		/// matches.
		/// </summary>
		private string get_junilhangsa_nae(string sgno, OleDbConnection Connsj) {
			string result = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select ssub From tong_h Where sgno = " + sgno, Connsj);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read()) {
				result = oleDbDataReader[0].ToString();
			}
			oleDbDataReader.Close();
			return result;
		}

		/// <summary>
		/// Builds the inside of an SQL IN list. "통" expands to its three member codes and "창" to
		/// its five, neither including the group code itself. Any other code is wrapped in single
		/// quotes.
		/// </summary>
		private string conv_subj_to_youngyuk_sql(string subj) {
			bool flag = subj == "통";
			string result;
			if (flag) {
				result = "'바', '슬', '즐'";
			} else {
				bool flag2 = subj == "창";
				if (flag2) {
					result = "'자', '동', '봉', '진', '안'";
				} else {
					result = "'" + subj + "'";
				}
			}
			return result;
		}

		/// <summary>
		/// Any cell data error shows one generic message box.
		/// </summary>
		private void dataGridView2_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			MessageBox.Show("데이터에러가 발생했습니다.");
		}

		/// <summary>
		/// Acts only while stok is set, so no reload is running. It works when the selected cell is
		/// in column 1 and not colored all_jujae or now_jujae. It then saves that row's subject
		/// text in presubj, commits any edit pending in dataGridView1, and moves focus to label1.
		/// </summary>
		private void dataGridView2_MouseHover(object sender, EventArgs e) {
			bool flag = this.stok;
			if (flag) {
				int columnIndex = 0;
				try {
					// With no selected cell the index stays 0, so the check below stops before
					// reading SelectedCells[0].
					columnIndex = this.dataGridView2.SelectedCells[0].ColumnIndex;
				} catch {
				}
				bool flag2 = columnIndex == 1 && this.dataGridView2.SelectedCells[0].Style.BackColor != this.all_jujae && this.dataGridView2.SelectedCells[0].Style.BackColor != this.now_jujae;
				if (flag2) {
					this.presubj = this.dataGridView2[1, this.dataGridView2.SelectedCells[0].RowIndex].FormattedValue.ToString();
					this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
					this.label1.Focus();
				}
			}
		}

		/// <summary>
		/// Returns the first huhangsa nayoung whose shmd matches and whose year flag column (y
		/// followed by ayear) is '1', or "" when none matches.
		/// </summary>
		private string get_junilhangsa_name(string mmdd, OleDbConnection Conn_smmd) {
			string result = "";
			OleDbCommand oleDbCommand = new OleDbCommand(string.Concat(new string[]
			{
				"Select nayoung From huhangsa Where shmd = ? and y",
				this.ayear,
				" = '1'"
			}), Conn_smmd);
			oleDbCommand.Parameters.AddWithValue("?", mmdd ?? "");
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read()) {
				result = oleDbDataReader[0].ToString();
				break;
			}
			oleDbDataReader.Close();
			return result;
		}

		/// <summary>
		/// year_table lives in the database reached through ConStr2, not ConStr.
		/// </summary>
		private void edit_yeartime_at_anow(string anow, string subj) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			this.edit_yeartime_at_anow(anow, subj, oleDbConnection);
			oleDbConnection.Close();
		}

		private void edit_yeartime_at_anow(string anow, string subj, OleDbConnection Conny) {
			// OleDb parameters bind by position, so AddWithValue order must follow the ? order:
			// subject first, then anow. Null arguments are bound as "".
			OleDbCommand oleDbCommand = new OleDbCommand("update year_table set asubj = ? where anow = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("?", subj ?? "");
			oleDbCommand.Parameters.AddWithValue("?", anow ?? "");
			oleDbCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Merges two codes after folding and trimming. Equal codes give one code, an empty side
		/// gives the other, and different codes give "a,b". Example: "자","봉" gives "창"; "바","창"
		/// gives "통,창". The comma form is what the reload methods split.
		/// </summary>
		private string fix_subjname(string subj1, string subj2) {
			string text = this.fix_subjsave(subj1).Trim();
			string text2 = this.fix_subjsave(subj2).Trim();
			bool flag = text == text2;
			string result;
			if (flag) {
				result = text;
			} else {
				bool flag2 = text == "";
				if (flag2) {
					result = text2;
				} else {
					bool flag3 = text2 == "";
					if (flag3) {
						result = text;
					} else {
						result = (text + "," + text2).Trim().Trim(new char[]
						{
							','
						});
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Folds only the 창 group and does not trim. Example: "동","" gives "창," and the comma trim
		/// turns it into "창".
		/// </summary>
		private string fix_subjname_old(string subj1, string subj2) {
			string text = subj1;
			bool flag = subj1 == "자" || subj1 == "동" || subj1 == "봉" || subj1 == "진" || subj1 == "안";
			if (flag) {
				text = "창";
			}
			string text2 = subj2;
			bool flag2 = subj2 == "자" || subj2 == "동" || subj2 == "봉" || subj2 == "진" || subj2 == "안";
			if (flag2) {
				text2 = "창";
			}
			bool flag3 = text == text2;
			string result;
			if (flag3) {
				result = text;
			} else {
				result = (text + "," + text2).Trim().Trim(new char[]
				{
					','
				});
			}
			return result;
		}

		/// <summary>
		/// Maps a code to its table name. Trimming happens only in the fallback branch, so " 동"
		/// misses the group check and comes back as "동", not "창".
		/// </summary>
		private string fix_subjsave(string subj) {
			bool flag = subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안";
			string result;
			if (flag) {
				result = "창";
			} else {
				bool flag2 = subj == "바" || subj == "슬" || subj == "즐";
				if (flag2) {
					result = "통";
				} else {
					result = subj.Trim();
				}
			}
			return result;
		}

		/// <summary>
		/// Folds only the 바 group into 통; 창-group codes pass through unchanged.
		/// </summary>
		private string conv_basuljul_to_tong(string subj) {
			bool flag = subj == "바" || subj == "슬" || subj == "즐";
			string result;
			if (flag) {
				result = "통";
			} else {
				result = subj;
			}
			return result;
		}

		private void save_changed_subj(string subj, string sno, string sdan, string ssub) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.save_changed_subj(subj, sno, sdan, ssub, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Cuts sdan to 50 and ssub to 200 characters, doubles single quotes for the SQL literals,
		/// and updates every row of the folded subject table with this sno.
		/// </summary>
		private void save_changed_subj(string subj, string sno, string ssdan, string sssub, OleDbConnection Conn) {
			string text = ssdan;
			string text2 = sssub;
			bool flag = text.Length > 50;
			if (flag) {
				text = text.Substring(0, 50);
			}
			bool flag2 = text2.Length > 200;
			if (flag2) {
				text2 = text2.Substring(0, 200);
			}
			new OleDbCommand(string.Concat(new string[]
			{
				"update ",
				this.fix_subjsave(subj),
				" set sdan ='",
				text.Replace("'", "''"),
				"', ssub = '",
				text2.Replace("'", "''"),
				"' where sno = ",
				sno
			}), Conn).ExecuteNonQuery();
		}

		private void save_changeche_youngyuk(string sno, string youngyuk) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.save_changeche_youngyuk(sno, youngyuk, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Stores the full activity name from conv_younkyuk_full in 창's sgs column.
		/// </summary>
		private void save_changeche_youngyuk(string sno, string youngyuk, OleDbConnection Conn) {
			new OleDbCommand("update 창 set sgs ='" + this.conv_younkyuk_full(youngyuk) + "' where sno = " + sno, Conn).ExecuteNonQuery();
		}

		private void save_tong_youngyuk(string sno, string youngyuk) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			this.save_tong_youngyuk(sno, youngyuk, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Unlike the 창 version, stores the code as given and binds it as a parameter.
		/// </summary>
		private void save_tong_youngyuk(string sno, string youngyuk, OleDbConnection Conn) {
			OleDbCommand oleDbCommand = new OleDbCommand("update 통 set sgs = ? where sno = " + sno, Conn);
			oleDbCommand.Parameters.AddWithValue("?", youngyuk ?? "");
			oleDbCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Expands a 창-group code to its full name. Anything else, including "", falls back to
		/// 자율활동.
		/// </summary>
		private string conv_younkyuk_full(string younkyuk) {
			bool flag = younkyuk == "자";
			string result;
			if (flag) {
				result = "자율활동";
			} else {
				bool flag2 = younkyuk == "동";
				if (flag2) {
					result = "동아리활동";
				} else {
					bool flag3 = younkyuk == "봉";
					if (flag3) {
						result = "봉사활동";
					} else {
						bool flag4 = younkyuk == "진";
						if (flag4) {
							result = "진로활동";
						} else {
							bool flag5 = younkyuk == "안";
							if (flag5) {
								result = "안전한생활";
							} else {
								result = "자율활동";
							}
						}
					}
				}
			}
			return result;
		}

		private void save_changed_yeartime(string subj, string mmdd, string chasi) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			this.save_changed_yeartime(subj, mmdd, chasi, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Parameters bind in order subject, date, period. Every year_table row with that date and
		/// period gets the subject.
		/// </summary>
		private void save_changed_yeartime(string subj, string mmdd, string chasi, OleDbConnection Conny) {
			OleDbCommand oleDbCommand = new OleDbCommand("update year_table set asubj = ? where adate = ? and achasi = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("?", subj ?? "");
			oleDbCommand.Parameters.AddWithValue("?", mmdd ?? "");
			oleDbCommand.Parameters.AddWithValue("?", chasi ?? "");
			oleDbCommand.ExecuteNonQuery();
		}

		private void save_changed_yeartime_by_anow(string subj, string anow) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			this.save_changed_yeartime_by_anow(subj, anow, oleDbConnection);
			oleDbConnection.Close();
		}

		private void save_changed_yeartime_by_anow(string subj, string anow, OleDbConnection Conny) {
			OleDbCommand oleDbCommand = new OleDbCommand("update year_table set asubj = ? where anow = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("?", subj ?? "");
			oleDbCommand.Parameters.AddWithValue("?", anow ?? "");
			oleDbCommand.ExecuteNonQuery();
		}

		private void save_changed_yeartime_two(string subj1, string mmdd1, string chasi1, string subj2, string mmdd2, string chasi2) {
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			this.save_changed_yeartime_two(subj1, mmdd1, chasi1, subj2, mmdd2, chasi2, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// Swaps the subjects of two periods: the first slot receives subj2 and the second receives
		/// subj1. The two updates run as separate statements.
		/// </summary>
		private void save_changed_yeartime_two(string subj1, string mmdd1, string chasi1, string subj2, string mmdd2, string chasi2, OleDbConnection Conny) {
			OleDbCommand oleDbCommand = new OleDbCommand("update year_table set asubj = ? where adate = ? and achasi = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("?", subj2 ?? "");
			oleDbCommand.Parameters.AddWithValue("?", mmdd1 ?? "");
			oleDbCommand.Parameters.AddWithValue("?", chasi1 ?? "");
			oleDbCommand.ExecuteNonQuery();
			OleDbCommand oleDbCommand2 = new OleDbCommand("update year_table set asubj = ? where adate = ? and achasi = ?", Conny);
			oleDbCommand2.Parameters.AddWithValue("?", subj1 ?? "");
			oleDbCommand2.Parameters.AddWithValue("?", mmdd2 ?? "");
			oleDbCommand2.Parameters.AddWithValue("?", chasi2 ?? "");
			oleDbCommand2.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts a blank row at position sno in table 통 by moving the rows from sno upward up by
		/// one, then inserting a new row with ayoung '즐'. Example: 5 rows, insert at 3: num2=6, and
		/// the loop moves 6→7, 5→6, 4→5, 3→4, then inserts sno 3. The loop counts down so no
		/// renumbered sno hits a row that has not moved yet. It assumes sno runs 1..count.
		/// </summary>
		public void add_row_tongjindo(string sno, string younkyuk) {
			int num = int.Parse(sno);
			string text = "통";
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			int num2 = (int)new OleDbCommand("Select count(sno) From " + text, oleDbConnection).ExecuteScalar() + 1;
			int num3 = num2 + 1;
			for (int i = num2; i >= num; i--) {
				new OleDbCommand("update " + text + " set sno = " + num3 + " where sno = " + i, oleDbConnection).ExecuteNonQuery();
				num3--;
			}
			new OleDbCommand("insert into " + text + "(sno, ayoung) values(" + num + ", '즐')", oleDbConnection).ExecuteNonQuery();
			oleDbConnection.Close();
		}

		/// <summary>
		/// Appends a row at sno count+1 with ayoung '즐'.
		/// </summary>
		public void add_endrow_tongjindo(string younkyuk) {
			string text = "통";
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr);
			oleDbConnection.Open();
			int num = (int)new OleDbCommand("Select count(sno) From " + text, oleDbConnection).ExecuteScalar() + 1;
			new OleDbCommand("insert into " + text + "(sno, ayoung) values(" + num + ", '즐')", oleDbConnection).ExecuteNonQuery();
			oleDbConnection.Close();
		}

		/// <summary>
		/// Hands the 통 yeartime fill to JindoFillHelper, passing hakgi as an int and both
		/// connections.
		/// </summary>
		private void set_yeartime_tong(OleDbConnection Conny, OleDbConnection ConnSj) {
			new apply_changche_jindo_fill.JindoFillHelper().set_tonghapsubj_yeartime(int.Parse(this.hakgi), Conny, ConnSj);
		}

		/// <summary>
		/// Only sets tonghapsubj_yeartime on a new helper, with no connection; int.Parse throws if
		/// hakgi is not numeric.
		/// </summary>
		private void set_yeartime_tong() {
			new apply_changche_jindo_fill.JindoFillHelper().tonghapsubj_yeartime = int.Parse(this.hakgi);
		}
	}
}
