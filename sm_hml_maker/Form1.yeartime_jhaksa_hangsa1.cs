/*
 * Fills HML document templates by replacing placeholder strings in StringBuilders with text from
 * Access databases, read through OleDb and through the g_siilsu_get.Form1 helper. One path builds
 * a subject teacher's semester timetable. It reads each week's periods from year_table, joins them
 * into 'も'-separated rows and pads missing weekdays. It then expands a row template per week and
 * maps each cell's ilsu code to fill and shape numbers. Another path fills the main academic
 * schedule template, saves it under an .hwp name and opens it, while a third collects event rows
 * for hml_maker_hangsa1.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using dravalio.schoolmaster.inicls;
using dravalio;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.web_hamsu;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns ttt with its header placeholders filled and "の" replaced by one copy of row
		/// template t6 per week of semester hakgi ("1" gives index 0, "2" index 1). Conny must hold
		/// time_table and year_table. Connm only feeds month_week_gigan_per_hakgi, which supplies
		/// the weeks and week numbers.
		/// </summary>
		private string h_jundam_yeartime_table(string ttt, string t6, string hakgi, OleDbConnection Connm, OleDbConnection Conny)
		{
			StringBuilder doc = new StringBuilder(100000);
			doc.Append(ttt);
			string rows = "";
			int hakgiIdx = int.Parse(hakgi) - 1;
			Cursor.Current = Cursors.WaitCursor;
			g_siilsu_get.Form1 gff = new g_siilsu_get.Form1(1);

			// The three line lists hold one 'も'-joined line per week with one entry per cell,
			// index-aligned across lists; dayLabels gets five labels per week, consumed in order
			// when rows are expanded.
			List<string> subjLines = new List<string>(800);
			List<string> ilsuLines = new List<string>(800);
			List<string> sp2Lines = new List<string>(800);
			List<string> dayLabels = new List<string>(800);

			// 2학기가 시작되는 번호
			OleDbCommand noCmd = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
			// The first row's st2 is the ano where semester 2 starts; if it does not parse,
			// TryParse leaves splitNo at 0.
			OleDbDataReader reader = noCmd.ExecuteReader();
			reader.Read();
			string splitText = reader[0].ToString();
			reader.Close();
			double splitNo;
			double.TryParse(splitText, out splitNo);

			List<string>[] hakgiMonths, hakgiWeekNos, hakgiGigan, hakgiWeeks;
			gff.month_week_gigan_per_hakgi(out hakgiMonths, out hakgiWeekNos, out hakgiGigan, out hakgiWeeks, Connm);

			// Each week's rows come from year_table by aweekt and by ano below splitNo for
			// semester 1 or at or above it for semester 2, so a week that straddles the split is
			// cut at the same point.
			for (int w = 0; w < hakgiWeeks[hakgiIdx].Count; w++)
			{
				string subjRow = "";
				string ilsuRow = "";
				string sp2Row = "";
				// Leading blanks for the first week: a first day of 수 gives 2, so 12 empty cells
				// and two empty labels precede Wednesday; ilsu "99" later selects fill "14" for
				// them.
				if (w == 0)
				{
					// 첫 주의 시작 요일 앞은 빈칸으로 채운다.
					string firstDay = "";
					string daySql = "Select aday From year_table Where aweekt = ? and achasi < '6' and ano < ? order by ano";
					if (hakgi == "2")
						daySql = "Select aday From year_table Where aweekt = ? and  achasi < '6' and ano >= ? order by ano";
					OleDbCommand dayCmd = new OleDbCommand(daySql, Conny);
					dayCmd.Parameters.AddWithValue("@aweekt", hakgiWeeks[hakgiIdx][w]);
					dayCmd.Parameters.AddWithValue("@ano", splitNo);
					reader = dayCmd.ExecuteReader();
					if (reader.Read())
						firstDay = reader[0].ToString();
					reader.Close();
					// If no row is found, firstDay stays empty, get_yuilidx returns 0 and nothing
					// is padded.
					int blankDays = get_yuilidx(firstDay);
					if (blankDays > 0)
					{
						for (int k = 0; k < blankDays * 6; k++)
						{
							subjRow += "も";
							ilsuRow += "も99";
							sp2Row += "も";
						}
						for (int k = 0; k < blankDays; k++)
							dayLabels.Add("");
					}
				}

				List<string> days = new List<string>();
				string weekSql = "Select asubj, aday, adate, achasi, aweekt, ailsu, sp2 From year_table Where aweekt = ? and  achasi < '6' and aday <> '토' and ano < ? order by ano";
				if (hakgi == "2")
					weekSql = "Select asubj, aday, adate, achasi, aweekt, ailsu, sp2 From year_table Where aweekt = ? and  achasi < '6' and aday <> '토' and ano >= ? order by ano";
				OleDbCommand weekCmd = new OleDbCommand(weekSql, Conny);
				weekCmd.Parameters.AddWithValue("@aweekt", hakgiWeeks[hakgiIdx][w]);
				weekCmd.Parameters.AddWithValue("@ano", splitNo);
				reader = weekCmd.ExecuteReader();
				while (reader.Read())
				{
					// Each record adds one cell to all three lines, keeping their indexes aligned;
					// 'レ' in subject text becomes a comma. A day label is added only on the period
					// "1" record, so a day without period 1 shifts all later labels.
					subjRow += "も" + reader[0].ToString().Replace("レ", ",");
					ilsuRow += "も" + reader[5].ToString();
					sp2Row += "も" + reader[6].ToString();
					if (reader[3].ToString() == "1")
						dayLabels.Add(reader[1].ToString() + " (" + reader[2].ToString() + ")");
					if (!days.Contains(reader[1].ToString()))
						days.Add(reader[1].ToString());
				}
				reader.Close();

				// 마지막 주의 남은 요일은 빈칸으로 채운다.
				if (w == hakgiWeeks[hakgiIdx].Count - 1 && days.Count < 5)
				{
					int missing = 5 - days.Count;
					for (int k = 0; k < missing; k++)
					{
						for (int m = 0; m < 6; m++)
						{
							subjRow += "も";
							ilsuRow += "も99";
							sp2Row += "も";
						}
						dayLabels.Add("");
					}
				}
				// Substring(1) drops the leading 'も' that every appended cell starts with.
				subjLines.Add(subjRow.Substring(1));
				ilsuLines.Add(ilsuRow.Substring(1));
				sp2Lines.Add(sp2Row.Substring(1));
			}
			gff.Dispose();

			// keys and values are paired by index; each key is placeholder text in the template.
			List<string> keys = new List<string>();
			List<string> values = new List<string>();
			keys.Add("연간 시간표1");
			values.Add("연간 시간표");
			keys.Add("연간 시간표2");
			values.Add("");
			keys.Add("20○○학년도");
			values.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
			keys.Add("○학기");
			values.Add(hakgi + "학기");
			keys.Add("○학년");
			values.Add("교과전담:");
			keys.Add("○반");
			values.Add(IniControl.getIni(".\\usd.ini", "login", "aban"));
			keys.Add("◈ 총계");
			values.Add("");
			for (int k = 0; k < keys.Count; k++)
				doc.Replace(keys[k], get_text(values[k]));

			// 요일별 칸 순서를 표의 칸 번호로 바꾼다.
			List<int> cellOrder = new List<int>();
			// For data index i = day*6 + period, cellOrder[i] = day + period*5; e.g. i = 7 (day 1,
			// period 1) gives 6. This assumes six cells per day over five days.
			for (int k = 0; k < 5; k++)
			{
				cellOrder.Add(k);
				cellOrder.Add(k + 5);
				cellOrder.Add(k + 10);
				cellOrder.Add(k + 15);
				cellOrder.Add(k + 20);
				cellOrder.Add(k + 25);
			}

			// dayIdx runs on across all weeks, taking five labels per row ("げ0".."げ4"), so it
			// relies on dayLabels holding exactly five per week.
			int dayIdx = 0;
			for (int r = 0; r < subjLines.Count; r++)
			{
				StringBuilder row = new StringBuilder(10000);
				row.Append(t6);
				row.Replace("け", hakgiWeekNos[hakgiIdx][r] + "주");
				for (int d = 0; d < 5; d++)
				{
					row.Replace("げ" + d.ToString(), dayLabels[dayIdx]);
					dayIdx++;
				}
				string[] subjCells = subjLines[r].Split('も');
				string[] ilsuCells = ilsuLines[r].Split('も');
				string[] sp2Cells = sp2Lines[r].Split('も');
				// Cells with ilsu "1" or "5" show the subject; any other code shows the sp2 text
				// and takes fill and shape from set_field_backcolor_yeartable_jdt, where an empty
				// result keeps the defaults "2" and "9".
				for (int k = 0; k < subjCells.Length; k++)
				{
					string fillNo = "2";
					string shapeNo = "9";
					string ilsu = ilsuCells[k];
					if (ilsu == "1" || ilsu == "5")
					{
						row.Replace("レ" + conv_2num(k + 1), get_text(subjCells[k]));
					}
					else
					{
						row.Replace("レ" + conv_2num(k + 1), get_text(sp2Cells[k]));
						string[] colors = set_field_backcolor_yeartable_jdt(ilsu, false);
						if (colors[0] != "")
							fillNo = colors[0];
						if (colors[1] != "")
							shapeNo = colors[1];
					}
					// Text placeholders use data order k+1, but the fill "コ" and shape "よ"
					// placeholders use the reordered table cell number.
					string cellNo = conv_2num(cellOrder[k]);
					row.Replace("コ" + cellNo, fillNo);
					row.Replace("よ" + cellNo, shapeNo);
				}
				rows += row.ToString();
			}
			Cursor.Current = Cursors.Default;
			doc.Replace("の", rows);
			return doc.ToString();
		}

		/// <summary>
		/// Maps 월..토 to 0..5; any other text, including empty, gives 0 as for Monday.
		/// </summary>
		private int get_yuilidx(string y)
		{
			if (y == "월") return 0;
			if (y == "화") return 1;
			if (y == "수") return 2;
			if (y == "목") return 3;
			if (y == "금") return 4;
			if (y == "토") return 5;
			return 0;
		}

		/// <summary>
		/// Returns {fill, shape} for an ilsu code, where an empty entry means the caller keeps its
		/// default. Unlisted codes such as "1" return two empty strings, and "5" gets fill "10"
		/// only when difftime is true.
		/// </summary>
		private string[] set_field_backcolor_yeartable_jdt(string ilsu, bool difftime)
		{
			string fill = "";
			string shape = "";
			if (ilsu == "9" || ilsu == "19" || ilsu == "8" || ilsu == "99")
			{
				fill = "14";
			}
			else if (ilsu == "7" || ilsu == "3")
			{
				fill = "15";
				shape = "8";
			}
			else if (ilsu == "4")
			{
				fill = "9";
				shape = "12";
			}
			else if (ilsu == "6")
			{
				fill = "9";
				shape = "13";
			}
			else if (ilsu == "0" || ilsu == "50" || ilsu == "31")
			{
				fill = "15";
				shape = "8";
			}
			else if (difftime && ilsu == "5")
			{
				fill = "10";
			}
			return new string[] { fill, shape };
		}

		/// <summary>
		/// Builds the main academic schedule from a template, writes it to hwp\주요학사일정표.hwp and
		/// opens it. An empty syear is read from usd.ini. The template is "h1", or "h2" when
		/// nowinterbanghak is true, with "d" appended when index 12 or 13 holds a date, e.g. "h2d".
		/// </summary>
		public void h_hs_jhaksa(string syear)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (syear == "") syear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			string edit20kind = "hs_jhaksa";  // 텍스트 편집 서식 종류 지정.

			// 텍스트 내용
			StringBuilder sb = new StringBuilder(1000000);
			g_siilsu_get.Form1 gff = new g_siilsu_get.Form1(1);

			OleDbConnection Conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			Conn.Open();
			
			// 현재 학기 설정
			string hwpFname1 = "h1";
			if (gff.nowinterbanghak(Conn))
				hwpFname1 = "h2";
			
			string[][] jharr = gff.get_juhaksailjung(Conn);
			string danbangDate = "";
			string danbangDays = "";
			// Indexes 12 and 13 of jharr[1] supply dates, and 17 and 18 the matching day counts;
			// when both exist they are joined with "\r" so each becomes its own paragraph.
			if (jharr[1][12] != "")
			{
				danbangDate = jharr[1][12];
				danbangDays = jharr[1][17] + "일";
			}
			if (jharr[1][13] != "")
			{
				if (danbangDate == "")
				{
					danbangDate = jharr[1][13];
					danbangDays = jharr[1][18] + "일";
				}
				else
				{
					danbangDate += "\r" + jharr[1][13];
					danbangDays += "\r" + jharr[1][18] + "일";
				}
			}
			if (danbangDate != "")
			{
				hwpFname1 += "d";
			}

			sb.Append(get_fromfile(dbpath_hml + edit20kind + "\\" + hwpFname1));
			
			// paste the time table
			string TABLE_BACKT = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
			// Each "\r" in a value closes the current paragraph and opens one with ParaShape 5, so
			// multi-line values stay inside the table cell as separate paragraphs.
			for (int i = 0; i < jharr[0].Length; i++)	{
				sb.Replace(jharr[0][i], get_text(jharr[1][i]).Replace("\r", TABLE_BACKT));
			}

			// The day counts use ParaShape 2 instead of 5.
			string TABLE_BACKT2 = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
			if (danbangDate != "")
			{
				sb.Replace("$단방mdy", get_text(danbangDate).Replace("\r", TABLE_BACKT));
				sb.Replace("$단방du일", get_text(danbangDays).Replace("\r", TABLE_BACKT2));
			}
				
			// 학교 정보
			edit_hakgyo_info(sb, gff);
			// This overload uses the already open Conn, so Conn is closed only after this call.
			edit_month_suupilsu_huupilsu(sb, true, true, gff, syear, Conn);
			
			Conn.Close();
			gff.Dispose();


			// 파일 저장
			string filePah = "hwp\\주요학사일정표.hwp";
			// The filled markup text is written under an .hwp name, overwriting any existing file,
			// then opened with the program associated with that extension.
			StreamWriter sr = new StreamWriter(filePah);
			sr.Write(sb);
			sr.Close();
			Process.Start(filePah);
		}


		/// <summary>
		/// info[0] holds placeholders and info[1] the values at the same index.
		/// </summary>
		private void edit_hakgyo_info(StringBuilder sb, g_siilsu_get.Form1 gff)
		{
			string[][] info = gff.schoolinfo;
			for (int i = 0; i < info[0].Length; i++)
			{
				sb.Replace(info[0][i], get_text(info[1][i]));
			}
		}

		/// <summary>
		/// Opens and closes its own connection to sm_md.mdb for callers that have none open.
		/// </summary>
		private void edit_month_suupilsu_huupilsu(StringBuilder sb, bool set_suupilsu, bool set_huupilsu, g_siilsu_get.Form1 gff, string syear)
		{
			OleDbConnection Conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			Conn.Open();
			edit_month_suupilsu_huupilsu(sb, set_suupilsu, set_huupilsu, gff, syear, Conn);
			Conn.Close();
		}


		/// <summary>
		/// date1[0]/[1] are placeholder/value pairs for the monthly suupilsu and date1[2]/[3] for
		/// huupilsu; each flag enables one set.
		/// </summary>
		private void edit_month_suupilsu_huupilsu(StringBuilder sb, bool set_suupilsu, bool set_huupilsu, g_siilsu_get.Form1 gff, string syear, OleDbConnection Conn)
		{
			string[][] date1 = gff.get_month_suupilsi_huupil(syear, Conn);
			if (set_suupilsu)
			{
				for (int i = 0; i < date1[0].Length; i++)
					sb.Replace(date1[0][i], get_text(date1[1][i]));
			}
			if (set_huupilsu)
			{
				for (int i = 0; i < date1[2].Length; i++)
					sb.Replace(date1[2][i], get_text(date1[3][i]));
			}
		}


		/// <summary>
		/// Connection-owning wrapper like the one above, for edit_haksa_info.
		/// </summary>
		private void edit_haksa_info(StringBuilder sb, g_siilsu_get.Form1 gff)
		{
			OleDbConnection Conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			Conn.Open();
			edit_haksa_info(sb, gff, Conn);
			Conn.Dispose();
		}


		/// <summary>
		/// Same replacement as in h_hs_jhaksa, with "\r" turned into ParaShape 5 paragraph breaks.
		/// </summary>
		private void edit_haksa_info(StringBuilder sb, g_siilsu_get.Form1 gff, OleDbConnection Conn)
		{
			string TABLE_BACKT = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";

			string[][] jharr = gff.get_juhaksailjung(Conn);
			for (int i = 0; i < jharr[0].Length; i++)
			{
				sb.Replace(jharr[0][i], get_text(jharr[1][i]).Replace("\r", TABLE_BACKT));
			}
		}

		/// <summary>
		/// Builds the event list for grade syear, where "0" selects the hangsa1a template, an "전학년"
		/// title and an extra get_yearoo column. If printhml.ini monh1 is "1", apply_month_hangsa
		/// runs first.
		/// </summary>
		public void h_hangsa1(string syear)
		{
			Cursor.Current = Cursors.WaitCursor;

			List<List<string>> data1 = new List<List<string>>();
			List<List<string>> cellname = new List<List<string>>();

			List<List<string>> celldata = new List<List<string>>();
			List<List<string>> dosung_stretch = new List<List<string>>();

			List<int> tbwidhts = new List<int>();
			List<int> maxlines = new List<int>();

			if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
			{
				apply_month_hangsa();
			}
			g_siilsu_get.Form1 gff = new g_siilsu_get.Form1(1);
			// 모든 학년
			List<string>[] h1info = gff.get_hangsa1_info(syear);
			List<string> dt1 = new List<string>();
			// Rows are 'も'-separated: fields 0–2, then two mark cells with "○" in the first or,
			// when field 3 is "2", the second, then get_yearoo text for all grades only, then
			// fields 5–7. E.g. field 3 "2" gives "aもbもcもも○もdもeもf".
			if (syear == "0")
			{
				for (int i = 0; i < h1info[0].Count; i++)
				{
					string x1 = h1info[0][i] + "も" + h1info[1][i] + "も" + h1info[2][i] + "も";

					string x2 = "○" + "も" + "も";
					if (h1info[3][i] == "2") x2 = "も" + "○" + "も";

					string x3 = get_yearoo(h1info[4][i]);

					string x4 = h1info[5][i] + "も" + h1info[6][i] + "も" + h1info[7][i];

					dt1.Add(x1 + x2 + x3 + x4);
				}
			}
			// 학년 지정
			else
			{
				for (int i = 0; i < h1info[0].Count; i++)
				{
					string x1 = h1info[0][i] + "も" + h1info[1][i] + "も" + h1info[2][i] + "も";

					string x2 = "○" + "も" + "も";
					if (h1info[3][i] == "2") x2 = "も" + "○" + "も";

					string x4 = h1info[5][i] + "も" + h1info[6][i] + "も" + h1info[7][i];

					dt1.Add(x1 + x2 + x4);
				}
			}
			string banh_nae2 = gff.get_banh_nae2(syear);
			string banh_info = "";
			// Non-empty h1info[8] entries become lines ending in "\r". banh_nae2 is appended under
			// a heading with CRLF turned into CR; otherwise the trailing CR is trimmed.
			foreach (string bnh in h1info[8])
			{
				if (bnh != "")
					banh_info += bnh + "\r";
			}
			if (banh_nae2 != "")
				banh_info += "\r《 반별로 날짜가 다른 행사 》" + "\r" + banh_nae2.Replace("\r\n", "\r");
			else
				banh_info = banh_info.TrimEnd('\n').TrimEnd('\r');

			List<string> cell1 = new List<string>();
			List<string> cell2 = new List<string>();
			if (syear != "0")
			{
				cell1.Add("○학년");
				cell2.Add(syear + "학년");
			}
			else
			{
				cell1.Add("○학년");
				cell2.Add("");
			}
			
			List<string> cell3 = new List<string>();
			for (int i = 0; i < cell1.Count; i++)
			{
				// Each entry pairs a placeholder and its value with 'ヲ'.
				cell3.Add(cell1[i] + "ヲ" + cell2[i]);
			}

			cellname.Add(cell3);

			string ot1 = "행사현황 - " + syear + "학년";
			string ot2 = "2_6_\r";
			string f1 = "hangsa1";
			if (syear == "0")
			{
				ot1 = "행사현황 - 전학년";
				f1 = "hangsa1a";
				ot2 = "2_4_\r";
			}
			

			List<string> extra1 = new List<string>();
			extra1.Add("▣합계" + "ヲ" + banh_info);
			celldata.Add(extra1);

			data1.Add(dt1);
			maxlines.Add(1);

			// The extra table's height comes from its line count, and the date table's maximum
			// height is what remains at width tbwidth after that.
			int max_extrarow = get_line_anurri_height(banh_info.Split('\r').Length, 1394, 1215, 960);	// 용지 공간에 따른 특별사항 표의 최대 크기 구하기.
			int tbwidth = 5701;
			int max_daterow = get_table_max_height(tbwidth, max_extrarow, false);
			hml_maker_hangsa1(f1, data1, null, null, dosung_stretch, cellname, celldata, ot1, tbwidhts, true, false, true, "010", 0, "11111111", 4, maxlines, "", null, null, null, true, null, 0, max_daterow, null, false, 1, "", "", "", "", "", ot2, null, null, null, 0, false, null, null);
			gff.Dispose();
			Cursor.Current = Cursors.Default;
		}

	}
}
