/*
 * Builds one weekly timetable document for a single class and week. It reads the week's dates and
 * periods from year_table on Conny, then looks up each period's text, page and chasi in
 * per-subject tables on Connsj. Next it overlays binn entries and reads ini settings for fonts,
 * colours and optional sections. It then turns each day into row strings separated by 'も', with
 * matching style-code lists, and passes them to hml_maker_weektable2n. The six per-day lists for
 * subjects, anows, ilsus, texts, pages and chasis are kept index-aligned throughout. The fields
 * st2num1 and summer_bang_last_anow are filled once and reused by later calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Timers;
using System.Data.SqlClient;
using System.Data.OleDb;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// Returns "" when sm_md.mdb is not found under dbpath; otherwise returns the file name it
		/// builds and passes to hml_maker_weektable2n.
		/// </summary>
		public string h_weektable2n(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, System.Data.OleDb.OleDbConnection Connsj, System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection Connsmmd)
		{
			List<List<string>> Lines = new List<List<string>>();
			List<List<string>> prints2 = new List<List<string>>();
			List<List<string>> prints3 = new List<List<string>>();
			List<List<string>> data3 = new List<List<string>>();
			List<List<string>> data5 = new List<List<string>>();
			List<List<string>> data6 = new List<List<string>>();
			List<int> templinesy = new List<int>();
			List<int> templinest2 = new List<int>();
			List<string> gj_fns0 = new List<string>();
			List<string> sn1 = new List<string>();
			List<string> sn2 = new List<string>();
			List<string> gu_ans = new List<string>();
			List<string> gu_subjs = new List<string>();
			List<string> gu_sungchis = new List<string>();
			List<int> gj_rss = new List<int>();
			List<string> gj_gus = new List<string>();
			List<string> gj_ans2 = new List<string>();
			List<string> gu_paans = new List<string>();
			// The early return happens before the wait cursor is set, so the cursor never needs to
			// be restored on this path.
			if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
			{
				return "";
			}
			Cursor.Current = Cursors.WaitCursor;
			g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
			// The parsed value is discarded; the call only makes a non-numeric weekt throw
			// FormatException before any database work.
			int.Parse(weekt);
			if (hakgi == "2")
			{
				// st2num1 is a field where -1 means not yet computed, so banghak2st1 runs at most
				// once per form while it stays set.
				if (st2num1 == -1)
				{
					st2num1 = form.banghak2st1(Connsmmd);
				}
			}
			// Each of these two queries reads only the first row's st2 value. That row must exist,
			// because the return value of reader.Read() is not checked before reader[0] is read.
			OleDbCommand st2SecondCmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
			OleDbDataReader reader = st2SecondCmd.ExecuteReader();
			reader.Read();
			string st2Second = reader[0].ToString();
			reader.Close();
			OleDbCommand st2FirstCmd = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
			reader = st2FirstCmd.ExecuteReader();
			reader.Read();
			string st2First = reader[0].ToString();
			reader.Close();
			// This is filled only while the field is still 0 and a second-term start exists. It
			// takes the anow of the row whose ano is one below that start, e.g. st2Second "100"
			// reads ano 99. Later it separates summer from winter vacation.
			if (summer_bang_last_anow == 0 && st2Second != "")
			{
				int lastAno = int.Parse(st2Second) - 1;
				OleDbCommand lastAnowCmd = new OleDbCommand("Select anow From year_table Where ano = " + lastAno, Conny);
				reader = lastAnowCmd.ExecuteReader();
				while (reader.Read())
				{
					summer_bang_last_anow = int.Parse(reader[0].ToString());
					break;
				}
				reader.Close();
			}
			// An empty syear falls back to the class's own usd.ini under dbpath.
			if (syear == "")
			{
				syear = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
			}
			string bsj = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");
			string[] days = new string[5] { "월", "화", "수", "목", "금" };
			// A toyoil value of "6" adds Saturday. Only the five-day layout has its gigan text
			// rewritten by fix_gigan.
			if (inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
			{
				days = new string[6] { "월", "화", "수", "목", "금", "토" };
			}
			else
			{
				gigan = fix_gigan(gigan, weekt, Conny);
			}
			List<string> anows = new List<string>();
			List<string> dates = new List<string>();
			List<string> ilsus = new List<string>();
			List<string> anowMon = new List<string>();
			List<string> anowTue = new List<string>();
			List<string> anowWed = new List<string>();
			List<string> anowThu = new List<string>();
			List<string> anowFri = new List<string>();
			List<string> anowSat = new List<string>();
			// These per-day arrays always have six slots indexed 0 to 5. With five days, the
			// Saturday slot is only touched by the binn and padding steps below.
			List<string>[] dayAnows = new List<string>[6] { anowMon, anowTue, anowWed, anowThu, anowFri, anowSat };
			List<string> textMon = new List<string>();
			List<string> textTue = new List<string>();
			List<string> textWed = new List<string>();
			List<string> textThu = new List<string>();
			List<string> textFri = new List<string>();
			List<string> textSat = new List<string>();
			List<string>[] dayTexts = new List<string>[6] { textMon, textTue, textWed, textThu, textFri, textSat };
			List<string> subjMon = new List<string>();
			List<string> subjTue = new List<string>();
			List<string> subjWed = new List<string>();
			List<string> subjThu = new List<string>();
			List<string> subjFri = new List<string>();
			List<string> subjSat = new List<string>();
			List<string>[] daySubjs = new List<string>[6] { subjMon, subjTue, subjWed, subjThu, subjFri, subjSat };
			List<string> ilsuMon = new List<string>();
			List<string> ilsuTue = new List<string>();
			List<string> ilsuWed = new List<string>();
			List<string> ilsuThu = new List<string>();
			List<string> ilsuFri = new List<string>();
			List<string> ilsuSat = new List<string>();
			List<string>[] dayIlsus = new List<string>[6] { ilsuMon, ilsuTue, ilsuWed, ilsuThu, ilsuFri, ilsuSat };
			List<string> pageMon = new List<string>();
			List<string> pageTue = new List<string>();
			List<string> pageWed = new List<string>();
			List<string> pageThu = new List<string>();
			List<string> pageFri = new List<string>();
			List<string> pageSat = new List<string>();
			List<string>[] dayPages = new List<string>[6] { pageMon, pageTue, pageWed, pageThu, pageFri, pageSat };
			List<string> chasiMon = new List<string>();
			List<string> chasiTue = new List<string>();
			List<string> chasiWed = new List<string>();
			List<string> chasiThu = new List<string>();
			List<string> chasiFri = new List<string>();
			List<string> chasiSat = new List<string>();
			List<string>[] dayChasis = new List<string>[6] { chasiMon, chasiTue, chasiWed, chasiThu, chasiFri, chasiSat };
			bool morningRow = false;
			bool showSpT = false;
			bool showBang = false;
			bool showGajung = false;
			bool showSuh = false;
			bool jujaetong = false;
			bool showGuljae = false;
			bool showSisu = false;
			bool showHangsa = false;
			string sungchiMode = "";
			bool hangsaColor = false;
			List<string> jundamSubjs = new List<string>();
			// Each option is read in its own try, so a failing read only leaves that one flag at
			// its false default.
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
				{
					showSisu = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
				{
					showGuljae = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
				{
					jujaetong = true;
				}
			}
			catch
			{
			}
			try
			{
				// jundam_color_nn is a comma-separated list of subject names, with empty items
				// dropped; e.g. "a,,b," yields a and b.
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
				{
					string[] jundamNames = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
					foreach (string jundamName in jundamNames)
					{
						if (jundamName != "")
						{
							jundamSubjs.Add(jundamName);
						}
					}
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
				{
					hangsaColor = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
				{
					showSuh = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
				{
					showGajung = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
				{
					showBang = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
				{
					showSpT = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check7") == "1")
				{
					morningRow = true;
				}
			}
			catch
			{
			}
			try
			{
				if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") == "1")
				{
					showHangsa = true;
				}
			}
			catch
			{
			}
			// sungchiMode is "" when off, "1" when shown, and "2" when printhml.ini also sets
			// sungchicode. The value is passed straight to get_sungchi_view.
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
			{
				sungchiMode = "1";
				if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
				{
					sungchiMode = "2";
				}
			}
			// Runs before the period loop, which reads the sil and sp_i columns to mark rows when
			// jujaetong is on.
			if (jujaetong)
			{
				form.hangsa_jujaeyonghap_setting(Connsj);
			}
			// The first term covers ano below the second-term start, and the second term covers
			// the start and above. When st2Second is empty, no term filter is applied.
			string anoFilter = " and ano < " + st2Second;
			if (hakgi == "2")
			{
				anoFilter = " and ano >= " + st2Second;
			}
			if (st2Second == "")
			{
				anoFilter = "";
			}
			// One query per day name; only the first row's date, ilsu and anow are kept. A day
			// with no row gets "", "" and "0", so dates, ilsus and anows stay aligned with days.
			foreach (string dayName in days)
			{
				OleDbCommand dayCmd = new OleDbCommand("Select adate, ailsu, anow From year_table Where aweekt = ? and aday = ?" + anoFilter, Conny);
				dayCmd.Parameters.AddWithValue("@aweekt", weekt);
				dayCmd.Parameters.AddWithValue("@aday", dayName);
				reader = dayCmd.ExecuteReader();
				if (reader.HasRows)
				{
					reader.Read();
					dates.Add(reader[0].ToString());
					anows.Add(reader[2].ToString());
					string dayIlsu = reader[1].ToString();
					ilsus.Add(dayIlsu);
				}
				else
				{
					dates.Add("");
					ilsus.Add("");
					anows.Add("0");
				}
				reader.Close();
			}
			// Every year_table row on that date with ilsu 1, 5, 4 or 11 becomes a period, in ano
			// order.
			for (int day = 0; day < dates.Count; day++)
			{
				OleDbCommand periodCmd = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4', '11')" + anoFilter + " order by ano", Conny);
				periodCmd.Parameters.AddWithValue("@adate", dates[day]);
				reader = periodCmd.ExecuteReader();
				while (reader.Read())
				{
					string asubj = reader[1].ToString();
					string ailsu = reader[2].ToString();
					dayAnows[day].Add(reader[0].ToString());
					daySubjs[day].Add(asubj);
					dayIlsus[day].Add(ailsu);
				}
				reader.Close();
				// Only trailing periods with an empty subject are removed, stopping at the first
				// non-empty one. For example [A, "", B, "", ""] becomes [A, "", B], and the empty
				// slot in the middle is kept.
				for (int last = daySubjs[day].Count - 1; last >= 0; last--)
				{
					if (!(daySubjs[day][last] == ""))
					{
						break;
					}
					daySubjs[day].RemoveAt(last);
					dayAnows[day].RemoveAt(last);
					dayIlsus[day].RemoveAt(last);
				}
			}
			bool yunchasiFix = false;
			if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
			{
				yunchasiFix = true;
			}
			List<string>[] yunchasiSet = null;
			// Collects each distinct non-empty fixsj_subj name across all days, in first-seen
			// order, into a comma list. For example X, Y, X gives "X,Y". That list is sent to
			// get_yunchasiset, and the result is used by get_yunchasi_conv below.
			if (yunchasiFix)
			{
				string subjList = "";
				List<string> seenSubjs = new List<string>();
				for (int day = 0; day < daySubjs.Length; day++)
				{
					foreach (string subjName in daySubjs[day])
					{
						string fixedSubj = fixsj_subj(subjName);
						if (fixedSubj != "" && !seenSubjs.Contains(fixedSubj))
						{
							seenSubjs.Add(fixedSubj);
							subjList = subjList + fixedSubj + ",";
						}
					}
				}
				yunchasiSet = new simple_hy.Form1(1).get_yunchasiset(subjList.TrimEnd(','), Connsj);
			}
			// Every period adds exactly one entry each to dayTexts, dayPages and dayChasis,
			// whichever branch runs, which keeps them aligned with daySubjs.
			for (int day = 0; day < days.Length; day++)
			{
				for (int period = 0; period < daySubjs[day].Count; period++)
				{
					bool found = false;
					// Periods with ilsu "4" are looked up in the 행 table by sgno; all other
					// periods use the table named after their fixed subject.
					if (dayIlsus[day][period] == "4")
					{
						OleDbCommand hangCmd = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
						hangCmd.Parameters.AddWithValue("@sgno", dayAnows[day][period]);
						reader = hangCmd.ExecuteReader();
						while (reader.Read())
						{
							string nae = reader[1].ToString();
							if (yunchasiFix && nae != "")
							{
								string sdan = reader[5].ToString();
								// The conversion key falls back to sub when sdan is empty.
								if (sdan == "")
								{
									sdan = reader[0].ToString();
								}
								nae = get_yunchasi_conv(fixsj_subj(reader[2].ToString()), sdan, nae, yunchasiSet);
							}
							// An empty nae is shown as "◈" followed by sub.
							if (nae == "")
							{
								nae = "◈" + reader[0].ToString();
							}
							if (showSpT)
							{
								string spT = reader[3].ToString();
								if (spT != "")
								{
									nae = nae + "【" + spT + "】";
								}
							}
							if (sungchiMode != "")
							{
								nae += get_sungchi_view(reader[6].ToString(), sungchiMode);
							}
							if (jujaetong)
							{
								try
								{
									// A sil value of "2" marks this cell. The key is shifted by
									// one when morningRow is on, because the morning row takes the
									// first table row.
									if (reader[4].ToString() == "2")
									{
										if (morningRow)
										{
											int nextPeriod = period + 1;
											gj_fns0.Add(day.ToString() + nextPeriod);
										}
										else
										{
											gj_fns0.Add(day.ToString() + period);
										}
									}
								}
								catch
								{
								}
							}
							// Every row from 행 is marked for hangsaColor, whatever its subject.
							if (hangsaColor)
							{
								if (morningRow)
								{
									int nextPeriod = period + 1;
									sn1.Add(day.ToString() + nextPeriod);
								}
								else
								{
									sn1.Add(day.ToString() + period);
								}
							}
							// Here the jundam match uses the row's subj column, while the subject
							// branch below matches the raw daySubjs name.
							if (jundamSubjs.Count > 0 && jundamSubjs.Contains(reader[2].ToString()))
							{
								if (morningRow)
								{
									int nextPeriod = period + 1;
									sn2.Add(day.ToString() + nextPeriod);
								}
								else
								{
									sn2.Add(day.ToString() + period);
								}
							}
							// chasi is written as scs/sct, for example "3/5".
							dayChasis[day].Add(reader[9].ToString() + "/" + reader[10].ToString());
							dayTexts[day].Add(nae);
							// The page text comes from the trimmed sgs and sgt values through
							// get_h_page2.
							string page = get_h_page2(reader[7].ToString().Trim(), reader[8].ToString().Trim(), reader[2].ToString(), syear);
							dayPages[day].Add(page);
							found = true;
							// Only the first matching row is used. When no row matches, found
							// stays false and "못찾음" is added below, with empty pages and chasis
							// entries for that period.
							break;
						}
						reader.Close();
					}
					else
					{
						string subj = fixsj_subj(daySubjs[day][period]).Trim();
						if (subj != "")
						{
							// The subject name, after fixsj_subj and Trim, is used as the table
							// name. Only the first row for this sgno is used.
							OleDbCommand subjCmd = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + subj + " Where sgno = ?", Connsj);
							subjCmd.Parameters.AddWithValue("@sgno", dayAnows[day][period]);
							reader = subjCmd.ExecuteReader();
							while (reader.Read())
							{
								string ssub = reader[1].ToString();
								if (yunchasiFix && ssub != "")
								{
									ssub = get_yunchasi_conv(subj, reader[0].ToString(), ssub, yunchasiSet);
								}
								// When bsj is "1", these four subjects get the ayoung column
								// prefixed in parentheses.
								if (bsj == "1" && (subj == "통" || subj == "바" || subj == "슬" || subj == "즐"))
								{
									ssub = "(" + reader[10].ToString() + ")" + ssub;
								}
								if (showSpT)
								{
									string spT = reader[9].ToString();
									if (spT != "")
									{
										ssub = ssub + "【" + spT + "】";
									}
								}
								if (sungchiMode != "")
								{
									ssub += get_sungchi_view(reader[11].ToString(), sungchiMode);
								}
								dayTexts[day].Add(ssub);
								string sgs = reader[4].ToString().Trim();
								// A subject whose name starts with "창" uses ch_an2, which also
								// takes syear; every other subject uses ch5_2.
								if (subj[0].ToString() == "창")
								{
									dayPages[day].Add(ch_an2(sgs, reader[5].ToString().Trim(), syear));
								}
								else
								{
									dayPages[day].Add(ch5_2(sgs, reader[5].ToString().Trim()));
								}
								dayChasis[day].Add(reader[2].ToString() + "/" + reader[3].ToString());
								if (jujaetong)
								{
									try
									{
										// Any non-empty sp_i marks the cell for jujaetong, with
										// the same morningRow shift as above.
										if (reader[8].ToString() != "")
										{
											if (morningRow)
											{
												int nextPeriod = period + 1;
												gj_fns0.Add(day.ToString() + nextPeriod);
											}
											else
											{
												gj_fns0.Add(day.ToString() + period);
											}
										}
									}
									catch
									{
									}
								}
								if (jundamSubjs.Count > 0 && jundamSubjs.Contains(daySubjs[day][period]))
								{
									if (morningRow)
									{
										int nextPeriod = period + 1;
										sn2.Add(day.ToString() + nextPeriod);
									}
									else
									{
										sn2.Add(day.ToString() + period);
									}
								}
								found = true;
								break;
							}
							reader.Close();
						}
						else
						{
							// A name that fixes to empty counts as found, so it gets blank entries
							// instead of "못찾음".
							found = true;
							dayPages[day].Add("");
							dayTexts[day].Add("");
							dayChasis[day].Add("");
						}
					}
					if (!found)
					{
						dayTexts[day].Add("못찾음");
						dayPages[day].Add("");
						dayChasis[day].Add("");
					}
				}
			}
			// binn entries fill empty cells only: a cell that already has text is skipped.
			// w_gyosi_binn turns tagn into [day, period], and position[0] indexes the six day
			// arrays.
			OleDbCommand binnCmd = new OleDbCommand("Select tagn, nae From binn Where weekt = ? and nae <> ''", Conny);
			binnCmd.Parameters.AddWithValue("@weekt", weekt);
			reader = binnCmd.ExecuteReader();
			while (reader.Read())
			{
				string binnNae = reader[1].ToString();
				if (!(binnNae != ""))
				{
					continue;
				}
				int[] position = w_gyosi_binn(reader[0].ToString());
				int binnDay = position[0];
				if (dayTexts[binnDay].Count > position[1] && !(dayTexts[binnDay][position[1]] == ""))
				{
					continue;
				}
				// For example, 4 periods and target period 5 give 5 + 1 - 4 = 2 blanks, added to
				// all six lists, before the cell at index 5 is set.
				int missing = position[1] + 1 - dayTexts[binnDay].Count;
				if (missing > 0)
				{
					for (int add = 0; add < missing; add++)
					{
						dayTexts[binnDay].Add("");
						daySubjs[binnDay].Add("");
						dayPages[binnDay].Add("");
						dayAnows[binnDay].Add("");
						dayIlsus[binnDay].Add("");
						dayChasis[binnDay].Add("");
					}
				}
				dayTexts[binnDay][position[1]] = binnNae;
			}
			reader.Close();
			// Pads every day, Saturday included, to at least three periods; a day with one period
			// gets two blank rows.
			for (int day = 0; day < daySubjs.Length; day++)
			{
				int missing = 3 - daySubjs[day].Count;
				if (missing > 0)
				{
					for (int add = 0; add < missing; add++)
					{
						dayTexts[day].Add("");
						daySubjs[day].Add("");
						dayPages[day].Add("");
						dayAnows[day].Add("");
						dayIlsus[day].Add("");
						dayChasis[day].Add("");
					}
				}
			}
			// useWeekSet is always true here. The 8f sizes and 굴림 faces stay in use when the ini
			// values are missing or fail to parse.
			bool useWeekSet = true;
			float fontSize9 = 8f;
			float fontSize7 = 8f;
			float fontSize4 = 8f;
			string faceColor = "0";
			string fn_0 = "굴림";
			string fn_1 = "굴림";
			string hm_lf_fn1 = "굴림";
			if (useWeekSet)
			{
				// Settings are split on 'ロ'. yangsicmy picks the shared weektable.ini instead of
				// the one under dbpath. Unless both sets have at least 13 fields, all defaults are
				// kept and gj_ans2 stays empty.
				string[] defaultWeekSet = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
				string[] weekSet = ((!yangsicmy) ? inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ') : inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ'));
				if (defaultWeekSet.Length >= 13 && weekSet.Length >= 13)
				{
					string[] defaultFontSet = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontset").Split('ロ');
					string[] fontSet = ((!yangsicmy) ? inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ') : inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ'));
					if (defaultFontSet.Length < 4)
					{
						defaultFontSet = new string[4] { defaultWeekSet[7], defaultWeekSet[7], defaultWeekSet[7], defaultWeekSet[7] };
					}
					// When fontset has fewer than four fields, all four fonts become weekSet[7].
					if (fontSet.Length < 4)
					{
						fontSet = new string[4] { weekSet[7], weekSet[7], weekSet[7], weekSet[7] };
					}
					string[] defaultFontSizes = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontsize").Split('ロ');
					string[] fontSizes = ((!yangsicmy) ? inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ') : inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ'));
					if (defaultFontSizes.Length < 11)
					{
						defaultFontSizes = new string[11]
						{
							"24", "10", "10", "9", "8", "7", "10", "8", "8", "8",
							"8"
						};
					}
					// When fontsize has fewer than eleven fields, the built-in list is used
					// instead.
					if (fontSizes.Length < 11)
					{
						fontSizes = new string[11]
						{
							"24", "10", "10", "9", "8", "7", "10", "8", "8", "8",
							"8"
						};
					}
					// Each size has "00" appended, so "8" becomes "800", the same ×100 scale as
					// lSize100 below.
					gj_ans2.Add("レ폰트0レヲ" + weekSet[7]);
					gj_ans2.Add("レ크기0レヲ" + fontSizes[4] + "00");
					// A failed parse leaves the matching font and size at the defaults set above.
					try
					{
						hm_lf_fn1 = weekSet[7];
						fontSize4 = float.Parse(fontSizes[4]);
					}
					catch
					{
					}
					gj_ans2.Add("レ폰트1レヲ" + weekSet[6]);
					gj_ans2.Add("レ크기1レヲ" + fontSizes[3] + "00");
					gj_ans2.Add("レ폰트2レヲ" + weekSet[4]);
					gj_ans2.Add("レ크기2レヲ" + fontSizes[1] + "00");
					gj_ans2.Add("レ폰트3レヲ" + weekSet[5]);
					gj_ans2.Add("レ크기3レヲ" + fontSizes[2] + "00");
					gj_ans2.Add("レ폰트4レヲ" + weekSet[8]);
					gj_ans2.Add("レ크기4レヲ" + fontSizes[6] + "00");
					gj_ans2.Add("レ폰트5レヲ" + weekSet[3]);
					gj_ans2.Add("レ크기5レヲ" + fontSizes[0] + "00");
					gj_ans2.Add("レ폰트6レヲ" + fontSet[0]);
					gj_ans2.Add("レ크기6レヲ" + fontSizes[7] + "00");
					try
					{
						fn_0 = fontSet[0];
						fontSize7 = float.Parse(fontSizes[7]);
					}
					catch
					{
					}
					gj_ans2.Add("レ폰트7レヲ" + fontSet[2]);
					gj_ans2.Add("レ크기7レヲ" + fontSizes[9] + "00");
					try
					{
						fn_1 = fontSet[2];
						fontSize9 = float.Parse(fontSizes[9]);
					}
					catch
					{
					}
					gj_ans2.Add("14079702ヲ" + weekSet[9]);
					gj_ans2.Add("15198183ヲ" + weekSet[10]);
					gj_ans2.Add("15987699ヲ" + weekSet[11]);
					// faceColor stays "0" unless weekSet[2] holds another value.
					if (weekSet[2] != "0")
					{
						faceColor = weekSet[2];
					}
				}
			}
			List<string> dayHeads = new List<string>();
			string[] dayLabels = new string[6] { "(월)", "(화)", "(수)", "(목)", "(금)", "(토)" };
			// A day with a date gets the getdd2 text plus a line break and the weekday label; a
			// day without one gets "".
			for (int day = 0; day < days.Length; day++)
			{
				if (dates[day] != "")
				{
					dayHeads.Add(getdd2(dates[day]) + "\r\n" + dayLabels[day]);
				}
				else
				{
					dayHeads.Add("");
				}
			}
			// sections collects one '0' or '1' per optional block in fixed order: guljae, hangsa,
			// bang, gajung, suh, sisu. Its indexes 1 to 5 are read for height below. extraRows
			// counts the enabled blocks except guljae.
			string sections = "";
			int extraRows = 0;
			bool useBackground = false;
			List<string> headerItems = new List<string>();
			string[] titleSet = ((!yangsicmy) ? inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ') : inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ'));
			if (useWeekSet)
			{
				// The title is added as a header item only when it differs from the default text.
				if (titleSet.Length >= 1 && titleSet[0] != "주간학습안내")
				{
					headerItems.Add("주간학습안내ヲ" + titleSet[0]);
				}
				// A missing titleSet[1] is caught and leaves the background off.
				try
				{
					if (titleSet[1] == "1")
					{
						useBackground = true;
					}
				}
				catch
				{
				}
			}
			string guljaeInfo = "0";
			if (showGuljae)
			{
				sections += "1";
				guljaeInfo = load_guljae_info(headerItems);
			}
			else
			{
				sections += "0";
				guljaeInfo = "0";
			}
			// getIni returning "error" for ahak2 makes the name fall back to ahak.
			string schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
			if (schoolName == "error")
			{
				schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
			}
			if (aban == "")
			{
				aban = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
			}
			// Each enabled flag appends a part. If every part is off, a single space is used so
			// the header item is not empty.
			string schoolLine = "";
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
			{
				schoolLine = schoolName + "초등학교 ";
			}
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
			{
				schoolLine = schoolLine + syear + "학년 ";
			}
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
			{
				schoolLine = schoolLine + aban + "반 ";
			}
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
			{
				schoolLine = schoolLine + "담임 " + inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
			}
			schoolLine = schoolLine.Trim();
			if (schoolLine == "")
			{
				schoolLine = " ";
			}
			headerItems.Add("レ학교학년반ヲ" + schoolLine);
			headerItems.Add("レ기간ヲ" + gigan);
			List<string> hangs = new List<string>();
			List<string> naeyoungs = new List<string>();
			List<string> bangs = new List<string>();
			// junbimul rows are ordered by yuil, and their lists are indexed by position rather
			// than by weekday name.
			OleDbCommand junbiCmd = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
			junbiCmd.Parameters.AddWithValue("@hakgi", hakgi);
			reader = junbiCmd.ExecuteReader();
			while (reader.Read())
			{
				naeyoungs.Add(reader[0].ToString());
				hangs.Add(reader[1].ToString());
				bangs.Add(reader[2].ToString());
			}
			reader.Close();
			if (showHangsa)
			{
				// The hangsa block counts as present only when get_week_hangsa returns non-empty
				// text.
				string weekHangsa = get_week_hangsa(syear, hakgi, st2First, weekt, Connsmmd);
				if (weekHangsa != "")
				{
					sections += "1";
					extraRows++;
					gj_gus.Add("レhヲ" + weekHangsa);
				}
				else
				{
					sections += "0";
				}
			}
			else
			{
				sections += "0";
			}
			if (showBang)
			{
				sections += "1";
				extraRows++;
				for (int day = 0; day < days.Length; day++)
				{
					// bangs is indexed by day, ordered by yuil. A day without a junbimul row
					// gets an empty entry.
					gj_gus.Add("レb" + day + "ヲ" + (day < bangs.Count ? bangs[day] : ""));
				}
			}
			else
			{
				sections += "0";
			}
			string gajungText = "";
			if (showGajung)
			{
				sections += "1";
				extraRows++;
				gajungText = get_gajungtongsin(hakgi, weekt, Conny);
				gj_gus.Add("レgヲ" + gajungText);
			}
			else
			{
				sections += "0";
			}
			int suhLines = 0;
			if (showSuh)
			{
				string suhnae = "";
				List<string> suhList = new List<string>();
				suhList = form.suh_nae(weekt, dbpath);
				suhLines = suhList.Count;
				int suhWidth = 800;
				// The out parameter replaces the earlier suhLines count with the line count from
				// get_suhnae2 at width 800. Those lines feed the height estimate below.
				suhnae = get_suhnae2(suhList, suhWidth, out suhLines);
				if (suhnae != "")
				{
					sections += "1";
					extraRows++;
					gj_gus.Add("レpヲ" + suhnae);
				}
				else
				{
					sections += "0";
				}
			}
			else
			{
				sections += "0";
			}
			string sisuFile = "";
			if (showSisu)
			{
				sections += "1";
				extraRows++;
				// set_sisu_table_hml adds its own items to gj_gus and returns the text used in
				// filename2.
				sisuFile = set_sisu_table_hml(gj_gus, syear, useWeekSet, hakgi, form, weekt, dbpath, Conny);
			}
			else
			{
				sections += "0";
			}
			// Each day's ilsu picks the row layout. An ilsu outside the listed cases adds no rows
			// and a count of 0. An exception shows a message and adds no count for that day.
			for (int day = 0; day < days.Length; day++)
			{
				try
				{
					int rowCount = 0;
					string ilsu = ilsus[day];
					switch (ilsu)
					{
					case "1":
					case "4":
					case "5":
					case "11":
						{
							// The row count is the number of periods, plus one when the morning
							// row is shown.
							rowCount = daySubjs[day].Count;
							if (morningRow)
							{
								rowCount++;
							}
							if (morningRow)
							{
								// A day without a junbimul row gets an empty morning activity.
								gu_ans.Add(dayHeads[day] + "もも< 아침 활동 >  " + (day < hangs.Count ? hangs[day] : "") + "もも");
								gu_subjs.Add("もも22も22も22");
								gu_sungchis.Add("もも5もも");
								gu_paans.Add("もももも");
							}
							for (int period = 0; period < daySubjs[day].Count; period++)
							{
								string row = dayHeads[day];
								string sub = ch2(daySubjs[day][period]);
								// In grades 1 and 2, these four subjects take their display name
								// from ch_tong2 using the period's page text.
								if (syear == "1" || syear == "2")
								{
									switch (daySubjs[day][period])
									{
									case "바":
									case "슬":
									case "즐":
									case "통":
										sub = ch_tong2(dayPages[day][period], daySubjs[day][period]);
										break;
									}
								}
								// The row fields, in order, are the day head, the subject name,
								// the text, the chasi and the page.
								row = row + "も" + conv_hakja_subjname(sub, syear, 3, true);
								row = row + "も" + dayTexts[day][period];
								row = row + "も" + dayChasis[day][period];
								row = row + "も" + dayPages[day][period];
								gu_ans.Add(row);
								gu_sungchis.Add("もももも");
								gu_paans.Add("もももも");
								// The key is the day index followed by the period index, the same
								// form sn1, sn2 and gj_fns0 were filled with. When morningRow is
								// on those lists hold period + 1, and the key is built the same
								// way. Keys can clash once a
								// period reaches 10, e.g. day 1 period 10 and day 11 period 0
								// would give the same text, but days stop at 5.
								string key = day + (morningRow ? period + 1 : period).ToString();
								// When a key is in more than one list, the order of checks gives
								// sn1 priority over sn2, and sn2 over gj_fns0.
								if (sn1.Contains(key))
								{
									gu_subjs.Add("もも17もも");
								}
								else if (sn2.Contains(key))
								{
									gu_subjs.Add("もも18もも");
								}
								else if (gj_fns0.Contains(key))
								{
									gu_subjs.Add("もも19もも");
								}
								else
								{
									gu_subjs.Add("もももも");
								}
							}
							break;
						}
					case "0":
					case "3":
					case "7":
					case "31":
					case "50":
						{
							// A non-class day is one merged row. ilsu "7" uses a fixed label; the
							// other codes read the name from get_hhname.
							rowCount = 1;
							string hhName = "휴업일";
							hhName = ((!(ilsu == "7")) ? get_hhname(dates[day], Connsmmd) : "토요휴업일");
							string label = rrnn2(hhName);
							gu_ans.Add(dayHeads[day] + "もも" + label + "もも");
							gu_subjs.Add("も23も24も24も25");
							gu_sungchis.Add("もも5もも");
							gu_paans.Add("もも24もも");
							break;
						}
					case "6":
						{
							rowCount = 1;
							string eventName = "행사일";
							eventName = get_hhname(dates[day], Connsmmd);
							string label = rrnn2(eventName);
							gu_ans.Add(dayHeads[day] + "もも" + label + "もも");
							gu_subjs.Add("も33も34も34も35");
							gu_sungchis.Add("もも5もも");
							gu_paans.Add("もも24もも");
							break;
						}
					case "9":
					case "19":
						{
							rowCount = 1;
							string vacationName = "여름방학";
							try
							{
								// "19" always gives 학년말방학. Otherwise an anow above
								// summer_bang_last_anow means winter; e.g. with a limit of 99,
								// anow 120 gives 겨울방학. A parse failure gives 방학.
								if (ilsu == "19")
								{
									vacationName = "학년말방학";
								}
								else if (int.Parse(anows[day]) > summer_bang_last_anow)
								{
									vacationName = "겨울방학";
								}
							}
							catch
							{
								vacationName = "방학";
							}
							string label = rrnn2(vacationName);
							gu_ans.Add(dayHeads[day] + "もも" + label + "もも");
							gu_subjs.Add("も30も31も31も32");
							gu_sungchis.Add("もも5もも");
							gu_paans.Add("もも24もも");
							break;
						}
					}
					gj_rss.Add(rowCount);
				}
				catch
				{
					MessageBox.Show("진도표 데이터 에러 발생");
				}
			}
			Cursor.Current = Cursors.Default;
			// Each collection passed on holds exactly one entry, so the document covers one class
			// and one week.
			Lines.Add(gu_ans);
			prints2.Add(headerItems);
			prints3.Add(gj_gus);
			templinesy.Add(0);
			templinest2.Add(extraRows);
			data3.Add(gu_subjs);
			data5.Add(gu_sungchis);
			data6.Add(gu_paans);
			// Spaces are removed from the name, which is then passed through fix_hwpfilename.
			string fileName = ("주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan)).Replace(" ", "");
			fileName = fix_hwpfilename(fileName);
			string printFileName = "weektable2n";
			// These fonts are used only to measure line counts for the height estimate, and are
			// disposed right after.
			Font lfont = new Font(fn_0, fontSize9);
			Font headfont = new Font(fn_1, fontSize7);
			// The cast happens before the multiply, so a size of 8.5 gives 800, not 850.
			int lSize100 = (int)fontSize9 * 100;
			int headSize100 = (int)fontSize7 * 100;
			int extraHeight = 0;
			// Only enabled blocks add height. hangsa and sisu add fixed amounts; bang, gajung and
			// suh are measured from their text and line counts.
			if (sections[1] == '1')
			{
				extraHeight += 1466;
			}
			if (sections[2] == '1')
			{
				int boxlines_array = get_boxlines_array(bangs, 109f, lfont);
				int line_anurri_height = get_line_anurri_height(boxlines_array, 2082, lSize100, lSize100);
				extraHeight += line_anurri_height;
			}
			if (sections[3] == '1')
			{
				int boxlines = get_boxlines(gajungText, 619f, headfont);
				int line_anurri_height2 = get_line_anurri_height(boxlines, 2176, headSize100 - 650, headSize100 + 160);
				extraHeight += line_anurri_height2;
			}
			if (sections[4] == '1')
			{
				int line_anurri_height3 = get_line_anurri_height(suhLines, 1466, lSize100 + 60, lSize100 + 160);
				extraHeight += line_anurri_height3;
			}
			if (sections[5] == '1')
			{
				extraHeight += 3200;
			}
			// The morning row adds 4000 to the table limit instead of 3000.
			int table_max_height = get_table_max_height(8753, extraHeight, false);
			table_max_height = ((!morningRow) ? (table_max_height + 3000) : (table_max_height + 4000));
			lfont.Dispose();
			headfont.Dispose();
			// Even grades map to the odd grade below: 2 to 1, 4 to 3, 6 to 5. For example, grade 4
			// gives "s3" followed by sisuFile.
			string baseYear = syear;
			if (syear == "2")
			{
				baseYear = "1";
			}
			else if (syear == "4")
			{
				baseYear = "3";
			}
			else if (syear == "6")
			{
				baseYear = "5";
			}
			string filename2 = "s" + baseYear + sisuFile;
			// The returned fileName is the name passed in here, after fix_hwpfilename.
			hml_maker_weektable2n(printFileName, Lines, null, null, null, prints2, prints3, fileName, templinesy, true, false, true, "010", 0, "11111111", 3, templinest2, "", data3, data6, gj_ans2, true, null, 1084, table_max_height, null, false, 1, "", "", "", "", "", "", null, new List<string> { "5" }, sections, gj_rss, useBackground, filename2, guljaeInfo, data5, fontSize4, faceColor, hm_lf_fn1);
			return fileName;
		}
	}
}
