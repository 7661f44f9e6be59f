/*
 * Builds a weekly study guide document for one class and week, and returns the file name it was
 * written under. It first reads many INI switches. It then loads that week's dates and scheduled
 * periods from year_table. For each period it looks up the lesson text, either in the 행 table or
 * in a table named after the subject code. The parallel per-day lists filled there must stay
 * index-aligned, because they are later joined into レ-separated rows, sorted by a configured
 * subject order and grouped into table rows. Optional bottom sections (events, preparation items,
 * home notice, extra text, counts and a second timetable) are added to a flag string and a height
 * estimate, and everything is handed to hml_maker_weektable3dj.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.web_hamsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        #region <h_weektable3dj>

        /// <summary>
        /// Returns "" when sm_md.mdb is missing under dbpath, otherwise the cleaned file name
        /// passed to hml_maker_weektable3dj. Connsj serves the lesson tables (행 and the per-subject
        /// tables), Conny serves time_table, year_table and junbimul, and Connsmmd serves huhangsa
        /// and the banghak2st1 lookup. The caller must pass weekt as a numeric string, because it
        /// is parsed and also pasted unquoted into one SQL statement.
        /// </summary>
        public string h_weektable3dj(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Each of these page containers receives exactly one entry before the maker call, so
            // the document is built as a single page.
            List<List<string>> page_mok = new List<List<string>>();
            List<List<string>> page_gigan_jundam = new List<List<string>>();
            List<List<string>> page_subj_suhaejul = new List<List<string>>();
            List<List<string>> page_exit_assign = new List<List<string>>();

            // page_jeonghap receives the two values 0 and 5, and page_extrawork receives the final
            // marktcv section count.
            List<int> page_jeonghap = new List<int>();
            List<int> page_extrawork = new List<int>();

            // font_set collects key/value strings of the form "レ폰트NレヲName" and "レ크기NレヲSize00",
            // plus three entries keyed by fixed numbers. It stays empty when the weekset strings
            // are too short.
            List<string> font_set = new List<string>();
            List<string> dban_table = new List<string>();
            List<string> dban_table2 = new List<string>();
            List<string> page_rows = new List<string>();
            List<string> send_string_list = new List<string>();
            List<string> huhang_string_list = new List<string>();
            List<string> page_row_style = new List<string>();

            // Only the presence of sm_md.mdb is checked. The empty return value tells the caller
            // that no document was produced.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }

            // The wait cursor is set back to the default just before the document data is packaged
            // near the end.
            Cursor.Current = Cursors.WaitCursor;
            // This helper instance is reused for the term-2 start value, the hangsa setting, list
            // sorting, the suh_nae text list and the count table built by set_sisu_table_hml.
            g_siilsu_get.Form1 siilsu_get = new g_siilsu_get.Form1(1);

            // int.Parse throws on a non-numeric weekt before any database work is done.
            int weektcn = int.Parse(weekt);
            if (hakgi == "2")//학기번호가 2학기이면 진행
            {
                // st2num1 is a field kept across calls, with -1 meaning not loaded yet. It is
                // filled only the first time a term-2 guide is built.
                if (st2num1 == -1)
                {
                    st2num1 = siilsu_get.banghak2st1(Connsmmd);
                }
            }
            // An empty syear falls back to the login year stored in usd.ini under dbpath.
            if (syear == "")//만약 학년을 지정하지 않으면 사용자학년로
            {
                syear = IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "ayear");
            }
            // bsj set to "1" turns on the (바)/(슬)/(즐) prefixes on lesson text further down.
            string bsj = IniControl.getIni(@".\smm.ini", "jugan", "bsj");

            // The days array fixes how many per-day slots are used everywhere below. It holds five
            // day names, or six when weektable.ini toyoil is "6". In the six-day case gigan is
            // used exactly as passed and does not go through fix_gigan.
            string[] days = { "월", "화", "수", "목", "금" };

            if(IniControl.getIni(@".\weektable.ini", "weektable", "toyoil") == "6") {
                days = new string[] { "월", "화", "수", "목", "금", "토" };
            } else {
                gigan = fix_gigan(gigan,weekt,Conny);
            }
            // For example, syear "3" and aban "2" give "주간학습안내_3학년_2반_" followed by the converted
            // period text. Spaces are stripped later, when filename is made from this value.
            string filen = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

            // yingu_day and yingu_day_ail get one entry per day name: the date and the ailsu of
            // that day's first year_table row, or "" for both when the day has no row.
            List<string> yingu_day = new List<string>(); List<string> yingu_day_ail = new List<string>();

            List<string> page_day_mok_0 = new List<string>();
            List<string> page_day_mok_1 = new List<string>();
            List<string> page_day_mok_2 = new List<string>();
            List<string> page_day_mok_3 = new List<string>();
            List<string> page_day_mok_4 = new List<string>();
            List<string> page_day_mok_5 = new List<string>();

            // Index dayn into these six-slot arrays selects the day. page_day_mok holds anow
            // values, page_day_mok_num holds the asubj codes, and page_day_real_ailsu holds each
            // period's ailsu. The three lists for one day always grow together.
            List<string>[] page_day_mok = new List<string>[] { page_day_mok_0, page_day_mok_1, page_day_mok_2, page_day_mok_3, page_day_mok_4, page_day_mok_5 };
            List<string> page_day_mok_num_0 = new List<string>();
            List<string> page_day_mok_num_1 = new List<string>();
            List<string> page_day_mok_num_2 = new List<string>();
            List<string> page_day_mok_num_3 = new List<string>();
            List<string> page_day_mok_num_4 = new List<string>();
            List<string> page_day_mok_num_5 = new List<string>();

            List<string>[] page_day_mok_num = new List<string>[] { page_day_mok_num_0, page_day_mok_num_1, page_day_mok_num_2, page_day_mok_num_3, page_day_mok_num_4, page_day_mok_num_5 };
            List<string> page_day_real_ailsu_0 = new List<string>();
            List<string> page_day_real_ailsu_1 = new List<string>();
            List<string> page_day_real_ailsu_2 = new List<string>();
            List<string> page_day_real_ailsu_3 = new List<string>();
            List<string> page_day_real_ailsu_4 = new List<string>();
            List<string> page_day_real_ailsu_5 = new List<string>();

            List<string>[] page_day_real_ailsu = new List<string>[] { page_day_real_ailsu_0, page_day_real_ailsu_1, page_day_real_ailsu_2, page_day_real_ailsu_3, page_day_real_ailsu_4, page_day_real_ailsu_5 };

            // For every period listed in page_day_mok_num[dayn], the content loop appends exactly
            // one entry to jundam_day_mok, jundam_yingu_mok, jundam_tag and guljae_tag, including
            // the "못찾음" fallback. Row building depends on index a1 meaning the same period in all
            // of them.
            List<string> jundam_day_mok_0 = new List<string>();
            List<string> jundam_day_mok_1 = new List<string>();
            List<string> jundam_day_mok_2 = new List<string>();
            List<string> jundam_day_mok_3 = new List<string>();
            List<string> jundam_day_mok_4 = new List<string>();
            List<string> jundam_day_mok_5 = new List<string>();

            List<string>[] jundam_day_mok = new List<string>[] { jundam_day_mok_0, jundam_day_mok_1, jundam_day_mok_2, jundam_day_mok_3, jundam_day_mok_4, jundam_day_mok_5 };
            List<string> jundam_yingu_mok_0 = new List<string>();
            List<string> jundam_yingu_mok_1 = new List<string>();
            List<string> jundam_yingu_mok_2 = new List<string>();
            List<string> jundam_yingu_mok_3 = new List<string>();
            List<string> jundam_yingu_mok_4 = new List<string>();
            List<string> jundam_yingu_mok_5 = new List<string>();

            List<string>[] jundam_yingu_mok = new List<string>[] { jundam_yingu_mok_0, jundam_yingu_mok_1, jundam_yingu_mok_2, jundam_yingu_mok_3, jundam_yingu_mok_4, jundam_yingu_mok_5 };

            List<string> jundam_tag_0 = new List<string>();
            List<string> jundam_tag_1 = new List<string>();
            List<string> jundam_tag_2 = new List<string>();
            List<string> jundam_tag_3 = new List<string>();
            List<string> jundam_tag_4 = new List<string>();
            List<string> jundam_tag_5 = new List<string>();

            List<string>[] jundam_tag = new List<string>[] { jundam_tag_0, jundam_tag_1, jundam_tag_2, jundam_tag_3, jundam_tag_4, jundam_tag_5 };

            List<string> guljae_tag_0 = new List<string>();
            List<string> guljae_tag_1 = new List<string>();
            List<string> guljae_tag_2 = new List<string>();
            List<string> guljae_tag_3 = new List<string>();
            List<string> guljae_tag_4 = new List<string>();
            List<string> guljae_tag_5 = new List<string>();

            List<string>[] guljae_tag = new List<string>[] { guljae_tag_0, guljae_tag_1, guljae_tag_2, guljae_tag_3, guljae_tag_4, guljae_tag_5 };

            // These flags default to off, except need_subj_section and need_junsanghoe. The blocks
            // that follow switch each flag from smm.ini, sett.ini or printhml.ini.
            bool need_subj_section = true;
            // sj_timeset "1" puts the stjun column before the section text, "2" puts it after, and
            // any other value leaves the section text alone.
            string sj_timeset = "0";
            bool need_duration = false;
            bool need_reviewmark = false;
            bool need_viewcomment = false;
            bool need_suhview = false;
            bool need_kataweek_turn2 = false;
            bool need_kataweek = false;
            bool need_anok_sgno_n = false;
            // sungchi_code "" skips get_sungchi_view. "1" and "2" are passed to it as the display
            // mode.
            string sungchi_code = "";
            bool need_junsanghoe = true;
            // hangsa_in_sgno collects each distinct ch3() form of the subject codes in order of
            // first appearance. The 12 is only an initial capacity.
            List<string> hangsa_in_sgno = new List<string>(12);
            bool need_hangsasang = false;
            List<string> jundam_color_list = new List<string>();

            // Each setting read is wrapped in its own try/catch, so a failing read leaves that
            // flag at its default and the remaining reads still run.
            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "check4") == "1") {
                    need_anok_sgno_n = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1") {
                    need_kataweek = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "jujaetong") == "1") {
                    need_kataweek_turn2 = true;
                }
            } catch {}

            // jundam_color_nn is a comma list of raw subject codes, compared later with the asubj
            // stored in each row. Empty items are dropped, so "a,,b" yields a and b.
            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "jundam_color") == "1") {
                    string[] st_split = IniControl.getIni(@".\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach(string st in st_split) {
                        if (st != "") {
                            jundam_color_list.Add(st);
                        }
                    }
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "hangsa_color") == "1") {
                    need_hangsasang = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "suhview") == "1") {
                    need_suhview = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "check3") == "1") {
                    need_viewcomment = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "check8") == "1") {
                    need_reviewmark = true;
                }
            } catch {}

            try{
                if(IniControl.getIni(@".\smm.ini", "jugan", "check9") == "1") {
                    need_duration = true;
                }
            } catch {}

            try{
                // Any value other than "1", including an error result, turns the event section
                // off.
                if(IniControl.getIni(@".\smm.ini", "jugan", "viewhangsa") != "1") {
                    need_junsanghoe = false;
                }
            } catch {}
            
            if(IniControl.getIni(@".\smm.ini", "jugan", "check5") == "1") {
                need_subj_section = true;
            }

            // A sett.ini value of "error" is treated like "0", meaning no stjun placement.
            try{
                sj_timeset = IniControl.getIni(@".\sett.ini", "set", "bigop");
                if (sj_timeset == "error") sj_timeset = "0";
            } catch {}

            // viewsungchi turns the extra text on, and printhml.ini sungchicode "1" switches it
            // from mode "1" to mode "2".
            if (IniControl.getIni(@".\smm.ini", "jugan", "viewsungchi") == "1") {
                sungchi_code = "1";
                if (IniControl.getIni(@".\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchi_code = "2";
                }
            }

            // This setting runs before any lesson content is read.
            if (need_kataweek_turn2)
            {
                siilsu_get.hangsa_jujaeyonghap_setting(Connsj);
            }

            OleDbCommand myCommand;
            OleDbDataReader myDataReader;

            // The first time_table row with u1 = '2' supplies twoset_st2, the ano boundary between
            // the terms. The code expects such a row to exist, since it reads column 0 without
            // checking the result of Read().
            myCommand = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            myDataReader = myCommand.ExecuteReader();
            myDataReader.Read();
            string twoset_st2 = myDataReader[0].ToString();
            myDataReader.Close();

            // oneset_st2 comes from the u1 = '1' row and serves only as the huno boundary for the
            // events query below.
            myCommand = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            myDataReader = myCommand.ExecuteReader();
            myDataReader.Read();
            string oneset_st2 = myDataReader[0].ToString();
            myDataReader.Close();

            // For example, if twoset_st2 is 120, term 1 keeps ano < 120 and term 2 keeps ano >=
            // 120. The value is pasted into the SQL as a number; an empty value applies no term
            // filter.
            string ano_where_s = " and ano < " + twoset_st2;//1학기
            if (hakgi == "2")
            {
                ano_where_s = " and ano >= " + twoset_st2;
            }
            if (twoset_st2 == "")
            {
                ano_where_s = "";
            }

            // Each day needs one query. Only the first row by ano is read, giving that day's date
            // and ailsu for the chosen week and term.
            foreach (string sv in days)
            {
                myCommand = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = '" + weekt + "' and aday = '" + sv + "'" + ano_where_s + " order by ano", Conny);
                myDataReader = myCommand.ExecuteReader();

                if (myDataReader.HasRows)
                {
                    myDataReader.Read();
                    yingu_day.Add(myDataReader[0].ToString());
                    string yingu_day_ail_s = myDataReader[1].ToString();
                    yingu_day_ail.Add(yingu_day_ail_s);
                }
                else
                {
                    yingu_day.Add("");
                    yingu_day_ail.Add("");
                }

                myDataReader.Close();
            }

            // This collects every period on the day's date whose ailsu is 1, 5 or 4, in ano order.
            // Rows with an empty asubj are skipped entirely, so they get no slot in any of the
            // parallel lists. A day with no date queries adate = '' instead.
            for (int dayn = 0; dayn < yingu_day.Count; dayn++)
            {
                myCommand = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = '" + yingu_day[dayn] + "' and ailsu in ('1', '5', '4')"
                    + ano_where_s + " order by ano", Conny);
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    string asubj_s = myDataReader[1].ToString();
                    string ailsu_s = myDataReader[2].ToString();
                    if (asubj_s != "")
                    {
                        page_day_mok[dayn].Add(myDataReader[0].ToString());
                        page_day_mok_num[dayn].Add(asubj_s);
                        page_day_real_ailsu[dayn].Add(ailsu_s);
                        // ch3() of the subject code is stored once per distinct value.
                        if(hangsa_in_sgno.IndexOf(ch3(asubj_s)) == -1)
                        {
                            hangsa_in_sgno.Add(ch3(asubj_s));
                        }
                    }
                }
                myDataReader.Close();
            }

            // With yunchasifix on, lesson text is passed through get_yunchasi_conv using a table
            // fetched once for all subjects of the week.
            bool fixyu = false;
            if (IniControl.getIni(@".\printhml.ini", "set", "yunchasifix") == "1")
            {
                fixyu = true;
            }
            List<string>[] yunchasi = null;
            if (fixyu)
            {
                // yu_in becomes a comma list of distinct non-empty fixsj_subj codes. For example,
                // codes a, b, a give "a,b" after the trailing comma is trimmed.
                string yu_in = "";
                List<string> yu_checked = new List<string>();

                for (int dayn = 0; dayn < page_day_mok_num.Length; dayn++)
                {
                    foreach (string ak in page_day_mok_num[dayn])
                    {
                        string fixk = fixsj_subj(ak);
                        if (fixk != "")
                        {
                            if (yu_checked.Contains(fixk) == false)
                            {
                                yu_checked.Add(fixk);
                                yu_in += fixk + ",";
                            }
                        }
                    }
                }

                dravalio.schoolmaster.simple_hy.Form1 g_s = new simple_hy.Form1(1);

                yunchasi = g_s.get_yunchasiset(yu_in.TrimEnd(','), Connsj);
            }

            // Periods with ailsu "4" read their text from the 행 table. All other periods read it
            // from the table named by fixsj_subj of their subject code. Both branches look up by
            // sgno equal to the period's anow.
            for (int dayn = 0; dayn < page_day_mok_num.Length; dayn++)
            {
                for (int a1 = 0; a1 < page_day_mok_num[dayn].Count; a1++)
                {
                    bool suhget = false;
                    // Column positions in the 행 query: 0 sub, 1 nae, 2 subj, 3 sp_t, 4 sil, 5
                    // sdan, 6 allnae, 7 sgs, 8 sgt, 9 scs, 10 sct.
                    if (page_day_real_ailsu[dayn][a1] == "4")
                    {
                        myCommand = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct "
                            + "From 행 Where sgno = '" + page_day_mok[dayn][a1] + "'", Connsj);
                        myDataReader = myCommand.ExecuteReader();

                        while (myDataReader.Read())
                        {
                            string wsj_string = myDataReader[1].ToString();//교시내용

                            // The conversion is keyed by the subj code and by sdan, falling back
                            // to sub when sdan is empty. Empty text is not converted.
                            if (fixyu)
                            {
                                if (wsj_string != "")
                                {
                                    string year_and = myDataReader[5].ToString();
                                    if (year_and == "")
                                    {
                                        year_and = myDataReader[0].ToString();
                                    }
                                    wsj_string = get_yunchasi_conv(fixsj_subj(myDataReader[2].ToString()), year_and
                                        , wsj_string, yunchasi);
                                }
                            }

                            // Empty period text falls back to sub, with a ◈ prefix only when the
                            // section column is off.
                            if (wsj_string == "")
                            {
                                if (need_subj_section)
                                {
                                    wsj_string = myDataReader[0].ToString();
                                }
                                else
                                {
                                    wsj_string = "◈" + myDataReader[0].ToString();
                                }
                            }

                            string sgjj = myDataReader[2].ToString();//과정

                            if (bsj == "1")//바,슬,즐 과정 넣기
                            {
                                if (sgjj == "바" || sgjj == "슬" || sgjj == "즐")
                                {
                                    wsj_string = "(" + sgjj + ")" + wsj_string;
                                }
                            }

                            // The text becomes section + " " + weekc2 + text, where the section is
                            // sdan, or ◈ plus sub when sdan is empty. Row building later splits
                            // this combined text on ノ.
                            if (need_subj_section)
                            {
                                string subject_section = myDataReader[5].ToString();
                                if (subject_section == "")
                                {
                                    subject_section = "◈" + myDataReader[0].ToString();
                                }
                                wsj_string = subject_section + " " + weekc2 + wsj_string;
                            }

                            if (sungchi_code != "")
                            {
                                wsj_string += get_sungchi_view(myDataReader[6].ToString(), sungchi_code);
                            }

                            // A non-empty sp_t is appended in 【】, for example 【2】.
                            if (need_duration)
                            {
                                string st_gigan_s = myDataReader[3].ToString();
                                if (st_gigan_s != "")
                                {
                                    wsj_string += "【" + st_gigan_s + "】";
                                }
                            }

                            // sil "2" stores the day index followed by the period index as text,
                            // so day 1 period 3 gives "13". Later code only tests this value for
                            // being non-empty.
                            try
                            {
                                if (myDataReader[4].ToString() == "2")
                                {
                                    guljae_tag[dayn].Add(dayn.ToString() + a1.ToString());
                                }
                                else
                                {
                                    guljae_tag[dayn].Add("");
                                }
                            }
                            catch { guljae_tag[dayn].Add(""); }

                            jundam_day_mok[dayn].Add(wsj_string);

                            // The tag is scs and sct joined by "/", giving "/" when both are
                            // empty.
                            jundam_tag[dayn].Add(myDataReader[9].ToString() + "/" + myDataReader[10].ToString());

                            string hg1 = myDataReader[7].ToString().Trim();
                            string hg2 = "";
                            // For subjects that is_changche accepts, the label comes from gg_cyy2
                            // with sgt in parentheses, or from gg_cyy when sgt is empty. Other
                            // subjects use ch5_2(sgs, sgt). For 바/슬/즐, an empty result falls back
                            // to fix_basuljul_2string.
                            if (is_changche(sgjj))
                            {
                                if (myDataReader[8].ToString().Trim() != "")
                                {
                                    hg2 = gg_cyy2(sgjj, syear) + "(" + myDataReader[8].ToString().Trim() + ")";
                                }
                                else
                                {
                                    hg2 = gg_cyy(sgjj, syear);
                                }
                            }
                            else
                            {
                                hg2 = ch5_2(hg1, myDataReader[8].ToString().Trim());
                                if (hg2 == "")
                                {
                                    if (new string[] { "바", "슬", "즐" }.Contains(sgjj))
                                    {
                                        hg2 = fix_basuljul_2string(sgjj);
                                    }
                                }
                            }

                            jundam_yingu_mok[dayn].Add(hg2);

                            suhget = true;

                            break;//결국 하나만 받아오니까요.
                        }
                        myDataReader.Close();
                    }
                    else
                    {
                        // The converted subject code is pasted into the FROM clause as a table
                        // name. An empty code skips the query, so the period gets the "못찾음"
                        // fallback.
                        string asubjs = fixsj_subj(page_day_mok_num[dayn][a1]).Trim();
                        if (asubjs != "")
                        {
                            // Column positions in the subject query: 0 sdan, 1 ssub, 2 scs, 3 sct,
                            // 4 sgs, 5 sgt, 6 sjun, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung, 11 sp3.
                            myCommand = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 "
                                + "From " + asubjs + " Where sgno = '" + page_day_mok[dayn][a1] + "'", Connsj);
                            myDataReader = myCommand.ExecuteReader();
                            while (myDataReader.Read())
                            {
                                string text_ss = myDataReader[1].ToString();
                                if (fixyu)
                                {
                                    if (text_ss != "")
                                    {
                                        text_ss = get_yunchasi_conv(asubjs, myDataReader[0].ToString(), text_ss, yunchasi);
                                    }
                                }
                                if (bsj == "1")
                                {
                                    // For 통, 바, 슬 and 즐 the ayoung column is put in parentheses in
                                    // front of the text.
                                    if (asubjs == "통" || asubjs == "바" || asubjs == "슬" || asubjs == "즐")
                                    {
                                        text_ss = "(" + myDataReader[10].ToString() + ")" + text_ss;
                                    }
                                }
                                
                                if (need_subj_section)
                                {
                                    string subject_section = myDataReader[0].ToString();
                                    // For example, with sdan "1-2" and stjun "x", mode "1" gives
                                    // "x1-2" and mode "2" gives "1-2x".
                                    if (sj_timeset == "1")
                                    {
                                        subject_section = myDataReader[7].ToString() + subject_section;
                                    }
                                    else if (sj_timeset == "2")
                                    {
                                        subject_section += myDataReader[7].ToString();
                                    }

                                    text_ss = subject_section + " " + weekc2 + text_ss;
                                }

                                if (need_duration)
                                {
                                    string st_gigan_s = myDataReader[9].ToString();
                                    if (st_gigan_s != "")
                                    {
                                        text_ss = text_ss + "【" + st_gigan_s + "】";
                                    }
                                }

                                if (sungchi_code != "")
                                {
                                    text_ss += get_sungchi_view(myDataReader[11].ToString(), sungchi_code);
                                }

                                jundam_day_mok[dayn].Add(text_ss);

                                string ch_name = myDataReader[4].ToString().Trim();

                                // Codes whose first character is 창 get their label from ch_an2,
                                // which also takes syear. Everything else uses ch5_2(sgs, sgt).
                                // asubjs is non-empty here, so indexing [0] is safe.
                                if (asubjs[0].ToString() == "창")//2014
                                {
                                    jundam_yingu_mok[dayn].Add(ch_an2(ch_name, myDataReader[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    jundam_yingu_mok[dayn].Add(ch5_2(ch_name, myDataReader[5].ToString().Trim()));
                                }
                                jundam_tag[dayn].Add(myDataReader[2].ToString() + "/" + myDataReader[3].ToString());

                                try
                                {
                                    // A non-empty sp_i marks the period with the same
                                    // day-and-period tag used in the 행 branch.
                                    if (myDataReader[8].ToString() != "")
                                    {
                                        guljae_tag[dayn].Add(dayn.ToString() + a1.ToString());
                                    }
                                    else
                                    {
                                        guljae_tag[dayn].Add("");
                                    }
                                }
                                catch { guljae_tag[dayn].Add(""); }

                                suhget = true;
                                break;
                            }
                            myDataReader.Close();
                        }
                    }

                    // A period with no matching content row still gets one entry in each of the
                    // four lists. This keeps index a1 aligned with page_day_mok_num.
                    if (!suhget)
                    {
                        jundam_day_mok[dayn].Add("못찾음");
                        jundam_tag[dayn].Add("");
                        jundam_yingu_mok[dayn].Add("");
                        guljae_tag[dayn].Add("");
                    }

                }
            }

            // The events text comes from huhangsa rows of the same week and term, split at
            // oneset_st2 by huno, and limited to six huha codes.
            string junsanghoe_text = "";
            if (need_junsanghoe)
            {
                string hsql = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " + oneset_st2 + " and huweek = '" + weekt + "' and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                if (hakgi == "2")
                {
                    hsql = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " + oneset_st2 + " and huweek = '" + weekt + "' and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                }
                myCommand = new OleDbCommand(hsql, Connsmmd);
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    // The grade test is a substring match, so huyear "3,4" matches syear "3" and
                    // "4".
                    if (myDataReader[3].ToString().Contains(syear))
                    {
                        // huha "4" entries add a period number from fix_chasi_p1 followed by 교시.
                        // "6" entries get ◈ with no period, and all other codes get ◉.
                        if (myDataReader[4].ToString() == "4")
                        {
                            junsanghoe_text += "◈" + myDataReader[0].ToString() + "(" + myDataReader[2].ToString() + ") " + myDataReader[1].ToString()
                                + "(" + fix_chasi_p1(myDataReader[5].ToString()) + "교시), ";
                        }
                        else if (myDataReader[4].ToString() == "6")
                        {
                            junsanghoe_text += "◈" + myDataReader[0].ToString() + "(" + myDataReader[2].ToString() + ") " + myDataReader[1].ToString() + ", ";
                        }
                        else
                        {
                            junsanghoe_text += "◉" + myDataReader[0].ToString() + "(" + myDataReader[2].ToString() + ") " + myDataReader[1].ToString() + ", ";
                        }
                    }
                }
                myDataReader.Close();
                if (junsanghoe_text != "")
                {
                    // Trim followed by TrimEnd(',') removes the trailing ", " left by the last
                    // entry.
                    junsanghoe_text = junsanghoe_text.Trim().TrimEnd(',');
                }
            }

            List<string> subj_rows = new List<string>(12);
            List<int> subj_counts = new List<int>(12);
            // The subject order comes from orid.ini by grade. For grades 1 and 2, the 바생,슬생,즐생 run
            // is widened to tonghap_bookname,바생,슬생,즐생,통합. A and B are appended last, so they
            // always have an order index.
            string subj_order = IniControl.getIni(@".\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2")
            {
                subj_order = subj_order.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
            }
            subj_order += ",A,B";
            string[] subj_order_arr = subj_order.Split(',');
            List<string> subj_order_list = new List<string>(subj_order_arr);
            // hangsa_in_sgno is reordered to follow the configured subject order.
            siilsu_get.sort_list_own2(hangsa_in_sgno, subj_order_arr);

            for (int dayn = 0; dayn < days.Length; dayn++)
            {
                string day_ailsu = yingu_day_ail[dayn];
                // Only days whose first-row ailsu is 1, 4, 5 or 11 contribute rows. Periods on
                // other days were still looked up but are not shown.
                if (day_ailsu == "1" || day_ailsu == "4" || day_ailsu == "5" || day_ailsu == "11")
                {
                    for (int a1 = 0; a1 < page_day_mok_num[dayn].Count; a1++)
                    {
                        string subj3 = ch3(page_day_mok_num[dayn][a1]);
                        string subj_fix = fix_tohap_subj(subj3, jundam_yingu_mok[dayn][a1]);
                        // A subject that fix_tohap_subj maps to a name missing from the order list
                        // is dropped from the table.
                        int order_index = subj_order_list.IndexOf(subj_fix);
                        if (order_index >= 0)
                        {
                            string sgno4 = conv_4sgno(page_day_mok[dayn][a1]);
                            // The row fields, split on レ, are: 0 order index, 1 subject, 2
                            // conv_4sgno of anow, 3 text, 4 tag, 5 label, 6 guljae tag and 7 raw
                            // subject code. The row building loop reads them by these positions.
                            string row = conv_2num(order_index.ToString()) + "レ" + subj_fix + "レ" + sgno4 + "レ" + jundam_day_mok[dayn][a1]
                                + "レ" + jundam_tag[dayn][a1] + "レ" + jundam_yingu_mok[dayn][a1] + "レ" + guljae_tag[dayn][a1]
                                + "レ" + page_day_mok_num[dayn][a1];
                            subj_rows.Add(row);
                        }
                    }
                }
            }
            // Sorting whole strings orders rows by their leading order-index text, then by subject
            // name and sgno text. Rows of the same subject therefore end up next to each other.
            subj_rows.Sort();

            List<string> subj_names = new List<string>();
            // Because the rows are sorted, each subject is met in one run. For example, sorted
            // subjects A, A, B give subj_names [A, B] and subj_counts [2, 1], and the counts add
            // up to subj_rows.Count.
            for (int r1 = 0; r1 < subj_rows.Count; r1++)
            {
                string subj_name = subj_rows[r1].Split('レ')[1];
                int subj_index = subj_names.IndexOf(subj_name);
                if (subj_index == -1)
                {
                    subj_names.Add(subj_name);
                    subj_counts.Add(1);
                }
                else
                {
                    subj_counts[subj_index] = subj_counts[subj_index] + 1;
                }
            }

            // These 굴림 8pt defaults stay in force when the weekset strings are too short or a size
            // fails to parse.
            bool need_font = true;
            float font7_size = 8f;
            float font6_size = 8f;
            float font0_size = 8f;
            string line_set = "0";
            string font6_name = "굴림";
            string font7_name = "굴림";
            string font0_name = "굴림";
            if (need_font)
            {
                // Both the base weekset in weektableini.ini and the user's weekset need at least
                // 13 ロ-separated parts. Otherwise no font entries are sent and line_set stays "0".
                // yangsicmy chooses the weektable.ini in the working folder over the one under
                // dbpath.
                string[] base_weekset = IniControl.getIni(@".\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] my_weekset;
                if (yangsicmy)
                {
                    my_weekset = IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    my_weekset = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }
                if (base_weekset.Length >= 13 && my_weekset.Length >= 13)
                {
                    string[] my_fontset;
                    if (yangsicmy)
                    {
                        my_fontset = IniControl.getIni(@".\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        my_fontset = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    // With fewer than four fontset parts, all four fonts fall back to weekset[7].
                    if (my_fontset.Length < 4)
                    {
                        my_fontset = new string[] { my_weekset[7], my_weekset[7], my_weekset[7], my_weekset[7] };
                    }

                    string[] my_fontsize;
                    if (yangsicmy)
                    {
                        my_fontsize = IniControl.getIni(@".\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        my_fontsize = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    // With fewer than eleven size parts, a fixed default list of eleven sizes is
                    // used instead.
                    if (my_fontsize.Length < 11)
                    {
                        my_fontsize = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }

                    font_set.Add("レ폰트0レヲ" + my_weekset[7]);
                    // Sizes are sent with "00" appended, so "8" becomes "800".
                    font_set.Add("レ크기0レヲ" + my_fontsize[4] + "00");
                    // The name is assigned before the parse. If parsing the size throws,
                    // font0_name still takes the configured name while font0_size stays at 8.
                    try
                    {
                        font0_name = my_weekset[7];
                        font0_size = float.Parse(my_fontsize[4]);
                    }
                    catch { }
                    font_set.Add("レ폰트1レヲ" + my_weekset[6]);
                    font_set.Add("レ크기1レヲ" + my_fontsize[3] + "00");
                    font_set.Add("レ폰트2レヲ" + my_weekset[4]);
                    font_set.Add("レ크기2レヲ" + my_fontsize[1] + "00");
                    font_set.Add("レ폰트3レヲ" + my_weekset[5]);
                    font_set.Add("レ크기3レヲ" + my_fontsize[2] + "00");
                    font_set.Add("レ폰트4レヲ" + my_weekset[8]);
                    font_set.Add("レ크기4レヲ" + my_fontsize[6] + "00");
                    font_set.Add("レ폰트5レヲ" + my_weekset[3]);
                    font_set.Add("レ크기5レヲ" + my_fontsize[0] + "00");
                    font_set.Add("レ폰트6レヲ" + my_fontset[0]);
                    font_set.Add("レ크기6レヲ" + my_fontsize[7] + "00");
                    try
                    {
                        font6_name = my_fontset[0];
                        font6_size = float.Parse(my_fontsize[7]);
                    }
                    catch { }
                    font_set.Add("レ폰트7レヲ" + my_fontset[2]);
                    font_set.Add("レ크기7レヲ" + my_fontsize[9] + "00");
                    try
                    {
                        font7_name = my_fontset[2];
                        font7_size = float.Parse(my_fontsize[9]);
                    }
                    catch { }
                    // Three entries keyed by fixed numbers carry weekset parts 9, 10 and 11
                    // unchanged.
                    font_set.Add("14079702ヲ" + my_weekset[9]);
                    font_set.Add("15198183ヲ" + my_weekset[10]);
                    font_set.Add("15987699ヲ" + my_weekset[11]);
                    // line_set stays "0" unless weekset[2] holds something else.
                    if (my_weekset[2] != "0")
                    {
                        line_set = my_weekset[2];
                    }
                }
            }

            // huhang gets one character per optional section, in a fixed order: [0] kataweek, [1]
            // events, [2] review, [3] notice, [4] suh text, [5] counts. marktcv counts the
            // sections actually present from [1] onward, plus one for a non-empty dban table. For
            // example, events with text and review on, others off, gives "011000" and marktcv 2.
            string huhang = "";
            int marktcv = 0;

            string[] ts_r;
            if (yangsicmy)
            {
                ts_r = IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                ts_r = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }
            // weekset[0] replaces the default title only when it differs from 주간학습안내.
            if(ts_r.Length >= 1)
            {
                if(ts_r[0] != "주간학습안내")
                {
                    send_string_list.Add("주간학습안내ヲ" + ts_r[0]);
                }
            }

            bool need_tukgi = false;
            // The try/catch covers a weekset with fewer than two parts, which leaves need_tukgi
            // false.
            try{
                if(ts_r[1] == "1")
                {
                    need_tukgi = true;
                }
            }catch{}

            string guljae_rs = "0";
            // The kataweek flag adds "1" to huhang but does not raise marktcv. load_guljae_info
            // writes into send_string_list and returns the value later passed as guljae_rs.
            if(need_kataweek)
            {
                huhang += "1";
                guljae_rs = load_guljae_info(send_string_list);
            }
            else
            {
                huhang += "0";
            }

            // The same list is passed in both list positions, so everything this call adds lands
            // in send_string_list.
            set_wtime_table_hml(send_string_list, send_string_list, weekt, hakgi, twoset_st2, Conny);

            // ahak2 is used unless its read returns "error", in which case ahak is used.
            string ldg = IniControl.getIni(@".\usd.ini", "login", "ahak2");
            if (ldg == "error")
            {
                ldg = IniControl.getIni(@".\usd.ini", "login", "ahak");
            }

            if (aban == "")
            {
                aban = inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aban");
            }

            // The header is built from up to four switches. For example, with only check6a and
            // check6b on, syear "3" and aban "2" give "3학년 2반". An empty result becomes a single
            // space.
            string ldghg = "";
            if (IniControl.getIni(@".\smm.ini", "jugan", "check6") == "1")
            {
                ldghg = ldg + "초등학교 ";
            }

            if (IniControl.getIni(@".\smm.ini", "jugan", "check6a") == "1")
            {
                ldghg = ldghg + syear + "학년 ";
            }

            if (IniControl.getIni(@".\smm.ini", "jugan", "check6b") == "1")
            {
                ldghg = ldghg + aban + "반 ";
            }
            if (IniControl.getIni(@".\smm.ini", "jugan", "check_name") == "1")
            {
                ldghg = ldghg + "담임 " + IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aname");
            }
            ldghg = ldghg.Trim();
            if (ldghg == "")
            {
                ldghg = " ";
            }

            send_string_list.Add("レ학교학년반ヲ" + ldghg);
            send_string_list.Add("レ기간ヲ" + gigan);

            List<string> junbi_hang = new List<string>();
            List<string> junbi_naeyoung = new List<string>();
            List<string> junbi_bang = new List<string>();
            // weekt is pasted as an unquoted number while hakgi goes in as a positional parameter.
            // Rows come back in yuil order, filling three parallel lists.
            myCommand = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
            myCommand.Parameters.AddWithValue("@hakgi", hakgi ?? "");
            myDataReader = myCommand.ExecuteReader();
            while (myDataReader.Read())
            {
                junbi_naeyoung.Add(myDataReader[0].ToString());
                junbi_hang.Add(myDataReader[1].ToString());
                junbi_bang.Add(myDataReader[2].ToString());
            }
            myDataReader.Close();

            List<string> subj_label_list = new List<string>();
            List<int> subj_label_count = new List<int>();
            int row_index = 0;
            // Walks the subjects in sorted order and takes subj_counts[sn] rows for each, using
            // row_index into subj_rows. This is correct only because subj_rows is sorted so that
            // each subject's rows are adjacent. Cells are joined with も, and each row_style has
            // one cell per text cell.
            for (int sn = 0; sn < subj_counts.Count; sn++)
            {
                for (int sr = 0; sr < subj_counts[sn]; sr++)
                {
                    string row_text = "";
                    string row_style = "";
                    // Rows whose subjects convert to the same label share one counter. For
                    // example, two subjects mapping to one label with 2 and 1 rows give a count of
                    // 3 for that label.
                    row_text += conv_hakja_subjname(subj_names[sn], syear, 3, true) + "も";
                    row_style += "も";
                    int label_index = subj_label_list.IndexOf(row_text);
                    if (label_index == -1)
                    {
                        subj_label_list.Add(row_text);
                        subj_label_count.Add(1);
                    }
                    else
                    {
                        subj_label_count[label_index] = subj_label_count[label_index] + 1;
                    }

                    string[] row_parts = subj_rows[row_index].Split('レ');
                    // The combined text is split on ノ. The first part becomes the first cell. The
                    // second cell is weekc plus the second part, or weekc plus the first part
                    // without its leading ◈ when there is no non-empty second part.
                    if (need_subj_section)
                    {
                        string[] section_text = new string[] { "", "" };
                        string[] section_split = row_parts[3].Split('ノ');
                        section_text[0] = section_split[0].Trim();
                        if (section_split.Length > 1 && section_split[1] != "")
                        {
                            section_text[1] = weekc + section_split[1].Trim();
                        }
                        else
                        {
                            section_text[1] = weekc + section_split[0].Trim().TrimStart('◈');
                        }
                        row_text += section_text[0] + "も";
                        row_text += section_text[1] + "も";
                    }
                    else
                    {
                        row_text += row_parts[3] + "も";
                    }
                    row_text += row_parts[4] + "も";
                    row_text += row_parts[5] + "も";
                    // The "は" cell carries the subject group index sn.
                    row_text += "は" + sn.ToString() + "も";
                    row_index++;

                    // Later checks override earlier ones, so a hangsa match (21) beats a listed
                    // subject colour (22), which beats a guljae mark (23).
                    string color_code = "";
                    if (need_kataweek_turn2 && row_parts[6] != "")
                    {
                        color_code = "23";
                    }
                    if (jundam_color_list.Count > 0 && jundam_color_list.Contains(row_parts[7]))
                    {
                        color_code = "22";
                    }
                    // is_hangsa_by_sgno runs a check against Connsj for each row while
                    // need_hangsasang is on.
                    if (need_hangsasang && is_hangsa_by_sgno(row_parts[2], Connsj))
                    {
                        color_code = "21";
                    }
                    if (need_subj_section)
                    {
                        // With sections on, the colour applies to the two text cells, followed by
                        // three empty style cells. Without sections there is a single coloured
                        // cell and then three empty ones.
                        row_style = row_style + color_code + "も" + color_code + "ももも";
                    }
                    else
                    {
                        row_style = row_style + color_code + "ももも";
                    }
                    page_row_style.Add(row_style);
                    // The trailing も separator is cut off before the row is stored.
                    page_rows.Add(row_text.Substring(0, row_text.Length - 1));
                }
            }

            if (need_junsanghoe)
            {
                // When sections are on but no events were found, the flag is "0" and nothing is
                // added to huhang_string_list.
                if (junsanghoe_text == "")
                {
                    huhang += "0";
                }
                else
                {
                    huhang += "1";
                    marktcv++;
                    huhang_string_list.Add("レhヲ" + junsanghoe_text);
                }
            }
            else
            {
                huhang += "0";
            }

            if (need_reviewmark)
            {
                huhang += "1";
                marktcv++;
                // This reads one junbi_bang entry per day, and a day without a preparation row
                // gets an empty entry.
                for (int dayn = 0; dayn < days.Length; dayn++)
                {
                    // Entries are keyed b0, b1 and so on, one per day name.
                    huhang_string_list.Add("レb" + dayn.ToString() + "ヲ" + (dayn < junbi_bang.Count ? junbi_bang[dayn] : ""));
                }
            }
            else
            {
                huhang += "0";
            }

            string huhang_sg1 = "";
            if (need_viewcomment)
            {
                huhang += "1";
                marktcv++;
                // The notice text is also used further down to estimate how tall its box must be.
                huhang_sg1 = get_gajungtongsin(hakgi, weekt, Conny);
                huhang_string_list.Add("レgヲ" + huhang_sg1);
            }
            else
            {
                huhang += "0";
            }

            int calnum = 0;
            if (need_suhview)
            {
                string csnt = "";
                List<string> sfselist = new List<string>();
                // calnum first takes the list size, but is then overwritten by the out value of
                // get_suhnae2. That value is used later as the line count for the height of this
                // box.
                sfselist = siilsu_get.suh_nae(weekt, dbpath);
                calnum = sfselist.Count;

                int cpars = 800;
                csnt = get_suhnae2(sfselist, cpars, out calnum);

                // An empty result from get_suhnae2 sets the flag to "0" even though the option is
                // on.
                if (csnt != "")
                {
                    huhang += "1";
                    marktcv++;
                    huhang_string_list.Add("レpヲ" + csnt);
                }
                else
                {
                    huhang += "0";
                }
            }
            else
            {
                huhang += "0";
            }

            string sisu_set = "";
            if (need_anok_sgno_n)
            {
                huhang += "1";
                marktcv++;
                // The returned suffix becomes part of set_name passed to the maker.
                sisu_set = set_sisu_table_hml(huhang_string_list, syear, need_font, hakgi, siilsu_get, weekt, dbpath, Conny);
            }
            else
            {
                huhang += "0";
            }

            // Each dban_table entry beyond the first adds more height below.
            set_dban_timetable(syear, weekt, hakgi, dban_table, dban_table2);
            if (dban_table.Count > 0)
            {
                marktcv++;
            }

            Cursor.Current = Cursors.Default;

            page_mok.Add(page_rows);
            page_gigan_jundam.Add(send_string_list);
            page_subj_suhaejul.Add(huhang_string_list);
            page_jeonghap.Add(0);
            page_jeonghap.Add(5);
            page_extrawork.Add(marktcv);
            List<string> page_kind = new List<string>();
            page_kind.Add("6");
            page_exit_assign.Add(page_row_style);

            // The returned name has spaces removed and then goes through fix_hwpfilename.
            string filename = filen.Replace(" ", "");
            filename = fix_hwpfilename(filename);
            string prog_name = "weektable3dj";

            Font junbi_font = new Font(font6_name, font7_size);
            Font gajung_font = new Font(font7_name, font6_size);
            // The cast binds before the multiplication, so a size of 8.5 gives 800, not 850.
            int junbi_font_height = (int)font7_size * 100;
            int gajung_font_height = (int)font6_size * 100;

            // Fixed heights are added per present section, and two boxes are measured from their
            // text. For example, events plus counts add 1466 + 3200 = 4666, and three dban entries
            // add 2946 + 2 × 982 = 4910.
            int extra_height = 0;
            // Indexes 1 to 5 follow the huhang order: events, review, notice, suh text, counts.
            if (huhang[1].ToString() == "1")
            {
                extra_height += 1466;
            }
            if (huhang[2].ToString() == "1")
            {
                // The preparation box is measured from the junbi_bang entries at width 109 in
                // junbi_font.
                int junbi_lines = get_boxlines_array(junbi_bang, 109f, junbi_font);
                int junbi_height = get_line_anurri_height(junbi_lines, 2082, junbi_font_height, junbi_font_height);
                extra_height += junbi_height;
            }
            if (huhang[3].ToString() == "1")
            {
                int gajung_lines = get_boxlines(huhang_sg1, 619f, gajung_font);
                int gajung_height = get_line_anurri_height(gajung_lines, 2176, gajung_font_height - 650, gajung_font_height + 160);
                extra_height += gajung_height;
            }
            if (huhang[4].ToString() == "1")
            {
                int suh_height = get_line_anurri_height(calnum, 1466, junbi_font_height + 60, junbi_font_height + 160);
                extra_height += suh_height;
            }
            if (huhang[5].ToString() == "1")
            {
                extra_height += 3200;
            }
            if (dban_table.Count > 0)
            {
                extra_height += 2946;
                if (dban_table.Count > 1)
                {
                    int dban_more = dban_table.Count - 1;
                    extra_height += dban_more * 982;
                }
            }

            // The remaining height is computed from 8753 minus the space the bottom sections
            // claim, and then 2000 is added.
            int table_height = get_table_max_height(8753, extra_height, false);
            table_height += 2000;
            junbi_font.Dispose();

            // Even grades map to the odd grade below, so 2 gives 1, 4 gives 3 and 6 gives 5, while
            // other values pass through. For example, syear "4" with an empty sisu_set gives
            // set_name "s3".
            string set_year = syear;
            if (syear == "2")
            {
                set_year = "1";
            }
            else if (syear == "4")
            {
                set_year = "3";
            }
            else if (syear == "6")
            {
                set_year = "5";
            }
            string set_name = "s" + set_year + sisu_set;

            // All assembled data is passed to the maker in the argument order it expects,
            // including the flag string, the label counts and the two dban tables.
            hml_maker_weektable3dj(
                prog_name, //프로그램명
                page_mok,
                null,
                null,
                null,
                page_gigan_jundam,
                page_subj_suhaejul,
                filename, //파일명
                page_jeonghap,
                true,
                false,
                true,
                "010",
                16,
                "11111111",
                3,
                page_extrawork,
                "",
                page_exit_assign,
                null,
                font_set,
                true,
                null,
                1084,
                table_height,
                null,
                false,
                1,
                "",
                "",
                "",
                "",
                "",
                "",
                null,
                page_kind,
                huhang,
                subj_label_count,
                need_tukgi,
                set_name,
                guljae_rs,
                dban_table,
                dban_table2,
                font0_size,
                line_set,
                font0_name);

            // The caller receives the cleaned file name only, not a path.
            return filename;
        }

        #endregion

    }
}
