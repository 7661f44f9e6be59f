/*
 * Builds one weekly learning-guide table for a grade and class and returns the file name it hands
 * to the HML writer. Switches come from INI files. For each weekday it reads the date and day type
 * from year_table, then looks up every period's lesson text, page and solution fields in the
 * subject tables. Manual texts from binn are merged in and each day is padded to at least three
 * rows. The notice sections, supplies, fonts and a computed table height are gathered, and every
 * row is encoded as a 'も'-separated string. Several per-period lists are filled in parallel and
 * must stay index-aligned. The fields st2num1 and summer_bang_last_anow cache values across calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Conny serves year_table, time_table, binn and junbimul; Connsj serves the per-subject
        /// tables and 행; Connsmmd serves holiday names and weekly events. Empty syear or aban are
        /// filled from usd.ini under dbpath. The method returns "" when sm_md.mdb is absent, and
        /// otherwise returns the cleaned save file name.
        /// </summary>
        public string h_weektable2j(string syear, string aban, string hakgi, string weekt, string gigan, 
            bool adjust_height, string dbpath, bool yangsicmy,
            System.Data.OleDb.OleDbConnection Connsj,
            System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection Connsmmd)
        {
            // Each of outlist, outlist2, outlist3, outlist5, outlist7 and outlist9 ends up holding
            // exactly one inner list, added just before the writer call. The inner lists are the
            // day rows, border texts, notices, colors, fonts and images.
            List<List<string>> outlist = new List<List<string>>();
            List<List<string>> outlist2 = new List<List<string>>();
            List<List<string>> outlist3 = new List<List<string>>(); //기타_주간전달, 학교달력일정, 준비물, 학교
            List<List<string>> outlist5 = new List<List<string>>();
            List<List<string>> outlist7 = new List<List<string>>();
            List<List<string>> outlist9 = new List<List<string>>();
            // outlist10 receives the fixed values 0 and 6. outlist11 receives the count of notice
            // sections switched on.
            List<int> outlist10 = new List<int>();
            List<int> outlist11 = new List<int>();
            // Holds "key ヲ value" pairs for table fonts and sizes, built from weektable.ini
            // fields.
            List<string> sfonts = new List<string>();
            // Gets one encoded string per table row, with cells separated by 'も' and ending in 'は'
            // plus the weekday index.
            List<string> daylist = new List<string>();
            List<string> borderfonts = new List<string>();
            // Notice entries are tagged by prefix: "レhヲ" for events, "レbNヲ" for the weekday-N
            // supply item, "レgヲ" for the home letter and "レpヲ" for the suh text.
            List<string> notice = new List<string>();
            List<string> colorlist = new List<string>();
            List<string> fontlist = new List<string>();
            List<string> imglist = new List<string>();
            // Gets the number of table rows produced for each weekday in the final loop, which the
            // height pass reads by weekday index.
            List<int> outlistnn = new List<int>();
            // jjj3, jjj4 and jjj5 hold cell keys built as weekday index text followed by period
            // index. For example, day 2, period 0 gives "20", or "21" when addk_add shifts periods
            // by one. They decide the cell colour in the final loop.
            List<string> jjj3 = new List<string>();
            List<string> jjj4 = new List<string>();
            List<string> jjj5 = new List<string>();

            // The path is concatenated directly, so dbpath must already end with a separator.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            // Reset to the default cursor only after the row loop, just before the result lists
            // are packed.
            Cursor.Current = Cursors.WaitCursor;

            // One helper instance serves the second-semester lookup, the colour setting, the suh
            // text and the sisu table.
            dravalio.schoolmaster.g_siilsu_get.Form1 siilsu = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            // weekn is used only for the junbimul query; the other queries bind weekt as text. A
            // non-numeric weekt throws here.
            int weekn = int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is a field; -1 means it has not been loaded yet, so banghak2st1 runs at
                // most once per form while the field keeps its value.
                if (st2num1 == -1)
                {
                    st2num1 = siilsu.banghak2st1(Connsmmd);
                }
            }

            // The queries expect a time_table row for u1 '2' and another for u1 '1', and read only
            // the first row of each. The '2' value is the ano where the second semester begins.
            OleDbCommand cmdst = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader rdrst = cmdst.ExecuteReader();
            rdrst.Read();
            string st2_search_start = rdrst[0].ToString();
            rdrst.Close();
            cmdst = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            rdrst = cmdst.ExecuteReader();
            rdrst.Read();
            // gijun_an_st2 is consumed only by get_week_hangsa.
            string gijun_an_st2 = rdrst[0].ToString();
            rdrst.Close();

            // The field is filled once, while it is still 0. It takes the anow of the year_table
            // row one ano before the second semester starts. For example, st2 "120" looks up ano
            // 119 and stores that row's anow, which vacation rows later compare against.
            if (summer_bang_last_anow == 0 && st2_search_start != "")
            {
                int st2_search_start_year = int.Parse(st2_search_start) - 1;
                OleDbCommand cmd = new OleDbCommand("Select anow From year_table Where ano = " + st2_search_start_year,
                    Conny);
                OleDbDataReader rdr = cmd.ExecuteReader();
                // Only the first matching row is taken; the break leaves the loop after it.
                while (rdr.Read())
                {
                    summer_bang_last_anow = int.Parse(rdr[0].ToString());
                    break;
                }
                rdr.Close();
            }

            // st2_use gates the extra height added for long supply texts near the end.
            bool st2_use = true;

            // Each flag is read in its own try block, so a failing getIni call leaves that flag at
            // its default instead of ending the build.
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
                {
                    st2_use = true;
                }
            }
            catch
            {
            }

            if (syear == "")
            {
                // The usd.ini path is built as ".\" plus dbpath, so dbpath is expected to be
                // relative.
                syear = inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "ayear");
            }

            // When bsj is "1", rows from the four subject tables checked later get their ayoung
            // value prefixed in parentheses.
            string bsj = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");
            // hweek's length drives every per-day loop. The six-slot per-day arrays below hold a
            // sixth day when toyoil is "6".
            string[] hweek = { "월", "화", "수", "목", "금" };
            string toyoil = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "toyoil");
            if (toyoil == "6")
            {
                hweek = new string[] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                // Only the five-day layout passes the period text through fix_gigan; the six-day
                // layout keeps the caller's value.
                gigan = fix_gigan(gigan, weekt, Conny);
            }

            // alist_adate, alist_ailsu and alist_dayanow each get exactly one entry per weekday,
            // in hweek order.
            List<string> alist_dayanow = new List<string>();
            List<string> alist_adate = new List<string>();
            List<string> alist_ailsu = new List<string>();
            // alist_anow, outasublist and outailsulist are per-day lists filled together by the
            // period query, one entry per period. outbsublist, outpagelist and outsol_zero are
            // added per period later. Index j must mean the same period in all six, so every
            // insert, removal or padding step touches each of them.
            List<string>[] alist_anow = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };
            List<string>[] outasublist = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };
            List<string>[] outailsulist = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };
            List<string>[] outbsublist = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };
            List<string>[] outpagelist = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };
            List<string>[] outsol_zero = new List<string>[] { new List<string>(), new List<string>(), new List<string>(),
                new List<string>(), new List<string>(), new List<string>() };

            bool set_sj_changename_show = true;
            string baetbang_set = "0";
            bool addk_add = false;
            bool show_hangsa_sangtae_ = false;
            bool junbimul_show = false;
            bool gajung_show = false;
            bool suh_practice = false;
            bool set_jujae_color = false;
            bool guljae_show = false;
            bool sisu_show = false;
            bool hangsa_show = false;
            // "" disables the detail suffix. "1" enables it, and "2" is used when printhml.ini's
            // sungchicode is also "1". The value is passed on to get_sungchi_view.
            string _sungchi_det_view = "";
            bool set_hangsaview_color = false;
            // Subject codes whose cells get the jjj4 colour.
            List<string> junsakjujae_Hlist = new List<string>();

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    sisu_show = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
                {
                    guljae_show = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
                {
                    set_jujae_color = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // The setting is a comma-separated code list; empty parts, such as from a
                    // trailing comma, are skipped.
                    foreach (string jundam in inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(','))
                    {
                        if (jundam != "")
                        {
                            junsakjujae_Hlist.Add(jundam);
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    set_hangsaview_color = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    suh_practice = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    gajung_show = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    junbimul_show = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    show_hangsa_sangtae_ = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check7") == "1")
                {
                    addk_add = true;
                }
            }
            catch
            {
            }
            // Unlike the neighbouring reads, this one has no try block, so a getIni exception here
            // propagates to the caller.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                set_sj_changename_show = true;
            }
            try
            {
                baetbang_set = inicls.IniControl.getIni(".\\sett.ini", "set", "bigop");
                // "error" is treated as unset. Only "1" and "2" change the prefix order later, so
                // any other value behaves like "0".
                if (baetbang_set == "error")
                {
                    baetbang_set = "0";
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") == "1")
                {
                    hangsa_show = true;
                }
            }
            catch
            {
            }
            // The printhml.ini sungchicode switch matters only while viewsungchi is on.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                _sungchi_det_view = "1";
                if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    _sungchi_det_view = "2";
                }
            }

            if (set_jujae_color)
            {
                // Runs before any period lookup so the setting is in place for the colour marking
                // that follows.
                siilsu.hangsa_jujaeyonghap_setting(Connsj);
            }

            // ano below st2_search_start selects the first semester, and ano at or above it
            // selects the second. This string is appended to the SQL of every year_table query
            // that follows. When st2_search_start is empty, no semester filter is applied.
            string bb_cond_add = " and ano < " + st2_search_start;
            if (hakgi == "2")
            {
                bb_cond_add = " and ano >= " + st2_search_start;
            }
            if (st2_search_start == "")
            {
                bb_cond_add = "";
            }

            // The query parameters are positional, so the two AddWithValue calls must stay in the
            // order of the '?' marks, with bb_cond_add appended after them.
            foreach (string day in hweek)
            {
                OleDbCommand cmdY = new OleDbCommand(
                    "Select adate, ailsu, anow From year_table Where aweekt = ? and aday = ?"
                    + bb_cond_add, Conny);
                cmdY.Parameters.AddWithValue("@aweekt", weekt);
                cmdY.Parameters.AddWithValue("@aday", day);

                OleDbDataReader rdrY = cmdY.ExecuteReader();
                // Only the first matching row is used. A weekday with no row gets an empty date,
                // an empty type and anow "0", which keeps the lists one entry per weekday.
                if (rdrY.HasRows)
                {
                    rdrY.Read();
                    alist_adate.Add(rdrY[0].ToString());
                    alist_dayanow.Add(rdrY[2].ToString());
                    string ailsu = rdrY[1].ToString();
                    alist_ailsu.Add(ailsu);
                }
                else
                {
                    alist_adate.Add("");
                    alist_ailsu.Add("");
                    alist_dayanow.Add("0");
                }
                rdrY.Close();
            }

            // Per weekday, every year_table row with ailsu '1', '5', '4' or '11' on that date is
            // read in ano order. A weekday with an empty date still runs the query, with "" as the
            // date.
            for (int jjfff = 0; jjfff < alist_adate.Count; jjfff++)
            {
                OleDbCommand cmdA = new OleDbCommand("Select anow, asubj, ailsu" +
                    " From year_table Where adate = ? and ailsu in ('1', '5', '4', '11')"
                    + bb_cond_add + " order by ano", Conny);
                cmdA.Parameters.AddWithValue("@adate", alist_adate[jjfff]);
                OleDbDataReader rdrA = cmdA.ExecuteReader();
                while (rdrA.Read())
                {
                    string buist = rdrA[1].ToString();
                    String jeonsu = rdrA[2].ToString();
                    alist_anow[jjfff].Add(rdrA[0].ToString());
                    outasublist[jjfff].Add(buist);
                    outailsulist[jjfff].Add(jeonsu);
                }                
                rdrA.Close();
                // Only the trailing run of empty subject codes is dropped, with the matching anow
                // and ailsu entries. Interior blanks are kept, so [A, "", B, "", ""] becomes [A,
                // "", B].
                for (int rrr = outasublist[jjfff].Count - 1; rrr >= 0; rrr--)
                {
                    if (outasublist[jjfff][rrr] == "")
                    {
                        outasublist[jjfff].RemoveAt(rrr);
                        alist_anow[jjfff].RemoveAt(rrr);
                        outailsulist[jjfff].RemoveAt(rrr);
                    }
                    else //뒤에서부터 빈 블록 모두 삭제하기
                    {
                        break;
                    }
                }
            }

            // When yunchasifix is "1", lesson texts are converted using settings loaded for the
            // week's subjects.
            bool set_sjname_conv = false;
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                set_sjname_conv = true;
            }
            // _yc_setts stays null when conversion is off; it is read only inside set_sjname_conv
            // branches.
            List<string>[] _yc_setts = null;
            if (set_sjname_conv)
            {
                // Collects each distinct non-empty normalized subject code once, in first-seen
                // order. Codes "a", "b" and "a" give "a,b" after the trailing comma is trimmed.
                // The result holds the settings get_yunchasi_conv reads.
                String yc_all = "";
                List<string> chongjisjs = new List<string>();
                for (int i99 = 0; i99 < outasublist.Length; i99++)
                {
                    foreach (String s99 in outasublist[i99])
                    {
                        string fixed_sj = fixsj_subj(s99);
                        if (fixed_sj != "" && !chongjisjs.Contains(fixed_sj))
                        {
                            chongjisjs.Add(fixed_sj);
                            yc_all += fixed_sj + ",";
                        }
                    }
                }
                _yc_setts = new dravalio.schoolmaster.simple_hy.Form1(1).get_yunchasiset(
                        yc_all.TrimEnd(','), Connsj);
            }

            // For each period this loop adds exactly one entry to outbsublist, outpagelist and
            // outsol_zero. The entry comes from the first found row, from the empty-subject
            // branch, or from the fallback below. That keeps the three lists aligned with
            // outasublist.
            for (int i = 0; i < hweek.Length; i++)
            {
                for (int j = 0; j < outasublist[i].Count; j++)
                {
                    bool added = false;
                    // Rows with ailsu "4" are looked up in table 행 by their anow as sgno. Every
                    // other ailsu value uses the table named by the subject code.
                    if (outailsulist[i][j] == "4")
                    {
                        OleDbCommand cmdB = new OleDbCommand(
                            "Select sub, nae, subj, sp_t, sil, sdan, allnae" + ", sgs, sgt, scs, sct From 행 Where sgno = ?"
                            , Connsj);
                        cmdB.Parameters.AddWithValue("@sgno", alist_anow[i][j]);
                        OleDbDataReader rdrB = cmdB.ExecuteReader();
                        // Only the first record is used, because the break leaves the loop after
                        // one row.
                        while (rdrB.Read())
                        {
                            string naye = rdrB[1].ToString();
                            if (set_sjname_conv && naye != "")
                            {
                                // Conversion uses sdan as the name and falls back to sub when sdan
                                // is empty.
                                String sjname_conv = rdrB[5].ToString();
                                if (sjname_conv == "")
                                {
                                    sjname_conv = rdrB[0].ToString();
                                }
                                naye = get_yunchasi_conv(fixsj_subj(rdrB[2].ToString()), sjname_conv, naye, _yc_setts);
                            }

                            // The row text becomes sdan, or "◈" plus sub when sdan is empty, then
                            // a space, weekc2 and the lesson text.
                            if (set_sj_changename_show)
                            {
                                string baethang_name = rdrB[5].ToString();
                                if (baethang_name == "")
                                {
                                    baethang_name = "◈" + rdrB[0].ToString();
                                }
                                naye = baethang_name + " " + weekc2 + naye;
                            }

                            // This fallback can only apply with the name prefix off, because the
                            // prefixed text always contains at least a space.
                            if (naye == "")
                            {
                                naye = "◈" + rdrB[0].ToString();
                            }

                            if (show_hangsa_sangtae_)
                            {
                                String sangtae_str = rdrB[3].ToString();
                                if (sangtae_str != "")
                                {
                                    naye += "【" + sangtae_str + "】";
                                }
                            }

                            if (_sungchi_det_view != "")
                            {
                                naye += get_sungchi_view(rdrB[6].ToString(), _sungchi_det_view);
                            }

                            // In 행 rows, sil equal to "2" marks the cell for the jjj3 colour. Any
                            // failure while reading is swallowed so the row is still added.
                            if (set_jujae_color)
                            {
                                try
                                {
                                    if (rdrB[4].ToString() == "2")
                                    {
                                        if (addk_add)
                                        {
                                            int no11 = j + 1;
                                            jjj3.Add(i.ToString() + no11);
                                        }
                                        else
                                        {
                                            jjj3.Add(i.ToString() + j);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // Every 행 row gets the jjj5 key when hangsa_color is on, so this
                            // colour wins over the other two in the final loop.
                            if (set_hangsaview_color)
                            {
                                if (addk_add)
                                {
                                    int no11 = j + 1;
                                    jjj5.Add(i.ToString() + no11);
                                }
                                else
                                {
                                    jjj5.Add(i.ToString() + j);
                                }
                            }

                            // Here the subj column is matched against the colour list. The
                            // subject-table branch matches the raw asubj code instead.
                            if (junsakjujae_Hlist.Count > 0 && junsakjujae_Hlist.Contains(rdrB[2].ToString()))
                            {
                                if (addk_add)
                                {
                                    int no11 = j + 1;
                                    jjj4.Add(i.ToString() + no11);
                                }
                                else
                                {
                                    jjj4.Add(i.ToString() + j);
                                }
                            }

                            // The solution cell is scs and sct joined by "/", for example "3/5".
                            outsol_zero[i].Add(rdrB[9].ToString() + "/" + rdrB[10].ToString());

                            outbsublist[i].Add(naye);

                            // sgs and sgt are trimmed before being turned into the page text,
                            // together with subj and the grade.
                            string pagestr = get_h_page2hml(rdrB[7].ToString().Trim(), rdrB[8].ToString().Trim(),
                                rdrB[2].ToString(), syear);
                            outpagelist[i].Add(pagestr);

                            added = true;
                            break;
                        }
                        rdrB.Close();
                    }
                    else
                    {
                        // The normalized code is concatenated into the FROM clause as the table
                        // name, so its value decides which subject table is read.
                        string db = fixsj_subj(outasublist[i][j]).Trim();
                        if (db != "")
                        {
                            // Column positions matter below: 0 is sdan, 1 ssub, 2 scs, 3 sct, 4
                            // sgs, 5 sgt, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung and 11 sp3.
                            OleDbCommand cmdB = new OleDbCommand(
                                "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun" + ", sp_i, sp_t, ayoung, sp3"
                                + " From " + db + " Where sgno = ?"
                                , Connsj);
                            cmdB.Parameters.AddWithValue("@sgno", alist_anow[i][j]);
                            OleDbDataReader rdrB = cmdB.ExecuteReader();
                            while (rdrB.Read())
                            {
                                string naye = rdrB[1].ToString();

                                if (set_sjname_conv && naye != "")
                                {
                                    naye = get_yunchasi_conv(db, rdrB[0].ToString(), naye, _yc_setts);
                                }

                                if (bsj == "1")
                                {
                                    // Only the four listed table codes get the parenthesised
                                    // ayoung prefix.
                                    if (db == "통" || db == "바" || db == "슬" || db == "즐")
                                    {
                                        naye = "(" + rdrB[10].ToString() + ")" + naye;
                                    }
                                }

                                if (set_sj_changename_show)
                                {
                                    string baetbang_name = rdrB[0].ToString();

                                    // With sdan "X" and stjun "Y", setting "1" gives "YX", setting
                                    // "2" gives "XY" and other values give "X".
                                    if (baetbang_set == "1")
                                    {
                                        baetbang_name = rdrB[7].ToString() + baetbang_name;
                                    }
                                    else if (baetbang_set == "2")
                                    {
                                        baetbang_name = baetbang_name + rdrB[7].ToString();
                                    }
                                    naye = baetbang_name + " " + weekc2 + naye;
                                }

                                if (show_hangsa_sangtae_)
                                {
                                    String sangtae_str = rdrB[9].ToString();
                                    if (sangtae_str != "")
                                    {
                                        naye += "【" + sangtae_str + "】";
                                    }
                                }

                                if (_sungchi_det_view != "")
                                {
                                    naye += get_sungchi_view(rdrB[11].ToString(), _sungchi_det_view);
                                }

                                outbsublist[i].Add(naye);

                                // Tables whose code starts with 창 get their page text from ch_an2
                                // with "활동" removed. All others use ch5_2hml on sgs and sgt.
                                string grade = rdrB[4].ToString().Trim();
                                if (db[0].ToString() == "창")
                                {
                                    outpagelist[i].Add(ch_an2(grade, rdrB[5].ToString().Trim(), syear).Replace("활동", ""));
                                }
                                else
                                {
                                    outpagelist[i].Add(ch5_2hml(grade, rdrB[5].ToString().Trim()));
                                }
                                outsol_zero[i].Add(rdrB[2].ToString() + "/" + rdrB[3].ToString());

                                // For subject tables any non-empty sp_i marks the jjj3 colour,
                                // unlike the sil test used for 행 rows.
                                if (set_jujae_color)
                                {
                                    try
                                    {
                                        if (rdrB[8].ToString() != "")
                                        {
                                            if (addk_add)
                                            {
                                                int no11 = j + 1;
                                                jjj3.Add(i.ToString() + no11);
                                            }
                                            else
                                            {
                                                jjj3.Add(i.ToString() + j);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (junsakjujae_Hlist.Count > 0 && junsakjujae_Hlist.Contains(outasublist[i][j]))
                                {
                                    if (addk_add)
                                    {
                                        int no11 = j + 1;
                                        jjj4.Add(i.ToString() + no11);
                                    }
                                    else
                                    {
                                        jjj4.Add(i.ToString() + j);
                                    }
                                }

                                added = true;
                                break;
                            }
                            rdrB.Close();
                        }
                        else //과목 명이 ""이면, 해당 과목에서 추가할 것이 없어서 모두 ""로 추가
                        {
                            added = true;
                            outpagelist[i].Add("");
                            outbsublist[i].Add("");
                            outsol_zero[i].Add("");
                        }
                    }

                    // When no database record matches, the content cell shows "못찾음". The page
                    // and solution lists get empty entries so they stay aligned.
                    if (added == false)
                    {
                        outbsublist[i].Add("못찾음");
                        outpagelist[i].Add("");
                        outsol_zero[i].Add("");
                    }
                }
            }

            // Manual cell texts for the week are read from binn. w_gyosi_binn turns tagn into a
            // weekday index and a period index.
            OleDbCommand cmdBBN = new OleDbCommand(
                            "Select tagn, nae From binn Where weekt = ? and nae <> ''"
                            , Conny);
            cmdBBN.Parameters.AddWithValue("@weekt", weekt);
            OleDbDataReader rdrBBN = cmdBBN.ExecuteReader();
            while (rdrBBN.Read())
            {
                string naye = rdrBBN[1].ToString();

                if (naye != "")
                {
                    int[] hh = w_gyosi_binn(rdrBBN[0].ToString());
                    int ii = hh[0];

                    // A manual text only fills a slot beyond the current list end or an empty one,
                    // so looked-up content is never overwritten.
                    if (outbsublist[ii].Count <= hh[1] || outbsublist[ii][hh[1]] == "")
                    {
                        // Pads all six lists up to the target slot. Target period 4 on a day
                        // holding 2 periods adds 3 blank rows, so index 4 exists.
                        int didi = hh[1] + 1 - outbsublist[ii].Count;
                        if (didi > 0)
                        {
                            for (int fff = 0; fff < didi; fff++)
                            {
                                outbsublist[ii].Add("");
                                outasublist[ii].Add("");
                                outpagelist[ii].Add("");
                                alist_anow[ii].Add("");
                                outailsulist[ii].Add("");
                                outsol_zero[ii].Add("");
                            }
                        }

                        outbsublist[ii][hh[1]] = naye;
                    }
                }
            }

            rdrBBN.Close();

            for (int i = 0; i < outasublist.Length; i++)
            {
                // Every day ends with at least three rows. A day with one period gets two blank
                // rows, and days with three or more are unchanged.
                int di = 3 - outasublist[i].Count;
                if (di > 0)
                {
                    for (int j = 0; j < di; j++)
                    {
                        outbsublist[i].Add("");
                        outasublist[i].Add("");
                        outpagelist[i].Add("");
                        alist_anow[i].Add("");
                        outailsulist[i].Add("");
                        outsol_zero[i].Add("");
                    }
                }
            }

            // usetable is fixed true here, so the blocks it guards always run.
            bool usetable = true;

            // These defaults stay in effect when weekset has fewer than 13 fields or when a font
            // or size value fails to parse.
            float _Cr_size = 8, _Max_size = 8, _Ort_size = 8;
            String TableBorderTextLen = "0";
            String TableBodyFont = "굴림";
            String TableBorderFont = "굴림";
            String TsBorderFont = "굴림";

            if (usetable)
            {
                // The weektableini.ini weekset only gates the block by its length. Its fields are
                // used only in the fontset fallback. The values used come from weektable.ini,
                // either the local one when yangsicmy is set or the one under dbpath.
                string[] arry1_hap = inicls.IniControl.getIni(@".\weektableini.ini", "weektable",
                    "weekset").Split('ロ');
                string[] arry1;
                if (yangsicmy)
                {
                    arry1 = inicls.IniControl.getIni(@".\weektable.ini", "weektable",
                        "weekset").Split('ロ');
                }
                else
                {
                    arry1 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable",
                        "weekset").Split('ロ');
                }

                // Both weekset lists must split on 'ロ' into at least 13 fields; otherwise no font
                // entries are added at all.
                if (arry1_hap.Length >= 13 && arry1.Length >= 13)
                {
                    string[] arry2_hap = inicls.IniControl.getIni(@".\weektableini.ini", "weektable",
                        "fontset").Split('ロ');

                    string[] arry2;
                    if (yangsicmy)
                    {
                        arry2 = inicls.IniControl.getIni(@".\weektable.ini", "weektable",
                            "fontset").Split('ロ');
                    }
                    else
                    {
                        arry2 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable",
                            "fontset").Split('ロ');
                    }
                    // A short fontset falls back to four copies of weekset field 7.
                    if (arry2_hap.Length < 4)
                    {
                        arry2_hap = new string[] { arry1_hap[7], arry1_hap[7], arry1_hap[7], arry1_hap[7] };
                    }
                    if (arry2.Length < 4)
                    {
                        arry2 = new string[] { arry1[7], arry1[7], arry1[7], arry1[7] };
                    }

                    string[] arry3_hap = inicls.IniControl.getIni(@".\weektableini.ini", "weektable",
                        "fontsize").Split('ロ');

                    string[] arry3;
                    if (yangsicmy)
                    {
                        arry3 = inicls.IniControl.getIni(@".\weektable.ini", "weektable",
                        "fontsize").Split('ロ');
                    }
                    else
                    {
                        arry3 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable",
                        "fontsize").Split('ロ');
                    }
                    // A fontsize list with fewer than 11 fields is replaced by the fixed eleven
                    // defaults.
                    if (arry3_hap.Length < 11)
                    {
                        arry3_hap = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    if (arry3.Length < 11)
                    {
                        arry3 = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }

                    // Each font key is paired with a size key whose value gets "00" appended, so
                    // "8" becomes "800".
                    sfonts.Add("レ폰트0レヲ" + arry1[7]);
                    sfonts.Add("レ크기0レヲ" + arry3[4] + "00");
                    // A size that fails to parse leaves _Ort_size at 8 but keeps TsBorderFont if
                    // it was already set.
                    try
                    {
                        TsBorderFont = arry1[7];
                        _Ort_size = float.Parse(arry3[4]);
                    }
                    catch
                    {
                    }
                    sfonts.Add("レ폰트1レヲ" + arry1[6]);
                    sfonts.Add("レ크기1レヲ" + arry3[3] + "00");
                    sfonts.Add("レ폰트2レヲ" + arry1[4]);
                    sfonts.Add("レ크기2レヲ" + arry3[1] + "00");
                    sfonts.Add("レ폰트3レヲ" + arry1[5]);
                    sfonts.Add("レ크기3レヲ" + arry3[2] + "00");
                    sfonts.Add("レ폰트4レヲ" + arry1[8]);
                    sfonts.Add("レ크기4レヲ" + arry3[6] + "00");
                    sfonts.Add("レ폰트5レヲ" + arry1[3]);
                    sfonts.Add("レ크기5レヲ" + arry3[0] + "00");
                    sfonts.Add("レ폰트6レヲ" + arry2[0]);
                    sfonts.Add("レ크기6レヲ" + arry3[7] + "00");
                    // Also sets the border font and size that the height measurement below depends
                    // on.
                    try
                    {
                        TableBorderFont = arry2[0];
                        _Cr_size = float.Parse(arry3[7]);
                    }
                    catch
                    {
                    }
                    sfonts.Add("レ폰트7レヲ" + arry2[2]);
                    sfonts.Add("レ크기7レヲ" + arry3[9] + "00");
                    try
                    {
                        TableBodyFont = arry2[2];
                        _Max_size = float.Parse(arry3[9]);
                    }
                    catch
                    {
                    }
                    // Three more entries use fixed numeric keys with weekset fields 9 to 11.
                    sfonts.Add("14079702ヲ" + arry1[9]);
                    sfonts.Add("15198183ヲ" + arry1[10]);
                    sfonts.Add("15987699ヲ" + arry1[11]);

                    // TableBorderTextLen stays "0" unless weekset field 2 holds another value.
                    if (arry1[2] != "0")
                    {
                        TableBorderTextLen = arry1[2];
                    }
                }
            }

            // Per weekday, the header is getdd2 of the date, a line break and the weekday label. A
            // weekday without a date gets "".
            List<string> hday_str = new List<string>();

            string[] hday_strs = new string[] { "(월)", "(화)", "(수)", "(목)", "(금)", "(토)" };

            for (int i = 0; i < hweek.Length; i++)
            {
                if (alist_adate[i] != "")
                {
                    hday_str.Add(getdd2(alist_adate[i]) + "\r\n" + hday_strs[i]);
                }
                else
                {
                    hday_str.Add("");
                }
            }

            // outstr holds one '0' or '1' per optional section, in this order: 0 guljae, 1 events,
            // 2 supplies, 3 home letter, 4 suh, 5 sisu. Each branch appends exactly one character,
            // so the string is six long when the height pass reads it by index.
            string outstr = "";

            // Counts the sections from events onward that are shown; guljae is not counted. The
            // total is passed in outlist11.
            int rnnasdfadsf = 0;

            bool inou = false;
            List<string> fonts2 = new List<string>();
            if (yangsicmy)
            {
                fonts2 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ').ToList();
            }
            else
            {
                fonts2 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ').ToList();
            }
            if (usetable)
            {
                // When weekset field 0 differs from the default title, a border entry maps the
                // default title to that text.
                if (fonts2.Count >= 1 && fonts2[0] != "주간학습안내")
                {
                    borderfonts.Add("주간학습안내ヲ" + fonts2[0]);
                }

                // weekset field 1 equal to "1" sets inou; a short list leaves it false.
                try
                {
                    if (fonts2[1] == "1")
                    {
                        inou = true;
                    }
                }
                catch
                {
                }
            }

            string _global_change = "0";

            if (guljae_show)
            {
                outstr += "1";
                // load_guljae_info receives borderfonts and returns the value passed to the writer
                // as _global_change.
                _global_change = load_guljae_info(borderfonts);
            }
            else
            {
                outstr += "0";
                _global_change = "0";
            }

            // The school name comes from ahak2 and falls back to ahak when getIni returns "error".
            // It is read from usd.ini in the working folder, not the dbpath one.
            string ann = inicls.IniControl.getIni(@".\usd.ini", "login", "ahak2");
            if (ann == "error")
            {
                ann = inicls.IniControl.getIni(@".\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aban");
            }
            // dp joins the enabled school, grade, class and teacher parts. For example, school "X"
            // with grade on and syear "3" gives "X초등학교 3학년" after trimming.
            string dp = "";
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6") == "1")
            {
                dp = ann + "초등학교 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6a") == "1")
            {
                dp += syear + "학년 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6b") == "1")
            {
                dp += aban + "반 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check_name") == "1")
            {
                dp += "담임 " + inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aname");
            }
            dp = dp.Trim();
            // With every part off, the heading becomes a single space rather than an empty string.
            if (dp == "")
            {
                dp = " ";
            }
            borderfonts.Add("レ학교학년반ヲ" + dp);
            borderfonts.Add("レ기간ヲ" + gigan);

            List<string> outstr2 = new List<string>();
            List<string> outstr4 = new List<string>();
            List<string> outstr3 = new List<string>();

            //준비물
            OleDbCommand cmd5 = new OleDbCommand(
                "Select naeyoung, hang, bang From junbimul where aweekt= ?"
                + " and hakgi = ? order by yuil", Conny);
            // Rows come back ordered by yuil and fill three parallel lists: outstr4 from naeyoung,
            // outstr2 from hang and outstr3 from bang. Later steps index them by weekday position.
            cmd5.Parameters.AddWithValue("@aweekt", weekn);
            cmd5.Parameters.AddWithValue("@hakgi", hakgi);
            OleDbDataReader rdr5 = cmd5.ExecuteReader();
            while (rdr5.Read())
            {
                outstr4.Add(rdr5[0].ToString());
                outstr2.Add(rdr5[1].ToString());
                outstr3.Add(rdr5[2].ToString());
            }
            rdr5.Close();

            if (hangsa_show)
            {
                // The event text is built from the week and semester using the second-semester
                // start read from time_table. An empty result turns the section off.
                string addk = get_week_hangsa(syear, hakgi, gijun_an_st2, weekt, Connsmmd);
                if (addk != "")
                {
                    outstr += "1";
                    rnnasdfadsf++;
                    notice.Add("レhヲ" + addk);
                }
                else
                {
                    outstr += "0";
                }
            }
            else
            {
                outstr += "0";
            }

            if (junbimul_show)
            {
                outstr += "1";
                rnnasdfadsf++;
                for (int ggg = 0; ggg < hweek.Length; ggg++)
                {
                    // This indexes outstr3 by weekday; rows are ordered by yuil. A day without a
                    // junbimul row gets an empty entry.
                    notice.Add("レb" + ggg + "ヲ" + (ggg < outstr3.Count ? outstr3[ggg] : ""));
                }
            }
            else
            {
                outstr += "0";
            }

            String gajung = "";
            // The home letter text is kept in gajung because the height pass measures it again.
            if (gajung_show)
            {
                outstr += "1";
                rnnasdfadsf++;
                gajung = get_gajungtongsin(hakgi, weekt, Conny);
                notice.Add("レgヲ" + gajung);
            }
            else
            {
                outstr += "0";
            }

            int suh_line = 0;
            if (suh_practice)
            {
                string printtt = "";
                List<string> ll = new List<string>();
                // suh_line first takes the count of fetched items, then is overwritten by
                // get_suhnae2's out value, which the height pass uses.
                ll = siilsu.suh_nae(weekt, dbpath);
                suh_line = ll.Count;
                int max_lenth = 800;
                printtt = get_suhnae2(ll, max_lenth, out suh_line);

                // An empty suh text turns the section off even when suhview is on.
                if (printtt != "")
                {
                    outstr += "1";
                    rnnasdfadsf++;

                    notice.Add("レpヲ" + printtt);
                }
                else
                {
                    outstr += "0";
                }
            }
            else
            {
                outstr += "0";
            }

            String sisu_gr = "";

            if (sisu_show)
            {
                outstr += "1";
                rnnasdfadsf++;
                // set_sisu_table_hml writes its own notice entries and returns the suffix that
                // goes into _sisu_gr.
                sisu_gr = set_sisu_table_hml(notice, syear, usetable, hakgi, siilsu, weekt, dbpath, Conny);
            }
            else
            {
                outstr += "0";
            }

            // Each weekday becomes one or more rows whose form depends on the day type in
            // alist_ailsu. If a day throws, a message box is shown, that day adds no outlistnn
            // entry, and the loop continues.
            for (int bbb = 0; bbb < hweek.Length; bbb++)
            {
                try
                {
                    int line_add_count = 0;
                    string gigana = alist_ailsu[bbb];
                    // A class day has one row per period, plus a leading morning-activity row when
                    // addk_add is set.
                    if (gigana == "1" || gigana == "4" || gigana == "5" || gigana == "11")
                    {
                        int addbb = outasublist[bbb].Count;
                        if (addk_add)
                        {
                            addbb += 1;
                        }
                        line_add_count = addbb;

                        // The morning row carries the date, the label, hang and naeyoung for that
                        // weekday in fixed cell positions, with matching colour, font and image
                        // templates.
                        if (addk_add)
                        {
                            // outstr2 and outstr4 are indexed by weekday here; a day without a
                            // junbimul row gets empty text.
                            daylist.Add(hday_str[bbb] + "もも< 아침 활동 >も" + (bbb < outstr2.Count ? outstr2[bbb] : "") + "ももも"
                                    + (bbb < outstr4.Count ? outstr4[bbb] : "") + "は" + bbb.ToString());
                            colorlist.Add("もも22も22も22も22も");
                            fontlist.Add("もも5も5ももも");
                            imglist.Add("もももももも");
                        }

                        for (int cccc = 0; cccc < outasublist[bbb].Count; cccc++)
                        {
                            string addstrb = hday_str[bbb];
                            // Grades 1 and 2 take the grade text for the four listed codes from
                            // ch_tong2, using the page cell. All other rows use ch2 of the subject
                            // code.
                            string grade = ch2(outasublist[bbb][cccc]);
                            if (syear == "1" || syear == "2")
                            {
                                if (outasublist[bbb][cccc] == "바" || outasublist[bbb][cccc] == "슬"
                                    || outasublist[bbb][cccc] == "즐" || outasublist[bbb][cccc] == "통")
                                {
                                    grade = ch_tong2(outpagelist[bbb][cccc], outasublist[bbb][cccc]);
                                }
                            }
                            addstrb += "も" + conv_hakja_subjname(grade, syear, 3, true);

                            if (set_sj_changename_show)
                            {
                                // The lesson text is split on 'ノ' into two cells: the trimmed
                                // first part, and weekc plus the trimmed second part. If the
                                // second part is empty, the first part with its leading ◈ removed
                                // is used. Text without 'ノ' leaves both cells empty.
                                string[] arry2 = new string[] { "", "" };
                                string[] arry = outbsublist[bbb][cccc].Split('ノ');
                                if (arry.Length >= 2)
                                {
                                    arry2[0] = arry[0].Trim(); //대단원이름
                                    if (arry[1] != "")
                                    {
                                        arry2[1] = weekc + arry[1].Trim(); //소단원이름
                                    }
                                    else
                                    {
                                        arry2[1] = weekc + arry[0].Trim().TrimStart('◈');
                                    }
                                }
                                addstrb += "も" + arry2[0];
                                addstrb += "も" + arry2[1];
                            }
                            else
                            {
                                addstrb += "も" + outbsublist[bbb][cccc];
                            }

                            // The row then carries the solution, the page, and that weekday's
                            // naeyoung text, followed by 'は' and the weekday index.
                            addstrb += "も" + outsol_zero[bbb][cccc];
                            addstrb += "も" + outpagelist[bbb][cccc];
                            addstrb += "も" + (bbb < outstr4.Count ? outstr4[bbb] : "") + "は" + bbb.ToString();
                            daylist.Add(addstrb);

                            fontlist.Add("もももももも");
                            imglist.Add("もももももも");

                            // With addk_add on, the keys stored above are shifted by one, and ix
                            // applies the same shift.
                            string ix = bbb.ToString() + (addk_add ? cccc + 1 : cccc).ToString();
                            if (jjj5.Contains(ix))
                            {
                                colorlist.Add("もも17も17ももも");
                            }
                            else if (jjj4.Contains(ix))
                            {
                                colorlist.Add("もも18も18ももも");
                            }
                            else if (jjj3.Contains(ix))
                            {
                                colorlist.Add("もも19も19ももも");
                            }
                            else
                            {
                                colorlist.Add("もももももも");
                            }
                        }
                    }
                    else if (gigana == "0" || gigana == "3" || gigana == "7" || gigana == "31" || gigana == "50")
                    {
                        line_add_count = 1;
                        string hav_name = "휴업일";

                        if (gigana == "7")
                        {
                            hav_name = "토요휴업일";
                        }
                        else
                        {
                            hav_name = get_hhname(alist_adate[bbb], Connsmmd);
                        }
                        string rnnn = rrnn2(hav_name);
                        string addn = "ももも" + rnnn + "もももは" + bbb.ToString();
                        daylist.Add(hday_str[bbb] + addn);
                        colorlist.Add("も23も24も24も24も24も25");
                        fontlist.Add("もももももも");
                        imglist.Add("ももも24ももも");
                    }
                    else if (gigana == "6")
                    {
                        line_add_count = 1;
                        string hav_name = "행사일";
                        hav_name = get_hhname(alist_adate[bbb], Connsmmd);
                        string rnnn = rrnn2(hav_name);
                        string addn = "ももも" + rnnn + "もももは" + bbb.ToString();
                        daylist.Add(hday_str[bbb] + addn);
                        colorlist.Add("も33も34も34も34も34も35");
                        fontlist.Add("もももももも");
                        imglist.Add("ももも24ももも");
                    }
                    else if (gigana == "9" || gigana == "19")
                    {
                        line_add_count = 1;
                        string hav_name = "여름방학";
                        try
                        {
                            if (gigana == "19")
                            {
                                hav_name = "학년말방학";
                            }
                            else if (int.Parse(alist_dayanow[bbb]) > summer_bang_last_anow)
                            {
                                hav_name = "겨울방학";
                            }
                        }
                        catch
                        {
                            hav_name = "방학";
                        }
                        string rnnn = rrnn2(hav_name);
                        String addn = "ももも" + rnnn + "もももは" + bbb.ToString();
                        daylist.Add(hday_str[bbb] + addn);
                        colorlist.Add("も30も31も31も31も31も32");
                        fontlist.Add("もももももも");
                        imglist.Add("ももも24ももも");
                    }
                    // Day types not matched above add no row and record 0 here.
                    outlistnn.Add(line_add_count);
                }
                catch
                {
                    MessageBox.Show("진도표 데이터 에러 발생");
                }
            }

            Cursor.Current = Cursors.Default;

            outlist.Add(daylist);
            outlist2.Add(borderfonts);
            outlist3.Add(notice);
            // These fixed values and the "7" in sdfdsf pass through to the writer unchanged.
            outlist10.Add(0);
            outlist10.Add(6);
            outlist11.Add(rnnasdfadsf);
            List<string> sdfdsf = new List<string>();
            sdfdsf.Add("7");
            outlist5.Add(colorlist);
            outlist7.Add(fontlist);
            outlist9.Add(imglist);

            // The name combines the grade, the class and the period text from fix_gigan_sanvename.
            // Spaces are removed, then fix_hwpfilename is applied. The same string is returned to
            // the caller.
            string savefilename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);
            savefilename = savefilename.Replace(" ", "");
            savefilename = fix_hwpfilename(savefilename);
            string makermode = "weektable2j";

            // Fonttt_a uses the border font with _Max_size and Fonttt_b the body font with
            // _Cr_size. They exist only to count wrapped lines for the height estimate.
            System.Drawing.Font Fonttt_a = new System.Drawing.Font(TableBorderFont, _Max_size);
            System.Drawing.Font Fonttt_b = new System.Drawing.Font(TableBodyFont, _Cr_size);

            // The cast truncates before scaling, so a size of 8.5 gives 800.
            int _Cr_size_k = (int)_Cr_size * 100;
            int _Max_size_k = (int)_Max_size * 100;

            // dotheight1 totals the heights of the shown sections, reading outstr by index; index
            // 0, guljae, adds nothing.
            int dotheight1 = 0;
            if (outstr[1].ToString() == "1")
            {
                dotheight1 += 1466;
            }
            if (outstr[2].ToString() == "1")
            {
                // The supply texts in outstr3 are measured at width 109 with Fonttt_a, and the
                // line count is turned into a height.
                int addlist_count = get_boxlines_array(outstr3, 109f, Fonttt_a);
                int max_line_height = get_line_anurri_height(addlist_count, 2082, _Max_size_k, _Max_size_k);
                dotheight1 += max_line_height;
            }
            if (outstr[3].ToString() == "1") //gajung
            {
                // The home letter is measured at width 619 with Fonttt_b, using the body size
                // shifted by -650 and +160.
                int addlist_count = get_boxlines(gajung, 619, Fonttt_b);
                int max_line_height = get_line_anurri_height(addlist_count, 2176, _Cr_size_k - 650, _Cr_size_k + 160);
                dotheight1 += max_line_height;
            }
            if (outstr[4].ToString() == "1")
            {
                int max_line_height = get_line_anurri_height(suh_line, 1466, _Max_size_k + 60, _Max_size_k + 160);
                dotheight1 += max_line_height;
            }
            if (outstr[5].ToString() == "1")
            {
                // The sisu section always adds a fixed 3200.
                dotheight1 += 3200;
            }

            if (st2_use)
            {
                int addlist_count = 0;
                // For each weekday's naeyoung text, only the wrapped lines beyond that day's row
                // count add height. A text needing 5 lines on a 3-row day adds the height of 2
                // lines.
                for (int i = 0; i < outstr4.Count; i++)
                {
                    if (outstr4[i] != "" && outlistnn.Count > i)
                    {
                        int addlist_count_k = get_boxlines(outstr4[i], 99, Fonttt_a);
                        int line_count = outlistnn[i];
                        int didds = addlist_count_k - line_count;
                        if (didds > 0)
                        {
                            int max_line_height = get_line_anurri_height(didds, _Max_size_k, _Max_size_k);
                            addlist_count += max_line_height;
                        }
                    }
                }
                dotheight1 += addlist_count;
            }

            // The estimated extra height goes to get_table_max_height with base 8753. The result
            // grows by 1000 when morning rows are present and by 500 otherwise.
            int height_k = get_table_max_height(8753, dotheight1, false);
            if (addk_add)
            {
                height_k += 1000;
            }
            else
            {
                height_k += 500;
            }

            Fonttt_a.Dispose();

            // Even grades map to the odd grade below: 2 to 1, 4 to 3 and 6 to 5. Grade "4" with
            // sisu suffix "X" gives "s3X".
            string edu_sisu_mod = syear;
            if (syear == "2")
            {
                edu_sisu_mod = "1";
            }
            else if (syear == "4")
            {
                edu_sisu_mod = "3";
            }
            else if (syear == "6")
            {
                edu_sisu_mod = "5";
            }
            String _sisu_gr = "s" + edu_sisu_mod + sisu_gr;
            // All collected lists, the flag string, the per-day row counts, the computed height
            // and the font settings go to the writer, along with savefilename.
            hml_maker_weektable2j(makermode, outlist, null, null, null, outlist2, outlist3, savefilename,
                    outlist10, true, false, true, "010", 6, "11111111", 3, outlist11, "", outlist5, outlist9,
                    sfonts, true, null, 1084, height_k, null, false, 1, "", "", "",
                    "", "", "", null, sdfdsf, outstr, outlistnn,
                    inou, _sisu_gr, _global_change, outlist7, _Ort_size, TableBorderTextLen, TsBorderFont);
            return savefilename;
        }
    }
}
