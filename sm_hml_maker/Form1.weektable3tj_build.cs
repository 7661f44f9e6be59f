/*
 * Builds one weekly study guide for a grade, class, term and week, writes it through
 * hml_maker_weektable3tj, and returns the cleaned file name, or "" when sm_md.mdb is not under
 * dbpath. Flags come from several ini files, and the week's dated lesson rows come from year_table
 * on Conny. Each lesson's detail row is then looked up on Connsj, and the results are grouped into
 * table rows by a subject order read from orid.ini. The partial class's fields st2num1, weekc,
 * weekc2 and tonghap_bookname feed in along the way. Several lists are filled in parallel per
 * weekday and must stay the same length. The six-character sungchalkey records which lower boxes
 * exist and later drives the table height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// dbpath is joined to file names with no separator added, so it has to be empty or end
        /// with one. The three connections are used in turn, one reader at a time, and each reader
        /// is closed before the next command runs.
        /// </summary>
        public string h_weektable3tj(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // plcm gets one entry, hwpdan, which holds the body rows of the table.
            List<List<string>> plcm = new List<List<string>>();

            // caphwp gets a single list, cn1, which holds the title, period and school-name
            // replacement pairs.
            List<List<string>> caphwp = new List<List<string>>();
            // caphwp2 gets a single list, longsugb, which holds the text for the lower boxes below
            // the table.
            List<List<string>> caphwp2 = new List<List<string>>();

            List<List<string>> mdphwp = new List<List<string>>();

            // panmoon is filled with the fixed values 0 and 5 just before the maker call.
            List<int> panmoon = new List<int>();

            // hxtnums receives pl_count, the number of lower boxes that were actually added.
            List<int> hxtnums = new List<int>();

            // tt0 collects "keyヲvalue" pairs for fonts and sizes. It stays empty when the weekset
            // strings have too few fields.
            List<string> tt0 = new List<string>();

            // hwpdan holds one string per lesson, with fields separated by も. The trailing
            // separator is removed before each string is added.
            List<string> hwpdan = new List<string>();

            List<string> cn1 = new List<string>();

            List<string> longsugb = new List<string>();

            // hwpmatrix runs parallel to hwpdan, and each entry gives the background codes for the
            // same cells.
            List<string> hwpmatrix = new List<string>();

            // All work is skipped when the database file is missing, so none of the connections is
            // queried.
            if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }

            // The wait cursor is set back to default only near the end, after every query has run.
            Cursor.Current = Cursors.WaitCursor;
            // cls_gil is shared by several later steps: reading the term-two start, the hangsa
            // setting, sorting subjects, the trip notes, and the hours table.
            dravalio.schoolmaster.g_siilsu_get.Form1 cls_gil = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            int.Parse(weekt);

            if (hakgi == "2")
            {
                // st2num1 is a field that is read only for term 2. -1 means it has not been loaded
                // yet, so the database is queried once and the value is kept for later calls.
                if (st2num1 == -1)
                {
                    st2num1 = cls_gil.banghak2st1(Connsmmd);
                }
            }

            if (syear == "")
            {
                // An empty grade falls back to ayear in usd.ini under dbpath.
                syear = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }

            // When bsj is "1", lessons of 바, 슬 and 즐 (and 통 in subject tables) get a parenthesized
            // prefix added to their text.
            string bsj = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");

            // The position of a day in yildays is the index i used for every per-day array below.
            // Those arrays have six slots, so a six-day week fits.
            string[] yildays = new string[] { "월", "화", "수", "목", "금" };
            string toyoil = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil");
            // With toyoil "6", Saturday is added and gigan is used exactly as passed in. Otherwise
            // fix_gigan recomputes it from the week and Conny.
            if (toyoil == "6")
            {
                yildays = new string[] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                gigan = fix_gigan(gigan, weekt, Conny);
            }

            // The file name is built from the grade, class and period, for example grade "3" and
            // class "2" give "주간학습안내_3학년_2반_" followed by the fix_gigan_sanvename result. aban is
            // read as it stands at this point.
            string dbfilename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

            // hakgi_syses gets the adate of each weekday and yuils its ailsu, both in yildays
            // order. A day with no row gets "" in both.
            List<string> hakgi_syses = new List<string>();
            List<string> yuils = new List<string>();
            List<string> yils = new List<string>();
            List<string> days = new List<string>();
            List<string> subjs = new List<string>();
            List<string> jindos = new List<string>();
            List<string> jindo_anuss = new List<string>();

            // dbanus is indexed by weekday. Each slot collects the anow value of that day's
            // lessons, and the six lists simply serve as day slots.
            List<string>[] dbanus = new List<string>[6] { yils, days, subjs, jindos, jindo_anuss, new List<string>() };

            List<string> names = new List<string>();
            List<string> jiksus = new List<string>();
            List<string> gubuns = new List<string>();
            List<string> gubun_subs = new List<string>();
            List<string> subj_changyons = new List<string>();
            List<string> changyongongjuns = new List<string>();

            // dbanu2s is indexed by weekday and holds asubj for each lesson. It stays
            // index-aligned with dbanus and sbanghaks.
            List<string>[] dbanu2s = new List<string>[6] { names, jiksus, gubuns, gubun_subs, subj_changyons, changyongongjuns };
            List<string> hwps = new List<string>();
            List<string> sgaps = new List<string>();
            List<string> gaps = new List<string>();
            List<string> gubun1s = new List<string>();
            List<string> gubun2s = new List<string>();
            List<string> gubun3s = new List<string>();
            // sbanghaks holds each lesson's ailsu. A value of "4" sends the detail lookup to table
            // 행, and any other value sends it to a subject table.
            List<string>[] sbanghaks = new List<string>[6] { hwps, sgaps, gaps, gubun1s, gubun2s, gubun3s };
            List<string> dans = new List<string>();
            List<string> sgss = new List<string>();
            List<string> sgts = new List<string>();
            List<string> jssgs = new List<string>();
            List<string> jssgt = new List<string>();
            List<string> phwp2s = new List<string>();

            // ssmoon holds the display text of each lesson. Per day it has exactly one entry for
            // every dbanu2s entry.
            List<string>[] ssmoon = new List<string>[6] { dans, sgss, sgts, jssgs, jssgt, phwp2s };
            List<string> dan2s = new List<string>();
            List<string> sgs2s = new List<string>();
            List<string> sgt2s = new List<string>();
            List<string> jssg2s = new List<string>();
            List<string> jssgt2s = new List<string>();
            List<string> phwp22s = new List<string>();

            // anews holds a second text per lesson, built from the sgs and sgt columns, or from
            // the 창 helpers for 창 subjects.
            List<string>[] anews = new List<string>[6] { dan2s, sgs2s, sgt2s, jssg2s, jssgt2s, phwp22s };
            List<string> sgs = new List<string>();
            List<string> sgt = new List<string>();
            List<string> sil = new List<string>();
            List<string> sdan = new List<string>();
            List<string> sgjs = new List<string>();
            List<string> snews = new List<string>();
            // sgsjg holds "scs/sct" for each lesson, or "" when the lesson was not found.
            List<string>[] sgsjg = new List<string>[6] { sgs, sgt, sil, sdan, sgjs, snews };
            List<string> vxtnum0 = new List<string>();
            List<string> vxtnum1 = new List<string>();
            List<string> vxtych = new List<string>();
            List<string> passtchk = new List<string>();
            List<string> vxtnum4 = new List<string>();
            List<string> vxtnum5 = new List<string>();
            // vxtnum holds "ij" (day index followed by lesson index) for flagged lessons and ""
            // for all others. For example, day 1, lesson 3 gives "13".
            List<string>[] vxtnum = new List<string>[6] { vxtnum0, vxtnum1, vxtych, passtchk, vxtnum4, vxtnum5 };

            // These are the defaults. Each ini block below can only change one flag, and a getIni
            // exception leaves the default in place.
            bool chasi_view = true;
            bool add_hangsa = true;
            string bigop = "0";
            bool gyosi_view = false;
            bool other_not_view = false;
            bool tohyunardanza = false;
            bool yunchasi_view = false;

            bool after_tongsin = false;
            string sungchi_view = ""; //"" not view, "1" full, "2" minus
            bool jujaeyonghap = false;

            bool hml_sis_post = false;
            // subjnames collects each distinct ch3 value of the week's asubj entries.
            List<string> subjnames = new List<string>(12);

            bool hangsa_jundam_color = false;
            // jundam_colors lists asubj values whose cells get background code 18.
            List<string> jundam_colors = new List<string>();

            try
            {
                // check4 "1" turns on jujaeyonghap, which adds the hours box built by
                // set_sisu_table_hml.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4");
                if (sis3 == "1")
                {
                    jujaeyonghap = true;
                }
            }
            catch { }

            try
            {
                // When jujaetong is "1", flagged cells are shaded with code 19 and
                // hangsa_jujaeyonghap_setting runs on Connsj.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong");
                if (sis3 == "1")
                {    //주재통합 음영으로
                    tohyunardanza = true;
                }
            }
            catch { }

            try
            {
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color");
                if (sis3 == "1")
                {       // 준담임과 부장 음영으로
                    // The list is split on commas and empty pieces are dropped, so "a,,b," gives a
                    // and b.
                    string[] nns = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string nn in nns)
                    {
                        if (nn != "")
                        {
                            jundam_colors.Add(nn);
                        }
                    }
                }
            }
            catch { }
            try
            {
                // When hangsa_color is "1", every cell whose sgno passes is_hangsa_by_sgno is
                // shaded with code 17.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color");
                if (sis3 == "1")
                {       // 항상가정통신 음영으로
                    hangsa_jundam_color = true;
                }
            }
            catch { }
            try
            {
                // suhview "1" adds the trip box built from cls_gil.suh_nae.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview");
                if (sis3 == "1")
                {       // 수학여행 보이기
                    yunchasi_view = true;
                }
            }
            catch { }
            try
            {
                // check3 "1" adds the box holding get_gajungtongsin text.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3");
                if (sis3 == "1")
                {
                    hml_sis_post = true;
                }
            }
            catch { }
            try
            {
                // check8 "1" adds one preparation entry per weekday, taken from junbimul.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8");
                if (sis3 == "1")
                {       // 시수방식 정보 안내
                    other_not_view = true;
                }
            }
            catch { }
            try
            {
                // check9 "1" appends the sp_t column in 【】 to each lesson text.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9");
                if (sis3 == "1")
                {       // 교시정보 넣기
                    gyosi_view = true;
                }
            }
            catch { }
            try
            {
                // Any value other than "1" turns the hangsa box off. If getIni throws, the box
                // stays on.
                string sis3 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa");
                if (sis3 != "1")
                {       // 항상가정통신
                    add_hangsa = false;
                }
            }
            catch { }


            string sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check5");
            if (sis == "1")
            {
                chasi_view = true;
            }

            try
            {
                // When bigop is "1", stjun goes before sdan, and when it is "2", stjun goes after
                // it. The string "error" returned by getIni is mapped back to "0".
                bigop = inicls.IniControl.getIni(".\\sett.ini", "set", "bigop");
                if (bigop == "error")
                {
                    bigop = "0";
                }
            }
            catch
            {
            }

            sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi");
            if (sis == "1")
            {       // 주간학습안내 성찰 누가 기랑까하고 넣기
                sungchi_view = "1";
                // sungchicode "1" switches the reflection text from the full form "1" to form "2".
                string hmv = inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode");
                if (hmv == "1")
                {
                    sungchi_view = "2";
                }
            }

            if (tohyunardanza)
            {
                cls_gil.hangsa_jujaeyonghap_setting(Connsj);
            }

            // Each query reads only the first row, taking st2 where u1 is '2' and where u1 is '1'.
            // numst2 splits year_table by ano, and num1st splits huhangsa by huno.
            OleDbCommand nextcmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader nextr;
            nextr = nextcmd.ExecuteReader();
            nextr.Read();
            string numst2 = nextr[0].ToString();
            nextr.Close();

            OleDbCommand nextcmd2 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            OleDbDataReader nextr2;
            nextr2 = nextcmd2.ExecuteReader();
            nextr2.Read();
            string num1st = nextr2[0].ToString();
            nextr2.Close();

            // numst2 is the first ano of the second term. Term 1 takes rows with ano below it, and
            // term 2 takes rows with ano at or above it. When numst2 is empty, no term filter is
            // applied.
            string st2w1 = " and ano < " + numst2;
            if (hakgi == "2")
            {
                st2w1 = " and ano >= " + numst2;
            }
            if (numst2 == "")
            {
                st2w1 = "";
            }

            foreach (string yil in yildays)
            {
                // There is one query per weekday, and only the first row by ano is kept. This
                // keeps hakgi_syses aligned with yildays even on days with no row.
                OleDbCommand cmd1 = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + st2w1 + " order by ano", Conny);
                cmd1.Parameters.AddWithValue("@aweekt", weekt);
                cmd1.Parameters.AddWithValue("@aday", yil);
                OleDbDataReader read1 = cmd1.ExecuteReader();
                if (read1.HasRows)
                {
                    read1.Read();
                    hakgi_syses.Add(read1[0].ToString());
                    string ailsu = read1[1].ToString();
                    yuils.Add(ailsu);
                }
                else
                {
                    hakgi_syses.Add("");
                    yuils.Add("");
                }
                read1.Close();
            }

            for (int i = 0; i < hakgi_syses.Count; i++)
            {
                // 1:창체, 5, 4
                OleDbCommand cmd1 = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')" + st2w1 + " order by ano", Conny);
                cmd1.Parameters.AddWithValue("@adate", hakgi_syses[i]);
                OleDbDataReader read1 = cmd1.ExecuteReader();

                while (read1.Read())
                {
                    string anowe = read1[1].ToString();
                    string aw = read1[2].ToString();
                    if (anowe != "")
                    {
                        dbanus[i].Add(read1[0].ToString());
                        dbanu2s[i].Add(anowe);
                        sbanghaks[i].Add(aw);

                        // The IndexOf check keeps subjnames free of duplicates.
                        if (subjnames.IndexOf(ch3(anowe)) == -1)
                        {
                            subjnames.Add(ch3(anowe));
                        }
                    }
                }

                read1.Close();
            }

            bool do_yunchasi_fix = false;
            // yunchasifix "1" runs every non-empty lesson text through get_yunchasi_conv, using
            // one set loaded for all subjects.
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                do_yunchasi_fix = true;
            }

            List<string>[] list_yunchasiset = null;

            if (do_yunchasi_fix)
            {
                // ssubjs becomes a distinct comma list of fixsj_subj results, for example "국,수,".
                // The trailing comma is trimmed before the call.
                string ssubjs = "";
                List<string> ssubjcheck = new List<string>();
                for (int i = 0; i < dbanu2s.Length; i++)
                {
                    // 1:창체, 5, 4
                    foreach (string subjstr in dbanu2s[i])
                    {
                        string subjok = fixsj_subj(subjstr);
                        if (subjok != "")
                        {
                            if (!ssubjcheck.Contains(subjok))
                            {
                                ssubjcheck.Add(subjok);
                                ssubjs += subjok + ",";

                            }
                        }
                    }

                }
                dravalio.schoolmaster.simple_hy.Form1 t1 = new dravalio.schoolmaster.simple_hy.Form1(1);
                // The arrays returned here are only read by get_yunchasi_conv below, and they stay
                // null when the fix is off.
                list_yunchasiset = t1.get_yunchasiset(ssubjs.TrimEnd(','), Connsj);
            }



            // For every lesson, exactly one entry is added to ssmoon, and one each to sgsjg, anews
            // and vxtnum. When its source row is not found, the "못찾음" placeholder goes into
            // ssmoon and empty entries into the other lists, so all four stay the same length.
            for (int i = 0; i < yildays.Length; i++) // 교시체크간식..
            {
                for (int j = 0; j < dbanu2s[i].Count; j++)
                {
                    bool find1 = false;
                    // For ailsu "4", the row comes from table 행, with columns in this order: sub,
                    // nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct.
                    if (sbanghaks[i][j] == "4") //간식이 있으면
                    {
                        OleDbCommand cmd1 = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        // sgno is matched against the lesson's anow value. The break at the end
                        // keeps only the first matching row.
                        cmd1.Parameters.AddWithValue("@sgno", dbanus[i][j]);
                        OleDbDataReader read1 = cmd1.ExecuteReader();

                        while (read1.Read())
                        {
                            string suok1 = read1[1].ToString();
                            if (do_yunchasi_fix)
                            {
                                if (suok1 != "")
                                {
                                    string sdan1 = read1[5].ToString();
                                    // With no sdan, the conversion uses sub as its key.
                                    if (sdan1 == "") sdan1 = read1[0].ToString();
                                    suok1 = get_yunchasi_conv(fixsj_subj(read1[2].ToString()), sdan1, suok1, list_yunchasiset);
                                }
                            }
                            // An empty nae falls back to sub. A ◈ prefix is added only when
                            // chasi_view is off.
                            if (suok1 == "")
                            {
                                if (chasi_view) //요즘은 차시 무조건 넣으니까.
                                {
                                    suok1 = read1[0].ToString();
                                }
                                else
                                {
                                    suok1 = "◈" + read1[0].ToString();
                                }
                            }
                            string subj1 = read1[2].ToString();
                            if (bsj == "1")
                            {
                                if (subj1 == "바" || subj1 == "슬" || subj1 == "즐")
                                {
                                    suok1 = "(" + subj1 + ")" + suok1;
                                }
                            }

                            if (chasi_view)
                            {
                                // The text becomes sdan, a space, weekc2 and then the text. An
                                // empty sdan is replaced by ◈ plus sub.
                                string sdan1 = read1[5].ToString();
                                if (sdan1 == "") sdan1 = "◈" + read1[0].ToString();
                                suok1 = sdan1 + " " + weekc2 + suok1;
                            }

                            if (sungchi_view != "")
                            {
                                suok1 += get_sungchi_view(read1[6].ToString(), sungchi_view);
                            }

                            if (gyosi_view)
                            {
                                string otherinfo = read1[3].ToString();
                                if (otherinfo != "")
                                {
                                    suok1 = suok1 + "【" + otherinfo + "】";
                                }
                            }
                            // A sil of "2" marks the lesson for code 19 shading when jujaetong is
                            // on. Reading a bad column falls to the catch, which still adds one
                            // entry so vxtnum stays aligned.
                            try
                            {
                                if (read1[4].ToString() == "2")
                                {
                                    vxtnum[i].Add(i.ToString() + j.ToString());
                                }
                                else
                                {
                                    vxtnum[i].Add("");
                                }
                            }
                            catch
                            {

                                vxtnum[i].Add("");
                            }

                            ssmoon[i].Add(suok1);
                            // The scs/sct pair is later shown in its own cell.
                            sgsjg[i].Add(read1[9].ToString() + "/" + read1[10].ToString());
                            string yuk = read1[7].ToString().Trim();
                            string yukp = "";
                            // Subjects that pass is_changche use the gg_cyy helpers with syear.
                            // gg_cyy2 also appends sgt in parentheses when sgt is not empty.
                            if (is_changche(subj1))
                            {
                                if (read1[8].ToString().Trim() != "")
                                {
                                    yukp = gg_cyy2(subj1, syear) + "(" + read1[8].ToString().Trim() + ")";
                                }
                                else
                                {
                                    yukp = gg_cyy(subj1, syear);
                                }
                            }
                            else
                            {
                                // When ch5_2 gives "", 바, 슬 and 즐 fall back to
                                // fix_basuljul_2string.
                                yukp = ch5_2(yuk, read1[8].ToString().Trim());
                                if (yukp == "")
                                {
                                    if (subj1 == "바" || subj1 == "슬" || subj1 == "즐")
                                    {
                                        yukp = fix_basuljul_2string(subj1);
                                    }
                                }
                            }
                            anews[i].Add(yukp);
                            // find1 tells the code after the loop whether a placeholder is needed.
                            find1 = true;
                            break;
                        }
                        read1.Close();
                    }
                    else
                    {
                        // 창체 : 모든 key col 이름이 같음 :

                        string subj4 = fixsj_subj(dbanu2s[i][j]).Trim();
                        if (subj4 != "")
                        {
                            // The subject table's column order is: sdan, ssub, scs, sct, sgs, sgt,
                            // sjun, stjun, sp_i, sp_t, ayoung, sp3. The table name is joined in
                            // directly, while sgno is passed as a parameter.
                            OleDbCommand cmd1 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + subj4 + " Where sgno = ?", Connsj);
                            cmd1.Parameters.AddWithValue("@sgno", dbanus[i][j]);
                            OleDbDataReader read1 = cmd1.ExecuteReader();

                            while (read1.Read())
                            {
                                string suok1 = read1[1].ToString();
                                if (do_yunchasi_fix)
                                {
                                    if (suok1 != "")
                                    {
                                        suok1 = get_yunchasi_conv(subj4, read1[0].ToString(), suok1, list_yunchasiset);
                                    }
                                }
                                if (bsj == "1")
                                {
                                    // For these subjects, the ayoung column is the prefix that
                                    // goes in parentheses.
                                    if (subj4 == "통" || subj4 == "바" || subj4 == "슬" || subj4 == "즐")
                                    {
                                        suok1 = "(" + read1[10].ToString() + ")" + suok1;
                                    }
                                }

                                if (chasi_view)
                                {
                                    string sdan1 = read1[0].ToString();
                                    // With stjun "가" and sdan "1", bigop "1" gives "가1" and bigop
                                    // "2" gives "1가".
                                    if (bigop == "1")
                                    {
                                        sdan1 = read1[7].ToString() + sdan1;
                                    }
                                    else if (bigop == "2")
                                    {
                                        sdan1 = sdan1 + read1[7].ToString();
                                    }
                                    suok1 = sdan1 + " " + weekc2 + suok1;
                                }

                                if (gyosi_view)
                                {
                                    string otherinfo = read1[9].ToString();
                                    if (otherinfo != "")
                                    {
                                        suok1 = suok1 + "【" + otherinfo + "】";
                                    }
                                }

                                if (sungchi_view != "")
                                {
                                    suok1 += get_sungchi_view(read1[11].ToString(), sungchi_view);
                                }

                                ssmoon[i].Add(suok1);

                                string yuk = read1[4].ToString().Trim();
                                // Tables whose names start with 창 build anews through ch_an2 with
                                // the grade. All others use ch5_2.
                                if (subj4[0].ToString() == "창")
                                {
                                    anews[i].Add(ch_an2(yuk, read1[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    anews[i].Add(ch5_2(yuk, read1[5].ToString().Trim()));
                                }
                                sgsjg[i].Add(read1[2].ToString() + "/" + read1[3].ToString());
                                try
                                {
                                    // A non-empty sp_i marks the lesson with its "ij" code.
                                    if (read1[8].ToString() != "")
                                    {
                                        vxtnum[i].Add(i.ToString() + j.ToString());
                                    }
                                    else
                                    {
                                        vxtnum[i].Add("");
                                    }
                                }
                                catch
                                {

                                    vxtnum[i].Add("");
                                }
                                find1 = true;
                                break;
                            }
                            read1.Close();
                        }
                    }
                    // The placeholder keeps ssmoon, sgsjg, anews and vxtnum the same length as
                    // dbanu2s for this day.
                    if (find1 == false)
                    {
                        ssmoon[i].Add("못찾음");
                        sgsjg[i].Add("");
                        anews[i].Add("");
                        vxtnum[i].Add("");
                    }
                }
            }

            string hwp_hangsa = "";


            if (add_hangsa)
            {
                // Term 1 takes huno below num1st, and term 2 takes huno at or above it. Only huha
                // codes 4, 6, 3, 0, 50 and 31 are read for this week.
                OleDbCommand cmd1 = new OleDbCommand("Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " + num1st + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno", Connsmmd);
                if (hakgi == "2")
                {
                    cmd1 = new OleDbCommand("Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " + num1st + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno", Connsmmd);
                }
                cmd1.Parameters.AddWithValue("@huweek", weekt);
                OleDbDataReader read1 = cmd1.ExecuteReader();
                while (read1.Read())
                {
                    // huyear is matched with Contains, so "3,4" matches grade "3".
                    if (read1[3].ToString().Contains(syear))
                    {
                        // Code 4 entries get ◈ plus the period from fix_chasi_p1. Code 6 entries
                        // get ◈ without a period, and all other codes get ◉.
                        if (read1[4].ToString() == "4")
                        {
                            hwp_hangsa += "◈" + read1[0].ToString() + "(" + read1[2].ToString() + ") " + read1[1].ToString() + "(" + fix_chasi_p1(read1[5].ToString()) + "교시), ";
                        }
                        else if (read1[4].ToString() == "6")
                        {
                            hwp_hangsa += "◈" + read1[0].ToString() + "(" + read1[2].ToString() + ") " + read1[1].ToString() + ", ";
                        }
                        else
                        {
                            hwp_hangsa += "◉" + read1[0].ToString() + "(" + read1[2].ToString() + ") " + read1[1].ToString() + ", ";
                        }
                    }
                }
                read1.Close();
                if (hwp_hangsa != "")
                {
                    // The trailing separator is removed, so "A, B, " becomes "A, B".
                    hwp_hangsa = hwp_hangsa.Trim().TrimEnd(',');
                }
            }

            // shcells holds one sortable record per table lesson. tip later holds the number of
            // lessons for each subject key.
            List<string> shcells = new List<string>(12);
            List<int> tip = new List<int>(12);

            // The subject order for the grade comes from orid.ini. For grades 1 and 2, the
            // 바생,슬생,즐생 run is widened with tonghap_bookname and 통합.
            string subj_longs = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2")
            {
                subj_longs = subj_longs.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
            }
            // Appending A and B gives those keys positions at the end of the order.
            subj_longs = subj_longs + ",A,B";
            string[] orid_orders = subj_longs.Split(',');

            List<string> orid_orderes = new List<string>(orid_orders);
            // This sorts subjnames against the order. The table below is built only from shcells.
            cls_gil.sort_list_own2(subjnames, orid_orders);

            for (int i = 0; i < yildays.Length; i++) // 차수,시수 구하기
            {
                string sissel = yuils[i];
                // Only days whose ailsu is 1, 4, 5 or 11 contribute lessons to the table.
                if (sissel == "1" || sissel == "4" || sissel == "5" || sissel == "11")
                {
                    for (int j = 0; j < dbanu2s[i].Count; j++)
                    {
                        string nameanu1 = ch3(dbanu2s[i][j]);
                        string okwmd = fix_tohap_subj(nameanu1, anews[i][j]);
                        // Lessons whose fix_tohap_subj key is missing from the order list are
                        // dropped from the table.
                        int numd = orid_orderes.IndexOf(okwmd); //okwmd
                        if (numd >= 0)
                        {
                            string sgno = conv_4sgno(dbanus[i][j]);
                            // The record fields, separated by レ, are: position, subject key, sgno,
                            // text, scs/sct, anews, vxtnum and asubj. The position comes first so
                            // that sorting groups lessons by subject order.
                            string cells = conv_2num(numd.ToString()) + "レ" + okwmd + "レ" + sgno + "レ" + ssmoon[i][j] + "レ" + sgsjg[i][j] + "レ" + anews[i][j] + "レ" + vxtnum[i][j] + "レ" + dbanu2s[i][j];
                            shcells.Add(cells);
                        }
                    }
                }
            }

            // After sorting, equal subject keys sit next to each other, which the grouping below
            // and the row loop both depend on.
            shcells.Sort();
            List<string> subjs_key = new List<string>();

            // Keys are collected in sorted order with counts. For example, records for 국, 국 and 수
            // give subjs_key [국, 수] and tip [2, 1].
            for (int e = 0; e < shcells.Count; e++)
            {
                string[] cells = shcells[e].Split('レ');
                string subjs_keye = cells[1];
                int okso = subjs_key.IndexOf(subjs_keye);

                if (okso == -1)
                {
                    subjs_key.Add(subjs_keye);
                    tip.Add(1);
                }
                else
                {
                    tip[okso] = tip[okso] + 1;
                }
            }

            bool setweektable = true;
            // These font defaults are kept when the weekset, fontset or fontsize values are short
            // or do not parse.
            float hwp_ghang_fontsize = 8;
            float hwp_ganja_fontsize = 8;
            float hwp_wd4rightmt_fontsize = 8;
            string viewnaeyoung_seongchalproject = "0";
            string hwp_font1 = "굴림";
            string hwp_font2 = "굴림";
            string hwp_font3 = "굴림";
            if (setweektable)
            {
                // Fields are separated by ロ. Both the base set and the own set need at least 13
                // fields, or none of the font and size pairs below are added.
                string[] settables = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] settablemy;
                // yangsicmy selects weektable.ini in the working folder. Otherwise the one under
                // dbpath is used.
                if (yangsicmy)
                {
                    settablemy = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    settablemy = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }
                if (settables.Length >= 13 && settablemy.Length >= 13)
                {
                    string[] fontables = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontset").Split('ロ');
                    string[] fontablemy;
                    if (yangsicmy)
                    {
                        fontablemy = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        fontablemy = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    // A fontset with fewer than four fields is replaced by field 7 of weekset
                    // repeated four times.
                    if (fontables.Length < 4)
                    {
                        fontables = new string[] { settables[7], settables[7], settables[7], settables[7] };
                    }
                    if (fontablemy.Length < 4)
                    {
                        fontablemy = new string[] { settablemy[7], settablemy[7], settablemy[7], settablemy[7] };
                    }

                    string[] szs = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontsize").Split('ロ');
                    string[] szsmy;
                    if (yangsicmy)
                    {
                        szsmy = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        szsmy = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    // Size lists with fewer than 11 values fall back to this built-in list of
                    // eleven sizes.
                    if (szs.Length < 11)
                    {
                        szs = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    if (szsmy.Length < 11)
                    {
                        szsmy = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    tt0.Add("レ폰트0レヲ" + settablemy[7]);
                    // Sizes are written with "00" appended, so "8" becomes "800".
                    tt0.Add("レ크기0レヲ" + szsmy[4] + "00");
                    // If the size does not parse as a float, the default of 8 is kept.
                    try
                    {
                        hwp_font3 = settablemy[7];
                        hwp_wd4rightmt_fontsize = float.Parse(szsmy[4]);
                    }
                    catch { }
                    tt0.Add("レ폰트1レヲ" + settablemy[6]);
                    tt0.Add("レ크기1レヲ" + szsmy[3] + "00");
                    tt0.Add("レ폰트2レヲ" + settablemy[4]);
                    tt0.Add("レ크기2レヲ" + szsmy[1] + "00");
                    tt0.Add("レ폰트3レヲ" + settablemy[5]);
                    tt0.Add("レ크기3レヲ" + szsmy[2] + "00");
                    tt0.Add("レ폰트4レヲ" + settablemy[8]);
                    tt0.Add("レ크기4レヲ" + szsmy[6] + "00");
                    tt0.Add("レ폰트5レヲ" + settablemy[3]);
                    tt0.Add("レ크기5レヲ" + szsmy[0] + "00");
                    tt0.Add("レ폰트6レヲ" + fontablemy[0]);
                    tt0.Add("レ크기6レヲ" + szsmy[7] + "00");
                    try
                    {
                        hwp_font1 = fontablemy[0];
                        hwp_ganja_fontsize = float.Parse(szsmy[7]);
                    }
                    catch { }
                    tt0.Add("レ폰트7レヲ" + fontablemy[2]);
                    tt0.Add("レ크기7レヲ" + szsmy[9] + "00");
                    try
                    {
                        hwp_font2 = fontablemy[2];
                        hwp_ghang_fontsize = float.Parse(szsmy[9]);
                    }
                    catch { }
                    // These three keys carry weekset fields 9, 10 and 11 unchanged.
                    tt0.Add("14079702ヲ" + settablemy[9]);
                    tt0.Add("15198183ヲ" + settablemy[10]);
                    tt0.Add("15987699ヲ" + settablemy[11]);
                    // Field 2 of weekset is passed to the maker unless it is "0".
                    if (settablemy[2] != "0")
                    {
                        viewnaeyoung_seongchalproject = settablemy[2];
                    }
                }
            }
            string sungchalkey = "";

            string[] anugulset;
            if (yangsicmy)
            {
                anugulset = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                anugulset = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }
            // When the first field differs from "주간학습안내", a pair is added that replaces the
            // default title with it.
            if (anugulset.Length >= 1)
            {
                if (anugulset[0] != "주간학습안내")
                {
                    cn1.Add("주간학습안내ヲ" + anugulset[0]);
                }
            }
            bool ganjaotcgul = false;
            // A one-field weekset throws on index 1, and the catch leaves ganjaotcgul false.
            try
            {
                if (!after_tongsin && anugulset[1] == "1")
                {
                    ganjaotcgul = true;
                }
            }
            catch { }

            // after_tongsin is set only at its declaration, so the first character of the key
            // comes from it. Characters 1 to 5 are added below in a fixed order.
            if (after_tongsin)
            {
                sungchalkey += "1";
            }
            else
            {
                sungchalkey += "0";
            }

            // cn1 is passed as both list arguments of set_wtime_table_hml.
            set_wtime_table_hml(cn1, cn1, weekt, hakgi, numst2, Conny);

            string gyosamyung = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
            // When ahak2 comes back as "error", the school name falls back to ahak.
            if (gyosamyung == "error")
            {
                gyosamyung = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
            }
            // The title parts are added in this order: school, grade, class, teacher. For example,
            // check6a and check6b give "3학년 2반" after trimming. An empty title becomes a single
            // space.
            string spotitle = "";
            sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6");
            if (sis == "1")
            {       // 제목에 학교명 넣기
                spotitle = gyosamyung + "초등학교 ";
            }
            sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a");
            if (sis == "1")
            {       // 제목에 학년 넣기
                spotitle += syear + "학년 ";
            }
            sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b");
            if (sis == "1")
            {       // 제목에 반 넣기
                spotitle += aban + "반 ";
            }
            sis = inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name");
            if (sis == "1")
            {       // 제목에 담임 이름 넣기
                spotitle += "담임 " + inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            spotitle = spotitle.Trim();
            if (spotitle == "")
            {
                spotitle = " ";
            }
            cn1.Add("レ학교학년반ヲ" + spotitle);

            cn1.Add("レ기간ヲ" + gigan);
            List<string> matons = new List<string>();
            List<string> mydans = new List<string>();
            List<string> jidans = new List<string>();
            // Preparation notes are ordered by weekday. jidans is later indexed by day number, and
            // a day past the last row gets an empty entry.
            OleDbCommand cmd1111 = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
            cmd1111.Parameters.AddWithValue("@hakgi", hakgi);
            OleDbDataReader read1111 = cmd1111.ExecuteReader();

            while (read1111.Read())
            {
                mydans.Add(read1111[0].ToString());
                matons.Add(read1111[1].ToString());
                jidans.Add(read1111[2].ToString());
            }
            read1111.Close();

            List<string> names23 = new List<string>();
            List<int> tips24 = new List<int>();

            // pyo1 walks shcells in sorted order. Because tip was counted from the same sorted
            // list, group j0 takes exactly the next tip[j0] records.
            int pyo1 = 0;
            for (int j0 = 0; j0 < subjs_key.Count; j0++)
            {
                string okwd = conv_2num(j0.ToString());
                for (int xx = 0; xx < tip[j0]; xx++)
                {
                    string cell1 = "";
                    string col1 = "";
                    // The first cell is the subject name from conv_hakja_subjname. names23 and
                    // tips24 count rows per displayed name, so two keys that show the same name
                    // share one count.
                    cell1 = cell1 + conv_hakja_subjname(subjs_key[j0], syear, 3, true) + "も";
                    col1 += "も";
                    int numxx = names23.IndexOf(cell1);
                    if (numxx == -1)
                    {
                        names23.Add(cell1);
                        tips24.Add(1);
                    }
                    else
                    {
                        tips24[numxx]++;
                    }
                    string cell = "##2_" + okwd + conv_2num(xx.ToString());

                    string[] v11 = shcells[pyo1].Split('レ');

                    // The text is split on ノ. The part before it goes to the first text cell, and
                    // the part after it, prefixed with weekc, goes to the second. When the part
                    // after is empty, the first part without its leading ◈ is used.
                    if (chasi_view)
                    {
                        string[] v111 = new string[2] { "", "" };
                        string[] v112 = v11[3].Split('ノ');
                        v111[0] = v112[0].Trim();
                        if (v112[1] != "")
                        {
                            v111[1] = weekc + v112[1].Trim();
                        }
                        else
                        {
                            v111[1] = weekc + v112[0].Trim().TrimStart('◈');
                        }
                        cell1 = cell1 + v111[0] + "も";
                        cell1 = cell1 + v111[1] + "も";
                    }
                    else
                    {
                        cell1 = cell1 + v11[3] + "も";
                    }
                    cell1 = cell1 + v11[4] + "も";
                    cell1 = cell1 + v11[5] + "も";
                    // The last cell carries は plus the group index j0.
                    cell1 = cell1 + "は" + j0.ToString() + "も";

                    pyo1++;
                    // Later checks overwrite earlier ones. For example, a lesson that is flagged,
                    // in the jundam list and a hangsa all at once ends with code 17.
                    string bgc = "";
                    if (tohyunardanza)
                    {
                        if (v11[6] != "")
                        {
                            bgc = "19"; //19
                        }
                    }

                    if (jundam_colors.Count > 0)
                    {
                        if (jundam_colors.Contains(v11[7]))
                        {
                            bgc = "18";
                        }
                    }

                    if (hangsa_jundam_color)
                    {
                        if (is_hangsa_by_sgno(v11[2], Connsj))
                        {
                            bgc = "17";
                        }
                    }

                    // The matrix has the same number of fields as the row. With chasi_view, both
                    // have six fields: name, two text cells, scs/sct, anews and group. Without it,
                    // both have five.
                    if (chasi_view)
                    {
                        col1 = col1 + bgc + "も" + bgc + "ももも";
                    }
                    else
                    {
                        col1 = col1 + bgc + "ももも";
                    }

                    hwpmatrix.Add(col1);

                    hwpdan.Add(cell1.Substring(0, cell1.Length - 1));
                }
            }

            int pl_count = 0;
            // Each added box increments pl_count and sets its character in sungchalkey to "1". An
            // empty hangsa string counts as absent.
            if (add_hangsa)
            {
                if (hwp_hangsa == "")
                {
                    sungchalkey += "0";
                }
                else
                {
                    sungchalkey += "1";
                    pl_count++;
                    longsugb.Add("レhヲ" + hwp_hangsa);
                }
            }
            else
            {
                sungchalkey += "0";
            }

            if (other_not_view)
            {
                sungchalkey += "1";
                pl_count++;
                // One preparation entry is written per weekday. A day without a junbimul row
                // gets an empty entry.
                for (int cgo = 0; cgo < yildays.Length; cgo++)
                {
                    // With five weekdays and three junbimul rows, b3 and b4 are written as empty
                    // entries.
                    longsugb.Add("レb" + cgo.ToString() + "ヲ" + (cgo < jidans.Count ? jidans[cgo] : ""));
                }
            }
            else
            {
                sungchalkey += "0";
            }

            string gajungtong = "";
            if (hml_sis_post)
            {
                sungchalkey += "1";
                pl_count++;
                gajungtong = get_gajungtongsin(hakgi, weekt, Conny);
                longsugb.Add("レgヲ" + gajungtong);
            }
            else
            {
                sungchalkey += "0";
            }

            int pl_count2 = 0;
            if (yunchasi_view)
            {
                string suhstring = "";

                List<string> suhnaes = new List<string>();

                // The count taken from suh_nae is overwritten by the out value of get_suhnae2,
                // which lays the notes out at width 800.
                suhnaes = cls_gil.suh_nae(weekt, dbpath);
                pl_count2 = suhnaes.Count;

                int ywidth = 800;

                suhstring = get_suhnae2(suhnaes, ywidth, out pl_count2);
                if (suhstring != "")
                {
                    sungchalkey += "1";
                    pl_count++;
                    longsugb.Add("レpヲ" + suhstring);
                }
                else
                {
                    sungchalkey += "0";
                }
            }
            else
            {
                sungchalkey += "0";
            }

            string okse = "";
            if (jujaeyonghap)
            {
                sungchalkey += "1";
                pl_count++;
                // set_sisu_table_hml adds its entries to longsugb, and its return value becomes
                // part of sungkey.
                okse = set_sisu_table_hml(longsugb, syear, setweektable, hakgi, cls_gil, weekt, dbpath, Conny);
            }
            else
            {
                sungchalkey += "0";
            }

            Cursor.Current = Cursors.Default;



            // Each output list is wrapped as a single block, matching the single table id passed
            // below.
            plcm.Add(hwpdan);
            caphwp.Add(cn1);
            caphwp2.Add(longsugb);
            panmoon.Add(0);
            panmoon.Add(5);
            hxtnums.Add(pl_count);
            List<string> hwp_nums = new List<string>();
            hwp_nums.Add("12");
            mdphwp.Add(hwpmatrix);


            string filenam1 = "" + dbfilename;
            filenam1 = filenam1.Replace(" ", "");
            // Spaces are removed before fix_hwpfilename runs, and the result is both passed to the
            // maker and returned.
            filenam1 = fix_hwpfilename(filenam1);
            string id1 = "weektable3tj";


            var font1 = new System.Drawing.Font(hwp_font1, hwp_ghang_fontsize);
            var font2 = new System.Drawing.Font(hwp_font2, hwp_ganja_fontsize);

            // The cast applies before the multiplication, so 8.5 becomes 8 and then 800.
            int fontsize1 = (int)hwp_ghang_fontsize * 100;
            int fontsize2 = (int)hwp_ganja_fontsize * 100;

            // The heights of enabled boxes are added up, read from key characters 1 to 5. For
            // example, key "011000" adds 1466 plus the preparation-box height.
            int ynuricount1 = 0;
            if (sungchalkey[1].ToString() == "1")
            {
                ynuricount1 += 1466; //요일,교과/, 주간 일정
            }
            if (sungchalkey[2].ToString() == "1")
            {
                // The line count of the preparation texts at width 109 in font1 becomes a height.
                int flines1 = get_boxlines_array(jidans, 109, font1);
                int flines2 = get_line_anurri_height(flines1, 2082, fontsize1, fontsize1);
                ynuricount1 += flines2; // 명기/준비
            }
            if (sungchalkey[3].ToString() == "1")
            {
                int flines1 = get_boxlines(gajungtong, 619, font2);
                int flines2 = get_line_anurri_height(flines1, 2176, fontsize2 - 650, fontsize2 + 160);
                ynuricount1 += flines2; // 준비
            }
            if (sungchalkey[4].ToString() == "1")
            {
                int flines2 = get_line_anurri_height(pl_count2, 1466, fontsize1 + 60, fontsize1 + 160);
                ynuricount1 += flines2; // 준비
            }
            if (sungchalkey[5].ToString() == "1")
            {
                ynuricount1 += 1300 + 1850 + 50;
            }


            // The table's maximum height is derived from 8753 and the summed box heights, and then
            // 2000 is added.
            int max_height = get_table_max_height(8753, ynuricount1, false);

            max_height += 2000;

            font1.Dispose();

            // Even grades map to the grade below (2 to 1, 4 to 3, 6 to 5), and other grades stay
            // as they are. For example, grade 4 with okse "x" gives sungkey "s3x".
            string hakym = syear;
            if (syear == "2")
            {
                hakym = "1";
            }
            else if (syear == "4")
            {
                hakym = "3";
            }
            else if (syear == "6")
            {
                hakym = "5";
            }

            string sungkey = "s" + hakym + okse;


            // The maker receives the row strings, cell codes, replacement pairs, the box key and
            // the row counts per name, and writes the file under filenam1.
            hml_maker_weektable3tj(id1, plcm, null, null, null, caphwp, caphwp2, filenam1,
                                 panmoon, true, false, true, "010", 15,
                 "11111111", 9, hxtnums, "",
                 mdphwp, null, tt0,
                 setweektable, null,
                 1084, max_height,
                null, false, 1, "", "", "", "", "", "",
                                null, hwp_nums, sungchalkey, tips24,
                                ganjaotcgul,
                                sungkey,
                                hwp_wd4rightmt_fontsize, viewnaeyoung_seongchalproject, hwp_font3);

            // The return value is the same cleaned name given to the maker, not dbfilename.
            return filenam1;
        }
    }
}
