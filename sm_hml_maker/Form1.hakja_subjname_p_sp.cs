/*
 * Gathers per-year data and chooses a name string for the p_gsisup call, with p_sp as the entry
 * point. p_sp builds the name from syear, joung and a flag in printhml.ini, and fetches per-year
 * count arrays through g_siilsu_get.Form1. It derives two flags from those arrays, may mark
 * entries of hakja_gsisu_hakyun_punp, and passes everything to p_gsisup on the given connection.
 * The other helpers convert subject codes, activity codes, months and hyphenated names;
 * conv_hakja_subjname caches the names for "A" and "B" in instance fields.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// When isjundam is true, "x-y-z" becomes "yx": the second and first parts are swapped and
		/// joined. Input with fewer than three parts gives "". When isjundam is false, sub is
		/// returned unchanged.
		/// </summary>
		private string fix_jundam_suhtablenam(string sub, bool isjundam)
		{
			if (isjundam)
			{
				string[] array = sub.Split(new char[]
				{
					'-'
				});
				if (array.Length >= 3)
				{
					return array[1] + array[0];
				}
				return "";
			}
			else
			{
				return sub;
			}
		}

		/// <summary>
		/// Copies the first year_table row whose anow equals sgno into the row of table subj whose
		/// prim matches. The break means only that first row is used, and no match means no update.
		/// The table name is concatenated into the SQL because a parameter cannot name a table.
		/// </summary>
		private void save_suhp_sgno(string subj, string prim, string sgno, OleDbConnection Connsuh, OleDbConnection Conny)
		{
			OleDbCommand oleDbCommand = new OleDbCommand("Select adate, aweekt, amm, mweek From year_table Where anow = ?", Conny);
			oleDbCommand.Parameters.AddWithValue("@anow", sgno);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				OleDbCommand updateCommand = new OleDbCommand("update " + subj + " set asigim = ?, amd = ?, asigiw = ?, sgno = ?, aweekt = ? where prim = ?", Connsuh);
				// OleDb binds "?" placeholders by position, not by name, so these Add calls must
				// stay in the order of the SET list followed by prim.
				updateCommand.Parameters.AddWithValue("@asigim", oleDbDataReader[2].ToString());
				updateCommand.Parameters.AddWithValue("@amd", oleDbDataReader[0].ToString());
				updateCommand.Parameters.AddWithValue("@asigiw", oleDbDataReader[3].ToString());
				updateCommand.Parameters.AddWithValue("@sgno", sgno);
				updateCommand.Parameters.AddWithValue("@aweekt", oleDbDataReader[1].ToString());
				updateCommand.Parameters.AddWithValue("@prim", prim);
				updateCommand.ExecuteNonQuery();
				break;
			}
			oleDbDataReader.Close();
		}

		private string conv_hakja_subjname(string nn, string syear, int maxlength, bool weektable)
		{
			if (nn != "A" && nn != "B")
			{
				return nn;
			}
			// The names are loaded only while the requested one is empty, and both fields are
			// refilled together. Empty results are replaced by fixed labels, so later calls skip
			// the lookup.
			if ((nn == "A" && this.hakja_subjname_a == "") || (nn == "B" && this.hakja_subjname_b == ""))
			{
				g_siilsu_get.Form1 form = new g_siilsu_get.Form1(1);
				string[] hakja_subjname = form.get_hakja_subjname(syear);
				this.hakja_subjname_a = hakja_subjname[0];
				this.hakja_subjname_b = hakja_subjname[1];
				if (this.hakja_subjname_a == "")
				{
					this.hakja_subjname_a = "학교자율과목 A";
				}
				if (this.hakja_subjname_b == "")
				{
					this.hakja_subjname_b = "학교자율과목 B";
				}
			}
			// When weektable is true, a non-empty hakja_na or hakja_nb takes precedence over the
			// cached name.
			if (weektable)
			{
				this.set_hakjaname_weektable();
			}
			if (nn == "A")
			{
				if (weektable && this.hakja_na != "")
				{
					return this.hakja_na;
				}
				// A maxlength of 0 means no cut. For example, maxlength 3 turns "학교자율과목 A" into
				// "학교자".
				if (maxlength == 0 || this.hakja_subjname_a.Length <= maxlength)
				{
					return this.hakja_subjname_a;
				}
				return this.hakja_subjname_a.Substring(0, maxlength);
			}
			else
			{
				if (nn == "B")
				{
					if (weektable && this.hakja_nb != "")
					{
						return this.hakja_nb;
					}
					if (maxlength == 0 || this.hakja_subjname_b.Length <= maxlength)
					{
						return this.hakja_subjname_b;
					}
					return this.hakja_subjname_b.Substring(0, maxlength);
				}
				return nn;
			}
		}

		/// <summary>
		/// Expands short activity codes into full labels and returns unknown codes unchanged.
		/// </summary>
		private string conv_changyy_jd(string a)
		{
			if (a == "자율")
			{
				return "자율 활동";
			}
			if (a == "동아" || a == "동아리")
			{
				return "동아리 활동";
			}
			if (a == "봉사")
			{
				return "봉사 활동";
			}
			if (a == "진로")
			{
				return "진로 활동";
			}
			if (a == "안전")
			{
				return "안전한 생활";
			}
			return a;
		}

		/// <summary>
		/// Gives a zero-based index with March as 0: "3" gives 0, "12" gives 9, "1" gives 10 and
		/// "2" gives 11. int.Parse throws on non-numeric text.
		/// </summary>
		private int idx_month(string month)
		{
			int num = int.Parse(month);
			if (num == 1)
			{
				return 10;
			}
			if (num == 2)
			{
				return 11;
			}
			return num - 3;
		}

		/// <summary>
		/// Opens its own connection to gsisup.mdb, resolved from the working directory, and closes
		/// it after the work.
		/// </summary>
		public void p_sp(string syear, string joung)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
			oleDbConnection.Open();
			this.p_sp(syear, joung, oleDbConnection);
			oleDbConnection.Close();
		}

		public void p_sp(string syear, string joung, OleDbConnection Conng)
		{
			Cursor.Current = Cursors.WaitCursor;
			string text = "";
			// For example, syear "0" with joung "3" gives "sp3ac", while syear "2" gives "sp3c".
			// An ini value of "1" then appends "y".
			if (syear == "0")
			{
				text = "sp" + joung + "ac";
			}
			else
			{
				text = "sp" + joung + "c";
			}
			if (IniControl.getIni(".\\printhml.ini", "printform", "nohakgisisu") == "1")
			{
				text += "y";
			}
			bool flag = false;
			bool flag2 = false;
			string[] nsmok_i = null;
			string[] okind_i = null;
			string[] bigo_i = null;
			string[] nbigo_i = null;
			List<int>[][] array = new g_siilsu_get.Form1(1).get_school_sisu_hakja_hakgi_hakyungun_allhakyun2(syear, ref nsmok_i, ref okind_i, ref bigo_i, ref nbigo_i);
			if (syear == "0")
			{
				// syear "0" covers six years. For each year, the entries [i][4][0] and [i][4][1]
				// set flag and flag2.
				for (int i = 0; i < 6; i++)
				{
					if (array[i][4][0] > 0)
					{
						flag = true;
					}
					if (array[i][4][1] > 0)
					{
						flag2 = true;
					}
					// For joung "8", indices 0, 2 and 4 test rows 0 and 1, and the other indices
					// test rows 2 and 3. A positive count sets the entry to 1, and nothing here
					// resets it.
					if (joung == "8")
					{
						if (i == 0 || i == 2 || i == 4)
						{
							if (array[i][0][0] > 0 || array[i][0][1] > 0 || array[i][1][0] > 0 || array[i][1][1] > 0)
							{
								this.hakja_gsisu_hakyun_punp[i] = 1;
							}
						}
						else if (array[i][2][0] > 0 || array[i][2][1] > 0 || array[i][3][0] > 0 || array[i][3][1] > 0)
						{
							this.hakja_gsisu_hakyun_punp[i] = 1;
						}
					}
				}
			}
			else
			{
				// Turns syear into a zero-based index, so "2" gives 1.
				int num = int.Parse(syear) - 1;
				if (array[num][4][0] > 0)
				{
					flag = true;
				}
				if (array[num][4][1] > 0)
				{
					flag2 = true;
				}
				if (joung == "8")
				{
					if (num == 0 || num == 2 || num == 4)
					{
						if (array[num][0][0] > 0 || array[num][0][1] > 0 || array[num][1][0] > 0 || array[num][1][1] > 0)
						{
							this.hakja_gsisu_hakyun_punp[num] = 1;
						}
					}
					else if (array[num][2][0] > 0 || array[num][2][1] > 0 || array[num][3][0] > 0 || array[num][3][1] > 0)
					{
						this.hakja_gsisu_hakyun_punp[num] = 1;
					}
				}
			}
			// For joung other than "8" and "9", the name gets "_h2" when both flags are set and
			// "_h1" when only one is.
			if (!(joung == "9") && !(joung == "8"))
			{
				if (flag && flag2)
				{
					text += "_h2";
				}
				else if (flag || flag2)
				{
					text += "_h1";
				}
			}
			this.p_gsisup(text, syear, joung, flag, flag2, array, nsmok_i, okind_i, bigo_i, nbigo_i, Conng);
			Cursor.Current = Cursors.Default;
		}
	}
}
