/*
 * Builds one weekly learning-guide document for a grade and class. It returns the file name used,
 * or an empty string when sm_md.mdb is not in dbpath. Display options come from several ini files,
 * and the week's dates and periods come from year_table. Each period's lesson row is then looked
 * up in either the 행 table or a table named after its subject. The per-period results become
 * レ-separated records, which are sorted by subject rank and turned into も-separated rows with
 * matching style rows. Optional boxes add header entries, a flag string and summed heights, and
 * all of it goes to hml_maker_weektable3d.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;

using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.simple_hy;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        #region 주간학습안내
        #region "시간표 일별"        

        /// <summary>
        /// Connsj serves the lesson tables, which are 행 and the per-subject tables. Conny serves
        /// year_table, time_table and junbimul, and Connsmmd serves huhangsa and the second-term
        /// start lookup. An empty syear or aban is filled from usd.ini under dbpath. When yangsicmy
        /// is true, layout settings come from the shared weektable.ini; otherwise they come from
        /// the copy under dbpath.
        /// </summary>
        public string h_weektable3d(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Each list_* wrapper gets exactly one inner list further down, because a single page
            // is built. mmm collects header key/value entries, mmm2 the table rows, mmm3 the style
            // code of each row cell, and mmm4 the optional boxes.
            List<List<string>> list_data = new List<List<string>>();
            List<List<string>> list_head = new List<List<string>>();
            List<List<string>> list_stamp = new List<List<string>>();
            List<List<string>> list_tsubj = new List<List<string>>();
            List<int> list_anurri_h = new List<int>();
            List<int> list_head_height = new List<int>();
            List<string> mhang = new List<string>();
            List<string> cha_list2 = new List<string>();
            List<string> mmsgno = new List<string>();
            List<string> mmm2 = new List<string>();
            List<string> mmm = new List<string>();
            List<string> mmm4 = new List<string>();
            List<string> mmm3 = new List<string>();

            // dbpath is joined to file names with no separator added, both here and after ".\\" in
            // the ini paths, so it must already end in a separator. Without the database file
            // nothing is queried and no document is made.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            // The wait cursor stays set until all document data is assembled, just before the
            // maker call.
            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 fm_siilsu = new g_siilsu_get.Form1(1);

            // int.Parse throws on a non-numeric weekt, so the week value must be digits before any
            // other work starts.
            int weekt_i = int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is a form field that caches the second-term start. -1 means it is not
                // loaded yet, so the banghak2st1 query runs on the first second-term build and
                // later builds reuse the value, unless the lookup itself returned -1.
                if (st2num1 == -1)
                {
                    st2num1 = fm_siilsu.banghak2st1(Connsmmd);
                }
                weekt_i = weekt_i - st2num1;
            }

            if (syear == "")
            {
                // An empty grade is taken from the login section of usd.ini under dbpath. Every
                // later query, ini key and file name part uses this value.
                syear = IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }

            // When bsj is "1", lessons of certain subjects get a parenthesised prefix in both
            // lookup branches below.
            string jugan_bsj = IniControl.getIni(".\\smm.ini", "jugan", "bsj");

            // The entries are passed as the aday parameter of year_table, so they must match its
            // stored weekday text. yolist.Length sets how many days every per-day loop visits.
            string[] yolist = new string[] { "월", "화", "수", "목", "금" };
            if (IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
            {
                yolist = new string[] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                // Only the five-day layout reformats gigan through fix_gigan. With Saturday turned
                // on, the period text is used as it was passed.
                gigan = fix_gigan(gigan, weekt, Conny);
            }

            // fix_gigan_sanvename turns the period text into the name's last part. Spaces are
            // stripped and fix_hwpfilename is applied later, before the name is passed on and
            // returned.
            string filename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

            List<string> yoil_date = new List<string>();
            List<string> yoil_chasi = new List<string>();
            List<string> list_monday = new List<string>();
            List<string> list_tuesday = new List<string>();
            List<string> list_wednesday = new List<string>();
            List<string> list_thursday = new List<string>();
            List<string> list_friday = new List<string>();
            List<string> list_saturday = new List<string>();
            // Each of the six per-day list groups is indexed by position in yolist, so index 0 is
            // Monday. The sixth list exists even for a five-day week and then stays empty.
            List<List<string>> yoil_datas = new List<List<string>>()
            {
                list_monday, list_tuesday, list_wednesday, list_thursday, list_friday, list_saturday
            };
            List<string> list_monday_sgno = new List<string>();
            List<string> list_tuesday_sgno = new List<string>();
            List<string> list_wednesday_sgno = new List<string>();
            List<string> list_thursday_sgno = new List<string>();
            List<string> list_friday_sgno = new List<string>();
            List<string> list_saturday_sgno = new List<string>();
            // Holds the anow value of each period, which is the sgno key later used to find its
            // lesson row.
            List<List<string>> yoil_datas_sgno = new List<List<string>>()
            {
                list_monday_sgno, list_tuesday_sgno, list_wednesday_sgno,
                list_thursday_sgno, list_friday_sgno, list_saturday_sgno
            };

            List<string> list_monday_byul = new List<string>();
            List<string> list_tuesday_byul = new List<string>();
            List<string> list_wednesday_byul = new List<string>();
            List<string> list_thursday_byul = new List<string>();
            List<string> list_friday_byul = new List<string>();
            List<string> list_saturday_byul = new List<string>();
            // Holds a marker for each period, or an empty string. The marker is the day index
            // followed by the period index, so Tuesday's fourth entry (i = 1, ip = 3) gives "13".
            List<List<string>> yoil_datas_byul = new List<List<string>>()
            {
                list_monday_byul, list_tuesday_byul, list_wednesday_byul,
                list_thursday_byul, list_friday_byul, list_saturday_byul
            };

            List<string> list_monday_tsubj = new List<string>();
            List<string> list_tuesday_tsubj = new List<string>();
            List<string> list_wednesday_tsubj = new List<string>();
            List<string> list_thursday_tsubj = new List<string>();
            List<string> list_friday_tsubj = new List<string>();
            List<string> list_saturday_tsubj = new List<string>();
            // Holds each period's asubj text as stored in year_table. It picks the lookup table
            // and ends up as field 7 of each record.
            List<List<string>> yoil_datas_tsubj = new List<List<string>>()
            {
                list_monday_tsubj, list_tuesday_tsubj, list_wednesday_tsubj,
                list_thursday_tsubj, list_friday_tsubj, list_saturday_tsubj
            };

            List<string> list_monday_pgi = new List<string>();
            List<string> list_tuesday_pgi = new List<string>();
            List<string> list_wednesday_pgi = new List<string>();
            List<string> list_thursday_pgi = new List<string>();
            List<string> list_friday_pgi = new List<string>();
            List<string> list_saturday_pgi = new List<string>();
            // Holds each period's ailsu value. A value of "4" sends the lookup to the 행 table
            // instead of a subject table.
            List<List<string>> yoil_datas_pgi = new List<List<string>>()
            {
                list_monday_pgi, list_tuesday_pgi, list_wednesday_pgi,
                list_thursday_pgi, list_friday_pgi, list_saturday_pgi
            };

            List<string> list_monday_sch = new List<string>();
            List<string> list_tuesday_sch = new List<string>();
            List<string> list_wednesday_sch = new List<string>();
            List<string> list_thursday_sch = new List<string>();
            List<string> list_friday_sch = new List<string>();
            List<string> list_saturday_sch = new List<string>();
            // Holds the scs and sct values joined as "scs/sct", which later fill one table cell.
            List<List<string>> yoil_datas_sch = new List<List<string>>()
            {
                list_monday_sch, list_tuesday_sch, list_wednesday_sch,
                list_thursday_sch, list_friday_sch, list_saturday_sch
            };

            List<string> list_monday_sgschno = new List<string>();
            List<string> list_tuesday_sgschno = new List<string>();
            List<string> list_wednesday_sgschno = new List<string>();
            List<string> list_thursday_sgschno = new List<string>();
            List<string> list_friday_sgschno = new List<string>();
            List<string> list_saturday_sgschno = new List<string>();
            // Holds the stamp text built from the sgs and sgt columns by ch5_2, ch_an2, gg_cyy or
            // gg_cyy2.
            List<List<string>> yoil_datas_sgschno = new List<List<string>>()
            {
                list_monday_sgschno, list_tuesday_sgschno, list_wednesday_sgschno,
                list_thursday_sgschno, list_friday_sgschno, list_saturday_sgschno
            };

            // yeswansung puts a leading label plus weekc2 on each period's text. The row builder
            // later splits that text into two cells.
            bool yeswansung = true;
            // Holds the bigop setting. "1" puts stjun before the label and "2" puts it after; any
            // other value leaves the label alone.
            string yes_bigu_name = "0";

            bool yes_basul = false;
            bool yes_geuk = false;
            bool yes_tukbulsil = false;
            bool yes_mng = false;
            bool yes_jundyup = false;
            bool yes_daytojul = false;
            bool yes_janchul = false;
            string sungchimode = "";
            bool yesitem = true;
            List<string> list_jns = new List<string>(12);
            bool yes_jundyup_highline = false;
            List<string> jundamcolors = new List<string>();

            // Each option is read in its own try block, so a failing read leaves only that flag at
            // its false default.
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    yes_daytojul = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
                {
                    yes_geuk = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
                {
                    yes_jundyup = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // jundam_color_nn is a comma list of subject texts. Empty items from doubled
                    // or trailing commas are dropped, and a row whose raw asubj matches an entry
                    // later gets style code 22.
                    string[] jundam_namezz = IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');

                    foreach (string jqzz in jundam_namezz)
                    {
                        if (jqzz != "")
                        {
                            jundamcolors.Add(jqzz);
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    yes_jundyup_highline = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    yes_mng = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    yes_tukbulsil = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    yes_basul = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    yes_janchul = true;
                }
            }
            catch { }

            try
            {
                // viewhangsa must be exactly "1" to keep the schedule box. Any other value turns
                // yesitem off; only an exception from the read leaves it on.
                if (IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") != "1")
                {
                    yesitem = false;
                }
            }
            catch { }

            if (IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                yeswansung = true;
            }

            try
            {
                yes_bigu_name = IniControl.getIni(".\\sett.ini", "set", "bigop");
                // A result of "error" is treated as a missing key and mapped to "0", which leaves
                // labels unchanged.
                if (yes_bigu_name == "error")
                {
                    yes_bigu_name = "0";
                }
            }
            catch { }

            // sungchimode is empty when the view is off, "1" when it is on, and "2" when
            // sungchicode is also "1". The mode is passed to each get_sungchi_view call.
            if (IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchimode = "1";
                if (IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchimode = "2";
                }
            }


            if (yes_jundyup)
            {
                // This setting call runs only when jujaetong is on, and it runs before any lesson
                // lookup below.
                fm_siilsu.hangsa_jujaeyonghap_setting(Connsj);
            }


            // Only the first row of each query is read. The u1 = '2' row gives last_k, the ano
            // boundary for year_table. The u1 = '1' row gives p_1at2A, the huno boundary for
            // huhangsa.
            OleDbCommand delta20 = new OleDbCommand(@"Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader delta1 = delta20.ExecuteReader();

            delta1.Read();
            string last_k = delta1[0].ToString();
            delta1.Close();

            OleDbCommand delta02 = new OleDbCommand(@"Select st2 From time_table Where u1 = '1'", Conny);
            OleDbDataReader delta01 = delta02.ExecuteReader();

            delta01.Read();
            string p_1at2A = delta01[0].ToString();
            delta01.Close();
            // The term is split by the ano boundary read into last_k. The first term takes rows
            // below it and the second term takes rows at or above it. The same split is reused by
            // every year_table query below. An empty last_k applies no term split.
            string hakgisum = " and ano < ?";
            if (hakgi == "2")
            {
                hakgisum = " and ano >= ?";
            }
            int last_k_num = 0;
            if (last_k == "") { hakgisum = ""; } else { last_k_num = int.Parse(last_k); }
            // One query runs per weekday. The first row by ano for this week and day gives the
            // date and its ailsu, and a day with no row gets empty strings, so yoil_date and
            // yoil_chasi stay aligned with yolist.
            foreach (string yoil in yolist)
            {
                OleDbCommand alpha0 = new OleDbCommand(@"Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + hakgisum + " order by ano", Conny);
                // OleDb binds ? markers by position, so weekt, the weekday and the optional
                // boundary must be added in the order they appear in the SQL.
                alpha0.Parameters.AddWithValue("?", weekt);
                alpha0.Parameters.AddWithValue("?", yoil);
                if (hakgisum != "") alpha0.Parameters.AddWithValue("?", last_k_num);
                OleDbDataReader alpha = alpha0.ExecuteReader();

                if (alpha.HasRows)
                {
                    alpha.Read();
                    yoil_date.Add(alpha[0].ToString());
                    string sed1 = alpha[1].ToString();
                    yoil_chasi.Add(sed1);
                }
                else
                {
                    yoil_date.Add("");
                    yoil_chasi.Add("");
                }
                alpha.Close();
            }

            // For each date, rows with ailsu '1', '5' or '4' are the period slots, in ano order. A
            // day whose date is empty still runs this query with an empty adate.
            for (int i = 0; i < yoil_date.Count; i++)
            {
                OleDbCommand beta0 = new OleDbCommand(@"Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')" + hakgisum + " order by ano", Conny);
                beta0.Parameters.AddWithValue("?", yoil_date[i]);
                if (hakgisum != "") beta0.Parameters.AddWithValue("?", last_k_num);
                OleDbDataReader beta = beta0.ExecuteReader();

                while (beta.Read())
                {
                    string str_he = beta[1].ToString();
                    string sgno_loc = beta[2].ToString();
                    // Rows with an empty asubj are skipped completely, so the per-day lists hold
                    // only real lessons. cha_list2 collects each distinct ch3 form once.
                    if (str_he != "")
                    {
                        yoil_datas_sgno[i].Add(beta[0].ToString());
                        yoil_datas_tsubj[i].Add(str_he);
                        yoil_datas_pgi[i].Add(sgno_loc);
                        if (cha_list2.IndexOf(ch3(str_he)) == -1)
                        {
                            cha_list2.Add(ch3(str_he));
                        }
                    }
                }
                beta.Close();
            }

            bool uddme = false;
            // The yunchasifix setting turns on conversion of lesson text through get_yunchasi_conv
            // in both lookup branches.
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                uddme = true;
            }
            List<string>[] yun_1d;
            if (uddme)
            {
                // Distinct fixsj_subj names are joined with commas, for example "X,Y,". The
                // trailing comma is trimmed before get_yunchasiset, whose result yun_1d goes to
                // every later conversion call.
                string allsubj = "";
                List<string> call_subj = new List<string>();

                for (int ae = 0; ae < yoil_datas_tsubj.Count; ae++)
                {
                    foreach (string cz in yoil_datas_tsubj[ae])
                    {
                        string zzcc = fixsj_subj(cz);
                        if (zzcc != "" && !call_subj.Contains(zzcc))
                        {
                            call_subj.Add(zzcc);
                            allsubj = allsubj + zzcc + ",";
                        }
                    }
                }

                yun_1d = new simple_hy.Form1(1).get_yunchasiset(allsubj.TrimEnd(','), Connsj);
            }
            else
            {
                yun_1d = null;
            }

            // Every day and period is looked up in turn. The record loop further down reads all
            // seven per-day lists with the same day and period index.
            for (int i = 0; i < yolist.Length; i++) /////// 요일
            {
                for (int ip = 0; ip < yoil_datas_sgno[i].Count; ip++) /////// 요일 교시
                {
                    bool findyes = false;
                    if (yoil_datas_pgi[i][ip] == "4")
                    {
                        // The column positions read below are 0 sub, 1 nae, 2 subj, 3 sp_t, 4 sil,
                        // 5 sdan, 6 allnae, 7 sgs, 8 sgt, 9 scs and 10 sct. Changing the SELECT
                        // order shifts every index.
                        OleDbCommand alpha1 = new OleDbCommand(@"Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        alpha1.Parameters.AddWithValue("?", yoil_datas_sgno[i][ip]);
                        OleDbDataReader alpha1x = alpha1.ExecuteReader();
                        // Only the first matching row is used, because of the break below.
                        // yoil_datas_byul and yoil_datas_sgschno are filled only when a row is
                        // found. When no row matches, every list gets a placeholder entry after
                        // the period, so they stay in step.
                        while (alpha1x.Read())
                        {
                            string ccnae = alpha1x[1].ToString();
                            // Conversion runs only on non-empty nae. The unit passed along is
                            // sdan, or sub when sdan is empty.
                            if (uddme)
                            {
                                if (ccnae != "")
                                {
                                    string zzz = alpha1x[5].ToString();
                                    if (zzz == "")
                                    {
                                        zzz = alpha1x[0].ToString();
                                    }
                                    ccnae = get_yunchasi_conv(fixsj_subj(alpha1x[2].ToString()), zzz, ccnae, yun_1d);
                                }
                            }

                            // Empty text falls back to sub. Without yeswansung it gets a ◈ mark;
                            // with yeswansung the mark goes on the label below, and only when sdan
                            // is empty.
                            if (ccnae == "")
                            {
                                if (yeswansung)
                                {
                                    ccnae = alpha1x[0].ToString();
                                }
                                else
                                {
                                    ccnae = "◈" + alpha1x[0].ToString();
                                }
                            }

                            string t_subj = alpha1x[2].ToString();
                            if (jugan_bsj == "1")
                            {
                                if (t_subj == "바" || t_subj == "슬" || t_subj == "즐")
                                {
                                    ccnae = "(" + t_subj + ")" + ccnae;
                                }
                            }
                            // With sdan "3" and text "T" this gives "3 " + weekc2 + "T". With an
                            // empty sdan and sub "S" it gives "◈S " + weekc2 + "T".
                            if (yeswansung)
                            {
                                string wsd = alpha1x[5].ToString();
                                if (wsd == "")
                                {
                                    wsd = "◈" + alpha1x[0].ToString();
                                }
                                ccnae = wsd + " " + weekc2 + ccnae;
                            }

                            if (sungchimode != "")
                            {
                                // The allnae view is added before the 【sp_t】 part here; the
                                // subject-table branch uses the reverse order.
                                ccnae = ccnae + get_sungchi_view(alpha1x[6].ToString(), sungchimode);
                            }

                            if (yes_janchul)
                            {
                                string sp_t = alpha1x[3].ToString();
                                if (sp_t != "")
                                {
                                    ccnae = ccnae + "【" + sp_t + "】";
                                }
                            }

                            // A sil of "2" marks the period. The try block makes sure a failing
                            // column read still adds an entry, so the byul list is never one
                            // short.
                            try
                            {
                                if (alpha1x[4].ToString() == "2")
                                {
                                    yoil_datas_byul[i].Add(i.ToString() + ip.ToString());
                                }
                                else
                                {
                                    yoil_datas_byul[i].Add("");
                                }
                            }
                            catch
                            {
                                yoil_datas_byul[i].Add("");
                            }


                            yoil_datas[i].Add(ccnae);

                            yoil_datas_sch[i].Add(alpha1x[9].ToString() + "/" + alpha1x[10].ToString());
                            string tstamp_u = alpha1x[7].ToString().Trim();
                            string tstamp = "";
                            // is_changche subjects use gg_cyy2 with the sgt text in parentheses,
                            // or gg_cyy when sgt is blank. Other subjects use ch5_2 on the trimmed
                            // sgs and sgt, and an empty result for 바, 슬 or 즐 falls back to
                            // fix_basuljul_2string.
                            if (is_changche(t_subj))
                            {
                                if (alpha1x[8].ToString().Trim() != "")
                                {
                                    tstamp = gg_cyy2(t_subj, syear) + "(" + alpha1x[8].ToString() + ")";
                                }
                                else
                                {
                                    tstamp = gg_cyy(t_subj, syear);
                                }
                            }
                            else
                            {
                                tstamp = ch5_2(tstamp_u, alpha1x[8].ToString().Trim());
                                if (tstamp == "")
                                {
                                    if (t_subj == "바" || t_subj == "슬" || t_subj == "즐")
                                    {
                                        tstamp = fix_basuljul_2string(t_subj);
                                    }
                                }
                            }

                            yoil_datas_sgschno[i].Add(tstamp);
                            findyes = true;
                            break;
                        }
                        alpha1x.Close();
                    }
                    else
                    {
                        // Other periods read from a table named by the fixsj_subj form of asubj,
                        // and that name goes straight into the SQL text. An empty name skips the
                        // lookup, so the period is recorded as not found.
                        string alpha_subj = fixsj_subj(yoil_datas_tsubj[i][ip]).Trim();
                        if (alpha_subj != "")
                        {
                            // The column positions read below are 0 sdan, 1 ssub, 2 scs, 3 sct, 4
                            // sgs, 5 sgt, 6 sjun, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung and 11 sp3.
                            OleDbCommand alpha2 = new OleDbCommand(@"Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + alpha_subj + " Where sgno = ?", Connsj);
                            alpha2.Parameters.AddWithValue("?", yoil_datas_sgno[i][ip]);
                            OleDbDataReader alpha2x = alpha2.ExecuteReader();

                            while (alpha2x.Read())
                            {

                                string ccnae = alpha2x[1].ToString();
                                if (uddme)
                                {
                                    if (ccnae != "")
                                    {
                                        ccnae = get_yunchasi_conv(alpha_subj, alpha2x[0].ToString(), ccnae, yun_1d);
                                    }
                                }
                                // For 통, 바, 슬 and 즐 the prefix is the ayoung value in parentheses,
                                // not the subject name used in the 행 branch.
                                if (jugan_bsj == "1")
                                {
                                    if (alpha_subj == "통" || alpha_subj == "바" || alpha_subj == "슬" || alpha_subj == "즐")
                                    {
                                        ccnae = "(" + alpha2x[10].ToString() + ")" + ccnae;
                                    }

                                }

                                // With bigop "1", sdan "3" and stjun "P", the label is "P3". With
                                // "2" it is "3P", and with any other setting it stays "3".
                                if (yeswansung)
                                {
                                    string z1 = alpha2x[0].ToString();
                                    if (yes_bigu_name == "1")
                                    {
                                        z1 = alpha2x[7].ToString() + z1;
                                    }
                                    else if (yes_bigu_name == "2")
                                    {
                                        z1 = z1 + alpha2x[7].ToString();
                                    }

                                    ccnae = z1 + " " + weekc2 + ccnae;
                                }
                                if (yes_janchul)
                                {
                                    string sp_t = alpha2x[9].ToString();
                                    if (sp_t != "")
                                    {
                                        ccnae = ccnae + "【" + sp_t + "】";
                                    }
                                }

                                if (sungchimode != "")
                                {
                                    ccnae = ccnae + get_sungchi_view(alpha2x[11].ToString(), sungchimode);
                                }
                                yoil_datas[i].Add(ccnae);

                                string tstamp_u = alpha2x[4].ToString().Trim();
                                // A table name starting with 창 takes its stamp from ch_an2, which
                                // also gets syear. alpha_subj is non-empty here, so reading its
                                // first character is in range.
                                if (alpha_subj[0].ToString() == "창")
                                {
                                    yoil_datas_sgschno[i].Add(ch_an2(tstamp_u, alpha2x[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    yoil_datas_sgschno[i].Add(ch5_2(tstamp_u, alpha2x[5].ToString().Trim()));
                                }

                                yoil_datas_sch[i].Add(alpha2x[2].ToString() + "/" + alpha2x[3].ToString());

                                try
                                {
                                    // A non-empty sp_i marks the period, whereas the 행 branch
                                    // requires sil to equal "2".
                                    if (alpha2x[8].ToString() != "")
                                    {
                                        yoil_datas_byul[i].Add(i.ToString() + ip.ToString());
                                    }
                                    else
                                    {
                                        yoil_datas_byul[i].Add("");
                                    }
                                }
                                catch
                                {
                                    yoil_datas_byul[i].Add("");
                                }

                                findyes = true;
                                break;
                            }
                            alpha2x.Close();
                        }
                    }

                    if (!findyes)
                    {
                        // The cell shows the text 못찾음. Its period still reaches the record loop
                        // and stays in the table when its subject is in sortlist.
                        yoil_datas[i].Add("못찾음");
                        yoil_datas_byul[i].Add("");
                        yoil_datas_sch[i].Add("");
                        yoil_datas_sgschno[i].Add("");
                    }
                }
            }

            string sungchi = "";
            if (yesitem)
            {
                // huhangsa rows for this week are split by term at p_1at2A, in the same way that
                // year_table rows are split at last_k.
                string sq1 = @"Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < ? and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                if (hakgi == "2")
                {
                    sq1 = @"Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= ? and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                }
                OleDbCommand alpha3 = new OleDbCommand(sq1, Connsmmd);
                alpha3.Parameters.AddWithValue("?", int.Parse(p_1at2A));
                alpha3.Parameters.AddWithValue("?", weekt);
                OleDbDataReader alpha3x = alpha3.ExecuteReader();

                while (alpha3x.Read())
                {
                    // A row is kept when huyear contains syear as text, so a huyear of "3,5"
                    // matches grade 3 and grade 5.
                    if (alpha3x[3].ToString().Contains(syear))
                    {
                        // huha "4" rows also show the fix_chasi_p1 period followed by 교시, and "6"
                        // rows use ◈ without a period. All other listed codes use ◉.
                        if (alpha3x[4].ToString() == "4")
                        {
                            sungchi = sungchi + "◈" + alpha3x[0].ToString() + "(" + alpha3x[2].ToString() + ") " + alpha3x[1].ToString() + "(" + fix_chasi_p1(alpha3x[5].ToString()) + "교시), ";
                        }
                        else if (alpha3x[4].ToString() == "6")
                        {
                            sungchi = sungchi + "◈" + alpha3x[0].ToString() + "(" + alpha3x[2].ToString() + ") " + alpha3x[1].ToString() + ", ";
                        }
                        else
                        {
                            sungchi = sungchi + "◉" + alpha3x[0].ToString() + "(" + alpha3x[2].ToString() + ") " + alpha3x[1].ToString() + ", ";
                        }
                    }
                }
                alpha3x.Close();
                if (sungchi != "")
                {
                    // Every item ends in ", ". For example, "A, B, " becomes "A, B," after Trim
                    // and "A, B" after TrimEnd.
                    sungchi = sungchi.Trim().TrimEnd(',');
                }
            }

            List<int> sort_it2 = new List<int>(12);

            // The grade's subjlong list from orid.ini sets the subject order, and a subject's
            // position in it becomes its record rank.
            string cha_cname = IniControl.getIni(".\\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2")
            {
                // For grades 1 and 2 the exact text 바생,슬생,즐생 is widened to start with
                // tonghap_bookname and end with 통합. Replace changes nothing when that exact text
                // is missing.
                cha_cname = cha_cname.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
            }
            // A and B are always appended last, so they rank after every subject in the ini list.
            cha_cname += ",A,B";

            string[] sortlist;

            sortlist = cha_cname.Split(',');
            List<string> sortlist_li = new List<string>(sortlist);

            fm_siilsu.sort_list_own2(cha_list2, sortlist);

           
            // Only days whose weekday-query ailsu is 1, 4, 5 or 11 add records. A day with no
            // year_table row has empty ailsu and adds none.
            for (int i = 0; i < yolist.Length; i++) //  요일
            {
                string yoil_st = yoil_chasi[i];
                if (yoil_st == "1" || yoil_st == "4" || yoil_st == "5" || yoil_st == "11")
                {
                    for (int ij = 0; ij < yoil_datas_pgi[i].Count; ij++)  //  요일별 교시
                    {
                        string set_s1 = ch3(yoil_datas_tsubj[i][ij]);
                        // fix_tohap_subj adjusts the ch3 subject using the period's stamp, and its
                        // result is what gets ranked.
                        string tg2 = fix_tohap_subj(set_s1, yoil_datas_sgschno[i][ij]);

                        int set_ast = sortlist_li.IndexOf(tg2);
                        // Periods whose adjusted subject is not in sortlist are left out of the
                        // table completely.
                        if (set_ast >= 0)
                        {
                            string ds2 = conv_4sgno(yoil_datas_sgno[i][ij]);
                            // Split on レ, the record fields are 0 rank text, 1 subject, 2
                            // converted sgno, 3 cell text, 4 scs/sct, 5 stamp, 6 byul marker and 7
                            // raw asubj.
                            string tscs = conv_2num(set_ast.ToString()) + "レ" + tg2 + "レ" + ds2 + "レ" + yoil_datas[i][ij] +
                                "レ" + yoil_datas_sch[i][ij] + "レ" + yoil_datas_sgschno[i][ij] + "レ" + yoil_datas_byul[i][ij] + "レ" + yoil_datas_tsubj[i][ij];

                            list_jns.Add(tscs);
                        }
                    }
                }
            }
            // The records are sorted as whole strings, so the leading rank text mostly decides the
            // order, followed by the subject and the converted sgno.
            list_jns.Sort();

            List<string> byseo = new List<string>();

            // Records with field 1 reading X, X, Y in sorted order give byseo [X, Y] and sort_it2
            // [2, 1]. The row loop below depends on these counts adding up to list_jns.Count.
            for (int qe = 0; qe < list_jns.Count; qe++)
            {
                string get_k1 = list_jns[qe].Split('レ')[1];

                int qe_i = byseo.IndexOf(get_k1);
                if (qe_i == -1)
                {
                    byseo.Add(get_k1);
                    sort_it2.Add(1);
                }
                else
                {
                    sort_it2[qe_i]++;
                }
            }


            /////// 시간표 머리 타이틀
            bool Table_hml = true;

            // These defaults stay in place when the layout block below is skipped or a size fails
            // to parse. They feed line measuring and the maker call.
            float fsize_hak = 8.0F;
            float fsize_yo = 8.0F;
            float fsize_jun = 8.0F;
            string back_line_color = "0";
            string font_hak = "굴림";
            string font_yo = "굴림";
            string font_jun = "굴림";

            if (Table_hml)
            {
                // The reference list from weektableini.ini and the active layout must both have at
                // least 13 ロ-separated items. Otherwise all font and colour entries are skipped.
                string[] colorss = IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] wkset;

                if (yangsicmy)
                {
                    wkset = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    wkset = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }

                if (colorss.Length >= 13 && wkset.Length >= 13)
                {
                    string[] colorsg2 = IniControl.getIni(".\\weektableini.ini", "weektable", "fontset").Split('ロ');
                    string[] wkset2;

                    if (yangsicmy)
                    {
                        wkset2 = IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        wkset2 = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    // A font list with fewer than four items is replaced by four copies of item 7
                    // from its own weekset, so indexes 0 to 3 are safe.
                    if (colorsg2.Length < 4)
                    {
                        colorsg2 = new string[] { colorss[7], colorss[7], colorss[7], colorss[7] };
                    }
                    if (wkset2.Length < 4)
                    {
                        wkset2 = new string[] { wkset[7], wkset[7], wkset[7], wkset[7] };
                    }

                    string[] sizess = IniControl.getIni(".\\weektableini.ini", "weektable", "fontsize").Split('ロ');
                    string[] sizess2;

                    if (yangsicmy)
                    {
                        sizess2 = IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        sizess2 = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }

                    // A size list with fewer than 11 items is replaced by a fixed 11-item default,
                    // which covers every index up to 9 used below.
                    if (sizess.Length < 11)
                    {
                        sizess = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    if (sizess2.Length < 11)
                    {
                        sizess2 = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }

                    // Each mhang entry is a key and value joined with ヲ. Sizes get "00" appended,
                    // so size text "10" becomes "1000". Slot 0 takes wkset[7] with sizess2[4], and
                    // the same values set font_yo and fsize_yo.
                    mhang.Add("レ폰트0" + "レヲ" + wkset[7]);
                    mhang.Add("レ크기0" + "レヲ" + sizess2[4] + "00");

                    // If the size does not parse, font_yo has already been changed while fsize_yo
                    // keeps 8.0. The same applies to the two blocks below.
                    try
                    {
                        font_yo = wkset[7];
                        fsize_yo = float.Parse(sizess2[4]);
                    }
                    catch { }

                    mhang.Add("レ폰트1" + "レヲ" + wkset[6]);
                    mhang.Add("レ크기1" + "レヲ" + sizess2[3] + "00");

                    mhang.Add("レ폰트2" + "レヲ" + wkset[4]);
                    mhang.Add("レ크기2" + "レヲ" + sizess2[1] + "00");

                    mhang.Add("レ폰트3" + "レヲ" + wkset[5]);
                    mhang.Add("レ크기3" + "レヲ" + sizess2[2] + "00");

                    mhang.Add("レ폰트4" + "レヲ" + wkset[8]);
                    mhang.Add("レ크기4" + "レヲ" + sizess2[6] + "00");

                    mhang.Add("レ폰트5" + "レヲ" + wkset[3]);
                    mhang.Add("レ크기5" + "レヲ" + sizess2[0] + "00");

                    mhang.Add("レ폰트6" + "レヲ" + wkset2[0]);
                    mhang.Add("レ크기6" + "レヲ" + sizess2[7] + "00");

                    try
                    {
                        font_hak = wkset2[0];
                        fsize_hak = float.Parse(sizess2[7]);
                    }
                    catch { }

                    mhang.Add("レ폰트7" + "レヲ" + wkset2[2]);
                    mhang.Add("レ크기7" + "レヲ" + sizess2[9] + "00");

                    try
                    {
                        font_jun = wkset2[2];
                        fsize_jun = float.Parse(sizess2[9]);
                    }
                    catch { }

                    // These three keys get wkset[9], wkset[10] and wkset[11] unchanged.
                    mhang.Add("14079702" + "ヲ" + wkset[9]);
                    mhang.Add("15198183" + "ヲ" + wkset[10]);
                    mhang.Add("15987699" + "ヲ" + wkset[11]);

                    // back_line_color keeps "0" unless wkset[2] holds some other value.
                    if (wkset[2] != "0")
                    {
                        back_line_color = wkset[2];
                    }
                }
            }

            string mdban = "";
            int boxcount = 0;

            string[] weekset;

            // weekset is read again outside the 13-item check, so the title and the free flag
            // apply even when the font block was skipped.
            if (yangsicmy)
            {
                weekset = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                weekset = IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }

            // A custom title in item 0 is added as a replacement pair for the default title text.
            if (weekset.Length >= 1 && weekset[0] != "주간학습안내")
            {
                mmm.Add("주간학습안내" + "ヲ" + weekset[0]);
            }

            bool freeyes = false;
            // A layout with a single item makes weekset[1] throw, and the catch then leaves
            // freeyes false.
            try
            {
                if (weekset[1] == "1")
                {
                    freeyes = true;
                }
            }
            catch { }


            // mdban gets one character per optional box in a fixed order: 0 geuk, 1 schedule, 2
            // supplies, 3 notices, 4 suhnae, 5 sisu. The height code reads positions 1 to 5 by
            // index, so each branch must add exactly one character. For example, geuk and supplies
            // alone give "101000".
            string list_1_y = "0";
            if (yes_geuk)
            {
                mdban = mdban + "1";
                // load_guljae_info adds its entries to mmm and returns the value passed to the
                // maker as list_1_y.
                list_1_y = load_guljae_info(mmm);
            }
            else
            {
                mdban = mdban + "0";
            }


            ////////  시간표 개별

            set_wtime_table_hml(mmm, mmm, weekt, hakgi, last_k, Conny);


            // getIni's "error" result counts as a missing ahak2 key, and the school name then
            // falls back to ahak.
            string list_3_b = IniControl.getIni(".\\usd.ini", "login", "ahak2");

            if (list_3_b == "error")
            {
                list_3_b = IniControl.getIni(".\\usd.ini", "login", "ahak");
            }

            if (aban == "")
            {
                aban = IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aban");
            }


            // With check6 and check6a on, school S and grade 3 give "S초등학교 3학년". When every check
            // is off, the text becomes a single space, so the entry always has a non-empty value.
            string list_5_y = "";

            if (IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
            {
                list_5_y = list_3_b + "초등학교 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
            {
                list_5_y = list_5_y + syear + "학년 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
            {
                list_5_y = list_5_y + aban + "반 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
            {
                list_5_y = list_5_y + "담임 " + IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aname");
            }

            list_5_y = list_5_y.Trim();
            if (list_5_y == "")
            {
                list_5_y = " ";
            }
            mmm.Add("レ학교학년반" + "ヲ" + list_5_y);


            ///////////  기간

            mmm.Add("レ기간" + "ヲ" + gigan);



            ///////////2.준비물

            List<string> list_junbi1 = new List<string>();
            // Each junbimul row adds naeyoung, hang and bang at the same index. list_junbi3, which
            // holds bang, feeds the supplies box and its line measure.
            List<string> list_junbi2 = new List<string>();
            List<string> list_junbi3 = new List<string>();

            // Supply rows are kept in yuil order. list_junbi3 is later indexed by weekday, and a
            // day without a row gets empty text when the supplies box is on.
            OleDbCommand alpha5 = new OleDbCommand(@"Select naeyoung, hang, bang From junbimul where aweekt= ? and hakgi = ? order by yuil", Conny);
            // aweekt is bound as a number here, while the year_table and huhangsa queries bind
            // weekt as text.
            alpha5.Parameters.AddWithValue("?", int.Parse(weekt));
            alpha5.Parameters.AddWithValue("?", hakgi);
            OleDbDataReader alpha5x = alpha5.ExecuteReader();

            while (alpha5x.Read())
            {
                list_junbi2.Add(alpha5x[0].ToString());
                list_junbi1.Add(alpha5x[1].ToString());
                list_junbi3.Add(alpha5x[2].ToString());
            }
            alpha5x.Close();


            List<string> pq1 = new List<string>();
            List<int> pq2 = new List<int>();

            // k moves forward once per inner pass, so it walks list_jns in the same sorted order
            // that byseo and sort_it2 were counted from.
            int k = 0;
            for (int q1 = 0; q1 < sort_it2.Count; q1++)
            {
                string qw1 = conv_2num(q1.ToString());
                for (int q2 = 0; q2 < sort_it2[q1]; q2++)
                {
                    string wet_loc = "";
                    string ldf_sti3 = "";
                    // Each row starts with the conv_hakja_subjname label of its subject. pq2
                    // counts rows per label, so labels X, X, Y in that order give pq2 [2, 1].
                    wet_loc = wet_loc + conv_hakja_subjname(byseo[q1], syear, 3, true) + "も";
                    ldf_sti3 = ldf_sti3 + "も";

                    int ree = pq1.IndexOf(wet_loc);
                    if (ree == -1)
                    {
                        pq1.Add(wet_loc);
                        pq2.Add(1);
                    }
                    else
                    {
                        pq2[ree]++;
                    }

                    string[] spk = list_jns[k].Split('レ');

                    if (yeswansung)
                    {
                        string[] jk = new string[] { "", "" };
                        // zx[1] is read, so the cell text must contain ノ. The first part becomes
                        // one cell. The second part becomes the next cell after weekc, or, when it
                        // is empty, the first part without its leading ◈ does.
                        string[] zx = spk[3].Split('ノ');
                        jk[0] = zx[0].Trim();
                        if (zx[1] != "")
                        {
                            jk[1] = weekc + zx[1].Trim();
                        }
                        else
                        {
                            jk[1] = weekc + zx[0].Trim().TrimStart('◈');
                        }

                        wet_loc = wet_loc + jk[0] + "も";
                        wet_loc = wet_loc + jk[1] + "も";
                    }
                    else
                    {
                        wet_loc = wet_loc + spk[3] + "も";
                    }
                    wet_loc = wet_loc + spk[4] + "も";
                    wet_loc = wet_loc + spk[5] + "も";

                    k++;

                    // Later checks overwrite earlier ones, so 21 beats 22 and 22 beats 23. An
                    // empty toj means no style applied.
                    string toj = "";
                    if (yes_jundyup && spk[6] != "")
                    {
                        toj = "23";
                    }

                    if (jundamcolors.Count > 0 && jundamcolors.Contains(spk[7]))
                    {
                        toj = "22";
                    }

                    if (yes_jundyup_highline && is_hangsa_by_sgno(spk[2], Connsj))
                    {
                        toj = "21";
                    }

                    // The style row has the same number of も-separated cells as its data row: five
                    // with yeswansung and four without. Only the text cells carry toj.
                    if (yeswansung)
                    {
                        ldf_sti3 = ldf_sti3 + toj + "も" + toj + "もも";
                    }
                    else
                    {
                        ldf_sti3 = ldf_sti3 + toj + "もも";
                    }

                    mmm3.Add(ldf_sti3);


                    // Every row ends with one も, and Substring removes it, so the last cell is not
                    // followed by an empty one.
                    mmm2.Add(wet_loc.Substring(0, wet_loc.Length - 1));
                }
            }





            ///2-1 : 학사일정

            if (yesitem)
            {
                // The schedule box counts only when yesitem is on and at least one event matched.
                // It adds one box and the h entry.
                if (sungchi != "")
                {
                    mdban = mdban + "1";
                    boxcount = boxcount + 1;
                    mmm4.Add("レhヲ" + sungchi);
                }
                else
                {
                    mdban = mdban + "0";
                }
            }
            else
            {
                mdban = mdban + "0";
            }


            ///////// 자기준비물

            if (yes_basul)
            {
                mdban = mdban + "1";
                boxcount = boxcount + 1;
                // Keys are b followed by the day index, so a five-day week gives b0 to b4.
                for (int ik = 0; ik < yolist.Length; ik++)
                {
                    mmm4.Add("レb" + ik.ToString() + "ヲ" + (ik < list_junbi3.Count ? list_junbi3[ik] : ""));
                }
            }
            else
            {
                mdban = mdban + "0";
            }


            ///////// 알림사항
            string gajungtongsin = "";
            if (yes_tukbulsil)
            {
                mdban = mdban + "1";
                boxcount = boxcount + 1;
                // get_gajungtongsin gives the notices text for this term and week. The same text
                // is measured again later for the box height.
                gajungtongsin = get_gajungtongsin(hakgi, weekt, Conny);
                mmm4.Add("レgヲ" + gajungtongsin);
            }
            else
            {
                mdban = mdban + "0";
            }

            ///////// 수행결과
            int suhnae_cnt = 0;
            if (yes_mng)
            {
                string suhnae = "";
                List<string> suhlist = new List<string>();

                // The suh_nae item count is replaced by the count get_suhnae2 returns through its
                // out parameter, and that final count sets the box height. 800 is passed as
                // show_cnt.
                suhlist = fm_siilsu.suh_nae(weekt, dbpath);
                suhnae_cnt = suhlist.Count;
                int show_cnt = 800;

                suhnae = get_suhnae2(suhlist, show_cnt, out suhnae_cnt);

                // An empty result writes a 0 flag and adds no p entry, even when the option is on.
                if (suhnae != "")
                {
                    mdban = mdban + "1";
                    boxcount = boxcount + 1;
                    mmm4.Add("レpヲ" + suhnae);
                }
                else
                {
                    mdban = mdban + "0";
                }
            }
            else
            {
                mdban = mdban + "0";
            }

            ///////// 시수 반영

            string sisuban = "";
            if (yes_daytojul)
            {
                mdban = mdban + "1";
                boxcount = boxcount + 1;
                // set_sisu_table_hml adds its entries to mmm4, and the text it returns becomes the
                // tail of bogon_code.
                sisuban = set_sisu_table_hml(mmm4, syear, Table_hml, hakgi, fm_siilsu, weekt, dbpath, Conny);
            }
            else
            {
                mdban = mdban + "0";
            }



            //////////////
            List<string> page_y = new List<string>();
            // set_dban_timetable fills page_y and mmsgno. Any page at all adds one box, and more
            // pages raise the height further below.
            set_dban_timetable(syear, weekt, hakgi, page_y, mmsgno);

            if (page_y.Count > 0)
            {
                boxcount = boxcount + 1;
            }


            Cursor.Current = Cursors.Default;

            // Each wrapper holds the one list built above, and list_head_height holds the number
            // of boxes.
            list_data.Add(mmm2);
            list_head.Add(mmm);
            list_stamp.Add(mmm4);
            list_anurri_h.Add(0);
            list_head_height.Add(boxcount);

            List<string> listordr = new List<string>();

            listordr.Add("5");
            list_tsubj.Add(mmm3);

            string filename2 = filename.Replace(" ", "");
            filename2 = fix_hwpfilename(filename2);

            string pntdoc = "weektable3d";

            // sgg1 and sgg2 are used only to measure wrapped lines for the supplies and notices
            // boxes.
            Font sgg1 = new Font(font_hak, fsize_jun);
            Font sgg2 = new Font(font_jun, fsize_hak);


            // The cast applies to the float before the multiply, so a size of 10.5 gives 10 * 100
            // = 1000, not 1050.
            int far_hei = (int)fsize_jun * 100;
            int far_hei2 = (int)fsize_hak * 100;

            int alarm_h = 0;

            // Each set mdban position adds its box height. Schedule adds a fixed 1466, supplies
            // and notices add amounts from measured line counts, suhnae adds one from its item
            // count, and sisu adds a fixed 3200.
            if (mdban[1].ToString() == "1")
            {
                alarm_h = alarm_h + 1466;
            }
            if (mdban[2].ToString() == "1")
            {
                // The supply texts are measured at width 109 and the notices at 619. Each line
                // count goes to get_line_anurri_height with the base and line heights shown.
                int box_lines = get_boxlines_array(list_junbi3, 109.0F, sgg1);
                int box_h = get_line_anurri_height(box_lines, 2082, far_hei, far_hei);
                alarm_h = alarm_h + box_h;
            }
            if (mdban[3].ToString() == "1")
            {
                int box_lines = get_boxlines(gajungtongsin, 619.0F, sgg2);
                int box_h = get_line_anurri_height(box_lines, 2176, far_hei2 - 650, far_hei2 + 160);
                alarm_h = alarm_h + box_h;
            }
            if (mdban[4].ToString() == "1")
            {
                int box_h = get_line_anurri_height(suhnae_cnt, 1466, far_hei + 60, far_hei + 160);
                alarm_h = alarm_h + box_h;
            }
            if (mdban[5].ToString() == "1")
            {
                alarm_h = alarm_h + 3200;
            }
            // Extra pages add 2946, plus 982 for each page after the first, so three pages add
            // 2946 + 2 * 982 = 4910.
            if (page_y.Count > 0)
            {
                alarm_h = alarm_h + 2946;

                if (page_y.Count > 1)
                {
                    int pgc = page_y.Count - 1;
                    alarm_h = alarm_h + (pgc * 982);
                }
            }

            // The table height is worked out from 8753 and the summed box heights, and 2000 more
            // is added for the background fill.
            int back_h = get_table_max_height(8753, alarm_h, false);
            back_h = back_h + 2000;  ////////// 배경 색칠용


            sgg1.Dispose();
            /////
            string grade_code = syear;
            // Each even grade maps down to the odd grade before it, so grades 1-2, 3-4 and 5-6
            // share a code. With syear "4" and sisuban "Q", bogon_code is "s3Q".
            if (syear == "2")
            {
                grade_code = "1";
            }
            else if (syear == "4")
            {
                grade_code = "3";
            }
            else if (syear == "6")
            {
                grade_code = "5";
            }


            string bogon_code = "s" + grade_code + sisuban;

            // The single-page lists go in here: mmm2 rows with their mmm3 styles, mmm header
            // entries, mmm4 boxes and mhang fonts. Also passed are pq2 counts per subject label,
            // the mdban flags, back_h as the height, and page_y with mmsgno for extra pages.
            hml_maker_weektable3d(pntdoc, list_data, null, null, null, list_head, list_stamp, filename2, list_anurri_h, true, false, true, "010", 0, "11111111", 3, list_head_height, "", list_tsubj, null, mhang, true, null, 1084, back_h, null, false, 1, "", "", "", "", "", "", null, listordr, mdban, pq2, freeyes, bogon_code, list_1_y,
                page_y, mmsgno, fsize_yo, back_line_color, font_yo);


            // The returned name is the cleaned one, with spaces removed and fix_hwpfilename
            // applied, not the raw filename built earlier.
            return filename2;
        }
        #endregion
        #endregion
    }
}
