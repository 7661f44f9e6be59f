/*
 * Builds the data for one grade's event-plan document and passes it to hml_maker_hangsa4. Event
 * rows and a per-subject hours list come from the Jet database through g_siilsu_get.Form1, and
 * each row is reshaped into a 'も'-joined string. Header placeholders such as ○학년 are paired with
 * real values using 'ヲ'. A statistics line lists the subjects with nonzero hours, followed by
 * banh_nae when that is not empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : Form
	{
		public void hml_hangsa4(string syear, int hakgi)
		{
			Cursor.Current = Cursors.WaitCursor;
			List<List<string>> list = new List<List<string>>();
			List<List<string>> list2 = new List<List<string>>();
			List<List<string>> list3 = new List<List<string>>();
			List<List<string>> list4 = new List<List<string>>();
			List<List<string>> list5 = new List<List<string>>();
			List<List<string>> list6 = new List<List<string>>();
			List<string> list7 = new List<string>();
			List<string> list8 = new List<string>();
			List<string> list9 = new List<string>();
			List<string> list10 = new List<string>();
			List<string> list11 = new List<string>();
			List<int> list12 = new List<int>();
			List<int> list13 = new List<int>();
			List<string> list14 = new List<string>();
			// When monh1 is "1", apply_month_hangsa runs first, and the database path below
			// switches to the bin folder.
			if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
			{
				this.apply_month_hangsa();
			}
			g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
			string text = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
			if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
			{
				text = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\\\sm_md.mdb";
			}
			OleDbConnection cn = new OleDbConnection(text);
			// The connection stays open through both get_hangsa4_info and get_banh_nae2, so it is
			// closed only after both calls.
			cn.Open();
			List<string> list15;
			string text3 = "";
			foreach (string text4 in form.get_hangsa4_info(syear, hakgi, out list15, cn))
			{
				// Each row needs at least nine fields. The output order is 3, 4, then 2 with the
				// weekday mark from field 4, then fix_p1(1), 5, 6, and the hap of 7 and 8. Field 0
				// is dropped.
				string[] array = text4.Split(new char[] { 'も' });
				text3 = string.Concat(new string[]
				{
					array[3],
					"も",
					array[4],
					"も",
					array[2],
					this.get_yuil_galho(array[4]),
					"も",
					this.fix_p1(array[1]),
					"も",
					array[5],
					"も",
					array[6],
					"も",
					this.get_string_hap(array[7], array[8])
				});
				list14.Add(text3);
			}
			string banh_nae = form.get_banh_nae2(syear, cn);
			form.Dispose();
			cn.Close();
			string item = "◈과목별 적용시수: ";
			string[] ary;
			// Grades 1–4 expand 창체 into six labels, while other grades get seven, adding 봉사.
			if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
			{
				ary = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace("창체", "자율,동아리,진로,A,B,합계").Split(new char[]
				{
					','
				});
			}
			else
			{
				ary = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace("창체", "자율,동아리,봉사,진로,A,B,합계").Split(new char[]
				{
					','
				});
			}
			// Labels are matched to list15 by position, so any count mismatch leaves only the
			// prefix. For example, labels [국어,수학] with hours ["34","0"] give "◈과목별 적용시수: 국어(34)".
			if (ary.Length == list15.Count)
			{
				for (int i = 0; i < list15.Count; i++)
				{
					if (list15[i] != "0")
					{
						item = string.Concat(new string[]
						{
							item,
							ary[i],
							"(",
							list15[i],
							"), "
						});
					}
				}
			}
			// An empty char array trims whitespace, so the trailing space goes first and then the
			// comma.
			item = item.TrimEnd(new char[0]).TrimEnd(new char[]
			{
				','
			});
			if (banh_nae != "")
			{
				item = item + "\r\n" + banh_nae;
			}
			List<string> list16 = new List<string>();
			List<string> list17 = new List<string>();
			list16.Add("20○○학년도");
			list17.Add(string.Concat(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"), "학년도"));
			list16.Add("○학년");
			list17.Add(syear + "학년");
			list16.Add("○반");
			list17.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
			list16.Add("○학기");
			string item2 = hakgi.ToString() + "학기";
			// Semester 0 replaces ○학기 with an empty string.
			if (hakgi == 0)
			{
				item2 = "";
			}
			list17.Add(item2);
			for (int j = 0; j < list16.Count; j++)
			{
				list7.Add(string.Concat(new string[]
				{
					list16[j],
					"ヲ",
					list17[j]
				}));
			}
			list9.Add("▣통계ヲ" + item);
			List<string> list18 = new List<string>();
			string[] array2 = new string[]
			{
				"ロ월",
				"ロ화",
				"ロ수",
				"ロ목",
				"ロ금",
				"ロ토",
				"ロ일"
			};
			// Each weekday label gets an empty value after 'ヲ'.
			for (int k = 0; k < array2.Length; k++)
			{
				list11.Add(array2[k] + "ヲ");
			}
			Cursor.Current = Cursors.Default;
			string rfilename = syear + "학년_행사운영계획";
			string print_kind = "hangsa4";
			list.Add(list14);
			list2.Add(list7);
			list3.Add(list9);
			list4.Add(list10);
			list5.Add(list18);
			list6.Add(list11);
			list13.Add(1);
			list12.Add(0);
			list12.Add(1);
			list12.Add(2);
			Font font = new Font("돋음", 7f);
			// The rendered line count of the statistics text, measured at width 648 in this font,
			// determines the space left for the table.
			int height = this.get_boxlines(item, 648f, font);
			int num = this.get_line_anurri_height(height, 1639, 117, 772);
			font.Dispose();
			int table_max_height = this.get_table_max_height(4915, num, false);
			this.hml_maker_hangsa4(print_kind, list, null, null, list6, list2, list3, rfilename, list12, true, false, true, "010", 0, "11111111", 2, list13, "", list4, list5, null, true, null, 0, table_max_height, null, false, 1, "", "", "", "", "", "", null, null, null);
		}
	}
}
