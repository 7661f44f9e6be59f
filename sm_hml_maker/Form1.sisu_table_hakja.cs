/*
 * Fills a list of placeholder-to-value replacement pairs for a subject-hours table and reports
 * which layout variant to use. set_sisu_table_hml first makes sure the A/B subject flags are
 * cached by set_hakja_psisu, then builds the subject list from ini settings and asks the other
 * form for the hour figures. Each subject's display name comes from fix_hakja_pp, which loads
 * custom A/B names from weektable.ini only once. h_weektable3tg opens the three Access databases
 * the timetable build needs, delegates to its overload, then closes them.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
	partial class Form1
	{

		/// <summary>
		/// Entries are added as a marker, a two-digit index from conv_2num, "ヲ", then the value.
		/// The returned code is "c" when the activity-category line is on, followed by "ab" when
		/// both A and B exist or "a" when only one does. For example, check10 set to 1 with only A
		/// present returns "ca".
		/// </summary>
		private string set_sisu_table_hml(System.Collections.Generic.List<string> replace_tabletail, string syear, bool loadsetting,
			string hakgi, dravalio.schoolmaster.g_siilsu_get.Form1 gff, string weekt, string dbpath, OleDbConnection Conny)
		{
			string siminiaddon = "";

			set_hakja_psisu(syear, gff, Conny);

			bool needjungline = false;
			if (inicls.IniControl.getIni(
				".\\smm.ini", "jugan", "check10") == "1")
			{
				needjungline = true;
			}

			// Subjects come as a comma-separated list keyed by grade; A and B are appended at the
			// end, so their indexes follow the configured subjects.
			string subj_list = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);

			if (hakja_a == "1")
			{
				subj_list = subj_list + ",A";
			}
			if (hakja_b == "1")
			{
				subj_list = subj_list + ",B";
			}

			if (needjungline)
			{
				// Grades 1 to 4 get a three-part label and other grades a four-part label; both
				// replace every occurrence of 창체.
				if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
				{
					subj_list = subj_list.Replace("창체", "창체(자/동/진)");
				}
				else
				{
					subj_list = subj_list.Replace("창체", "창체(자/동/봉/진)");
				}
				siminiaddon = siminiaddon + "c";
			}

			string[] subj_member = subj_list.Split(new char[] { ',' });

			string get_payan = inicls.IniControl.getIni(
				".\\smm.ini", "jugan", "hsisu");

			string getp = get_payan;
			// An hsisu value of 1 or 2 requests figures for the current term, and anything else
			// requests yearly figures with period "0".
			if (get_payan == "1" || get_payan == "2")
			{
				getp = hakgi;
				replace_tabletail.Add("レ" + "학기ヲ" + hakgi + "학기");
			}
			else
			{
				getp = "0";
				replace_tabletail.Add("レ" + "학기ヲ" + "연간");
			}

			List<string>[] silply =
				gff.get_weeksisu_gaehak_silsi_nugae(syear,
					weekt, subj_member, needjungline, dbpath, hakgi, getp, Conny);

			string[] ReplSTR1 = { "け", "げ", "せ" };
			// The i-th returned list is written under the i-th of the three prefixes in ReplSTR1.
			for (int i2 = 0; i2 < silply.Length; i2++)
			{
				for (int ii1 = 0; ii1 < silply[i2].Count; ii1++)
				{ replace_tabletail.Add(ReplSTR1[i2] + conv_2num(ii1) + "ヲ" + silply[i2][ii1]); }
			}

			for (int i2 = 0; i2 < subj_member.Length; i2++)
			{
				// Passing true selects the hours-table names (hakjasa/hakjasb) rather than
				// hakjana/hakjanb.
				replace_tabletail.Add("ぜ" + conv_2num(i2) + "ヲ" + fix_hakja_pp(subj_member[i2], true));
			}

			if (hakja_a == "1" && hakja_b == "1")
			{
				siminiaddon = siminiaddon + "ab";
			}
			else if (hakja_a == "1" || hakja_b == "1")
			{
				siminiaddon = siminiaddon + "a";
			}
			return siminiaddon;
		}


		private void set_hakja_psisu(string syear, dravalio.schoolmaster.g_siilsu_get.Form1 gff,
			OleDbConnection Conny)
		{
			// A non-empty hakja_a means the flags are already set, so the database is queried at
			// most once while they stay filled.
			if (hakja_a != "")
			{
				return;
			}
			// Element 0 holds the count for A and element 1 the count for B; any positive count
			// turns the flag on.
			int[] sisu1 = gff.year_hakja_sisu(syear, Conny);
			if (sisu1[0] > 0)
			{
				hakja_a = "1";
			}
			else
			{
				hakja_a = "0";
			}
			if (sisu1[1] > 0)
			{
				hakja_b = "1";
			}
			else
			{
				hakja_b = "0";
			}
		}

		/// <summary>
		/// Names other than "A" and "B" are returned unchanged, and an unset custom name also falls
		/// back to the letter itself.
		/// </summary>
		private string fix_hakja_pp(string nn, bool sisu)
		{
			if (nn != "A" && nn != "B")
			{
				return nn;
			}
			set_hakjaname_weektable();
			if (nn == "A")
			{
				if (sisu)
				{
					if (hakja_sa != "")
					{
						return hakja_sa;
					}
				}
				else
				{
					if (hakja_na != "")
					{
						return hakja_na;
					}
				}
			}
			else if (nn == "B")
			{
				if (sisu)
				{
					if (hakja_sb != "")
					{
						return hakja_sb;
					}
				}
				else
				{
					if (hakja_nb != "")
					{
						return hakja_nb;
					}
				}
			}
			return nn;

		}

		private void set_hakjaname_weektable()
		{
			// hakja_p_load keeps the four reads to the first call; a result of "error" leaves that
			// field at its existing value.
			if (hakja_p_load == false)
			{
				string astr = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "hakjana");
				if (astr != "error")
				{
					hakja_na = astr;
				}
				astr = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "hakjanb");
				if (astr != "error")
				{
					hakja_nb = astr;
				}
				astr = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "hakjasa");
				if (astr != "error")
				{
					hakja_sa = astr;
				}
				astr = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "hakjasb");
				if (astr != "error")
				{
					hakja_sb = astr;
				}
				hakja_p_load = true;
			}

		}


		public string h_weektable3tg(string syear, string aban, 
			string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
		{
			//주간 시간표 만들기
			if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
			{
				// Without sm_md.mdb an empty string is returned and no connection is opened.
				return "";
			}

			// The subject database file name depends on the term, so each term reads its own sj
			// file.
			string dbn1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
				+ dbpath + "sj" + hakgi + ".mdb";

			string dbn3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
				+ dbpath + "year_table.mdb";

			string dbn7 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
				+ dbpath + "sm_md.mdb";

			System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection(dbn3);
			Conny.Open();
			System.Data.OleDb.OleDbConnection Connym = new System.Data.OleDb.OleDbConnection(dbn7);
			Connym.Open();

			System.Data.OleDb.OleDbConnection Connyj = new System.Data.OleDb.OleDbConnection(dbn1);
			Connyj.Open();

			// The overload takes the term database, year_table.mdb and sm_md.mdb connections in
			// that order.
			string returnstr = h_weektable3tg(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connyj, Conny, Connym);

			Connyj.Close();
			Conny.Close();
			Connym.Close();

			return returnstr;
		}
	}
}
