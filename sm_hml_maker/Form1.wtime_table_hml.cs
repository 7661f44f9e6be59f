/*
 * Turns one week's year_table rows into weekday timetable cell text and cell fill codes for a
 * document template. Rows are read into per-day, per-period arrays keyed by day and period, then
 * an ini switch decides whether the cells are emitted.
 */
using System;

namespace dravalio.schoolmaster.sm_hml_maker
{
	partial class Form1
	{

		/// <summary>
		/// Cell keys are the day index followed by the period index, so day 2, period 3 becomes
		/// "レ23" with fill key "コ23".
		/// </summary>
		private void set_wtime_table_hml(System.Collections.Generic.List<string> replace_tablehead, System.Collections.Generic.List<string> cellborderfil_list, 
			string weekt, string hakgi, string st2, System.Data.OleDb.OleDbConnection Conny)
		{
			string nil1 = "1";

			string[] Augyo = { "", "", "", "", "", "", "", "", "", "" };
			string[] Ban = { "", "", "", "", "", "", "", "", "", "" };
			string[] Dong = { "", "", "", "", "", "", "", "", "", "" };
			string[] Jong = { "", "", "", "", "", "", "", "", "", "" };
			string[] Sil = { "", "", "", "", "", "", "", "", "", "" };
			string[] Sock = { "", "", "", "", "", "", "", "", "", "" };
			// Six day rows with ten period slots each hold the subject text placed at that day and
			// period.
			string[][] timetable = { Augyo, Ban, Dong, Jong, Sil, Sock };

			string[] chang_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[] jayool_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[] dongah_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[] bong_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[] jin_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[] cheaik_ailsu = { "", "", "", "", "", "", "", "", "", "" };
			string[][] timetable_ailsu = { chang_ailsu, jayool_ailsu, dongah_ailsu, bong_ailsu, jin_ailsu, cheaik_ailsu };

			string chang_daeche = ""; string jayool_daeche = "";
			string dongah_daeche = ""; string bong_daeche = "";
			string jin_daeche = ""; string cheaik_daeche = "";
			// dtimearray keeps, per day, the type code of the last row read for it, which later
			// decides how the whole day is rendered.
			string[] dtimearray = { chang_daeche, jayool_daeche, dongah_daeche, bong_daeche, jin_daeche, cheaik_daeche };
			string[] dsubjarray = { "", "", "", "", "", "" };

			// Term 1 takes rows with ano below st2 and term 2 takes rows from st2 on. An empty st2
			// applies no term filter.
			string aq1 = "select asubj, ailsu, aday, achasi From year_table Where aweekt = ? and ano < ? order by ano";
			if (hakgi == "2")
			{
				aq1 = "select asubj, ailsu, aday, achasi From year_table Where aweekt = ? and ano >= ? order by ano";
			}
			if (st2 == "")
			{
				aq1 = "select asubj, ailsu, aday, achasi From year_table Where aweekt = ? order by ano";
			}
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(aq1, Conny);
			cmd.Parameters.AddWithValue("@aweekt", weekt);
			if (st2 != "") cmd.Parameters.AddWithValue("@ano", int.Parse(st2));
			System.Data.OleDb.OleDbDataReader rd;
			rd = cmd.ExecuteReader();
			string astr;
			int aint, j;
			while (rd.Read())
			{
				astr = rd[1].ToString();
				aint = yuilidx(rd[2].ToString());
				dtimearray[aint] = astr;
				// These codes mark a day without regular lessons, and the subject texts of all
				// such rows for that day are joined into one string.
				if (astr == "6" || astr == "3" || astr == "31" || astr == "0" || astr == "50")
				{
					try
					{
						dsubjarray[aint] = dsubjarray[aint] + rd[0].ToString();
					}
					catch { }
				}
				else if (astr == "1" || astr == "5")
				{
					// Codes 1 and 5 place the converted subject at its period; a period that does
					// not parse or exceeds nine is skipped silently.
					try { timetable[aint][int.Parse(rd[3].ToString())] = conv_dd_young(rd[0].ToString()); }
					catch { }
				}
				else if (astr == "4")
				{
					try
					{
						j = int.Parse(rd[3].ToString());
						timetable[aint][j] = conv_dd_young(rd[0].ToString());
						// Code 4 also records the slot so its cell gets fill code 25 later.
						timetable_ailsu[aint][j] = astr;
					}
					catch { }
				}

			}
			rd.Close();

			string t1 = "1";
			// Only an explicit "0" suppresses the output; a missing setting keeps it on.
			if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "ga_timetable") == "0")
			{
				t1 = "0";
			}

			// Five weekdays and six periods are emitted, so slots beyond period 5 are read but
			// never written.
			int xmax = 5;
			int ymax = 6;
			if (t1 != "0")
			{
				for (int ii1 = 0; ii1 < xmax; ii1++)
				{
					if (dtimearray[ii1] == nil1 || dtimearray[ii1] == "5" ||
						dtimearray[ii1] == "11" || dtimearray[ii1] == "4")
					{
						for (int jj1 = 0; jj1 < ymax; jj1++)
						{
							string ailsu = timetable[ii1][jj1];
							replace_tablehead.Add("レ" + ii1 + jj1 + "ヲ" + ailsu);

							if (timetable_ailsu[ii1][jj1] == "4")
							{
								cellborderfil_list.Add("コ" + ii1 + jj1 + "ヲ25");
							}
							else
							{
								cellborderfil_list.Add("コ" + ii1 + jj1 + "ヲ1");

							}
						}
					}
					else
					{
						//수업없음
						string ailsu = dsubjarray[ii1].Trim();

						//전교체 교통체험 등
						for (int jj1 = 0; jj1 < ailsu.Length; jj1++)
						{
							// The day's event text is spread one character per period down the
							// column; "전교체험" fills periods 0 to 3 and periods 4 and 5 are set
							// empty.
							replace_tablehead.Add("レ" + ii1 + jj1 + "ヲ" + ailsu[jj1].ToString());
						}
						if (6 - ailsu.Length > 0)
						{
							for (int jj1 = ailsu.Length; jj1 < 6; jj1++)
							{
								replace_tablehead.Add("レ" + ii1 + jj1 + "ヲ" + "");
							}
						}

						// A code-6 day gets fill 25 for its whole column and any other non-lesson
						// day gets 23.
						string fh = "23";
						if (dtimearray[ii1] == "6") { fh = "25"; }
						for (int jj1 = 0; jj1 < ymax; jj1++)
						{
							cellborderfil_list.Add("コ" + ii1 + jj1 + "ヲ" + fh);
						}
					}

				}
			}
				return;
		}
	}
}
