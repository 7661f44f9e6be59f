/*
 * Downloads a shared event file from g_server and copies its per-subject topic fields into local
 * Jet (.mdb) databases. It also moves or rewrites per-class event entries kept in the banh table.
 * The two load methods download the file into a freshly emptied temp folder and then read its
 * hangsasubj table, one matching rows by position and the other by key. The move_hangsa_mmdd
 * overloads resolve connections and settings and then pass control to the two-connection overload.
 * That overload parses the current user's entries from banh and relocates matching huhangsa events
 * through move_hangsa_from_sno_to_mmdd. The fields ayear and userban are filled from usd.ini only
 * when empty and are shared by these calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;
namespace sm_main
{
	public partial class Form_haksa : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Matches downloaded topics to local rows by position rather than by key. Returns false on
		/// login failure, folder or download failure, or a row-count mismatch; otherwise it returns
		/// true after writing sm_md.mdb, sj1.mdb and sj2.mdb.
		/// </summary>
		public global::System.Boolean load_hangsasubj_nae_old(global::System.Boolean show_message)
		{
			if (!new dravalio.schoolmaster.smhamsu.Class1().loginuserok())
			{
				return false;
			}
			// Tries .\bin, then .\bin1 to .\bin19. Each folder is created if absent, then deleted
			// recursively and recreated so it starts empty. A delete that throws, for example
			// because a file inside is still open, moves on to the next suffix; flag records
			// whether any attempt succeeded.
			String text = ".\\bin";
			String text2 = text;
			Boolean flag = false;
			for (Int32 i = 0; i < 20; i++)
			{
				if (i != 0)
				{
					text2 = text + i.ToString();
				}
				if (!Directory.Exists(text2))
				{
					Directory.CreateDirectory(text2);
				}
				try
				{
					Directory.Delete(text2, true);
					Directory.CreateDirectory(text2);
					flag = true;
				}
				catch
				{
					continue;
				}
				break;
			}
			if (!flag)
			{
				if (show_message)
				{
					this.show_popup_message2("일시적인 오류가 발생했습니다. 행사폼을 닫은 후에 다시 시도해 보시기 바랍니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.error);
				}
				return false;
			}
			// grap ends with a backslash so file names can be appended to it directly.
			String grap = text2 + "\\";
			if (this.g_server == "")
			{
				this.g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
			}
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
			// Prefers a year-specific file, e.g. ayear "3" gives "smmd3"; if the server has no
			// such file, the plain "smmd" name is used.
			String arg = "smmd" + this.ayear;
			if (!form.file_exist(this.g_server + arg))
			{
				arg = "smmd";
			}
			// The folder was just emptied, so the sm_md.mdb opened below from grap can only come
			// from this download.
			if (!form.down_one_file_fromweb(this.g_server, grap, arg, this.db_name, true, "0"))
			{
				if (show_message)
				{
					// The existence check is repeated to tell a missing server file apart from a
					// failed transfer.
					if (!form.file_exist(this.g_server + arg))
					{
						this.show_popup_message2("클라우드에 올려진 교육과정 공유파일이 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.notice);
					}
					else
					{
						this.show_popup_message2("클라우드로 부터 행사정보를 받아오는 데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.error);
					}
				}
				return false;
			}
			// st2 of the time_table row with u1 '1' is parsed as an mdno boundary between the two
			// term files. If no row matches, reading column 0 throws, and Int32.Parse throws on
			// non-numeric text.
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
			oleDbConnection.Open();
			OleDbCommand oleDbCommand = new OleDbCommand("Select st2 From time_table Where u1 = '1' ", oleDbConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			oleDbDataReader.Read();
			String value = oleDbDataReader[0].ToString();
			oleDbDataReader.Close();
			oleDbConnection.Close();
			Int32 num = Int32.Parse(value);
			// list holds every downloaded topic in ano order. list2 gets those whose mdno is below
			// the boundary and list3 the rest, e.g. boundary 100 puts mdno 99 in list2 and mdno
			// 100 in list3.
			List<String> list = new List<String>(50);
			List<String> list2 = new List<String>(50);
			List<String> list3 = new List<String>(50);
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + grap + "sm_md.mdb");
			oleDbConnection2.Open();
			OleDbCommand oleDbCommand2 = new OleDbCommand("Select ahsubjcon, mdno From hangsasubj Where y" + this.ayear + " = '1' order by ano", oleDbConnection2);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				list.Add(oleDbDataReader[0].ToString());
				if (oleDbDataReader.GetInt32(1) < num)
				{
					list2.Add(oleDbDataReader[0].ToString());
				}
				else
				{
					list3.Add(oleDbDataReader[0].ToString());
				}
			}
			oleDbDataReader.Close();
			oleDbConnection2.Close();
			OleDbConnection oleDbConnection4 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
			oleDbConnection4.Open();
			// The row counts of 행 in sj1.mdb and sj2.mdb must equal list2.Count and list3.Count,
			// because those tables are updated by position.
			Int32 num3 = (Int32)new OleDbCommand("Select count(sno) From 행", oleDbConnection4).ExecuteScalar();
			OleDbConnection oleDbConnection5 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
			oleDbConnection5.Open();
			Int32 num4 = (Int32)new OleDbCommand("Select count(sno) From 행", oleDbConnection5).ExecuteScalar();
			// Both term files are counted before sm_md or either of them is written, so a mismatch leaves all three as they were.
			if (num3 != list2.Count || num4 != list3.Count)
			{
				// Reports which term file mismatched, checking sj1 first.
				MessageBox.Show(num3 != list2.Count ? "1행사개수불일치" : "2행사개수불일치");
				oleDbConnection4.Close();
				oleDbConnection5.Close();
				return false;
			}
			Int32 num2 = 0;
			OleDbConnection oleDbConnection3 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oleDbConnection3.Open();
			OleDbCommand oleDbCommand3 = new OleDbCommand("Select ahsubjcon, sno From hangsasubj Where y" + this.ayear + " = '1' order by ano", oleDbConnection3);
			oleDbDataReader = oleDbCommand3.ExecuteReader();
			// Pairs the nth local row (same year filter, same ano order) with list[num2]. Local
			// rows whose ahsubjcon is empty are skipped but still use up a position, and rows
			// beyond list.Count are left alone.
			while (oleDbDataReader.Read() && num2 < list.Count)
			{
				if (oleDbDataReader[0].ToString() != "")
				{
					// Single quotes are doubled for the Jet SQL literal, and sno is inserted
					// unquoted as a number.
					new OleDbCommand("update hangsasubj set ahsubjcon = '" + list[num2].Replace("'", "''") + "' where sno = " + oleDbDataReader[1].ToString(), oleDbConnection3).ExecuteNonQuery();
				}
				num2++;
			}
			oleDbConnection3.Close();
			num2 = 0;
			if (num3 == list2.Count)
			{
				// Positional copy into sj1.mdb's 행.nae in sno order; the earlier count check keeps
				// num2 within list2. An empty downloaded topic leaves that row's nae unchanged.
				OleDbCommand oleDbCommand4 = new OleDbCommand("Select nae, sno From 행 order by sno", oleDbConnection4);
				oleDbDataReader = oleDbCommand4.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					if (list2[num2] != "")
					{
						new OleDbCommand("update 행 set nae = '" + list2[num2].Replace("'", "''") + "' where sno = " + oleDbDataReader[1].ToString(), oleDbConnection4).ExecuteNonQuery();
					}
					num2++;
				}
				oleDbConnection4.Close();
			}
			else
			{
				MessageBox.Show("1행사개수불일치");
				oleDbConnection4.Close();
				return false;
			}
			num2 = 0;
			if (num4 == list3.Count)
			{
				// The same positional copy into sj2.mdb, driven by list3.
				OleDbCommand oleDbCommand5 = new OleDbCommand("Select nae, sno From 행 order by sno", oleDbConnection5);
				oleDbDataReader = oleDbCommand5.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					if (list3[num2] != "")
					{
						new OleDbCommand("update 행 set nae = '" + list3[num2].Replace("'", "''") + "' where sno = " + oleDbDataReader[1].ToString(), oleDbConnection5).ExecuteNonQuery();
					}
					num2++;
				}
				oleDbConnection5.Close();
			}
			else
			{
				MessageBox.Show("2행사개수불일치");
				oleDbConnection5.Close();
				return false;
			}
			if (show_message)
			{
				this.show_popup_message2("행사 적용 과목의 학습주제를 성공적으로 불러왔습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.notice);
			}
			return true;
		}


		/// <summary>
		/// Downloads the shared file the same way as load_hangsasubj_nae_old. It then copies fields
		/// by key instead of position, and finally regenerates derived data through make_hangsa_sj.
		/// </summary>
		public Boolean load_hangsasubj_nae(Boolean show_message)
		{
			if (!new dravalio.schoolmaster.smhamsu.Class1().loginuserok())
			{
				return false;
			}
			String text = ".\\bin";
			String text2 = text;
			Boolean flag = false;
			for (Int32 i = 0; i < 20; i++)
			{
				if (i != 0)
				{
					text2 = text + i.ToString();
				}
				if (!Directory.Exists(text2))
				{
					Directory.CreateDirectory(text2);
				}
				try
				{
					Directory.Delete(text2, true);
					Directory.CreateDirectory(text2);
					flag = true;
				}
				catch
				{
					continue;
				}
				break;
			}
			if (!flag)
			{
				if (show_message)
				{
					this.show_popup_message2("일시적인 오류가 발생했습니다. 행사폼을 닫은 후에 다시 시도해 보시기 바랍니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.error);
				}
				return false;
			}
			String grap = text2 + "\\";
			if (this.g_server == "")
			{
				this.g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
			}
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
			String arg = "smmd" + this.ayear;
			if (!form.file_exist(this.g_server + arg))
			{
				arg = "smmd";
			}
			if (!form.down_one_file_fromweb(this.g_server, grap, arg, this.db_name, true, "0"))
			{
				if (show_message)
				{
					if (!form.file_exist(this.g_server + arg))
					{
						this.show_popup_message2("클라우드에 올려진 교육과정 공유파일이 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.notice);
					}
					else
					{
						this.show_popup_message2("클라우드로 부터 행사정보를 받아오는 데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.error);
					}
				}
				return false;
			}
			// The wait cursor is restored once make_hangsa_sj has returned.
			Cursor.Current = Cursors.WaitCursor;
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + grap + "sm_md.mdb");
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oleDbConnection2.Open();
			// Each downloaded row for the year is matched to local rows with the same ahmd,
			// ahname, ahchasi and ahsubj. Every match gets ahsubjcon, sp_t, ayoung, w_nae and sp3
			// overwritten, several matches are all updated, and downloaded rows with no match are
			// ignored.
			OleDbDataReader oleDbDataReader = new OleDbCommand("Select ahmd, ahname, ahchasi, ahsubj, ahsubjcon, sp_t, ayoung, w_nae, sp3 From hangsasubj Where y" + this.ayear + " = '1'", oleDbConnection).ExecuteReader();
			while (oleDbDataReader.Read())
			{
				// OLE DB binds ? placeholders by position, so the AddWithValue calls must stay in
				// placeholder order; the @ names play no part in matching.
				OleDbCommand oleDbCommand = new OleDbCommand("Select sno From hangsasubj Where y" + this.ayear + " = '1' and ahmd = ? and ahname = ? and ahchasi = ? and ahsubj = ?", oleDbConnection2);
				oleDbCommand.Parameters.AddWithValue("@ahmd", oleDbDataReader[0].ToString());
				oleDbCommand.Parameters.AddWithValue("@ahname", oleDbDataReader[1].ToString());
				oleDbCommand.Parameters.AddWithValue("@ahchasi", oleDbDataReader[2].ToString());
				oleDbCommand.Parameters.AddWithValue("@ahsubj", oleDbDataReader[3].ToString());
				OleDbDataReader oleDbDataReader2 = oleDbCommand.ExecuteReader();
				while (oleDbDataReader2.Read())
				{
					OleDbCommand updateCommand = new OleDbCommand("update hangsasubj set ahsubjcon = ?, sp_t = ?, ayoung = ?, w_nae = ?, sp3 = ? where sno = ?", oleDbConnection2);
					updateCommand.Parameters.AddWithValue("@ahsubjcon", oleDbDataReader[4].ToString());
					updateCommand.Parameters.AddWithValue("@sp_t", oleDbDataReader[5].ToString());
					updateCommand.Parameters.AddWithValue("@ayoung", oleDbDataReader[6].ToString());
					updateCommand.Parameters.AddWithValue("@w_nae", oleDbDataReader[7].ToString());
					updateCommand.Parameters.AddWithValue("@sp3", oleDbDataReader[8].ToString());
					// sno comes from the inner reader over the local file, while the copied values
					// come from the outer reader over the downloaded file.
					updateCommand.Parameters.AddWithValue("@sno", oleDbDataReader2[0]);
					updateCommand.ExecuteNonQuery();
				}
				oleDbDataReader2.Close();
			}
			oleDbDataReader.Close();
			oleDbConnection.Close();
			oleDbConnection2.Close();
			// Runs make_hangsa_sj on a throwaway apply_alldata.Form1 after all updates are written
			// and both connections are closed, then disposes it.
			dravalio.schoolmaster.apply_alldata.Form1 form2 = new dravalio.schoolmaster.apply_alldata.Form1("1");
			form2.make_hangsa_sj();
			form2.Dispose();
			Cursor.Current = Cursors.Default;
			if (show_message)
			{
				this.show_popup_message2("행사 적용 과목의 학습주제를 성공적으로 불러왔습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.notice);
			}
			return true;
		}
		
		/// <summary>
		/// Entry point for the local sm_md.mdb. Returns false when ayear is "0" or "7" or when
		/// userban equals "교육과정담당자". Otherwise it moves the user's class entries for the current
		/// year without copying banh, with set_all_ilsu_nae_sm_md run after each successful move.
		/// </summary>
		public Boolean move_hangsa_mmdd() {
			
			if (this.ayear == "0")
			{
				return false;
			}
			// ayear and userban are read from usd.ini only when empty, so a value already set on
			// the form is kept.
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.userban == "")
			{
				this.userban = IniControl.getIni(".\\usd.ini", "login", "aban");
			}
			if (!(this.userban == "교육과정담당자") && !(this.ayear == "7") && !(this.ayear == "0"))
			{
				OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
				oleDbConnection.Open();
				Boolean result = this.move_hangsa_mmdd(null, oleDbConnection, false, false, true, this.ayear);
				oleDbConnection.Close();
				return result;
			}
			return false;
			
		}

		/// <summary>
		/// Same gating as the parameterless overload, but on the database at path todb; the
		/// connection is opened and closed here.
		/// </summary>
		public Boolean move_hangsa_mmdd(String todb)
		{
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.userban == "")
			{
				this.userban = IniControl.getIni(".\\usd.ini", "login", "aban");
			}
			if (!(this.userban == "교육과정담당자") && !(this.ayear == "7") && !(this.ayear == "0"))
			{
				OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
				oleDbConnection.Open();
				Boolean result = this.move_hangsa_mmdd(null, oleDbConnection, false, false, true, this.ayear);
				oleDbConnection.Close();
				return result;
			}
			return false;
		}

		
		/// <summary>
		/// Same gating on a caller-supplied connection, which must already be open and is left
		/// open.
		/// </summary>
		public Boolean move_hangsa_mmdd(OleDbConnection Conn_t) {
			
			
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.userban == "")
			{
				this.userban = IniControl.getIni(".\\usd.ini", "login", "aban");
			}
			if (!(this.userban == "교육과정담당자") && !(this.ayear == "7") && !(this.ayear == "0"))
			{
				return this.move_hangsa_mmdd(null, Conn_t, false, false, true, this.ayear);
			}
			return false;
		}
		
		/// <summary>
		/// Opens todb, and opens fromdb only when copybanh is set and fromdb is not empty, then
		/// delegates and closes both. Unlike the other wrappers there is no userban check here;
		/// only ayear "7" is rejected.
		/// </summary>
		public Boolean move_hangsa_mmdd(String fromdb, String todb, bool showmessage, bool copybanh, bool set_ilsummdd, string myear)
		{
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.ayear == "7")
			{
				return false;
			}
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = null;
			if (copybanh && fromdb != "")
			{
				oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb);
				oleDbConnection2.Open();
			}
			Boolean result = this.move_hangsa_mmdd(oleDbConnection2, oleDbConnection, showmessage, copybanh, set_ilsummdd, myear);
			oleDbConnection.Close();
			if (oleDbConnection2 != null)
			{
				oleDbConnection2.Close();
			}
			return result;
		}

		/// <summary>
		/// Handles each comma-separated year in myear. It gathers the current user's entries from
		/// banh and moves each matching huhangsa event to the user's own date and period. Returns
		/// false for ayear "7" or myear "0"; otherwise it returns the result of the last move
		/// attempted, or true if none was attempted.
		/// </summary>
		public Boolean move_hangsa_mmdd(OleDbConnection Conn_f, OleDbConnection Conn_t, Boolean showmessage, Boolean copybanh, Boolean set_ilsummdd, String myear)
		{
			Boolean result = true;
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.ayear == "7")
			{
				return false;
			}
			String text = myear;
			if (myear == "0")
			{
				return false;
			}
			foreach (String text2 in text.Split(new Char[]
			{
				','
			}))
			{
				// Five parallel lists hold one item per matching ban entry: list is hname, list2
				// the row's shared mmdd, list3 the row's chasi, list5 the entry's own date and
				// list4 the entry's own period.
				List<String> list = new List<String>();
				List<String> list2 = new List<String>();
				List<String> list3 = new List<String>();
				List<String> list4 = new List<String>();
				List<String> list5 = new List<String>();
				// With copybanh, this year's banh rows in Conn_t are replaced by Conn_f's, and the
				// user's entries are collected while copying. If copybanh is set but Conn_f is
				// null, neither branch runs and nothing is moved.
				if (copybanh && Conn_f != null)
				{
					OleDbCommand oleDbCommand = new OleDbCommand("delete from banh where ayear = '" + text2 + "'", Conn_t);
					oleDbCommand.ExecuteNonQuery();
					OleDbCommand oleDbCommand2 = new OleDbCommand("Select mdno, ban, mmdd, chasi, hname, yuil, sp1 From banh Where ayear = '" + text2 + "'", Conn_f);
					OleDbDataReader oleDbDataReader = oleDbCommand2.ExecuteReader();
					while (oleDbDataReader.Read())
					{
						OleDbCommand oleDbCommand3 = new OleDbCommand("insert into banh(ayear, mdno, ban, mmdd, chasi, hname, yuil, sp1) values(?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
						oleDbCommand3.Parameters.AddWithValue("@ayear", text2);
						oleDbCommand3.Parameters.AddWithValue("@mdno", oleDbDataReader[0]);
						oleDbCommand3.Parameters.AddWithValue("@ban", oleDbDataReader[1].ToString());
						oleDbCommand3.Parameters.AddWithValue("@mmdd", oleDbDataReader[2].ToString());
						oleDbCommand3.Parameters.AddWithValue("@chasi", oleDbDataReader[3].ToString());
						oleDbCommand3.Parameters.AddWithValue("@hname", oleDbDataReader[4].ToString());
						oleDbCommand3.Parameters.AddWithValue("@yuil", oleDbDataReader[5].ToString());
						oleDbCommand3.Parameters.AddWithValue("@sp1", oleDbDataReader[6].ToString());
						oleDbCommand3.ExecuteNonQuery();
						// ban holds '^'-separated entries of the form user_date or
						// user_date_period, and a two-part entry takes the row's chasi as its
						// period. E.g. row chasi "3" and entry "A_X" give "A_X_3", so with userban
						// "A" list5 gets "X" and list4 gets "3".
						foreach (String text3 in new List<String>(oleDbDataReader[1].ToString().Split(new Char[]
						{
							'^'
						})))
						{
							String text4 = text3;
							if (text4.Split(new Char[]
							{
								'_'
							}).Length == 2)
							{
								text4 = text4 + "_" + oleDbDataReader[3].ToString();
							}
							String[] array2 = text4.Split(new Char[]
							{
								'_'
							});
							if (array2[0] == this.userban)
							{
								list.Add(oleDbDataReader[4].ToString());
								list5.Add(array2[1]);
								list2.Add(oleDbDataReader[2].ToString());
								list4.Add(array2[2]);
								list3.Add(oleDbDataReader[3].ToString());
							}
						}
					}
					oleDbDataReader.Close();
				}
				if (!copybanh)
				{
					// Without copybanh, the entries are read from Conn_t's existing banh rows and
					// parsed the same way.
					OleDbCommand oleDbCommand4 = new OleDbCommand("Select mdno, ban, mmdd, chasi, hname, yuil, sp1 From banh Where ayear = '" + text2 + "'", Conn_t);
					OleDbDataReader oleDbDataReader2 = oleDbCommand4.ExecuteReader();
					while (oleDbDataReader2.Read())
					{
						foreach (String text5 in new List<String>(oleDbDataReader2[1].ToString().Split(new Char[]
						{
							'^'
						})))
						{
							String text6 = text5;
							if (text6.Split(new Char[]
							{
								'_'
							}).Length == 2)
							{
								text6 = text6 + "_" + oleDbDataReader2[3].ToString();
							}
							String[] array4 = text6.Split(new Char[]
							{
								'_'
							});
							if (array4[0] == this.userban)
							{
								list.Add(oleDbDataReader2[4].ToString());
								list5.Add(array4[1]);
								list2.Add(oleDbDataReader2[2].ToString());
								list4.Add(array4[2]);
								list3.Add(oleDbDataReader2[3].ToString());
							}
						}
					}
					oleDbDataReader2.Close();
				}
				// When isadmin is set, no moves are made.
				if (list.Count > 0 && !this.isadmin)
				{
					for (Int32 j = 0; j < list.Count; j++)
					{
						// Only entries whose date or period differs from the row's shared one are
						// moved; entries that match it are skipped.
						if (!(list2[j] == list5[j]) || !(list4[j] == list3[j]))
						{
							Boolean flag = false;
							String sno_huhangsa = "";
							// Looks for a huhangsa event with huha '4' or '6' at the shared date
							// and period, with the same name, and marked for this year in its
							// y<year> column. Only the first sno returned is used.
							OleDbCommand oleDbCommand5 = new OleDbCommand("Select sno From huhangsa Where huha in ('4', '6') and shmd = '" + list2[j] + "' and huchasi = '" + list3[j] + "' and nayoung = '" + list[j].Replace("'", "''") + "' and y" + text2 + " = '1'", Conn_t);
							OleDbDataReader oleDbDataReader3 = oleDbCommand5.ExecuteReader();
							while (oleDbDataReader3.Read())
							{
								sno_huhangsa = oleDbDataReader3[0].ToString();
								flag = true;
								break;
							}
							oleDbDataReader3.Close();
							if (flag)
							{
								// Each move overwrites result, so the return value reflects only
								// the last move attempted; fix_danchuk is passed as true.
								result = this.move_hangsa_from_sno_to_mmdd(sno_huhangsa, list5[j], showmessage, Conn_t, set_ilsummdd, text2, list4[j], true);
							}
							else if (showmessage)
							{
								this.show_popup_message("반별 행사에 해당되는 행사가 존재하지 않습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Runs the move against the local sm_md.mdb on its own connection.
		/// </summary>
		private Boolean move_hangsa_from_sno_to_mmdd(String sno_huhangsa, String tommdd, Boolean showmessage, Boolean set_ilsummdd, String myear, String tochasi, Boolean fix_danchuk)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oleDbConnection.Open();
			Boolean result = this.move_hangsa_from_sno_to_mmdd(sno_huhangsa, tommdd, showmessage, oleDbConnection, set_ilsummdd, myear, tochasi, fix_danchuk);
			oleDbConnection.Close();
			return result;
		}

		/// <summary>
		/// Moves one huhangsa event, chosen by sno, to tommdd and tochasi, along with its
		/// hangsasubj rows when huha is '4' and the matching banh rows. Returns false, without
		/// applying the move, on a missing event, a holiday or vacation date, a shortened-class
		/// conflict, an unknown target date or a period-count mismatch.
		/// </summary>
		private Boolean move_hangsa_from_sno_to_mmdd(String sno_huhangsa, String tommdd, Boolean showmessage, OleDbConnection Conn, Boolean set_ilsummdd, String myear, String tochasi, Boolean fix_danchuk)
		{
			String value = "";
			String value2 = "";
			String value3 = "";
			String value4 = "";
			String value5 = "";
			// sno is concatenated unquoted, so it must be numeric text. With several rows the last
			// one read wins; with none, value3 stays empty.
			OleDbCommand oleDbCommand = new OleDbCommand("Select shmd, huchasi, huyear, nayoung, huha, huno, yuil From huhangsa Where sno = " + sno_huhangsa, Conn);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				value3 = oleDbDataReader[0].ToString();
				value2 = oleDbDataReader[1].ToString();
				value = oleDbDataReader[2].ToString();
				value4 = oleDbDataReader[3].ToString();
				value5 = oleDbDataReader[4].ToString();
				oleDbDataReader[5].ToString();
				oleDbDataReader[6].ToString();
			}
			oleDbDataReader.Close();
			// An empty tochasi keeps the event's current period and changes only its date.
			if (tochasi == "")
			{
				tochasi = value2;
			}
			if (value3 == "")
			{
				if (showmessage)
				{
					this.show_popup_message("옮길려는 행사의 내용을 찾지 못했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
				}
				return false;
			}
			// A result other than "0" from either check rejects the move. Before returning,
			// reset_my_banh_gibon sets the user's ban entry back to the event's shared date and
			// period, so the next pass no longer sees a difference to move.
			if (this.search_mmdd_gonghuil_banghak_jungbok(Conn, tommdd) != "0")
			{
				this.reset_my_banh_gibon(myear, value3, value2, Conn);
				if (showmessage)
				{
					this.show_popup_message("행사를 옮길려는 날이 공휴일이나 방학입니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
				}
				return false;
			}
			if (this.search_danchuk_jungbok_new(Conn, tommdd, value, tochasi, fix_danchuk) != "0")
			{
				this.reset_my_banh_gibon(myear, value3, value2, Conn);
				if (showmessage)
				{
					this.show_popup_message("옮길려는 날에 해당 행사의 시간이 단축수업으로 지정되어 있습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
				}
				return false;
			}
			String value6 = "";
			String text = "";
			String text2 = "";
			// Reads the target date's mdno, atweek and ay from sm_md; value6 stays empty when no
			// row has amd equal to tommdd.
			OleDbCommand oleDbCommand2 = new OleDbCommand("Select mdno, atweek, amd, ay From sm_md Where amd = '" + tommdd + "'", Conn);
			oleDbDataReader = oleDbCommand2.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				value6 = oleDbDataReader[0].ToString();
				text = oleDbDataReader[1].ToString();
				text2 = oleDbDataReader[3].ToString();
			}
			oleDbDataReader.Close();
			if (value6 == "")
			{
				if (showmessage)
				{
					this.show_popup_message("옮길려는 행사의 내용을 찾지 못했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
				}
				return false;
			}
			// Built here but executed only after the hangsasubj step succeeds, so a period
			// mismatch leaves huhangsa untouched.
			OleDbCommand oleDbCommand3 = new OleDbCommand(string.Concat(new String[]
			{
				"update huhangsa set huno = ",
				value6,
				", huweek = '",
				text,
				"', shmd = '",
				tommdd,
				"', yuil = '",
				text2,
				"', huchasi = '",
				tochasi,
				"' where sno =",
				sno_huhangsa
			}), Conn);
			// For huha '4' events, the linked hangsasubj rows, sorted by ahchasi, are moved one
			// per period. E.g. huchasi "3,4", tochasi "5,6" and two rows: the first row gets
			// ahchasi "5" and the second "6", both get huchasi "5,6", and each gets an ano from
			// set_ano.
			if (value5 == "4")
			{
				List<String> list = new List<String>();
				OleDbCommand oleDbCommand4 = new OleDbCommand(string.Concat(new String[]
				{
					"Select sno From hangsasubj where ahmd = '",
					value3,
					"' and huchasi = '",
					value2,
					"' and ahname = '",
					value4.Replace("'", "''"),
					"' and huyear = '",
					value,
					"' order by ahchasi"
				}), Conn);
				oleDbDataReader = oleDbCommand4.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					list.Add(oleDbDataReader[0].ToString());
				}
				oleDbDataReader.Close();
				String[] array = value2.Split(new Char[]
				{
					','
				});
				String[] array2 = tochasi.Split(new Char[]
				{
					','
				});
				// The old period count, the new period count and the number of subject rows must
				// all be equal; otherwise nothing is written.
				if (array.Length == array2.Length && array2.Length == list.Count)
				{
					for (Int32 i = 0; i < array.Length; i++)
					{
						OleDbCommand oleDbCommand5 = new OleDbCommand(string.Concat(new String[]
						{
							"update hangsasubj set ahmd = '",
							tommdd,
							"', mdno = ",
							value6,
							", ano = ",
							this.set_ano(tommdd, array2[i]),
							", ahchasi = '",
							array2[i],
							"', huchasi = '",
							tochasi,
							"' where sno = ",
							list[i]
						}), Conn);
						oleDbCommand5.ExecuteNonQuery();
					}
				}
				else
				{
					if (showmessage)
					{
						this.show_popup_message("옮길려는 행사의 시간의 일치하지 않습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning);
					}
					return false;
				}
			}
			oleDbCommand3.ExecuteNonQuery();
			// Rewrites this year's banh rows that still carry the event's old date, period and
			// name, so they follow the event to its new place.
			OleDbCommand oleDbCommand6 = new OleDbCommand(string.Concat(new String[]
			{
				"update banh set mmdd = '",
				tommdd,
				"', mdno = ",
				value6,
				", yuil = '",
				text2,
				"', chasi = '",
				tochasi,
				"'  where ayear = '",
				myear,
				"' and mmdd = '",
				value3,
				"' and chasi = '",
				value2,
				"' and hname = '",
				value4.Replace("'", "''"),
				"'"
			}), Conn);
			oleDbCommand6.ExecuteNonQuery();
			// When requested, set_all_ilsu_nae_sm_md runs on the same connection after every
			// successful move.
			if (set_ilsummdd)
			{
				this.set_all_ilsu_nae_sm_md(Conn);
			}
			return true;
		}
		
		/// <summary>
		/// Resets the current user's entry in the banh row for myear, mmdd and chasi to
		/// user_mmdd_chasi and leaves other users' entries as they are. Does nothing for myear "0"
		/// or when no row matches.
		/// </summary>
		private void reset_my_banh_gibon(String myear, String mmdd, String chasi, OleDbConnection Conn) {
			if (myear == "0")
			{
				return;
			}
			String value = "";
			String text = "";
			OleDbCommand oleDbCommand = new OleDbCommand("Select ban, sno From banh where ayear = '" + myear + "' and mmdd = '" + mmdd + "' and chasi = '" + chasi + "'", Conn);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			while (oleDbDataReader.Read())
			{
				value = oleDbDataReader[1].ToString();
				text = oleDbDataReader[0].ToString();
			}
			oleDbDataReader.Close();
			if (value == "")
			{
				return;
			}
			String text2 = "";
			// The user here comes from usd.ini's aban value, not from the userban field.
			String value2 = IniControl.getIni(".\\usd.ini", "login", "aban");
			String value3 = value2 + "_" + mmdd + "_" + chasi;
			// E.g. ban "A_X_2^B_Y" with user "A", mmdd "M" and chasi "3" builds "A_M_3^B_Y^", and
			// TrimEnd then drops the trailing separator.
			foreach (String text3 in new List<String>(text.Split(new Char[]
			{
				'^'
			})))
			{
				String[] array = text3.Split(new Char[]
				{
					'_'
				});
				if (array[0] == value2)
				{
					text2 = text2 + value3 + "^";
				}
				else
				{
					text2 = text2 + text3 + "^";
				}
			}
			text2 = text2.TrimEnd(new Char[]
			{
				'^'
			});
			OleDbCommand oleDbCommand2 = new OleDbCommand("update banh set ban = '" + text2 + "' where sno = " + value, Conn);
			oleDbCommand2.ExecuteNonQuery();
		}

		/// <summary>
		/// Opens both databases by path, copies banh for each listed year, then closes both.
		/// </summary>
		public void copy_banh_table_fromdb(String fromdb, String todb, string myear)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
			oleDbConnection.Open();
			OleDbConnection oleDbConnection2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb);
			oleDbConnection2.Open();
			this.copy_banh_table_fromdb(oleDbConnection2, oleDbConnection, myear);
			oleDbConnection.Close();
			oleDbConnection2.Close();
		}

		/// <summary>
		/// For each comma-separated year, Conn_t's banh rows are deleted and replaced by Conn_f's.
		/// A year with no source rows ends up empty in Conn_t, and years not listed are not
		/// touched.
		/// </summary>
		public void copy_banh_table_fromdb(OleDbConnection Conn_f, OleDbConnection Conn_t, string myear)
		{
			foreach (String text in myear.Split(new Char[]
			{
				','
			}))
			{
				OleDbCommand oleDbCommand = new OleDbCommand("delete from banh where ayear = '" + text + "'", Conn_t);
				oleDbCommand.ExecuteNonQuery();
				OleDbCommand oleDbCommand2 = new OleDbCommand("Select mdno, ban, mmdd, chasi, hname, yuil, sp1 From banh Where ayear = '" + text + "'", Conn_f);
				OleDbDataReader oleDbDataReader = oleDbCommand2.ExecuteReader();
				while (oleDbDataReader.Read())
				{
					OleDbCommand oleDbCommand3 = new OleDbCommand("insert into banh(ayear, mdno, ban, mmdd, chasi, hname, yuil, sp1) values(?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
					oleDbCommand3.Parameters.AddWithValue("@ayear", text);
					oleDbCommand3.Parameters.AddWithValue("@mdno", oleDbDataReader[0]);
					oleDbCommand3.Parameters.AddWithValue("@ban", oleDbDataReader[1].ToString());
					oleDbCommand3.Parameters.AddWithValue("@mmdd", oleDbDataReader[2].ToString());
					oleDbCommand3.Parameters.AddWithValue("@chasi", oleDbDataReader[3].ToString());
					oleDbCommand3.Parameters.AddWithValue("@hname", oleDbDataReader[4].ToString());
					oleDbCommand3.Parameters.AddWithValue("@yuil", oleDbDataReader[5].ToString());
					oleDbCommand3.Parameters.AddWithValue("@sp1", oleDbDataReader[6].ToString());
					oleDbCommand3.ExecuteNonQuery();
				}
				oleDbDataReader.Close();
			}
		}
		
		/// <summary>
		/// Runs edit_banh against the local sm_md.mdb.
		/// </summary>
		public int edit_banh(String hname, String mmdd, String chasi, String hname2, String mmdd2, String chasi2, String yeararr)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oleDbConnection.Open();
			Int32 result = this.edit_banh(oleDbConnection, hname, mmdd, chasi, hname2, mmdd2, chasi2, yeararr);
			oleDbConnection.Close();
			return result;
		}

		/// <summary>
		/// Runs edit_banh against the database at path todb.
		/// </summary>
		public int edit_banh(String todb, string hname, string mmdd, string chasi, string hname2, string mmdd2, string chasi2, string yeararr)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
			oleDbConnection.Open();
			Int32 result = this.edit_banh(oleDbConnection, hname, mmdd, chasi, hname2, mmdd2, chasi2, yeararr);
			oleDbConnection.Close();
			return result;
		}

		/// <summary>
		/// Renames and moves one event's banh row in each comma-separated year. The row matching
		/// hname, mmdd and chasi gets hname2, mmdd2, chasi2, the target date's mdno and yuil, and a
		/// ban value rebuilt by get_banmmdd. Returns how many years had a row updated.
		/// </summary>
		public int edit_banh(OleDbConnection Conn_t, String hname, String mmdd, String chasi, String hname2, String mmdd2, String chasi2, String yeararr)
		{
			if (this.ayear == "")
			{
				this.ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
			}
			if (this.userban == "")
			{
				this.userban = IniControl.getIni(".\\usd.ini", "login", "aban");
			}
			Int32 num = 0;
			// Looked up once for mmdd2 and reused for every year; array[0] goes into the SQL
			// unquoted as mdno, and array[1] is used as yuil.
			String[] array = this.get_mdno_yuil_from_mmdd(mmdd2, Conn_t);
			foreach (String text in yeararr.Split(new Char[]
			{
				','
			}))
			{
				String value = "";
				String value2 = "";
				OleDbCommand oleDbCommand = new OleDbCommand("Select sno, ban From banh Where ayear = '" + text + "' and mmdd = '" + mmdd + "' and chasi = '" + chasi + "' and hname = '" + hname.Replace("'", "''") + "'", Conn_t);
				OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
				// If several rows match, only the last one read is updated.
				while (oleDbDataReader.Read())
				{
					value2 = oleDbDataReader[0].ToString();
					value = this.get_banmmdd(oleDbDataReader[1].ToString(), mmdd, mmdd2, chasi, chasi2);
				}
				oleDbDataReader.Close();
				if (value2 != "")
				{
					OleDbCommand oleDbCommand2 = new OleDbCommand(string.Concat(new String[]
					{
						"update banh set ban = '",
						value,
						"', mmdd ='",
						mmdd2,
						"', hname ='",
						hname2.Replace("'", "''"),
						"', chasi = '",
						chasi2,
						"', mdno = ",
						array[0],
						", yuil = '",
						array[1],
						"' Where sno = ",
						value2
					}), Conn_t);
					oleDbCommand2.ExecuteNonQuery();
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Opens the local sm_md.mdb, delegates to the connection overload of edit_banh_predell and
		/// returns its result.
		/// </summary>
		public int edit_banh_predell(String hname, String mmdd, String chasi, String hname2, String mmdd2, String chasi2, String yeararr, string preyearr)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oleDbConnection.Open();
			Int32 result = this.edit_banh_predell(oleDbConnection, hname, mmdd, chasi, hname2, mmdd2, chasi2, yeararr, preyearr);
			oleDbConnection.Close();
			return result;
		}
		
		/// <summary>
		/// Same as the overload above, but on the database at path todb.
		/// </summary>
		public int edit_banh_predell(String todb, String hname, String mmdd, String chasi, String hname2, String mmdd2, String chasi2, String yeararr, String preyearr)
		{
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
			oleDbConnection.Open();
			Int32 result = this.edit_banh_predell(oleDbConnection, hname, mmdd, chasi, hname2, mmdd2, chasi2, yeararr, preyearr);
			oleDbConnection.Close();
			return result;
		}
		
	}
}
