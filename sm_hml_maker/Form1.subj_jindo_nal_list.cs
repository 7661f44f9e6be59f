/*
 * Builds the day-by-day lists of a progress plan for one subject and semester: lesson dates from
 * year_table, lesson rows from the subject's own table, and event rows from 행 spliced in at the
 * dates marked as events, so that index i of the lesson lists describes a_date[i].
 * get_subj_jindo_nal_list_new and the connection-taking get_subj_jindo_nal_list_new_jambom run the
 * same steps. The string-only overload opens both Jet databases, calls the connection-taking one
 * and closes them. Settings in printhml.ini then add repeat numbering and assessment text, and the
 * returned number is 0, -1 or a weekly hours figure.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.web_hamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.tukbulsil;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills fourteen output lists: a_week, a_date, a_yuil and a_month come from the date rows,
        /// a_weekgigan from the week conversion near the end, and the rest from lesson and event
        /// rows placed by position. Conny must hold time_table and year_table; Connsj holds the
        /// subject table, tong_h and 행. Only the first character of subjname is used, both as the
        /// subject code and as a table name, so an empty subjname throws before any query runs.
        /// </summary>
        private int get_subj_jindo_nal_list_new(OleDbConnection Conny,
            OleDbConnection Connsj, string subjname, string ayearr, string hakgi, string cyungyuk,
                    out List<string> a_week, out List<string> a_weekgigan,
                    out List<string> a_date, out List<string> a_yuil,
                    out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi,
                    out List<string> a_page, out List<string> a_bigo,
                    out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch,
                    out List<string> a_young, out List<string> a_month)
        {
            string subjj = subjname[0].ToString();
            // gcls is used only at the end, to relabel the weeks and to look up the weekly-hours
            // return value.
            dravalio.schoolmaster.g_siilsu_get.Form1 gcls = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            // gig_sgno holds the sgno key of each lesson or event row and is padded and spliced
            // alongside a_nae, so a later IndexOf on it gives the a_nae or a_bigo row that
            // receives assessment text.
            List<String> gig_sgno = new List<String>(150);

            a_week = new List<string>(150); a_weekgigan = new List<string>(150);
            a_date = new List<string>(150); a_yuil = new List<string>(150);
            a_dan = new List<string>(150); a_nae = new List<string>(150);
            a_chasi = new List<string>(150); a_page = new List<string>(150);
            a_bigo = new List<string>(150); a_jujae = new List<string>(150);
            a_spi = new List<string>(150); a_sungch = new List<string>(150);
            a_young = new List<string>(150); a_month = new List<string>(150);

            // find_hang records the position, within the date list, of each date whose ailsu is
            // "4"; those positions later receive event rows in ascending order.
            List<int> find_hang = new List<int>(20);
            // The *_hang lists are filled in parallel, one entry per row of 행, and the k-th entry
            // of each list used in the splice goes to the k-th recorded event position.
            List<string> a_d_hang = new List<string>(150);
            List<string> a_n_hang = new List<string>(150);
            List<string> a_ch_hang = new List<string>(40);
            List<string> a_b_hang = new List<string>(150);
            List<string> a_ju_hang = new List<string>(150);
            List<string> a_sp_hang = new List<string>(150);
            List<string> a_su_hang = new List<string>(150);
            List<string> a_sg_hang = new List<string>(150);
            List<string> a_ss_hang = new List<string>(150);
            List<string> a_yt_hang = new List<string>(150);
            List<string> a_sgs_hang = new List<string>(150);

            // Reads the semester boundary from the first time_table row with u1 = '2': st2 is
            // compared with year_table.ano below and may be empty; int.Parse on stw throws if that
            // column is not a whole number.
            string stq = "Select st2, stw From time_table where u1 = '2'";
            OleDbCommand cmdc = new OleDbCommand(stq, Conny);
            OleDbDataReader drzz = cmdc.ExecuteReader();
            drzz.Read();
            string st2v = drzz[0].ToString();
            // An empty st2 becomes 0 here, but the filter below is then replaced by "1 = 1", so
            // this 0 is never compared with ano.
            int sthan = st2v == "" ? 0 : int.Parse(st2v);
            int stwan = int.Parse(drzz[1].ToString());
            drzz.Close();

            // Semester "2" takes rows at or after the boundary. Any other hakgi value takes the
            // rows before it. An empty boundary applies no semester filter.
            string sthhan = "ano < " + sthan;
            if (hakgi == "2") sthhan = "ano >= " + sthan;
            if (st2v == "") sthhan = "1 = 1";

            // For code "창" with a cyungyuk, the date and 행 queries filter by the first character
            // of cyungyuk instead of the subject code; a cyungyuk "XY" gives the parameter "X".
            string subj_param = subjj;
            if (subjj == "창" && cyungyuk != "") subj_param = cyungyuk[0].ToString();

            int ibun = 0;
            // Date rows must have ailsu '1', '4' or '5' and are ordered by ano, so list positions
            // follow ano order. The default and the "창"-with-cyungyuk forms take one code through
            // the ? parameter; "창" alone and "통" list several codes inline and carry no parameter.
            stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                + " and asubj = ? and ailsu in ( '1', '4', '5') order by ano";
            if (subjj == "창" && cyungyuk == "")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj in ('자', '동', '봉', '진', '안') and ailsu in ( '1', '4', '5') order by ano";
            else if (subjj == "창" && cyungyuk != "")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj = ? and ailsu in ( '1', '4', '5') order by ano";
            else if (subjj == "통")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj in ('바', '슬', '즐') and ailsu in ( '1', '4', '5') order by ano";

            OleDbCommand cmds = new OleDbCommand(stq, Conny);
            // Only query forms containing ? get a parameter; OleDb binds parameters by position,
            // so the name @subj is not matched against the SQL text.
            if (stq.Contains("?")) cmds.Parameters.AddWithValue("@subj", subj_param);
            OleDbDataReader rdss = cmds.ExecuteReader();
            while (rdss.Read())
            {
                a_week.Add(rdss[0].ToString());
                a_date.Add(rdss[1].ToString());
                a_yuil.Add(rdss[2].ToString());
                a_month.Add(rdss[4].ToString());

                // An ailsu of "4" marks an event date: its index, counted over all returned rows,
                // is kept so an event row can take that slot, while '1' and '5' dates are filled
                // by lesson rows in order.
                if (rdss[3].ToString() == "4")
                    find_hang.Add(ibun);

                ibun++;
            }
            rdss.Close();
            // With no date rows the method returns 0; all out lists are already assigned and
            // empty, so callers still receive non-null lists.
            if (a_date.Count == 0)
                return 0;

            // Lesson rows come from the table whose name is the subject code itself, ordered by
            // sno; rows with an empty sgno are excluded here and again by the check in the loop.
            // With a cyungyuk, only rows whose sgs equals the whole cyungyuk are taken.
            stq = "Select sdan, ssub, scs, sct, sgs, stjun, sp_t, sp_i, sp3, ayoung, sgno, sgt From " + subjj +
                " where sgno <> '' order by sno";
            if (cyungyuk != "")
                stq = "Select sdan, ssub, scs, sct, sgs, stjun, sp_t, sp_i, sp3, ayoung, sgno, sgt From " + subjj +
                    "  where sgs = ? and sgno <> '' order by sno";

            OleDbCommand cmdss = new OleDbCommand(stq, Connsj);
            if (cyungyuk != "") cmdss.Parameters.AddWithValue("@sgs", cyungyuk);
            OleDbDataReader rdsss = cmdss.ExecuteReader();
            while (rdsss.Read())
            {
                // Column positions: 0 sdan, 1 ssub, 2 scs, 3 sct, 4 sgs, 5 stjun, 6 sp_t, 7 sp_i,
                // 8 sp3, 9 ayoung, 10 sgno, 11 sgt.
                if (rdsss[10].ToString() != "")
                {
                    // An empty ssub is replaced by a fixed placeholder text, so every lesson row
                    // shows some content.
                    if (rdsss[1].ToString() != "")
                        a_nae.Add(rdsss[1].ToString());
                    else
                        a_nae.Add("-담임 재량-");

                    a_jujae.Add(rdsss[6].ToString());
                    // a_chasi holds "scs/sct"; for example scs 2 and sct 5 give "2/5".
                    a_chasi.Add(rdsss[2].ToString() + "/" + rdsss[3].ToString());
                    a_bigo.Add(rdsss[5].ToString());
                    a_spi.Add(rdsss[7].ToString());
                    a_sungch.Add(rdsss[8].ToString());
                    a_young.Add(rdsss[9].ToString());
                    gig_sgno.Add(rdsss[10].ToString());

                    // a_dan always takes sdan; only the a_page source differs: conv_cy_2 of sgs
                    // for "창" alone, sgt for "창" with a cyungyuk, and raw sgs for any other code.
                    if ((subjj == "창") && (cyungyuk == ""))
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(conv_cy_2(rdsss[4].ToString()));
                    }
                    else if ((subjj == "창") && (cyungyuk != ""))
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(rdsss[11].ToString());
                    }
                    else
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(rdsss[4].ToString());
                    }
                }
            }
            rdsss.Close();

            // sgno values listed in tong_h mark event rows that get an "h" flag in a_spi when they
            // are spliced in.
            List<string> tonghs_sgno = new List<string>();
            stq = "Select sgno From tong_h";
            OleDbCommand tonghcmd = new OleDbCommand(stq, Connsj);
            rdsss = tonghcmd.ExecuteReader();
            while (rdsss.Read())
            {
                tonghs_sgno.Add(rdsss[0].ToString());
            }
            rdsss.Close();

            // When bigohangsa is anything other than "0", an event row with an empty stjun gets
            // "◈" plus its sub as its a_bigo text.
            string bigohang = IniControl.getIni(".\\printhml.ini", "set", "bigohangsa");

            // Event rows from 행, ordered by sno; the k-th row here pairs with the k-th event date,
            // so the order and count of these rows must match the ailsu '4' dates. Codes "바" and
            // "슬" read sp1 or sp2 instead of sp3 at column 5; "창" alone and "통" list their codes
            // inline.
            stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            if (subjj == "창" && cyungyuk == "")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj in ('자', '동', '봉', '진') order by sno";
            else if (subjj == "창" && cyungyuk != "")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            else if (subjj == "통")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj in ('바', '슬', '즐') order by sno";
            else if (subjj == "바")
                stq = "Select sub, nae, subj, sp_t, sgno, sp1, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            else if (subjj == "슬")
                stq = "Select sub, nae, subj, sp_t, sgno, sp2, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";

            OleDbCommand hcmd = new OleDbCommand(stq, Connsj);
            if (stq.Contains("?")) hcmd.Parameters.AddWithValue("@subj", subj_param);
            rdss = hcmd.ExecuteReader();
            while (rdss.Read())
            {
                // Column positions: 0 sub, 1 nae, 2 subj, 3 sp_t, 4 sgno, 5 sp3 or sp1 or sp2, 6
                // sdan, 7 scs, 8 sct, 9 stjun, 10 allnae, 11 sgs, 12 sgt. An empty sdan falls back
                // to "◈" plus sub.
                string dan_2 = rdss[6].ToString();
                if (dan_2 == "")
                    dan_2 = "◈" + rdss[0];
                a_d_hang.Add(dan_2);
                a_sp_hang.Add(rdss[0].ToString());

                a_yt_hang.Add(rdss[3].ToString());

                string thsgno = "";
                // Contains scans tong_h's list linearly, one pass per event row.
                if (tonghs_sgno.Contains(rdss[4].ToString()))
                    thsgno = "h";
                a_ss_hang.Add(thsgno);
                // For event rows a_sungch receives allnae and a_young receives subj, while lesson
                // rows fill those lists from sp3 and ayoung.
                a_sgs_hang.Add(rdss[10].ToString());

                a_su_hang.Add(rdss[2].ToString());
                // An empty nae shows the sub wrapped in 《 》 instead.
                if (rdss[1].ToString() != "")
                    a_n_hang.Add(rdss[1].ToString());
                else
                    a_n_hang.Add("《 " + rdss[0] + " 》");

                // The value later passed through conv_chang_young for a_page: subj for "창" alone,
                // sgt for "창" with a cyungyuk, and sgs for any other code.
                if ((subjj == "창") && (cyungyuk == ""))
                    a_ch_hang.Add(rdss[2].ToString());
                else if ((subjj == "창"))
                    a_ch_hang.Add(rdss[12].ToString());
                else
                    a_ch_hang.Add(rdss[11].ToString());

                // Hours text defaults to "scs/sct". For "바", "슬" and "즐", column 5 is split on 'レ'
                // and its first two parts joined with "/": "3レ4" gives "3/4", while a value
                // without 'レ' gives an empty string.
                string a_ch_2 = rdss[7].ToString() + "/" + rdss[8].ToString();

                if ((subjj == "바") || (subjj == "슬") || (subjj == "즐"))
                {
                    string[] temps_chasi = rdss[5].ToString().Split('レ');
                    if (temps_chasi.Length >= 2)
                        a_ch_2 = temps_chasi[0] + "/" + temps_chasi[1];
                    else
                        a_ch_2 = "";
                }
                a_b_hang.Add(a_ch_2);


                string a_yo = rdss[9].ToString();
                if (bigohang != "0")
                {
                    if (a_yo == "") a_yo = "◈" + rdss[0];
                }

                a_ju_hang.Add(a_yo);
                // The event row's sgno goes into gig_sgno at the event position, so assessment
                // text can also reach event rows.
                a_sg_hang.Add(rdss[4].ToString());
            }
            rdss.Close();

            // Lesson days without a lesson row get end-of-term review rows before the events go in,
            // so an event slot near the term's end still lies inside the lists.
            while (a_dan.Count < a_date.Count - find_hang.Count)
            {
                // Example: 10 dates with 2 event dates need 8 lesson rows; with only 6 lesson
                // rows, two review rows are appended here before the splice.
                a_dan.Add("학기말 총정리");
                a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                a_chasi.Add("1/1");
                a_page.Add("");
                a_bigo.Add(""); a_jujae.Add("");
                a_spi.Add("");
                a_sungch.Add(""); a_young.Add("");
                gig_sgno.Add("");
            }

            // Events are inserted in ascending position order; each insert shifts later entries
            // right by one, which places the next event on its own date index. Lessons L0 L1 L2
            // with event positions 1 and 3 become L0 E0 L1 L2, then L0 E0 L1 E1 L2.
            ibun = 0;
            foreach (int ds in find_hang)
            {
                try
                {
                    // All event lists have the same length, so a missing 행 row throws at this
                    // first index before anything is inserted for that event, and the loop goes on
                    // with the next one.
                    a_dan.Insert(ds, a_d_hang[ibun]);
                    a_nae.Insert(ds, a_n_hang[ibun]);
                    a_chasi.Insert(ds, a_b_hang[ibun]);
                    // An event row's a_page is conv_chang_young of its a_ch_hang value with
                    // ayearr; ayearr is read nowhere else in the method.
                    a_page.Insert(ds, conv_chang_young(a_ch_hang[ibun], ayearr));
                    a_bigo.Insert(ds, a_ju_hang[ibun]);
                    a_jujae.Insert(ds, a_yt_hang[ibun]);
                    a_spi.Insert(ds, a_ss_hang[ibun]);
                    a_sungch.Insert(ds, a_sgs_hang[ibun]);
                    a_young.Insert(ds, a_su_hang[ibun]);
                    gig_sgno.Insert(ds, a_sg_hang[ibun]);
                }
                catch
                {
                    // The message says the event subjects were not applied correctly and asks the
                    // user to set up the events again; it appears once per failing event.
                    MessageBox.Show("행사과목이 올바르게 적용되지 않았습니다. 행사설정을 다시 해 보세요.");
                }
                ibun++;
            }

            // A surplus of lesson rows over dates is removed from the end of a_dan: 8 dates and 10
            // entries give ddiff 2, dropping entries 8 and 9.
            int ddiff = a_dan.Count - a_date.Count;
            if (ddiff > 0)
                a_dan.RemoveRange(a_date.Count, ddiff);

            // A shortfall can remain only when some event insert failed above, because the padding
            // loop plus every successful insert already reaches the date count; review rows fill
            // the gap.
            if (ddiff < 0)
            {
                ddiff = -1 * ddiff;
                for (int d1 = 0; d1 < ddiff; d1++)
                {
                    a_dan.Add("학기말 총정리");
                    a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                    a_chasi.Add("1/1");
                    a_page.Add("");
                    a_bigo.Add(""); a_jujae.Add("");
                    a_jujae.Add(""); a_spi.Add("");
                    a_sungch.Add(""); a_young.Add("");
                }
            }

            // 동학년 진도 고정 섞기
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                // ysets[0] holds keys of the form sdan, 'レ', content, and ysets[1] at the same
                // index the number shown after the slash; separ_count starts each key's running
                // number at 1.
                List<string>[] ysets = get_yunchasiset(subjj, Connsj);
                List<int> separ_count = new List<int>();
                for (int ds = 0; ds < ysets[0].Count; ds++) separ_count.Add(1);

                for (int ds = 0; ds < a_dan.Count; ds++)
                {
                    // ar_1 is the content as returned by get_continue_nae. A row whose a_dan and
                    // ar_1 form a known key becomes "ar_1(n/total)", numbered in row order: a key
                    // with ysets[1] value 3 gives "(1/3)", "(2/3)", "(3/3)" on its first three
                    // matches. Rows without a key just take ar_1.
                    string ar_1 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(a_nae[ds]);
                    int ds1 = ysets[0].IndexOf(a_dan[ds] + "レ" + ar_1);
                    if (ds1 != -1)
                    {
                        a_nae[ds] = ar_1 + "(" + separ_count[ds1] + "/" + ysets[1][ds1] + ")";
                        separ_count[ds1]++;
                    }
                    else if (ar_1 != a_nae[ds])
                    {
                        a_nae[ds] = ar_1;
                    }
                }
            }

            // a_week is replaced by wdatta[0] and a_weekgigan, empty until now, takes wdatta[1];
            // both are derived from the week list and hakgi.
            List<string>[] wdatta = gcls.conv_week_adjsetting(a_week, hakgi);
            a_week = wdatta[0]; a_weekgigan = wdatta[1];

            // 수합평
            string use_suh = IniControl.getIni(".\\printhml.ini", "set", "sj_suh");
            // sj_suh "1" appends assessment text to a_nae, "2" appends it to a_bigo, and any other
            // value leaves both untouched.
            if (use_suh == "1" || use_suh == "2")
            {
                // 수학평 이어받기

                List<string> sgnos = new List<string>();
                List<string> sg_ts = new List<string>();
                // sgnos and sg_ts are used in step: sg_ts[k] is the text added to the row whose
                // sgno equals sgnos[k].
                select_suhp_sgno_nae(subjname, hakgi, false, out sgnos, out sg_ts, Connsj, Conny);

                if (use_suh == "1") // 재구성
                {
                    for (int dk = 0; dk < sgnos.Count; dk++)
                    {
                        // IndexOf finds only the first row with that sgno, so if a sgno occurs on
                        // several rows only the first receives the text.
                        int dg_1 = gig_sgno.IndexOf(sgnos[dk]);
                        if (dg_1 != -1)
                        {
                            a_nae[dg_1] = add_suhnae_sj(a_nae[dg_1], sg_ts[dk]);
                        }
                    }
                }
                else if (use_suh == "2") // 관찰
                {
                    for (int dk = 0; dk < sgnos.Count; dk++)
                    {
                        int dg_1 = gig_sgno.IndexOf(sgnos[dk]);
                        if (dg_1 != -1)
                        {
                            a_bigo[dg_1] = add_suhnae_sj(a_bigo[dg_1], sg_ts[dk]);
                        }
                    }
                }
            }



            // 학기말
            if (hakgi == "1")
                return -1;

            // 학년별 1주 시수 읽기
            if ((subjj == "창") && (cyungyuk != ""))
                return gcls.get_subj_year_sisu(cyungyuk[0].ToString(), Conny);

            // For semester "1" the method has already returned -1; otherwise the result is
            // get_subj_year_sisu read through Conny for the subject code, or for the first
            // character of cyungyuk when the code is "창" with a cyungyuk.
            return gcls.get_subj_year_sisu(subjj, Conny);
        }

        /// <summary>
        /// Opens year_table.mdb and sj&lt;hakgi&gt;.mdb with the Jet 4.0 provider and hands both
        /// connections to the overload below, passing its result back unchanged; the connections
        /// are closed after that call returns.
        /// </summary>
        private int get_subj_jindo_nal_list_new_jambom(string subjname, string ayearr, string hakgi, string cyungyuk,
                    out List<string> a_week, out List<string> a_weekgigan,
                    out List<string> a_date, out List<string> a_yuil,
                    out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi,
                    out List<string> a_page, out List<string> a_bigo,
                    out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch,
                    out List<string> a_young, out List<string> a_month)
        {
            // Relative paths resolve against the working directory; when sj_dbpath is set both
            // files are taken from that folder instead. Example: hakgi "2" with an empty sj_dbpath
            // opens sj2.mdb.
            string con_sm = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string con_maso = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";

            if (sj_dbpath != "")
            {
                con_sm = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + "\\year_table.mdb";
                con_maso = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + "\\sj" + hakgi + ".mdb";
            }

            OleDbConnection Conny = new OleDbConnection(con_sm);
            Conny.Open();
            OleDbConnection Connsj = new OleDbConnection(con_maso);
            Connsj.Open();

            int ss1 = get_subj_jindo_nal_list_new_jambom(Conny, Connsj, subjname, ayearr, hakgi, cyungyuk,
                    out a_week, out a_weekgigan,
                    out a_date, out a_yuil,
                    out a_dan, out a_nae, out a_chasi, out a_page, out a_bigo, out a_jujae,
                    out a_spi, out a_sungch, out a_young, out a_month);

            Conny.Close();
            Connsj.Close();
            return ss1;
        }

        /// <summary>
        /// Runs the same steps as get_subj_jindo_nal_list_new on the two given connections: date
        /// rows, lesson rows, event splice, repeat numbering, week conversion, assessment text and
        /// the same return values.
        /// </summary>
        private int get_subj_jindo_nal_list_new_jambom(OleDbConnection Conny,
            OleDbConnection Connsj, string subjname, string ayearr, string hakgi, string cyungyuk,
                    out List<string> a_week, out List<string> a_weekgigan,
                    out List<string> a_date, out List<string> a_yuil,
                    out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi,
                    out List<string> a_page, out List<string> a_bigo,
                    out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch,
                    out List<string> a_young, out List<string> a_month)
        {
            string subjj = subjname[0].ToString();
            dravalio.schoolmaster.g_siilsu_get.Form1 gcls = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            List<String> gig_sgno = new List<String>(150);

            a_week = new List<string>(150); a_weekgigan = new List<string>(150);
            a_date = new List<string>(150); a_yuil = new List<string>(150);
            a_dan = new List<string>(150); a_nae = new List<string>(150);
            a_chasi = new List<string>(150); a_page = new List<string>(150);
            a_bigo = new List<string>(150); a_jujae = new List<string>(150);
            a_spi = new List<string>(150); a_sungch = new List<string>(150);
            a_young = new List<string>(150); a_month = new List<string>(150);

            List<int> find_hang = new List<int>(20);
            List<string> a_d_hang = new List<string>(150);
            List<string> a_n_hang = new List<string>(150);
            List<string> a_ch_hang = new List<string>(40);
            List<string> a_b_hang = new List<string>(150);
            List<string> a_ju_hang = new List<string>(150);
            List<string> a_sp_hang = new List<string>(150);
            List<string> a_su_hang = new List<string>(150);
            List<string> a_sg_hang = new List<string>(150);
            List<string> a_ss_hang = new List<string>(150);
            List<string> a_yt_hang = new List<string>(150);
            List<string> a_sgs_hang = new List<string>(150);

            // The semester boundary comes from time_table; the filter built from it selects ano
            // below the boundary unless hakgi is "2".
            string stq = "Select st2, stw From time_table where u1 = '2'";
            OleDbCommand cmdc = new OleDbCommand(stq, Conny);
            OleDbDataReader drzz = cmdc.ExecuteReader();
            drzz.Read();
            string st2v = drzz[0].ToString();
            int sthan = st2v == "" ? 0 : int.Parse(st2v);
            int stwan = int.Parse(drzz[1].ToString());
            drzz.Close();

            // An empty boundary applies no semester filter.
            string sthhan = "ano < " + sthan;
            if (hakgi == "2") sthhan = "ano >= " + sthan;
            if (st2v == "") sthhan = "1 = 1";

            string subj_param = subjj;
            if (subjj == "창" && cyungyuk != "") subj_param = cyungyuk[0].ToString();

            // ibun counts every date row read, so find_hang stores positions in the final date
            // list, not counts of event rows.
            int ibun = 0;
            stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                + " and asubj = ? and ailsu in ( '1', '4', '5') order by ano";
            if (subjj == "창" && cyungyuk == "")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj in ('자', '동', '봉', '진', '안') and ailsu in ( '1', '4', '5') order by ano";
            else if (subjj == "창" && cyungyuk != "")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj = ? and ailsu in ( '1', '4', '5') order by ano";
            else if (subjj == "통")
                stq = "Select aweekt, adate, aday, ailsu, amm From year_table where " + sthhan
                    + " and asubj in ('바', '슬', '즐') and ailsu in ( '1', '4', '5') order by ano";

            OleDbCommand cmds = new OleDbCommand(stq, Conny);
            if (stq.Contains("?")) cmds.Parameters.AddWithValue("@subj", subj_param);
            OleDbDataReader rdss = cmds.ExecuteReader();
            while (rdss.Read())
            {
                a_week.Add(rdss[0].ToString());
                a_date.Add(rdss[1].ToString());
                a_yuil.Add(rdss[2].ToString());
                a_month.Add(rdss[4].ToString());

                if (rdss[3].ToString() == "4")
                    find_hang.Add(ibun);

                ibun++;
            }
            rdss.Close();
            // Returns 0 with all out lists empty when the date query matches nothing.
            if (a_date.Count == 0)
                return 0;

            // The subject code doubles as the table name, so a code with no matching table in
            // Connsj makes ExecuteReader throw.
            stq = "Select sdan, ssub, scs, sct, sgs, stjun, sp_t, sp_i, sp3, ayoung, sgno, sgt From " + subjj +
                " where sgno <> '' order by sno";
            if (cyungyuk != "")
                stq = "Select sdan, ssub, scs, sct, sgs, stjun, sp_t, sp_i, sp3, ayoung, sgno, sgt From " + subjj +
                    "  where sgs = ? and sgno <> '' order by sno";

            OleDbCommand cmdss = new OleDbCommand(stq, Connsj);
            if (cyungyuk != "") cmdss.Parameters.AddWithValue("@sgs", cyungyuk);
            OleDbDataReader rdsss = cmdss.ExecuteReader();
            while (rdsss.Read())
            {
                if (rdsss[10].ToString() != "")
                {
                    if (rdsss[1].ToString() != "")
                        a_nae.Add(rdsss[1].ToString());
                    else
                        a_nae.Add("-담임 재량-");

                    a_jujae.Add(rdsss[6].ToString());
                    a_chasi.Add(rdsss[2].ToString() + "/" + rdsss[3].ToString());
                    a_bigo.Add(rdsss[5].ToString());
                    a_spi.Add(rdsss[7].ToString());
                    a_sungch.Add(rdsss[8].ToString());
                    a_young.Add(rdsss[9].ToString());
                    gig_sgno.Add(rdsss[10].ToString());

                    if ((subjj == "창") && (cyungyuk == ""))
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(conv_cy_2(rdsss[4].ToString()));
                    }
                    else if ((subjj == "창") && (cyungyuk != ""))
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(rdsss[11].ToString());
                    }
                    else
                    {
                        a_dan.Add(rdsss[0].ToString());
                        a_page.Add(rdsss[4].ToString());
                    }
                }
            }
            rdsss.Close();

            List<string> tonghs_sgno = new List<string>();
            stq = "Select sgno From tong_h";
            OleDbCommand tonghcmd = new OleDbCommand(stq, Connsj);
            rdsss = tonghcmd.ExecuteReader();
            while (rdsss.Read())
            {
                tonghs_sgno.Add(rdsss[0].ToString());
            }
            rdsss.Close();

            string bigohang = IniControl.getIni(".\\printhml.ini", "set", "bigohangsa");

            // Each 행 row read here is consumed by one ailsu '4' date in order; surplus rows are
            // ignored and a missing row triggers the message in the splice loop.
            stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            if (subjj == "창" && cyungyuk == "")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj in ('자', '동', '봉', '진') order by sno";
            else if (subjj == "창" && cyungyuk != "")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            else if (subjj == "통")
                stq = "Select sub, nae, subj, sp_t, sgno, sp3, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj in ('바', '슬', '즐') order by sno";
            else if (subjj == "바")
                stq = "Select sub, nae, subj, sp_t, sgno, sp1, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";
            else if (subjj == "슬")
                stq = "Select sub, nae, subj, sp_t, sgno, sp2, sdan, scs, sct, stjun, allnae, sgs, sgt From 행 where subj = ? order by sno";

            OleDbCommand hcmd = new OleDbCommand(stq, Connsj);
            // Only single-code forms are parameterised; for "창" with a cyungyuk the parameter is
            // cyungyuk's first character.
            if (stq.Contains("?")) hcmd.Parameters.AddWithValue("@subj", subj_param);
            rdss = hcmd.ExecuteReader();
            while (rdss.Read())
            {
                string dan_2 = rdss[6].ToString();
                if (dan_2 == "")
                    dan_2 = "◈" + rdss[0];
                a_d_hang.Add(dan_2);
                a_sp_hang.Add(rdss[0].ToString());

                a_yt_hang.Add(rdss[3].ToString());

                string thsgno = "";
                if (tonghs_sgno.Contains(rdss[4].ToString()))
                    thsgno = "h";
                a_ss_hang.Add(thsgno);
                a_sgs_hang.Add(rdss[10].ToString());

                a_su_hang.Add(rdss[2].ToString());
                if (rdss[1].ToString() != "")
                    a_n_hang.Add(rdss[1].ToString());
                else
                    a_n_hang.Add("《 " + rdss[0] + " 》");

                if ((subjj == "창") && (cyungyuk == ""))
                    a_ch_hang.Add(rdss[2].ToString());
                else if ((subjj == "창"))
                    a_ch_hang.Add(rdss[12].ToString());
                else
                    a_ch_hang.Add(rdss[11].ToString());

                // Hours text: "scs/sct", or for "바", "슬" and "즐" the first two 'レ'-separated parts
                // of column 5, for example "1レ2" becomes "1/2".
                string a_ch_2 = rdss[7].ToString() + "/" + rdss[8].ToString();

                if ((subjj == "바") || (subjj == "슬") || (subjj == "즐"))
                {
                    string[] temps_chasi = rdss[5].ToString().Split('レ');
                    if (temps_chasi.Length >= 2)
                        a_ch_2 = temps_chasi[0] + "/" + temps_chasi[1];
                    else
                        a_ch_2 = "";
                }
                a_b_hang.Add(a_ch_2);


                // Empty stjun on an event row becomes "◈" plus sub unless bigohangsa is "0".
                string a_yo = rdss[9].ToString();
                if (bigohang != "0")
                {
                    if (a_yo == "") a_yo = "◈" + rdss[0];
                }

                a_ju_hang.Add(a_yo);
                a_sg_hang.Add(rdss[4].ToString());
            }
            rdss.Close();

            // Lesson days without a lesson row get end-of-term review rows before the events go in,
            // so an event slot near the term's end still lies inside the lists.
            while (a_dan.Count < a_date.Count - find_hang.Count)
            {
                // Pads with review rows until lesson rows plus events can cover every date; 12
                // dates, 3 events and 7 lesson rows add 2 rows.
                a_dan.Add("학기말 총정리");
                a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                a_chasi.Add("1/1");
                a_page.Add("");
                a_bigo.Add(""); a_jujae.Add("");
                a_spi.Add("");
                a_sungch.Add(""); a_young.Add("");
                gig_sgno.Add("");
            }

            // Ascending insertion at the stored positions leaves each event on its own date index,
            // since earlier inserts shift later entries by exactly one.
            ibun = 0;
            foreach (int ds in find_hang)
            {
                try
                {
                    // If the event lists run out, this index throws first, so no list gets a
                    // partial insert for that event.
                    a_dan.Insert(ds, a_d_hang[ibun]);
                    a_nae.Insert(ds, a_n_hang[ibun]);
                    a_chasi.Insert(ds, a_b_hang[ibun]);
                    a_page.Insert(ds, conv_chang_young(a_ch_hang[ibun], ayearr));
                    a_bigo.Insert(ds, a_ju_hang[ibun]);
                    a_jujae.Insert(ds, a_yt_hang[ibun]);
                    a_spi.Insert(ds, a_ss_hang[ibun]);
                    a_sungch.Insert(ds, a_sgs_hang[ibun]);
                    a_young.Insert(ds, a_su_hang[ibun]);
                    gig_sgno.Insert(ds, a_sg_hang[ibun]);
                }
                catch
                {
                    MessageBox.Show("행사과목이 올바르게 적용되지 않았습니다. 행사설정을 다시 해 보세요.");
                }
                ibun++;
            }

            // Cuts a_dan back to the date count when lesson rows outnumber lesson dates.
            int ddiff = a_dan.Count - a_date.Count;
            if (ddiff > 0)
                a_dan.RemoveRange(a_date.Count, ddiff);

            // A shortfall occurs only after a failed event insert; review rows then fill the
            // missing dates.
            if (ddiff < 0)
            {
                ddiff = -1 * ddiff;
                for (int d1 = 0; d1 < ddiff; d1++)
                {
                    a_dan.Add("학기말 총정리");
                    a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                    a_chasi.Add("1/1");
                    a_page.Add("");
                    a_bigo.Add(""); a_jujae.Add("");
                    a_jujae.Add(""); a_spi.Add("");
                    a_sungch.Add(""); a_young.Add("");
                }
            }

            // 동학년 진도 고정 섞기
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                // With yunchasifix "1", rows matching a key in ysets[0] get a running "(n/total)"
                // suffix, counted per key in row order.
                List<string>[] ysets = get_yunchasiset(subjj, Connsj);
                List<int> separ_count = new List<int>();
                for (int ds = 0; ds < ysets[0].Count; ds++) separ_count.Add(1);

                for (int ds = 0; ds < a_dan.Count; ds++)
                {
                    // The content returned by get_continue_nae replaces a_nae when it differs,
                    // even for rows without a matching key.
                    string ar_1 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(a_nae[ds]);
                    int ds1 = ysets[0].IndexOf(a_dan[ds] + "レ" + ar_1);
                    if (ds1 != -1)
                    {
                        a_nae[ds] = ar_1 + "(" + separ_count[ds1] + "/" + ysets[1][ds1] + ")";
                        separ_count[ds1]++;
                    }
                    else if (ar_1 != a_nae[ds])
                    {
                        a_nae[ds] = ar_1;
                    }
                }
            }

            // The week labels are rewritten and a_weekgigan is filled from the converted week
            // list.
            List<string>[] wdatta = gcls.conv_week_adjsetting(a_week, hakgi);
            a_week = wdatta[0]; a_weekgigan = wdatta[1];

            // 수합평
            string use_suh = IniControl.getIni(".\\printhml.ini", "set", "sj_suh");
            // Mode "1" adds assessment text to a_nae, mode "2" to a_bigo, matched through gig_sgno
            // by sgno.
            if (use_suh == "1" || use_suh == "2")
            {
                // 수학평 이어받기

                List<string> sgnos = new List<string>();
                List<string> sg_ts = new List<string>();
                select_suhp_sgno_nae(subjname, hakgi, false, out sgnos, out sg_ts, Connsj, Conny);

                if (use_suh == "1") // 재구성
                {
                    for (int dk = 0; dk < sgnos.Count; dk++)
                    {
                        // gig_sgno lines up with a_nae and a_bigo, so the index found here
                        // addresses the same row in those lists.
                        int dg_1 = gig_sgno.IndexOf(sgnos[dk]);
                        if (dg_1 != -1)
                        {
                            a_nae[dg_1] = add_suhnae_sj(a_nae[dg_1], sg_ts[dk]);
                        }
                    }
                }
                else if (use_suh == "2") // 관찰
                {
                    for (int dk = 0; dk < sgnos.Count; dk++)
                    {
                        // A sgno with no lesson or event row is skipped silently.
                        int dg_1 = gig_sgno.IndexOf(sgnos[dk]);
                        if (dg_1 != -1)
                        {
                            a_bigo[dg_1] = add_suhnae_sj(a_bigo[dg_1], sg_ts[dk]);
                        }
                    }
                }
            }



            // 학기말
            if (hakgi == "1")
                return -1;

            // 학년별 1주 시수 읽기
            if ((subjj == "창") && (cyungyuk != ""))
                return gcls.get_subj_year_sisu(cyungyuk[0].ToString(), Conny);

            // Returns the weekly-hours figure for the subject code, or for cyungyuk's first
            // character under "창" with a cyungyuk; semester "1" has already returned -1.
            return gcls.get_subj_year_sisu(subjj, Conny);
        }
    }
}
