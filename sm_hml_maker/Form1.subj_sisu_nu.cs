/*
 * Builds the replacement data for one semester of a cumulative class-hours table that is exported
 * to HML. Hour figures come from a g_siilsu_get.Form1 helper reading two OleDb connections.
 * Planned and actual per-column totals are laid out in matching order and become planned, actual
 * and difference cells. Each row of per-column hours then becomes value and second-value pairs.
 * Results leave through three out lists: row strings joined with も, head replacements written as
 * key ヲ value, and tail cells tagged with a kana prefix and column index. The returned code
 * reports how many optional columns were present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : Form
	{
		// 수업 시수 누계표		
//====================================================================================================================================================
		private string hml_subj_sisu_nu(string syear, string hakgi, System.Data.OleDb.OleDbConnection Conn_smmd, System.Data.OleDb.OleDbConnection Conn_y, out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1)
		{
			// All three out lists start empty, so the early return on mismatched data still hands
			// the caller valid, empty lists.
			dbnae = new List<string>();
			replace_tablehead1 = new List<string>();
			replace_tabletail1 = new List<string>();

			//====================================================================================================================================================
			string possb_code = "";
			
			Cursor.Current = Cursors.WaitCursor;

			// hakgi is a 1-based semester number and the 0-based copy indexes the per-semester
			// lists, so hakgi "2" selects index 1. int.Parse throws on non-numeric input.
			int hakgi_string = int.Parse(hakgi);
			int hakgi_string_int = hakgi_string - 1;

			bool conv_yn = true;
			string setting_str = IniControl.getIni(".\\printhml.ini", "printform", "value");
			// The fifth character of the print setting turns off the second value of each cell
			// pair when it is '0'. A missing or too-short setting throws inside the try and leaves
			// conv_yn true.
			try { if (setting_str[4] == '0') { conv_yn = false; } } catch { }
			//====================================================================================================================================================
			g_siilsu_get.Form1 hm = new g_siilsu_get.Form1(1);

			string[] subjskbname = IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace(",창체", "").Split(',');

			// tl_0 is how many trailing entries each per-column list keeps apart from its leading
			// block: 3 normally, 4 for syear 5 and 6. Every split below uses it, so all the lists
			// must share this layout.
			int tl_0 = 3;
			if (syear == "5" || syear == "6") { tl_0 = 4; }

			//------------------------------------------------------------------------------------------------------------------------------------------------------
			List<int> month_sisu_nn, year_injung_cnt;
			List<string> month_str1, month_str2, numc1, year_dayo_cnt;
			
			List<int>[] week_sisu;
			List<int> month_sisu_ns, year_gidoin_cnt;
			List<int>[] week_sisu_ns, week_ohakgi_il;
			
			List<int>[] sisu_aa = hm.week_subjsisu(syear, hakgi_string, out month_sisu_nn, out year_injung_cnt, out month_str1, out month_str2, out numc1, out year_dayo_cnt, out week_sisu, out month_sisu_ns, out year_gidoin_cnt, out week_sisu_ns, out week_ohakgi_il, Conn_smmd, Conn_y);
			hm.get_monthilsu_hakgi(syear, hakgi_string, Conn_smmd);
			
			// Rows are later indexed by position, so the row labels and the current semester's
			// per-column list must have equal counts. Otherwise the user sees an error and an
			// empty code is returned.
			if (month_str2.Count != sisu_aa[hakgi_string_int].Count) { this.show_popup_message("주별 데이터 수가 일치하지 않아서 수업시수누계표 한글 변환 작업을 진행할 수가 없습니다.", kjuclass.Form1.image_selection.Error); return ""; }

			//------------------------------------------------------------------------------------------------------------------------------------------------------
				// 본교 과목 시수
				int hakgi_string1 = int.Parse(hakgi);
				int hakgi_string_int1 = hakgi_string1 - 1;

				List<int> sisu = new List<int>();
				List<int> sisu1 = new List<int>();

				List<int> intss_c = new List<int>();
				List<int> intss_c1 = new List<int>();

				int hakmyunsum = 0;
				int hakmyunsum1 = 0;
				List<int>[] syear_chyungjo_sisu = hm.get_school_psisu_hakgi_chang_yung(syear);

				int tcsisu = 0;
				int tcsisu1 = 0;

				int[] ntss_nn;
				List<int> tsisu1 = hm.hakgi_subjsisu(syear, hakgi_string1, out tcsisu, out tcsisu1, out ntss_nn, Conn_y);

				// sisu is laid out as leading entries, their subtotal, trailing entries, their
				// subtotal, then optional columns and a grand total. With 10 entries and tl_0 3
				// this gives entries 0-6, tcsisu1, entries 7-9 and tcsisu, which is 12 items
				// before the optional ones.
				for (int k = 0; k < tsisu1.Count - tl_0; k++) { sisu.Add(tsisu1[k]); }
				sisu.Add(tcsisu1);

				for (int k = tsisu1.Count - tl_0; k < tsisu1.Count; k++) { sisu.Add(tsisu1[k]); }
				sisu.Add(tcsisu);
				
				bool isHyun = false, isHak = false;
				
				int t = 0;
				int[] tsisu = hm.year_hakja_sisu(syear, Conn_y);
				// An optional column is added when either the yearly hours or row 6 of the school
				// data are positive for it. t counts these columns, giving code "a" for one and
				// "b" for two. isHyun and isHak carry the same choice into every later list.
				if (tsisu[0] > 0 || syear_chyungjo_sisu[6][0] > 0) { t++; sisu.Add(ntss_nn[0]); isHyun = true; }
				if (tsisu[1] > 0 || syear_chyungjo_sisu[6][1] > 0) { t++; sisu.Add(ntss_nn[1]); isHak = true; }
				if (t == 2) { possb_code = "b"; } else if (t == 1) { possb_code = "a"; }

				// The grand total adds both ntss_nn values even when their columns were not added.
				sisu.Add(tcsisu1 + tcsisu + ntss_nn[0] + ntss_nn[1]);
				//-------------------------------------------------------
				if (hakgi == "2")
				{
					// For the second semester, sisu1 repeats the same layout using the whole-year
					// figures from year_subjsisu.
					tcsisu = 0;
					tcsisu1 = 0;
					List<int> ntss_nn1;
					tsisu1 = hm.year_subjsisu(syear, out tcsisu, out tcsisu1, out ntss_nn1, Conn_y);

					for (int k = 0; k < tsisu1.Count - tl_0; k++) { sisu1.Add(tsisu1[k]); }
					sisu1.Add(tcsisu1);

					for (int k = tsisu1.Count - tl_0; k < tsisu1.Count; k++) { sisu1.Add(tsisu1[k]); }
					sisu1.Add(tcsisu);

					if (isHyun) { sisu1.Add(ntss_nn1[0]); }
					if (isHak) { sisu1.Add(ntss_nn1[1]); }

					sisu1.Add(tcsisu1 + tcsisu + ntss_nn1[0] + ntss_nn1[1]);
				}
				//------------------------------------------------------------------------------------------------------------------------------------------------------
				// 학교 창의 재량
				for (int a = 0; a < syear_chyungjo_sisu[hakgi_string_int].Count - tl_0; a++)
				{
					// intss_c takes planned values from the current semester's row and intss_c1
					// takes them from row 2. Each sums its leading block, so both end in exactly
					// the order of sisu and sisu1, which the table loop pairs by index.
					intss_c.Add(syear_chyungjo_sisu[hakgi_string_int][a]);
					hakmyunsum += syear_chyungjo_sisu[hakgi_string_int][a];

					intss_c1.Add(syear_chyungjo_sisu[2][a]);
					hakmyunsum1 += syear_chyungjo_sisu[2][a];
				}
				intss_c.Add(hakmyunsum);
				intss_c1.Add(hakmyunsum1);

				int hakmyunsum1p1 = 0, hakmyunsum1p2 = 0;
				// The trailing block's subtotal lands in the same slot in both lists, right before
				// the optional values. This keeps them aligned with sisu.
				for (int a = syear_chyungjo_sisu[hakgi_string_int].Count - tl_0; a < syear_chyungjo_sisu[hakgi_string_int].Count; a++)
				{
					intss_c.Add(syear_chyungjo_sisu[hakgi_string_int][a]);
					hakmyunsum1p1 += syear_chyungjo_sisu[hakgi_string_int][a];

					intss_c1.Add(syear_chyungjo_sisu[2][a]);
					hakmyunsum1p2 += syear_chyungjo_sisu[2][a];
				}
				intss_c.Add(hakmyunsum1p1);

				int hakmyun_chan_ys = 0;
				int hakmyun_chan_ys1 = 0;
				// Semester 1 reads the optional planned values from row 4 and any other semester
				// reads them from row 5. The grand total includes both values whether or not their
				// columns are shown.
				if (hakgi == "1") { hakmyun_chan_ys = syear_chyungjo_sisu[4][0]; } else { hakmyun_chan_ys = syear_chyungjo_sisu[5][0]; }
				if (isHyun) { intss_c.Add(hakmyun_chan_ys); }

				if (hakgi == "1") { hakmyun_chan_ys1 = syear_chyungjo_sisu[4][1]; } else { hakmyun_chan_ys1 = syear_chyungjo_sisu[5][1]; }
				if (isHak) { intss_c.Add(hakmyun_chan_ys1); }

				intss_c.Add(hakmyunsum + hakmyunsum1p1 + hakmyun_chan_ys + hakmyun_chan_ys1);

				intss_c1.Add(hakmyunsum1p2);
				if (isHyun) { intss_c1.Add(syear_chyungjo_sisu[6][0]); }	// 창의
				if (isHak) { intss_c1.Add(syear_chyungjo_sisu[6][1]); }

				intss_c1.Add(hakmyunsum1 + hakmyunsum1p2 + syear_chyungjo_sisu[6][0] + syear_chyungjo_sisu[6][1]);
				//------------------------------------------------------------------------------------------------------------------------------------------------------
				List<string> return_strs = new List<string>();
				List<string> return_strnn = new List<string>();	
				//-----------------------------
				int rn1 = 50;
				for (int t1 = 0; t1 < sisu.Count; t1++)
				{
					return_strs.Add("a" + rn1.ToString());
					return_strnn.Add(this.fix_chyy(intss_c[t1]));
					replace_tabletail1.Add("け" + conv_2num(t1) + "ヲ" + this.fix_chyy(intss_c[t1]));
					return_strs.Add("b" + rn1.ToString());
					return_strnn.Add(sisu[t1].ToString());
					replace_tabletail1.Add("げ" + conv_2num(t1) + "ヲ" + sisu[t1].ToString());
					return_strs.Add("c" + rn1.ToString());
					return_strnn.Add(this.fix_junggam(intss_c[t1], sisu[t1]));
					replace_tabletail1.Add("せ" + conv_2num(t1) + "ヲ" + this.fix_junggam(intss_c[t1], sisu[t1]));

					if (hakgi == "2")
					{
						return_strs.Add("d" + rn1.ToString());
						return_strnn.Add(this.fix_chyy(intss_c1[t1]));
						replace_tabletail1.Add("ぜ" + conv_2num(t1) + "ヲ" + this.fix_chyy(intss_c1[t1]));
						return_strs.Add("e" + rn1.ToString());
						return_strnn.Add(sisu1[t1].ToString());
						replace_tabletail1.Add("て" + conv_2num(t1) + "ヲ" + sisu1[t1].ToString());
						return_strs.Add("f" + rn1.ToString());
						return_strnn.Add(this.fix_junggam(intss_c1[t1], sisu1[t1]));
						replace_tabletail1.Add("で" + conv_2num(t1) + "ヲ" + this.fix_junggam(intss_c1[t1], sisu1[t1]));
					}

					rn1 += 1;
				}
				//------------------------------------------------------------------------------------------------------------------------------------------------------
				List<string> rgn = new List<string>(3000);
				string[] ss = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "α", "β", "δ", "ε" };
				
				// rgn lists keys letter by letter, with numbers 10 to last_in under each letter.
				// The row loop takes them in order through rkln, so a long row runs on into the
				// next letter. With sisu.Count 14, last_in is 26 and each letter gives 17 keys,
				// 510 in all.
				int last_in = sisu.Count + 12;
				foreach (string sss in ss)
				{
					for ( int rkl = 10; rkl <= last_in; rkl++ )
					{
						rgn.Add(sss + rkl.ToString());
					}
				}
				int rkln = 0;
				//------------------------------------------------------------------------------------------------------------------------------------------------------
				int[] somsisu_a = new int[18];
				
				int sumyangc = 0;

				// Each row adds three label cells. Then, for every data column, it adds a value
				// under key rgn[rkln] and a second value under the same key prefixed with ∕.
				// return_strnn and return_strs must grow in step because they are later joined by
				// index.
				for (int h = 0; h < year_dayo_cnt.Count; h++)
				{
					return_strnn.Add(month_str1[h]);
					return_strnn.Add(month_str2[h]);
					return_strnn.Add(numc1[h]);

					return_strs.Add(rgn[rkln]); rkln++;
					return_strs.Add(rgn[rkln]); rkln++;
					return_strs.Add(rgn[rkln]); rkln++;

					string _sisu_d = month_str1[h] + "も" + month_str2[h] + "も" + numc1[h];
					string _sisu_e = "";
					// The leading columns pair each row's hours with week_sisu's value for the
					// same row.
					for (int s = 0; s < sisu_aa.Length - tl_0 ; s++)
					{
						_sisu_e = _sisu_e + "も" + sisu_aa[s][h] + "∕" + week_sisu[s][h];

						if (conv_yn) { return_strnn.Add("∕" + week_sisu[s][h]); } else { return_strnn.Add("∕"); }

						return_strs.Add("∕" + rgn[rkln]);
						return_strnn.Add(sisu_aa[s][h].ToString());
						return_strs.Add(rgn[rkln]); rkln++;
					}

					string _sisu_f = "も" + year_injung_cnt[h] + "∕" + month_sisu_ns[h];
					if (conv_yn) { return_strnn.Add("∕" + month_sisu_ns[h]); } else { return_strnn.Add("∕"); }

					return_strs.Add("∕" + rgn[rkln]);
					return_strnn.Add(year_injung_cnt[h].ToString());
					return_strs.Add(rgn[rkln]); rkln++;

					string _sisu_g = "";
					for (int s = sisu_aa.Length - tl_0; s < sisu_aa.Length; s++)
					{
						// somsisu_a carries running sums of the trailing columns down the rows, so
						// its 18 slots limit how long sisu_aa can be. Row values of 2, 3 and 1
						// give second values of 2, 5 and 6.
						somsisu_a[s] = somsisu_a[s] + sisu_aa[s][h];

						_sisu_g = _sisu_g + "も" + sisu_aa[s][h] + "∕" + somsisu_a[s];

						if (conv_yn) { return_strnn.Add("∕" + somsisu_a[s]); } else { return_strnn.Add("∕"); }

						return_strs.Add("∕" + rgn[rkln]);
						return_strnn.Add(sisu_aa[s][h].ToString());
						return_strs.Add(rgn[rkln]); rkln++;
					}

					string _sisu_h = "も" + month_sisu_nn[h] + "∕" + year_gidoin_cnt[h];
					if (conv_yn) { return_strnn.Add("∕" + year_gidoin_cnt[h]); } else { return_strnn.Add("∕"); }

					return_strs.Add("∕" + rgn[rkln]);
					return_strnn.Add(month_sisu_nn[h].ToString());
					return_strs.Add(rgn[rkln]); rkln++;

					string _sisu_i = "";

					if (isHyun)
					{
						_sisu_i = _sisu_i + "も" + week_ohakgi_il[0][h] + "∕" + week_sisu_ns[0][h];
						if (conv_yn) { return_strnn.Add("∕" + week_sisu_ns[0][h]); } else { return_strnn.Add("∕"); }
						return_strs.Add("∕" + rgn[rkln]);
						return_strnn.Add(week_ohakgi_il[0][h].ToString());
						return_strs.Add(rgn[rkln]); rkln++;
					}

					if (isHak)
					{
						_sisu_i = _sisu_i + "も" + week_ohakgi_il[1][h] + "∕" + week_sisu_ns[1][h];
						if (conv_yn) { return_strnn.Add("∕" + week_sisu_ns[1][h]); } else { return_strnn.Add("∕"); }
						return_strs.Add("∕" + rgn[rkln]);
						return_strnn.Add(week_ohakgi_il[1][h].ToString());
						return_strs.Add(rgn[rkln]); rkln++;
					}

					// The row total adds both week_ohakgi_il entries regardless of isHyun and
					// isHak. sumyangc then accumulates that total down the rows.
					int hakmyunsumsum = month_sisu_nn[h] + year_injung_cnt[h] + week_ohakgi_il[0][h] + week_ohakgi_il[1][h];
					sumyangc = sumyangc + hakmyunsumsum;

					string _sisu_j = "も" + hakmyunsumsum.ToString() + "∕" + sumyangc.ToString();
					if (conv_yn) { return_strnn.Add("∕" + sumyangc.ToString()); } else { return_strnn.Add("∕"); }
					return_strs.Add("∕" + rgn[rkln]);
					return_strnn.Add(hakmyunsumsum.ToString());
					return_strs.Add(rgn[rkln]); rkln++;

					// The row string joins the label and cell fields with も and writes each cell
					// as value∕second value. It does this even when conv_yn blanks the second
					// value in the replacement lists.
					string _return_strss = _sisu_d + _sisu_e + _sisu_f + _sisu_g + _sisu_h + _sisu_i + _sisu_j;
					
					dbnae.Add(_return_strss);
				}

				//------------------------------------------------------------------------------
				return_strs.Add("20○○학년도"); return_strnn.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
				// Semester "0" leaves the semester label blank.
				return_strs.Add("○학기"); if (hakgi == "0") { return_strnn.Add(""); } else { return_strnn.Add(hakgi + "학기"); }

				// In semester 1 the template's "2학기 계" placeholder is filled with "1학기 계".
				if (hakgi == "1") { return_strs.Add("2학기 계"); return_strnn.Add("1학기 계"); }
				return_strs.Add("○학년"); return_strnn.Add(syear + "학년");
				return_strs.Add("○반"); return_strnn.Add(IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
				//-------
				for (int k = 0; k < return_strs.Count; k++)
				{
					// Head replacements are written as key ヲ value, pairing the two lists by
					// index.
					replace_tablehead1.Add(return_strs[k] + "ヲ" + return_strnn[k]);
				}
			//------------------------------------------------------------------------------
			Cursor.Current = Cursors.Default;

			return possb_code;
		}
		//----------------------------------------------------------------------------
		private string fix_chyy(int nn)
		{
			string rtns;

			// The value -1 is shown as ･ and any other number prints as is.
			if (nn == -1) { rtns = "･"; } else { rtns = nn.ToString(); }

			return rtns;
		}
		//----------------------------------------------------------------------------
		private string fix_junggam(int g, int p)
		{
			// Returns actual minus planned with an explicit plus sign for gains: g 30 and p 28
			// give "-2". Equal values, or a planned value of -1, give ･.
			int g1 = p - g;

			if (g == -1) { return "･"; }
			if (g1 == 0) { return "･"; } else if (g1 > 0) { return "+" + g1.ToString(); } else { return g1.ToString(); }
		}
//====================================================================================================================================================
	} // Form1
} // ns
