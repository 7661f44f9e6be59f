/*
 * Builds a weekly study guide for one class and week and hands it to hml_maker_weektable3j with
 * the "weektable3j" template, returning the output file name, or "" when sm_md.mdb is missing.
 * h_weektable3j reads display switches from several ini files, then takes each weekday's date from
 * year_table and collects that date's lesson slots into parallel per-day lists. Each slot is
 * resolved against a lesson table for its text, period, goal and flag. The slots are then sorted
 * into rows by a configured subject order. Optional sections for school events, supplies, home
 * notes, extra notes and a count table are added, fonts are read, a table height is estimated and
 * everything goes to the maker.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
   public partial class Form1 : Form
    {
       /// <summary>
       /// Takes the grade (syear), class (aban), term (hakgi), week number (weekt) and period text
       /// (gigan). Empty syear and aban are filled from usd.ini under dbpath. yangsicmy chooses the
       /// application's weektable.ini over the one under dbpath. Connsj holds the lesson tables,
       /// Conny the calendar and timetable and Connsmmd the events. adjust_height is not read in
       /// this method.
       /// </summary>
       public string h_weektable3j(string syear, 
            string aban, 
            string hakgi, string weekt, string gigan,
            bool adjust_height,
            string dbpath,
            bool yangsicmy,
            OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
       {
           // t1, t3 and t4 each end up holding one inner list (subject rows, header entries, extra
           // sections), and r1 holds the row colour strings. This nesting is the shape
           // hml_maker_weektable3j takes.
           List<List<string>> t1 = new List<List<string>>();
           List<List<string>> t3 = new List<List<string>>();
           List<List<string>> t4 = new List<List<string>>();
           List<List<string>> r1 = new List<List<string>>();
           List<int> t2 = new List<int>();
           List<int> t5 = new List<int>();
           List<string> fontlist = new List<string>();
           List<string> subj_rows = new List<string>();
           List<string> h4 = new List<string>();
           List<string> etc_list = new List<string>();
           List<string> subj_colors = new List<string>();

           // Returns before the wait cursor is set, so an early exit leaves the cursor unchanged.
           if (!File.Exists(dbpath + "sm_md.mdb"))
           {
               return "";
           }

           System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

           // One helper instance serves the term start lookup, the integrated event setting,
           // subject sorting, extra notes and the count table.
           dravalio.schoolmaster.g_siilsu_get.Form1 siilsu_form = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

           // The result is discarded. The call only throws FormatException when weekt is not an
           // integer, before any query runs; weekt is parsed again later for the junbimul query.
           int.Parse(weekt);
           if (hakgi == "2")
           {
               // st2num1 is a member, so the term-2 start is looked up only the first time it is
               // still -1 and is reused on later calls.
               if (st2num1 == -1)
               {
                   st2num1 = siilsu_form.banghak2st1(Connsmmd);
               }
           }

           if (syear == "")
           {
               syear = IniControl.getIni(string.Concat(".\\", dbpath, "usd.ini"), "login", "ayear");
           }

           string bsj = IniControl.getIni(".\\smm.ini", "jugan", "bsj");

           // day1 sets how many weekdays are read and shown, and its index is the day index i in
           // every per-day list below. Saturday is added only when toyoil in weektable.ini is "6".
           string[] day1 = new string[] { "월", "화", "수", "목", "금" };
           if (IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
           {
               day1 = new string[] { "월", "화", "수", "목", "금", "토" };
           }
           else
           {
               // The period text is adjusted only for a five-day week. A six-day week keeps gigan
               // as passed.
               gigan = fix_gigan(gigan, weekt, Conny);
           }

           // The period part comes from fix_gigan_sanvename. Spaces are removed and the name is
           // passed through fix_hwpfilename before it is used and returned.
           string savename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

           List<string> day_date = new List<string>();
           List<string> day_kind = new List<string>();

           // The seven arrays are parallel: for day i, index j in each list refers to the same
           // lesson slot. They are sized 6 so a Saturday fits even when only five days are used.
           List<string>[] day_sgno = new List<string>[6];
           List<string>[] day_subj = new List<string>[6];
           List<string>[] day_ailsu = new List<string>[6];
           List<string>[] day_naeyong = new List<string>[6];
           List<string>[] day_sgt = new List<string>[6];
           List<string>[] day_chasi = new List<string>[6];
           List<string>[] day_sil = new List<string>[6];
           for (int i = 0; i < 6; i++)
           {
               day_sgno[i] = new List<string>();
               day_subj[i] = new List<string>();
               day_ailsu[i] = new List<string>();
               day_naeyong[i] = new List<string>();
               day_sgt[i] = new List<string>();
               day_chasi[i] = new List<string>();
               day_sil[i] = new List<string>();
           }

           // sonsik1 starts true and the check5 test below sets only true, so the code unit and
           // second-part branches that depend on it run.
           bool sonsik1 = true;
           // bigop1 chooses where the stjun column is placed next to the unit code: "1" puts it in
           // front, "2" behind, anything else leaves it out.
           string bigop1 = "0";
           bool chk_viewsisu2 = false;
           bool chk_viewsisu = false;
           bool chk_viewsubjsi = false;
           bool chk_viewsubjsi1 = false;
           bool chk_viewsubjsi3 = false;
           bool chk_viewsubjsi2 = false;
           bool chk_viewsubjsi4 = false;
           // sungchi_code is "" when achievement standards are hidden, "1" when shown and "2" when
           // printhml.ini also sets sungchicode. get_sungchi_view receives it.
           string sungchi_code = "";

           bool viewhangsa = true;

           // al_subjs collects the distinct ch3 subject codes in the order they are first met and
           // is later sorted against the configured subject order.
           List<string> al_subjs = new List<string>(12);
           bool hangsa_color = false;
           // Subject codes listed in jundam_color_nn; their rows get colour code "18".
           List<string> al_jundam_code = new List<string>();

           // Each flag is read in its own try, so a failing read leaves only that flag at its
           // default and the rest still load.
           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
               {
                   chk_viewsubjsi4 = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
               {
                   chk_viewsubjsi2 = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
               {
                   chk_viewsubjsi3 = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
               {
                   // Empty items are dropped, so "a,,b," yields the two codes "a" and "b".
                   string[] jc = IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(new char[] { ',' });
                   foreach (string sjc in jc)
                   {
                       if (sjc != "")
                       {
                           al_jundam_code.Add(sjc);
                       }

                   }
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
               {
                   hangsa_color = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
               {
                   chk_viewsubjsi1 = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
               {
                   chk_viewsubjsi = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
               {
                   chk_viewsisu = true;
               }
           }
           catch
           {
           }

           try
           {
               if (IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
               {
                   chk_viewsisu2 = true;
               }
           }
           catch
           {
           }

           //학사일정 표시
           try
           {
               // Unlike the other switches, this one defaults to on: only a value other than "1"
               // turns the event list off.
               if (IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") != "1")
               {
                   viewhangsa = false;
               }
           }
           catch
           {
           }


           // 차시/단원코드 표시
           if (IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
           {
               sonsik1 = true;
           }

           try
           {
               // The literal "error" is treated as an unset value and falls back to "0".
               bigop1 = IniControl.getIni(".\\sett.ini", "set", "bigop");
               if (bigop1 == "error")
               {
                   bigop1 = "0";
               }
           }
           catch
           {
           }

           ////성취기준 보여주기

           if (IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
           {
               sungchi_code = "1";
               if (IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
               {
                   sungchi_code = "2";
               }
           }


           if (chk_viewsubjsi3)
           {
               // Runs before any lesson lookup, so the helper is set up before rows are built.
               siilsu_form.hangsa_jujaeyonghap_setting(Connsj);
           }


           // time_table's u1 = '2' row gives last_u1, the boundary used to filter year_table by
           // ano. The u1 = '1' row gives first_u1, the boundary used to filter huhangsa by huno.
           OleDbCommand cmd1 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
           OleDbDataReader rs1 = cmd1.ExecuteReader();
           rs1.Read();
           string last_u1 = rs1[0].ToString();
           rs1.Close();
           

           OleDbCommand cmd2 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
           OleDbDataReader rs2 = cmd2.ExecuteReader();
           rs2.Read();
           string first_u1 = rs2[0].ToString();
           rs2.Close();

           // last_u1 is the ano where the second term starts. Term 1 takes rows below it and term
           // 2 takes rows from it onward, so each row belongs to exactly one term. When it is
           // empty, no term filter is applied.
           string s1 = " and ano < " + last_u1;
           if (hakgi == "2")
           {
               s1 = " and ano >= " + last_u1;
           }
           if (last_u1 == "")
           {
               s1 = "";
           }
           // Reads the first row, by ano, for this week and weekday. A day with no row still gets
           // "" entries, so day_date and day_kind stay index-aligned with day1.
           foreach (string ss1 in day1)
           {
               OleDbCommand cmd = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + s1 +
                   " order by ano", Conny);
               cmd.Parameters.AddWithValue("?", weekt);
               cmd.Parameters.AddWithValue("?", ss1);
               rs1 = cmd.ExecuteReader();

               if (rs1.HasRows)
               {
                   rs1.Read();

                   string addd = rs1[0].ToString();
                   day_date.Add(addd);
                   string aill = rs1[1].ToString();
                   day_kind.Add(aill);
               }
               else
               {

                   day_date.Add("");
                   day_kind.Add("");
               }
               rs1.Close();
           }


           // For each day's date, lists the slots whose ailsu is 1, 5 or 4. Rows with an empty
           // subject are skipped, so j counts only real lessons. A day whose date is "" still runs
           // the query.
           for (int i = 0; i < day_date.Count; i++)
           {
               OleDbCommand cmd = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')"
                   + s1 + " order by ano"
                   , Conny);
               cmd.Parameters.AddWithValue("?", day_date[i]);
               rs1 = cmd.ExecuteReader();

               while (rs1.Read())
               {
                   string anooo = rs1[0].ToString();
                   string sasubj = rs1[1].ToString();
                   string sl = rs1[2].ToString();

                   // anow goes into day_sgno and is the key used to look up lesson content in the
                   // next loop.
                   if (sasubj != "")
                   {
                       day_sgno[i].Add(anooo);
                       day_subj[i].Add(sasubj);
                       day_ailsu[i].Add(sl);

                       if (al_subjs.IndexOf(ch3(sasubj)) == -1)
                       {
                           al_subjs.Add(ch3(sasubj));
                       }

                   }
               }
               rs1.Close();
           }

           bool yunchasifix = false;
           if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
           {
               yunchasifix = true;
           }

           List<string>[] al_yunchasi_set = null;

           // When yunchasifix is on, the distinct normalized subject codes of the whole week are
           // joined into a comma list such as "국,수". get_yunchasiset returns the settings that
           // get_yunchasi_conv uses to rewrite lesson texts.
           if (yunchasifix)
           {
               string subj_s = "";
               List<string> al_subj = new List<string>();
               for (int i = 0; i < day_subj.Length; i++)
               {
                   foreach (string a1 in day_subj[i])
                   {
                       string a2 = fixsj_subj(a1);
                       if (a2 != "" && !al_subj.Contains(a2))
                       {
                           al_subj.Add(a2);
                           subj_s += a2 + ",";
                       }
                   }
               }

               dravalio.schoolmaster.simple_hy.Form1 frm = new dravalio.schoolmaster.simple_hy.Form1(1);
               al_yunchasi_set = frm.get_yunchasiset(subj_s.TrimEnd(','), Connsj);
           }

           // For each slot the first matching lesson row fills naeyong, sgt, chasi and sil, then
           // the loop breaks. When no row is found, naeyong gets the "못찾음" marker and the
           // other lists get empty entries, so all stay as long as day_subj.
           for (int i = 0; i < day1.Length; i++)
           {
               for (int j = 0; j < day_subj[i].Count; j++)
               {
                   bool sisuok = false;
                   
                   
                   // ailsu "4" slots read from table 행, which carries its own subject code in
                   // column subj. Other slots read from a table named after the normalized subject
                   // code.
                   if (day_ailsu[i][j] == "4")
                   {

                       OleDbCommand cmd = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                       cmd.Parameters.AddWithValue("?", day_sgno[i][j]);
                       rs1 = cmd.ExecuteReader();
                       while (rs1.Read())
                       {
                           string subsubj = rs1[1].ToString();
                           // The rewrite uses the row's sdan unit code, or its sub column when
                           // sdan is empty.
                           if (yunchasifix)
                           {
                               if (subsubj != "")
                               {
                                   string sdan_ie = rs1[5].ToString();           
                                   if (sdan_ie == "")
                                   {
                                       sdan_ie = rs1[0].ToString();
                                   }

                                   subsubj = get_yunchasi_conv(fixsj_subj(rs1[2].ToString()), sdan_ie, subsubj, al_yunchasi_set);
                               }
                           }

                           // An empty text falls back to the sub column. Without sonsik1 it is
                           // marked with a leading ◈.
                           if (subsubj == "")
                           {
                               if (sonsik1)
                               {
                                   subsubj = rs1[0].ToString();
                               }

                               else
                               {
                                   subsubj = "◈" + rs1[0].ToString();
                               }
                           }
                           string sbun1 = rs1[2].ToString();
                           // With bsj set to "1", texts of subjects 바, 슬 and 즐 get the subject in
                           // parentheses in front, for example "(슬)" + text.
                           if (bsj == "1")
                           {
                               if (sbun1 == "바" || sbun1 == "슬" || sbun1 == "즐")
                               {
                                   subsubj = "(" + sbun1 + ")" + subsubj;
                               }
                           }
                           // The unit code, or "◈" plus sub when sdan is empty, goes in front with
                           // weekc2 between. The output step later splits the text on 'ノ' to get
                           // its two parts.
                           if (sonsik1)
                           {
                               string sdan1 = rs1[5].ToString();
                               if (sdan1 == "")
                               {
                                   sdan1 = "◈" + rs1[0].ToString();
                               }                                

                               subsubj = sdan1 + " " + weekc2 + subsubj;
                           }


                           if (sungchi_code != "")
                           {
                               subsubj = subsubj + get_sungchi_view(rs1[6].ToString(), sungchi_code);
                           }


                           // With check9 set, a non-empty sp_t is appended in 【】.
                           if (chk_viewsisu2)
                           {
                               string sp_t_1 = rs1[3].ToString();
                               if (sp_t_1 != "")
                               {
                                   subsubj = subsubj + "【" + sp_t_1 + "】";
                               }
                           }

                           // Flag "2" in the sil column marks the slot with a code made of the day
                           // and slot indexes, for example day 1 slot 3 gives "13". Any other
                           // value, or a failed read, gives "".
                           try
                           {
                               if (rs1[4].ToString() == "2")
                               {
                                   day_sil[i].Add(i.ToString() + j.ToString());
                               }

                               else
                               {
                                   day_sil[i].Add("");
                               }
                           }
                           catch
                           {
                               day_sil[i].Add("");
                           }

                           day_naeyong[i].Add(subsubj);

                           // The period is stored as scs/sct, for example "3/12".
                           day_chasi[i].Add(rs1[9].ToString() + "/" + rs1[10].ToString());

                           string sgs = rs1[7].ToString().Trim();
                           string sgt = "";
                           // is_changche subjects get their goal from gg_cyy2, with sgt in
                           // parentheses, or from gg_cyy when sgt is empty. Other subjects use
                           // ch5_2, and for 바, 슬 and 즐 fix_basuljul_2string is used when that
                           // result is empty.
                           if (is_changche(sbun1))
                           {

                               if (rs1[8].ToString().Trim() != "")
                               {
                                   sgt = gg_cyy2(sbun1, syear) + "(" + rs1[8].ToString().Trim() + ")";
                               }
                               else
                               {
                                   sgt = gg_cyy(sbun1, syear);
                               }
                           }
                           else
                           {
                               sgt = ch5_2(sgs, rs1[8].ToString().Trim());
                               if (sgt == "")
                               {
                                   if (sbun1 == "바" || sbun1 == "슬" || sbun1 == "즐")
                                   {

                                       sgt = fix_basuljul_2string(sbun1);
                                   }
                               }
                           }
                           day_sgt[i].Add(sgt);
                           sisuok = true;
                           // Only the first matching row is used. sisuok records that all four
                           // lists got an entry for this slot.
                           break;
                       }
                       rs1.Close();
                   }

            
                   else
                   {
                       // The normalized code becomes the table name in the query, so a slot is
                       // looked up only when the code is not empty.
                       string subjs1 = fixsj_subj(day_subj[i][j]).Trim();
                       if (subjs1 != "")
                       {

                           OleDbCommand cmd = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " 
                               + subjs1 + " Where sgno = ?", Connsj);
                           cmd.Parameters.AddWithValue("?", day_sgno[i][j]);
                           rs1 = cmd.ExecuteReader();
                           while (rs1.Read())
                           {
                               string subsubj = rs1[1].ToString();

                               if (yunchasifix)
                               {
                                   if (subsubj != "")
                                   {
                                       subsubj = get_yunchasi_conv(subjs1, rs1[0].ToString(), subsubj, al_yunchasi_set);
                                   }
                               }
                               if (bsj == "1")
                               {
                                   // Here the subject in parentheses comes from the ayoung column,
                                   // and 통 is included.
                                   if (subjs1 == "통" || subjs1 == "바" || subjs1 == "슬" || subjs1 == "즐")
                                   {
                                       subsubj = "(" + rs1[10].ToString() + ")" + subsubj;
                                   }
                               }
                               // Same unit prefix as above, but the sdan code is used as is;
                               // bigop1 adds stjun before or after it, for example "3" + "가" gives
                               // "가3" with bigop1 "1".
                               if (sonsik1)
                               {
                                   string sdan1 = rs1[0].ToString();
                                   if (bigop1 == "1")
                                   {
                                       sdan1 = rs1[7].ToString() + sdan1;

                                   }
                                   else if (bigop1 == "2")
                                   {
                                       sdan1 = sdan1 + rs1[7].ToString();
                                   }

                                   subsubj = sdan1 + " " + weekc2 + subsubj;
                               }



                               if (chk_viewsisu2)
                               {
                                   string sp_t_1 = rs1[9].ToString();
                                   if (sp_t_1 != "")
                                   {
                                       subsubj = subsubj + "【" + sp_t_1 + "】";
                                   }
                               }


                               if (sungchi_code != "")
                               {
                                   subsubj = subsubj + get_sungchi_view(rs1[11].ToString(), sungchi_code);
                               }

                               day_naeyong[i].Add(subsubj);
                               string sgs = rs1[4].ToString().Trim();

                               // Subjects whose code starts with 창 take their goal from ch_an2,
                               // which also uses the grade. The others use ch5_2 on sgs and sgt.
                               if (subjs1[0].ToString() == "창")
                               {

                                   day_sgt[i].Add(ch_an2(sgs, rs1[5].ToString().Trim(), syear));
                               }

                               else
                               {
                                   day_sgt[i].Add(ch5_2(sgs, rs1[5].ToString().Trim()));
                               }
                               day_chasi[i].Add(rs1[2].ToString() + "/" + rs1[3].ToString());

                               // Here any non-empty sp_i marks the slot with the day and slot
                               // index code.
                               try
                               {
                                   if (rs1[8].ToString() != "")
                                   {
                                       day_sil[i].Add(i.ToString() + j.ToString());
                                   }
                                   else
                                   {
                                       day_sil[i].Add("");
                                   }
                               }
                               catch
                               {
                                   day_sil[i].Add("");
                               }

                               sisuok = true;
                               break;
                           }
                           rs1.Close();
                       }
                   }

                   // A slot with no matching row still adds one entry to each list, so a later
                   // [i][j] lookup stays in range.
                   if (sisuok == false)
                   {
                       day_naeyong[i].Add("못찾음");
                       day_sgt[i].Add("");
                       day_chasi[i].Add("");
                       day_sil[i].Add("");
                   }
               }

           }


           string sc_viewweekresultch = "";

           if (viewhangsa)
           {
               // Events are filtered by term through huno against first_u1, and by week and huha
               // type. rs5 columns are shmd, nayoung, yuil, huyear, huha and huchasi.
               string sa5 = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " + first_u1
                   + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";

               if (hakgi == "2")
               {
                   sa5 = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " + first_u1
                   + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
               }

               OleDbCommand cmd5 = new OleDbCommand(sa5, Connsmmd);
               cmd5.Parameters.AddWithValue("?", weekt);
               OleDbDataReader rs5 = cmd5.ExecuteReader();
               while (rs5.Read())
               {
                   // huyear is matched by substring, so an event whose huyear contains "3" matches
                   // grade 3.
                   if (rs5[3].ToString().Contains(syear))
                   {

                       // Type "4" shows ◈, the date, weekday, text and the period from
                       // fix_chasi_p1 plus "교시". Type "6" drops the period. All other types use ◉.
                       if (rs5[4].ToString() == "4")
                       {
                           sc_viewweekresultch = sc_viewweekresultch + "◈" + rs5[0].ToString()
                               + "(" + rs5[2].ToString() + ") " + rs5[1].ToString() + "("
                               + fix_chasi_p1(rs5[5].ToString()) + "교시), ";
                       }
                       else if (rs5[4].ToString() == "6")
                       {
                           sc_viewweekresultch = sc_viewweekresultch + "◈" + rs5[0].ToString() + "("
                               + rs5[2].ToString() + ") " + rs5[1].ToString() + ", ";
                       }
                       else
                       {
                           sc_viewweekresultch = sc_viewweekresultch + "◉" + rs5[0].ToString() + "(" + rs5[2].ToString() + ") "
                               + rs5[1].ToString() + ", ";
                       }
                   }
               }
               rs5.Close();

               if (sc_viewweekresultch != "")
               {
                   // Each entry ends with ", ", so Trim removes the final space and TrimEnd
                   // removes the final comma.
                   sc_viewweekresultch = sc_viewweekresultch.Trim().TrimEnd(',');
               }
           }




           // 출력할 순서 모두 정렬하기

           List<string> sss1 = new List<string>(12);
           List<int> sss2 = new List<int>(12);


           // The subject order for the grade comes from orid.ini. For grades 1 and 2 the
           // integrated book name and 통합 are added around the 바생, 슬생, 즐생 block. A and B always go
           // last.
           string subj_s1 = IniControl.getIni(".\\orid.ini", "subjlong", syear);
           if (syear == "1" || syear == "2")
           {
               subj_s1 = subj_s1.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
           }

           subj_s1 = subj_s1 + ",A,B";
           string[] subj_s2 = subj_s1.Split(',');

           List<string> subj_s3 = new List<string>(subj_s2);

           siilsu_form.sort_list_own2(al_subjs, subj_s2);

           // Only days whose calendar kind is 1, 4, 5 or 11 go into the output. Slots whose
           // subject, after fix_tohap_subj, is not in the order list are dropped.
           for (int i = 0; i < day1.Length; i++)
           {
               string s4 = day_kind[i];
               if (s4 == "1" || s4 == "4" || s4 == "5" || s4 == "11")
               {
                   for (int j = 0; j < day_subj[i].Count; j++)
                   {
                       string ss5 = ch3(day_subj[i][j]);

                           string s5 = fix_tohap_subj(ss5, day_sgt[i][j]);
                           int subj_index = subj_s3.IndexOf(s5);
                           if (subj_index >= 0)
                           {
                               string ss6 = conv_4sgno(day_sgno[i][j]);
                               // Fields separated by 'レ': 0 order prefix, 1 subject, 2 converted
                               // sgno, 3 content, 4 period, 5 goal, 6 special flag, 7 original
                               // subject code. The loops below read them by these indexes.
                               string s6 = conv_2num(subj_index.ToString()) + "レ" + s5 + "レ" + ss6 + "レ" + day_naeyong[i][j] + "レ" + day_chasi[i][j]
                                       + "レ" + day_sgt[i][j] + "レ" + day_sil[i][j] + "レ" + day_subj[i][j];
                               sss1.Add(s6);
                           }
                   }
               }
           }

           // The leading prefix built from the subject's index decides the order first, so rows of
           // one subject become contiguous and follow the configured subject order.
           sss1.Sort();

           
           // s3 gets each subject once in sorted order and sss2 its row count. For sorted subjects
           // 국, 국, 수 this gives s3 = [국, 수] and sss2 = [2, 1].
           List<string> s3 = new List<string>();
           for (int i= 0; i< sss1.Count; i++)
           {
               string subj1 = sss1[i].Split('レ')[1];
               int x1 = s3.IndexOf(subj1);
               if (x1 == -1)
               {
                   s3.Add(subj1);
                   sss2.Add(1); 
               }

               else
               {
                   sss2[x1] = sss2[x1] + 1;
               }
           }



           bool hml_maker_orid_ok = true;

           // These defaults of 8 pt in 굴림 stay unless the weektable settings below are present and
           // their sizes parse.
           float wschedule_font_size = 8;
           float subj_font_size = 8;
           float cursubj_font_size = 8;
           string sksk = "0";
           string subj_font = "굴림";
           string wschedule_font = "굴림";
           string cursubj_font = "굴림";

           if (hml_maker_orid_ok)
           {
               string[] weekset123 = IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
               string[] weekset32;
               if (yangsicmy)
               {
                   weekset32 = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
               }
               else
               {
                   weekset32 = IniControl.getIni(string.Concat(".\\", dbpath, "weektable.ini"), "weektable", "weekset").Split(new char[] { 'ロ' });
               }

               // Fonts and sizes are read only when both weekset strings have at least 13
               // 'ロ'-separated parts. The fixed indexes below go up to 11.
               if (weekset123.Length >= 13 && weekset32.Length >= 13)
               {
                   string[] fontset32;
                   if (yangsicmy)
                   {
                       fontset32 = IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split(new char[] { 'ロ' });
                   }
                   else
                   {
                       fontset32 = IniControl.getIni(string.Concat(".\\", dbpath, "weektable.ini"), "weektable", "fontset").Split(new char[] { 'ロ' });
                   }

                   if (fontset32.Length < 4)
                   {
                       // With fewer than four font names, the current-subject font weekset32[7] is
                       // used for all four.
                       fontset32 = new string[] { weekset32[7], weekset32[7], weekset32[7], weekset32[7] };
                   }

                   string[] fontsize32;
                   if (yangsicmy)
                   {
                       fontsize32 = IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split(new char[] { 'ロ' });
                   }
                   else
                   {
                       fontsize32 = IniControl.getIni(string.Concat(".\\", dbpath, "weektable.ini"), "weektable", "fontsize").Split(new char[] { 'ロ' });
                   }

                   if (fontsize32.Length < 11)
                   {
                       // With fewer than 11 sizes, a fixed default list is used instead.
                       fontsize32 = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                   }

                   // Each fontlist entry pairs a placeholder with a font name or size. A size gets
                   // "00" appended, so "10" is written as "1000".
                   fontlist.Add("レ폰트0レヲ" + weekset32[7]);
                   fontlist.Add("レ크기0レヲ" + fontsize32[4] + "00");
                   try
                   {
                       cursubj_font = weekset32[7];
                       cursubj_font_size = float.Parse(fontsize32[4]);
                   }
                   catch
                   { }

                   fontlist.Add("レ폰트1レヲ" + weekset32[6]);
                   fontlist.Add("レ크기1レヲ" + fontsize32[3] + "00");


                   fontlist.Add("レ폰트2レヲ" + weekset32[4]);
                   fontlist.Add("レ크기2レヲ" + fontsize32[1] + "00");

                   fontlist.Add("レ폰트3レヲ" + weekset32[5]);
                   fontlist.Add("レ크기3レヲ" + fontsize32[2] + "00");

                   fontlist.Add("レ폰트4レヲ" + weekset32[8]);
                   fontlist.Add("レ크기4レヲ" + fontsize32[6] + "00");

                   fontlist.Add("レ폰트5レヲ" + weekset32[3]);
                   fontlist.Add("レ크기5レヲ" + fontsize32[0] + "00");

                   fontlist.Add("レ폰트6レヲ" + fontset32[0]);
                   fontlist.Add("レ크기6レヲ" + fontsize32[7] + "00");
                   try
                   {

                       subj_font = fontset32[0];
                       subj_font_size = float.Parse(fontsize32[7]);
                   }
                   catch
                   { }

                   fontlist.Add("レ폰트7レヲ" + fontset32[2]);
                   fontlist.Add("レ크기7レヲ" + fontsize32[9] + "00");

                   try
                   {

                       wschedule_font = fontset32[2];
                       wschedule_font_size = float.Parse(fontsize32[9]);
                   }
                   catch
                   { }


                   // These three entries pass weekset32[9] to [11] under numeric placeholders.
                   fontlist.Add("14079702ヲ" + weekset32[9]);
                   fontlist.Add("15198183ヲ" + weekset32[10]);
                   fontlist.Add("15987699ヲ" + weekset32[11]);

                   if (weekset32[2] != "0")
                   {
                       sksk = weekset32[2];
                   }
               }
           }
           string view_next_week_schedule = "";
           int anurri_count = 0;


           
            // This read uses the same file choice as weekset32 above, but without the 13-part
            // check.
            string[] weekset = null;
            if (yangsicmy)
            {
                weekset = IniControl.getIni(string.Concat(".\\weektable.ini"), "weektable", "weekset").Split(new char[] { 'ロ' });
            }
            else
            {
                weekset = IniControl.getIni(string.Concat(".\\", dbpath, "weektable.ini"), "weektable", "weekset").Split(new char[] { 'ロ' });
            }
            
            if (weekset.Length >= 1)
            {
                // A custom title in weekset[0] adds a replacement entry for the default title
                // text.
                if (weekset[0] != "주간학습안내")
                {
                    h4.Add("주간학습안내ヲ" + weekset[0]);
                }
            }
            bool ish10 = false;
            if(weekset.Length >= 2)
            {
                if (weekset[1] == "1")
                {
                    ish10 = true;
                }
            }



            // view_next_week_schedule gets one '0' or '1' per optional section, in this order: 0
            // notes, 1 events, 2 supplies, 3 home notes, 4 extra notes, 5 count table. The height
            // estimate reads positions 1 to 5.
            string gc_tip1 = "0";
           if (chk_viewsubjsi2)
           {
               view_next_week_schedule = view_next_week_schedule + "1";

               // load_guljae_info adds its entries to h4 and returns the value passed on as
               // gc_tip1.
               gc_tip1 = load_guljae_info(h4);
           }
           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }

           // h4 is passed as both list arguments, so set_wtime_table_hml writes all its entries
           // into the header list.
           set_wtime_table_hml(h4, h4, weekt, hakgi, last_u1, Conny);

           string ahakgyo = IniControl.getIni(".\\usd.ini", "login", "ahak2");
           // The literal "error" from the ahak2 read means no value, so ahak is used instead.
           if (ahakgyo == "error")
           {
               ahakgyo = IniControl.getIni(".\\usd.ini", "login", "ahak");
           }




           if (aban == "")
           {
               aban = IniControl.getIni(string.Concat(".\\", dbpath, "usd.ini"), "login", "aban");
           }
           string hakgyoban1 = "";


           // Each enabled item adds its part with a trailing space, for example "3학년 2반 ", and the
           // result is trimmed.
           if (IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
           {
               hakgyoban1 = ahakgyo + "초등학교 ";
           }
           if (IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
           {
               hakgyoban1 = hakgyoban1 + syear + "학년 ";
           }
           if (IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
           {
               hakgyoban1 = hakgyoban1 + aban + "반 ";
           }
           if (IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
           {
               hakgyoban1 = hakgyoban1 + "담임 " + IniControl.getIni(string.Concat(".\\", dbpath, "usd.ini"), "login", "aname");
           }

           hakgyoban1 = hakgyoban1.Trim();
           if (hakgyoban1 == "")
           {
               hakgyoban1 = " "; // 없애면 위치가 이동해서 " " 공백으로
           }

           h4.Add("レ학교학년반ヲ" + hakgyoban1);
           h4.Add("レ기간ヲ" + gigan);


           List<string> bbb1 = new List<string>();
           List<string> bbb2 = new List<string>();
           List<string> bbb3 = new List<string>();


           // One row per day ordered by yuil: naeyoung into bbb2, hang into bbb1, bang into bbb3.
           // Only bbb3 is used later, by weekday index.
           OleDbCommand hmuc = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= ? and hakgi = ? order by yuil"
, Conny);
           hmuc.Parameters.AddWithValue("?", int.Parse(weekt));
           hmuc.Parameters.AddWithValue("?", hakgi);
           OleDbDataReader hmrs = hmuc.ExecuteReader();
           while (hmrs.Read())
           {

               bbb2.Add(hmrs[0].ToString());
               bbb1.Add(hmrs[1].ToString());
               bbb3.Add(hmrs[2].ToString());
           }
           hmrs.Close();


           List<string> al_subjname = new List<string>();
           List<int> al_subjname_anurri = new List<int>(16);
           int al_count = 0;
           // Walks the sorted rows subject by subject: i indexes s3 and sss2, and al_count steps
           // through sss1 one row at a time. This works because each subject's rows are contiguous
           // in sss1.
           for (int i = 0; i < sss2.Count; i++)
           {
               for (int j = 0; j < sss2[i]; j++)
               {
                   string sttt1 = "";
                   string sss34 = "";
                   
                   // The row starts with the subject name from conv_hakja_subjname. Fields are
                   // separated by "も".
                   sttt1 = sttt1 + conv_hakja_subjname(s3[i], syear, 3, true);

                   sttt1 = sttt1 + "も";
                   sss34 = sss34 + "も";



                   // al_subjname_anurri counts rows per displayed subject name. For three 국 rows
                   // and one 수 row it becomes [3, 1] and is passed to the maker.
                   int s5 = al_subjname.IndexOf(sttt1);
                   if (s5 == -1)
                   {
                        al_subjname.Add(sttt1);
                        al_subjname_anurri.Add(1);
                   }
                   else
                   {
                       al_subjname_anurri[s5] = al_subjname_anurri[s5] + 1;
                   }

                    string[] s5s6s7 = sss1[al_count].Split('レ');
                    
                    if (sonsik1)
                    {
                        string[] s1222 = new string[] { "", "" };
                        // The content splits on 'ノ' into a unit part and a text part. The text
                        // part gets weekc in front, or, when it is empty, the unit part without
                        // leading ◈.
                        string[] s1233 = s5s6s7[3].Split(new char[] { 'ノ' });
                        s1222[0] = s1233[0].Trim();
                        if (s1233[1] != "")
                        {
                            s1222[1] = weekc + s1233[1].Trim();
                        }
                        else
                        {
                            s1222[1] = weekc + s1233[0].Trim().TrimStart('◈');
                        }

                        sttt1 = sttt1 + s1222[0] + "も";
                        sttt1 = sttt1 + s1222[1] + "も";
                    }
                    else
                    {
                        sttt1 = sttt1 + s5s6s7[3] + "も";
                    }

                    sttt1 = sttt1 + s5s6s7[4] + "も";
                    sttt1 = sttt1 + s5s6s7[5] + "も";

                   // The last field is "は" plus the subject index i, so rows of the same subject
                   // share it.
                   sttt1 = sttt1 + "は" + i.ToString() + "も";

                   al_count++;

                   // Colour codes override in order: a special flag with check jujaetong gives
                   // "19", a listed subject gives "18", an event lesson gives "17". A row that is
                   // both listed and an event ends as "17".
                   string ec2 = "";
                   if (chk_viewsubjsi3 && s5s6s7[6] != "")
                   {
                       ec2 = "19";
                   }

                   if (al_jundam_code.Count > 0)
                   {
                       if (al_jundam_code.Contains(s5s6s7[7]))
                       {
                           ec2 = "18";
                       }
                   }

                   if (hangsa_color && is_hangsa_by_sgno(s5s6s7[2], Connsj))
                   {
                       ec2 = "17";
                   }

                   // The colour string has one field per row field, with the code only under the
                   // content fields. With sonsik1 it reads "も" + code + "も" + code + "ももも", which
                   // splits into six fields, the same as the row.
                   if (sonsik1)
                   {
                       sss34 = sss34 + ec2 + "も";
                       sss34 = sss34 + ec2 + "ももも";
                   }
                   else
                   {
                       sss34 = sss34 + ec2 + "ももも";
                   }
                   
                   subj_colors.Add(sss34);

                   // Drops the trailing "も" so the row has no empty last field.
                   subj_rows.Add(sttt1.Substring(0, sttt1.Length - 1));
               }
               
           }



           if (viewhangsa)
           {
               // The event section counts as shown only when some event text was built.
               if (sc_viewweekresultch == "")
               {
                   view_next_week_schedule = view_next_week_schedule + "0";
               }
               else
               {
                   view_next_week_schedule = view_next_week_schedule + "1";
                   anurri_count = anurri_count + 1;
                   etc_list.Add("レhヲ" + sc_viewweekresultch);
               }
           }

           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }


           // Adds one supplies entry per weekday, tagged b0, b1 and so on.
           if (chk_viewsisu)
           {
               view_next_week_schedule = view_next_week_schedule + "1";
               anurri_count = anurri_count + 1;
               for (int i = 0; i < day1.Length; i++)
               {
                   // Weekdays beyond the supplies rows in junbimul get empty text.
                   etc_list.Add("レb" + i.ToString() + "ヲ" + (i < bbb3.Count ? bbb3[i] : ""));
               }
           }

           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }

           string gajungtongsin_text = "";
           if (chk_viewsubjsi)
           {
               view_next_week_schedule = view_next_week_schedule + "1";
               anurri_count = anurri_count + 1;
               gajungtongsin_text = get_gajungtongsin(hakgi, weekt, Conny);

               etc_list.Add("レgヲ" + gajungtongsin_text);
           }

           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }

           int suhnae_lines = 0;
           if (chk_viewsubjsi1)
           {
               string viewall_weekban_ts = "";

               List<string> array_j = new List<string>();

               array_j = siilsu_form.suh_nae(weekt, dbpath);
               suhnae_lines = array_j.Count;
               int size2 = 800;
               // suhnae_lines starts as the raw line count and is then replaced by the line count
               // get_suhnae2 reports for width 800. That value is used in the height estimate.
               viewall_weekban_ts = get_suhnae2(array_j, size2, out suhnae_lines);

               if (viewall_weekban_ts != "")
               {
                   view_next_week_schedule = view_next_week_schedule + "1";
                   anurri_count = anurri_count + 1;
                   etc_list.Add("レpヲ" + viewall_weekban_ts);
               }
               else
               {
                   view_next_week_schedule = view_next_week_schedule + "0";
               }
           }

           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }

           string cm1 = "";
           // set_sisu_table_hml adds its own entries to etc_list and returns cm1, which is
           // appended to the schedule name passed to the maker.
           if (chk_viewsubjsi4)
           {
               view_next_week_schedule = view_next_week_schedule + "1";
               anurri_count = anurri_count + 1;
               cm1 = set_sisu_table_hml(etc_list, syear, hml_maker_orid_ok, hakgi, siilsu_form, weekt, dbpath, Conny);
           }

           else
           {
               view_next_week_schedule = view_next_week_schedule + "0";
           }

           System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

           // t2 and p1 pass fixed values, and t5 passes how many optional sections are included.
           t1.Add(subj_rows); t3.Add(h4); t4.Add(etc_list);
           t2.Add(0); t2.Add(5); t5.Add(anurri_count);

           List<string> p1 = new List<string>();
           p1.Add("6");


           r1.Add(subj_colors);



           string fff = savename.Replace(" ", "");

           fff = fix_hwpfilename(fff);

           string hmlmak_template = "weektable3j";

           Font wsFont, subjFont;

           wsFont = new Font(subj_font, wschedule_font_size);
           subjFont = new Font(wschedule_font, subj_font_size);

           // The cast applies before the multiplication, so a size of 8.5 gives 800, not 850.
           int wsFont_p = (int) wschedule_font_size * 100;
           int subjFont_p = (int) subj_font_size * 100;

           // j5 adds up the space for the shown sections: fixed 1466 for events and 3200 for the
           // count table. Supplies, home notes and extra notes are estimated from line counts and
           // font sizes.
           int j5 = 0;
           
           if (view_next_week_schedule[1].ToString() == "1")
           {
               j5 = j5 + 1466;
           }
           if (view_next_week_schedule[2].ToString() == "1")
           {
               int j1 = get_boxlines_array(bbb3, 109, wsFont);

               int j2 = get_line_anurri_height(j1, 2082, wsFont_p, wsFont_p);

               j5 = j5 + j2;
           }
           

           if (view_next_week_schedule[3].ToString() == "1")
           {               
               int j3222 = get_boxlines(gajungtongsin_text, 619, subjFont);

               int j3228 = get_line_anurri_height((int)j3222, 2176, subjFont_p - 650, subjFont_p + 160);

               j5 = j5 + j3228;                
           }
           if (view_next_week_schedule[4].ToString() == "1")
           {
               int j6222x = get_line_anurri_height((int)suhnae_lines, 1466, wsFont_p + 60, wsFont_p + 160);
               j5 = j5 + j6222x;                               
           }
          

           if (view_next_week_schedule[5].ToString() == "1")
           {
               j5 = j5 + 3200;
           }



           // The sections' total j5 is passed with 8753 to get_table_max_height. The result plus
           // 2000 is passed to the maker as j88.
           int j88 = get_table_max_height(8753, j5, false);

           j88 = j88 + 2000;


           wsFont.Dispose();


           // Grades 2, 4 and 6 use the schedule of grades 1, 3 and 5, so each pair shares one.
           // Other values stay as they are, for example "3" gives "s3" followed by cm1.
           string schedulestr = syear;
           if (syear == "2")
           {
               schedulestr = "1";
           }
           else if (syear == "4")
           {
               schedulestr = "3";
           }
           else if (syear == "6")
           {
               schedulestr = "5";
           }

           string hmlmak_schedule = "s" + schedulestr + cm1;
            hml_maker_weektable3j(hmlmak_template, 
                 t1, null, null, null, t3, t4, fff, t2, true, false, true, "010", 15, "11111111", 3, t5, "", r1, null, fontlist, true, null, 1084, j88, null, false, 1, "", "", "", "", 
                "", "", null, p1, view_next_week_schedule, al_subjname_anurri, ish10, hmlmak_schedule, gc_tip1, cursubj_font_size, sksk, cursubj_font
                );
            // Returns the adjusted file name given to the maker, without a directory.
            return fff;
        }

    
    }
}
