/*
 * Handles start-up of the weekly timetable control and the edits made through its subject context
 * menu. The Load handler reads INI flags, loads the two school-autonomy names and the week data,
 * then points both weeksisu_comcs controls at the current term. Subject changes go through
 * setsubj, which rewrites a year_table slot in the ConStr2 database and then has apply_alldata
 * recompute progress in the sj{term}.mdb database for the old and the new subject. Swaps move
 * progress rows between slot keys (sgno/anow). Each click handler saves an undo backup before
 * writing, reloads the week view on the same two open connections, and sets db_changed.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using weeksisu_com;
using dravalio.schoolmaster.sm_gong_hamsu;
using dravalio.schoolmaster.smhamsu;

namespace weekmain_com
{
	public sealed partial class weekmain_com : UserControl
	{
		/// <summary>
		/// Runs once when the control loads. INI flags and menu setup come first, and the first
		/// database backup is taken before db_changed is cleared. The term settings reach both
		/// weeksisu_comcs controls only after the week data and St2 are in place.
		/// </summary>
		private void weekmain_com_Load(object sender, EventArgs e)
		{
			this.기준안평가지ToolStripMenuItem.Text = "체크리스트";
			this.load_hmlset();
			this.set_contextmenu_image();
			// For ayear values 1 to 4 the autonomy menu item is relabelled, the 봉사활동 item is
			// hidden and changname gets the three-part label; other ayear values leave these
			// untouched.
			if (this.ayear == "1" || this.ayear == "2" || this.ayear == "3" || this.ayear == "4")
			{
				this.자율활동ToolStripMenuItem.Text = "자율⋅자치활동";
				this.봉사활동ToolStripMenuItem.Visible = false;
				this.changname = "창체(자/동/진)";
			}
			// A missing or unreadable sett.ini leaves bigoposi at its previous value instead of
			// aborting the load.
			try
			{
				this.bigoposi = IniControl.getIni(".\\sett.ini", "set", "bigop");
			}
			catch
			{
			}
			this.set_image();
			string ini = IniControl.getIni(".\\weektable.ini", "set", "timedown");
			// Only the exact string "1" turns on down_timeset; any other value, including an error
			// marker, leaves it unchanged.
			if (ini == "1")
			{
				this.down_timeset = true;
			}
			if (SmHelper.reg_user_not())
			{
				// The chained assignment sets isreguser to false, then disables button8 and
				// button4 with that same value.
				this.button4.Enabled = (this.button8.Enabled = (this.isreguser = false));
			}
			this.set_week_label();
			try
			{
				new sm_hamsu().fix_SjPage(false);
			}
			catch
			{
			}
			// The backup is taken before db_changed is reset, so the starting state is recorded
			// and the control begins with no pending changes.
			this.backup_first_db();
			this.db_changed = false;
			// set_today_weeknum sets this flag when is_initimetable finds no entry in the base
			// timetable; the popup warns but does not stop the load.
			if (this.nogibontime)
			{
				this.show_popup_message("기초시간표가 작성이 안되었습니다. 먼저 기초시간표를 작성해주세요.", Form1.image_selection.Stop_128x128);
			}
			// The return value, which tells whether the INI names differ from the database names,
			// is not used here.
			this.load_hakja_name();
			this.load_weekdata();
			this.stok = true;
			// Both counter controls receive the same St2 value before set_hakgisisu makes them
			// reload their data.
			this.weeksisu_comcs1.St2 = (this.weeksisu_comcs2.St2 = this.st2);
			this.set_hakgisisu(true);
			// Each array holds six text boxes in a fixed order, so index 0 to 5 maps to
			// textBox_jj1 to textBox_jj6 and to textBox1 to textBox6.
			this.tb_junarr1 = new TextBox[]
			{
				this.textBox_jj1,
				this.textBox_jj2,
				this.textBox_jj3,
				this.textBox_jj4,
				this.textBox_jj5,
				this.textBox_jj6
			};
			this.tb_junarr2 = new TextBox[]
			{
				this.textBox1,
				this.textBox2,
				this.textBox3,
				this.textBox4,
				this.textBox5,
				this.textBox6
			};
		}

		/// <summary>
		/// HML printing is enabled only when orid.ini hmlp is "1", syss.ini hmlp is not "0" and
		/// syss.ini hmlp3 is not "1". For example, values 1, 1, 0 enable it, while 1, 0, 0 leave it
		/// off. The flag is reset to false first, so a repeat call can turn it off.
		/// </summary>
		private void load_hmlset()
		{
			string ini = IniControl.getIni(".\\orid.ini", "hml", "hmlp");
			string ini2 = IniControl.getIni(".\\syss.ini", "set", "hmlp");
			string ini3 = IniControl.getIni(".\\syss.ini", "set", "hmlp3");
			this.IsHmlPrint = false;
			if (ini == "1" && ini2 != "0" && ini3 != "1")
			{
				this.IsHmlPrint = true;
			}
		}

		/// <summary>
		/// Reads the display names of the two school-autonomy subjects from the hakja table for the
		/// current ayear and fills a long form and a short form for each. Returns true when
		/// weektable.ini holds a value that differs from the long or the short name, and lets a
		/// non-empty INI value replace both forms.
		/// </summary>
		private bool load_hakja_name()
		{
			bool result = false;
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
			oleDbConnection.Open();
			// ayear is concatenated into the table name, so ayear 3 reads hakja3. Only rows whose
			// jj is a0 or b0 are read, and a later row with the same jj overwrites an earlier one.
			OleDbCommand oleDbCommand = new OleDbCommand("Select nn, jj From hakja" + this.ayear + " Where jj in ('a0', 'b0')", oleDbConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				if (oleDbDataReader[1].ToString() == "a0")
				{
					this.hakja_name_a = (this.hakja_name_a2 = oleDbDataReader[0].ToString());
				}
				else
				{
					if (!(oleDbDataReader[1].ToString() == "b0"))
					{
						continue;
					}
					this.hakja_name_b = (this.hakja_name_b2 = oleDbDataReader[0].ToString());
				}
			}
			oleDbDataReader.Close();
			oleDbConnection.Close();
			// Long names of 10 characters or more are cut to their first 10, so a 12-character
			// name keeps characters 1 to 10. An empty name falls back to the default label.
			if (this.hakja_name_a.Length >= 10)
			{
				this.hakja_name_a = this.hakja_name_a.Substring(0, 10);
			}
			else if (this.hakja_name_a == "")
			{
				this.hakja_name_a = "학교자율A";
			}
			if (this.hakja_name_b.Length >= 10)
			{
				this.hakja_name_b = this.hakja_name_b.Substring(0, 10);
			}
			else if (this.hakja_name_b == "")
			{
				this.hakja_name_b = "학교자율B";
			}
			// Short names of 4 characters or more are cut to 3, so a 4-character name loses its
			// last character while a 3-character name stays as it is. An empty name gets the
			// default.
			if (this.hakja_name_a2.Length >= 4)
			{
				this.hakja_name_a2 = this.hakja_name_a2.Substring(0, 3);
			}
			else if (this.hakja_name_a2 == "")
			{
				this.hakja_name_a2 = "학자A";
			}
			if (this.hakja_name_b2.Length >= 4)
			{
				this.hakja_name_b2 = this.hakja_name_b2.Substring(0, 3);
			}
			else if (this.hakja_name_b2 == "")
			{
				this.hakja_name_b2 = "학자B";
			}
			// When getIni returns "error" for the key, that value neither marks a difference nor
			// overrides the names.
			string ini = IniControl.getIni(".\\weektable.ini", "weektable", "hakjana");
			// An empty INI value still counts as different from non-empty names, so the method
			// returns true without replacing anything.
			if ((this.hakja_name_a != ini || this.hakja_name_a2 != ini) && ini != "error")
			{
				result = true;
			}
			// Only a real INI value replaces the names, and it replaces the long and short forms
			// alike without any truncation.
			if (ini != "error" && ini != "")
			{
				this.hakja_name_a = (this.hakja_name_a2 = ini);
			}
			ini = IniControl.getIni(".\\weektable.ini", "weektable", "hakjanb");
			if ((this.hakja_name_b != ini || this.hakja_name_b2 != ini) && ini != "error")
			{
				result = true;
			}
			if (ini != "error" && ini != "")
			{
				this.hakja_name_b = (this.hakja_name_b2 = ini);
			}
			return result;
		}

		/// <summary>
		/// Assigns icons to the progress context menu from files under imag. All loads share one
		/// try, so the first missing file stops the remaining icons from being set while earlier
		/// ones stay.
		/// </summary>
		private void set_contextmenu_image()
		{
			try
			{
				this.진도표수정ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_edit");
				this.이전차시를한시간늘리기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_fadd");
				this.현재차시를한시간늘리기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_nadd");
				this.연차시한시간줄이기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_dellone");
				this.한차시뒤로ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_ijun");
				this.한차시앞으로ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_daum");
				this.증배toolStripMenuItem.Image = Image.FromFile(".\\imag\\c_nadd");
				this.이전차시와합치기감축ToolStripMenuItem.Image = Image.FromFile(".\\imag\\com_m2");
				this.다음차시와합치기감축ToolStripMenuItem.Image = Image.FromFile(".\\imag\\com_m3");
				this.차시학습바로가기ToolStripMenuItem.Image = Image.FromFile("imag\\ContactCard");
			}
			catch
			{
			}
			// These three items are hidden after the icon block, whatever happened inside it.
			this.이전차시를한시간늘리기ToolStripMenuItem.Visible = false;
			this.현재차시를한시간늘리기ToolStripMenuItem.Visible = false;
			this.연차시한시간줄이기ToolStripMenuItem.Visible = false;
		}

		/// <summary>
		/// Pushes the term choice from comboBox2 into both weeksisu_comcs controls and reloads
		/// them. comboBox2.Text must be non-empty, since its first character is taken as the term
		/// value.
		/// </summary>
		private void set_hakgisisu(bool allreload)
		{
			// When checkBox_hsisu is checked, Hakgi_sisu gets the term digit; otherwise it gets
			// "0". Hakgi_select always gets the term digit, so text starting with 2 gives "2" for
			// both when the box is checked.
			if (this.checkBox_hsisu.Checked)
			{
				weeksisu_comcs weeksisu_comcs = this.weeksisu_comcs1;
				string text = this.comboBox2.Text[0].ToString();
				this.weeksisu_comcs2.Hakgi_sisu = text;
				weeksisu_comcs.Hakgi_sisu = text;
			}
			else
			{
				weeksisu_comcs weeksisu_comcs2 = this.weeksisu_comcs1;
				string text2 = "0";
				this.weeksisu_comcs2.Hakgi_sisu = text2;
				weeksisu_comcs2.Hakgi_sisu = text2;
			}
			weeksisu_comcs weeksisu_comcs3 = this.weeksisu_comcs1;
			string text3 = this.comboBox2.Text[0].ToString();
			this.weeksisu_comcs2.Hakgi_select = text3;
			weeksisu_comcs3.Hakgi_select = text3;
			// Both controls reload after their properties are set, so load_data_1 sees the new
			// term values.
			this.weeksisu_comcs1.load_data_1();
			this.weeksisu_comcs2.load_data_1();
			// Passing true also repositions the counters for the current week via set_sisupo;
			// false only reloads the controls.
			if (allreload)
			{
				this.set_sisupo(this.CurrentWeekNumber.ToString());
			}
		}

		/// <summary>
		/// Restores checkBox3 and the active tab from smm.ini, then re-lays out the panels and
		/// moves focus away from the grid.
		/// </summary>
		public void gotop()
		{
			if (IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
			{
				this.checkBox3.Checked = true;
			}
			else
			{
				this.checkBox3.Checked = false;
			}
			string ini = IniControl.getIni(".\\smm.ini", "jugan", "tab");
			// The tab value must be a valid integer index. A non-numeric value throws
			// FormatException, and an index outside the tab pages throws from SelectTab.
			this.tabControl1.SelectTab(int.Parse(ini));
			this.set_position_panels_all();
			this.button44.Focus();
			this.dataGridView2.ClearSelection();
		}

		/// <summary>
		/// Returns true as soon as any cell of the base timetable holds a subject. Columns are
		/// named by a day letter a to f plus a period digit 0 to 9, the same letter-digit naming
		/// that setsubj builds, giving 60 columns; the first two rows of each are checked.
		/// </summary>
		private bool is_initimetable(OleDbConnection Conny)
		{
			bool result = false;
			string[] array = new string[]
			{
				"a",
				"b",
				"c",
				"d",
				"e",
				"f"
			};
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < array.Length; j++)
				{
					// A missing column, or a table with fewer rows than are read here, throws
					// inside the try, and the column simply counts as empty.
					try
					{
						string str = array[j] + i.ToString();
						OleDbCommand oleDbCommand = new OleDbCommand("Select " + str + " From time_table", Conny);
						OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
						oleDbDataReader.Read();
						string text = oleDbDataReader[0].ToString();
						// A value counts as set when it is neither empty nor "-1". The inner break
						// leaves only the letter loop, and the check after it ends the period
						// loop.
						if (text != "" && text != null && text != "-1")
						{
							result = true;
							break;
						}
						oleDbDataReader.Read();
						string text2 = oleDbDataReader[0].ToString();
						if (text2 != "" && text2 != null && text2 != "-1")
						{
							result = true;
							break;
						}
						oleDbDataReader.Close();
					}
					catch
					{
					}
				}
				if (result)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the current teaching week and term, selects them in comboBox2 and comboBox1, and
		/// stores the week in smm.ini. It also sets nogibontime when the base timetable is empty.
		/// The lookup key is month and day joined by a dot without padding, so month 4, day 15
		/// gives "4.15".
		/// </summary>
		private void set_today_weeknum()
		{
			DateTime today = DateTime.Today;
			int month = today.Month;
			string text = month.ToString();
			string text2 = text + "." + today.Day.ToString();
			try
			{
				int year = today.Year;
				string text3 = year.ToString();
				// January and February count toward the previous year's school year, so the year
				// is decremented before it is compared with inis.ini.
				if (text == "1" || text == "2")
				{
					int num = int.Parse(text3) - 1;
					text3 = num.ToString();
				}
				// If today falls outside the configured school year, the fixed key "3.2" is used
				// instead.
				if (IniControl.getIni(".\\inis.ini", "ayear", "ayear") != text3)
				{
					text2 = "3.2";
				}
			}
			catch
			{
			}
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			OleDbCommand oleDbCommand = new OleDbCommand("Select weekt From casear Where amd = ? ", oleDbConnection);
			oleDbCommand.Parameters.AddWithValue("@amd", text2);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			oleDbDataReader.Read();
			// A key with no casear row makes Read return false and the column access throw; the
			// same holds for the sm_md lookup below.
			this.CurrentWeekNumber = int.Parse(oleDbDataReader[0].ToString());
			oleDbDataReader.Close();
			OleDbConnection oleDbConnection2 = new OleDbConnection(this.ConStr3);
			oleDbConnection2.Open();
			OleDbCommand oleDbCommand2 = new OleDbCommand("Select mdno From sm_md Where amd = ? ", oleDbConnection2);
			oleDbCommand2.Parameters.AddWithValue("@amd", text2);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			oleDbDataReader.Read();
			int num2 = int.Parse(oleDbDataReader[0].ToString());
			oleDbDataReader.Close();
			oleDbConnection2.Close();
			// The base timetable check runs on the ConStr2 connection before that connection is
			// closed below.
			if (!this.is_initimetable(oleDbConnection))
			{
				this.nogibontime = true;
			}
			// st2 from the first-term row and stw from the second-term row are used below: st2 is
			// compared with mdno, and stw is the week offset of the second term.
			OleDbCommand oleDbCommand3 = new OleDbCommand("Select st2 From time_table Where u1 = '1' ", oleDbConnection);
			oleDbDataReader = oleDbCommand3.ExecuteReader();
			oleDbDataReader.Read();
			int num3 = int.Parse(oleDbDataReader[0].ToString());
			oleDbDataReader.Close();
			OleDbCommand oleDbCommand4 = new OleDbCommand("Select stw From time_table Where u1 = '2' ", oleDbConnection);
			oleDbDataReader = oleDbCommand4.ExecuteReader();
			oleDbDataReader.Read();
			int num4 = int.Parse(oleDbDataReader[0].ToString());
			oleDbDataReader.Close();
			oleDbConnection.Close();
			// When mdno is below st2 the first term is chosen and the list index is week - 1.
			// Otherwise the second term is chosen and the index is week - stw, so week 23 with stw
			// 20 gives index 3. An out-of-range index selects the last item, but weekgigan still
			// stores the unclamped number.
			if (num2 < num3)
			{
				this.comboBox2.SelectedIndex = 0;
				try
				{
					this.comboBox1.SelectedIndex = this.CurrentWeekNumber - 1;
				}
				catch
				{
					this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
				}
				int num = this.CurrentWeekNumber - 1;
				IniControl.setIni(".\\smm.ini", "jugan", "weekgigan", num.ToString());
			}
			else
			{
				this.comboBox2.SelectedIndex = 1;
				try
				{
					this.comboBox1.SelectedIndex = this.CurrentWeekNumber - num4;
				}
				catch
				{
					this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
				}
				int num = this.CurrentWeekNumber - num4;
				IniControl.setIni(".\\smm.ini", "jugan", "weekgigan", num.ToString());
			}
			// The absolute week number is stored separately from the term-relative weekgigan.
			IniControl.setIni(".\\smm.ini", "jugan", "weekt", this.CurrentWeekNumber.ToString());
			// Both counter controls rebuild their arrays after the selections change.
			this.weeksisu_comcs1.sisu_array();
			this.weeksisu_comcs2.sisu_array();
		}

		private void check_2st_set()
		{
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr3);
			oleDbConnection.Open();
			OleDbDataReader oleDbDataReader = new OleDbCommand("Select abase From basesmmd Where abase = '4' ", oleDbConnection).ExecuteReader();
			oleDbDataReader.Close();
			oleDbConnection.Close();
		}

		/// <summary>
		/// Builds the standard menu through set_contex1_menu_item_dan.
		/// </summary>
		private void set_contex1_menu_item()
		{
			this.set_contex1_menu_item_dan();
		}

		/// <summary>
		/// Rebuilds the subject context menu for the grade in ayear. Grades 1-2, 3-4 and 5-6 each
		/// get their own subject list, and any other ayear leaves the menu empty after Clear. 삭제
		/// and the first separator always lead, and 학교자율 follows the second separator at the end.
		/// </summary>
		private void set_contex1_menu_item_dan()
		{
			this.contextMenuStrip1.Items.Clear();
			if (this.ayear == "1" || this.ayear == "2")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.국어ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.바른생활ToolStripMenuItem,
					this.슬기로운생활ToolStripMenuItem,
					this.즐거운생활ToolStripMenuItem,
					this.창체ToolStripMenuItem,
					this.toolStripSeparator2,
					this.학교자율ToolStripMenuItem
				});
				return;
			}
			if (this.ayear == "3" || this.ayear == "4")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.국어ToolStripMenuItem,
					this.도덕ToolStripMenuItem,
					this.사회ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.과학ToolStripMenuItem,
					this.체육ToolStripMenuItem,
					this.음악ToolStripMenuItem,
					this.미술ToolStripMenuItem,
					this.영어ToolStripMenuItem,
					this.창체ToolStripMenuItem,
					this.toolStripSeparator2,
					this.학교자율ToolStripMenuItem
				});
				return;
			}
			if (this.ayear == "5" || this.ayear == "6")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.국어ToolStripMenuItem,
					this.도덕ToolStripMenuItem,
					this.사회ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.과학ToolStripMenuItem,
					this.실과ToolStripMenuItem,
					this.체육ToolStripMenuItem,
					this.음악ToolStripMenuItem,
					this.미술ToolStripMenuItem,
					this.영어ToolStripMenuItem,
					this.창체ToolStripMenuItem,
					this.toolStripSeparator2,
					this.학교자율ToolStripMenuItem
				});
			}
		}

		/// <summary>
		/// In this layout 학교자율 comes right after the first separator, 읽기 takes the place of 국어, and
		/// there is no second separator. ayear 3 and 4 get the same list.
		/// </summary>
		private void set_contex1_menu_item_gukyouil()
		{
			this.contextMenuStrip1.Items.Clear();
			if (this.ayear == "1" || this.ayear == "2")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.학교자율ToolStripMenuItem,
					this.읽기ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.바른생활ToolStripMenuItem,
					this.슬기로운생활ToolStripMenuItem,
					this.즐거운생활ToolStripMenuItem,
					this.창체ToolStripMenuItem
				});
				return;
			}
			if (this.ayear == "3")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.학교자율ToolStripMenuItem,
					this.읽기ToolStripMenuItem,
					this.도덕ToolStripMenuItem,
					this.사회ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.과학ToolStripMenuItem,
					this.체육ToolStripMenuItem,
					this.음악ToolStripMenuItem,
					this.미술ToolStripMenuItem,
					this.영어ToolStripMenuItem,
					this.창체ToolStripMenuItem
				});
				return;
			}
			if (this.ayear == "4")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.학교자율ToolStripMenuItem,
					this.읽기ToolStripMenuItem,
					this.도덕ToolStripMenuItem,
					this.사회ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.과학ToolStripMenuItem,
					this.체육ToolStripMenuItem,
					this.음악ToolStripMenuItem,
					this.미술ToolStripMenuItem,
					this.영어ToolStripMenuItem,
					this.창체ToolStripMenuItem
				});
				return;
			}
			if (this.ayear == "5" || this.ayear == "6")
			{
				this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
				{
					this.삭제ToolStripMenuItem,
					this.toolStripSeparator1,
					this.학교자율ToolStripMenuItem,
					this.읽기ToolStripMenuItem,
					this.도덕ToolStripMenuItem,
					this.사회ToolStripMenuItem,
					this.수학ToolStripMenuItem,
					this.과학ToolStripMenuItem,
					this.실과ToolStripMenuItem,
					this.체육ToolStripMenuItem,
					this.음악ToolStripMenuItem,
					this.미술ToolStripMenuItem,
					this.영어ToolStripMenuItem,
					this.창체ToolStripMenuItem
				});
			}
		}

		/// <summary>
		/// Clears the subject of the clicked slot after a confirmation dialog placed at the mouse
		/// pointer. Nothing happens when click_sub1 is empty.
		/// </summary>
		private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.click_sub1 == "")
			{
				return;
			}
			Point parent_location = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			Form1 form = new Form1(2, true, " 선택한 과목을 삭제하시겠습니까?  ", "예", "아니오", "취소", Form1.poptext_aligion.Center)
			{
				kju_margin_x = 20,
				kju_image_view = true,
				kju_image_size = new Size(40, 40),
				kju_image = Form1.image_selection.Question_128_yes,
				kju_Parent_location = parent_location,
				kju_Parent_size = new Size(0, 0),
				kju_X_move = -10
			};
			DialogResult dialogResult = form.ShowDialog();
			// No and Cancel return before any database work.
			if (dialogResult != DialogResult.Yes)
			{
				if (dialogResult == DialogResult.No)
				{
					return;
				}
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
			}
			form.Dispose();
			this.Cursor = Cursors.AppStarting;
			// The undo backup is taken before setsubj writes, so the previous state can be
			// restored.
			this.backup_db_undoredo();
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + this.get_hakgi() + ".mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection(this.ConStr2);
			oleDbConnection2.Open();
			// An empty subject writes "" to year_table, and set_jucha_apply_new then recomputes
			// progress only for the subject that was removed.
			this.setsubj("", this.click_tag, true, oleDbConnection2, oleDbConnection);
			// The week view is reloaded on the same open connections before they are closed.
			this.load_weekdata(oleDbConnection2, oleDbConnection);
			oleDbConnection.Close();
			oleDbConnection2.Close();
			this.db_changed = true;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Handles a subject menu item. The first character of the item's text is the subject code,
		/// so text starting with 수 gives "수". Clicking the subject the slot already holds does
		/// nothing.
		/// </summary>
		private void 국어ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string text = ((ToolStripMenuItem)sender).Text[0].ToString();
			try
			{
				// If click_tag does not parse or is outside arrsub_y, the exception is swallowed
				// and the change proceeds.
				if (text == this.arrsub_y[int.Parse(this.click_tag)])
				{
					return;
				}
			}
			catch
			{
			}
			this.Cursor = Cursors.WaitCursor;
			this.backup_db_undoredo();
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + this.get_hakgi() + ".mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection(this.ConStr2);
			oleDbConnection2.Open();
			// setsubj gets the new code and recomputes progress for both the old and the new
			// subject.
			this.setsubj(text, this.click_tag, true, oleDbConnection2, oleDbConnection);
			this.load_weekdata(oleDbConnection2, oleDbConnection);
			oleDbConnection.Close();
			oleDbConnection2.Close();
			this.db_changed = true;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Collapses detailed subject codes: 자, 동, 봉, 진 and 안 become 창; 듣, 읽 and 쓰 become 국; any
		/// other code passes through unchanged.
		/// </summary>
		private string output_subj(string subj, string ayear)
		{
			string result = subj;
			if (subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안")
			{
				result = "창";
			}
			if (subj == "듣" || subj == "읽" || subj == "쓰")
			{
				result = "국";
			}
			return result;
		}

		/// <summary>
		/// Opens the ConStr2 database and the sj{term}.mdb database, runs the five-argument setsubj
		/// with them, then closes both.
		/// </summary>
		private void setsubj(string sub2, string tag, bool setjucha)
		{
			OleDbConnection oleDbConnection = new OleDbConnection(this.ConStr2);
			oleDbConnection.Open();
			string text = this.get_hakgi();
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + text + ".mdb");
			oleDbConnection2.Open();
			this.setsubj(sub2, tag, setjucha, oleDbConnection, oleDbConnection2);
			oleDbConnection.Close();
			oleDbConnection2.Close();
		}

		/// <summary>
		/// Writes a new subject into one slot of year_table. tag indexes arrsub_y for the old
		/// subject and arranow for the slot key. The weekday comes from the tens digit of tag and
		/// the period from the last character of the slot key, so tag 23 gives 수, letter c, and a
		/// key ending in 4 reads base timetable column c4.
		/// </summary>
		private void setsubj(string sub2, string tag, bool setjucha, OleDbConnection Conny, OleDbConnection Connsj)
		{
			int num = int.Parse(tag);
			// The old subject is captured before the update, so set_jucha_apply_new can recompute
			// its progress too.
			string str = this.arrsub_y[num];
			string text2 = this.arranow[num];
			string text3 = this.get_hakgi();
			string str2 = text2[text2.Length - 1].ToString();
			string yuil = this.get_yuil(num);
			string yuil_alpbet = this.get_yuil_alpbet(yuil);
			string str3 = yuil_alpbet + str2;
			string text4;
			// Term "1" reads the base timetable row u1 = '1'; any other term reads row u1 = '2'.
			if (text3 == "1")
			{
				OleDbCommand oleDbCommand = new OleDbCommand("Select " + str3 + " From time_table Where u1 = '1' ", Conny);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				oleDbDataReader.Read();
				text4 = oleDbDataReader[0].ToString();
				oleDbDataReader.Close();
			}
			else
			{
				OleDbCommand oleDbCommand2 = new OleDbCommand("Select " + str3 + " From time_table Where u1 = '2' ", Conny);
				OleDbDataReader oleDbDataReader = oleDbCommand2.ExecuteReader();
				oleDbDataReader.Read();
				text4 = oleDbDataReader[0].ToString();
				oleDbDataReader.Close();
			}
			// ailsu is "1" when the new subject matches the base timetable subject for that slot
			// and "5" otherwise; it is stored with the subject.
			string text5 = this.ailsu(sub2, text4);
			OleDbCommand oleDbCommand3 = new OleDbCommand("update year_table set ailsu = ?, asubj = ? Where anow = ?", Conny);
			oleDbCommand3.Parameters.AddWithValue("@ailsu", text5);
			oleDbCommand3.Parameters.AddWithValue("@asubj", sub2);
			oleDbCommand3.Parameters.AddWithValue("@anow", text2);
			oleDbCommand3.ExecuteNonQuery();
			this.db_changed = true;
			// With setjucha false only year_table changes, and progress is not recomputed.
			if (setjucha)
			{
				this.set_jucha_apply_new(str, sub2, Conny, Connsj);
			}
		}

		/// <summary>
		/// Exchanges the subjects of two slots. suby1's progress rows trade places between the two
		/// slot keys, and when the subjects differ, slot tag2 gets suby1 and slot tag1 gets suby2
		/// in year_table. Equal tags return without changes.
		/// </summary>
		private void setsubj_same(string suby1, string suby2, int tag1, int tag2, OleDbConnection Conny, OleDbConnection Connsj)
		{
			if (tag1 == tag2)
			{
				return;
			}
			string text = this.arranow[tag1];
			string text2 = this.arranow[tag2];
			// Only suby1's progress table is touched by the swap.
			this.schange_subj_sgno(suby1, text, text2, Conny, Connsj);
			if (suby1 != suby2)
			{
				OleDbCommand oleDbCommand = new OleDbCommand("update year_table set asubj = ? Where anow = ?", Conny);
				oleDbCommand.Parameters.AddWithValue("@asubj", suby1);
				oleDbCommand.Parameters.AddWithValue("@anow", text2);
				oleDbCommand.ExecuteNonQuery();
				OleDbCommand oleDbCommand2 = new OleDbCommand("update year_table set asubj = ? Where anow = ?", Conny);
				oleDbCommand2.Parameters.AddWithValue("@asubj", suby2);
				oleDbCommand2.Parameters.AddWithValue("@anow", text);
				oleDbCommand2.ExecuteNonQuery();
			}
			this.db_changed = true;
		}

		/// <summary>
		/// Swaps one subject's progress rows between two slot keys in the sj database, using the
		/// table named by fix_subjsave and only the first row found for each key. When both keys
		/// have rows, their sno values are exchanged too: sno 12 at sgno1 and 13 at sgno2 become 13
		/// at sgno2 and 12 at sgno1. A row moving to a key with no row keeps its own sno.
		/// </summary>
		private void schange_subj_sgno(string subjj, string sgno1, string sgno2, OleDbConnection Conny, OleDbConnection ConnSj)
		{
			if (sgno1 == sgno2)
			{
				return;
			}
			string text = this.fix_subjsave(subjj);
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string text5 = "";
			string text6 = "";
			string text7 = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select sno2, sp_i, sno From " + text + " Where sgno = ?", ConnSj);
			oleDbCommand.Parameters.AddWithValue("@sgno", sgno1);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				text4 = oleDbDataReader[0].ToString();
				text6 = oleDbDataReader[1].ToString();
				text2 = oleDbDataReader[2].ToString();
				break;
			}
			oleDbDataReader.Close();
			OleDbCommand oleDbCommand2 = new OleDbCommand("Select sno2, sp_i, sno From " + text + " Where sgno = ?", ConnSj);
			oleDbCommand2.Parameters.AddWithValue("@sgno", sgno2);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				text5 = oleDbDataReader[0].ToString();
				text7 = oleDbDataReader[1].ToString();
				text3 = oleDbDataReader[2].ToString();
				break;
			}
			oleDbDataReader.Close();
			// If neither slot has a row, there is nothing to move.
			if (text4 == "" && text5 == "")
			{
				return;
			}
			// Both update commands are built before either runs. They match rows by the sno2
			// values read above, which the updates do not change, so running the first does not
			// affect which row the second finds.
			OleDbCommand oleDbCommand3 = new OleDbCommand(string.Concat(new string[]
			{
				"update ",
				text,
				" set sgno = ?, sno = ",
				(text3 != "") ? text3 : text2,
				" where sno2 = ",
				text4
			}), ConnSj);
			oleDbCommand3.Parameters.AddWithValue("@sgno", sgno2);
			OleDbCommand oleDbCommand4 = new OleDbCommand(string.Concat(new string[]
			{
				"update ",
				text,
				" set sgno = ?, sno = ",
				(text2 != "") ? text2 : text3,
				" where sno2 = ",
				text5
			}), ConnSj);
			oleDbCommand4.Parameters.AddWithValue("@sgno", sgno1);
			if (text4 != "")
			{
				oleDbCommand3.ExecuteNonQuery();
			}
			if (text5 != "")
			{
				oleDbCommand4.ExecuteNonQuery();
			}
			// A row linked to tongnae through sp_i has that tongnae entry moved to the new slot,
			// with the slot's date, day, period and week taken from year_table. If the target slot
			// has no year_table row, the entry is left as it is.
			if (text6 != "")
			{
				string[] array = this.get_md_yuil_gyosi_aweekt_from_sgno(sgno2, Conny);
				if (array[0] != "")
				{
					OleDbCommand oleDbCommand5 = new OleDbCommand(string.Concat(new string[]
					{
						"update tongnae set sgno = ",
						sgno2,
						", mmdd = ?, yuil = ?, gyosi = ?, aweekt = ?  where seno = ",
						text6
					}), ConnSj);
					oleDbCommand5.Parameters.AddWithValue("@mmdd", array[0]);
					oleDbCommand5.Parameters.AddWithValue("@yuil", array[1]);
					oleDbCommand5.Parameters.AddWithValue("@gyosi", array[2]);
					oleDbCommand5.Parameters.AddWithValue("@aweekt", array[3]);
					oleDbCommand5.ExecuteNonQuery();
				}
			}
			if (text7 != "")
			{
				string[] array2 = this.get_md_yuil_gyosi_aweekt_from_sgno(sgno1, Conny);
				if (array2[0] != "")
				{
					OleDbCommand oleDbCommand6 = new OleDbCommand(string.Concat(new string[]
					{
						"update tongnae set sgno = ",
						sgno1,
						", mmdd = ?, yuil = ?, gyosi = ?, aweekt = ?  where seno = ",
						text7
					}), ConnSj);
					oleDbCommand6.Parameters.AddWithValue("@mmdd", array2[0]);
					oleDbCommand6.Parameters.AddWithValue("@yuil", array2[1]);
					oleDbCommand6.Parameters.AddWithValue("@gyosi", array2[2]);
					oleDbCommand6.Parameters.AddWithValue("@aweekt", array2[3]);
					oleDbCommand6.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Moves one subject's progress row from slot tag1 to slot tag2, without touching any row
		/// already at tag2 and without changing sno. Equal tags, or no row at the source key, leave
		/// everything unchanged.
		/// </summary>
		private void schange_subj_sgno_jujae(string subjj, int tag1, int tag2, OleDbConnection Conny, OleDbConnection ConnSj)
		{
			if (tag1 == tag2)
			{
				return;
			}
			string text = this.arranow[tag1];
			string text2 = this.arranow[tag2];
			string text3 = this.fix_subjsave(subjj);
			string text4 = "";
			string text5 = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select sno2, sp_i, sno From " + text3 + " Where sgno = ?", ConnSj);
			oleDbCommand.Parameters.AddWithValue("@sgno", text);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				text4 = oleDbDataReader[0].ToString();
				text5 = oleDbDataReader[1].ToString();
				break;
			}
			oleDbDataReader.Close();
			if (text4 == "")
			{
				return;
			}
			OleDbCommand oleDbCommand2 = new OleDbCommand(string.Concat(new string[]
			{
				"update ",
				text3,
				" set sgno = ? where sno2 = ",
				text4
			}), ConnSj);
			oleDbCommand2.Parameters.AddWithValue("@sgno", text2);
			oleDbCommand2.ExecuteNonQuery();
			// The linked tongnae entry is moved to the target slot and given the target's date,
			// day, period and week.
			if (text5 != "")
			{
				string[] array = this.get_md_yuil_gyosi_aweekt_from_sgno(text2, Conny);
				if (array[0] != "")
				{
					OleDbCommand oleDbCommand3 = new OleDbCommand(string.Concat(new string[]
					{
						"update tongnae set sgno = ",
						text2,
						", mmdd = ?, yuil = ?, gyosi = ?, aweekt = ?  where seno = ",
						text5
					}), ConnSj);
					oleDbCommand3.Parameters.AddWithValue("@mmdd", array[0]);
					oleDbCommand3.Parameters.AddWithValue("@yuil", array[1]);
					oleDbCommand3.Parameters.AddWithValue("@gyosi", array[2]);
					oleDbCommand3.Parameters.AddWithValue("@aweekt", array[3]);
					oleDbCommand3.ExecuteNonQuery();
				}
			}
			if (text5 != "")
			{
				string[] array2 = this.get_md_yuil_gyosi_aweekt_from_sgno(text2, Conny);
				if (array2[0] != "")
				{
					OleDbCommand oleDbCommand4 = new OleDbCommand(string.Concat(new string[]
					{
						"update tongnae set sgno = ",
						text2,
						", mmdd = ?, yuil = ?, gyosi = ?, aweekt = ?  where seno = ",
						text5
					}), ConnSj);
					oleDbCommand4.Parameters.AddWithValue("@mmdd", array2[0]);
					oleDbCommand4.Parameters.AddWithValue("@yuil", array2[1]);
					oleDbCommand4.Parameters.AddWithValue("@gyosi", array2[2]);
					oleDbCommand4.Parameters.AddWithValue("@aweekt", array2[3]);
					oleDbCommand4.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Returns the date, day, period and week of a slot key from year_table as four strings.
		/// All four stay empty when no row matches, and with several matches the last row read
		/// wins; callers test element 0 for emptiness.
		/// </summary>
		private string[] get_md_yuil_gyosi_aweekt_from_sgno(string sgno, OleDbConnection Conny)
		{
			string[] result = new string[]
			{
				"",
				"",
				"",
				""
			};
			OleDbCommand oleDbCommand = new OleDbCommand("Select adate, aday, achasi, aweekt From year_table Where anow = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("@anow", sgno);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				result[0] = oleDbDataReader[0].ToString();
				result[1] = oleDbDataReader[1].ToString();
				result[2] = oleDbDataReader[2].ToString();
				result[3] = oleDbDataReader[3].ToString();
			}
			oleDbDataReader.Close();
			return result;
		}

		/// <summary>
		/// Returns "1" when the two subject codes are equal and "5" otherwise, so 국 against 국 gives
		/// "1" and 읽 against 국 gives "5".
		/// </summary>
		private string ailsu(string aa, string bb)
		{
			string result;
			if (aa == bb)
			{
				result = "1";
			}
			else
			{
				result = "5";
			}
			return result;
		}

		/// <summary>
		/// Besides equal codes, this rule treats 듣, 읽 or 쓰 against 국 as a match, and any two codes
		/// from 자, 동, 봉, 진, 안 and 창 as matching each other; everything else gives "5".
		/// </summary>
		private string ailsu_old(string aa, string bb)
		{
			if (aa == bb)
			{
				return "1";
			}
			if (bb == "국" && (aa == "듣" || aa == "읽" || aa == "쓰"))
			{
				return "1";
			}
			if ((bb == "자" || bb == "동" || bb == "봉" || bb == "진" || bb == "안" || bb == "창") && (aa == "자" || aa == "동" || aa == "봉" || aa == "진" || aa == "안" || aa == "창"))
			{
				return "1";
			}
			return "5";
		}

		/// <summary>
		/// Maps a slot tag to a weekday by its tens: 0-9 월, 10-19 화, 20-29 수, 30-39 목, 40-49 금, and
		/// 50 or above 토. Negative tags fall into the first bucket.
		/// </summary>
		private string get_yuil(int y)
		{
			string result;
			try
			{
				if (y < 10)
				{
					result = "월";
				}
				else if (y < 20)
				{
					result = "화";
				}
				else if (y < 30)
				{
					result = "수";
				}
				else if (y < 40)
				{
					result = "목";
				}
				else if (y < 50)
				{
					result = "금";
				}
				else
				{
					result = "토";
				}
			}
			catch
			{
				result = "월";
			}
			return result;
		}

		/// <summary>
		/// Maps a weekday to its base timetable column letter, a for 월 through e for 금. Any other
		/// input, including 토, gives f.
		/// </summary>
		private string get_yuil_alpbet(string y)
		{
			string result;
			if (y == "월")
			{
				result = "a";
			}
			else if (y == "화")
			{
				result = "b";
			}
			else if (y == "수")
			{
				result = "c";
			}
			else if (y == "목")
			{
				result = "d";
			}
			else if (y == "금")
			{
				result = "e";
			}
			else
			{
				result = "f";
			}
			return result;
		}

		/// <summary>
		/// Opens the sj{term}.mdb and ConStr2 databases, runs the four-argument overload, then
		/// closes both.
		/// </summary>
		private void set_jucha_apply_new(string sub1, string sub2)
		{
			Cursor.Current = Cursors.WaitCursor;
			string text = this.get_hakgi();
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + text + ".mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection(this.ConStr2);
			oleDbConnection2.Open();
			this.set_jucha_apply_new(sub1, sub2, oleDbConnection2, oleDbConnection);
			oleDbConnection.Close();
			oleDbConnection2.Close();
		}

		/// <summary>
		/// Recomputes progress for the old and the new subject through apply_alldata's Form1, using
		/// the current term and the table names from fix_subjsave. An empty subject is skipped, so
		/// clearing a slot recomputes only the removed subject; equal subjects are processed twice.
		/// </summary>
		private void set_jucha_apply_new(string sub1, string sub2, OleDbConnection Conny, OleDbConnection Connsj)
		{
			Cursor.Current = Cursors.WaitCursor;
			dravalio.schoolmaster.apply_alldata.Form1 form = new dravalio.schoolmaster.apply_alldata.Form1("1");
			if (sub1 != "")
			{
				form.set_jucha_jindo_new_subj(this.get_hakgi(), this.fix_subjsave(sub1), Conny, Connsj);
			}
			if (sub2 != "")
			{
				form.set_jucha_jindo_new_subj(this.get_hakgi(), this.fix_subjsave(sub2), Conny, Connsj);
			}
			// The helper form is used only for its method and is disposed without being shown.
			form.Dispose();
			Cursor.Current = Cursors.Default;
		}
	}
}
