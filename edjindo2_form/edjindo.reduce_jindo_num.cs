/*
 * Rewrites the lesson rows of one subject table in a Jet (Access) database so that the table ends
 * up with fewer or more rows. The wrappers open sj1.mdb, or sj2.mdb when ahakgi is "2". They read
 * every row of the table named subjj, ordered by sno, into three parallel lists: ssub, a レ-joined
 * record of the other columns, and ayoung. They pass these lists to reduce_jindo_num or
 * multifly_jindo_num, which edit them in place. They then delete the whole table and reinsert
 * every row whose ssub is not "ヲヲ", renumbering sno from 1. Every index addresses all three lists,
 * so they must keep the same length and order.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form
{
	public sealed partial class edjindo : Form
	{
		/// <summary>
		/// Returns 13 strings: the unchanged row as sdan, ssub, joined record and ayoung, then two
		/// derived rows of four values each, then sno minus one. The second derived row's record
		/// has the ◆재구성(증배) marker in place of stjun. If get_continue_nae_chasi splits on 'ロ' into
		/// ["X", "3"], the two names are ssub and "X -4-". Otherwise ssub "Y" yields "Y -1-" and "Y
		/// -2-". int.Parse throws if sno or that second part is not numeric.
		/// </summary>
		private List<string> get_mm_nae2(string sno, string sdan, string ssub, string sgs, string sgt, string sjun, string stjun, string ayoung, string sp_t, string sp3)
		{
			List<string> list = new List<string>(13);
			list.Add(sdan);
			list.Add(ssub);
			list.Add(sdan + "レ" + sgs + "レ" + sgt + "レ" + sjun + "レ" + stjun + "レ" + sp_t + "レ" + sp3);
			list.Add(ayoung);
			string item = "";
			string item2 = "";
			string[] array = SubjectNameHelper.get_continue_nae_chasi(ssub).Split('ロ');
			if (array.Length >= 2)
			{
				int num = int.Parse(array[1]) + 1;
				item = ssub;
				item2 = array[0] + " -" + num + "-";
			}
			else
			{
				item = ssub + " -1-";
				item2 = ssub + " -2-";
			}
			list.Add(sdan);
			list.Add(item);
			list.Add(sdan + "レ" + sgs + "レ" + sgt + "レ" + sjun + "レ" + stjun + "レ" + sp_t + "レ" + sp3);
			list.Add(ayoung);
			list.Add(sdan);
			list.Add(item2);
			list.Add(sdan + "レ" + sgs + "レ" + sgt + "レ" + sjun + "レ◆재구성(증배)レ" + sp_t + "レ" + sp3);
			list.Add(ayoung);
			int num2 = int.Parse(sno) - 1;
			list.Add(num2.ToString());
			return list;
		}

		/// <summary>
		/// Strips a trailing "-1-" and any whitespace before it, so "Foo -1-" becomes "Foo". Names
		/// shorter than 4 characters are returned as given, so "-1-" alone is left unchanged. The
		/// empty char array passed to TrimEnd trims whitespace.
		/// </summary>
		private string fix_yunchasi_one(string nn)
		{
			if (nn.Length < 4)
			{
				return nn;
			}
			if (nn.Substring(nn.Length - 3) == "-1-")
			{
				return nn.Substring(0, nn.Length - 3).TrimEnd(new char[0]);
			}
			return nn;
		}

		/// <summary>
		/// Prefixes the ◆재구성(감축) remark. An empty remark gives the marker alone, and "abc" gives
		/// "◆재구성(감축), abc".
		/// </summary>
		private string get_bigo_reduce(string nn)
		{
			if (nn == "")
			{
				return "◆재구성(감축)";
			}
			return "◆재구성(감축), " + nn;
		}

		/// <summary>
		/// Maps "바" to 0 and "슬" to 1. Every other value, including "즐" and null, maps to 2.
		/// </summary>
		private int get_idx_bsj(string s)
		{
			if (s == "바")
			{
				return 0;
			}
			if (s == "슬")
			{
				return 1;
			}
			return 2;
		}

		/// <summary>
		/// Swaps each position in turn with a position drawn from the whole list. The list is
		/// reordered in place, and the seed is the current tick count cast to int.
		/// </summary>
		private void set_random_arry(List<string> alist)
		{
			Random random = new Random((int)DateTime.Now.Ticks);
			for (int num = 0; num < alist.Count; num++)
			{
				int index = random.Next(alist.Count);
				string value = alist[num];
				alist[num] = alist[index];
				alist[index] = value;
			}
		}

		/// <summary>
		/// Returns false when daminjae_num is -1, or when fewer than daminjae_num candidate rows
		/// carry one of the two labels. Otherwise it returns true. It changes no data.
		/// </summary>
		public bool auto_reduce_tonghap_sj_old(int ahakgi, int daminjae_num, OleDbConnection Conn_sj, OleDbConnection Conny)
		{
			if (daminjae_num == -1)
			{
				return false;
			}
			bool result = true;
			// st2 of the u1 = '2' row is the ano boundary between the two terms. It goes into the
			// next query as a bare number. If no such row exists, reading column 0 throws.
			OleDbCommand oleDbCommand = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			oleDbDataReader.Read();
			string text = oleDbDataReader[0].ToString();
			oleDbDataReader.Close();
			List<string> list = new List<string>(200);
			List<string> list2 = new List<string>(200);
			string cmdText = "Select asubj, ano, sjg From year_table Where ano < " + text + " and ailsu in ('1', '5') and asubj in ('바', '슬', '즐')";
			if (ahakgi == 2)
			{
				cmdText = "Select asubj, ano, sjg From year_table Where ano >= " + text + " and ailsu in ('1', '5') and asubj in ('바', '슬', '즐')";
			}
			OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, Conn_sj);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				// Only rows with an empty sjg are counted. Their ano values set how many 통 rows
				// are examined below.
				if (oleDbDataReader[2].ToString() == "")
				{
					list.Add(oleDbDataReader[0].ToString());
					list2.Add(oleDbDataReader[1].ToString());
				}
			}
			oleDbDataReader.Close();
			int num = 0;
			List<string> list3 = new List<string>(50);
			cmdText = "Select ayoung, sgno, sp_i, sp1, sdan From 통 order by sno";
			OleDbCommand oleDbCommand3 = new OleDbCommand(cmdText, Conny);
			oleDbDataReader = oleDbCommand3.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				// Takes rows where both sp_i and sp1 are empty, storing ayoungレsdan. It stops once
				// as many rows are collected as there were matching year_table rows.
				if (!(oleDbDataReader[2].ToString() != "") && !(oleDbDataReader[3].ToString() != ""))
				{
					if (num >= list2.Count)
					{
						break;
					}
					list3.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[4].ToString());
					num++;
				}
			}
			oleDbDataReader.Close();
			List<string> list4 = new List<string>(50);
			for (int num2 = list3.Count - 1; num2 >= 0; num2--)
			{
				string[] array = list3[num2].Split('レ');
				// Spaces are removed before the label comparison, so "학기말 총정리" also matches.
				string text2 = array[1].Replace(" ", "");
				if (text2 == "학기말총정리" || text2 == "담임재량")
				{
					list4.Add(array[0]);
				}
			}
			if (list4.Count < daminjae_num)
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Appends cnum identical rows to the three lists, keeping them in step. The record has six
		/// empty fields after the label, giving the seven-field layout that has no sgno. A cnum of
		/// zero or less adds nothing.
		/// </summary>
		public void add_damimjaerang(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string youngyuk, int cnum)
		{
			string item = "한 학기 동안 배운 내용 총정리하기";
			string item2 = "학기말 총정리レレレレレレ";
			for (int i = 0; i < cnum; i++)
			{
				jindo_list_n.Add(item);
				jindo_list_a.Add(item2);
				jindo_list_y.Add(youngyuk);
			}
		}

		/// <summary>
		/// Any ahakgi other than "2" uses sj1.mdb. The connection is opened here and closed after
		/// the inner overload returns.
		/// </summary>
		public int reduce_jindo_num_raper(int jinnum, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, int maxjindo_index)
		{
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
			if (ahakgi == "2")
			{
				connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
			}
			OleDbConnection connection = new OleDbConnection(connectionString);
			connection.Open();
			int result = reduce_jindo_num_raper(jinnum, isyoungyuk, fix_consj, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, maxjindo_index, connection);
			connection.Close();
			return result;
		}

		public int reduce_jindo_num_raper(int jinnum, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, int maxjindo_index, OleDbConnection Conn_sj)
		{
			SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, subjj);
			List<string> list = new List<string>(300);
			List<string> list2 = new List<string>(300);
			List<string> list3 = new List<string>(300);
			// Column order matters: indexes 0 to 11 are sdan, ssub, sgs, sgt, sjun, stjun, sp_t,
			// sp3, ayoung, sgno, sp1 and sp_i. The write-back below depends on this order.
			string cmdText = "Select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp1, sp_i From " + subjj + " order by sno";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn_sj);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				list.Add(oleDbDataReader[1].ToString());
				// When sp1 is "g", the record gets 9 fields ending in sgno and "g". When sp1 is
				// not "g" but sp_i is set, it gets 9 fields ending in sgno and sp_i. Otherwise it
				// gets 7 fields. In sgs and sgt, "∼" is replaced with "~".
				if (oleDbDataReader[10].ToString() == "g")
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString() + "レ" + oleDbDataReader[9].ToString() + "レ" + oleDbDataReader[10].ToString());
				}
				else if (oleDbDataReader[11].ToString() != "")
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString() + "レ" + oleDbDataReader[9].ToString() + "レ" + oleDbDataReader[11].ToString());
				}
				else
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString());
				}
				list3.Add(oleDbDataReader[8].ToString());
			}
			oleDbDataReader.Close();
			// -1 means every loaded row may be considered.
			int num = maxjindo_index;
			if (num == -1)
			{
				num = list.Count;
			}
			// The lists are changed in place. Rows marked "ヲヲ" in ssub are dropped on write-back.
			reduce_jindo_num(jinnum, list, list2, list3, isyoungyuk, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, Conn_sj, fix_consj, num);
			// Every row is deleted and then reinserted from the lists.
			cmdText = "delete from " + subjj;
			OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, Conn_sj);
			oleDbCommand2.ExecuteNonQuery();
			int num2 = 0;
			int num3 = 1;
			for (int i = 0; i < list.Count; i++)
			{
				string text = list[i];
				string[] array = list2[i].Split('レ');
				// Rows marked "ヲヲ" are skipped and counted, and num3 renumbers the rest without
				// gaps. For five rows with the third marked, the table gets sno 1 to 4 and the
				// method returns 1.
				if (text != "ヲヲ")
				{
					// A 9-field record whose last field is "g" writes that field to sp1. Any other
					// 9-field record writes it to sp_i. A 7-field record leaves sgno, sp1 and sp_i
					// out. Single quotes are doubled inside every literal.
					if (array.Length == 9)
					{
						if (array[8] == "g")
						{
							cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp1) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "', '" + array[7].Replace("'", "''") + "', '" + array[8].Replace("'", "''") + "')";
						}
						else
						{
							cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp_i) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "', '" + array[7].Replace("'", "''") + "', '" + array[8].Replace("'", "''") + "')";
						}
					}
					else
					{
						cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "')";
					}
					oleDbCommand2 = new OleDbCommand(cmdText, Conn_sj);
					oleDbCommand2.ExecuteNonQuery();
					num3++;
				}
				else
				{
					num2++;
				}
			}
			return num2;
		}

		/// <summary>
		/// Considers every row by passing the list's full count as maxjindo_index.
		/// </summary>
		public int reduce_jindo_num(int jinnum, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, OleDbConnection Conn_sj, bool con_4ok)
		{
			return reduce_jindo_num(jinnum, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, Conn_sj, con_4ok, jindo_list_n.Count);
		}

		/// <summary>
		/// Chooses up to jinnum candidates of the form "indexコpayload", where the index part comes
		/// from conv_three. It works through tiers that each run only when the earlier ones fall
		/// short. It then applies each candidate with reduce_selected_jindo_remark and returns how
		/// many succeeded. list holds chosen candidates, list2 the current tier's candidates, list4
		/// the claimed row indexes, and list5 a fallback used only when con_4ok is set. It returns
		/// -1 when too few are found and goanywhere is false.
		/// </summary>
		public int reduce_jindo_num(int jinnum, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, OleDbConnection Conn_sj, bool con_4ok, int maxjindo_index)
		{
			if (maxjindo_index == -1)
			{
				maxjindo_index = jindo_list_n.Count;
			}
			int num = 0;
			List<string> list = new List<string>(jinnum);
			List<string> list2 = new List<string>(jinnum);
			List<string> list3 = new List<string>(jinnum);
			List<int> list4 = new List<int>(jinnum);
			List<string> list5 = new List<string>(jinnum);
			// Opened for the recommendation and merge calls below. It is closed on both exits, the
			// -1 return and the normal path.
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
			oleDbConnection.Open();
			// Rows already handled by earlier cutting, plus those from get_jujae_tonghap_idx, are
			// claimed up front so no tier picks them again.
			list4 = search_index_cutting_done(-1, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ahakgi, ayearr, one_youngyuk, Conn_sj);
			list4.AddRange(get_jujae_tonghap_idx(subjj, true, Conn_sj));
			list2.Clear();
			string[] array = new string[2] { "학기말총정리", "한학기동안배운내용총정리하기" };
			string[] array2 = new string[2] { "담임재량", "심화보충학습" };
			for (int i = 0; i < maxjindo_index; i++)
			{
				// With isyoungyuk set and one_youngyuk not "0", only rows whose ayoung equals
				// one_youngyuk are considered. The same filter appears in later tiers.
				if (isyoungyuk && jindo_list_y[i] != one_youngyuk && one_youngyuk != "0")
				{
					continue;
				}
				string text = jindo_list_a[i].Split('レ')[0].Replace(" ", "");
				string text2 = jindo_list_n[i].Replace(" ", "");
				// Tier 1 takes rows whose sdan and ssub, spaces removed, match either label pair.
				// Their payload is "ロ", the value later tiers use for a single row with no merged
				// text.
				if (array[0] == text && array[1] == text2 || array2[0] == text && array2[1] == text2)
				{
					list2.Add(conv_three(i) + "コロ");
					list4.Add(i);
				}
			}
			// Each tier ends the same way. If the tier fills the quota, its full list goes to
			// kjuclass.Form1.random_arry and only jinnum minus list.Count entries are taken. For
			// example, with jinnum 5, 2 already chosen and 6 new candidates, the first 3 are
			// taken. Otherwise every new candidate is taken and the next tier runs.
			if (list.Count + list2.Count >= jinnum)
			{
				kjuclass.Form1.random_arry = list2;
				int num7 = jinnum - list.Count;
				for (int j = 0; j < num7; j++)
				{
					list.Add(list2[j]);
				}
			}
			else
			{
				for (int k = 0; k < list2.Count; k++)
				{
					list.Add(list2[k]);
				}
				list2.Clear();
				// Tier 2 uses search_index_nae_multify_done entries of the form "indexコpayload".
				// The youngyuk filter reads the second 'ヲ'-separated part of the payload.
				List<string> list8 = search_index_nae_multify_done(maxjindo_index, jindo_list_n, jindo_list_a, jindo_list_y, subjj, ahakgi, ayearr, Conn_sj);
				for (int l = 0; l < list8.Count; l++)
				{
					string[] array3 = list8[l].Split('コ');
					int num8 = int.Parse(array3[0]);
					if (list4.Contains(num8) || (isyoungyuk && array3[1].Split('ヲ')[1] != one_youngyuk && one_youngyuk != "0"))
					{
						continue;
					}
					list2.Add(conv_three(num8) + "コ" + array3[1]);
					list4.Add(num8);
					// A payload other than "ロ" covers two rows, so the following index is claimed
					// too.
					if (array3[1] != "ロ")
					{
						list4.Add(num8 + 1);
					}
				}
				if (list.Count + list2.Count >= jinnum)
				{
					kjuclass.Form1.random_arry = list2;
					int num9 = jinnum - list.Count;
					for (int m = 0; m < num9; m++)
					{
						list.Add(list2[m]);
					}
				}
				else
				{
					for (int n = 0; n < list2.Count; n++)
					{
						list.Add(list2[n]);
					}
					list2.Clear();
					list3 = new List<string>();
					// Tier 3 takes recommendations through sjall.mdb. list3 is filled by reference
					// in step with list8, and its entry is appended after "ム".
					list8 = search_db_recommand_cutting_nae(maxjindo_index, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ayearr, one_youngyuk, 0, ref list3, oleDbConnection);
					for (int num10 = 0; num10 < list8.Count; num10++)
					{
						string[] array4 = list8[num10].Split('コ');
						int num11 = int.Parse(array4[0]);
						if (!list4.Contains(num11))
						{
							list2.Add(conv_three(num11) + "コ" + array4[1] + "ム" + list3[num10]);
							list4.Add(num11);
							if (array4[1] != "ロ")
							{
								list4.Add(num11 + 1);
							}
						}
					}
					if (list.Count + list2.Count >= jinnum)
					{
						kjuclass.Form1.random_arry = list2;
						int num12 = jinnum - list.Count;
						for (int num13 = 0; num13 < num12; num13++)
						{
							list.Add(list2[num13]);
						}
					}
					else
					{
						for (int num14 = 0; num14 < list2.Count; num14++)
						{
							list.Add(list2[num14]);
						}
						list2.Clear();
						// Tier 4 uses the first list from select_con_max_jindo, shifted down by
						// one to the row before. That row is claimed even if the merge fails, so
						// later tiers skip it.
						List<int>[] array5 = select_con_max_jindo(maxjindo_index, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, one_youngyuk);
						List<int> list9 = array5[0];
						List<int> list10 = array5[1];
						for (int num15 = 0; num15 < list9.Count; num15++)
						{
							int num16 = list9[num15] - 1;
							if (list4.Contains(num16))
							{
								continue;
							}
							if (sj_can_make_one(num16, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null))
							{
								list4.Add(num16);
								// "ロ" from make_one_naeyoung means the two rows could not be
								// merged. No candidate is made, and the next row stays unclaimed.
								string text3 = make_one_naeyoung(jindo_list_n[num16], jindo_list_n[num16 + 1], maxlength, subjj, ayearr, true, cutok, oleDbConnection);
								if (text3 != "ロ")
								{
									list2.Add(conv_three(num16) + "コ" + text3);
									list4.Add(num16 + 1);
									// Runs when con_4ok is set, the row's number from
									// get_continue_nae_chasi is 4 or more, the next row's number
									// is exactly one higher, and a previous row exists. It stores
									// a fallback that targets the previous row with the same
									// merged text. For numbers 4 and 5 at rows 10 and 11, the
									// entry is conv_three(4)レconv_three(9)コtext.
									if (con_4ok && int.Parse(SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[num16]).Split('ロ')[1]) >= 4 && int.Parse(SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[num16 + 1]).Split('ロ')[1]) == int.Parse(SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[num16]).Split('ロ')[1]) + 1 && num16 - 1 >= 0)
									{
										list5.Add(conv_three(int.Parse(SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[num16]).Split('ロ')[1])) + "レ" + conv_three(num16 - 1) + "コ" + text3);
									}
								}
							}
						}
						if (list.Count + list2.Count >= jinnum)
						{
							kjuclass.Form1.random_arry = list2;
							int num17 = jinnum - list.Count;
							for (int num18 = 0; num18 < num17; num18++)
							{
								list.Add(list2[num18]);
							}
						}
						else
						{
							for (int num19 = 0; num19 < list2.Count; num19++)
							{
								list.Add(list2[num19]);
							}
							// The second list from select_con_max_jindo is claimed only when tier
							// 4 falls short, so tiers 5 to 7 skip those rows.
							foreach (int item in list10)
							{
								list4.Add(item);
							}
							list2.Clear();
							// Tier 5 takes rows whose ssub contains any of these words. The row
							// loop stops one short of maxjindo_index, so index + 1 always exists
							// for the merge.
							string[] array6 = new string[18]
							{
								"심화", "단원", "평가", "다시", "복습", "공부", "미리", "보충", "놀이마당", "체험마당",
								"학습주제", "되돌아", "정리", "재량", "담임", "확인", "도입", "마무리"
							};
							for (int num20 = 0; num20 < maxjindo_index - 1; num20++)
							{
								if (!list4.Contains(num20))
								{
									string text4 = jindo_list_n[num20];
									for (int num21 = 0; num21 < array6.Length; num21++)
									{
										if (!text4.Contains(array6[num21]))
										{
											continue;
										}
										// Only the first matching word counts. Each break here
										// leaves the word loop only, so the scan moves on to the
										// next row.
										list4.Add(num20);
										if (!sj_can_make_one(num20, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null))
										{
											break;
										}
										string text5 = make_one_naeyoung(jindo_list_n[num20], jindo_list_n[num20 + 1], maxlength, subjj, ayearr, false, cutok, oleDbConnection);
										if (!(text5 == "ロ"))
										{
											list2.Add(conv_three(num20) + "コ" + text5);
											list4.Add(num20 + 1);
											break;
										}
										break;
									}
								}
							}
							if (list.Count + list2.Count >= jinnum)
							{
								kjuclass.Form1.random_arry = list2;
								int num22 = jinnum - list.Count;
								for (int num23 = 0; num23 < num22; num23++)
								{
									list.Add(list2[num23]);
								}
							}
							else
							{
								for (int num24 = 0; num24 < list2.Count; num24++)
								{
									list.Add(list2[num24]);
								}
								list2.Clear();
								// Tier 6 takes rows whose record has a non-empty seventh field
								// (sp3). Each break here leaves the row loop, so this tier tries
								// at most one row and yields at most one candidate.
								for (int num25 = 0; num25 < maxjindo_index - 1; num25++)
								{
									if (!list4.Contains(num25))
									{
										string[] array7 = jindo_list_a[num25].Split('レ');
										if (array7.Length > 6 && !(array7[6] == ""))
										{
											list4.Add(num25);
											if (!sj_can_make_one(num25, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null))
											{
												break;
											}
											string text6 = make_one_naeyoung(jindo_list_n[num25], jindo_list_n[num25 + 1], maxlength, subjj, ayearr, false, cutok, oleDbConnection);
											if (!(text6 == "ロ"))
											{
												list2.Add(conv_three(num25) + "コ" + text6);
												list4.Add(num25 + 1);
												break;
											}
											break;
										}
									}
								}
								if (list.Count + list2.Count >= jinnum)
								{
									kjuclass.Form1.random_arry = list2;
									int num26 = jinnum - list.Count;
									for (int num27 = 0; num27 < num26; num27++)
									{
										list.Add(list2[num27]);
									}
								}
								else
								{
									for (int num28 = 0; num28 < list2.Count; num28++)
									{
										list.Add(list2[num28]);
									}
									list2.Clear();
									// This is the last merge tier and tries every unclaimed row.
									// A merged pair claims both rows, so a pair found here cannot
									// overlap a later one.
									for (int num35 = 0; num35 < maxjindo_index - 1; num35++)
									{
										if (!list4.Contains(num35))
										{
											// The row is claimed before the attempt, so a failed
											// row is not retried.
											list4.Add(num35);
											if (sj_can_make_one(num35, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null))
											{
												string text7 = make_one_naeyoung(jindo_list_n[num35], jindo_list_n[num35 + 1], maxlength, subjj, ayearr, false, cutok, oleDbConnection);
												if (text7 != "ロ")
												{
													list2.Add(conv_three(num35) + "コ" + text7);
													list4.Add(num35 + 1);
												}
											}
										}
									}
									if (list.Count + list2.Count >= jinnum)
									{
										kjuclass.Form1.random_arry = list2;
										int num36 = jinnum - list.Count;
										for (int num37 = 0; num37 < num36; num37++)
										{
											list.Add(list2[num37]);
										}
									}
									else
									{
										for (int num38 = 0; num38 < list2.Count; num38++)
										{
											list.Add(list2[num38]);
										}
										// The con_4ok fallbacks are sorted and reversed, so they
										// are added in descending key order. Only the "indexコtext"
										// part after 'レ' is kept. Extra entries are trimmed below.
										if (con_4ok)
										{
											list5.Sort();
											list5.Reverse();
											for (int num39 = 0; num39 < list5.Count; num39++)
											{
												list.Add(list5[num39].Split('レ')[1]);
											}
										}
										// Returns -1 before any candidate is applied with
										// reduce_selected_jindo_remark.
										if (list.Count < jinnum && !goanywhere)
										{
											oleDbConnection.Close();
											return -1;
										}
									}
								}
							}
						}
					}
				}
			}
			oleDbConnection.Close();
			// num40 is the smaller of jinnum and the number found. When list.Count exceeds jinnum,
			// the surplus is removed.
			int num40 = jinnum;
			if (list.Count < jinnum)
			{
				num40 = list.Count;
			}
			else if (list.Count > jinnum)
			{
				list.RemoveRange(jinnum, list.Count - jinnum);
			}
			// Sorting then reversing applies candidates in descending string order of their index
			// keys.
			list.Sort();
			list.Reverse();
			for (int num41 = 0; num41 < num40; num41++)
			{
				string[] array8 = list[num41].Split('コ');
				// The part before 'コ' is the row index, and the part after it is the payload
				// passed on.
				if (reduce_selected_jindo_remark(jindo_list_n, jindo_list_a, jindo_list_y, array8[1], int.Parse(array8[0]), isyoungyuk, subjj, ahakgi, true, Conn_sj))
				{
					num++;
				}
			}
			string text8 = "한 학기 동안 배운 내용 총정리하기";
			string text9 = "학기말 총정리";
			string text10 = "담임 재량";
			List<string> snlog_arry_all_void2 = new List<string>(20);
			List<string> snlog_arry_all_void3 = new List<string>(20);
			// Collects sdanレbase-name pairs, skipping "ヲヲ" rows, the term-end text rows, and the
			// two labels written with spaces. A pair seen a second time goes into the duplicates
			// list once.
			for (int num42 = 0; num42 < jindo_list_n.Count; num42++)
			{
				if (jindo_list_n[num42] != "ヲヲ" && jindo_list_n[num42] != text8)
				{
					string text11 = jindo_list_a[num42].Split('レ')[0];
					string continue_nae = SubjectNameHelper.get_continue_nae(jindo_list_n[num42]);
					string item = text11 + "レ" + continue_nae;
					if (!(text11 == text9) && !(text11 == text10))
					{
						if (!snlog_arry_all_void2.Contains(item))
						{
							snlog_arry_all_void2.Add(item);
						}
						else if (!snlog_arry_all_void3.Contains(item))
						{
							snlog_arry_all_void3.Add(item);
						}
					}
				}
			}
			// Gives every row of each duplicated pair a number from 1 in list order. For example,
			// three rows with base "A" in the same sdan become "A -1-", "A -2-" and "A -3-".
			for (int num43 = 0; num43 < snlog_arry_all_void3.Count; num43++)
			{
				int num44 = 1;
				string[] array9 = snlog_arry_all_void3[num43].Split('レ');
				for (int num45 = 0; num45 < jindo_list_n.Count; num45++)
				{
					if (!(jindo_list_a[num45].Split('レ')[0] == array9[0]))
					{
						continue;
					}
					string continue_nae2 = SubjectNameHelper.get_continue_nae(jindo_list_n[num45]);
					if (continue_nae2 == array9[1])
					{
						string text12 = continue_nae2 + " -" + num44 + "-";
						jindo_list_n[num45] = text12;
						num44++;
					}
				}
			}
			// The count of candidates that reduce_selected_jindo_remark reported as applied.
			return num;
		}

		/// <summary>
		/// Works like the reduce wrapper. Any ahakgi other than "2" uses sj1.mdb.
		/// </summary>
		public int multifly_jindo_num_raper(int jinnum, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, int maxjindo_index)
		{
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
			if (ahakgi == "2")
			{
				connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
			}
			OleDbConnection connection = new OleDbConnection(connectionString);
			connection.Open();
			int result = multifly_jindo_num_raper(jinnum, isyoungyuk, fix_consj, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, maxjindo_index, connection);
			connection.Close();
			return result;
		}

		/// <summary>
		/// Loads, edits and rewrites the table exactly as the reduce overload does. It passes
		/// fix_consj to multifly_jindo_num and returns that method's result.
		/// </summary>
		public int multifly_jindo_num_raper(int jinnum, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, int maxjindo_index, OleDbConnection Conn_sj)
		{
			List<string> list = new List<string>(300);
			List<string> list2 = new List<string>(300);
			List<string> list3 = new List<string>(300);
			string cmdText = "Select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp1, sp_i From " + subjj + " order by sno";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, Conn_sj);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				list.Add(oleDbDataReader[1].ToString());
				if (oleDbDataReader[10].ToString() == "g")
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString() + "レ" + oleDbDataReader[9].ToString() + "レ" + oleDbDataReader[10].ToString());
				}
				else if (oleDbDataReader[11].ToString() != "")
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString() + "レ" + oleDbDataReader[9].ToString() + "レ" + oleDbDataReader[11].ToString());
				}
				else
				{
					list2.Add(oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[2].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[3].ToString().Replace("∼", "~") + "レ" + oleDbDataReader[4].ToString() + "レ" + oleDbDataReader[5].ToString() + "レ" + oleDbDataReader[6].ToString() + "レ" + oleDbDataReader[7].ToString());
				}
				list3.Add(oleDbDataReader[8].ToString());
			}
			oleDbDataReader.Close();
			int num = maxjindo_index;
			if (num == -1)
			{
				num = list.Count;
			}
			// The three lists are edited in place before the table is rewritten.
			int result = multifly_jindo_num(jinnum, list, list2, list3, isyoungyuk, fix_consj, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, Conn_sj, num);
			// The whole table is replaced. "ヲヲ" rows are dropped, and sno is renumbered from 1 in
			// list order.
			cmdText = "delete from " + subjj;
			OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, Conn_sj);
			oleDbCommand2.ExecuteNonQuery();
			int num2 = 0;
			int num3 = 1;
			for (int i = 0; i < list.Count; i++)
			{
				string text = list[i];
				string[] array = list2[i].Split('レ');
				if (text != "ヲヲ")
				{
					if (array.Length == 9)
					{
						if (array[8] == "g")
						{
							cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp1) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "', '" + array[7].Replace("'", "''") + "', '" + array[8].Replace("'", "''") + "')";
						}
						else
						{
							cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp_i) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "', '" + array[7].Replace("'", "''") + "', '" + array[8].Replace("'", "''") + "')";
						}
					}
					else
					{
						cmdText = "insert into " + subjj + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung) values (" + num3.ToString() + ", '" + array[0].Replace("'", "''") + "', '" + text.Replace("'", "''") + "', '" + array[1].Replace("'", "''") + "', '" + array[2].Replace("'", "''") + "', '" + array[3].Replace("'", "''") + "', '" + array[4].Replace("'", "''") + "', '" + array[5].Replace("'", "''") + "', '" + array[6].Replace("'", "''") + "', '" + list3[i].Replace("'", "''") + "')";
					}
					oleDbCommand2 = new OleDbCommand(cmdText, Conn_sj);
					oleDbCommand2.ExecuteNonQuery();
					num3++;
				}
				else
				{
					num2++;
				}
			}
			return result;
		}
	}
}
