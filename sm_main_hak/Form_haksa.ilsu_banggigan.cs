/*
 * Reads boundary numbers (baseno) stored per abase code in table basesmmd, and uses them to fill
 * count labels and to write color codes over ranges of rows in sm_md_haksa, sm_md and the
 * in-memory days array. Most methods come in pairs: one opens its own connection from ConStr
 * (set_dangibanghak uses a fixed Jet file instead) and closes it, the other runs on a connection
 * the caller has opened and leaves it open. The search_ methods return baseno values joined with
 * dots, or "0" when the expected abase rows are not all present. set_hanghak1 and set_hanghak2
 * parse those strings into counts held in sil and wil. Several methods recompute label_batotal as
 * sil + wil + bil + dangiOneCount + dangiTwoCount, so each total uses whatever those shared fields
 * hold from earlier calls. The range setters store one color code per row i in days[i-1].Ilsu and
 * in the bcolor column of both tables for mdno = i.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace sm_main_hak
{
	public sealed partial class Form_haksa : System.Windows.Forms.Form
	{
		/// <summary>
		/// Counts rows whose abase is '1', '4', '8', '2' or '3' and proceeds only when that count
		/// is exactly 5. It then reads baseno for codes '1', '4' and '8' only and joins them with
		/// dots; for example 10, 60 and 200 give "10.60.200". Codes '2' and '3' take part in the
		/// count but not in the result. Any other count returns "0".
		/// </summary>
		private string search_pililsu1(OleDbConnection Conn)
		{
			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '1' or abase = '4' or abase = '8' or abase = '2' or abase = '3'", Conn).ExecuteScalar();
			if (vcount == 5) 
			{
				OleDbCommand ms11cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '1' ", Conn);
				OleDbDataReader ms11reader= ms11cmd.ExecuteReader();
				ms11reader.Read();
				string v1=  ms11reader[0].ToString() ;
				ms11reader.Close();
				OleDbCommand ms12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '4' ", Conn);
				OleDbDataReader ms12reader= ms12cmd.ExecuteReader();
				ms12reader.Read();
				string v2 =  ms12reader[0].ToString() ;
				ms12reader.Close();
				OleDbCommand ms13cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '8' ", Conn);
				OleDbDataReader ms13reader= ms13cmd.ExecuteReader();
				ms13reader.Read();
				string v3 =  ms13reader[0].ToString() ;
				ms13reader.Close();
				return (v1) + "." + (v2)+ "." + (v3) ;
			}
			else 
			{
				return "0";
			}
		}
		/// <summary>
		/// Same scheme for codes '4', '5', '6', '7' and '9', returning the baseno values of '4',
		/// '7' and '9' as "a.b.c", or "0". It opens its own connection from ConStr and closes it on
		/// both return paths.
		/// </summary>
		private string search_pililsu2()
		{
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '4' or abase = '5' or abase = '6' or abase = '7' or abase = '9'", oaConn).ExecuteScalar();
			if (vcount == 5) 
			{
				OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '4' ", oaConn);
				OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
				ms21reader.Read();
				string v1=  ms21reader[0].ToString() ;
				ms21reader.Close();
				OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", oaConn);
				OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
				ms22reader.Read();
				string v2 =  ms22reader[0].ToString() ;
				ms22reader.Close();
				OleDbCommand ms23cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '9' ", oaConn);
				OleDbDataReader ms23reader= ms23cmd.ExecuteReader();
				ms23reader.Read();
				string v3 =  ms23reader[0].ToString() ;
				ms23reader.Close();
				oaConn.Close();
				return (v1) + "." + (v2)+ "." + (v3) ;
			} 
			else
			{
				oaConn.Close();
				return "0";
			}
		}
		/// <summary>
		/// Connection-taking form of the check above; the caller's connection is left open.
		/// </summary>
		private string search_pililsu2(OleDbConnection Conn)
		{
			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '4' or abase = '5' or abase = '6' or abase = '7' or abase = '9'", Conn).ExecuteScalar();
			if (vcount == 5) 
			{
				OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '4' ", Conn);
				OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
				ms21reader.Read();
				string v1=  ms21reader[0].ToString() ;
				ms21reader.Close();
				OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", Conn);
				OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
				ms22reader.Read();
				string v2 =  ms22reader[0].ToString() ;
				ms22reader.Close();
				OleDbCommand ms23cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '9' ", Conn);
				OleDbDataReader ms23reader= ms23cmd.ExecuteReader();
				ms23reader.Read();
				string v3 =  ms23reader[0].ToString() ;
				ms23reader.Close();
				return (v1) + "." + (v2)+ "." + (v3) ;
			} 
			else
			{
				return "0";
			}
		}

		/// <summary>
		/// Fills label_w1..label_w3 from the atweek value of the sm_md row whose mdno is the baseno
		/// of code '4', and from lastweek in section ayear of .\inis.ini. When atweek is empty, the
		/// previous row is used instead and one week is taken off the second count.
		/// </summary>
		private void set_weekilsu()
		{
			string vbase = "";
			int back_week = 0;
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			OleDbCommand w0cmd= new OleDbCommand("Select baseno From basesmmd Where abase = '4' ", oaConn);
			OleDbDataReader w0reader= w0cmd.ExecuteReader();
			// vbase stays "" when there is no code '4' row, which takes the clearing branch below.
			if (w0reader.HasRows)
			{
				w0reader.Read();
				vbase=  w0reader[0].ToString() ;
			}
			if (vbase == "")
			{
				label_w1.Text="";
				label_w2.Text="";
				label_w3.Text="";
				oaConn.Close();
				return ;
			}
			
			int iw1 = 0;
			// vbase is placed into the SQL as an unquoted number, so it must be numeric text.
			OleDbCommand w1cmd= new OleDbCommand("Select atweek From sm_md Where mdno = " + vbase + " ", oaConn);
			w0reader= w1cmd.ExecuteReader();
			w0reader.Read();
			string vw1 =  w0reader[0].ToString() ;
			if (vw1 != "") 
			{
				iw1 = int.Parse(vw1);
			}
			else
			{
				// Steps back one row, e.g. base 120 becomes 119; back_week = 1 is then subtracted
				// from iw2.
				vbase = ""+(int.Parse(vbase)-1);
				back_week=1;
				OleDbCommand w2cmd= new OleDbCommand("Select atweek From sm_md Where mdno = " + vbase + " ", oaConn);
				w0reader= w2cmd.ExecuteReader();
				w0reader.Read();
				iw1 = int.Parse(w0reader[0].ToString()) ;
			}

			int ifweek = 0;
			// int.Parse throws if the ini value is missing or not an integer.
			ifweek= int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "lastweek"));
			oaConn.Close();

			// Worked example: atweek 18, lastweek 35, back_week 0 gives iw2 = 1 + 35 - 18 - 0 = 18
			// and iw3 = 36. Using the fallback row with atweek 18, back_week is 1, so iw2 = 17 and
			// iw3 = 35.
			int iw2 = 1 + ifweek - iw1 - back_week;
			int iw3 = iw1 + iw2 ;
			label_w1.Text= iw1.ToString()+"주";
			label_w2.Text= iw2.ToString()+"주";
			label_w3.Text= iw3.ToString()+"주";
		}
		/// <summary>
		/// Same computation as the parameterless set_weekilsu on a caller-owned connection; only
		/// the last reader is closed here, and the connection stays open.
		/// </summary>
		private void set_weekilsu(OleDbConnection Conn)
		{
			string vbase = "";
			int back_week = 0;

			OleDbCommand w0cmd= new OleDbCommand("Select baseno From basesmmd Where abase = '4' ", Conn);
			OleDbDataReader w0reader= w0cmd.ExecuteReader();
			if (w0reader.HasRows)
			{
				w0reader.Read();
				vbase=  w0reader[0].ToString() ;
			}
			if (vbase == "")
			{
				label_w1.Text="";
				label_w2.Text="";
				label_w3.Text="";
				return ;
			}
			
			int iw1 = 0;
			OleDbCommand w1cmd= new OleDbCommand("Select atweek From sm_md Where mdno = " + vbase + " ", Conn);
			w0reader= w1cmd.ExecuteReader();
			w0reader.Read();
			string vw1 =  w0reader[0].ToString() ;
			if (vw1 != "") 
			{
				iw1 = int.Parse(vw1);
			}
			else
			{
				vbase = ""+(int.Parse(vbase)-1);
				back_week=1;
				OleDbCommand w2cmd= new OleDbCommand("Select atweek From sm_md Where mdno = " + vbase + " ", Conn);
				w0reader= w2cmd.ExecuteReader();
				w0reader.Read();
				iw1 = int.Parse(w0reader[0].ToString()) ;
			}
			w0reader.Close();
			int ifweek = 0;

			ifweek= int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "lastweek"));

			int iw2 = 1 + ifweek - iw1 - back_week;
			int iw3 = iw1 + iw2 ;
			label_w1.Text= iw1.ToString()+"주";
			label_w2.Text= iw2.ToString()+"주";
			label_w3.Text= iw3.ToString()+"주";
		}

		/// <summary>
		/// Opens a connection to the fixed Jet 4.0 source sm_md.mdb rather than ConStr and
		/// delegates to the overload below.
		/// </summary>
		private void set_dangibanghak()
		{
			OleDbConnection oaConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
			oaConn.Open();
			set_dangibanghak(oaConn);
			oaConn.Close();
		}

		private void set_dangibanghak(OleDbConnection Conn)
		{
			// Only elements 0, 1, 3 and 4 of the returned array are used. When element 0 is "0"
			// the first count is 0, otherwise element 1 is parsed; elements 3 and 4 are handled
			// the same way for the second count.
			string[] vv = new dravalio.schoolmaster.g_siilsu_get.Form1(1).get_dangibanghak_num(Conn, "");
			if (vv[0] == "0")
				dangiOneCount = 0;
			else 
				dangiOneCount=int.Parse(vv[1]);

			if (vv[3] == "0")
				dangiTwoCount = 0;
			else 
				dangiTwoCount=int.Parse(vv[4]);
			
			label_dangi1.Text = dangiOneCount + "";
			label_dangi2.Text = dangiTwoCount + "";
			// The total mixes these two fresh counts with whatever sil, wil and bil currently
			// hold.
			int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
			label_batotal.Text = vtotal + "";
			
		}

		/// <summary>
		/// Turns the "start.end" pair from codes '2' and '3' into an inclusive count stored in sil.
		/// search_bangkilsu1 runs twice, once for the "0" check and again for the split, and each
		/// run opens its own connection.
		/// </summary>
		private void set_hanghak1()
		{
			if (search_bangkilsu1() == "0")
			{
				label_suilsu.Text = "0";
				sil = 0;
				int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
				label_batotal.Text = vtotal + "";
				return;
			}

			string[] vstr1 = search_bangkilsu1().Split(new char[]{'.'});
			int s1 = int.Parse(vstr1[0].ToString());
			// The count is inclusive: "200.230" gives 230 - 200 + 1 = 31.
			int s2 = int.Parse(vstr1[1].ToString()) - s1 + 1;
			label_suilsu.Text = s2 + "";
			sil = s2;
			int vtotal2 = sil + wil + bil + dangiOneCount + dangiTwoCount;
			label_batotal.Text = vtotal2 + "";
		}
		/// <summary>
		/// Same as the parameterless set_hanghak1, but both searches use the given connection.
		/// </summary>
		private void set_hanghak1(OleDbConnection Conn)
		{
			if (search_bangkilsu1(Conn) == "0")
			{
				label_suilsu.Text = "0";
				sil = 0;
				int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
				label_batotal.Text = vtotal + "";
				return;
			}

			string[] vstr1 = search_bangkilsu1(Conn).Split(new char[]{'.'});
			int s1 = int.Parse(vstr1[0].ToString());
			int s2 = int.Parse(vstr1[1].ToString()) - s1 + 1;
			label_suilsu.Text = s2 + "";
			sil = s2;
			int vtotal2 = sil + wil + bil + dangiOneCount + dangiTwoCount;
			label_batotal.Text = vtotal2 + "";
		}
		/// <summary>
		/// Inclusive count for codes '5' and '6', stored in wil. When label_wla.Text is "2.28", the
		/// search returns (baseno of code '7' + 1) and 365 or 366 instead. For example, baseno 340
		/// with yun "0" gives "341.365", so wil = 365 - 341 + 1 = 25.
		/// </summary>
		private void set_hanghak2()
		{
			if (search_bangkilsu2() == "0")
			{
				label_wiilsu.Text = "0";
				wil=0;
				int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
				label_batotal.Text = vtotal + "";
				return;
			}

			string[] vstr2 = search_bangkilsu2().Split(new char[]{'.'});
			int s3 = int.Parse(vstr2[0].ToString());
			int s4 = int.Parse(vstr2[1].ToString()) - s3 + 1;
			label_wiilsu.Text = s4 + "";
			wil = s4;;
			int vtotal2 = sil + wil + bil + dangiOneCount + dangiTwoCount;
			label_batotal.Text = vtotal2 + "";
		}
		/// <summary>
		/// Same as the parameterless set_hanghak2, on the caller's connection; set_bombangset calls
		/// this when label_wla.Text is "2.28".
		/// </summary>
		private void set_hanghak2(OleDbConnection Conn)
		{
			if (search_bangkilsu2(Conn) == "0")
			{
				label_wiilsu.Text = "0";
				wil=0;
				int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
				label_batotal.Text = vtotal + "";
				return;
			}

			string[] vstr2 = search_bangkilsu2(Conn).Split(new char[]{'.'});
			int s3 = int.Parse(vstr2[0].ToString());
			int s4 = int.Parse(vstr2[1].ToString()) - s3 + 1;
			label_wiilsu.Text = s4 + "";
			wil = s4;;
			int vtotal2 = sil + wil + bil + dangiOneCount + dangiTwoCount;
			label_batotal.Text = vtotal2 + "";
		}

		/// <summary>
		/// Returns "b2.b3" from the baseno values of codes '2' and '3' only when exactly two rows
		/// carry those codes, otherwise "0".
		/// </summary>
		private string search_bangkilsu1() 
		{
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();
			
			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '2' or abase = '3'", oaConn).ExecuteScalar();
			if (vcount == 2) 
			{
				OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", oaConn);
				OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
				ms21reader.Read();
				string v1=  ms21reader[0].ToString() ;
				ms21reader.Close();
				OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", oaConn);
				OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
				ms22reader.Read();
				string v2 =  ms22reader[0].ToString() ;
				ms22reader.Close();
				oaConn.Close();
				return (v1) + "." + (v2);
			} 
			else 
			{
				oaConn.Close();
				return "0";
			}
		}
		private string search_bangkilsu1(OleDbConnection Conn) 
		{
			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '2' or abase = '3'", Conn).ExecuteScalar();
			if (vcount == 2) 
			{
				OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", Conn);
				OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
				ms21reader.Read();
				string v1=  ms21reader[0].ToString() ;
				ms21reader.Close();
				OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", Conn);
				OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
				ms22reader.Read();
				string v2 =  ms22reader[0].ToString() ;
				ms22reader.Close();
				return (v1) + "." + (v2);
			} 
			else 
			{
				return "0";
			}
		}
		/// <summary>
		/// Needs exactly two rows with codes '5' or '6'. The result then depends on the label text:
		/// for anything but "2.28" it is "b5.b6"; for "2.28" the code '5' and '6' values are
		/// ignored and the pair runs from the row after the code '7' baseno to 365 or 366.
		/// </summary>
		private string search_bangkilsu2()
		{
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '5' or abase = '6'", oaConn).ExecuteScalar();
			if (vcount == 2) 
			{
				if (label_wla.Text != "2.28")
				{
					OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", oaConn);
					OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
					ms21reader.Read();
					string v1=  ms21reader[0].ToString() ;
					ms21reader.Close();
					OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", oaConn);
					OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
					ms22reader.Read();
					string v2 =  ms22reader[0].ToString() ;
					ms22reader.Close();
					oaConn.Close();
					return (v1) + "." + (v2);
				} 
				else
				{
					OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", oaConn);
					OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
					ms21reader.Read();
					int s1 = int.Parse(ms21reader[0].ToString()) + 1;
					ms21reader.Close();
				
					string yuns= dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "yun") ;
					// A yun value of "0" gives 365; any other value gives 366.
					if (yuns == "0") 
					{
						yuns="365";
					} 
					else 
					{
						yuns="366";
					}
					oaConn.Close();
					return  s1 + "." + yuns;
				}
			} 
			else 
			{
				oaConn.Close();
				return "0";
			}
		}
		/// <summary>
		/// Connection-taking form of search_bangkilsu2 with the same results; in the "2.28" branch
		/// it returns "0" when no code '7' row exists.
		/// </summary>
		private string search_bangkilsu2(OleDbConnection Conn)
		{
			int vcount= (int)new OleDbCommand("Select count(abase) From basesmmd Where abase = '5' or abase = '6'", Conn).ExecuteScalar();
			if (vcount == 2) 
			{
				if (label_wla.Text != "2.28")
				{
					OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", Conn);
					OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
					ms21reader.Read();
					string v1=  ms21reader[0].ToString() ;
					ms21reader.Close();
					OleDbCommand ms22cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", Conn);
					OleDbDataReader ms22reader= ms22cmd.ExecuteReader();
					ms22reader.Read();
					string v2 =  ms22reader[0].ToString() ;
					ms22reader.Close();
					return (v1) + "." + (v2);
				} 
				else
				{
					OleDbCommand ms21cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", Conn);
					OleDbDataReader ms21reader= ms21cmd.ExecuteReader();
					if (!ms21reader.Read()) { ms21reader.Close(); return "0"; } // no closing day (just deleted): no days after it
					int s1 = int.Parse(ms21reader[0].ToString()) + 1;
					ms21reader.Close();
				
					string yuns= dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "yun") ;
					if (yuns == "0") 
					{
						yuns="365";
					} 
					else 
					{
						yuns="366";
					}
					return  s1 + "." + yuns;
				}
			} 
			else 
			{
				return "0";
			}
		}

		/// <summary>
		/// Reads baseno for codes '2' and '3' and writes color code 12 to every row strictly
		/// between them. For example, 200 and 205 change rows 201..204, i.e. days[200]..days[203],
		/// because days is zero-based. If the second value is not at least two above the first,
		/// nothing changes. Both rows must exist, otherwise reading the column throws.
		/// </summary>
		private void set_scbanggigan()
		{
			int s1=0, s2=0;
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			OleDbCommand bc11cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", oaConn);
			OleDbDataReader bc11reader= bc11cmd.ExecuteReader();
			bc11reader.Read();
			s1 =  int.Parse(bc11reader[0].ToString());
			bc11reader.Close();
			OleDbCommand bc12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", oaConn);
			OleDbDataReader bc12reader= bc12cmd.ExecuteReader();
			bc12reader.Read();
			s2 =  int.Parse(bc12reader[0].ToString()) ;
			bc12reader.Close();

			for (int i = s1+1; i<s2; i++)
			{
				days[i-1].Ilsu = (byte)12;
				// Each row is written to both sm_md_haksa and sm_md, so the two tables carry the
				// same bcolor for it.
				new OleDbCommand("update sm_md_haksa set bcolor = '12' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '12' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
			}
			oaConn.Close();
		}
		/// <summary>
		/// Same range and code 12 as the parameterless set_scbanggigan, on the caller's connection,
		/// which stays open.
		/// </summary>
		private void set_scbanggigan(OleDbConnection Conn)
		{
			int s1=0, s2=0;

			OleDbCommand bc11cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", Conn);
			OleDbDataReader bc11reader= bc11cmd.ExecuteReader();
			bc11reader.Read();
			s1 =  int.Parse(bc11reader[0].ToString());
			bc11reader.Close();
			OleDbCommand bc12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", Conn);
			OleDbDataReader bc12reader= bc12cmd.ExecuteReader();
			bc12reader.Read();
			s2 =  int.Parse(bc12reader[0].ToString()) ;
			bc12reader.Close();

			for (int i = s1+1; i<s2; i++)
			{
				days[i-1].Ilsu = (byte)12;
				new OleDbCommand("update sm_md_haksa set bcolor = '12' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '12' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Parses "s1.s2" (the shape search_bangkilsu1 returns) and, for rows strictly between the
		/// two numbers, copies the bogicol value of the bokgi row with bno = i into days and both
		/// tables. "200.230" covers rows 201..229. Each bogicol must parse as a byte (0 to 255).
		/// </summary>
		private void set_sobanggigan(string ast)
		{
			string[] v = ast.Split(new char[]{'.'});
			int s1 = int.Parse(v[0]);
			int s2 = int.Parse(v[1]) ;
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();
			for (int i = s1+1; i< s2; i++)
			{
				OleDbCommand so1cmd = new OleDbCommand("Select bogicol From bokgi Where bno = " + i.ToString(), oaConn);
				OleDbDataReader so1reader= so1cmd.ExecuteReader();
				so1reader.Read();
				byte color1 =  byte.Parse(so1reader[0].ToString()) ;
				so1reader.Close();
				days[i-1].Ilsu = color1;
				new OleDbCommand("update sm_md_haksa set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
			}
			oaConn.Close();
		}
		/// <summary>
		/// Same copy from bokgi as the parameterless set_sobanggigan, using the given connection.
		/// </summary>
		private void set_sobanggigan(string ast, OleDbConnection Conn)
		{
			string[] v = ast.Split(new char[]{'.'});
			int s1 = int.Parse(v[0]);
			int s2 = int.Parse(v[1]) ;
			for (int i = s1+1; i< s2; i++)
			{
				OleDbCommand so1cmd = new OleDbCommand("Select bogicol From bokgi Where bno = " + i.ToString(), Conn);
				OleDbDataReader so1reader= so1cmd.ExecuteReader();
				so1reader.Read();
				byte color1 =  byte.Parse(so1reader[0].ToString()) ;
				so1reader.Close();
				days[i-1].Ilsu = color1;
				new OleDbCommand("update sm_md_haksa set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Same pattern as set_scbanggigan but bounded by codes '5' and '6', writing color code 13
		/// to the rows strictly between them.
		/// </summary>
		private void set_wcbanggigan()
		{
			int s1=0, s2=0;
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			OleDbCommand bc11cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", oaConn);
			OleDbDataReader bc11reader= bc11cmd.ExecuteReader();
			bc11reader.Read();
			s1 =  int.Parse(bc11reader[0].ToString());
			bc11reader.Close();
			OleDbCommand bc12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", oaConn);
			OleDbDataReader bc12reader= bc12cmd.ExecuteReader();
			bc12reader.Read();
			s2 =  int.Parse(bc12reader[0].ToString()) ;
			bc12reader.Close();

			for (int i = s1+1; i<s2; i++)
			{
				days[i-1].Ilsu = (byte)13;
				new OleDbCommand("update sm_md_haksa set bcolor = '13' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '13' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
			}
			oaConn.Close();
		}
		/// <summary>
		/// Connection-taking form of set_wcbanggigan, writing code 13 to the same exclusive range.
		/// </summary>
		private void set_wcbanggigan(OleDbConnection Conn)
		{
			int s1=0, s2=0;

			OleDbCommand bc11cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", Conn);
			OleDbDataReader bc11reader= bc11cmd.ExecuteReader();
			bc11reader.Read();
			s1 =  int.Parse(bc11reader[0].ToString());
			bc11reader.Close();
			OleDbCommand bc12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", Conn);
			OleDbDataReader bc12reader= bc12cmd.ExecuteReader();
			bc12reader.Read();
			s2 =  int.Parse(bc12reader[0].ToString()) ;
			bc12reader.Close();

			for (int i = s1+1; i<s2; i++)
			{
				days[i-1].Ilsu = (byte)13;
				new OleDbCommand("update sm_md_haksa set bcolor = '13' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '13' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Copies bokgi colors for rows strictly between the two numbers in ast, exactly as
		/// set_sobanggigan does.
		/// </summary>
		private void set_wobanggigan(string ast)
		{
			string[] v = ast.Split(new char[]{'.'});
			int s1 = int.Parse(v[0]);
			int s2 = int.Parse(v[1]) ;
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();
			for (int i = s1+1; i< s2; i++)
			{
				OleDbCommand so1cmd = new OleDbCommand("Select bogicol From bokgi Where bno = " + i.ToString(), oaConn);
				OleDbDataReader so1reader= so1cmd.ExecuteReader();
				so1reader.Read();
				byte color1 =  byte.Parse(so1reader[0].ToString()) ;
				so1reader.Close();

				days[i-1].Ilsu = color1;			
				new OleDbCommand("update sm_md_haksa set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), oaConn).ExecuteNonQuery();
			}
			oaConn.Close();
		}
		/// <summary>
		/// Connection-taking form of set_wobanggigan.
		/// </summary>
		private void set_wobanggigan(string ast, OleDbConnection Conn)
		{
			string[] v = ast.Split(new char[]{'.'});
			int s1 = int.Parse(v[0]);
			int s2 = int.Parse(v[1]) ;
			for (int i = s1+1; i< s2; i++)
			{
				OleDbCommand so1cmd = new OleDbCommand("Select bogicol From bokgi Where bno = " + i.ToString(), Conn);
				OleDbDataReader so1reader= so1cmd.ExecuteReader();
				so1reader.Read();
				byte color1 =  byte.Parse(so1reader[0].ToString()) ;
				so1reader.Close();

				days[i-1].Ilsu = color1;			
				new OleDbCommand("update sm_md_haksa set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '" + color1.ToString() +"' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Unlike the other range setters, this includes both ends: "341.345" touches the five rows
		/// 341..345. It also copies bokgi.bnae into toolnaeyoung of both tables.
		/// </summary>
		private void set_wobanggigan2(string ast, OleDbConnection Conn)
		{
			string[] v = ast.Split(new char[]{'.'});
			int s1 = int.Parse(v[0]);
			int s2 = int.Parse(v[1]) ;
			for (int i = s1; i<= s2; i++)
			{
				string toolnae = "";
				byte color1=0;
				OleDbCommand so1cmd = new OleDbCommand("Select bogicol, bnae From bokgi Where bno = " + i.ToString(), Conn);
				OleDbDataReader so1reader= so1cmd.ExecuteReader();
				so1reader.Read();
				color1 =  byte.Parse(so1reader[0].ToString()) ;
				toolnae = so1reader[1].ToString();
				so1reader.Close();

				days[i-1].Ilsu = color1;			
				// Single quotes in the text are doubled so it stays inside the SQL string literal.
				new OleDbCommand("update sm_md_haksa set bcolor = '" + color1.ToString() +"', toolnaeyoung = '" + toolnae.Replace("'","''") + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				new OleDbCommand("update sm_md set bcolor = '" + color1.ToString() +"', toolnaeyoung = '" + toolnae.Replace("'","''") + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Opens a ConStr connection around the overload below.
		/// </summary>
		private void set_bombangset()
		{
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();
			set_bombangset(oaConn);
			oaConn.Close();
		}
		/// <summary>
		/// Writes color codes to every row after the code '7' baseno. The default step is 30, and
		/// it becomes 13 if any code '6' row has basemd "2.28" or "2.29". The row matching the code
		/// '9' baseno gets 21 in days and sm_md_haksa, while sm_md gets the string from
		/// get_hangsailsu. Afterwards the counts are refreshed.
		/// </summary>
		private void set_bombangset(OleDbConnection Conn)
		{
			byte step = 30;
			int sdelemd = 0;
			OleDbCommand bo12cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", Conn);
			OleDbDataReader bo12reader= bo12cmd.ExecuteReader();
			bo12reader.Read();
			sdelemd = int.Parse(bo12reader[0].ToString());
			bo12reader.Close();
			OleDbCommand bo13cmd = new OleDbCommand("Select basemd From basesmmd Where abase = '6' ", Conn);
			OleDbDataReader bo13reader= bo13cmd.ExecuteReader();
			while (bo13reader.Read())
			{
				if (bo13reader[0].ToString() == "2.28" || bo13reader[0].ToString() == "2.29")
				{
					step = 13;
				}
			}
			bo13reader.Close();
			string bbase="";
			OleDbCommand bo31cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '9' ", Conn);
			OleDbDataReader bo31reader= bo31cmd.ExecuteReader();
			while (bo31reader.Read())
			{
				// If several code '9' rows exist, the last one read wins; with none, bbase stays
				// "" and no row matches it.
				bbase = bo31reader[0].ToString();
			}
			bo31reader.Close();
			int aa = 366;
			if (isyun) 
			{
				aa = 367;
			}
			// aa is an exclusive bound, so the loop ends at 365, or at 366 when isyun is set. For
			// example, sdelemd 340 without isyun covers rows 341..365, which is 25 rows.
			for (int i = sdelemd+1; i< aa; i++)
			{
				// The match is a text comparison, so bbase must be written exactly as i.ToString()
				// writes the number.
				if (i.ToString() == bbase)
				{
					days[i-1].Ilsu = (byte)21;
					new OleDbCommand("update sm_md_haksa set bcolor = '21' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
					string uyunn = get_hangsailsu(i.ToString(), Conn);
					new OleDbCommand("update sm_md set bcolor = '" + uyunn + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				}
				else 
				{		
					days[i-1].Ilsu = step;
					new OleDbCommand("update sm_md_haksa set bcolor = '" + step.ToString() + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
					new OleDbCommand("update sm_md set bcolor = '" + step.ToString() + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				}	
			}
			// Anything but "2.28" refreshes bil and the total here. For "2.28", set_hanghak2
			// recomputes wil and the total instead, and bil keeps its earlier value.
			if (label_wla.Text != "2.28")
			{
				bil = get_bobanghakilsu(Conn);
				label7.Text = bil+"";
				int vtotal = sil + wil + bil + dangiOneCount + dangiTwoCount;
				label_batotal.Text = vtotal + "";
			}
			else
			{
				set_hanghak2(Conn);
			}

		}
		private void set_bombanghae(int ss)
		{
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();
			set_bombanghae(ss, oaConn);
			oaConn.Close();
		}
		/// <summary>
		/// From row ss + 1 up to 365 (or 366 with isyun), copies bokgi colors back in, except for
		/// the code '9' row, which gets 21 plus the get_hangsailsu value as set_bombangset does. It
		/// sets label7 to "0" but changes neither bil nor label_batotal.
		/// </summary>
		private void set_bombanghae(int ss, OleDbConnection Conn)
		{
			int aa = 366;
			if (isyun) 
			{
				aa = 367;
			}
			string bbase="";
			OleDbCommand bo31cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '9' ", Conn);
			OleDbDataReader bo31reader= bo31cmd.ExecuteReader();
			while (bo31reader.Read())
			{
				bbase = bo31reader[0].ToString();
			}
			bo31reader.Close();
			for (int i = ss+1; i< aa; i++)
			{
				if (i.ToString() == bbase)
				{				
					days[i-1].Ilsu = (byte)21;
					new OleDbCommand("update sm_md_haksa set bcolor = '21' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
					string uyunn = get_hangsailsu((i).ToString(), Conn);
					new OleDbCommand("update sm_md set bcolor = '" + uyunn + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				}
				else 
				{
					OleDbCommand boncmd = new OleDbCommand("Select bogicol From bokgi Where bno = " + i.ToString(), Conn);
					OleDbDataReader bonreader= boncmd.ExecuteReader();
					bonreader.Read();
					byte ato = byte.Parse(bonreader[0].ToString());
					bonreader.Close();
					days[i-1].Ilsu = ato;
					new OleDbCommand("update sm_md_haksa set bcolor = '" + ato.ToString() + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
					new OleDbCommand("update sm_md set bcolor = '" + ato.ToString() + "' where mdno = " + i.ToString(), Conn).ExecuteNonQuery();
				}	
			}
			label7.Text = "0";

		}
		

		/// <summary>
		/// Returns 0 when the last code '5' basemd is "2.28" or "2.29". Otherwise it returns 365
		/// (366 with isyun) minus the last code '7' baseno, e.g. 365 - 340 = 25, the same number of
		/// rows set_bombangset loops over. With no code '7' row, v1 stays -1 and the result is 366
		/// or 367.
		/// </summary>
		private int get_bobanghakilsu(OleDbConnection Connsmmd) 
		{
			string vv = "";

			OleDbCommand eu1cmd = new OleDbCommand("Select basemd From basesmmd where abase = '5'", Connsmmd);
			OleDbDataReader eu1reader= eu1cmd.ExecuteReader();
			while(eu1reader.Read()) 
			{
				vv = eu1reader[0].ToString();
			}
			eu1reader.Close();
			if (vv=="2.28" || vv=="2.29") 
			{
				return 0;
			}

			int v1 = -1;
			OleDbCommand bgggcmd = new OleDbCommand("Select baseno From basesmmd where abase = '7'", Connsmmd);
			OleDbDataReader bgggreader= bgggcmd.ExecuteReader();
			while(bgggreader.Read()) 
			{
				v1 = int.Parse(bgggreader[0].ToString());
			}
			bgggreader.Close();

			int v2 = 365;
			if (isyun) 
			{
				v2 = 366;
			}
			return v2-v1;
		}
		
		/// <summary>
		/// Returns as text the baseno of the first basesmmd row whose abase equals aa, with null
		/// treated as "". It uses its own ConStr connection, and a matching row must exist,
		/// otherwise reading the column throws.
		/// </summary>
		private string sellect_base_num(string aa)
		{
			string rt = "";
			OleDbConnection oaConn = new OleDbConnection(ConStr);
			oaConn.Open();

			OleDbCommand b0cmd= new OleDbCommand("Select baseno From basesmmd Where abase = ? ", oaConn);
			// OleDb binds ? placeholders by position, so the parameter name given here is not what
			// matches it to the query.
			b0cmd.Parameters.AddWithValue("?", aa ?? "");
			OleDbDataReader b0reader= b0cmd.ExecuteReader();
			b0reader.Read();
			rt=  b0reader[0].ToString() ;
			b0reader.Close();
			oaConn.Close();
			return rt;
		}
	}
}
