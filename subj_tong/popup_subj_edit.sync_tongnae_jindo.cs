/*
 * Keeps per-subject lesson tables in two Jet databases in step with a shared table named tongnae,
 * where a subject row's sp_i column holds the seno of the tongnae row it came from. The overloads
 * of fix_jujaetong_subj_jindo_new all funnel into the five-argument version, which deletes linked
 * rows and reinserts them from tongnae, then renumbers sno from 1. Other methods copy fields
 * between the two sides, swap row order to match tongnae's sgno, or give duplicate lesson titles a
 * running number. The form fields ayear, hakgi and subjarr_tong are shared state, and ayear is
 * read from usd.ini when it is still empty. A few helpers serve the form itself: the help button,
 * a random sample row from changche.mdb, and merging two grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.subj_tong
{
	public partial class popup_subj_edit : System.Windows.Forms.Form
	{
		/// <summary>
		/// For each subject table, copies a linked row's fields onto the tongnae row whose seno
		/// equals its sp_i. Date, weekday and period come from year_table on Conny, looked up by
		/// the row's sgno. Returns true if at least one tongnae row was updated.
		/// </summary>
		private bool syngc_subj_from_sj_to_tongnae_except_sgno(OleDbConnection ConnSj, OleDbConnection Conny, bool search_tong, string subj)
		{
			// An ayear of "0" turns off syncing entirely.
			if (ayear == "0")
			{
				return false;
			}
			// Splitting "" gives a single empty entry, so the empty case is replaced with the
			// form's default subject list.
			string[] array = subj.Split(',');
			if (subj == "")
			{
				array = subjarr_tong;
			}
			bool result = false;
			OleDbConnection oleDbConnection = ConnSj;
			string[] array2 = array;
			foreach (string text in array2)
			{
				// Only rows already linked to tongnae, meaning sp_i is set, take part. Columns are
				// read by position below, so this select order must match the update text.
				OleDbCommand oleDbCommand = new OleDbCommand("Select sgno, sp_i, sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, sp3  From " + text + " where sp_i is not null", oleDbConnection);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					string text2 = "";
					string str = "";
					string str2 = "";
					// year_table is keyed by anow, matched against the row's sgno. With no match,
					// text2 stays empty and the row is skipped.
					OleDbCommand oleDbCommand2 = new OleDbCommand("Select adate, aday, achasi From year_table Where anow = '" + oleDbDataReader[0].ToString() + "'", Conny);
					OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
					if (oleDbDataReader2.HasRows)
					{
						oleDbDataReader2.Read();
						text2 = oleDbDataReader2[0].ToString();
						str = oleDbDataReader2[1].ToString();
						str2 = oleDbDataReader2[2].ToString();
					}
					oleDbDataReader2.Close();
					if (text2 != "")
					{
						// Apart from sno and aweekt, text values have single quotes doubled so
						// they fit inside the quoted literals.
						string cmdText = "update tongnae set mmdd ='" + text2 + "', yuil ='" + str + "', gyosi ='" + str2 + "' , sno = " + oleDbDataReader[2].ToString() + " , sdan ='" + oleDbDataReader[3].ToString().Replace("'", "''") + "', ssub ='" + oleDbDataReader[4].ToString().Replace("'", "''") + "', scs ='" + oleDbDataReader[5].ToString().Replace("'", "''") + "', sct ='" + oleDbDataReader[6].ToString().Replace("'", "''") + "', sgs ='" + oleDbDataReader[7].ToString().Replace("'", "''") + "', sgt ='" + oleDbDataReader[8].ToString().Replace("'", "''") + "', sjun ='" + oleDbDataReader[9].ToString().Replace("'", "''") + "', stjun ='" + oleDbDataReader[10].ToString().Replace("'", "''") + "', sil ='" + oleDbDataReader[11].ToString().Replace("'", "''") + "', aweekt ='" + oleDbDataReader[12].ToString() + "', ayoung ='" + oleDbDataReader[13].ToString().Replace("'", "''") + "', sp_t ='" + oleDbDataReader[14].ToString().Replace("'", "''") + "', sp3 ='" + oleDbDataReader[15].ToString().Replace("'", "''") + "' where seno = " + oleDbDataReader[1].ToString();
						// If no tongnae row has this seno, the link is broken, so sp_i is cleared
						// on the subject row with the same sno instead of being left dangling.
						if (new OleDbCommand(cmdText, oleDbConnection).ExecuteNonQuery() < 1)
						{
							new OleDbCommand("update " + text + " set sp_i = null where sno = " + oleDbDataReader[2].ToString(), oleDbConnection).ExecuteNonQuery();
						}
						else
						{
							result = true;
						}
					}
				}
				oleDbDataReader.Close();
			}
			return result;
		}

		/// <summary>
		/// Looks for a table named exactly "tong" in each database. Returns 3 when both have it, 1
		/// for only the first, 2 for only the second, and 0 for neither.
		/// </summary>
		public int search_tong_in_sj(OleDbConnection Connsj1, OleDbConnection Connsj2)
		{
			bool flag = false;
			bool flag2 = false;
			// The restrictions array filters the schema to user tables; in the OLE DB tables
			// schema, column 2 is TABLE_NAME.
			DataTable oleDbSchemaTable = Connsj1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[4]
				{
					null,
					null,
					null,
					"TABLE"
				});
			int index;
			for (index = 0; index < oleDbSchemaTable.Rows.Count; index++)
			{
				if (oleDbSchemaTable.Rows[index].ItemArray[2].ToString() == "tong")
				{
					flag = true;
					break;
				}
			}
			oleDbSchemaTable = Connsj2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[4]
				{
					null,
					null,
					null,
					"TABLE"
				});
			for (index = 0; index < oleDbSchemaTable.Rows.Count; index++)
			{
				if (oleDbSchemaTable.Rows[index].ItemArray[2].ToString() == "tong")
				{
					flag2 = true;
					break;
				}
			}
			if (flag && flag2)
			{
				return 3;
			}
			if (!flag && !flag2)
			{
				return 0;
			}
			if (flag)
			{
				return 1;
			}
			if (flag2)
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// For each subject, in both databases, puts the subject row linked to each tongnae row at
		/// the position that tongnae's sgno points to. It does this by swapping sno values with the
		/// row that currently carries that sgno. Returns true if any swap happened.
		/// </summary>
		public bool syngc_subj_from_tongnae_to_sj(OleDbConnection ConnSj1, OleDbConnection ConnSj2, bool search_tong, string subj)
		{
			bool result = false;
			if (ayear == "0")
			{
				return false;
			}
			string[] array = subj.Split(',');
			if (subj == "")
			{
				array = subjarr_tong;
			}
			OleDbConnection oleDbConnection = ConnSj1;
			for (int index = 0; index < 2; index++)
			{
				if (index == 1)
				{
					oleDbConnection = ConnSj2;
				}
				string[] array2 = array;
				foreach (string text in array2)
				{
					string cmdText = "Select seno, sgno, subj From tongnae where subj = '" + text + "'";
					// The "창" and "통" entries stand for groups of subj codes in tongnae; every
					// other entry matches one subj value.
					if (text == "창")
					{
						cmdText = "Select seno, sgno, subj From tongnae where subj in ('자', '동', '봉', '진', '안', '창')";
					}
					else if (text == "통")
					{
						cmdText = "Select seno, sgno, subj From tongnae where subj in ('통', '바', '슬', '즐')";
					}
					OleDbCommand oleDbCommand = new OleDbCommand(cmdText, oleDbConnection);
					OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
					while (oleDbDataReader.Read())
					{
						string text2 = oleDbDataReader[0].ToString();
						string text3 = oleDbDataReader[1].ToString();
						// fix_subjsave turns tongnae's subj value into the table name used for the
						// lookups below.
						string text4 = fix_subjsave(oleDbDataReader[2].ToString());
						string text5 = "";
						string text6 = "";
						OleDbCommand oleDbCommand2 = new OleDbCommand("Select sno, sp_i, sgno From " + text4 + " Where sp_i = " + text2, oleDbConnection);
						OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
						if (oleDbDataReader2.HasRows)
						{
							oleDbDataReader2.Read();
							text5 = oleDbDataReader2[0].ToString();
							oleDbDataReader2[1].ToString();
							text6 = oleDbDataReader2[2].ToString();
						}
						oleDbDataReader2.Close();
						// A swap is needed only when a linked row exists and its sgno differs from
						// tongnae's sgno for the same seno.
						if (text5 != "" && text3 != text6)
						{
							string text7 = "";
							OleDbCommand oleDbCommand3 = new OleDbCommand("Select sno  From " + text4 + " Where sgno = '" + text3 + "'", oleDbConnection);
							oleDbDataReader2 = oleDbCommand3.ExecuteReader();
							if (oleDbDataReader2.HasRows)
							{
								oleDbDataReader2.Read();
								text7 = oleDbDataReader2[0].ToString();
							}
							oleDbDataReader2.Close();
							if (text7 != "")
							{
								// Swaps the two sno values through the parking value 3000, so this
								// relies on no real row holding sno 3000. Example: target row sno
								// 8 and linked row sno 5 give 8→3000, 5→8, 3000→5.
								new OleDbCommand("update " + text4 + " set sno = 3000 where sno = " + text7, oleDbConnection).ExecuteNonQuery();
								new OleDbCommand("update " + text4 + " set sno = " + text7 + " where sno = " + text5, oleDbConnection).ExecuteNonQuery();
								new OleDbCommand("update " + text4 + " set sno = " + text5 + " where sno = 3000", oleDbConnection).ExecuteNonQuery();
								result = true;
							}
						}
					}
					oleDbDataReader.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// In both databases, deletes subject rows linked to tongnae rows whose subj equals the
		/// entry, then clears sp_i on all remaining rows of that table. Group codes are not
		/// expanded here, so only exact subj matches are removed.
		/// </summary>
		public void delete_jujaetong_jindo(string subj, OleDbConnection ConnSj1, OleDbConnection ConnSj2)
		{
			string[] array = subj.Split(',');
			if (subj == "")
			{
				array = subjarr_tong;
			}
			string[] array2 = array;
			foreach (string subject in array2)
			{
				OleDbCommand oleDbCommand = new OleDbCommand("Select seno From tongnae Where subj = '" + subject + "'", ConnSj1);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					new OleDbCommand("delete from " + subject + " where sp_i = " + oleDbDataReader[0].ToString(), ConnSj1).ExecuteNonQuery();
				}
				oleDbDataReader.Close();
				// Runs after the deletes so that rows left over, linked or not, end up with no
				// link at all.
				new OleDbCommand("update " + subject + " set sp_i = null", ConnSj1).ExecuteNonQuery();
				OleDbCommand oleDbCommand2 = new OleDbCommand("Select seno From tongnae Where subj = '" + subject + "'", ConnSj2);
				oleDbDataReader = oleDbCommand2.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					new OleDbCommand("delete from " + subject + " where sp_i = " + oleDbDataReader[0].ToString(), ConnSj2).ExecuteNonQuery();
				}
				oleDbDataReader.Close();
				new OleDbCommand("update " + subject + " set sp_i = null", ConnSj2).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns true when the tong table has at least one row with a non-null ano.
		/// </summary>
		private bool isin_jujaetong(OleDbConnection ConnSj)
		{
			OleDbCommand oleDbCommand = new OleDbCommand("Select count(ano) From tong", ConnSj);
			if ((int)oleDbCommand.ExecuteScalar() > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// An empty subj is passed on as a null list, which later means "use the default subject
		/// list". Otherwise the comma-separated names become the list.
		/// </summary>
		public void fix_jujaetong_subj_jindo_new(string hakgi, string subj, bool apply_alljucha)
		{
			if (subj == "")
			{
				fix_jujaetong_subj_jindo_new(hakgi, (List<string>)null);
			}
			else
			{
				List<string> list = new List<string>();
				string[] array = subj.Split(',');
				foreach (string item in array)
				{
					list.Add(item);
				}
				fix_jujaetong_subj_jindo_new(hakgi, list);
			}
			// When requested, shows the Form1 dialog built with 508 as a modal step after the
			// rebuild has finished.
			if (apply_alljucha)
			{
				dravalio.schoolmaster.apply_alldata.Form1 form = new dravalio.schoolmaster.apply_alldata.Form1(508);
				form.ShowDialog();
				form.Dispose();
			}
		}

		/// <summary>
		/// Opens sj1.mdb and sj2.mdb from the current working directory for the length of the
		/// rebuild, then closes them.
		/// </summary>
		public void fix_jujaetong_subj_jindo_new(string hakgi, List<string> subjlist)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
			oleDbConnection2.Open();
			fix_jujaetong_subj_jindo_new(hakgi, subjlist, oleDbConnection, oleDbConnection2);
			oleDbConnection.Close();
			oleDbConnection2.Close();
		}

		/// <summary>
		/// Unlike the string overload above, an empty subj here gives a list with one empty entry
		/// rather than null, so the default subject list is not used.
		/// </summary>
		public void fix_jujaetong_subj_jindo_new2(string hakgi, string subj, OleDbConnection ConnSj1, OleDbConnection ConnSj2)
		{
			List<string> list = new List<string>();
			string[] array = subj.Split(',');
			foreach (string item in array)
			{
				list.Add(item);
			}
			fix_jujaetong_subj_jindo_new(hakgi, list, ConnSj1, ConnSj2);
		}

		public void fix_jujaetong_subj_jindo_new(string hakgi, List<string> subjlist, OleDbConnection ConnSj1, OleDbConnection ConnSj2)
		{
			fix_jujaetong_subj_jindo_new(hakgi, subjlist, ConnSj1, ConnSj2, false);
		}

		/// <summary>
		/// Rebuilds the tongnae-linked rows of each listed subject in the databases chosen by
		/// hakgi. With check_spi set, it first skips all work if every link already checks out.
		/// </summary>
		public void fix_jujaetong_subj_jindo_new(string hakgi, List<string> subjlist, OleDbConnection ConnSj1, OleDbConnection ConnSj2, bool check_spi)
		{
			// fix_sj_gojung_jujae is run on both connections before any subject is touched,
			// whatever hakgi says.
			dravalio.schoolmaster.apply_alldata.Form1 form = new dravalio.schoolmaster.apply_alldata.Form1("1");
			form.fix_sj_gojung_jujae(ConnSj1, ConnSj2);
			form.Dispose();
			List<string> list = new List<string>();
			if (subjlist == null || subjlist.Count == 0)
			{
				if (ayear == "")
				{
					ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
				}
				// The default list comes from orid.ini for the current ayear, with the "바,슬,즐" run
				// folded into "통" and "A" and "B" appended. Example: "국,바,슬,즐" becomes [국, 통, A,
				// B].
				list = new List<string>(inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통").Split(','));
				list.Add("A");
				list.Add("B");
			}
			else
			{
				list = subjlist;
			}
			bool flag = false;
			bool flag2 = false;
			// hakgi "0" selects both databases, "1" only ConnSj1 and "2" only ConnSj2. Any other
			// value selects neither, so the loop below does nothing.
			if (hakgi == "0")
			{
				flag = (flag2 = true);
			}
			else if (hakgi == "1")
			{
				flag = true;
			}
			else if (hakgi == "2")
			{
				flag2 = true;
			}
			// The second database is checked only if the first passed. If hakgi selects neither,
			// flag3 stays true and the method returns at once.
			if (check_spi)
			{
				bool flag3 = true;
				if (flag)
				{
					flag3 = check_tongnae_sj_spi(list, ConnSj1);
				}
				if (flag3 && flag2)
				{
					flag3 = check_tongnae_sj_spi(list, ConnSj2);
				}
				if (flag3)
				{
					return;
				}
			}
			foreach (string item in list)
			{
				if (flag)
				{
					// The order matters: old linked rows are removed and the table renumbered
					// before fresh copies from tongnae are appended.
					del_sjindo_chasi_fromsubj(item, ConnSj1);
					insert_tongnae_jindo(item, ConnSj1);
				}
				if (flag2)
				{
					del_sjindo_chasi_fromsubj(item, ConnSj2);
					insert_tongnae_jindo(item, ConnSj2);
				}
			}
		}

		/// <summary>
		/// Returns false as soon as a tongnae row for any listed subject has no subject row with
		/// the same sp_i, sgno and sdan. Both open readers are closed before returning. An empty
		/// list gives true.
		/// </summary>
		private bool check_tongnae_sj_spi(List<string> subjlist, OleDbConnection ConnSj)
		{
			foreach (string item in subjlist)
			{
				string text = fix_subjsave(item);
				string cmdText = "Select seno, sgno, sdan, ssub From tongnae Where subj = '" + text + "'";
				if (text == "창")
				{
					cmdText = "Select seno, sgno, sdan, ssub From tongnae Where subj in ('창', '자', '동', '봉', '진', '안')";
				}
				else if (text == "통")
				{
					cmdText = "Select seno, sgno, sdan, ssub From tongnae Where subj in ('통', '바', '슬', '즐')";
				}
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, ConnSj);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					OleDbCommand oleDbCommand2 = new OleDbCommand("Select sno From " + text + " Where sp_i = " + oleDbDataReader[0].ToString() + " and sgno = '" + oleDbDataReader[1].ToString() + "' and sdan = '" + oleDbDataReader[2].ToString().Replace("'", "''") + "'", ConnSj);
					OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
					if (!oleDbDataReader2.HasRows)
					{
						oleDbDataReader2.Close();
						oleDbDataReader.Close();
						return false;
					}
					oleDbDataReader2.Close();
				}
				oleDbDataReader.Close();
			}
			return true;
		}

		/// <summary>
		/// Unlinks every row of each subject table, deletes one table row per tongnae row whose
		/// unit and title match, then renumbers sno from 1 in the old sno order.
		/// </summary>
		private void del_sjindo_chasi_fromsubj(string subj, OleDbConnection ConnSj)
		{
			List<string> list = new List<string>();
			string[] array = subj.Split(',');
			if (subj == "")
			{
				if (ayear == "")
				{
					ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
				}
				// Same default list as the rebuild uses, "A" and "B" included, built only when
				// subj is empty.
				array = (inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통") + ",A,B").Split(',');
			}
			string[] array2 = array;
			foreach (string text in array2)
			{
				string text2 = fix_subjsave(text);
				list.Add(text2);
				// All links in the table are cleared before matching, so later steps do not depend
				// on sp_i.
				string cmdText = "update " + text2 + " set sp_i = null";
				new OleDbCommand(cmdText, ConnSj).ExecuteNonQuery();
				cmdText = "Select subj, seno, sgno, w_ssub, sdan, ssub, sgs, ayoung From tongnae Where subj = '" + text2 + "'";
				if (text2 == "창")
				{
					cmdText = "Select subj, seno, sgno, w_ssub, sdan, ssub, sgs, ayoung From tongnae Where subj in ('창', '자', '동', '봉', '진', '안')";
				}
				else if (text2 == "통")
				{
					cmdText = "Select subj, seno, sgno, w_ssub, sdan, ssub, sgs, ayoung From tongnae Where subj in ('통', '바', '슬', '즐')";
				}
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, ConnSj);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					string text3 = "";
					// A row is matched on sdan and ssub. "창" rows must also agree on sgs and "통"
					// rows on ayoung, since those groups share one table.
					if (text2 == "창")
					{
						cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[5].ToString().Replace("'", "''") + "' and sgs = '" + oleDbDataReader[6].ToString() + "'";
					}
					else if (text2 == "통")
					{
						cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[5].ToString().Replace("'", "''") + "' and ayoung = '" + oleDbDataReader[7].ToString() + "'";
					}
					else
					{
						cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[5].ToString().Replace("'", "''") + "'";
					}
					OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, ConnSj);
					OleDbDataReader oleDbDataReader2 = oleDbCommand2.ExecuteReader();
					if (oleDbDataReader2.HasRows)
					{
						oleDbDataReader2.Read();
						text3 = oleDbDataReader2[0].ToString();
					}
					else
					{
						// If nothing matches tongnae's ssub, the lookup is retried with tongnae's
						// w_ssub as the title. If that finds nothing too, no row is deleted.
						if (text2 == "창")
						{
							cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[3].ToString().Replace("'", "''") + "' and sgs = '" + oleDbDataReader[6].ToString() + "'";
						}
						else if (text2 == "통")
						{
							cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[3].ToString().Replace("'", "''") + "' and ayoung = '" + oleDbDataReader[7].ToString() + "'";
						}
						else
						{
							cmdText = "Select sno From " + text2 + " Where sdan = '" + oleDbDataReader[4].ToString().Replace("'", "''") + "' and ssub = '" + oleDbDataReader[3].ToString().Replace("'", "''") + "'";
						}
						text3 = "";
						OleDbCommand oleDbCommand3 = new OleDbCommand(cmdText, ConnSj);
						OleDbDataReader oleDbDataReader3 = oleDbCommand3.ExecuteReader();
						if (oleDbDataReader3.HasRows)
						{
							oleDbDataReader3.Read();
							text3 = oleDbDataReader3[0].ToString();
						}
						else
						{
							text3 = "";
						}
						oleDbDataReader3.Close();
					}
					oleDbDataReader2.Close();
					if (text3 != "")
					{
						// Only the first matching sno is deleted, so each tongnae row removes at
						// most one table row.
						cmdText = "delete from " + text2 + " where sno = " + text3;
						new OleDbCommand(cmdText, ConnSj).ExecuteNonQuery();
					}
				}
				oleDbDataReader.Close();
			}
			delete_all_hapchasi_tonghapjujae(list, ConnSj);
			// Renumbers by walking rows in current sno order and writing 1, 2, 3, … keyed by sno2,
			// which does not change. Example: sno 2, 5, 9 become 1, 2, 3.
			foreach (string text5 in list)
			{
				int num = 1;
				OleDbCommand oleDbCommand4 = new OleDbCommand("Select sno2 From " + text5 + " order by sno", ConnSj);
				OleDbDataReader oleDbDataReader4 = oleDbCommand4.ExecuteReader();
				while (oleDbDataReader4.Read())
				{
					new OleDbCommand("update " + text5 + " set sno = " + num + " where sno2 = " + oleDbDataReader4[0], ConnSj).ExecuteNonQuery();
					num++;
				}
				oleDbDataReader4.Close();
			}
		}

		private void insert_tongnae_jindo(string subj, OleDbConnection ConnSj)
		{
			List<string> list = new List<string>();
			list.Add(subj);
			insert_tongnae_jindo(list, ConnSj);
		}

		/// <summary>
		/// For each subject, appends every matching tongnae row, ordered by sgno, with sp_i set to
		/// its seno, and then renumbers sno from 1.
		/// </summary>
		private void insert_tongnae_jindo(List<string> subjlist, OleDbConnection ConnSj)
		{
			foreach (string item in subjlist)
			{
				// New rows start at sno 5000 so that, once renumbered, they follow existing rows
				// numbered below 5000. Example: existing 1–30 plus inserts 5000 and 5001 become 31
				// and 32.
				int num = 5000;
				string text = fix_subjsave(item);
				string cmdText = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, h, subj From tongnae Where subj = '" + text + "' order by sgno";
				// Group codes are written into the single table named by "통" or "창", together with
				// the subj values that belong to them.
				if (text == "통")
				{
					cmdText = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, h, subj From tongnae Where subj in ('바', '슬', '즐', '통') order by sgno";
				}
				else if (text == "창")
				{
					cmdText = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, h, subj From tongnae Where subj in ('자', '동', '봉', '진', '안', '창') order by sgno";
				}
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, ConnSj);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					cmdText = "insert into " + text + " ( sno, sp_i, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, h) values(" + num + ", " + oleDbDataReader[0].ToString() + ", '" + oleDbDataReader[1].ToString().Replace("'", "''") + "', '" + oleDbDataReader[2].ToString().Replace("'", "''") + "', '" + oleDbDataReader[3].ToString().Replace("'", "''") + "', '" + oleDbDataReader[4].ToString().Replace("'", "''") + "', '" + oleDbDataReader[5].ToString().Replace("'", "''") + "', '" + oleDbDataReader[6].ToString().Replace("'", "''") + "', '" + oleDbDataReader[7].ToString().Replace("'", "''") + "', '" + oleDbDataReader[8].ToString().Replace("'", "''") + "', '" + oleDbDataReader[9].ToString().Replace("'", "''") + "', '" + oleDbDataReader[10].ToString().Replace("'", "''") + "', '" + oleDbDataReader[11].ToString().Replace("'", "''") + "', '" + oleDbDataReader[12].ToString().Replace("'", "''") + "', '" + oleDbDataReader[13].ToString().Replace("'", "''") + "', '" + oleDbDataReader[14].ToString().Replace("'", "''") + "', '" + oleDbDataReader[15].ToString().Replace("'", "''") + "', '" + oleDbDataReader[16].ToString().Replace("'", "''") + "', '" + oleDbDataReader[17].ToString().Replace("'", "''") + "' )";
					new OleDbCommand(cmdText, ConnSj).ExecuteNonQuery();
					num++;
				}
				oleDbDataReader.Close();
				int num2 = 1;
				cmdText = "Select sno2 From " + text + " order by sno";
				OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, ConnSj);
				oleDbDataReader = oleDbCommand2.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					new OleDbCommand("update " + text + " set sno = " + num2 + " where sno2 = " + oleDbDataReader[0].ToString(), ConnSj).ExecuteNonQuery();
					num2++;
				}
				oleDbDataReader.Close();
			}
		}

		/// <summary>
		/// Opens the help address stored in setm.ini under homep/jujae. If the machine is offline,
		/// or the key returns "error", a popup message is shown instead.
		/// </summary>
		private void button_question_Click(object sender, EventArgs e)
		{
			if (!dravalio.schoolmaster.smhamsu.ContinueNameHelper.IsConnectedToInternet())
			{
				show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.error1);
				return;
			}
			string ini2 = inicls.IniControl.getIni(".\\setm.ini", "homep", "jujae");
			if (ini2 != "error")
			{
				System.Diagnostics.Process.Start(ini2);
			}
			else
			{
				show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.error1);
			}
		}

		/// <summary>
		/// Opens its own connection from ConStr around the overload below.
		/// </summary>
		private void synk_jindo_haknae_to_tongnae(string sub)
		{
			OleDbConnection oleDbConnection = new OleDbConnection(ConStr);
			oleDbConnection.Open();
			synk_jindo_haknae_to_tongnae(sub, oleDbConnection);
			oleDbConnection.Close();
		}

		/// <summary>
		/// For each subject table, copies ssub from every linked row onto the tongnae row with the
		/// matching seno. An empty sub uses the default list with "바,슬,즐" folded into "통", and
		/// blank entries are skipped.
		/// </summary>
		private void synk_jindo_haknae_to_tongnae(string sub, OleDbConnection ConnSj)
		{
			if (sub == "")
			{
				if (ayear == "")
				{
					ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
				}
				sub = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통");
			}
			string[] array = sub.Split(',');
			string[] array2 = array;
			foreach (string text in array2)
			{
				if (!(text != ""))
				{
					continue;
				}
				OleDbCommand oleDbCommand = new OleDbCommand("Select ssub, sp_i From " + text + " Where sp_i is not null", ConnSj);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					new OleDbCommand("update tongnae set ssub = '" + oleDbDataReader[0].ToString().Replace("'", "''") + "' where seno = " + oleDbDataReader[1].ToString(), ConnSj).ExecuteNonQuery();
				}
				oleDbDataReader.Close();
			}
		}

		/// <summary>
		/// Returns one sample entry from changche.mdb as a レ-separated string of sdan, ssub and
		/// sgs, followed by empty fields and a literal null. The fallback value has the same layout
		/// and is kept when no row matches.
		/// </summary>
		private string get_changche_ex(string ayearr, string ayoung)
		{
			Random random = new Random();
			int num = random.Next(0, 10);
			new List<string>();
			string result = "독서활동レ좋아하는 책 읽기レ자율활동レレレレレレレレnullレ";
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche.mdb");
			oleDbConnection.Open();
			int num2 = 0;
			// The table name comes from conv_fullname_changyoungyuk. Rows must fit the form's
			// hakgi field (or '0') and have y_r '1' and y_st '0', and year_sql adds the year
			// filter.
			OleDbCommand oleDbCommand = new OleDbCommand("Select sdan, ssub, sgs From " + conv_fullname_changyoungyuk(ayoung) + " Where y_h in('0', '" + hakgi + "') and y_r = '1' and y_st = '0' " + year_sql(ayearr) + " order by sgt", oleDbConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			// Takes the row at zero-based position num, 0 to 9, in sgt order. If there are fewer
			// rows, the last row read is used. Example: num 3 with only 2 rows returns the second
			// row.
			while (oleDbDataReader.Read())
			{
				result = oleDbDataReader[0].ToString() + "レ" + oleDbDataReader[1].ToString() + "レ" + oleDbDataReader[2].ToString() + "レレレレレレレレnullレ";
				if (num2 == num)
				{
					break;
				}
				num2++;
			}
			oleDbDataReader.Close();
			oleDbConnection.Close();
			return result;
		}

		/// <summary>
		/// Maps "1" to "6" onto a clause requiring the matching y1–y6 column to equal '1'.
		/// </summary>
		private string year_sql(string a)
		{
			string result = "1";
			if (a == "1")
			{
				result = " and y1 = '1'";
			}
			else if (a == "2")
			{
				result = " and y2 = '1'";
			}
			else if (a == "3")
			{
				result = " and y3 = '1'";
			}
			else if (a == "4")
			{
				result = " and y4 = '1'";
			}
			else if (a == "5")
			{
				result = " and y5 = '1'";
			}
			else if (a == "6")
			{
				result = " and y6 = '1'";
			}
			return result;
		}

		/// <summary>
		/// Maps each one-character code onto a table name in changche.mdb. Unknown codes fall back
		/// to the same table as "자".
		/// </summary>
		private string conv_fullname_changyoungyuk(string ayoung)
		{
			if (ayoung == "자")
			{
				return "자율활동";
			}
			if (ayoung == "동")
			{
				return "동아리활동";
			}
			if (ayoung == "봉")
			{
				return "봉사활동";
			}
			if (ayoung == "진")
			{
				return "진로활동";
			}
			if (ayoung == "안")
			{
				return "안전한생활";
			}
			return "자율활동";
		}

		/// <summary>
		/// hakgi 0 processes both sj1.mdb and sj2.mdb, 1 only sj1.mdb and 2 only sj2.mdb, each with
		/// the default subject list and all units.
		/// </summary>
		public void setting_con_chasi_fix(int hakgi)
		{
			if ((hakgi == 0 || hakgi == 1) ? true : false)
			{
				OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
				oleDbConnection.Open();
				setting_con_chasi_fix("", "", oleDbConnection);
				oleDbConnection.Close();
			}
			if ((hakgi == 0 || hakgi == 2) ? true : false)
			{
				OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
				oleDbConnection2.Open();
				setting_con_chasi_fix("", "", oleDbConnection2);
				oleDbConnection2.Close();
			}
		}

		/// <summary>
		/// In each subject table (limited to unit danwon when it is given), reduces titles via
		/// get_continue_nae_chasi. It then gives titles that repeat within a unit a running suffix,
		/// and finally copies titles to tongnae.
		/// </summary>
		public void setting_con_chasi_fix(string subjj, string danwon, OleDbConnection ConnSj)
		{
			if (subjj == "")
			{
				if (ayear == "")
				{
					ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
				}
				// Unlike the other defaults, this keeps 바, 슬 and 즐 and adds 통, so all four tables
				// are processed separately.
				subjj = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "바,슬,즐,통");
			}
			string[] array = subjj.Split(',');
			string[] array2 = array;
			foreach (string text in array2)
			{
				if (!(text != ""))
				{
					continue;
				}
				List<string> list = new List<string>();
				List<string> list2 = new List<string>();
				string cmdText = "Select sdan, ssub, sno From " + text + " order by sno";
				if (danwon != "")
				{
					cmdText = "Select sdan, ssub, sno From " + text + " where sdan = '" + danwon.Replace("'", "''") + "' order by sno";
				}
				OleDbCommand oleDbCommand = new OleDbCommand(cmdText, ConnSj);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					string text2 = oleDbDataReader[0].ToString();
					string text3 = oleDbDataReader[1].ToString();
					// A result of "0" keeps the title. Otherwise the part before the first ロ
					// becomes the title and is written back at once, so the later queries see the
					// reduced text.
					string continue_nae_chasi = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(text3);
					string text4 = continue_nae_chasi.Split('ロ')[0];
					string empty = string.Empty;
					if (continue_nae_chasi == "0")
					{
						empty = text2 + "ロ" + text3;
					}
					else
					{
						empty = text2 + "ロ" + text4;
						new OleDbCommand("update " + text + " set ssub = '" + text4.Replace("'", "''") + "' where sno = " + oleDbDataReader[2], ConnSj).ExecuteNonQuery();
					}
					// Units named "학기말 총정리" are left out of duplicate detection. A key seen a
					// second time is recorded once in list2.
					if (text2 != "학기말 총정리")
					{
						if (!list.Contains(empty))
						{
							list.Add(empty);
						}
						else if (!list2.Contains(empty))
						{
							list2.Add(empty);
						}
					}
				}
				oleDbDataReader.Close();
				foreach (string item in list2)
				{
					string[] array3 = item.Split('ロ');
					string text5 = array3[0];
					string text6 = array3[1];
					int num = 1;
					cmdText = "Select sno From " + text + " where sdan = '" + text5.Replace("'", "''") + "' and ssub = '" + text6.Replace("'", "''") + "' order by sno";
					OleDbCommand oleDbCommand2 = new OleDbCommand(cmdText, ConnSj);
					oleDbDataReader = oleDbCommand2.ExecuteReader();
					while (oleDbDataReader.Read())
					{
						// Every row sharing the unit and title gets " -n-" in sno order. Example:
						// two rows titled "X" become "X -1-" and "X -2-".
						string text7 = text6 + " -" + num + "-";
						new OleDbCommand("update " + text + " set ssub = '" + text7.Replace("'", "''") + "' where sno = " + oleDbDataReader[0], ConnSj).ExecuteNonQuery();
						num++;
					}
					oleDbDataReader.Close();
				}
			}
			// Runs after renumbering so that tongnae receives the suffixed titles.
			synk_jindo_haknae_to_tongnae(subjj, ConnSj);
		}

		/// <summary>
		/// Copies sno from each linked row onto every tongnae row with the same sgno.
		/// </summary>
		private void set_tongnae_sno_from_sj(string sub, OleDbConnection ConnSj)
		{
			OleDbCommand oleDbCommand = new OleDbCommand("Select sno, sgno From " + sub + " Where sp_i is not null", ConnSj);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				new OleDbCommand("update tongnae set sno = " + oleDbDataReader[0].ToString() + " where sgno = " + oleDbDataReader[1].ToString(), ConnSj).ExecuteNonQuery();
			}
			oleDbDataReader.Close();
		}

		/// <summary>
		/// Merges the selected grid row with the row above it. It needs a selected cell on row 1 or
		/// later, and the dialog must return OK.
		/// </summary>
		private void 이전차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedCells.Count == 0)
			{
				return;
			}
			int rowIndex = dataGridView1.SelectedCells[0].RowIndex;
			int columnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
			if (rowIndex < 1 || columnIndex < 0)
			{
				return;
			}
			make_subjs_jindo_one make_subjs_jindo_one2 = new make_subjs_jindo_one();
			// Column 2 supplies the subject names and column 4 the contents. The proposed merged
			// content comes from make_one_nae with a limit of 50.
			make_subjs_jindo_one2.Subj1 = dataGridView1[2, rowIndex - 1].FormattedValue.ToString();
			make_subjs_jindo_one2.Subj2 = dataGridView1[2, rowIndex].FormattedValue.ToString();
			make_subjs_jindo_one2.Selectsubj_index = 1;
			make_subjs_jindo_one2.Nae1 = dataGridView1[4, rowIndex - 1].FormattedValue.ToString();
			string text = make_subjs_jindo_one2.Nae1;
			make_subjs_jindo_one2.Nae2 = dataGridView1[4, rowIndex].FormattedValue.ToString();
			string text2 = make_subjs_jindo_one2.Nae2;
			make_subjs_jindo_one2.Nae0 = make_one_nae(text, text2, 50);
			if (make_subjs_jindo_one2.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			// An undo backup is taken before the merge changes the database.
			backup_db_undoredo();
			string nae_Value = make_subjs_jindo_one2.Nae0 + "レ" + make_subjs_jindo_one2.Bigo_iuu;
			int selectsubj_index = make_subjs_jindo_one2.Selectsubj_index;
			int num = rowIndex;
			int num2 = rowIndex - 1;
			// The dialog's choice decides order: index 0 passes the previous row's column 6 value
			// first, any other index passes the current row's first.
			if (selectsubj_index == 0)
			{
				num = rowIndex - 1;
				num2 = rowIndex;
			}
			string subj = dataGridView1[6, num].FormattedValue.ToString();
			string subj2 = dataGridView1[6, num2].FormattedValue.ToString();
			makedb_one_jindo_jujae(subj, subj2, nae_Value, rowIndex - 1);
		}
	}
}
